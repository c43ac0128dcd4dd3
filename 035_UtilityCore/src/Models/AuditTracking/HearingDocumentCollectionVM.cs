/*
 * Models the hearing document collection screen. HearingDocumentCollectionVM holds taxpayer, IFTA
 * and IRP audit details, plus one child model per hearing step, each created by a property
 * initializer so a new instance never starts with those children null. The two evaluation models
 * each preset three DocumentVM slots. In each slot, ParentModelName spells the member path from
 * HearingDocumentCollectionVM and DocumentCode is IH1 to IH3 or FH1 to FH3. HearingRequestVM and
 * HearingDocumentVM are standalone holders that the collection model does not reference.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Extensions;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class HearingDocumentCollectionVM : BaseViewModel
    {
        //This will help us differentiate between insert and update functionality
        public bool IsUpdate { get; set; }

        [cTextBoxMaxlength(55)]
        [Display(Name = "lblTaxPayersName", ResourceType = typeof(AppResources))]
        public string TaxPayerName { get; set; }

        [cTextBoxMaxlength(13)]
        [Display(Name = "lblIftaLicenseNbr", ResourceType = typeof(AppResources))]
        public string IFTALicNo { get; set; }

        /// <summary>
        /// This start date and IFTAAudPeriodToDt below are plain strings, so nothing here checks
        /// that the start falls before the end.
        /// </summary>
        [Display(Name = "lbIFTAAuditPeriod", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IFTAAudPeriodFromDt { get; set; }

        [Display(Name = "lblIftaAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IFTAAudPeriodToDt { get; set; }

        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblIRPAccountNo", ResourceType = typeof(AppResources))]
        public string IRPAccountNbr { get; set; }

        [Display(Name = "lblIRPAuditPeriod", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodFromDt { get; set; }

        [Display(Name = "lblIRPAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodToDt { get; set; }

        [Display(Name = "lblAuditor", ResourceType = typeof(AppResources))]
        public string Auditor { get; set; }

        [Display(Name = "lblHearingRquestType", ResourceType = typeof(AppResources))]
        public string HearingRequestType { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so it reads as DateTime.MinValue until a value is assigned.
        /// </summary>
        public DateTime HearingRequestDate { get; set; }
        public bool isRecommendedOrder { get; set; }
        /// <summary>
        /// Free-form string, and no value set is declared for it here.
        /// </summary>
        public string scanDocumentNowOrLater { get; set; }
        /// <summary>
        /// Each child model's initializer runs on every construction, so a view can read nested
        /// members such as PrepareHearingPackage.HearingDateTime without a null check.
        /// </summary>
        public PrepareHearingPackageVM PrepareHearingPackage { get; set; } = new PrepareHearingPackageVM();
        public InformalHearingEvalVM InformalHearingEval { get; set; } = new InformalHearingEvalVM();
        public FormalHearingEvalVM FormalHearingEval { get; set; } = new FormalHearingEvalVM();
        public PrepareRecommendedOrderVM PrepareRecommendedOrder { get; set; } = new PrepareRecommendedOrderVM();

    }

    /// <summary>
    /// Document slots for the informal hearing evaluation. The AppResources descriptions are read
    /// when each instance is constructed.
    /// </summary>
    public class InformalHearingEvalVM
    {
        /// <summary>
        /// The ParentModelName text must match the property names InformalHearingEval and Doc1.
        /// Renaming either property leaves this string stale.
        /// </summary>
        public DocumentVM Doc1 { get; set; } =
            new DocumentVM { ParentModelName = "InformalHearingEval.Doc1", DocumentDesc = AppResources.lblRecordKeepingAgreement, DocumentCode = "IH1" };
        public DocumentVM Doc2 { get; set; } =
            new DocumentVM { ParentModelName = "InformalHearingEval.Doc2", DocumentDesc = AppResources.lblReqReconsiderationDoc3, DocumentCode = "IH2" };
        public DocumentVM Doc3 { get; set; } =
            new DocumentVM { ParentModelName = "InformalHearingEval.Doc3", DocumentDesc = AppResources.lblReqReconsiderationDoc4, DocumentCode = "IH3" };
        //hearing documents for informal hearing eval page

    }

    /// <summary>
    /// Same three descriptions as InformalHearingEvalVM, told apart by the FH document codes and
    /// the FormalHearingEval path prefix.
    /// </summary>
    public class FormalHearingEvalVM
    {
        public DocumentVM Doc1 { get; set; } =
            new DocumentVM { ParentModelName = "FormalHearingEval.Doc1", DocumentDesc = AppResources.lblRecordKeepingAgreement, DocumentCode = "FH1" };
        public DocumentVM Doc2 { get; set; } =
            new DocumentVM { ParentModelName = "FormalHearingEval.Doc2", DocumentDesc = AppResources.lblReqReconsiderationDoc3, DocumentCode = "FH2" };
        public DocumentVM Doc3 { get; set; } =
            new DocumentVM { ParentModelName = "FormalHearingEval.Doc3", DocumentDesc = AppResources.lblReqReconsiderationDoc4, DocumentCode = "FH3" };
        //hearing documents for Formal hearing eval page
    }

    /// <summary>
    /// Respondent details for a hearing request, with the date and phone number kept as masked
    /// strings.
    /// </summary>
    public class HearingRequestVM
    {
        [Display(Name = "lblNameofRespondent", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string Name { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        public string Date { get; set; }

        /// <summary>
        /// The length is capped at 13 characters, which has to hold the phone mask's formatted
        /// text, not just the digits.
        /// </summary>
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        public string PhoneNo { get; set; }

        [Display(Name = "lblTitle", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string Title { get; set; }

    }
    /// <summary>
    /// A plain holder for one hearing document's name, file name, code and path, positioned by
    /// index under ParentPropertyName.
    /// </summary>
    public class HearingDocumentVM
    {
        public string ParentPropertyName { get; set; }
        public int index { get; set; }
        public string DocumentName { get; set; }
        public string FileName { get; set; }
        public string DocumentCode { get; set; }
        public string FilePath { get; set; }
    }

    public class PrepareHearingPackageVM
    {
        [Display(Name = "lblHearingOfficer", ResourceType = typeof(AppResources))]
        public string AssignHearingOfficer { get; set; }
        /// <summary>
        /// Options for AssignHearingOfficer. The list is null until assigned.
        /// </summary>
        public List<SelectListItem> AssignHearingOfficers { get; set; }

        /// <summary>
        /// Unlike the string dates elsewhere, this binds straight to DateTime, and it reads as
        /// DateTime.MinValue when unset.
        /// </summary>
        [Display(Name = "lblHaearingDateTime", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime HearingDateTime { get; set; }
    }

    public class PrepareRecommendedOrderVM
    {
        [Display(Name = "lblHearingRquestStatus", ResourceType = typeof(AppResources))]
        public string HearingReqStatus { get; set; }

        [Display(Name = "lblGeneralCounselor", ResourceType = typeof(AppResources))]
        public string GeneralCounselor { get; set; }
        /// <summary>
        /// Options for GeneralCounselor. The list is null until assigned.
        /// </summary>
        public List<SelectListItem> GeneralCounselors { get; set; }

        /// <summary>
        /// Has no Display attribute, so any label for it must come from elsewhere. Its default is
        /// DateTime.MinValue.
        /// </summary>
        public DateTime InformalHearingDateTime { get; set; }
    }
}
