/*
 * Handles the page's toolbar buttons: refresh reloads the same URL, quit redirects to the main
 * menu, help does nothing, and proceed saves only when server-side validation passes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util;
using PermitServiceLayer.Util;
using AjaxControlToolkit;

namespace PermitWebApp.Permit
{
    public partial class LogicCheckConfiguration : McsPage
    {
        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the raw URL issues a fresh request, so unsaved posted form state is
            // discarded.
            this.Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        protected void btnHelp_Click(object sender, EventArgs e)
        {
        }

        protected void btnProceed_Click(object sender, EventArgs e)
        {
            SessionContext vContext = ODOWSettings.SessionContext;
            // When any validator fails, nothing is saved and the page re-renders with its
            // messages.
            if (Page.IsValid)
            { // server-side validation
                PopulateSaveXml(vContext,false);
            }
        }
    }
}
