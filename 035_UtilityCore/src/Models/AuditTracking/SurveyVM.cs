/*
 * Holds a survey form: respondent and taxpayer fields described by attributes, then an audit
 * question set and a refund review question set. Both sets are created by property initializers.
 * Each set is a class of seven QuestionVM properties, each pre-filled with its property path,
 * question text from AppResources and a unique code; the first six also get an option list. The
 * early questions use YesNoList and the later ones OpininList. The seventh question in each set
 * sets IsComment instead of an option list.
 */
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace Utility.Core.Models.AuditTracking
{
    public class SurveyVM : BaseViewModel
    {
        public bool IsUpdate { get; set; }

        #region Program Information
        /// <summary>
        /// Display names are resource keys looked up in AppResources, so label text comes from the
        /// resource file rather than from the key itself.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblNameofRespondent", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        [cIsAlphaNumericBusinessNameValidator]
        public string Name { get; set; }

        /// <summary>
        /// The date is kept as a string, not a DateTime, so an empty or partly typed entry can
        /// still be held. The same attribute stack repeats on every date field in these models.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string Date { get; set; }
        #endregion

        #region Taxpayer Information
        /// <summary>
        /// PhoneNo is capped at 13 characters like IFTALicNo, but only PhoneNo carries a mask.
        /// </summary>
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaskLengthValidator]
        public string PhoneNo { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblTitle", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        public string Title { get; set; }

        [cTextBoxMaxlength(55)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblTaxPayersName", ResourceType = typeof(AppResources))]
        public string TaxPayerName { get; set; }

        [cTextBoxMaxlength(13)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblIftaLicenseNbr", ResourceType = typeof(AppResources))]
        public string IFTALicNo { get; set; }

        /// <summary>
        /// Each audit period is a pair of independent from and to strings, and this class expresses
        /// no ordering between them.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lbIFTAAuditPeriod", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IFTAAudPeriodFromDt { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblIftaAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IFTAAudPeriodToDt { get; set; }

        /// <summary>
        /// The account number is kept as a string, not a number, so leading zeros are not lost.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblIRPAccountNo", ResourceType = typeof(AppResources))]
        public string IRPAccountNbr { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblIRPAuditPeriod", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodFromDt { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblIRPAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodToDt { get; set; }


        /// <summary>
        /// Auditor carries only its Display label and no length or format attributes.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditor", ResourceType = typeof(AppResources))]
        public string Auditor { get; set; }
        #endregion

        #region Audit Section
        /// <summary>
        /// Both question sets are built with every new SurveyVM, so any question can be read
        /// without a null check on its set.
        /// </summary>
        public AUSurveyVM AUSurvey { get; set; } = new AUSurveyVM();
        #endregion

        #region Refund Review Section
        public RRSurveyVM RRSurvey { get; set; } = new RRSurveyVM();
        #endregion
    }

    /// <summary>
    /// Holds seven fixed audit questions coded AUQ1 to AUQ7. The AU and RR prefixes keep codes
    /// distinct across the two sets.
    /// </summary>
    public class AUSurveyVM
    {
        /// <summary>
        /// Question1 to Question5 share YesNoList as their options. Their ParentModelName is the
        /// path from SurveyVM, such as AUSurvey.Question1.
        /// </summary>
        public QuestionVM Question1 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question1",
            Question = AppResources.lblAUSurvey1,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "AUQ1"
        };
        public QuestionVM Question2 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question2",
            Question = AppResources.lblAUSurvey2,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "AUQ2"
        };
        public QuestionVM Question3 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question3",
            Question = AppResources.lblAUSurvey3,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "AUQ3"
        };
        public QuestionVM Question4 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question4",
            Question = AppResources.lblAUSurvey4,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "AUQ4"
        };
        public QuestionVM Question5 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question5",
            Question = AppResources.lblAUSurvey5,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "AUQ5"
        };
        /// <summary>
        /// Question6 switches to OpininList, giving it a different option list from the questions
        /// above.
        /// </summary>
        public QuestionVM Question6 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question6",
            Question = AppResources.lblAUSurvey6,
            QueOptions = Constants.AuditTracking.OpininList,
            QuestionCode = "AUQ6"
        };
        /// <summary>
        /// This question sets IsComment instead of QueOptions. Its text,
        /// lblGeneralCommentsSuggestion, is shared with RRSurvey.Question7.
        /// </summary>
        public QuestionVM Question7 { get; set; } = new QuestionVM
        {
            ParentModelName = "AUSurvey.Question7",
            Question = AppResources.lblGeneralCommentsSuggestion,
            IsComment = true,
            QuestionCode = "AUQ7"
        };
    }


    /// <summary>
    /// Follows the same layout as AUSurveyVM with codes RRQ1 to RRQ7. Here two questions, 5 and 6,
    /// use OpininList, where the audit set has only one.
    /// </summary>
    public class RRSurveyVM
    {
        public string ParentModelName { get; set; }
        /// <summary>
        /// Each question's ParentModelName holds its full path from SurveyVM, such as
        /// RRSurvey.Question1.
        /// </summary>
        public QuestionVM Question1 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question1",
            Question = AppResources.lblRRSurvey1,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "RRQ1"
        };
        public QuestionVM Question2 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question2",
            Question = AppResources.lblRRSurvey2,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "RRQ2"
        };
        public QuestionVM Question3 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question3",
            Question = AppResources.lblRRSurvey3,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "RRQ3"
        };
        public QuestionVM Question4 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question4",
            Question = AppResources.lblRRSurvey4,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "RRQ4"
        };
        public QuestionVM Question5 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question5",
            Question = AppResources.lblRRSurvey5,
            QueOptions = Constants.AuditTracking.OpininList,
            QuestionCode = "RRQ5"
        };
        public QuestionVM Question6 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question6",
            Question = AppResources.lblRRSurvey6,
            QueOptions = Constants.AuditTracking.OpininList,
            QuestionCode="RRQ6"
        };
        public QuestionVM Question7 { get; set; } = new QuestionVM
        {
            ParentModelName = "RRSurvey.Question7",
            Question = AppResources.lblGeneralCommentsSuggestion,
            IsComment = true,
            QuestionCode="RRQ7"
        };
    }
}
