/*
 * Holds the state of a review screen with three review stages and the shared audit tracking model.
 * The supervisor, QCR and admin stages are nested models, each created by a property initializer.
 * Each stage carries its own status text and a notes section whose ParentModelName matches its
 * path from SupervisorReviewVM; the supervisor and QCR stages also hold an assigned reviewer with
 * a choice list. The three CommentsVM properties and the reviewer lists have no initializer and
 * stay null until a caller sets them.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class SupervisorReviewVM:BaseViewModel
    {
        public string ActiveTab { get; set; }
        public ReviewVM Review { get; set; } = new ReviewVM();

        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
        /// <summary>
        /// AuditStatus sits beside a separate status string in each stage model, and the four
        /// values are independent of one another.
        /// </summary>
        public string AuditStatus { get; set; }
        public QCRReviewVM QCRReview { get; set; } = new QCRReviewVM();
        public AdmReviewVM AdmReview { get; set; } = new AdmReviewVM();
        public bool showPenaltyWaiverbtn { get; set; }

        /// <summary>
        /// This is a non-nullable DateTime, so it reads as DateTime.MinValue when never set.
        /// </summary>
        public System.DateTime NOAADt { get; set; }

        public Comments.CommentsVM commentsVM1 { get; set; }
        public Comments.CommentsVM commentsVM2 { get; set; }
        public Comments.CommentsVM commentsVM3 { get; set; }
        public class ReviewVM
        {
            [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditStatus", ResourceType = typeof(AppResources))]
            public string SupReviewAuditStatus { get; set; }

            /// <summary>
            /// The flags are strings rather than bool, so null means unset and the accepted values
            /// are fixed by whoever writes them.
            /// </summary>
            public string SupervisorReviewFlag { get; set; }
            public string SupervisorReviewAprFlag { get; set; }

            [System.ComponentModel.DataAnnotations.Display(Name = "lblAssignQCR", ResourceType = typeof(AppResources))]
            public string AssignQcrReviewer { get; set; }
            public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> AssignQcrReviewers { get; set; }

            /// <summary>
            /// All three notes sections use CommentType 4E1 and the lblSupervisorNotes label.
            /// ParentModelName is the only field that tells them apart.
            /// </summary>
            public CommentDateVM SupvervisorNotes { get; set; } = new CommentDateVM
            {
                ParentModelName = "Review.SupvervisorNotes",
                CommentType = "4E1",
                CommentLabelText = AppResources.lblSupervisorNotes
            };
        }

       

        public class QCRReviewVM
        {
            [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditStatus", ResourceType = typeof(AppResources))]
            public string QCRReviewAuditStatus { get; set; }

            /// <summary>
            /// Each of the four amounts is a non-nullable decimal, so it reads as 0 when not set. A
            /// zero entered by the user then looks the same as no entry.
            /// </summary>
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            [System.ComponentModel.DataAnnotations.Display(Name = "lblIRPPenalty", ResourceType = typeof(AppResources))]
            public decimal IRPPenalty { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            [System.ComponentModel.DataAnnotations.Display(Name = "lblIRPInterest", ResourceType = typeof(AppResources))]
            public decimal IRPInterest { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            [System.ComponentModel.DataAnnotations.Display(Name = "lblIFTAPenalty", ResourceType = typeof(AppResources))]
            public decimal IFTAPenalty { get; set; }

            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            [System.ComponentModel.DataAnnotations.Display(Name = "lblIFTAInterest", ResourceType = typeof(AppResources))]
            public decimal IFTAInterest { get; set; }


            /// <summary>
            /// The chosen admin reviewer is kept as the selected value string.
            /// AssignAdminReviewers, null by default, supplies the options.
            /// </summary>
            [System.ComponentModel.DataAnnotations.Display(Name = "lblAssignAdm", ResourceType = typeof(AppResources))]
            public string AssignAdminReviewer { get; set; }
            public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> AssignAdminReviewers { get; set; }

            public CommentDateVM QCRNotes { get; set; } = new CommentDateVM
            {
                ParentModelName = "QCRReview.QCRNotes",
                CommentType = "4E1",
                CommentLabelText = AppResources.lblSupervisorNotes
            };
        }

        public class AdmReviewVM
        {
            [System.ComponentModel.DataAnnotations.Display(Name = "lblAuditStatus", ResourceType = typeof(AppResources))]
            public string AdmReviewAuditStatus { get; set; }

            /// <summary>
            /// These are strings like the supervisor flags in ReviewVM, and null means unset.
            /// </summary>
            public string AdminReviewFlag { get; set; }
            public string AdminReviewAprFlag { get; set; }

            public CommentDateVM AdmNotes { get; set; } = new CommentDateVM
            {
                ParentModelName = "AdmReview.AdmNotes",
                CommentType = "4E1",
                CommentLabelText = AppResources.lblSupervisorNotes
            };
        }
    }
}
