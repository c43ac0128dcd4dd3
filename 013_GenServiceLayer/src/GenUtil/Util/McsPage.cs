/*
 * Base page for signed-in pages that hooks three page events in its constructor. PreInit requires
 * a login, applies the user's theme and sets the thread cultures. Load turns away unauthenticated
 * requests and requests with no referrer, emits the session-timeout script, checks the page URL
 * against the user's assigned functions, then registers styling scripts and can scan text boxes
 * for "<%". LoadComplete scans the validators, then walks the control tree to set button access
 * keys and tooltips, wrap header labels, style text boxes, localise date hints and record the
 * first focusable control. Every step reads the session through UtilSettings.SessionContext.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using System.Globalization;

using AjaxControlToolkit;


namespace GenUtil.Util
{
    public class McsPage : System.Web.UI.Page
    {
        /// <summary>
        /// Raised once a control's ClientID has been written to the master page's uxFocusField;
        /// from then on setFocus ignores every later control. ASP.NET builds a new page object for
        /// each request, so it starts false on every request.
        /// </summary>
        private bool focusIsSet;
        /// <summary>
        /// The handlers are attached to the page's own events, so they run for every derived page:
        /// PreInit first, then Load, then LoadComplete after any postback event handlers.
        /// </summary>
        public McsPage()
        {
            Load += new System.EventHandler(McsPage_Load);
            LoadComplete += new System.EventHandler(McsPage_Load_Complete);
            PreInit += new System.EventHandler(McsPage_PreInit);
        }

        /// <summary>
        /// Appends a fixed application suffix to the given title; a null title yields only the
        /// suffix with its leading separator.
        /// </summary>
        protected void setPageTitle(string title)
        {
            Page.Title = title + " - PRIO - Permitting and Registration for IRP and Oversize/Overweight";
        }

        /// <summary>
        /// The steps run in this order: access guard, timeout script, function check, styling
        /// scripts, then the optional "&lt;%" scan. The scan sees submitted values because ASP.NET
        /// loads postback data before Load.
        /// </summary>
        private void McsPage_Load(Object sender, EventArgs e)
        {
            //For the Direct URL checking
            if (!User.Identity.IsAuthenticated || Request.UrlReferrer == null)
            {
                GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("TIMEOUT"), false, false, true);
            }
            testForTimeout();

            // AppRelativeVirtualPath has the form "~/Folder/Page.aspx", the same form that
            // ValidateAccessFunctionList compares against, for example
            // "~/AutomatedRouting/Routing.aspx".
            string functionUrl = AppRelativeVirtualPath;
            // this method calls from the base page "Page_Load".
            ValidateAccessFunctionList(functionUrl, UtilSettings.SessionContext);
            // ASP.NET gives the compiled ~/Client/AddressSuggestions.aspx page the type name
            // client_addresssuggestions_aspx, so that page alone gets none of the styling scripts.
            if (!StringUtil.equalsIgnoreCaseOr(this.Page.GetType().Name, "client_addresssuggestions_aspx"))
            {
                //For the Client display
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
                    "ApplyStyleScript", "applyStyle();", true);
                // French users get a second script that runs applyStyleForFrench once the DOM is
                // ready. Its key differs from ApplyStyleScript, so both scripts are emitted.
                if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    //For the Client display
                    ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
                        "NewScriptForFrenchCSS", "$(document).ready(function () {applyStyleForFrench();});", true);
                }

            }            
            // The "<%" scan runs only when the CheckForXss setting matches "Y".
            if (StringUtil.equalsIgnoreCase(IrpSettings.CheckForXss, "Y"))
            {
                setControlsOnLoad(Controls);
            }
        }



        /// <summary>
        /// Emits a startup script that declares the client-side timeout variables, then calls
        /// resetSessionTime. With no session context the warning and logout values stay -1. With a
        /// session and an empty TimeOutWarn the warning is 0; otherwise TimeOutWarn goes through
        /// Convert.ToInt32, which throws on non-numeric text.
        /// </summary>
        private void testForTimeout()
        {
            SessionContext ssnCont = UtilSettings.SessionContext;
            string timUrl = "";
            string curUrl = System.Web.HttpContext.Current.Request.RawUrl;

            timUrl = UtilSettings.TimeOutUrl;

            string timeOut = "-1";
            int minToWarn = -1;
            int isIntUsr = 1;
            string navId = "";
            if (ssnCont != null)
            {
                minToWarn = StringUtil.isEmpty(UtilSettings.TimeOutWarn) ? 0 : Convert.ToInt32(UtilSettings.TimeOutWarn);
                //  Users internal externalULRTimeout.TimeOut
                timeOut = UtilSettings.TimeOut;
            }
            // Example: TimeOutWarn "5" and TimeOut "20" produce minutesToWarning = 5 and
            // minutesBeforeLoggedOut = 20. TimeOut is inserted as raw text, so it must be a valid
            // JavaScript number. isInternal is always '1' and navigatorId is always empty.
            // currentPath is JavaScript-encoded because RawUrl carries the query string.
            string script = @"
        <script type='text/javascript'>
            var minutesToWarning = " + minToWarn.ToString() + @";
            var minutesBeforeLoggedOut = " + timeOut + @";
            var loginUrl  = '" + timUrl + @"';
            var isInternal = '" + isIntUsr.ToString() + @"';
            var navigatorId = '" + navId + @"';
            var currentPath = '" + HttpUtility.JavaScriptStringEncode(curUrl) + @"';
        </script>
        ";


            // The guard looks for a client script block of type Page keyed WarnTimeOut. When there
            // is none, both the variables block and the resetSessionTime call are registered.
            if (!ClientScript.IsClientScriptBlockRegistered("WarnTimeOut"))
            {
                ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), " ", script);
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScriptForWarnTimeOutScript", "resetSessionTime();", true);
            }




        }


        /// <summary>
        /// Runs after postback event handlers, so the validators already hold the results of
        /// validation and of any showMessage call. Controls added or changed by those handlers are
        /// also included in the tree walk below.
        /// </summary>
        private void McsPage_Load_Complete(Object sender, EventArgs e)
        {
            bool hasError = false;
            //validation Summary checking

            for (int i = 0; i < this.Page.Validators.Count; i++)
            {
                System.Web.UI.IValidator val = (System.Web.UI.IValidator)this.Page.Validators[i];

                if (!val.IsValid)
                {

                    // A CustomValidator may hold several messages joined as list items, and it
                    // counts as an error only if some item lacks the [W] warning marker. Example:
                    // "<li>[W] Check date</li><li>Missing name</li>" splits into "<li>[W] Check
                    // date", "<li>Missing name" and "", and the second piece sets hasError.
                    if (val is System.Web.UI.WebControls.CustomValidator)
                    {
                        string[] strList = val.ErrorMessage.Split(new string[] { "</li>" }, StringSplitOptions.None);
                        foreach (string strLine in strList)
                        {
                            //If invalid message or any message but a warning.
                            if (strLine.Trim() != "" && !strLine.Contains("[W]"))
                            {
                                hasError = true;
                                break;
                            }
                        }
                    }
                    else
                    {
                        // Any other failed validator counts as an error outright.
                        hasError = true;
                    }




                }
            }

            // The walk starts at the page's top-level controls.
            setTextBoxSkinId(Controls);
        }


        /// <summary>
        /// Recursive walk in which a DataList and everything inside it is skipped. For each control
        /// it first handles buttons and header panels, then recurses into the children. After that
        /// it styles text boxes, adjusts date extenders and offers the control to setFocus, so
        /// children are offered for focus before their container.
        /// </summary>
        private void setTextBoxSkinId(System.Web.UI.ControlCollection controls)
        {
            foreach (System.Web.UI.Control control in controls)
            {
                if (!(control is System.Web.UI.WebControls.DataList))
                {
                    if (control is System.Web.UI.WebControls.Button)
                    {
                        System.Web.UI.WebControls.Button btn = control as System.Web.UI.WebControls.Button;
                        // Captions are compared exactly and case-sensitively, in English or
                        // French, so "proceed" or "Proceed " gets no access key. Refresh and Quit
                        // keep a tooltip already set in markup; the other captions always get
                        // their tooltip from resources.
                        if (btn.Text == "Proceed" || btn.Text == "Procéder")
                        {
                            btn.AccessKey = "P";
                            btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnSubmitTooltip);
                        }
                        else if (btn.Text == "Refresh" || btn.Text == "Actualiser")
                        {
                            btn.AccessKey = "R";
                            btn.ToolTip = StringUtil.isBlank(btn.ToolTip) ? AppUtil.getResource(AppUtil.ResourceKeys.btnRefreshTooltip) : btn.ToolTip;
                        }
                        else if (btn.Text == "Quit" || btn.Text == "Quitter")
                        {
                            btn.AccessKey = "Q";
                            btn.ToolTip = StringUtil.isBlank(btn.ToolTip) ? AppUtil.getResource(AppUtil.ResourceKeys.btnQuitTooltip) : btn.ToolTip;
                        }
                        else if (btn.Text == "Help" || btn.Text == "Aide")
                        {
                            btn.AccessKey = "H";
                            btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnHelpTooltip);
                        }
                        else if (btn.Text == "Cancel Bill" || btn.Text == "Annuler le billet")
                        {
                            btn.AccessKey = "C";
                            btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnCancelBillTooltip);
                        }
                        else if (btn.Text == "Cancel" || btn.Text == "Annuler")
                        {
                            btn.AccessKey = "C";
                            btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnCancelBillTooltip);
                        }
                        else if (btn.Text == "Back" || btn.Text == "Précédent")
                        {
                            btn.AccessKey = "B";
                            btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnPreviousTooltip);
                        }
                        else if (btn.Text == "Done" || btn.Text == "Terminé")
                        {
                            btn.AccessKey = "N";
                            btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnDoneTooltip);
                        }
                    }

                    //If the control is a panel and its skinId contains Header, adds extra formating to Panel's text
                    if (control is System.Web.UI.WebControls.Panel)
                    {
                        System.Web.UI.WebControls.Panel panel = control as System.Web.UI.WebControls.Panel;
                        // Only direct Label children of a header panel are wrapped, not deeper
                        // ones. Text that is already wrapped is left as it is, so a label whose text
                        // survives in view state is not wrapped again.
                        if (panel.SkinID.Contains("Header"))
                            foreach (System.Web.UI.Control con in panel.Controls)
                            {
                                if (con is System.Web.UI.WebControls.Label)
                                {
                                    System.Web.UI.WebControls.Label Label = (System.Web.UI.WebControls.Label)con;
                                    
                                    if (!Label.Text.StartsWith("<div><h4 style =\" font-size:10pt; margin:0px \">", StringComparison.Ordinal))
                                        Label.Text = $"<div><h4 style =\" font-size:10pt; margin:0px \">{Label.Text}</h4></div>";
                                }
                            }
                    }
             
                    setTextBoxSkinId(control.Controls);
                    if (control is System.Web.UI.WebControls.TextBox)
                    {
                        System.Web.UI.WebControls.TextBox txtBox = control as System.Web.UI.WebControls.TextBox;
                        // Only text boxes with an empty SkinID are styled here, so a skinned box
                        // keeps its theme's look. Read-only boxes turn grey (224,224,224) with a
                        // groove border; editable ones turn white with a solid border.
                        if (txtBox != null && txtBox.SkinID == "")
                        {
                            if (txtBox.ReadOnly)
                            {
                                txtBox.BackColor = Color.FromArgb(224, 224, 224);// lightgrey
                                txtBox.BorderStyle = BorderStyle.Groove;
                            }
                            else if (!txtBox.ReadOnly)
                            {
                                txtBox.BackColor = Color.White;
                                txtBox.BorderStyle = BorderStyle.Solid;
                            }
                        }
                    }

                    if (control is AjaxControlToolkit.CalendarExtender)
                    {
                        AjaxControlToolkit.CalendarExtender calendar = control as AjaxControlToolkit.CalendarExtender;
                        // FindControl runs on the extender's parent, so the target text box must
                        // sit in that same naming container. When it isn't found, neither the
                        // extender nor any text box is changed.
                        TextBox textBox = calendar.Parent.FindControl(calendar.TargetControlID) as TextBox;

                        if (textBox != null)
                        {
                            if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.getUserLanguagePref(), Constants.LanguagePreferences.FRENCH))
                            {
                                // The date-format hint replaces the tooltip only when a tooltip is
                                // already set, so boxes without one stay without one.
                                if (StringUtil.isNotBlank(textBox.ToolTip))
                                {
                                    textBox.ToolTip = "JJ/MM/AAAA";
                                }
                                //Disabling the Calendar Popup for French
                                calendar.Enabled = false;                               
                            }
                            else
                            {
                                if( StringUtil.isNotBlank(textBox.ToolTip) )
                                {
                                    textBox.ToolTip = "DD/MM/YYYY";
                                }
                            }

                            if (textBox.ReadOnly)
                            {
                                calendar.Enabled = false;
                            }
                            else
                            {
                                calendar.Enabled = true;
                            }
                        }
                    }
                    // Every watermark extender gets the day/month/year mask in the user's
                    // language, whatever control it targets.
                    if (control is AjaxControlToolkit.TextBoxWatermarkExtender)
                    {
                        AjaxControlToolkit.TextBoxWatermarkExtender calendar = control as AjaxControlToolkit.TextBoxWatermarkExtender;
                        if (calendar != null)
                        {
                            if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.getUserLanguagePref(), Constants.LanguagePreferences.FRENCH))
                            {
                                calendar.WatermarkText = "JJ/MM/AAAA";
                            }
                            else
                            {
                                calendar.WatermarkText = "DD/MM/YYYY";
                            }
                        }
                    }

                    // Called for every control outside a DataList, after its children; only the
                    // first qualifying control is recorded.
                    setFocus(control);
                }
            }
        }

        /// <summary>
        /// Throws on the first text box whose text contains "&lt;%" once spaces are removed. For
        /// example "&lt; %= x %&gt;" becomes "&lt;%=x%&gt;" and is rejected. Text boxes are not
        /// descended into, DataList contents are not scanned, and the exception propagates out of
        /// the Load handler.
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


        /// <summary>
        /// A control qualifies if it is an editable, visible text box other than uxFocusField
        /// itself, or an enabled, visible drop-down list or check box; anything else returns at
        /// once. For a qualifying control, its ClientID is written into the master page's
        /// uxFocusField text box, so the page must have a master page.
        /// </summary>
        private void setFocus(System.Web.UI.Control control)
        {
            if (!(focusIsSet))
            {
                System.Web.UI.WebControls.TextBox txtBox = control as System.Web.UI.WebControls.TextBox;
                System.Web.UI.WebControls.TextBox focus;

                if (txtBox != null && !txtBox.ReadOnly
                   && txtBox.Visible && txtBox.ID != "uxFocusField")
                {
                }
                else
                {
                    System.Web.UI.WebControls.DropDownList ddlBox = control as System.Web.UI.WebControls.DropDownList;
                    if ((ddlBox == null || !ddlBox.Enabled || !ddlBox.Visible))
                    {
                        System.Web.UI.WebControls.CheckBox chkBox = control as System.Web.UI.WebControls.CheckBox;
                        if (chkBox == null || !chkBox.Enabled || !chkBox.Visible)
                        {
                            return;
                        }
                    }
                }

                focus = this.Master.FindControl("uxFocusField") as System.Web.UI.WebControls.TextBox;

                // If the master page has no uxFocusField, focusIsSet stays false and each later
                // qualifying control repeats the lookup.
                if (focus != null)
                {
                    focus.Text = control.ClientID;
                    focusIsSet = true;
                }
            }
        }

        /// <summary>
        /// ASP.NET accepts Theme changes only up to PreInit and throws if Theme is set later, so
        /// the theme is chosen here rather than in Load.
        /// </summary>
        protected void McsPage_PreInit(Object sender, EventArgs e)
        {
            SessionContext ssnCont = UtilSettings.SessionContext;

            if (!User.Identity.IsAuthenticated || ssnCont.UserId == null)
            {
                GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("TIMEOUT"), false, false, true);
            }

            if (ssnCont != null && ssnCont.UserThemePref != null && StringUtil.isNotBlank(ssnCont.UserThemePref))
            {

                // Only two stored preferences change the theme: "Bluetheme" sets Theme to the
                // stored value as written, and "AODATheme" sets it to AODA. Any other value leaves
                // the page's configured theme.
                if (StringUtil.equalsIgnoreCaseOr(ssnCont.UserThemePref, "Bluetheme"))
                    Theme = ssnCont.UserThemePref;
                if (StringUtil.equalsIgnoreCaseOr(ssnCont.UserThemePref, "AODATheme"))
                    Theme = "AODA";
            }

            //--- Always use CultureInfo category to format dates as English
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en");
            // The UI culture follows the user, so resource lookups use their language while dates
            // and numbers still format as English.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ssnCont.getUserCulture());
        }

        #region MCS-14977

        /// <summary>
        /// Copies pending application errors or messages from the session into the given validator,
        /// marks it invalid and clears them, so they are shown only once. When both extract calls
        /// return null, the validator is left alone. If called before LoadComplete, the validator
        /// scan there treats the text as an error unless every item carries [W].
        /// </summary>
        public void showMessage(CustomValidator validator)
        {
            var getContext = UtilSettings.SessionContext;
            if (AppUtil.extractErrors(getContext.AppErrors) != null || AppUtil.extractMessages(getContext.AppErrors) != null)
            {
                validator.ErrorMessage = AppUtil.extractString(getContext.AppErrors);
                validator.IsValid = false;
                getContext.AppErrors.clear();
            }
        }
        /// <summary>
        /// Only URLs that isFunctionUrlPresent reports are restricted; any other page is open to a
        /// logged-in user, and the routing page is exempt even when present. For a restricted page
        /// not assigned to the user, it stores application message GEN41 in IrpMessage and hands an
        /// encrypted ODOWEnterprise token to redirectToPage.
        /// </summary>
        public void ValidateAccessFunctionList(string functionUrl, SessionContext context)
        {
            if (GenDaoFactory.getMvRoleFunctionDao().isFunctionUrlPresent(functionUrl))
            {
                //PRIO-4876 AutomatedRouting method is applicable if the bypass variables (orig_id, do_id, do_exists) are present in Session.
                if (!StringUtil.equalsIgnoreCaseOr(functionUrl, "~/AutomatedRouting/Routing.aspx"))
                {
                    if (!GenDaoFactory.getMvRoleFunctionDao().isFunctionAssignedToUser(context.UserId, functionUrl))
                    {
                        context.IrpMessage = UtilSettings.ApplicationMessages("GEN41").getMessage();
                        // The current action is cleared on the ODOWSettings session context, not
                        // on the context passed in.
                        GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction = "";
                        GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("ODOWEnterprise"), false, false, true);
                    }
                }
            }
        }
        #endregion
    }

}
