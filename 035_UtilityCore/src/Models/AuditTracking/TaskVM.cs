/*
 * Holds one task entry with a check state, date, comment text, discussed-with field and document.
 * Flags tell a view which of those inputs to show. Date and comment default to true, while
 * discussed-with and file upload default to false, so the owner turns those on where needed.
 */
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class TaskVM : BaseViewModel
    {
        public string ParentModelName { get; set; }
        public bool IsChecked { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblDate", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        public string Date { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblComment", ResourceType = typeof(AppResources))]
        public string TaskDesc { get; set; }

        /// <summary>
        /// TaskType and Message are filled by the owner. SupvervisorReview.Task4B1, for example,
        /// sets 4B1 and a resource text.
        /// </summary>
        public string TaskType { get; set; }
        public string Message { get; set; }
        public bool IsShowFileUpload { get; set; }

        [cTextBoxMaxlength(50)]
        [System.ComponentModel.DataAnnotations.Display(Name = "lblDiscussedWith", ResourceType = typeof(AppResources))]
        public string DiscussedWith { get; set; }
        public bool IsShowDate { get; set; } = true;
        public bool IsShowComment { get; set; } = true;

        public bool IsShowDiscussedWith { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblDocument", ResourceType = typeof(AppResources))]
        public string Document { get; set; }

    }
}
