/*
 * Backs an audit questionnaire form. It holds free-text header fields such as names, phones,
 * addresses, account numbers and audit periods, plus nested section objects filled with preset
 * question definitions. Each header field has a resource-keyed Display label and custom attributes
 * for length, masks, digit filters, ranges and date checks. Each preset question is a QuestionVM
 * that carries localized text, a short code, one input style (option list, number box, comment,
 * short comment or checkbox list) and a ParentModelName naming its path from this root model. All
 * presets are built in property initializers, so every new instance starts with a complete,
 * independent set of question objects.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using AppResources = Utility.Standard.Resources.AppResources;
using constants = Utility.Standard.Util.Constants;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Root form model. The header fields are plain strings, so dates, phone numbers and numbers
    /// arrive as text and rely on the attributes rather than on the type for format rules. The
    /// section properties are initialized to new objects, so a freshly constructed model never
    /// holds a null section.
    /// </summary>
    public class QuestionnaireVM : BaseViewModel
    {

        /// <summary>
        /// Plain flag with no attributes, so nothing in this model sets or validates it and callers
        /// must assign it themselves.
        /// </summary>
        public bool IsUpdate { get; set; }

        #region User Inputs
        //1.PrimaryDetails

        [cTextBoxMaxlength(55)]
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }


        /// <summary>
        /// Of the two owner name fields, only Owner1 adds the alphanumeric business-name validator
        /// on top of the 55-character limit. Changing one owner field's rules does not carry over
        /// to the other.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblPerson1", ResourceType = typeof(AppResources))]
        [cIsAlphaNumericBusinessNameValidator]
        public string Owner1 { get; set; }


        /// <summary>
        /// Shares the 55-character limit with Owner1 but not its business-name check.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblPerson2", ResourceType = typeof(AppResources))]
        public string Owner2 { get; set; }


        /// <summary>
        /// Both owner titles use the same lblTitle resource key, so editing that resource changes
        /// the caption for both fields.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblTitle", ResourceType = typeof(AppResources))]
        public string Owner1Title { get; set; }


        /// <summary>
        /// Same label key and limit as Owner1Title. The two title fields differ only by which owner
        /// they accompany.
        /// </summary>
        [cTextBoxMaxlength(55)]
        [Display(Name = "lblTitle", ResourceType = typeof(AppResources))]
        public string Owner2Title { get; set; }


        /// <summary>
        /// The phone mask, the 13-character cap and the mask-length validator are stacked together.
        /// The length cap must stay large enough to hold the masked form, or the mask-length check
        /// can never pass.
        /// </summary>
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        public string ContactPhone { get; set; }


        /// <summary>
        /// Second phone field with exactly the same attributes and label key as ContactPhone, so
        /// both render with an identical caption.
        /// </summary>
        [cTextBoxMaxlength(13)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        public string ContactPhone2 { get; set; }


        /// <summary>
        /// The physical and mailing address are each a single 255-character string rather than
        /// separate parts.
        /// </summary>
        [cTextBoxMaxlength(255)]
        [Display(Name = "lblPhysicalAddress", ResourceType = typeof(AppResources))]
        public string PhysAddr { get; set; }


        /// <summary>
        /// The mailing address label comes from a header resource key (hdrMailingAddr) rather than
        /// an lbl key, but it has the same 255-character limit as PhysAddr.
        /// </summary>
        [cTextBoxMaxlength(255)]
        [Display(Name = "hdrMailingAddr", ResourceType = typeof(AppResources))]
        public string MailAddr { get; set; }


        /// <summary>
        /// The only limit is the AccountNo range attribute. Unlike the neighbouring fields, it has
        /// no max-length attribute.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNbr { get; set; }


        /// <summary>
        /// The IFTA license number is limited to 13 characters with no mask or filter, so letters
        /// and punctuation are accepted.
        /// </summary>
        [cTextBoxMaxlength(13)]
        [Display(Name = "lblIftaLicenseNbr", ResourceType = typeof(AppResources))]
        public string IFTALicNo { get; set; }


        /// <summary>
        /// The date fields share one attribute stack: mask, date-sized max length, date range,
        /// mask-length check and format check. The IFTA pair has no compare validator, so a From
        /// date later than its To date is not caught by these attributes.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = "lbIFTAAuditPeriod", ResourceType = typeof(AppResources))]
        public string IFTAAudPeriodFromDt { get; set; }


        /// <summary>
        /// Closing date of the IFTA audit period, validated independently of IFTAAudPeriodFromDt.
        /// </summary>
        [Display(Name = "lblIftaAuditPeriodTo", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IFTAAudPeriodToDt { get; set; }

        /// <summary>
        /// Nine characters through a numbers-only filter. The value is still stored as a string, so
        /// leading zeros survive.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblIRPAccountNo", ResourceType = typeof(AppResources))]
        public string IRPAccountNbr { get; set; }


        /// <summary>
        /// The compare validator names its partner by the string "IRPAuditPeriodToDt". Renaming
        /// that property without updating this string silently breaks the From/To comparison.
        /// </summary>
        [Display(Name = "lblFromDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cTextBoxDateCompareValidator(otherPropertyName = "IRPAuditPeriodToDt")]
        public string IRPAuditPeriodFromDt { get; set; }


        /// <summary>
        /// Target of the compare validator on IRPAuditPeriodFromDt. It carries no compare attribute
        /// itself, so the check is raised from the From side only.
        /// </summary>
        [Display(Name = "lblToDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string IRPAuditPeriodToDt { get; set; }

        /// <summary>
        /// Only the two-character limit and the digit filter apply. No range attribute is present,
        /// unlike FleetExpYear.
        /// </summary>
        [cTextBoxMaxlength(2)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public string FleetExpMonth { get; set; }

        /// <summary>
        /// Four digits, checked against the FleetExpirationYear range as well as the numbers
        /// filter.
        /// </summary>
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public string FleetExpYear { get; set; }

        #endregion

        ////1
        public PrimaryDetailsVM PrimaryDetails { get; set; } = new PrimaryDetailsVM();

        //3 & 4. IRPIFTAQuestionnaire
        public IRPIFTAQuestionnaire IRPIFTAQuestionnaire { get; set; } = new IRPIFTAQuestionnaire();

        ////2A,2B,2C
        public VehicleDetailQuestionnaire VehicleDetailQuestionnaire { get; set; } = new VehicleDetailQuestionnaire();

        //5. Record Maintained
        public RecordMaintainedVM RecordMaintained { get; set; } = new RecordMaintainedVM();

        //6. Administartive
        public AdministartiveVM Administartive { get; set; } = new AdministartiveVM();
    }

    /// <summary>
    /// Section 1 questions. Each initializer sets ParentModelName to "PrimaryDetails." plus the
    /// property name, which must match the property path in QuestionnaireVM.
    /// </summary>
    public class PrimaryDetailsVM
    {
        /// <summary>
        /// Code 1A. Its answer choices come from the fleet types dictionary in the shared constants
        /// rather than from a literal list.
        /// </summary>
        public QuestionVM TypeOfOperation { get; set; } = new QuestionVM
        {
            Question = AppResources.lblAuditReportSubHeader1_1,
            QuestionCode = "1A",
            QueOptions = constants.AuditTracking.FleetTypesDic,
            ParentModelName = "PrimaryDetails.TypeOfOperation"
        };
        /// <summary>
        /// Code 1B, with choices taken from the commodity class dictionary.
        /// </summary>
        public QuestionVM CommodityClass { get; set; } = new QuestionVM
        {
            Question = AppResources.lblCommodityClass,
            QuestionCode = "1B",
            QueOptions = constants.AuditTracking.CommodityClassDic,
            ParentModelName = "PrimaryDetails.CommodityClass"
        };
        /// <summary>
        /// Code 1C is a free-text comment question with no option list.
        /// </summary>
        public QuestionVM BusinessActivity { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecA1,
            QuestionCode = "1C",
            IsComment = true,
            ParentModelName = "PrimaryDetails.BusinessActivity"
        };
        /// <summary>
        /// Code 1D, also a comment question. The name suggests it pairs with CommodityClass, but
        /// nothing in the code links the two objects.
        /// </summary>
        public QuestionVM CommodityClassDesc { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecA2,
            QuestionCode = "1D",
            IsComment = true,
            ParentModelName = "PrimaryDetails.CommodityClassDesc"
        };
    }

    /// <summary>
    /// Section 2 questions. Parts 2A, 2B and 2C are each split into three number boxes for diesel,
    /// gas and other, and the code appends the fuel letter to the part (for example 2A plus D gives
    /// "2AD"). The later questions 2D to 2K use yes/no options, number boxes or a comment.
    /// </summary>
    public class VehicleDetailQuestionnaire
    {
        /// <summary>
        /// Each of the nine fuel entries repeats the same pattern. Its property name, code and
        /// ParentModelName string must be kept in step by hand when one is added or renamed.
        /// </summary>
        public QuestionVM Question2A_D { get; set; } = new QuestionVM
        {
            Question = AppResources.lblFuelDiesel,
            QuestionCode = "2AD",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2A_D"
        };
        public QuestionVM Question2A_G { get; set; } = new QuestionVM
        {
            Question = AppResources.lblFuelGas,
            QuestionCode = "2AG",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2A_G"
        };

        /// <summary>
        /// "Other" entry for part 2A. It reuses the generic lblOther resource, so its caption does
        /// not name the fuel.
        /// </summary>
        public QuestionVM Question2A_O { get; set; } = new QuestionVM
        {
            Question = AppResources.lblOther,
            QuestionCode = "2AO",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2A_O"
        };
        public QuestionVM Question2B_D { get; set; } = new QuestionVM
        {
            Question = AppResources.lblFuelDiesel,
            QuestionCode = "2BD",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2B_D"
        };
        public QuestionVM Question2B_G { get; set; } = new QuestionVM
        {
            Question = AppResources.lblFuelGas,
            QuestionCode = "2BG",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2B_G"
        };

        public QuestionVM Question2B_O { get; set; } = new QuestionVM
        {
            Question = AppResources.lblOther,
            QuestionCode = "2BO",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2B_O"
        };
        public QuestionVM Question2C_D { get; set; } = new QuestionVM
        {
            Question = AppResources.lblFuelDiesel,
            QuestionCode = "2CD",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2C_D"
        };
        public QuestionVM Question2C_G { get; set; } = new QuestionVM
        {
            Question = AppResources.lblFuelGas,
            QuestionCode = "2CG",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2C_G"
        };

        public QuestionVM Question2C_O { get; set; } = new QuestionVM
        {
            Question = AppResources.lblOther,
            QuestionCode = "2CO",
            IsNumberTextBox = true,
            ParentModelName = "VehicleDetailQuestionnaire.Question2C_O"
        };


        /// <summary>
        /// The first question after the fuel grid. Its choices come from the shared YesNoList
        /// constant.
        /// </summary>
        public QuestionVM Question2D { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB4,
            QueOptions = constants.AuditTracking.YesNoList,
            QuestionCode = "2D",
            ParentModelName = "VehicleDetailQuestionnaire.Question2D"
        };
        public QuestionVM Question2E { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB5,
            QueOptions = constants.AuditTracking.YesNoList,
            QuestionCode = "2E",
            ParentModelName = "VehicleDetailQuestionnaire.Question2E"
        };
        /// <summary>
        /// Codes 2F and 2G are number-box questions without fuel splits.
        /// </summary>
        public QuestionVM Question2F { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB6,
            IsNumberTextBox = true,
            QuestionCode = "2F",
            ParentModelName = "VehicleDetailQuestionnaire.Question2F"
        };
        public QuestionVM Question2G { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB7,
            IsNumberTextBox = true,
            QuestionCode = "2G",
            ParentModelName = "VehicleDetailQuestionnaire.Question2G"
        };

        /// <summary>
        /// Codes 2H, 2I and 2J are yes/no questions built the same way as 2D and 2E.
        /// </summary>
        public QuestionVM Question2H { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB8,
            QueOptions = constants.AuditTracking.YesNoList,
            QuestionCode = "2H",
            ParentModelName = "VehicleDetailQuestionnaire.Question2H"
        };

        public QuestionVM Question2I { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB9,
            QueOptions = constants.AuditTracking.YesNoList,
            QuestionCode = "2I",
            ParentModelName = "VehicleDetailQuestionnaire.Question2I"
        };
        public QuestionVM Question2J { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB10,
            QueOptions = constants.AuditTracking.YesNoList,
            QuestionCode = "2J",
            ParentModelName = "VehicleDetailQuestionnaire.Question2J"
        };

        /// <summary>
        /// Code 2K is a comment question. Its resource key (SecB10A) follows on from 2J's key
        /// (SecB10), although its code moves on to the next letter.
        /// </summary>
        public QuestionVM Question2K { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecB10A,
            IsComment = true,
            QuestionCode = "2K",
            ParentModelName = "VehicleDetailQuestionnaire.Question2K"
        };

    }

    /// <summary>
    /// Sections 3 and 4 share this one class. Every ParentModelName starts with
    /// "IRPIFTAQuestionnaire.", which must match the property name used for this object in
    /// QuestionnaireVM.
    /// </summary>
    public class IRPIFTAQuestionnaire
    {
        public QuestionVM Question3A { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecC1,
            QuestionCode = "3A",
            QueOptions = constants.AuditTracking.YesNoList,
            ParentModelName = "IRPIFTAQuestionnaire.Question3A"
        };
        /// <summary>
        /// The only question here that fills AnswerList. It builds a SelectList over
        /// AccountingProcedureList, and SelectList resolves the "Key" and "Value" property names by
        /// reflection for option value and text. The list items must therefore expose those
        /// members. Paired with IsCheckBoxList, this renders choices from AnswerList instead of
        /// QueOptions.
        /// </summary>
        public QuestionVM Question3B { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecC1a,
            QuestionCode = "3B",
            AnswerList = new(new SelectList(constants.AuditTracking.AccountingProcedureList, "Key", "Value")),
            IsCheckBoxList = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question3B"
        };
        /// <summary>
        /// Code 3C is a comment question following the checkbox list in 3B.
        /// </summary>
        public QuestionVM Question3C { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecC1b,
            QuestionCode = "3C",
            IsComment = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question3C"
        };


        /// <summary>
        /// Codes 4A1 to 4A4 use IsShortComment rather than IsComment, which gives a different flag
        /// from the longer free-text questions elsewhere.
        /// </summary>
        public QuestionVM Question4A1 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD1a,
            QuestionCode = "4A1",
            IsShortComment = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question4A1"
        };

        /// <summary>
        /// Second short-comment item of part 4A. It follows the same pattern as 4A1 and differs
        /// only in its resource key, code and path string.
        /// </summary>
        public QuestionVM Question4A2 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD1b,
            QuestionCode = "4A2",
            IsShortComment = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question4A2"
        };

        public QuestionVM Question4A3 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD1c,
            QuestionCode = "4A3",
            IsShortComment = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question4A3"
        };
        public QuestionVM Question4A4 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD1d,
            QuestionCode = "4A4",
            IsShortComment = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question4A4"
        };


        /// <summary>
        /// Codes 4B1 to 4B4 all draw choices from the shared RadioButtonList constant, so changing
        /// that constant changes the options for every question that uses it.
        /// </summary>
        public QuestionVM Question4B1 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD2a,
            QuestionCode = "4B1",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4B1"
        };
        public QuestionVM Question4B2 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD2b,
            QuestionCode = "4B2",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4B2"
        };
        public QuestionVM Question4B3 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD2c,
            QuestionCode = "4B3",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4B3"
        };
        public QuestionVM Question4B4 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD2d,
            QuestionCode = "4B4",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4B4"
        };


        /// <summary>
        /// Part 4C begins with four radio-button questions.
        /// </summary>
        public QuestionVM Question4C1 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD3a,
            QuestionCode = "4C1",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4C1"
        };
        public QuestionVM Question4C2 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD3b,
            QuestionCode = "4C2",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4C2"
        };
        public QuestionVM Question4C3 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD3c,
            QuestionCode = "4C3",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4C3"
        };
        public QuestionVM Question4C4 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD3d,
            QuestionCode = "4C4",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4C4"
        };
        /// <summary>
        /// Codes 4C5 and 4C6 switch from RadioButtonList to YesNoList. Part 4C therefore mixes two
        /// option sets, and code that expects uniform options per part must allow for this.
        /// </summary>
        public QuestionVM Question4C5 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD3e,
            QuestionCode = "4C5",
            QueOptions = constants.AuditTracking.YesNoList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4C5"
        };
        public QuestionVM Question4C6 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD3f,
            QuestionCode = "4C6",
            QueOptions = constants.AuditTracking.YesNoList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4C6"
        };


        /// <summary>
        /// Codes 4D1 and 4D2 use the radio-button option set, as parts 4B and 4C do.
        /// </summary>
        public QuestionVM Question4D1 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD4a,
            QuestionCode = "4D1",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4D1"
        };
        public QuestionVM Question4D2 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD4b,
            QuestionCode = "4D2",
            QueOptions = constants.AuditTracking.RadioButtonList,
            ParentModelName = "IRPIFTAQuestionnaire.Question4D2"
        };
        /// <summary>
        /// Code 4D3 closes section 4 with a free-text comment rather than an option list.
        /// </summary>
        public QuestionVM Question4D3 { get; set; } = new QuestionVM
        {
            Question = AppResources.lblQuestionSecD4c,
            QuestionCode = "4D3",
            IsComment = true,
            ParentModelName = "IRPIFTAQuestionnaire.Question4D3"
        };
    }
}
