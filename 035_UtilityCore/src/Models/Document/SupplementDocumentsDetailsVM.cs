/*
 * Backs a supplement documents page with header fields that carry input filters and ranges,
 * supplement type and status, a supporting-document dropdown and grid, and a fixed set of named
 * DocumentVM slots. The header mirrors SupplementDocumentsSearchVM but with different types:
 * FleetNo, SupplementNo and FleetExpMonth are strings here. Each fleet DocumentVM slot has a
 * matching string property ending in DocNumber, and two scan-now-or-later strings keep the
 * supporting and fleet document groups apart.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Document
{
    public class SupplementDocumentsDetailsVM : BaseViewModel
    {
        /// <summary>
        /// Has a max length and a numbers-only filter but no cRange, unlike AccountNo on the search
        /// model.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBA { get; set; }

        /// <summary>
        /// A string here, checked with the IfFleetNo range variant rather than the FleetNo variant
        /// that the search model uses.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        /// <summary>
        /// Range is inclusive, so 1900 and 2100 pass while 1899 fails; a null value passes, since
        /// RangeAttribute accepts null.
        /// </summary>
        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Range(1900, 2100)]
        public short? FleetExpYear { get; set; }
        /// <summary>
        /// Shares the lblExpirationMonthYear label with FleetExpYear, so both show the same text,
        /// and as a string it gets no range check.
        /// </summary>
        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetExpMonth { get; set; }
        /// <summary>
        /// Has no attributes, so it is neither labelled from resources nor validated.
        /// </summary>
        public string FltExpMonthYear { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string SupplementNo { get; set; }

        public string CMVFleetType { get; set; }
        public string FleetType { get; set; }

        [Display(Name = "chkOutstanding", ResourceType = typeof(AppResources))]
        public bool chkOutstanding { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string SupplementType { get; set; } //Desc

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; } // Status
        /// <summary>
        /// Uses the same label key as SupplementType, so the two fields show identical label text.
        /// </summary>
        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string SuppType { get; set; } //ID

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string USDot { get; set; }
        public string BackData { get; set; }
        public bool isDisplaySupportingDocumentsGrid { get; set; }

        [Display(Name = "lblSupportingDocument", ResourceType = typeof(AppResources))]
        public string SupportingDocument { get; set; } //Selected Value : for hidden field 
        /// <summary>
        /// Shares its label key with SupportingDocument above.
        /// </summary>
        [Display(Name = "lblSupportingDocument", ResourceType = typeof(AppResources))]
        public List<SelectListItem> SupportingDocuments { get; set; } // Dropdown

        public List<DocumentVM> SupportingDocumentList { get; set; } // Grid ( available documents) 

        /// <summary>
        /// Null until assigned, like the other lists on this model.
        /// </summary>
        public List<SelectListItem> CdTblDocumentStatus { get; set; } // Doc Status Dropdown

        [Display(Name = "lblproofofIns", ResourceType = typeof(AppResources))]
        public DocumentVM ProofOfInsurance { get; set; }

        #region supporting Ref Nbr associated against Ids

        /// <summary>
        /// These hold reference numbers as strings, while DocumentVM.DocRefNbr is a long.
        /// </summary>
        public string POIDocNumber { get; set; }
        public string POADocNumber { get; set; }
        public string LOADocNumber { get; set; }
        public string POBQDocNumber { get; set; }
        public string BRDocNumber { get; set; }

        #endregion

        /// <summary>
        /// The property name and label key are spelled as they appear in AppResources lookups, so
        /// renaming the key breaks the label.
        /// </summary>
        [Display(Name = "lblPowerOfAttony", ResourceType = typeof(AppResources))]
        public DocumentVM PowerOfAttony { get; set; }

        [Display(Name = "lblPlaceOfBusQues", ResourceType = typeof(AppResources))]
        public DocumentVM PlaceofBusQuesDoc { get; set; }

        [Display(Name = "lblletterOfAuth", ResourceType = typeof(AppResources))]
        public DocumentVM LetterofAuthDoc { get; set; }

        [Display(Name = "lblBusReg", ResourceType = typeof(AppResources))]
        public DocumentVM BusRegDoc { get; set; }

        /// <summary>
        /// Has no Display attribute or validation.
        /// </summary>
        public string hiddenFieldForValue { get; set; }
        public bool IsFleetDocVisible { get; set; }

        // IRP Fleet Supporting Documents 

        [Display(Name = "lblAgreementMaintainRecord", ResourceType = typeof(AppResources))]
        public DocumentVM AgreementMaintainRecord { get; set; }

        /// <summary>
        /// Each fleet document slot from here down has a companion string property below, named by
        /// adding DocNumber.
        /// </summary>
        [Display(Name = "lblIRPSchedule", ResourceType = typeof(AppResources))]
        public DocumentVM IRPSchedule { get; set; }

        [Display(Name = "lblPropertyTax", ResourceType = typeof(AppResources))]
        public DocumentVM PropertyTax { get; set; }

        [Display(Name = "lblCertificationofPellavelEstablished", ResourceType = typeof(AppResources))]
        public DocumentVM CertificationofPellavel { get; set; }

        [Display(Name = "lblDesignatedAuthority", ResourceType = typeof(AppResources))]
        public DocumentVM DesignatedAuthority { get; set; }

        [Display(Name = "lblIRPRequirementsForm", ResourceType = typeof(AppResources))]
        public DocumentVM IRPRequirementsForm { get; set; }

        [Display(Name = "lblStatementOfUnderstanding", ResourceType = typeof(AppResources))]
        public DocumentVM StatementOfUnderstanding { get; set; }

        [Display(Name = "lblInstallmentAgreement", ResourceType = typeof(AppResources))]
        public DocumentVM InstallmentAgreement { get; set; }

        [Display(Name = "lblDistanceCertification", ResourceType = typeof(AppResources))]
        public DocumentVM DistanceCertification { get; set; }

        [Display(Name = "lblEldCertification", ResourceType = typeof(AppResources))]
        public DocumentVM ELDCertification { get; set; }

        [Display(Name = "lblInsuranceDocument", ResourceType = typeof(AppResources))]
        public DocumentVM InsuranceDocumentForFlt { get; set; }

        [Display(Name = "lblirp31", ResourceType = typeof(AppResources))]
        public DocumentVM IRP31 { get; set; }

        [Display(Name = "lblverificationofDOT", ResourceType = typeof(AppResources))]
        public DocumentVM VerificationofDOT { get; set; }

        [Display(Name = "lblverificationofsecretary", ResourceType = typeof(AppResources))]
        public DocumentVM VerificationofSecretaryofState { get; set; }

        [Display(Name = "lblproofUCR", ResourceType = typeof(AppResources))]
        public DocumentVM ProofofPaidUCR { get; set; }

        [Display(Name = "lbldriverlicense", ResourceType = typeof(AppResources))]
        public DocumentVM DriverlicenseofContactPerson { get; set; }




        /// <summary>
        /// Sixteen strings, one for each fleet DocumentVM slot above, listed in the same order.
        /// </summary>
        public string AgreementMaintainRecordDocNumber { get; set; }
        public string IRPScheduleDocNumber { get; set; }
        public string PropertyTaxDocNumber { get; set; }
        public string CertificationofPellavelDocNumber { get; set; }
        public string DesignatedAuthorityDocNumber { get; set; }
        public string IRPRequirementsFormDocNumber { get; set; }
        public string StatementOfUnderstandingDocNumber { get; set; }
        public string InstallmentAgreementDocNumber { get; set; }
        public string DistanceCertificationDocNumber { get; set; }
        public string ELDCertificationDocNumber { get; set; }
        public string InsuranceDocumentForFltDocNumber { get; set; }
        public string IRP31DocNumber { get; set; }
        public string VerificationofDOTDocNumber { get; set; }
        public string VerificationofSecretaryofStateDocNumber { get; set; }
        public string ProofofPaidUCRDocNumber { get; set; }
        public string DriverlicenseofContactPersonDocNumber { get; set; }

        // End supporting fleet documents 


        public bool isSubmit { get; set; }
        /// <summary>
        /// Kept separate from the fleet-docs value below, so each document group keeps its own
        /// choice.
        /// </summary>
        public string scanDocumentNowOrLaterForSupportingDocs { get; set; }
        public string scanDocumentNowOrLaterForFleetDocs { get; set; }

        /// <summary>
        /// Nested supplement data, null unless assigned.
        /// </summary>
        public SupplementVM supplementVM { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }

        /// <summary>
        /// Not nullable, so it defaults to DateTime.MinValue when not bound.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        public DateTime SupplementEffDate { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }
    }
}
