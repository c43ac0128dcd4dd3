using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Util;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for a review with penalty waiver details.
    /// </summary>
    public class PenaltyWaiverReviewVM
    {
        /// <summary>
        /// Gets or sets the name of the supervisor assigned to QCR.
        /// </summary>
        [Display(Name = "lblAssignQcrSupervisor", ResourceType = typeof(R))]
        public string AssignQcrSupervisor { get; set; }

        /// <summary>
        /// Gets or sets the list of select list items for assigning a QCR supervisor.
        /// </summary>
        public List<SelectListItem> AssignQcrSupervisors { get; set; }

        /// <summary>
        /// Gets or sets the QCR audit status.
        /// </summary>
        [Display(Name = "lblPnltyStatusQCR", ResourceType = typeof(R))]
        public string QcrAuditStatus { get; set; }

        /// <summary>
        /// Gets or sets the QCR supervisor audit status.
        /// </summary>
        [Display(Name = "lblPnltyStatusQCRSupervisor", ResourceType = typeof(R))]
        public string QcrSupervisorAuditStatus { get; set; }

        /// <summary>
        /// Gets or sets the admin audit status.
        /// </summary>
        [Display(Name = "lblPnltyStatusAdmin", ResourceType = typeof(R))]
        public string AdminAuditStatus { get; set; }

        /// <summary>
        /// Gets or sets the name of the assigned admin reviewer.
        /// </summary>
        [Display(Name = "lblAssignAdm", ResourceType = typeof(R))]
        public string AssignAdminReviewer { get; set; }

        /// <summary>
        /// Gets or sets the list of select list items for assigning an admin reviewer.
        /// </summary>
        public List<SelectListItem> AssignAdminReviewers { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the QCR flag is set.
        /// </summary>
        public bool isQCRFlag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the QCR supervisor flag is set.
        /// </summary>
        public bool isQCRSupervisorFlag { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the admin flag is set.
        /// </summary>
        public bool isAdminFlag { get; set; }

        /// <summary>
        /// Gets or sets the comments view model for QCR comments.
        /// </summary>
        public CommentsVM commentsVM1 { get; set; }

        /// <summary>
        /// Gets or sets the comments view model for QCR supervisor comments.
        /// </summary>
        public CommentsVM commentsVM2 { get; set; }

        /// <summary>
        /// Gets or sets the comments view model for admin comments.
        /// </summary>
        public CommentsVM commentsVM3 { get; set; }

        /// <summary>
        /// Gets or sets the question regarding summary & recommendation for QCR.
        /// </summary>
        public QuestionVM Question7A1 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A1,
            QuestionCode = "7A1",
            QueOptions = Constants.AuditTracking.YesNoList,
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A1)}"
        };

        /// <summary>
        /// Gets or sets the question regarding withdrawal of assessment for QCR.
        /// </summary>
        public QuestionVM Question7A2 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A2,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A2",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A2)}"
        };

        /// <summary>
        /// Gets or sets the question regarding mitigation convinces the QCR of good cause for waiver.
        /// </summary>
        public QuestionVM Question7A3 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A3,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A3",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A3)}"
        };

        /// <summary>
        /// Gets or sets the question regarding totally convinces the QCR of good cause for a waiver for QCR.
        /// </summary>
        public QuestionVM Question7A4 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A4,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A4",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A4)}"
        };

        /// <summary>
        /// Gets or sets the question regarding reasonable cause waiver authorized for QCR.
        /// </summary>
        public QuestionVM Question7A5 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A5,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A5",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A5)}"
        };

        /// <summary>
        /// Gets or sets the question regarding for precomputed estimate assessments, carrier followed MTC directive for QCR.
        /// </summary>
        public QuestionVM Question7A6 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A6,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A6",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A6)}"
        };

        /// <summary>
        /// Gets or sets the question regarding SB and Transfer Notices check for QCR.
        /// </summary>
        public QuestionVM Question7A7 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A7,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A7",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A7)}"
        };

        /// <summary>
        /// Gets or sets the question regarding check for all notice entries with 7 codes for QCR.
        /// </summary>
        public QuestionVM Question7A8 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A8,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A8",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A8)}"
        };

        /// <summary>
        /// Gets or sets the question regarding check for judicial determination of penalties for QCR.
        /// </summary>
        public QuestionVM Question7A10 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A10,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A10",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A10)}"
        };

        /// <summary>
        /// Gets or sets the question regarding lottery exemption check for QCR.
        /// </summary>
        public QuestionVM Question7A11 { get; set; } = new QuestionVM
        {
            Question = R.lblQuestion7A11,
            QueOptions = Constants.AuditTracking.YesNoList,
            QuestionCode = "7A11",
            IsRadioAndComment = true,
            ParentModelName = $"{nameof(PenaltyWaiverReviewVM)}.{nameof(Question7A11)}"
        };
    }
}
