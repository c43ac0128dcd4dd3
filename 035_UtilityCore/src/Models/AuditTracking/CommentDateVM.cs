using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents a view model for comments with an optional date.
    /// </summary>
    public class CommentDateVM : BaseViewModel
    {
        /// <summary>
        /// The prefix under which this comment's fields are named when it is nested in another
        /// model, for example "MlgExam.CommentDate". It must match the property path, or the posted
        /// date and comment will not bind back.
        /// </summary>
        public string ParentModelName { get; set; }
        /// <summary>
        /// Gets or sets the date associated with the comment.
        /// </summary>
        [Display(Name = "lblDate", ResourceType = typeof(R))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string Date { get; set; }

        /// <summary>
        /// Gets or sets the comment text.
        /// </summary>
        [Display(Name = "lblComment", ResourceType = typeof(R))]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or sets the type of comment.
        /// </summary>
        public string CommentType { get; set; }

        /// <summary>
        /// Gets or sets the text displayed above the comment box.
        /// </summary>
        public string CommentLabelText { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the date is shown.
        /// </summary>
        public bool IsShowDate { get; set; } = true;
    }
}
