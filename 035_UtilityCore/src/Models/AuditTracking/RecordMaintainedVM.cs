/*
 * Defines the questions for two audit questionnaire sections and the QuestionVM type that
 * describes a single question. Each section class builds all of its QuestionVM objects in property
 * initializers, so a new instance already has label text, a QuestionCode, an answer source and a
 * ParentModelName without any setup call. Answer choices come from the statically imported
 * AuditTracking constants. Checkbox questions get an AnswerList built from a dictionary,
 * single-choice questions get the dictionary itself as QueOptions, and text questions get neither.
 * The Is* flags on QuestionVM mark which kind of input each question expects.
 */
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Resources;
using static Utility.Standard.Util.Constants.AuditTracking;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Each ParentModelName is "RecordMaintained." followed by the property name, not by the
    /// QuestionCode. For example, Question5FG3 has the code "5G3" but the name
    /// "RecordMaintained.Question5FG3". Label text is read from AppResources once, when the object
    /// is built, so an existing instance keeps the text it was created with.
    /// </summary>
    public class RecordMaintainedVM
    {
        /// <summary>
        /// SelectList with "Key" and "Value" takes each dictionary entry's Key as the item value
        /// and its Value as the display text. Copying it into a new List gives this question its
        /// own list object, created each time the view model is constructed.
        /// </summary>
        public QuestionVM Question5A { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5a, IsCheckBoxList = true, QuestionCode = "5A1", AnswerList = new List<SelectListItem>(new SelectList(DistanceAndFuelRecords, "Key", "Value")), ParentModelName = "RecordMaintained.Question5A" };
        public QuestionVM Question5B { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5b, IsComment = true, QuestionCode = "5B1", ParentModelName = "RecordMaintained.Question5B" };
        /// <summary>
        /// Question5C and Question5D both draw their choices from DistanceRecords, but each builds
        /// a separate list from it.
        /// </summary>
        public QuestionVM Question5C { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5c, IsCheckBoxList = true, QuestionCode = "5C1", AnswerList = new List<SelectListItem>(new SelectList(DistanceRecords, "Key", "Value")), ParentModelName = "RecordMaintained.Question5C" };
        /// <summary>
        /// Text-only questions like this one set IsComment and leave both AnswerList and QueOptions
        /// null.
        /// </summary>
        public QuestionVM Question5C2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5c2, IsComment = true, QuestionCode = "5C2", ParentModelName = "RecordMaintained.Question5C2" };
        public QuestionVM Question5D { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5d, IsCheckBoxList = true, QuestionCode = "5D1", AnswerList = new List<SelectListItem>(new SelectList(DistanceRecords, "Key", "Value")), ParentModelName = "RecordMaintained.Question5D" };
        public QuestionVM Question5E { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5e, IsCheckBoxList = true, QuestionCode = "5E1", AnswerList = new List<SelectListItem>(new SelectList(JurDistanceTypes, "Key", "Value")), ParentModelName = "RecordMaintained.Question5E" };
        /// <summary>
        /// Single-choice questions receive the constants dictionary through QueOptions rather than
        /// as a SelectListItem list, so their AnswerList stays null.
        /// </summary>
        public QuestionVM Question5F { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5f, QueOptions = YesNoList, QuestionCode = "5F1", ParentModelName = "RecordMaintained.Question5F" };
        public QuestionVM Question5F2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5f1, QueOptions = PeriodList, QuestionCode = "5F2", ParentModelName = "RecordMaintained.Question5F2" };
        public QuestionVM Question5F3 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5f2, QueOptions = PeriodList, QuestionCode = "5F3", ParentModelName = "RecordMaintained.Question5F3" };
        public QuestionVM Question5G { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5g, QueOptions = YesNoList, QuestionCode = "5G1", ParentModelName = "RecordMaintained.Question5G" };
        /// <summary>
        /// Question5G2 and Question5FG3 reuse the lblQuestionSecD5f1 and lblQuestionSecD5f2 labels
        /// and the PeriodList options of Question5F2 and Question5F3. The two pairs therefore show
        /// the same text and choices and differ only in QuestionCode and ParentModelName.
        /// </summary>
        public QuestionVM Question5G2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5f1, QueOptions = PeriodList, QuestionCode = "5G2", ParentModelName = "RecordMaintained.Question5G2" };
        public QuestionVM Question5FG3 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5f2, QueOptions = PeriodList, QuestionCode = "5G3", ParentModelName = "RecordMaintained.Question5FG3" };
        public QuestionVM Question5H1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5h, QueOptions = YesNoList, QuestionCode = "5H1", ParentModelName = "RecordMaintained.Question5H1" };
        public QuestionVM Question5H2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5h1, QuestionCode = "5H2", IsComment = true, ParentModelName = "RecordMaintained.Question5H2" };
        public QuestionVM Question5H3 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5h2, QuestionCode = "5H3", QueOptions = YesNoList, ParentModelName = "RecordMaintained.Question5H3" };
        public QuestionVM Question5H4 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5h3, QuestionCode = "5H4", IsComment = true, ParentModelName = "RecordMaintained.Question5H4" };
        /// <summary>
        /// The 5I group mixes three checkbox lists, built from FuelPurchasedList, OTRPurchaseList
        /// and FuelDocuments, with one single-choice question that uses CardAssignee.
        /// </summary>
        public QuestionVM Question5I1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5i, QuestionCode = "5I1", IsCheckBoxList = true, AnswerList = new List<SelectListItem>(new SelectList(FuelPurchasedList, "Key", "Value")), ParentModelName = "RecordMaintained.Question5I1" };
        public QuestionVM Question5I2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5i1, QuestionCode = "5I2", IsCheckBoxList = true, AnswerList = new List<SelectListItem>(new SelectList(OTRPurchaseList, "Key", "Value")), ParentModelName = "RecordMaintained.Question5I2" };
        public QuestionVM Question5I3 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5i2, QuestionCode = "5I3", QueOptions = CardAssignee, ParentModelName = "RecordMaintained.Question5I3" };
        public QuestionVM Question5I4 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5i3, QuestionCode = "5I4", IsCheckBoxList = true, AnswerList = new List<SelectListItem>(new SelectList(FuelDocuments, "Key", "Value")), ParentModelName = "RecordMaintained.Question5I4" };
        /// <summary>
        /// Question5I5 uses the lblQuestionSecD5c2 label, the same one as Question5C2 and
        /// Administartive's Question6C5.
        /// </summary>
        public QuestionVM Question5I5 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5c2, QuestionCode = "5I5", IsComment = true, ParentModelName = "RecordMaintained.Question5I5" };
        /// <summary>
        /// The four tank-capacity questions share the TankCapacity options. They are the only
        /// questions in either class that set IsShortOptionList alongside QueOptions.
        /// </summary>
        public QuestionVM Question5J1 { get; set; } = new QuestionVM { Question = AppResources.lblTankCapacity1, QuestionCode = "5J1", QueOptions = TankCapacity, ParentModelName = "RecordMaintained.Question5J1", IsShortOptionList = true };
        public QuestionVM Question5J2 { get; set; } = new QuestionVM { Question = AppResources.lblTankCapacity2, QuestionCode = "5J2", QueOptions = TankCapacity, IsShortOptionList = true, ParentModelName = "RecordMaintained.Question5J2" };
        public QuestionVM Question5J3 { get; set; } = new QuestionVM { Question = AppResources.lblTankCapacity3, QuestionCode = "5J3", QueOptions = TankCapacity, IsShortOptionList = true, ParentModelName = "RecordMaintained.Question5J3" };
        public QuestionVM Question5J4 { get; set; } = new QuestionVM { Question = AppResources.lblTankCapacity4, QuestionCode = "5J4", QueOptions = TankCapacity, IsShortOptionList = true, ParentModelName = "RecordMaintained.Question5J4" };
        public QuestionVM Question5K1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5k, QuestionCode = "5K1", QueOptions = YesNoList, ParentModelName = "RecordMaintained.Question5K1" };
        /// <summary>
        /// Question5L1 and Administartive's Question6A1 are the only questions that set
        /// IsShortComment instead of IsComment.
        /// </summary>
        public QuestionVM Question5L1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5l, QuestionCode = "5L1", IsShortComment = true, ParentModelName = "RecordMaintained.Question5L1" };
        public QuestionVM Question5M1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5m, QuestionCode = "5M1", IsCheckBoxList = true, AnswerList = new List<SelectListItem>(new SelectList(WithDrawalList, "Key", "Value")), ParentModelName = "RecordMaintained.Question5M1" };
        public QuestionVM Question5M2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5m1, QuestionCode = "5M2", IsComment = true, ParentModelName = "RecordMaintained.Question5M2" };
        public QuestionVM Question5N1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5n, QuestionCode = "5N1", QueOptions = YesNoList, ParentModelName = "RecordMaintained.Question5N1" };
        public QuestionVM Question5N2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5n1, QuestionCode = "5N2", IsComment = true, ParentModelName = "RecordMaintained.Question5N2" };
    }

    /// <summary>
    /// Follows the same pattern as RecordMaintainedVM, with the prefix "Administartive." in each
    /// ParentModelName. Question6C1 is the only question in either class that sets IsStringTextBox.
    /// </summary>
    public class AdministartiveVM
    {
        public QuestionVM Question6A1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6a, QuestionCode = "6A1", IsShortComment = true, ParentModelName = "Administartive.Question6A1" };
        public QuestionVM Question6B1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6b, QuestionCode = "6B1", QueOptions = YesNoList, ParentModelName = "Administartive.Question6B1" };
        public QuestionVM Question6B2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6b1, QuestionCode = "6B2", IsComment = true, ParentModelName = "Administartive.Question6B2" };
        public QuestionVM Question6C1 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6c, QuestionCode = "6C1", IsStringTextBox = true, ParentModelName = "Administartive.Question6C1" };
        public QuestionVM Question6C2 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6c1, QuestionCode = "6C2", QueOptions = OwnerLesse, ParentModelName = "Administartive.Question6C2" };
        public QuestionVM Question6C3 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6c2, QuestionCode = "6C3", QueOptions = OwnerLesse, ParentModelName = "Administartive.Question6C3" };
        /// <summary>
        /// Label keys do not track the codes here: Question6C4 uses lblQuestionSecD6d. Match on
        /// QuestionCode rather than on the resource key name.
        /// </summary>
        public QuestionVM Question6C4 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD6d, QuestionCode = "6C4", QueOptions = driversCompensated, ParentModelName = "Administartive.Question6C4" };
        public QuestionVM Question6C5 { get; set; } = new QuestionVM { Question = AppResources.lblQuestionSecD5c2, QuestionCode = "6C5", IsComment = true, ParentModelName = "Administartive.Question6C5" };
    }

    /// <summary>
    /// The Is* flags are independent booleans, and nothing in this type makes them mutually
    /// exclusive. In the two section classes, each question sets at most one of IsCheckBoxList,
    /// IsComment, IsShortComment and IsStringTextBox. None of them sets IsNumberTextBox,
    /// IsShortTextBox, IsLongTextBox, IsSingleCheckBox or IsRadioAndComment, so those stay false.
    /// </summary>
    public class QuestionVM : BaseViewModel
    {
        /// <summary>
        /// Holds a dotted prefix that ends with the owning property's name, such as
        /// "Administartive.Question6B1".
        /// </summary>
        public string ParentModelName { get; set; }
        public string Question { get; set; }
        public string Answer { get; set; }

        /// <summary>
        /// NumberAnswer, ShortAnswer and LongAnswer carry the same cTextboxFilter with Numbers and
        /// differ only in their cTextBoxMaxlength argument: 7, 4 and 9. All three are strings, so
        /// any conversion to a number happens elsewhere.
        /// </summary>
        [cTextBoxMaxlength(7), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NumberAnswer { get; set; }

        [cTextBoxMaxlength(4), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ShortAnswer { get; set; }

        [cTextBoxMaxlength(9), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string LongAnswer { get; set; }

        public bool IsChecked { get; set; }
        public string QuestionCode { get; set; }
        /// <summary>
        /// Holds the constants dictionary exactly as assigned. It is null for questions whose
        /// initializer does not set it.
        /// </summary>
        public Dictionary<string, string> QueOptions { get; set; }
        public bool IsComment { get; set; }
        public bool IsShortComment { get; set; }
        public bool IsStringTextBox { get; set; }
        public bool IsNumberTextBox { get; set; }
        public bool IsShortTextBox { get; set; }
        public bool IsLongTextBox { get; set; }
        public bool IsCheckBoxList { get; set; }
        public bool IsSingleCheckBox { get; set; }
        /// <summary>
        /// In the section classes this is set only for questions with IsCheckBoxList and is null
        /// otherwise, so any code that reads it must handle null.
        /// </summary>
        public List<SelectListItem> AnswerList { get; set; }
        public bool IsShortOptionList { get; set; }
        public bool IsRadioAndComment { get; set; }
        public string Answer2 { get; set; }
    }
}
