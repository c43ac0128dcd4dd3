/*
 * Bundles a page header's data: an EntFun string, page detail text, a view-page flag, and
 * SupplementVM, IFTASupplementVM and AuditTrackingVM references that stay null until set.
 */
#region USING

#endregion

namespace Utility.Core.Models
{
    public class PageHeaderModel
    {
        public string EntFun { get; set; }

        public string PageDetail { get; set; }

        public bool isViewPage { get; set; }

        public SupplementVM supplementVM { get; set; }

        public IFTASupplementVM iftasupplementVM { get;set; }

        public AuditTrackingVM auditTrackingVM{ get;set;}

    }
}
