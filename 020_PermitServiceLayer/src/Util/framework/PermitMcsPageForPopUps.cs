/*
 * Serves as a base page for popup windows. Its constructor hooks three lifecycle handlers: one
 * picks the theme before the page initializes, one closes the window for an unauthenticated user
 * on load, and one styles controls once loading is complete. The styling walk runs after every
 * control's Load has finished, so controls created during Load are reached too. Derived pages get
 * all of this by inheriting, and they can set their title through setPageTitle.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Util.framework
{
    public class PermitMcsPageForPopUps : System.Web.UI.Page
    {
        public PermitMcsPageForPopUps()
        {
            // The handlers are attached in the constructor because PreInit fires before any page
            // code that runs later could subscribe.
            this.Load += new EventHandler(McsPage_Load);
            this.LoadComplete += new EventHandler(McsPage_Load_Complete);
            this.PreInit += new EventHandler(McsPage_PreInit);
        }

        /// <summary>
        /// The method is used to set the page titles for the page
        /// </summary>
        /// <param name="title"></param>
        protected void setPageTitle(String title)
        {
            // The given title is placed before a fixed suffix, so an empty title leaves the window
            // title starting with the separator.
            this.Page.Title = title + " - PRIO - Permitting and Registration for IRP and Oversize/Overweight";
        }


        /// <summary>
        /// If the user is not authenticated, the popup window is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void McsPage_Load(Object sender, EventArgs e)
        {
            if (!User.Identity.IsAuthenticated)
            {
                // Response.Write does not end the request, so the rest of the page lifecycle still
                // runs, and its output renders after this script.
                Response.Write("<script type='text/javascript'>window.close()</script>");
            }
        }

        private void McsPage_Load_Complete(Object sender, EventArgs e)
        {
            setTextBoxSkinId(this.Controls);
        }

        /// <summary>
        /// Set the button access keys and tooltips, and the text box colors based on the read-only property
        /// </summary>
        /// <param name="controls">ControlCollection</param>
        private void setTextBoxSkinId(System.Web.UI.ControlCollection controls)
        {

            // DataList and GridView controls, and everything inside them, are skipped, because the
            // recursive call below sits inside the same check.
            foreach (Control cntrl in controls)
            {
                if (!(cntrl is DataList) && !(cntrl is GridView))
                {
                    if (cntrl is Button)
                    {
                        Button button = cntrl as Button;
                        // Buttons are matched by their exact English or French caption, so a
                        // caption that differs in case or spacing gets no access key or tooltip.
                        if (button.Text == "Proceed" || button.Text == "Procéder")
                        {
                            button.AccessKey = "P";
                            button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_PROCEED_BUTTON);
                        }
                        else if (button.Text == "Refresh" || button.Text == "Actualiser")
                        {
                            button.AccessKey = "R";
                            button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_REFRESH_BUTTON);
                        }
                        else if (button.Text == "Quit" || button.Text == "Quitter")
                        {
                            button.AccessKey = "Q";
                            button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_QUIT_BUTTON);
                        }
						else if (button.Text == "Help" || button.Text == "Aide")
						{
							button.AccessKey = "H";
							button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_HELP_BUTTON);
						} 
						else if (button.Text == "Cancel Bill" || button.Text == "Annuler le billet")
						{
							// Cancel Bill and Cancel share access key C and the same cancel
							// tooltip.
							button.AccessKey = "C";
							button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_CANCEL_BUTTON);
						}
						else if (button.Text == "Cancel" || button.Text == "Annuler")
						{
							button.AccessKey = "C";
						button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_CANCEL_BUTTON);
						}
						else if (button.Text == "Back" || button.Text == "Précédent")
						{
							button.AccessKey = "B";
							button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_BACK_BUTTON);
						}
						else if (button.Text == "Done" || button.Text == "Terminé")
						{
							// Done uses access key N, not D.
							button.AccessKey = "N";
							button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_DONE_BUTTON);
						}
						else if (button.Text == "View History" || button.Text == "Afficher l'historique")
						{
							button.AccessKey = "V";
							button.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.TOOLTIP_VIEW_HISTOIY_BUTTON);
						}
                    }

                    // The recursion runs for every control, not only buttons, so text boxes nested
                    // in panels or other containers are reached at any depth.
                    setTextBoxSkinId(cntrl.Controls);

                    if (cntrl is TextBox)
                    {
                        TextBox txt = cntrl as TextBox;
                        if (txt != null)
                        {
                            if (txt.ReadOnly)
                            {
                                // Read-only boxes get a light grey fill of 224,224,224 and a
                                // groove border; editable ones get white with a solid border.
                                txt.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                                txt.BorderStyle = BorderStyle.Groove;
                            }
                            else if (!(txt.ReadOnly))
                            {
                                txt.BackColor = System.Drawing.Color.White;
                                txt.BorderStyle = BorderStyle.Solid;
                            }
                        }
                    }
                }
            }
        }

        protected void McsPage_PreInit(object sender, EventArgs e)
        {
            // A page theme can only be set during PreInit, which is why the theme choice is made
            // in this handler.
            SessionContext sessionContext = ODOWSettings.SessionContext;

            // The accessibility setting takes priority over any theme stored in the session; a
            // null or Default session theme leaves the page's configured theme unchanged.
            if (sessionContext.IsADACompliant)
            {
                this.Theme = "ADACompliantTheme";
            }
            else if (sessionContext.Theme != null && sessionContext.Theme != "Default")
            {
                this.Theme = sessionContext.Theme;
            }
        }
    }
}
