/*
 * Builds a nested navigation menu of list items holding LinkButtons from the XML held by an
 * XmlDataSource, adds it to this control, and handles clicks on its entries. LoadAodaMenu parses
 * the XML and passes the root element's children to CreateADACompliantMenu, which creates a label
 * counter and hands it to TrimAdaMenu. TrimAdaMenu gives each top-level node its own table cell,
 * and appendChild recurses into child nodes as nested ul elements. Both pass the same counter to
 * getMenuName, which appends a running number to repeated labels. When an entry is clicked, its
 * CommandName decides between registering a popup script and redirecting.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitWebApp.UserControl
{
    public partial class UcAodaMenu : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// LoadXml throws an XmlException if Data is not well-formed XML; only the direct children
        /// of the root element become top-level entries.
        /// </summary>
        public void LoadAodaMenu(System.Web.UI.WebControls.XmlDataSource EntMenu)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(EntMenu.Data);
            XmlNodeList nodelist = xml.DocumentElement.ChildNodes;
            CreateADACompliantMenu(nodelist);
        }
        //this is called to create the menu.
        public void CreateADACompliantMenu(XmlNodeList nodeList)
        {
            // A new dictionary is made on each call, so label numbering restarts for every menu
            // built; it is then shared by all nesting levels, so repeats are counted across the
            // whole tree.
            Dictionary<string, int> menuItemCount = new Dictionary<string, int>();
            if (nodeList != null)
            {
                TrimAdaMenu(nodeList, menuItemCount);
            }
        }
        private void TrimAdaMenu(XmlNodeList nodeList, Dictionary<string, int> menuItemCount)
        {
            // The session is read once and its language preference picks the attribute for every
            // label: "F" reads Text, and any other value reads En_Text.
            SessionContext sessionCntxt = UtilSettings.SessionContext;
            HtmlTable tblOuter = new HtmlTable();
            HtmlTableRow tblRow = new HtmlTableRow();
            foreach (XmlNode item in nodeList)
            {
                string innerText = string.Empty;
                string target = string.Empty;
                HtmlTableCell tblCell = new HtmlTableCell();
                HtmlGenericControl unorderedList = new HtmlGenericControl();
                // A node is skipped only when its inner XML is empty and it also has no attribute
                // collection.
                if (item.InnerXml != string.Empty || item.Attributes != null)
                {
                    target = item.Attributes["Target"] != null ?
                             item.Attributes["Target"].Value : "";
                    if (sessionCntxt.UserLanguagePref.Equals("F"))
                    {
                        innerText = item.Attributes["Text"] != null ?
                                item.Attributes["Text"].Value : "";
                    }
                    else {
                        innerText = item.Attributes["En_Text"] != null ?
                              item.Attributes["En_Text"].Value : "";
                    }
                    unorderedList.TagName = "li";
                    LinkButton linkButton = new LinkButton();
                    // The ID comes from the trimmed label, while CommandName keeps the target that
                    // LinkButton_Click reads back from the sender.
                    linkButton.ID = "lnkBtn" + getMenuName(innerText.Trim(), ref menuItemCount);
                    linkButton.CommandName = target;
                    // Spaces become non-breaking so a multi-word label stays on one line.
                    linkButton.Text = innerText.Replace(" ", "&nbsp;");
                    // Clicking a menu entry does not run the page's validators.
                    linkButton.CausesValidation = false;
                    // Only the top-level entry whose label matches lblMenuWebProc,
                    // case-insensitively, gets the status styling, and only for an internal user
                    // in office "61".
                    if (UtilSettings.SessionContext != null && StringUtil.equalsIgnoreCase(innerText, Resources.Text.lblMenuWebProc) &&
                         sessionCntxt.IsInternal && sessionCntxt.OfficeId == "61")
                    {
                        var dto = GenServiceLayer.service.GenServiceFactory.getMcsWebNotificationService().getMcsWebNotificationDto(sessionCntxt.OfficeId);
                        int count = 0;
                        bool webExist = false;
                        // Searches web-processing records with status "PEN" for the office; only
                        // whether the first result table has any rows is used.
                        if (PermitServiceLayer.Service.odowServiceLocator.getWebProcessingService()
                            .searchWebInformation(System.Web.UI.WebControls.SortDirection.Ascending,
                            "Account_NBR", ODOWSettings.BlockSize, 1, -1, -1, string.Empty, -1, "PEN", DateTime.MinValue, DateTime.MinValue,
                            -1, ref count, sessionCntxt.OfficeId, string.Empty).Tables[0].Rows.Count > 0)
                        {
                            webExist = true;
                        }

                        // Three outcomes: pending records with the notification flag set to YES
                        // gives the blinking class, pending records without the flag give
                        // AODA_WEB, and no pending records give the plain class.
                        if (dto != null && dto.NotifyF == Constants.YES && webExist)
                        {
                            linkButton.CssClass = "cssPagerPageLabel blink_me_AODA";
                        }
                        else if (webExist)
                        {

                            linkButton.CssClass = "cssPagerPageLabel AODA_WEB";

                        }
                        else {

                            linkButton.CssClass = "cssPagerPageLabel";
                        }
                    }
                    else
                    {

                        linkButton.CssClass = "cssPagerPageLabel";

                    }
                    // The buttons are created in code, so their Click events fire on postback only
                    // if the menu is rebuilt with the same IDs before events are processed.
                    linkButton.Click += new EventHandler(LinkButton_Click);
                    unorderedList.Controls.Add(linkButton);
                    // Nested nodes become a ul inside this li, built recursively by appendChild.
                    if (item.ChildNodes.Count > 0)
                    {
                        appendChild(unorderedList, item.ChildNodes, ref menuItemCount);
                    }
                    tblCell.Controls.Add(unorderedList);
                    tblRow.Cells.Add(tblCell);
                    tblCell.VAlign = "top";
                }
            }
            // All cells go into a single row, so the top-level entries sit side by side.
            tblOuter.Rows.Add(tblRow);
            tblOuter.CellPadding = 15;
            // Each call adds another table to this control.
            Controls.Add(tblOuter);
            tblOuter.Style.Add(System.Web.UI.HtmlTextWriterStyle.VerticalAlign, "top");
        }
        //this method is used(frequently called) to make poly structure of menu.
        //one parent can be the child of another parent, another parent can be child of previous parent 
        //and another parent can be the child of last parent and so on 
        private void appendChild(HtmlControl parentControl, XmlNodeList childNodes, ref Dictionary<string, int> menuItemCount)
        {
            // One ul holds every child at this level. It is attached to the parent after the loop,
            // so it is added even when every child is skipped.
            HtmlGenericControl ulChildInner = new HtmlGenericControl();
            ulChildInner.TagName = "ul";
            SessionContext sessionCntxt = UtilSettings.SessionContext;
            foreach (XmlNode item in childNodes)
            {
                string innerText = string.Empty;
                string target = string.Empty;
                HtmlGenericControl unorderedList = new HtmlGenericControl();
                if (item.InnerXml != string.Empty || item.Attributes != null)
                {
                    target = item.Attributes["Target"] != null ?
                             item.Attributes["Target"].Value : "";
                    if (sessionCntxt.UserLanguagePref.Equals("F"))
                    {
                        innerText = item.Attributes["Text"] != null ?
                                item.Attributes["Text"].Value : "";
                    }
                    else {
                        innerText = item.Attributes["En_Text"] != null ?
                               item.Attributes["En_Text"].Value : "";
                    }
                    unorderedList.TagName = "li";
                    LinkButton linkButton = new LinkButton();
                    linkButton.ID = "lnkBtn" + getMenuName(innerText.Trim(), ref menuItemCount);
                    linkButton.CommandName = target;
                    linkButton.Text = innerText.Replace(" ", "&nbsp;");
                    linkButton.CausesValidation = false;
                    // Child entries always get the plain class and never the status styling used
                    // at the top level.
                    linkButton.CssClass = "cssPagerPageLabel";
                    linkButton.Click += new EventHandler(LinkButton_Click);
                    unorderedList.Controls.Add(linkButton);
                    if (item.ChildNodes.Count > 0)
                    {
                        // The recursion goes as deep as the XML nesting.
                        appendChild(unorderedList, item.ChildNodes, ref menuItemCount);
                    }
                    ulChildInner.Controls.Add(unorderedList);
                }
            }
            parentControl.Controls.Add(ulChildInner);
        }
        //this method is used to make up the id on LinkButton
        private string getMenuName(string menuId, ref Dictionary<string, int> menuItemCount)
        {
            // Spaces become underscores and apostrophes are dropped, but the counter is keyed by
            // the unsanitized label. For example, three entries labelled "My Reports" get the IDs
            // "My_Reports", "My_Reports1" and "My_Reports2".
            string buttonId = menuId.Replace(' ', '_').Replace("'", string.Empty);
            int menuItemCountVal = 0;
            if (menuItemCount.ContainsKey(menuId))
            {
                menuItemCountVal = menuItemCount[menuId];
            }
            if (menuItemCountVal > 0)
            {
                // The post-increment appends the current count and stores the next one: with 1
                // stored, the ID gets "1" and 2 is saved.
                buttonId = buttonId + (menuItemCountVal++).ToString();
                menuItemCount[menuId] = menuItemCountVal;
            }
            else
            {
                // On the first occurrence the ID gets no suffix and the count starts at 1, so the
                // next repeat gets suffix 1.
                menuItemCountVal++;
                menuItemCount.Add(menuId, menuItemCountVal);
            }
            return buttonId;
        }
        private LinkButton GetLinkButton(string text, string id, string target)
        {
            // Sets only the text, ID and target; the CssClass and CausesValidation values used by
            // the menu builders are not set here.
            LinkButton linkButton = new LinkButton()
            {
                Text = text,
                ID = id,
                CommandName = target
            };
            linkButton.Click += new EventHandler(LinkButton_Click);
            return linkButton;
        }

        protected void LinkButton_Click(object sender, EventArgs e)
        {
            // CommandName carries the target that was copied from the node's Target attribute when
            // the menu was built.
            string target = ((LinkButton)sender).CommandName;
            if (StringUtil.isNotBlank(target))
            {
                // A target beginning with "~" is opened through a startup script built from the
                // permit base URL. Any other non-blank target is passed to redirectToPage instead.
                if (target != null && target.Trim() != string.Empty && target.Substring(0, 1) == "~")
                {
                    String url = "";
                    // The "~" (and the "/" after it) is removed after the encrypted redirect URL is
                    // built, so the path is appended to the permit base URL, which ends in "/".
                    var urlString = IRPConstants.myFunction(ODOWSettings.PermitUrl + GenServiceLayer.Util.PageControllerForPermit.
                                                       redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted(target), true, true,true).Replace("~", string.Empty).TrimStart('/'), url, "Inquiry");
                    // ScriptManager ignores a second registration with the same type and key, so
                    // each of these scripts is emitted at most once per response.
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "PopupScript", urlString, true);

                    // applyStyle runs once the document is ready, to style the page after the
                    // popup script is registered.
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForCSS", "$(document).ready(function () {applyStyle();});", true);

                    // French-language sessions also get applyStyleForFrench, in addition to the
                    // general style script.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.UserLanguagePref, Constants.LanguagePreferences.FRENCH)) {
                        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "NewScriptForFrenchCSS", "$(document).ready(function () {applyStyleForFrench();});", true);
                    }
                }
                else
                {
                    // The target is encrypted with getCelticEncrypted here as well, but the first
                    // two flags are false, whereas the popup branch passes true for all three.
                    GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted(target), false, false,true);
                }
            }
        }
    }
}
