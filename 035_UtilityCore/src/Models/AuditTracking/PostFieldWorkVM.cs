/*
 * Models the post-field-work stage as four sections, each built by a property initializer, so a
 * new PostFieldWorkVM already holds every task, document and comment object. Each child gets a
 * ParentModelName matching its property path, along with fixed codes. These include the PFW1 and
 * AT1 to AT5 document codes and the 4A, 4B, 4C and 4G comment types. The supervisor section also
 * carries two fee amounts and a supervisor list that starts null.
 */
using System.Collections.Generic;
using Utility.Standard.Resources;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.AuditTracking
{
    public class PostFieldWorkVM : BaseViewModel
    {
        public class InputAuditVM
        {
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "InputAudit.CommentDate", CommentType = "4A" };
        }
        public InputAuditVM InputAudit { get; set; } = new InputAuditVM();

        public class AuditReportVM
        {
            /// <summary>
            /// The narrative document is coded PFW1 and labelled with the 4B1 header. Doc1 to Doc5
            /// follow as AT1 to AT5 with the 4C1 to 4C5 headers.
            /// </summary>
            public DocumentVM DocAuditNarrative { get; set; } = new DocumentVM { ParentModelName = "AuditReport.DocAuditNarrative", DocumentDesc = AppResources.lblAuditHeader4B1, DocumentCode = "PFW1" };
            public DocumentVM Doc1 { get; set; } = new DocumentVM { ParentModelName = "AuditReport.Doc1", DocumentDesc = AppResources.lblAuditHeader4C1, DocumentCode = "AT1" };
            public DocumentVM Doc2 { get; set; } = new DocumentVM { ParentModelName = "AuditReport.Doc2", DocumentDesc = AppResources.lblAuditHeader4C2, DocumentCode = "AT2" };
            public DocumentVM Doc3 { get; set; } = new DocumentVM { ParentModelName = "AuditReport.Doc3", DocumentDesc = AppResources.lblAuditHeader4C3, DocumentCode = "AT3" };
            public DocumentVM Doc4 { get; set; } = new DocumentVM { ParentModelName = "AuditReport.Doc4", DocumentDesc = AppResources.lblAuditHeader4C4, DocumentCode = "AT4" };
            public DocumentVM Doc5 { get; set; } = new DocumentVM { ParentModelName = "AuditReport.Doc5", DocumentDesc = AppResources.lblAuditHeader4C5, DocumentCode = "AT5" };
            /// <summary>
            /// Document type ADRPT sets this block apart from the SSFRM block in
            /// InternalControlVM.SamplingVM.
            /// </summary>
            public ViewUploadDownloadVM ViewUpldDownld { get; set; } = new ViewUploadDownloadVM { ParentModelName = "AuditReport.ViewUpldDownld", DocumentType = "ADRPT" };
            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM { ParentModelName = "AuditReport.DeliveryType" };
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "AuditReport.CommentDate", CommentType = "4B" };
            public string scanDocumentNowOrLater { get; set; }
        }
        public AuditReportVM AuditReport { get; set; } = new AuditReportVM();

        public class ScanDocumentsVM
        {
            /// <summary>
            /// Uses comment type 4C, even though the report documents above also take labels from
            /// the 4C headers.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "ScanDocuments.CommentDate", CommentType = "4C" };
        }
        public ScanDocumentsVM ScanDocuments { get; set; } = new ScanDocumentsVM();

        public class SupvervisorReviewVM
        {
            [Display(Name = "lblAssignToSupervisorForReview", ResourceType = typeof(AppResources))]
            public string Supervisor { get; set; }
            /// <summary>
            /// No initializer, so it is null until a caller supplies the options.
            /// </summary>
            public List<SelectListItem> Supervisors { get; set; }
            /// <summary>
            /// A non-nullable decimal, so it reads 0 when nothing has been entered and an empty box
            /// cannot bind to null. The attributes ask for decimal digits, at most 10 characters
            /// and an amount check.
            /// </summary>
            [Display(Name = "lblIftaAssessmentFee", ResourceType = typeof(AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            [cIsAmount]
            public decimal IftaAssesmentFee { get; set; }
            [Display(Name = "lblIrpAssessmentFee", ResourceType = typeof(AppResources))]
            [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
            [cTextBoxMaxlength(10)]
            [cIsAmount]
            public decimal IrpAssesmentFee { get; set; }
            public TaskVM Task4D1 { get; set; } = new TaskVM { ParentModelName = "SupvervisorReview.Task4D1", TaskType = "4D1", Message = AppResources.lblAuditHeader4D1 };
            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM { ParentModelName = "SupvervisorReview.DeliveryType" };
            /// <summary>
            /// Labelled with lblAuditorsNote, like the AuditorsNote sections elsewhere, but filed
            /// under comment type 4G.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM { ParentModelName = "SupvervisorReview.CommentDate", CommentType = "4G", CommentLabelText = AppResources.lblAuditorsNote };

        }
        public SupvervisorReviewVM SupvervisorReview { get; set; } = new SupvervisorReviewVM();

        public string ActiveTab { get; set; }
        public string AppType { get; set; }
        /// <summary>
        /// A plain flag that is false on a new model.
        /// </summary>
        public bool isSupplementCreated { get; set; }

        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
        /// <summary>
        /// No initializer, so it is null until assigned.
        /// </summary>
        public Utility.Core.Models.Comments.CommentsVM CommentsVM1 { get; set; }
    }
}
