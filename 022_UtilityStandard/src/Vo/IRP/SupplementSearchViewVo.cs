/*
 * Holds one supplement search view: the account, fleet and expiry keys, the fleet type and
 * supplement number, and two nullable dates. It also holds one string field per document or form
 * and a SelectListItemVo list of document statuses. String hf copies of the keys and a
 * carry-forward flag complete the class.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class SupplementSearchViewVo
    {
        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpMonth { get; set; }
        public short? FltExpYear { get; set; }        
        public string fleetType { get; set; }
        public string SupplementNo { get; set; }
        /// <summary>
        /// Both dates are nullable, so an absent date is null instead of DateTime.MinValue.
        /// </summary>
        public DateTime? suppEffectiveDate { get; set; }
        public DateTime? LastInactiveDate { get; set; }
        public bool isDisplayCustGrid { get; set; }
        /// <summary>
        /// Each document field is an independent string; nothing here requires it to be set or
        /// limits its values.
        /// </summary>
        public string HVUT { get; set; }
        public string SignaturePage { get; set; }
        public string PowerOfAttorney { get; set; }
        public string LeaseContract { get; set; }
        public string InsuranceDocument { get; set; }
        public string DesignatedAuthority { get; set; }
        public string PrivilegeTax { get; set; }
        public string PSCForm4 { get; set; }

        public string IRPRequirementsForm { get; set; }
        public string StatementOfUnderstanding { get; set; }
        public string InstallmentAgreement { get; set; }
        public string SafetyResponsibilityForm { get; set; }
        public string OwnerPermissionToRegister { get; set; }
        public string InspectionReport { get; set; }
        public string InspectionFeeCompliance { get; set; }
        public string DistanceCertification { get; set; }

        public string InsuranceDocumentForFlt { get; set; }
        public string TitleDocument { get; set; }
        public string VinInspection { get; set; }
        public string ProofOfOwnership { get; set; }
        public string FederalAnnualDOTInspection { get; set; }
        public string InspectorQualifications { get; set; }
        public string PermitLetterForDumpTrucks { get; set; }
        public string SalvageInspection { get; set; }

        /// <summary>
        /// The document fields above are plain strings, and nothing in the class checks them
        /// against the entries of this list.
        /// </summary>
        public List<SelectListItemVo> DocStatusList { get; set; }
        /// <summary>
        /// Strings set apart from the typed AccountNo, FleetNbr, FltExpYear and FltExpMonth; the
        /// class does not keep the two sets in step.
        /// </summary>
        public string hfAccountNo { get; set; }
        public string hfFleetNo { get; set; }
        public string hfFleetExpYr { get; set; }
        public string hfFleetExpMn { get; set; }
        /// <summary>
        /// A plain bool, so it reads false unless a caller sets it.
        /// </summary>
        public bool CarryForwardOverlenPermit { get; set; } 

    }
}
