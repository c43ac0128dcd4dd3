/*
 * Holds the data for one audit document-collection page, which extends BaseViewModel and combines
 * a list of document entries, IFTA and IRP account and audit-period fields, and nested models for
 * reconsideration requests, reconsideration review, penalty waiver review and hearing requests.
 * Every nested model except CommentsVM, and the Documents list, has a property initializer, so a
 * newly constructed instance has non-null children. Field rules come from attributes: the
 * c-prefixed attributes set text length, input filtering, masks and ranges, and Display takes
 * labels from AppResources. All four audit-period dates carry the same stack of mask, length,
 * range, mask-length and date-format attributes.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Page model whose IFTA fields (name, license number, period) and IRP fields (account number,
    /// period) sit side by side with shared document and sub-form state.
    /// </summary>
    public class AuditDocumentCollectionVM: BaseViewModel
    {
        /// <summary>
        /// Starts as an empty list rather than null, so code that counts or loops over the
        /// documents of a new instance needs no null check.
        /// </summary>
        public List<WebDocumentVM> Documents { get; set; } = new List<WebDocumentVM>();

        public bool IsUpdate { get; set; }

        #region IFTA Properties

        /// <summary>
        /// Gets or sets TaxPayerName.
        /// </summary>
        /// <value>
        /// The TaxPayerName.
        /// </value>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblTaxPayersName", ResourceType = typeof(AppResources))]
        public string TaxPayerName { get; set; }

        /// <summary>
        /// Gets or sets the IFTA Lic No.
        /// </summary>
        /// <value>
        /// The IFTA Lic No.
        /// </value>
        [cTextBoxMaxlength(13)]
        [Display(Name = "lblIftaLicenseNbr", ResourceType = typeof(AppResources))]
        public string IFTALicNo { get; set; }

        /// <summary>
        /// Gets or sets the IFTAAudPeriodFromDt.
        /// </summary>
        /// <value>
        /// The IFTAAudPeriodFromDt.
        /// </value>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lbIFTAAuditPeriod", ResourceType = typeof(AppResources))]
        public string IFTAAudPeriodFromDt { get; set; }

        /// <summary>
        /// Gets or sets the IFTAAudPeriodToDt.
        /// </summary>
        /// <value>
        /// The IFTAAudPeriodToDt.
        /// </value>
        [Display(Name = "lblIftaAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IFTAAudPeriodToDt { get; set; }

        #endregion

        #region IRP Properties

        /// <summary>
        /// Gets or sets the irp account nbr.
        /// </summary>
        /// <value>
        /// The irp account nbr.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblIRPAccountNo", ResourceType = typeof(AppResources))]
        public string IRPAccountNbr { get; set; }

        /// <summary>
        /// Gets or sets the IRPAuditPeriodFromDt.
        /// </summary>
        /// <value>
        /// The IRPAuditPeriodFromDt.
        /// </value>
        [Display(Name = "lblIRPAuditPeriod", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodFromDt { get; set; }

        /// <summary>
        /// Gets or sets the IRPAuditPeriodToDt.
        /// </summary>
        /// <value>
        /// The IRPAuditPeriodToDt.
        /// </value>
        [Display(Name = "lblIRPAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodToDt { get; set; }

        #endregion

        #region Reconsider model

        /// <summary>
        /// The property has the same name as its type, which C# allows; the initializer gives each
        /// page model its own reconsideration request object.
        /// </summary>
        public AuditReqReconsiderationVM AuditReqReconsiderationVM { get; set; } = new AuditReqReconsiderationVM();

        #endregion

        #region Recons Review model

        /// <summary>
        /// Each new page model gets its own review object, and with it the preset supervisor-notes
        /// comment model built by ReconsiderationReviewVM.
        /// </summary>
        public ReconsiderationReviewVM ReconsiderationReview { get; set; } = new ReconsiderationReviewVM();

        #endregion

        #region Waiver model

        /// <summary>
        /// Initialized per instance like the other nested sub-form models, so its fields can be
        /// read before any data is assigned.
        /// </summary>
        public PenaltyWaiverReviewVM PenaltyWaiverReviewVM { get; set; } = new PenaltyWaiverReviewVM();

        #endregion

        #region Request Hearing model

        /// <summary>
        /// Initialized per instance, so hearing request fields start on a non-null object.
        /// </summary>
        public RequestHearingVM RequestHearing { get; set; } = new RequestHearingVM();

        #endregion 

        #region Auditor
        /// <summary>
        /// Carries only a display label, with no length limit or input filter, unlike most text
        /// fields in this model.
        /// </summary>
        [Display(Name = "lblAuditor", ResourceType = typeof(AppResources))]
        public string Auditor { get; set; }

        #endregion
    }

    /// <summary>
    /// Plain data holder for one entry in Documents, with no validation attributes, unlike the
    /// other models here.
    /// </summary>
    public class WebDocumentVM
    {
        public string ParentPropertyName { get; set; }
        public int index { get; set; }
        public string DocumentName { get; set; }
        public string FileName { get; set; }
        public string DocumentCode { get; set; }
        public string FilePath { get; set; }
        /// <summary>
        /// A flag carried with the entry; nothing in this model enforces it.
        /// </summary>
        public bool Required { get; set; }
    }

    /// <summary>
    /// Respondent details for a reconsideration request: name, date, phone number and title, each
    /// with its own length limit.
    /// </summary>
    public class AuditReqReconsiderationVM
    {
        #region Ifta Reconsideration fields

        /// <summary>
        /// Gets or sets the name of the respondent.
        /// </summary>
        /// <value>
        /// The name of the respondent.
        /// </value>
        [Display(Name = "lblNameofRespondent", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string Name { get; set; }


        /// <summary>
        /// Uses the same date attribute stack as the audit-period fields, so it gets the same mask,
        /// length, range and format checks.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        public string Date { get; set; }

        /// <summary>
        /// Gets or sets the phone no.
        /// </summary>
        /// <value>
        /// The phone no.
        /// </value>
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        public string PhoneNo { get; set; }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        [Display(Name = "lblTitle", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string Title { get; set; }
        #endregion
    }

    public class ReconsiderationReviewVM
    {
        [Display(Name = "lblReconsiderationStatus", ResourceType = typeof(AppResources))]
        public string AuditStatus { get; set; }

        /// <summary>
        /// Built with a fixed comment type code, a dotted parent model name and a label from
        /// AppResources; the ParentModelName text repeats this property's own spelling after
        /// "Review.".
        /// </summary>
        public CommentDateVM SupvervisorNotes { get; set; } = new CommentDateVM()
        {
            ParentModelName = "Review.SupvervisorNotes",
            CommentType = "4E1",
            CommentLabelText = AppResources.lblSupervisorNotes
        };
        /// <summary>
        /// Has no initializer, unlike the other nested models, so it stays null until it is
        /// assigned.
        /// </summary>
        public Comments.CommentsVM CommentsVM { get; set; }

        public bool isShowBackbtn { get; set; }
    }
}
