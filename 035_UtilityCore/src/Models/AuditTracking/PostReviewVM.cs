/*
 * Models the post-review and closing stage of an audit. Its sections cover error correction, the
 * taxpayer copy, delivery, completion and an auditor's note, and a notice date sits at the top
 * level. Each section is built by a property initializer. Every task, delivery and comment object
 * inside gets a ParentModelName equal to its property path and a TaskType or CommentType code such
 * as 4E1 or 5A. Labels are read from AppResources members named after the same codes, so a new
 * task needs its own AppResources member before it will compile.
 */
using System;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class PostReviewVM : BaseViewModel
    {
        public class CorrectErrorVM
        {
            /// <summary>
            /// Task 4E1 pairs with comment type 4E2. In the other sections here the comment takes
            /// the bare section code, such as 4F or 5B.
            /// </summary>
            public TaskVM Task4E1 { get; set; } = new TaskVM { ParentModelName = "CorrectError.Task4E1", TaskType = "4E1", Message = AppResources.lblAuditHeader4E1 };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "CorrectError.CommentDate", CommentType = "4E2" };
        }
        public CorrectErrorVM CorrectError { get; set; } = new CorrectErrorVM();

        public class TaxPayerCopyVM
        {
            /// <summary>
            /// 4F1 is split into an A task and a B task, and each has its own TaskType and label.
            /// </summary>
            public TaskVM Task4F1A { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F1A", TaskType = "4F1A", Message = AppResources.lblAuditHeader4F1A };
            public TaskVM Task4F1B { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F1B", TaskType = "4F1B", Message = AppResources.lblAuditHeader4F1B };
            public TaskVM Task4F2 { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F2", TaskType = "4F2", Message = AppResources.lblAuditHeader4F2 };
            public TaskVM Task4F3 { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F3", TaskType = "4F3", Message = AppResources.lblAuditHeader4F3 };
            public TaskVM Task4F4 { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F4", TaskType = "4F4", Message = AppResources.lblAuditHeader4F4 };
            public TaskVM Task4F5 { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F5", TaskType = "4F5", Message = AppResources.lblAuditHeader4F5 };
            public TaskVM Task4F6 { get; set; } = new TaskVM { ParentModelName = "TaxPayerCopy.Task4F6", TaskType = "4F6", Message = AppResources.lblAuditHeader4F6 };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "TaxPayerCopy.CommentDate", CommentType = "4F" };
            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM { ParentModelName = "TaxPayerCopy.DeliveryType" };
        }
        public TaxPayerCopyVM TaxPayerCopy { get; set; } = new TaxPayerCopyVM();
        /// <summary>
        /// A non-nullable DateTime, so it holds DateTime.MinValue until set rather than null.
        /// </summary>
        public DateTime NOAADt { get; set; }

        /// <summary>
        /// The delivery section holds tasks 5A1 to 5A9B, a delivery type declared between 5A1 and
        /// 5A2, a 5A comment and one extra task, TaskR5A2.
        /// </summary>
        public class DelvCompVM
        {
            public TaskVM Task5A1 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A1", TaskType = "5A1", Message = AppResources.lblAuditHeader5A1 };
            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM { ParentModelName = "DelvComp.DeliveryType" };
            public TaskVM Task5A2 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A2", TaskType = "5A2", Message = AppResources.lblAuditHeader5A2 };
            public TaskVM Task5A3 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A3", TaskType = "5A3", Message = AppResources.lblAuditHeader5A3 };
            public TaskVM Task5A4 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A4", TaskType = "5A4", Message = AppResources.lblAuditHeader5A4 };
            public TaskVM Task5A5 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A5", TaskType = "5A5", Message = AppResources.lblAuditHeader5A5 };

            public TaskVM Task5A6 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A6", TaskType = "5A6", Message = AppResources.lblAuditHeader5A6 };
            public TaskVM Task5A7 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A7", TaskType = "5A7", Message = AppResources.lblAuditHeader5A7 };
            public TaskVM Task5A8 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A8", TaskType = "5A8", Message = AppResources.lblAuditHeader5A8 };
            public TaskVM Task5A9A { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A9A", TaskType = "5A9A", Message = AppResources.lblAuditHeader5A9A };
            public TaskVM Task5A9B { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A9B", TaskType = "5A9B", Message = AppResources.lblAuditHeader5A9B };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "DelvComp.CommentDate", CommentType = "5A" };
            /// <summary>
            /// Shares TaskType 5A2 and ParentModelName DelvComp.Task5A2 with Task5A2 and differs
            /// only in its lblAuditHeaderR5A2 message, mirroring TaskR2B1 in InternalControlVM.
            /// </summary>
            public TaskVM TaskR5A2 { get; set; } = new TaskVM { ParentModelName = "DelvComp.Task5A2", TaskType = "5A2", Message = AppResources.lblAuditHeaderR5A2 };
        }
        public DelvCompVM DelvComp { get; set; } = new DelvCompVM();

        public class AuditCompletionVM
        {
            public TaskVM Task5B1 { get; set; } = new TaskVM { ParentModelName = "AuditCompletion.Task5B1", TaskType = "5B1", Message = AppResources.lblAuditHeader5B1 };
            public TaskVM Task5B2 { get; set; } = new TaskVM { ParentModelName = "AuditCompletion.Task5B2", TaskType = "5B2", Message = AppResources.lblAuditHeader5B2 };
            public TaskVM Task5B3 { get; set; } = new TaskVM { ParentModelName = "AuditCompletion.Task5B3", TaskType = "5B3", Message = AppResources.lblAuditHeader5B3 };
            public TaskVM Task5B4 { get; set; } = new TaskVM { ParentModelName = "AuditCompletion.Task5B4", TaskType = "5B4", Message = AppResources.lblAuditHeader5B4 };
            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM { ParentModelName = "AuditCompletion.DeliveryType" };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "AuditCompletion.CommentDate", CommentType = "5B" };
        }
        public AuditCompletionVM AuditCompletion { get; set; } = new AuditCompletionVM();

        /// <summary>
        /// Has the same shape and label as InternalControlVM.AuditorsNoteVM, but uses comment type
        /// 5C and an auto-property instead of a backing field.
        /// </summary>
        public class AuditorsNoteVM
        {
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "AuditorsNote.CommentDate", CommentType = "5C", CommentLabelText = AppResources.lblAuditorsNote };
        }
        public AuditorsNoteVM AuditorsNote { get; set; } = new AuditorsNoteVM();

        /// <summary>
        /// No default, so it is null on a new model, while AuditTrackingVM below is initialized.
        /// </summary>
        public string ActiveTab { get; set; }
        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
    }
}
