/*
 * Base page for pop-up windows that hooks PreInit, Load and LoadComplete in its constructor.
 * PreInit requires a login, applies the user's theme and sets the thread cultures. Load first
 * checks that the page appears in the session's permit menu or in a fixed pop-up list, then emits
 * the timeout script pointing at a timeout page, re-checks authentication, and registers the style
 * script and the optional "<%" scan. LoadComplete scans validators and walks the control tree for
 * access keys, tooltips, text box styling, date hints and, on first requests only, initial focus.
 * Each denial calls Response.Redirect to UtilSettings.TimeOutUrl with an encrypted Action
 * parameter.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Threading;
using System.Drawing;
using System.Web.UI.WebControls;
using System.Globalization;

using GenDataLayer.Dao;
using AjaxControlToolkit;

namespace GenUtil.Util
{
	public class McsPageForPopUps : System.Web.UI.Page
	{
		/// <summary>
		/// Raised once the first focusable control is recorded. It starts false on each request
		/// because each request gets a new page object.
		/// </summary>
		private bool focusIsSet;
		public McsPageForPopUps()
		{
			Load += new System.EventHandler(McsPage_Load);
			LoadComplete += new System.EventHandler(McsPage_Load_Complete);
			PreInit += new System.EventHandler(McsPage_PreInit);
		}

		protected void setPageTitle(string title)
		{
            Page.Title = title + " - PRIO - Permitting and Registration for IRP and Oversize/Overweight";
		}

		private void McsPage_Load(Object sender, EventArgs e)
		{
			//modified for MCS-6314
			string currentPageName = GetCurrentPageName();
			// Response.Redirect with one argument ends the response, so a page that is not allowed
			// never reaches the timeout script or any later step.
			if (!CheckGeneralAccessPages(currentPageName))
			{

				// The encrypted token is URL-encoded so it arrives as a single query-string value.
				string absolutePagePathNoAccess = UtilSettings.TimeOutUrl + "?Action=" +
											   HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("P"));
				Response.Redirect(absolutePagePathNoAccess);
			}

			testForTimeout();

			if (!User.Identity.IsAuthenticated)
			{
				string absolutePagePathAccessDenied = UtilSettings.TimeOutUrl + "?Action=" +
													   HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("P"));
				Response.Redirect(absolutePagePathAccessDenied);
			}
			//For Client Display
			if (!StringUtil.equalsIgnoreCaseOr(this.Page.GetType().Name, "client_addresssuggestions_aspx"))
			{
				ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(),
					"ApplyStyleScript", "applyStyle();", true);
			}
			if (StringUtil.equalsIgnoreCase(IrpSettings.CheckForXss, "Y"))
			{
				setControlsOnLoad(Controls);
			}
		}

		/// <summary>
		/// A CustomValidator counts as an error only if one of its "&lt;/li&gt;"-separated items
		/// lacks the [W] marker; any other failed validator counts outright.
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
						hasError = true;
					}

				}
			}

			setTextBoxSkinId(Controls);
		}


		/// <summary>
		/// Both DataList and GridView subtrees are skipped, so controls inside them keep their own
		/// access keys, tooltips and styles. Every matched button caption has its tooltip replaced
		/// from resources, and text boxes are styled whatever their SkinID.
		/// </summary>
		private void setTextBoxSkinId(System.Web.UI.ControlCollection controls)
		{
			foreach (System.Web.UI.Control control in controls)
			{
				if ((!(control is System.Web.UI.WebControls.DataList)) && (!(control is System.Web.UI.WebControls.GridView)))
				{
					if (control is System.Web.UI.WebControls.Button)
					{
						System.Web.UI.WebControls.Button btn = control as System.Web.UI.WebControls.Button;
						if (btn.Text == "Proceed" || btn.Text == "Procéder")
						{
							btn.AccessKey = "P";
							btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnProceedTooltip);
						}
						else if (btn.Text == "Refresh" || btn.Text == "Actualiser")
						{
							btn.AccessKey = "R";
							btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnRefreshTooltip);
						}
						else if (btn.Text == "Quit" || btn.Text == "Quitter")
						{
							btn.AccessKey = "Q";
							btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnQuitTooltip);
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
							btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnBackTooltip);
						}
						else if (btn.Text == "Done" || btn.Text == "Terminé")
						{
							btn.AccessKey = "N";
							btn.ToolTip = AppUtil.getResource(AppUtil.ResourceKeys.btnDoneTooltip);
						}
					}
					setTextBoxSkinId(control.Controls);
					if (control is System.Web.UI.WebControls.TextBox)
					{
						System.Web.UI.WebControls.TextBox txtBox = control as System.Web.UI.WebControls.TextBox;
						if (txtBox != null)
						{
							// Read-only boxes turn grey (224,224,224) with a groove border;
							// editable ones turn white with a solid border.
							if (txtBox.ReadOnly)
							{
								txtBox.BackColor = Color.FromArgb(224, 224, 224);//lightgrey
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
						// The target is looked up only in the extender's parent; when it isn't
						// found, nothing changes.
						TextBox textBox = calendar.Parent.FindControl(calendar.TargetControlID) as TextBox;

						if (textBox != null)
						{
							if (StringUtil.equalsIgnoreCase(UtilSettings.SessionContext.getUserLanguagePref(), Constants.LanguagePreferences.FRENCH))
							{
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

							// A read-only target disables the calendar. An editable one is
							// restyled white and solid, and the calendar's Enabled state stays as
							// the language branch left it.
							if (textBox.ReadOnly)
							{
								calendar.Enabled = false;
							}
							else if (!textBox.ReadOnly)
							{
								textBox.BackColor = Color.White;
								textBox.BorderStyle = BorderStyle.Solid;
							}
						}
					}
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
					// Initial focus is chosen only on the first request, so a postback does not
					// move the cursor.
					if (!IsPostBack) { setFocus(control); }
				}
			}
		}

		/// <summary>
		/// Throws on the first text box whose text contains "&lt;%" once spaces are removed; "&lt;
		/// %= x %&gt;" becomes "&lt;%=x%&gt;" and is rejected. Text box children and DataList
		/// contents are not scanned.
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
		/// For a qualifying text box, Focus() asks ASP.NET to focus it in the browser. A qualifying
		/// text box, enabled visible drop-down list or check box then has its ClientID written to
		/// the master page's uxFocusField and focusIsSet raised, so the page must have a master
		/// page.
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
					txtBox.Focus();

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

				if (focus != null)
				{
					focus.Text = control.ClientID;
					focusIsSet = true;
				}
			}
		}

		protected void McsPage_PreInit(Object sender, EventArgs e)
		{
			SessionContext ssnCont = UtilSettings.SessionContext;

			// The denial URL uses the same encrypted Action value as the checks in Load.
			// Response.Redirect ends the response when the check fails.
			string absolutePagePathAccessDenied = UtilSettings.TimeOutUrl + "?Action=" +
												  HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("P"));
			if (!User.Identity.IsAuthenticated || ssnCont.UserId == null)
			{
				Response.Redirect(absolutePagePathAccessDenied);
			}

			// Theme must be set here because ASP.NET rejects Theme changes after PreInit. Only
			// "Bluetheme" and "AODATheme" change it.
			if (ssnCont != null && ssnCont.UserThemePref != null && StringUtil.isNotBlank(ssnCont.UserThemePref))
			{

				if (StringUtil.equalsIgnoreCaseOr(ssnCont.UserThemePref, "Bluetheme"))
					Theme = ssnCont.UserThemePref;

				if (StringUtil.equalsIgnoreCaseOr(ssnCont.UserThemePref, "AODATheme"))
					Theme = "AODA";
			}

			//--- Always use CultureInfo category to format dates as English
			Thread.CurrentThread.CurrentCulture = new CultureInfo("en");
			// The UI culture follows the user for resource lookups, while dates and numbers stay
			// English.
			Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(ssnCont.getUserCulture());
		}

		/// <summary>
		/// Returns the application-relative path of the current page.
		/// </summary>
		/// <returns>Current page path</returns>
		public string GetCurrentPageName()
		{
			// For example, a request for /App/WIP/AppSummary.aspx in application /App yields
			// "~/WIP/AppSummary.aspx".
			return Request.AppRelativeCurrentExecutionFilePath;
		}
		/// <summary>
		/// MCS-161-MC > Checks the page against the permission allowed pages held in the Session context
		/// </summary>
		/// <param name="pageName">Current Page Name</param>
		/// <returns>if permission or not -- boolean type</returns>
		private bool CheckGeneralAccessPages(string pageName)
		{
			string strPageNames = string.Empty;
			string strTempPageName = string.Empty;
			bool pageAllowedFlag = true;
			try
			{

				// The name is HTML-encoded and upper-cased, and the menu is upper-cased too, so
				// the menu test is a substring match that ignores case: "~/WIP/APPSUMMARY.ASPX"
				// passes if that text appears anywhere in PermitMenu.
				pageName = System.Web.HttpUtility.HtmlEncode(pageName).ToUpper();
				SessionContext sessionContext = UtilSettings.SessionContext;
				//JIRA : MCS 1005&PRIO-936 : The Session for pop up is invalidating after coming from view edit plate WIP page.
				if (null == sessionContext.PermitMenu)
				{
					// A session with no permit menu denies every pop-up, including those in the
					// fixed list.
					pageAllowedFlag = false;
				}
				else if (pageName != null && !sessionContext.PermitMenu.ToUpper().Contains(pageName) && !pagesAllowedForPopup(sessionContext.Role, pageName))
				{
					pageAllowedFlag = false;
				}
			}
			catch (Exception) { throw; }
			return pageAllowedFlag;
		}
		/// <summary>
		/// MCS-6250:Functionality to allow permit clerks to view address suggestions
		/// </summary>
		/// <param name="roleName">Logged In sessions role</param>
		/// <param name="pageName">current page name</param>
		/// <returns>flag of true/false</returns>
		private bool pagesAllowedForPopup(string roleName, string pageName)
		{
			bool pageAllowedFlag = false;
			if (StringUtil.equalsIgnoreCaseOr(pageName))
				pageAllowedFlag = true;
			// Pages in this list are allowed even when absent from the permit menu. The name
			// arrives here HTML-encoded and upper-cased from CheckGeneralAccessPages.
			if (StringUtil.equalsIgnoreCaseOr(pageName, "~/Inquires/BatchProcessInquiry.aspx",
                                              "~/Comment/CommentHistoryInquiry.aspx",
                                              "~/Payment/CashDrawerTransReport.aspx",
                                              "~/HandCalculator/HandCalcInput.aspx",
											  "~/LoadDimension/BridgeFormula.aspx",
											  "~/WIP/AppSummary.aspx",
                                              "~/BatchProcesses/BatchProcessInquiry.aspx",
											  "~/Client/AddressSuggestions.aspx",
											  "~/Transaction Tracking/TransLogView.aspx",
                                              "~/Payment/CreditCardPOSPAD.aspx"))
			{
				pageAllowedFlag = true;
			}
			return pageAllowedFlag;
		}
		/// <summary>
		/// Test if is not timeout
		/// </summary>

		private void testForTimeout()
		{
			// The login URL comes from EntPath with every "Enterprise.aspx" replaced by
			// "TimeOut.aspx", plus the URL-encoded Action token; "~/Enterprise.aspx" becomes
			// "~/TimeOut.aspx?Action=" followed by the token. The warning value is -1 with no
			// session, 0 when TimeOutWarn is empty, and otherwise Convert.ToInt32 of TimeOutWarn,
			// which throws on non-numeric text.
			SessionContext ssnCont = UtilSettings.SessionContext;
			string timUrl = "";
			string curUrl = System.Web.HttpContext.Current.Request.RawUrl;
			timUrl = UtilSettings.EntPath.Replace("Enterprise.aspx", "TimeOut.aspx");
			timUrl = timUrl + "?Action=" + HttpUtility.UrlEncode(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("P"));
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

			// When no client script block keyed WarnTimeOut is registered, both the variables
			// block and the resetSessionTime call are added.
			if (!ClientScript.IsClientScriptBlockRegistered("WarnTimeOut"))
			{
				ClientScript.RegisterStartupScript(typeof(System.Web.UI.Page), " ", script);
				ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "NewScriptForWarnTimeOutinPopup", "resetSessionTime();", true);
			}


		}
	}
}
