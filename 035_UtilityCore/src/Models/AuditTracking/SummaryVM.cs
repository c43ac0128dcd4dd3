/*
 * Holds the state of a summary screen: a tab selector plus four sections, each a nested model
 * built with its sub-models already in place. Every section and sub-model comes from a property
 * initializer, so a new SummaryVM has no null sections unless a caller replaces one. Each
 * ParentModelName string spells the property path from SummaryVM down to that child, such as
 * AuditReport.Doc1. Renaming a section or property therefore means changing the matching string
 * too.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class SummaryVM:BaseViewModel
    {
        public string ActiveTab { get; set; }
        public AuditReportVM AuditReport { get; set; } = new AuditReportVM();
        public ScanDocumentsVM ScanDocuments { get; set; } = new ScanDocumentsVM();
        public SupvervisorReviewVM SupvervisorReview { get; set; } = new SupvervisorReviewVM();
        public AuditTrackingVM AuditTrackingVM { get; set; } = new AuditTrackingVM();
        /// <summary>
        /// Its CommentDate carries the same CommentType, 4A, as AuditReport.CommentDate.
        /// </summary>
        public class InputAuditVM
        {
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM
            {
                ParentModelName = "InputAudit.CommentDate",
                CommentType = "4A"
            };
        }

        /// <summary>
        /// Groups three fixed documents, an upload and download panel, a delivery type and a
        /// comment. Each document pairs a code, AT1 to AT3, with a description read from
        /// AppResources once, when the object is built.
        /// </summary>
        public class AuditReportVM
        {
            public DocumentVM Doc1 { get; set; } = new DocumentVM
            {
                ParentModelName = "AuditReport.Doc1",
                DocumentDesc = AppResources.lblAuditHeaderR4A1,
                DocumentCode = "AT1"
            };

            public DocumentVM Doc2 { get; set; } = new DocumentVM
            {
                ParentModelName = "AuditReport.Doc2",
                DocumentDesc = AppResources.lblAuditHeaderR4A2,
                DocumentCode = "AT2"
            };

            public DocumentVM Doc3 { get; set; } = new DocumentVM
            {
                ParentModelName = "AuditReport.Doc3",
                DocumentDesc = AppResources.lblAuditHeaderR4A3,
                DocumentCode = "AT3"
            };

            /// <summary>
            /// Only this panel carries a DocumentType, ADRPT; the three Doc entries above do not.
            /// </summary>
            public ViewUploadDownloadVM ViewUpldDownld { get; set; } = new ViewUploadDownloadVM
            {
                ParentModelName = "AuditReport.ViewUpldDownld"
                ,DocumentType = "ADRPT"
            };

            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM
            {
                ParentModelName = "AuditReport.DeliveryType"
            };

            public CommentDateVM CommentDate { get; set; } = new CommentDateVM 
            { 
                ParentModelName = "AuditReport.CommentDate",
                CommentType = "4A"
            };

            /// <summary>
            /// This string has no initializer, so it stays null until a value is bound or assigned.
            /// </summary>
            public string scanDocumentNowOrLater { get; set; }
        }

        public class ScanDocumentsVM
        {
           


            public CommentDateVM CommentDate { get; set; } = new CommentDateVM
            {
                ParentModelName = "ScanDocuments.CommentDate",
                CommentType = "4B"
            };
        }

        /// <summary>
        /// The class name and every ParentModelName below use the spelling SupvervisorReview, so
        /// the two must stay in step.
        /// </summary>
        public class SupvervisorReviewVM
        {
            public TaskVM Task4B1 { get; set; } = new TaskVM 
            { 
                ParentModelName = "SupvervisorReview.Task4B1", 
                TaskType = "4B1",
                Message = AppResources.lblAuditHeader4D1
            };


            [System.ComponentModel.DataAnnotations.Display(Name = "lblAssignToSupervisorForReview", ResourceType = typeof(AppResources))]
            public string Supervisor { get; set; }
            /// <summary>
            /// Has no initializer, so it is null until the caller fills it with choices; Supervisor
            /// holds the picked value.
            /// </summary>
            public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> Supervisors { get; set; }

            public DeliveryTypeVM DeliveryType { get; set; } = new DeliveryTypeVM
            {
                ParentModelName = "SupvervisorReview.DeliveryType"
            };

            /// <summary>
            /// Among the comment sections in this file, only this one also sets CommentLabelText.
            /// </summary>
            public CommentDateVM CommentDate { get; set; } = new CommentDateVM
            {
                ParentModelName = "SupvervisorReview.CommentDate",
                CommentType = "4G",
                CommentLabelText = AppResources.lblAuditorsNote
            };
        }
    }
}
