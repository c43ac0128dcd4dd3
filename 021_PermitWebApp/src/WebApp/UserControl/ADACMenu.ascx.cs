/*
 * Builds a nested menu of link buttons from an XML file and handles their clicks by redirecting or
 * writing pop-up script. Page_Init loads the XML and hands the root's child nodes to
 * CreateADACompliantMenu. TrimAdaMenu lays each top-level item out as a cell in one table row, and
 * appendChild nests deeper items as recursive lists. Items are kept only when Authenticator allows
 * their Target for the current application's actions. Each button carries its target and pop-out
 * URL in CommandName, which LinkButton_Click splits to choose a session update, an access check
 * and a destination.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using PermitServiceLayer.Util;
using System.Xml;


namespace WebApp.UserControl
{
	public class ADACMenu : System.Web.UI.UserControl
	{
		private string sourceXMLFile = "";
		/// <summary>
		/// Set through the isADACompliant property. It is separate from the session flag checked in
		/// Page_Init, and both must be true for any menu to be built.
		/// </summary>
		private bool isADAcompliant = false;
		private string applicationLevel = "";

		#region Web Form Designer generated code
		/// <summary>
		/// Controls are rebuilt on every request, so a postback finds the same buttons with the
		/// same IDs and can raise their Click. SourceXMLFile must already hold a virtual path that
		/// Server.MapPath can resolve, and the reader is closed in finally even when Load throws.
		/// </summary>
		protected void Page_Init(System.Object sender, System.EventArgs e)
		{
			if (GenUtil.Util.OO.ODOWSettings.SessionContext.IsADACompliant)
			{
				XmlTextReader Reader = new XmlTextReader(Server.MapPath(this.SourceXMLFile));
				Reader.WhitespaceHandling = WhitespaceHandling.None;
				XmlDocument myXmlDocument = new XmlDocument();
				try
				{
					myXmlDocument.Load(Reader);
				}
				finally
				{
					Reader.Close();
				}
				myXmlDocument.LoadXml(myXmlDocument.InnerXml);
				XmlNodeList tmpNodeList;
				tmpNodeList = myXmlDocument.DocumentElement.ChildNodes;
				this.CreateADACompliantMenu(tmpNodeList);
			}
		}

		public string SourceXMLFile
		{
			get { return sourceXMLFile; }
			set { sourceXMLFile = value; }
		}

		public bool isADACompliant
		{
			get { return isADAcompliant; }
			set { isADAcompliant = value; }
		}

		public string ApplicationLevel
		{
			get { return applicationLevel; }
			set { applicationLevel = value; }
		}
		#endregion

		/// <summary>
		/// A single counter dictionary is created for each build and passed through the whole tree,
		/// so button IDs stay unique across every menu level.
		/// </summary>
		public void CreateADACompliantMenu(XmlNodeList nodeList)
		{
			if (isADAcompliant)
			{
				Dictionary<string, int> menuItemCount = new Dictionary<string, int>();
				if (nodeList != null)
				{
					TrimAdaMenu(nodeList, menuItemCount);

				}
			}
		}

		/// <summary>
		/// The roles dictionary is fetched once, for the code that ApplicationLevel maps to, and
		/// reused for every item and sub-item.
		/// </summary>
		private void TrimAdaMenu(XmlNodeList nodeList, Dictionary<string, int> menuItemCount)
		{
			Dictionary<string, string> AllActionRoles = Authenticator.GiveAllActions(getApplicationCodeByLevel(applicationLevel));
			HtmlTable table = new HtmlTable();
			HtmlTableRow tr = new HtmlTableRow();
			for (int i = 0; i <= nodeList.Count - 1; i++)
			{
				XmlNode node = nodeList[i];
				string PopOutImageUrl = "", TextValue = "", Target = "";

				// Skips only nodes that have both empty inner XML and no attribute collection; any
				// other node is read as a menu item.
				if (!(node.InnerXml == "" && node.Attributes == null))
				{
					PopOutImageUrl = node.Attributes["PopOutImageUrl"] == null ? "" : node.Attributes["PopOutImageUrl"].Value;
					TextValue = node.Attributes["TextValue"] == null ? "" : node.Attributes["TextValue"].Value;
					Target = node.Attributes["Target"] == null ? "" : node.Attributes["Target"].Value;
					// When no PopOutImageUrl is given but a Target is, the URL is derived from the
					// encrypted target, so LinkButton_Click still gets a non-empty second part.
					if (PopOutImageUrl == null || PopOutImageUrl == "")
					{
						if (Target != "")
						{
							PopOutImageUrl = PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(Target), true, true, true);
						}
					}
					// Denied items are dropped together with all their children, because the
					// recursion below only runs for allowed items.
					if (Authenticator.CanClientAccess(Target, AllActionRoles))
					{
						HtmlTableCell td = new HtmlTableCell();
						HtmlGenericControl li = new HtmlGenericControl();
						li.TagName = "li";
						LinkButton linkBtn = new LinkButton();
						// IDs come from the display text, so they stay the same across requests
						// only while the XML keeps the same order.
						linkBtn.ID = "lnkBtn" + getMenuName(TextValue, ref menuItemCount);
						// Packs both values with '^' so LinkButton_Click can split them back at
						// index 0 and index 1.
						linkBtn.CommandName = Target + "^" + PopOutImageUrl;
						// Spaces become &nbsp; so a label does not wrap. This also changes the
						// Text that LinkButton_Click compares.
						linkBtn.Text = TextValue.Replace(" ", "&nbsp;");
						linkBtn.CausesValidation = false;
						linkBtn.CssClass = "cssPagerPageLabel";
						linkBtn.Click += new EventHandler(LinkButton_Click);
						li.Controls.Add(linkBtn);

						if (node.ChildNodes.Count > 0)
						{
							appendChild(li, node.ChildNodes, ref menuItemCount, AllActionRoles);
						}
						td.Controls.Add(li);
						tr.Cells.Add(td);
						td.VAlign = "top";
					}
				}
			}

			table.Rows.Add(tr);
			this.Controls.Add(table);
			table.Style.Add(HtmlTextWriterStyle.VerticalAlign, "top");
		}

		/// <summary>
		/// Any level other than the four listed returns an empty code.
		/// </summary>
		private string getApplicationCodeByLevel(string applicationLevel)
		{
			string code = "";
			switch (applicationLevel)
			{
				case "Enterprise":
					code = "EntOutter";
					break;
				case "IRP":
					code = "IrpOutter";
					break;
				case "IFTA":
					code = "IftaOutter";
					break;
				case "Permit":
					code = "ODOWOutter";
					break;

			}
			return code;
		}

		/// <summary>
		/// Builds one ul per call, adds an li for each allowed child, recurses into that child's
		/// own children, and then adds the ul to the parent even when it holds no items.
		/// </summary>
		private void appendChild(HtmlControl parentControl, XmlNodeList childNodes, ref Dictionary<string, int> menuItemCount, Dictionary<string, string> AllActionRoles)
		{

			HtmlGenericControl hlist = new HtmlGenericControl();
			hlist.TagName = "ul";

			foreach (XmlNode node in childNodes)
			{
				if (!(node.InnerXml == "" && node.Attributes == null))
				{
					string PopOutImageUrl = node.Attributes["PopOutImageUrl"] == null ? "" : node.Attributes["PopOutImageUrl"].Value;
					string TextValue = node.Attributes["TextValue"] == null ? "" : node.Attributes["TextValue"].Value;
					string Target = node.Attributes["Target"] == null ? "" : node.Attributes["Target"].Value;
					if (PopOutImageUrl == null || PopOutImageUrl == "")
					{
						if (Target != "")
						{
							PopOutImageUrl = PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(Target), true, true, true);
						}
					}
					if (Authenticator.CanClientAccess(Target, AllActionRoles))
					{
						HtmlGenericControl li = new HtmlGenericControl();
						li.TagName = "li";

						LinkButton linkBtn = new LinkButton();
						linkBtn.ID = "lnkBtn" + getMenuName(TextValue, ref menuItemCount);
						linkBtn.CommandName = Target + "^" + PopOutImageUrl;
						linkBtn.Text = TextValue.Replace(" ", "&nbsp;");
						linkBtn.CssClass = "cssPagerPageLabel";
						linkBtn.Click += new EventHandler(LinkButton_Click);
						li.Controls.Add(linkBtn);

						if (node.ChildNodes.Count > 0)
						{
							appendChild(li, node.ChildNodes, ref menuItemCount, AllActionRoles);
						}
						hlist.Controls.Add(li);
					}
				}
			}

			parentControl.Controls.Add(hlist);
		}

		/// <summary>
		/// Keys on the raw text and replaces spaces with underscores. Example: the first "Home
		/// Page" gives "Home_Page" and stores 1. The next gives "Home_Page1" and stores 2, and a
		/// third gives "Home_Page2".
		/// </summary>
		private string getMenuName(string menuId, ref Dictionary<string, int> menuItemCount)
		{
			string nodeName = menuId.Replace(' ', '_');
			int counter = 0;

			if (menuItemCount.ContainsKey(menuId))
			{
				counter = menuItemCount[menuId];
			}
			if (counter > 0)
			{
				nodeName = nodeName + counter++;
				menuItemCount[menuId] = counter;
			}
			else
			{
				counter++;
				menuItemCount.Add(menuId, counter);
			}

			return nodeName;
		}

		private LinkButton GetLinkButton(string text, string id, string target)
		{
			LinkButton linkBtn = new LinkButton() { Text = text, ID = id, CommandName = target };
			linkBtn.Click += new EventHandler(LinkButton_Click);
			return linkBtn;
		}
		/// <summary>
		/// Response.Redirect(string) ends the request, so no statement after a redirect runs. The
		/// returns that follow Response.Write stop the fall-through to the redirects at the end.
		/// </summary>
		protected void LinkButton_Click(System.Object sender, System.EventArgs e)
		{
			LinkButton lnkBtn = (LinkButton)sender;
			string pageUrl = lnkBtn.CommandName.Split('^')[0];
			string externalUrl = lnkBtn.CommandName.Split('^')[1];
			string tempURL = externalUrl;
			string[] userType = pageUrl.Split('~');
			// With an empty pop-out URL the click does nothing.
			if (externalUrl.Length > 0)
			{
				if (pageUrl.Length > 0)
				{
					// Targets not starting with "~" set the main session's CurrentAction. Targets
					// starting with "~" set the child session's instead and always end by writing
					// script.
					if ((pageUrl.Substring(0, 1) != "~"))
					{

						if (pageUrl == "ODOW")
						{
							externalUrl = "http://fee.example/CCVIEW/login.aspx?uId=<USER_ID>&pId=<PASSWORD>";
						}

						GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction = pageUrl;
						if (GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction != "SelectClientID")
						{
							Roles.GetRolesForUser();
							int can = GenUtil.Util.OO.ODOWSettings.SessionContext.getCan();
							EntClientDto tmpEntCustomerDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);

							// Sends an external user to the contact page when their client, looked
							// up by a non-zero can, does not have status "A".
							if (can != 0 && !Authenticator.IsInternal() && tmpEntCustomerDto != null && tmpEntCustomerDto.getClientStatus() != "A")
							{
								GenUtil.Util.OO.ODOWSettings.Status = "You are not authorized to view this website Please call Example Transport Office at (555) 010-0199 Monday through Friday 8:00 a.m. until 4:30 p.m";
								HttpContext.Current.Response.Redirect("~/ContactMCS.aspx?FromPage=" + GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
							}
						}
					}
					else
					{
						// In this branch the status check still reads the main session's
						// CurrentAction, not the child one just set.
						string rootUrl = GenUtil.Util.OO.ODOWConstants.GiveRootAppPath();
						GenUtil.Util.OO.ODOWSettings.ChildSessionContext.CurrentAction = pageUrl;
						if (GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction != "SelectClientID")
						{
							Roles.GetRolesForUser();
							int can = GenUtil.Util.OO.ODOWSettings.SessionContext.getCan();
							EntClientDto tmpEntCustomerDto = PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);

							if (can != 0 && !Authenticator.IsInternal() && tmpEntCustomerDto != null && tmpEntCustomerDto.getClientStatus() != "A")
							{
								GenUtil.Util.OO.ODOWSettings.Status = "You are not authorized to view this website Please call Example Transport Office at (555) 010-0199 Monday through Friday 8:00 a.m. until 4:30 p.m";
								HttpContext.Current.Response.Redirect("~/ContactMCS.aspx?FromPage=" + GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW);
							}
						}
						if (pageUrl == "~ODOW")
						{
							rootUrl = "";
							externalUrl = "http://permitdev.example:81/CVIEW/login.aspx?uId=<USER_ID>&pId=<PASSWORD>";
						}
						// Checks the original pop-out URL, not the possibly replaced externalUrl.
						// Without "ENTERPRISE", the script opens the page named by the text after
						// the first '~', userType[1]. With it, window.open uses rootUrl +
						// externalUrl.
						if (!tempURL.ToUpper().Contains("ENTERPRISE"))
						{
							string appRootUrl = GenUtil.Util.Constants.GiveRootAppPath();
							string doExp = "";
							string script = GenUtil.IRPConstants.myFunction(appRootUrl + PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted(userType[1]), true, true, true), doExp, "Inquiry");
							Response.Write("<script language='javascript' type='text/javascript'>" + script + "</script>");
							return;
						}
						else
							Response.Write("<script language='javascript' type='text/javascript'>window.open('" + rootUrl + externalUrl + "','','height=630,width=865,scrollbars=yes,status=yes,left=100,top=20, toolbar=no,menubar=no,location=center,resizable=yes');</script>");
						return;
					}
				}
				// Clears the can before moving on and passes the encrypted ESCROW code,
				// URL-encoded, as the FromMenu value.
				if (GenUtil.Util.OO.ODOWSettings.SessionContext.CurrentAction == "SelectClientID")
				{
					GenUtil.Util.OO.ODOWSettings.SessionContext.setCan(0);

					Response.Redirect(externalUrl + "?FromMenu=" + HttpUtility.UrlEncode(ServiceUtil.getCelticEncrypted(GenUtil.Util.OO.ODOWConstants.AppTypeCode.ESCROW)));
				}
				if (pageUrl.Length == 0)
				{
					// These labels contain no spaces, so the &nbsp; replacement does not affect
					// the match.
					if (lnkBtn.Text == "IRP" || lnkBtn.Text == "IFTA" || lnkBtn.Text == "Permit")
					{
						int permitAccNo = GenUtil.Util.OO.ODOWSettings.SessionContext.getPermitAccountNo();
						string[] rolesType = System.Web.Security.Roles.GetRolesForUser();
						// Only the first role returned is checked. A processing agent with no
						// permit account, or any correspondence agent, is sent back to the
						// enterprise default page with a message.
						if (rolesType[0] == GenUtil.Util.CustomRoles.ProcessingAgent && permitAccNo == 0)
						{
							GenUtil.Util.OO.ODOWSettings.SessionContext.IrpMessage = "Please select your carrier's Account No. using \"Select Account\" menu option.";
							Response.Redirect("~/Enterprise/Default.aspx");
							return;
						}
						if (rolesType[0] == GenUtil.Util.CustomRoles.CorrespondAgent)
						{
							GenUtil.Util.OO.ODOWSettings.SessionContext.IrpMessage = "Do not have sufficient access rights.";
							Response.Redirect("~/Enterprise/Default.aspx");
							return;
						}
						Response.Redirect(externalUrl);
						return;
					}
				}
				Response.Redirect(externalUrl);
			}
		}
	}
}
