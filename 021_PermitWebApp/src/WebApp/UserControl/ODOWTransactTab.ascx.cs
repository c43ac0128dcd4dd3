/*
 * Builds the tab strip of image buttons for the permit transaction screens and passes tab clicks
 * to the host page. On the first request, OnInit gives each button a command name and a
 * language-specific image, and gives the inquiry links client scripts that never post back.
 * Page_Load then adds a confirmation prompt about losing unsaved data, unless the host has turned
 * it off. Select and SetEnableTrueFalse later show, hide, select and enable tabs by rewriting the
 * state word in each image URL. They rely on the order of Links and on the function sequence from
 * OdowTabAction. Clicks are raised through TabClick, while the permit queue tab and
 * CallAsynchronously redirect directly.
 */
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitServiceLayer.Util.framework;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace WebApp.UserControl
{
    public partial class ODOWTransactTab : ATransactTabMenu
    {
        /// <summary>
        /// When true, Page_Load skips the confirm prompts. It must be set before this control's
        /// Load runs, for example in markup or in the host page's Page_Load, which ASP.NET calls
        /// before the Load of child controls.
        /// </summary>
        private Boolean notShowErrorMessage;

        /// <summary>
        /// Handler signature for TabClick: the clicked button and its CommandName.
        /// </summary>
        public delegate void TabClickDelegate(Object LinkButton, String CommandName);
        /// <summary>
        /// Raised by LinkBtn_Click; if no handler is attached, a tab click does nothing here.
        /// </summary>
        public event TabClickDelegate TabClick;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // RegisterPostBackControl makes btnRoute do a full postback even inside an
            // UpdatePanel, and it has to be repeated on every request. The master page must hold a
            // ToolkitScriptManager with ID ScriptManager1; otherwise scriptManager is null and
            // this call throws.
            ScriptManager scriptManager = (ScriptManager)(this.Page.Master.FindControl("ScriptManager1") as ToolkitScriptManager);
            scriptManager.RegisterPostBackControl(this.btnRoute);
            // Command names and images are set only on the first request. ImageButton keeps both
            // in view state across postbacks, and Select later rewrites both.
            if (!Page.IsPostBack)
            {
                // UserLanguagePref picks the French or English image set; any value other than
                // French gets the English set.
                GenUtil.Util.SessionContext sessionContext = ODOWSettings.SessionContext;

                // Select matches these command names against the OdowTabAction sequence by
                // substring, so renaming one can hide its tab.
                this.btnAccount.CommandName = "account";
                this.btnPermit.CommandName = "permit";
                this.btnSvc.CommandName = "SVC";
                this.btnLoadDim.CommandName = "LoadandDimension";
                this.btnRoute.CommandName = "Routing";
                this.btnCond.CommandName = "PermitConditions";
                this.btnBilling.CommandName = "Billing";
                this.btnMainMenu.CommandName = "MainMenu";
                this.btnPermitQueue.CommandName = "PermitQueue";
                this.btnInquiry.CommandName = "Enquiries";
                this.btnVerification.CommandName = "Verification";

                String requestUrl = Request.Url.AbsoluteUri;
                int startIndex = requestUrl.IndexOf("//") + 2;
                String serverAndHost = requestUrl.Substring(startIndex, requestUrl.IndexOf('/', startIndex) - startIndex);

                String appPath = Request.ApplicationPath == "/" ? "" : Request.ApplicationPath;
                String webAppPath = ODOWSettings.ProtocolPath + serverAndHost + appPath;

                // Every tab starts with its disabled image, with two exceptions: Inquiry is normal
                // in both languages, and PermitQueue is normal in French but disabled in English.
                // Later state changes swap the state word in the file name, so each name must
                // contain Normal, Glow, Disabled or Selected, and a file must exist for each
                // state.
                if (StringUtil.equalsIgnoreCase(sessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    this.btnAccount.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "AccountDisabledFr.png");
                    this.btnPermit.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "GeneralDisabledFr.png");
                    this.btnSvc.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "SVCDisabledFr.png");
                    this.btnLoadDim.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "LoadAndDimensionDisabledFr.png");
                    this.btnRoute.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "RouteDisabledFr.png");
                    this.btnCond.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ConditionsDisabledFr.png");
                    this.btnVerification.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "VerificationDisabledFr.png");
                    this.btnBilling.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "BillingDisabledFr.png");
                    this.btnMainMenu.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "MainMenuDisabledFr.png");
                    this.btnInquiry.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "InquiryNormalFr.png");
                    this.btnPermitQueue.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "PermitQueueNormalFr.png");
                }
                else
                {
                    this.btnAccount.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWAccountDisabled.png");
                    this.btnPermit.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "PermitDefGenDisabled.png");
                    this.btnSvc.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWSvcDisabled.png");
                    this.btnLoadDim.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWLoadAndDimensionDisabled.png");
                    this.btnRoute.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWRouteDisabled.png");
                    this.btnCond.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "PermitDefConDisabled.png");
                    this.btnVerification.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWVerificationDisabled.png");
                    this.btnBilling.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWBillingDisabled.png");
                    this.btnMainMenu.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "ODOWMainMenuDisabled.png");
                    this.btnInquiry.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "InquiryNormal.png");
                    this.btnPermitQueue.ImageUrl = Path.Combine(ODOWSettings.ODOWTabImagePath, "PermitQueueDisabled.png");
                }

                // Passed as the confirmation message argument of IRPConstants.myFunction for every
                // inquiry link.
                String confBoxMess = string.Empty;

                // Each page's "~/" is taken off: the permit base URL ends in "/" (a "//" address made Mono take
                // each post of the pop-up as a cross-page post).
                lbtnAccount.OnClientClick = IRPConstants.myFunction(ODOWSettings.PermitUrl +
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("~~AccInquirySearch"), true, true, false).TrimStart('~', '/')
                               + "?IRPFunction=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("~~AccInquirySearch")), confBoxMess, "Inquiry") + "return false;";

                // The application, permit and transaction links follow the same pattern as the
                // account link, each with its own page key. The same encrypted key is also sent
                // URL-encoded as IRPFunction, and the trailing return false stops the link button
                // from posting back.
                lbtnApplication.OnClientClick = IRPConstants.myFunction(ODOWSettings.PermitUrl +
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("~~APPLICATIONENQUIRY"), true, true, false).TrimStart('~', '/')
                               + "?IRPFunction=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("~~APPLICATIONENQUIRY")), confBoxMess, "Inquiry") + "return false;";

                lbtnPermitVCE.OnClientClick = IRPConstants.myFunction(ODOWSettings.PermitUrl +
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("~~PERMITENQUIRY"), true, true, false).TrimStart('~', '/')
                               + "?IRPFunction=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("~~PERMITENQUIRY")), confBoxMess, "Inquiry") + "return false;";

                lbtnTransaction.OnClientClick = IRPConstants.myFunction(ODOWSettings.PermitUrl +
                    PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("~~TRANSACTIONENQUIRY"), true, true, false).TrimStart('~', '/')
                               + "?IRPFunction=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted("~~TRANSACTIONENQUIRY")), confBoxMess, "Inquiry") + "return false;";

            }

        }

        /// <summary>
        /// Runs on every request, but the session context is only consulted when the confirm
        /// prompts are added.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            GenUtil.Util.SessionContext sessionContext = ODOWSettings.SessionContext;

            // Prompts are added only on the first request and only when NotShowErrorMessage is
            // false. The handler returns the confirm result, so choosing Cancel stops the
            // postback. btnInquiry never gets a prompt.
            if (!IsPostBack && !notShowErrorMessage)
            {
                if (StringUtil.equalsIgnoreCase(sessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH))
                {
                    btnAccount.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnPermit.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnSvc.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnLoadDim.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnRoute.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnCond.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnVerification.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnBilling.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnMainMenu.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                    btnPermitQueue.Attributes.Add("onclick", "return confirm('Les données non sauvegardées peuvent être lost.Would vous voulez poursuivre?');");
                }
                else
                {
                    btnAccount.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnPermit.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnSvc.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnLoadDim.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnRoute.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnCond.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnVerification.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnBilling.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnMainMenu.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                    btnPermitQueue.Attributes.Add("onclick", "return confirm('Unsaved data can be lost.Would you like to proceed?');");
                }
            }
        }

        public Boolean NotShowErrorMessage
        {
            get { return notShowErrorMessage; }
            set { this.notShowErrorMessage = value; }
        }

        /// <summary>
        /// Shared click handler for the tab buttons. It passes CommandName, which Select may have
        /// rewritten to a sequence entry, to the TabClick subscribers.
        /// </summary>
        protected void LinkBtn_Click(Object sender, ImageClickEventArgs e)
        {
            ImageButton btn = (ImageButton)sender;
            if (TabClick != null)
            {
                TabClick(sender, btn.CommandName);
            }

        }

        /// <summary>
        /// A new list is built on every access. Its order fixes the indexes that SetEnableTrueFalse
        /// uses: 0 is Account, 6 Verification, 8 PermitQueue, 9 MainMenu and 10 Inquiry.
        /// </summary>
        public override List<ImageButton> Links
        {
            get
            {
                return new List<System.Web.UI.WebControls.ImageButton>() { 
                    this.btnAccount, 
                    this.btnPermit, 
                    this.btnSvc, 
                    this.btnLoadDim, 
                    this.btnRoute, 
                    this.btnCond, 
                    this.btnVerification, 
                    this.btnBilling, 
                    this.btnPermitQueue, 
                    this.btnMainMenu, 
                    this.btnInquiry
                };

            }
        }
        /// <summary>
        /// Swaps whichever state word the image URL contains for target, replacing every occurrence
        /// anywhere in the string, including the folder part. For example,
        /// ReplaceUrl("ODOWRouteDisabled.png", "Normal") gives "ODOWRouteNormal.png". A URL with
        /// none of the four words comes back unchanged.
        /// </summary>
        private String ReplaceUrl(String src, String target)
        {
            src = src.Replace("Normal", target);
            src = src.Replace("Glow", target);
            src = src.Replace("Disabled", target);
            src = src.Replace("Selected", target);
            return src;
        }

        /// <summary>
        /// index must be 0 to 10, matching Links; any other value makes the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public override void SetEnableTrueFalse(int index, Boolean value)
        {

            // A selected tab keeps both its Enabled state and its image, so an enable or disable
            // call after Select cannot undo the selection.
            if (Links[index].ImageUrl.Contains("Selected")) return;

            // Enabling shows the Normal image, and disabling shows the Disabled image.
            if (value)
            {
                Links[index].Enabled = value;
                Links[index].ImageUrl = ReplaceUrl(Links[index].ImageUrl, "Normal");
            }
            else
            {
                Links[index].Enabled = value;
                Links[index].ImageUrl = ReplaceUrl(Links[index].ImageUrl, "Disabled");
            }
        }

        /// <summary>
        /// Shows only the tabs whose command name matches the ODOW function sequence and marks the
        /// tab for ModuleName as selected. MainMenu is never hidden or marked.
        /// </summary>
        public override void Select(string ModuleName, String CurrentAction)
        {

            // The sequence from OdowTabAction decides which tabs exist for the current function.
            List<string> appSeq = new OdowTabAction().GiveOdowFunctionSeq();

            foreach (ImageButton btn in Links)
            {
                if (btn.CommandName != "MainMenu")
                {
                    // Each tab is hidden first and shown again only when some sequence entry is a
                    // substring of its CommandName.
                    btn.Visible = false;

                    foreach (string a in appSeq)
                    {
                        // The first matching entry in sequence order wins and replaces
                        // CommandName. For example, if the sequence listed "Permit" before
                        // "PermitQueue", btnPermitQueue would be renamed "Permit" and would then
                        // report that name on click.
                        if (btn.CommandName.Contains(a))
                        {
                            btn.CommandName = a;
                            btn.Visible = true;
                            break;
                        }
                    }
                    if (btn.Visible)
                    {
                        // This is also a substring test: ModuleName "Billing" marks btnBilling,
                        // whose command is "Billing".
                        if (btn.CommandName.Contains(ModuleName))
                        {
                            btn.ImageUrl = ReplaceUrl(btn.ImageUrl, "Selected");
                        }
                    }
                }
            }

        }


        /// <summary>
        /// Redirects to the module just before fromModuleName in the ODOW sequence. fromModuleName
        /// must appear in the sequence and must not be its first entry; otherwise the index is
        /// negative and the indexer throws. Example: with sequence [A, B, C] and fromModuleName C,
        /// index 2 - 1 = 1 sends the user to B's page.
        /// </summary>
        public void CallAsynchronously(object sender, EventArgs e, string fromModuleName)
        {
            OdowTabAction menuRedirect = new OdowTabAction();
            List<string> appSeq = menuRedirect.GiveOdowFunctionSeq();

            string odowPreviousModule = appSeq[appSeq.FindIndex(s => s == fromModuleName) - 1];
            string redirect = menuRedirect.GotoMenu(odowPreviousModule);
            // Response.Redirect with a single argument ends the current response, so nothing after
            // it runs.
            Response.Redirect(redirect);
        }


        /// <summary>
        /// Looks up the current supplement using the permit keys held in the session context, then
        /// opens the permit queue page for its account, application and queue id.
        /// </summary>
        protected void btnPermitQueue_Click(object sender, ImageClickEventArgs e)
        {
            GenUtil.Util.SessionContext sessionContext = UtilSettings.SessionContext;
            ODSupplementDto odSupplementDto = odowServiceLocator.getODSupplementService()
                                                 .getSupplement(sessionContext.PermitAccountNo, sessionContext.PermitCd,
                                                                sessionContext.PermitCcYy, sessionContext.PermitSupSeqNo,
                                                                sessionContext.SupplementNbr, sessionContext.PermitMm);

            OdowTabAction actionRedirect = new OdowTabAction();
            string PermitQueuePage = actionRedirect.GotoMenu("PermitQueue");
            // Each value is encrypted and then URL-encoded so the encrypted text can travel as a
            // query-string parameter.
            Response.Redirect(PermitQueuePage + "?accountNbr=" + this.Server.UrlEncode(ServiceUtil.getCelticEncrypted(odSupplementDto.AccountNbr.ToString() + string.Empty))
                                 + "&applNbr=" + this.Server.UrlEncode(ServiceUtil.getCelticEncrypted(odSupplementDto.ApplicationNbr.ToString() + string.Empty))
                                 + "&queueId=" + this.Server.UrlEncode(ServiceUtil.getCelticEncrypted(odSupplementDto.QueueId.ToString() + string.Empty)));
        }
    }
}
