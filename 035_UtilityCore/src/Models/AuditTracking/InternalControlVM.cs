/*
 * Groups the internal-control stage of an audit into five sections. Each section is a nested class
 * whose members are task, document, comment and upload view models, pre-built with fixed codes and
 * resource-based labels. Every section is created by an initializer on its parent property, so a
 * new InternalControlVM already holds the whole tree without any setup call. The ParentModelName
 * given to each child spells out the property path from this class down to that child, such as
 * ConductOpenConf.Task2A1. ActiveTab, AuditTrackingVM and CommentsVM1 sit beside the sections at
 * the top level.
 */
using Utility.Core.Models.AuditTracking;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class InternalControlVM : BaseViewModel
    {
        /// <summary>
        /// The opening-conference section holds three tasks with the discussed-with option turned
        /// on and a section comment of type 2A. Its members use explicit backing fields, which
        /// behave the same as the auto-properties used by the other sections.
        /// </summary>
        public class ConductOpenConfVM
        {
            /// <summary>
            /// The initializer runs once per ConductOpenConfVM instance, so each instance gets its
            /// own TaskVM. The setter below can swap it for an object that lacks these preset
            /// values.
            /// </summary>
            private TaskVM task2A1 = new TaskVM { ParentModelName = "ConductOpenConf.Task2A1", TaskType = "2A1", Message = AppResources.lblAuditHeader2A1, IsShowDiscussedWith = true };
            public TaskVM Task2A1
            {
                get
                {
                    return task2A1;
                }
                set
                {
                    task2A1 = value;
                }
            }

            private TaskVM task2A2 = new TaskVM { ParentModelName = "ConductOpenConf.Task2A2", TaskType = "2A2", Message = AppResources.lblAuditHeader2A2, IsShowDiscussedWith = true };
            public TaskVM Task2A2
            {
                get
                {
                    return task2A2;
                }
                set
                {
                    task2A2 = value;
                }
            }

            private TaskVM task2A3 = new TaskVM { ParentModelName = "ConductOpenConf.Task2A3", TaskType = "2A3", Message = AppResources.lblAuditHeader2A3, IsShowDiscussedWith = true };

            public TaskVM Task2A3
            {
                get
                {
                    return task2A3;
                }
                set
                {
                    task2A3 = value;
                }
            }

            /// <summary>
            /// CommentType 2A carries the same section prefix as the three 2A tasks above.
            /// IsShowDate is not set here, so it keeps whatever default CommentDateVM gives it.
            /// </summary>
            private CommentDateVM commentDate = new CommentDateVM { ParentModelName = "ConductOpenConf.CommentDate", CommentType = "2A" };

            public CommentDateVM CommentDate
            {
                get
                {
                    return commentDate;
                }
                set
                {
                    commentDate = value;
                }
            }


        }

        /// <summary>
        /// Initialized inline, so views can read ConductOpenConf.Task2A1 on a freshly built model
        /// without a null check.
        /// </summary>
        public ConductOpenConfVM ConductOpenConf { get; set; } = new ConductOpenConfVM();

        /// <summary>
        /// The internal-control evaluation section has four IC-coded documents, seven tasks and a
        /// 2B comment. Task2B1 to Task2B4 reuse the labels of Doc1 to Doc4 and turn on file upload.
        /// Task2B5 to Task2B7 only hide the comment and keep the default upload setting.
        /// </summary>
        public class IntControlEvalVM
        {
            /// <summary>
            /// DocumentCode runs IC1 to IC4 in step with Doc1 to Doc4, and DocumentDesc uses the
            /// same resource as the matching Task2Bn message.
            /// </summary>
            public DocumentVM Doc1 { get; set; } = new DocumentVM { ParentModelName = "IntControlEval.Doc1", DocumentDesc = AppResources.lblAuditHeader2B1, DocumentCode = "IC1" };
            public DocumentVM Doc2 { get; set; } = new DocumentVM { ParentModelName = "IntControlEval.Doc2", DocumentDesc = AppResources.lblAuditHeader2B2, DocumentCode = "IC2" };
            public DocumentVM Doc3 { get; set; } = new DocumentVM { ParentModelName = "IntControlEval.Doc3", DocumentDesc = AppResources.lblAuditHeader2B3, DocumentCode = "IC3" };
            public DocumentVM Doc4 { get; set; } = new DocumentVM { ParentModelName = "IntControlEval.Doc4", DocumentDesc = AppResources.lblAuditHeader2B4, DocumentCode = "IC4" };
            public TaskVM Task2B1 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B1", TaskType = "2B1", Message = AppResources.lblAuditHeader2B1, IsShowFileUpload = true, IsShowComment = false };
            public TaskVM Task2B2 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B2", TaskType = "2B2", Message = AppResources.lblAuditHeader2B2, IsShowFileUpload = true, IsShowComment = false };
            public TaskVM Task2B3 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B3", TaskType = "2B3", Message = AppResources.lblAuditHeader2B3, IsShowFileUpload = true, IsShowComment = false };
            public TaskVM Task2B4 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B4", TaskType = "2B4", Message = AppResources.lblAuditHeader2B4, IsShowFileUpload = true, IsShowComment = false };
            public TaskVM Task2B5 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B5", TaskType = "2B5", Message = AppResources.lblAuditHeader2B5, IsShowComment = false };
            public TaskVM Task2B6 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B6", TaskType = "2B6", Message = AppResources.lblAuditHeader2B6, IsShowComment = false };
            public TaskVM Task2B7 { get; set; } = new TaskVM { ParentModelName = "IntControlEval.Task2B7", TaskType = "2B7", Message = AppResources.lblAuditHeader2B7, IsShowComment = false };

            /// <summary>
            /// Carries the same TaskType 2B1 and ParentModelName as Task2B1, but has a different
            /// message, lblAuditHeaderR2B1, and the discussed-with option off.
            /// </summary>
            private TaskVM taskR2B1 = new TaskVM { ParentModelName = "IntControlEval.Task2B1", TaskType = "2B1", Message = AppResources.lblAuditHeaderR2B1, IsShowDiscussedWith = false };

            public TaskVM TaskR2B1
            {
                get
                {
                    return taskR2B1;
                }
                set
                {
                    taskR2B1 = value;
                }
            }

            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "IntControlEval.CommentDate", CommentType = "2B" };

            /// <summary>
            /// A free string with no initializer, so it stays null until a caller or binder assigns
            /// it; PostFieldWorkVM.AuditReportVM has a member of the same name.
            /// </summary>
            public string scanDocumentNowOrLater { get; set; }
        }
        public IntControlEvalVM IntControlEval { get; set; } = new IntControlEvalVM();

        /// <summary>
        /// The sampling section holds two comment fields without dates, labelled from
        /// lblAuditHeader2C1 and lblAuditHeader2C2. It also has an upload/download block for
        /// document type SSFRM, a delivery type and a closing comment of type 2C3.
        /// </summary>
        public class SamplingVM
        {
            public CommentDateVM Comment2C1 { get; set; } = new CommentDateVM { ParentModelName = "Sampling.Comment2C1", CommentType = "2C1", IsShowDate = false, CommentLabelText = AppResources.lblAuditHeader2C1 };
            public CommentDateVM Comment2C2 { get; set; } = new CommentDateVM { ParentModelName = "Sampling.Comment2C2", CommentType = "2C2", IsShowDate = false, CommentLabelText = AppResources.lblAuditHeader2C2 };
            public ViewUploadDownloadVM ViewUpldDownld { get; set; } = new ViewUploadDownloadVM { ParentModelName = "Sampling.ViewUpldDownld", DocumentType = "SSFRM" };
            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM { ParentModelName = "Sampling.DeliveryType" };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "Sampling.CommentDate", CommentType = "2C3" };
        }
        public SamplingVM Sampling { get; set; } = new SamplingVM();

        public class ObtainRecordsVM
        {
            public TaskVM Task2D1 { get; set; } = new TaskVM { ParentModelName = "ObtainRecords.Task2D1", TaskType = "2D1", Message = AppResources.lblAuditHeader2D1, IsShowComment = false, IsShowDate = false };
            public TaskVM Task2D2 { get; set; } = new TaskVM { ParentModelName = "ObtainRecords.Task2D2", TaskType = "2D2", Message = AppResources.lblAuditHeader2D2, IsShowComment = false, IsShowDate = false };

            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "ObtainRecords.CommentDate", CommentType = "2D" };
        }
        public ObtainRecordsVM ObtainRecords { get; set; } = new ObtainRecordsVM();

        /// <summary>
        /// The auditor's note for this stage uses comment type 2E and the lblAuditorsNote label;
        /// PostReviewVM has a class of the same name that uses type 5C.
        /// </summary>
        public class AuditorsNoteVM
        {
            private CommentDateVM commentDate = new CommentDateVM { ParentModelName = "AuditorsNote.CommentDate", CommentType = "2E", CommentLabelText = AppResources.lblAuditorsNote };

            public CommentDateVM CommentDate
            {
                get
                {
                    return commentDate;
                }
                set
                {
                    commentDate = value;
                }
            }
        }
        public AuditorsNoteVM AuditorsNote { get; set; } = new AuditorsNoteVM();

        public string ActiveTab { get; set; }

        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
        /// <summary>
        /// Unlike AuditTrackingVM above, it has no initializer and stays null until set.
        /// </summary>
        public Utility.Core.Models.Comments.CommentsVM CommentsVM1 { get; set; } 
    }
}
