/*
 * Handles a popup request: it decrypts the "action" query value and clears the parent session
 * context's CurrentData2 slot. When the action begins with "~", it resets the child session
 * context for a sub wizard and copies the parent's internal flag and language preference into it.
 * The page name after the "~" is encrypted again and passed to the permit page redirect; otherwise
 * the page name stays empty.
 */
using GenUtil.Util;
using GenUtil.Util.OO;
using System;
using System.Web.UI;
using GenServiceLayer.Util;

namespace PermitWebApp
{
    public partial class OOPopupPageController : System.Web.UI.Page
    {

        private static AppLogger logger = new AppLogger(typeof(OOPopupPageController));

        protected void Page_Load(object sender, EventArgs e)
        {

            logger.info("Entering in OOPopupPageController.Page_Load() ");
            string action = String.Empty;
            action = ServiceUtil.getCelticDecrypted(Request.QueryString["action"]);

  

            SessionContext parentSessionContext = ODOWSettings.SessionContext;
            parentSessionContext.CurrentData2 = null;

        

            string pageName = "";
            // A doubled leading "~" is reduced to one, so "~~Step" and "~Step" both give page name
            // "Step"; the action needs at least two characters here, or Substring(1, 1) throws.
            if (action != null && action.Trim() != String.Empty && action.Substring(0, 1) == "~")
            {// handle sub wizard
                if (action.Substring(1, 1) == "~")
                {
                    action = action.Substring(1);
                }

                pageName = action.Substring(1);

                SessionContext childSessionContext = UtilSettings.ChildSessionContext;
                // The reset comes first so nothing from an earlier wizard survives; IrpFunction
                // keeps the single leading "~".
                childSessionContext.reset();
                childSessionContext.IrpFunction = action;
                childSessionContext.IsInternal = parentSessionContext.IsInternal;
                childSessionContext.UserLanguagePref = parentSessionContext.UserLanguagePref;

            }


      

            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(pageName), false, false, true);

            logger.info("Exiting OOPopupPageController.Page_Load() ");
        }
    }
}
