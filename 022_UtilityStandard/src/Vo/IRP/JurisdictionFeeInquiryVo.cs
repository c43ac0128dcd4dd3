/*
 * Carries the keys and fee figures for a jurisdiction fee view, with every fee and credit kept as
 * a display string and per-jurisdiction rows held in nested VehicleFeeVo lists.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    /// <summary>
    /// Purpose : Defining a model view class for Jurisdiction fee year to date view
    /// </summary>
    public class JurisdictionFeeInquiryVo
    {
        /// <summary>
        /// The key fields are nullable shorts, so null means not supplied and stays distinct from
        /// 0.
        /// </summary>
        public int? AccountNo { get; set; }
        public short? FleetNo { get; set; }
        public short? FleetExpYear { get; set; }
        public short? SupplementNo { get; set; }


        public string Vin { get; set; }
        /// <summary>
        /// Fee amounts are strings, so totals or comparisons need parsing first; compared as text,
        /// "10.50" sorts before "2".
        /// </summary>
        public string RegistrationFee { get; set; }
        public string RegistrationCredit { get; set; }
        public string RegistrationFeeII { get; set; }
        public string RegistrationCreditII { get; set; }
        public string AchdFee { get; set; }
        public string AchdFeeCredit { get; set; }
        public string CountyFee { get; set; }
        public string CountyFeeCredit { get; set; }
        public string ElectricFee { get; set; }
        public string ElectricFeeCredit { get; set; }
        public string HybridFee { get; set; }
        public string HybridFeeCredit { get; set; }
        public string RegistrationExcessCredit { get; set; }
        public string HighwayUseTax { get; set; }
        public string HighwayUseTaxCredit { get; set; }
        public string LightVehFee { get; set; }
        public string LightVehCredit { get; set; }
        public string ConCrdtM { get; set; }
        public string CreditConsume { get; set; }
      
        public string CountyExcessCreditM { get; set; }

        public List<VehicleFeeVo> VehicleFeeList { get; set; }

        public List<VehicleFeeVo> VehicleFeeListUS { get; set; }

        public string USAmount { get; set; }
        public string CADAmount { get; set; }

        public bool isDisplay { get; set; }
        /// <summary>
        /// VehicleFeeVo is nested, so code outside refers to it as
        /// JurisdictionFeeInquiryVo.VehicleFeeVo, and both fee lists above hold this type.
        /// </summary>
        public class VehicleFeeVo
        {
            public string Jurisdiction { get; set; }
            public string IRPFees { get; set; }
            public string CreditApplied { get; set; }
            public string NetAmount { get; set; }
            public string ExcessCredit { get; set; }
        }
    }
}
