/*
 * Base page for pages used without a login check. PreInit applies the user's theme and sets both
 * thread cultures from the session context, and Load can reject text boxes containing "<%". It
 * makes no authentication, timeout or page-access checks.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Threading;
using System.Globalization;
using System.Web.UI.WebControls;

using GenDataLayer.Dao;

using AjaxControlToolkit;

namespace GenUtil.Util
{
    public class McsPublicPage : System.Web.UI.Page
    {
        public McsPublicPage()
        {
            PreInit += new System.EventHandler(McsPage_PreInit);
            Load += new System.EventHandler(McsPage_Load);
        }

        protected void setPageTitle(string title)
        {
            Page.Title = title + " - PRIO - Permitting and Registration for IRP and Oversize/Overweight";
        }

        private void McsPage_Load(Object sender, EventArgs e)
        {
            if (StringUtil.equalsIgnoreCase(IrpSettings.CheckForXss, "Y"))
            {
                setControlsOnLoad(Controls);
            }
        }

        /// <summary>
        /// Both cultures follow the user. CreateSpecificCulture turns a neutral name such as "fr"
        /// into a specific culture such as fr-FR, which can format dates and numbers.
        /// </summary>
        protected void McsPage_PreInit(Object sender, EventArgs e)
        {
            try
            {
                SessionContext ssnCont = UtilSettings.SessionContext;

                if (ssnCont != null && ssnCont.UserThemePref != null && StringUtil.isNotBlank(ssnCont.UserThemePref))
                {

                    if (StringUtil.equalsIgnoreCaseOr(ssnCont.UserThemePref, "Bluetheme"))
                        Theme = ssnCont.UserThemePref;

                    if (StringUtil.equalsIgnoreCaseOr(ssnCont.UserThemePref, "AODATheme"))
                        Theme = "AODA";
                }

                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(ssnCont.getUserCulture());
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ssnCont.getUserCulture());

            }
            catch (Exception ex)
            {
                // Any failure, including a missing session context, is rethrown with the method
                // name prefixed and the original exception kept as InnerException.
                throw new Exception("Exception in McsPublicPage.McsPage_PreInit():" + ex.Message, ex);
            }
        }


        /// <summary>
        /// Throws on the first text box whose text contains "&lt;%" once spaces are removed;
        /// DataList contents and text box children are not scanned.
        /// </summary>
        private void setControlsOnLoad(System.Web.UI.ControlCollection controls)
        {
            foreach (System.Web.UI.Control control in controls)
            {
                if (!(control is System.Web.UI.WebControls.DataList))
                {
                    if (control is System.Web.UI.WebControls.TextBox)
                    {
                        if ((control as System.Web.UI.WebControls.TextBox).Text.Replace(" ", "").Contains("<%"))
                        {
                            throw new Exception("A potentially dangerous Request.Form value was detected from the client.");
                        }

                    }
                    else
                    {
                        setControlsOnLoad(control.Controls);
                    }
                }
            }
        }




    }
}
