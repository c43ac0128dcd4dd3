using Utility.Standard.Util;

namespace Utility.Core.Util
{
    /// <summary>
    /// Display pages the page header component is given by the administration pages of the IRP
    /// web app (019's audit upload page).
    /// </summary>
    public static class UIControllerConstants
    {
        public const ControllerConstants.DisplayPage DirectorPageHeader = ControllerConstants.DisplayPage.VIEW_AUDIT_UPLOAD_PAGE;
    }
}
