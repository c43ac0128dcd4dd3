/*
 * Renders three image-button tabs for a permit definition screen and reports clicks to the host
 * page. On the first request, OnInit gives each button a command name and a Disabled image chosen
 * by the user's language. Select later hides tabs whose command name matches no entry in the
 * function sequence and marks the current module's tab Selected. SetEnableTrueFalse switches the
 * other tabs between Normal and Disabled images. Clicks go through LinkBtn_Click to the TabClick
 * event, and CallAsynchronously redirects to the function before a given module.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using GenUtil.Util;
using System.IO;
using PermitServiceLayer.Util;


namespace PermitWebApp.Permit
{
    public partial class ODOWPermitDefTab : PermitServiceLayer.Util.framework.ATransactTabMenu
    {
        private bool notShowErrorMessage = false;

        public delegate void TabClickDelegate(object LinkButton, string CommandName);

        /// <summary>
        /// Raised by LinkBtn_Click with the clicked button and its current command name, which
        /// Select may have narrowed.
        /// </summary>
        public event TabClickDelegate TabClick;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // These values are set only on the first request; view state carries command names and
            // image URLs across postbacks, so later edits by Select and SetEnableTrueFalse are not
            // reset.
            if (!Page.IsPostBack)
            {
                SessionContext SideMenuCtx = GenUtil.Util.OO.ODOWSettings.SessionContext;

                btnGeneral.CommandName = "PermitDefGeneral";
                btnFeeAndLogic.CommandName = "PermitDefFeeLogic";
                btnCondition.CommandName = "PermitDefCondition";


                string url = Request.Url.AbsoluteUri;
                int startIndex = url.IndexOf("//") + 2;
                int endIndex = url.IndexOf('/', startIndex);
                string appRoot = Request.ApplicationPath == "/" ? "" : Request.ApplicationPath;

                string AppUrl = GenUtil.Util.OO.ODOWSettings.ProtocolPath + url.Substring(startIndex, endIndex - startIndex) + appRoot;

                // French users get the Fr images and any other preference gets the English ones;
                // every tab starts with a Disabled image, so ReplaceUrl can later swap that state
                // word.
                if (GenUtil.Util.StringUtil.equalsIgnoreCase(SideMenuCtx.UserLanguagePref, GenUtil.Util.Constants.LanguagePreferences.FRENCH))
                {
                    btnGeneral.ImageUrl = Path.Combine(GenUtil.Util.OO.ODOWSettings.ODOWTabImagePath,"GeneralDisabledFr.png");

                    btnFeeAndLogic.ImageUrl = Path.Combine(GenUtil.Util.OO.ODOWSettings.ODOWTabImagePath, "FeesAndLogicsDisabledFr.png");

                    btnCondition.ImageUrl = Path.Combine(GenUtil.Util.OO.ODOWSettings.ODOWTabImagePath, "ConditionsDisabledFr.png");

                }
                else
                {
                    btnGeneral.ImageUrl = Path.Combine(GenUtil.Util.OO.ODOWSettings.ODOWTabImagePath, "PermitDefGenDisabled.png");

                    btnFeeAndLogic.ImageUrl = Path.Combine(GenUtil.Util.OO.ODOWSettings.ODOWTabImagePath, "PermitDefFeeDisabled.png");

                    btnCondition.ImageUrl = Path.Combine(GenUtil.Util.OO.ODOWSettings.ODOWTabImagePath, "PermitDefConDisabled.png");
                }

            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public bool NotShowErrorMessage
        {
            get { return notShowErrorMessage; }
            set { notShowErrorMessage = value; }
        }

        protected void LinkBtn_Click(object sender, ImageClickEventArgs e)
        {
            ImageButton lnkButton = (ImageButton)sender;
            if (TabClick != null)
            {
                TabClick(sender, lnkButton.CommandName);
            }
        }

        /// <summary>
        /// A new list is built on each read; indexes 0, 1 and 2 are General, Fee and Logic, and
        /// Condition, and callers of SetEnableTrueFalse rely on this order.
        /// </summary>
        public override List<ImageButton> Links
        {
            get
            {
                return new List<ImageButton>(){
                btnGeneral, btnFeeAndLogic, btnCondition};
            }
        }

        /// <summary>
        /// Swaps whichever state word the URL holds for target; for example,
        /// PermitDefGenDisabled.png with target Normal becomes PermitDefGenNormal.png.
        /// </summary>
        private string ReplaceUrl(string src, string target)
        {
            src = src.Replace("Normal", target);
            src = src.Replace("Glow", target);
            src = src.Replace("Disabled", target);
            src = src.Replace("Selected", target);
            return src;
        }

        public override void SetEnableTrueFalse(int index, bool value)
        {
            // A tab already showing its Selected image is left untouched, so enabling or disabling
            // never unmarks the current tab.
            if (false == Links[index].ImageUrl.Contains("Selected"))
            {
                if (true == value)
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
        }


        public override void Select(String ModuleName, String CurrentAction)
        {
            var currentTabAction = new PermitServiceLayer.Util.OdowPermitDefTabAction();
        
            List<string> odowFunctionSeq = currentTabAction.GiveOdowFunctionSeq();

            foreach (ImageButton link in Links)
            {
                if (link.CommandName != "MainMenu")
                {
                    link.Visible = false;

                    foreach (var item in odowFunctionSeq)
                    {
                        // The command name is narrowed to the first sequence entry it contains; a
                        // link that matches no entry stays hidden.
                        if (link.CommandName.Contains(item))
                        {
                            link.CommandName = item;
                            link.Visible = true;
                            break;   

                        }
                    }

                    // Only visible tabs whose narrowed command name contains ModuleName get the
                    // Selected image.
                    if (link.Visible && link.CommandName.Contains(ModuleName))
                        link.ImageUrl = ReplaceUrl(link.ImageUrl, "Selected");
                }
            }
        }

        public void CallAsynchronously(object sender, EventArgs e, string fromModuleName)
        {
            OdowTabAction action = new OdowTabAction();
            List<string> odowFunctionSeq = action.GiveOdowFunctionSeq();


            // fromModuleName must be in the sequence and must not be first. A missing name makes
            // FindIndex return -1, giving index -2, and the first entry gives index -1; both throw
            // ArgumentOutOfRangeException.
            string previousFunction = odowFunctionSeq[odowFunctionSeq.FindIndex(s =>  s == fromModuleName) - 1];

            string url = action.GotoMenu(previousFunction);
            // Response.Redirect with only a URL ends the current response after sending the
            // redirect.
            Response.Redirect(url);
             
        }
    }
}
