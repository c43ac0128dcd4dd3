/*
 * Holds a document panel's property path, selected document and document type tag, such as ADRPT
 * in SummaryVM.
 */
using Utility.Standard.Resources;

namespace Utility.Core.Models.AuditTracking
{
    public class ViewUploadDownloadVM:BaseViewModel
    {
        public string ParentModelName { get; set; }

        [System.ComponentModel.DataAnnotations.Display(Name = "lblDocument", ResourceType = typeof(AppResources))]
        public string Document { get; set; }
        public string DocumentType { get; set; }
    }
}
