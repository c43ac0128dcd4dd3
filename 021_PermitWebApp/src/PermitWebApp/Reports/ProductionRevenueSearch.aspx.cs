/*
 * Drives a search page that builds a production or revenue report for a chosen date range and
 * opens the finished file in a popup. On the first request, Page_Load fills each filter list from
 * code tables and service lookups. Picking a work group reloads the user list with that role's
 * active users. When Proceed is clicked, CustomValidator_ServerValidate has already checked the
 * dates and email, and ProceedBtn_Click asks PermitReport for a summary or detail file. The file's
 * path goes into the session context, and a popup script is registered. SetValidateMessage is the
 * one place where errors and information messages reach the page.
 */
using System;
using GenUtil;
using GenUtil.Util;
using PermitServiceLayer.Util;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto;
using AjaxControlToolkit;
using System.Web.UI;
using System.IO;
using System.Linq;
using System.Text;
using GenUtil.Permit.Dto;
using GenUtil.Util.OO;
using Resources;

namespace PermitWebApp.Reports
{
    public partial class ProductionRevenueSearch : McsPage
    {
        #region Public Methods & Events

        /// <summary>
        /// The filter lists are loaded only on the first GET, so postbacks keep the user's choices.
        /// The script-manager step runs on every request because the postback-control registration
        /// does not carry over between requests.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(this.Page);
            if (!Page.IsPostBack)
            {
                SessionContext sc = UtilSettings.SessionContext;

                HelpUtil.setHelpLink(btnHelp, sc, "ProductionRevenueSearch");

                base.setPageTitle(Text.ttlProductionRevenueSearch);

                loadElectDelChannel();
                loadReportType();
                loadTrasactionType();
                bindPermitCategoryDdl();
                loadOfficeId();
                loadWorkGroups();
            }

            // When CSV or Excel is selected, this makes ProceedBtn do a full postback instead of
            // an asynchronous partial one. If no ToolkitScriptManager is found on the master page,
            // the button is left as it is.
            ToolkitScriptManager ScriptManager1 = this.Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager;
            if (ScriptManager1 != null)
            {
                if (ddlElecDelType.SelectedValue == "C" || ddlElecDelType.SelectedValue == "X")
                {
                    ScriptManager1.RegisterPostBackControl(ProceedBtn);
                }
            }
        }

        /// <summary>
        /// Each item shows the role name and uses the role id as its value. A blank first item lets
        /// the user leave the work group unset, and ddlPrWorkGroup_SelectedChanged treats that
        /// blank as "clear users".
        /// </summary>
        private void loadWorkGroups()
        {
            List<MvRoleDto> dtos = GenServiceLayer.service.GenServiceFactory.getMvRoleService().getMvRoleDtoListForInquiry(string.Empty, string.Empty);
            ddlPrWorkGroup.Items.Clear();
            ddlPrWorkGroup.Items.Add(string.Empty);
            foreach (MvRoleDto dto in dtos)
            {
                ddlPrWorkGroup.Items.Add(new ListItem(dto.RoleName, dto.RoleId.ToString()));
            }

            ddlPrWorkGroup.DataBind();
        }

        /// <summary>
        /// This rebuilds lstPrUser from the active users of the selected roles, or empties it when
        /// the blank work group is chosen.
        /// </summary>
        protected void ddlPrWorkGroup_SelectedChanged(object sender, EventArgs e)
        {
            List<string> lstUserId = new List<string>();
            StringBuilder sbQuery = new StringBuilder();

            if (!StringUtil.isEmptyTrim(ddlPrWorkGroup.SelectedItem.Value))
            {
                // The role list is built from item Text, not Value, and single quotes are doubled.
                // For example, roles A and O'B become 'A','O''B' once the trailing comma is
                // removed.
                foreach (ListItem item in ddlPrWorkGroup.Items)
                {
                    if (item.Selected && !StringUtil.isEmptyTrim(item.Value))
                    {
                        sbQuery.AppendFormat("'{0}',", item.Text.Replace("'", "''"));
                    }
                }

                // At least one comma is always there to remove, because this branch runs only when
                // the selected item has a non-blank value, and that item passed the filter above.
                sbQuery.Remove(sbQuery.Length - 1, 1);
                lstUserId = GenServiceLayer.service.GenServiceFactory.getMvUserRoleService().getMvActiveUsersInRoleForMultiSelect(sbQuery.ToString());

                lstPrUser.DataSource = lstUserId;
                lstPrUser.DataBind();

                // A blank entry is placed first and selected, so by default no specific user is
                // chosen. GetCommaSeparatedTextFromListBox in ProceedBtn_Click skips items with
                // empty text.
                lstPrUser.Items.Insert(0, new ListItem(string.Empty, string.Empty));
                lstPrUser.SelectedIndex = 0;
            }
            else
            {
                lstPrUser.Items.Clear();
            }
        }

        /// <summary>
        /// Locations are fetched only while the list is empty, but the selection is reset to the
        /// blank entry on every call.
        /// </summary>
        private void loadOfficeId()
        {
            if (ddlOfficeID.Items.Count == 0)
            {
                List<CdLocationDto> allPermitLocation = GenServiceLayer.service.GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                // Only locations whose OffType is O or W are kept, case-insensitively. Then any
                // LocId named in the comma-separated ExcludeServiceLocations setting is dropped.
                allPermitLocation = allPermitLocation.Where(a => StringUtil.equalsIgnoreCaseOr(a.OffType, new string[] { "O", "W" })).ToList();

                string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',');

                allPermitLocation = allPermitLocation.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();

                ddlOfficeID.Items.Clear();
                ddlOfficeID.Items.Add(new ListItem(string.Empty, string.Empty));

                allPermitLocation = allPermitLocation.OrderBy(a => a.LocId).ToList();

                foreach (CdLocationDto dto in allPermitLocation)
                {
                    // The text shows as "LocId-LocName" and the value is the bare LocId. The list
                    // is ordered by LocId after the leading blank item.
                    ddlOfficeID.Items.Add(new ListItem(dto.LocId.ToString() + "-" + dto.LocName, dto.LocId.ToString()));
                }
            }

            ddlOfficeID.SelectedValue = string.Empty;
        }

        /// <summary>
        /// Loads the PMTTRNS transaction types, leaving out the new-request supplement type.
        /// </summary>
        private void loadTrasactionType()
        {
            List<CodeTableDto> dtos = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("PMTTRNS");
            dtos = dtos.Where(a => a.TableCode != ODOWConstants.PermitSupplementType.NEW_REQUEST).ToList();

            AppUtil.fillDropdownlistWithoutCode(ddlTransactionType, dtos, true, true);
        }

        /// <summary>
        /// Loads the OOPMTCAT permit categories without the VC entry and puts an "ALL" entry first.
        /// If no VC row exists, First() throws InvalidOperationException.
        /// </summary>
        private void bindPermitCategoryDdl()
        {
            List<CodeTableDto> codeTables = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTCAT");
            codeTables.Remove(codeTables.Where(a => a.TableCode == "VC").First());
            codeTables.Insert(0, new CodeTableDto { TableF = Text.lblAll, TableE = Text.lblAll, TableCode = "ALL" });
            AppUtil.fillDropdownlistWithoutCode(ddlPermitCategory, codeTables, false, true);
        }

        /// <summary>
        /// Report types come straight from the PRDRPT code table. ProceedBtn_Click handles the
        /// values PPS, PRS and PPD.
        /// </summary>
        private void loadReportType()
        {
            List<ListItem> items = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("PRDRPT");

            ddlReportType.Items.Clear();
            ddlReportType.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// The DELTYPE channels, minus P and F, get CSV (C) and EXCEL (X) added. The last filter
        /// then keeps only items whose text is EXCEL, case-insensitively.
        /// </summary>
        private void loadElectDelChannel()
        {
            List<ListItem> items = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");
            items = items.Where(a => a.Value != "P" && a.Value != "F").ToList();
            items.Add(new ListItem("CSV", "C"));
            items.Add(new ListItem("EXCEL", "X"));

            items = items.Where(x => StringUtil.equalsIgnoreCase(x.Text, "EXCEL")).ToList();
            ddlElecDelType.Items.Clear();
            ddlElecDelType.Items.AddRange(items.ToArray());
        }

        /// <summary>
        /// Redirecting to the same URL starts a fresh GET, so Page_Load's first-request branch
        /// reloads every list and clears all input.
        /// </summary>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Both dates are required and must parse, and an email is required and checked only for
        /// channel E. Later checks run only if no error has been recorded so far, so
        /// ConvertToDateTime sees only text that ValidateDate accepted.
        /// </summary>
        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            if (txtFromDT.Text.Trim() == string.Empty)
            {
                args.IsValid = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Text.FromDtLbl).getMessage());
            }

            if (txtToDate.Text.Trim() == string.Empty)
            {
                args.IsValid = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Text.lblTodate).getMessage());
            }

            if (txtFromDT.Text.Trim().Length > 0 || txtToDate.Text.Trim().Length > 0)
            {
                if (txtFromDT.Text.Trim().Length > 0)
                {
                    appErrors.addAppErrors(AppUtil.ValidateDate(Text.FromDtLbl, txtFromDT.Text.Trim()));
                }

                if (txtToDate.Text.Trim().Length > 0)
                {
                    appErrors.addAppErrors(AppUtil.ValidateDate(Text.lblTodate, txtToDate.Text.Trim()));
                }
            }

            if (ddlElecDelType.SelectedValue.Trim() == "E")
            {
                if (txtEmail.Text.Trim() == string.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Text.lblEmail).getMessage());
                }
                else
                {
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(Text.lblEmail, txtEmail.Text.Trim()));
                }
            }

            // Neither date may be later than today.
            if (appErrors.size() == 0)
            {
                if (StringUtil.ConvertToDateTime(txtFromDT.Text.Trim()) > DateTime.Today)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Text.FromDtLbl).getMessage());
                }

                if (StringUtil.ConvertToDateTime(txtToDate.Text.Trim()) > DateTime.Today)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Text.lblTodate).getMessage());
                }
            }

            // The From date must not be after the To date.
            if (appErrors.size() == 0)
            {
                DateTime dt = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                if (dt.CompareTo(StringUtil.ConvertToDateTime(txtToDate.Text.Trim())) > 0)
                {
                    args.IsValid = false;
                    appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4141", Text.FromDtLbl, Text.lblTodate).getMessage()));
                }
            }

            // The range may span at most 365 days. A To date exactly 365 days after From passes,
            // and one 366 days after fails.
            if (appErrors.size() == 0)
            {
                DateTime dt = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                dt = dt.AddDays(365);
                if (dt.CompareTo(StringUtil.ConvertToDateTime(txtToDate.Text.Trim())) < 0)
                {
                    args.IsValid = false;
                    appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4278", Text.FromDtLbl, Text.lblTodate, "365", Text.txtdays).getMessage()));
                }
            }

            // Format errors from ValidateDate and ValidateEmailId do not clear args.IsValid
            // themselves. This last step catches them through the collected error list.
            if (!SetValidateMessage(appErrors))
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Returns false and shows the combined text on CustomValidator when appErrors holds any
        /// error or message. With an empty collection, it leaves the validator untouched and
        /// returns true.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;

            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                isValid = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }

            return isValid;
        }

        /// <summary>
        /// Report files are built only for the Excel channel (X). For any other channel the path
        /// stays empty, File.Exists is false, and no popup appears.
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext sc = UtilSettings.SessionContext;
                AppErrors errors = new AppErrors();

                string reportType = ddlReportType.SelectedValue.Trim();
                DateTime fromDt = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                DateTime toDt = StringUtil.ConvertToDateTime(txtToDate.Text.Trim());
                string permitCategory = ddlPermitCategory.SelectedValue.Trim();

                string path = string.Empty;
                // noOfRow is the export cap. itemCount starts at -1 and only the detail report
                // sets it through ref, so the cap message below can appear only for PPD.
                int noOfRow = Convert.ToInt32(UtilSettings.MaxLimitForExportData);
                int itemCount = -1;

                string strLstPrUser = AppUtil.GetCommaSeparatedTextFromListBox(lstPrUser, item => !string.IsNullOrEmpty(item.Text) && item.Selected);
                PermitReport rpt = new PermitReport();

                if (StringUtil.equalsIgnoreCaseOr(reportType, new string[] { "PPS", "PRS" }))
                {
                    if (ddlElecDelType.SelectedValue == "X")
                    {
                        path = rpt.generateProductionRevenueSummaryReport(permitCategory, ddlTransactionType.SelectedValue, ddlOfficeID.SelectedValue, ddlPrWorkGroup.SelectedValue, strLstPrUser, fromDt, toDt, reportType, ddlPrWorkGroup.SelectedItem.Text, ddlOfficeID.SelectedItem.Text);
                    }
                }
                else if (reportType == "PPD")
                {
                    if (ddlElecDelType.SelectedValue == "X")
                    {
                        // Asks for rows 1 to noOfRow, sorted ascending by SUP_TYPE. The total
                        // number of matching rows comes back in itemCount.
                        path = rpt.generateProductionDetailReport(1, noOfRow, "ASC", "SUP_TYPE", ref itemCount, permitCategory, ddlTransactionType.SelectedValue, ddlOfficeID.SelectedValue, ddlPrWorkGroup.SelectedValue, strLstPrUser, fromDt, toDt, ddlPrWorkGroup.SelectedItem.Text, ddlOfficeID.SelectedItem.Text);
                    }
                }

                if (File.Exists(path))
                {
                    // For example, with a cap of 1000 and 1500 matching rows, the file still opens
                    // but a message reports both numbers. The later SetValidateMessage call
                    // replaces this text with the full list, which includes the completion
                    // message.
                    if (itemCount > noOfRow)
                    {
                        errors.addAppError(IrpSettings.ApplicationMessages("GEN4504", noOfRow.ToString(), itemCount.ToString()));
                        SetValidateMessage(errors);
                    }

                    // The path is stored in the session context before the script that opens
                    // DisplayPage.aspx in a popup is registered.
                    sc.CurrentData = path;

                    string ReportName = ODOWConstants.ReportType.getReportName[reportType];
                    ScriptManager.RegisterClientScriptBlock(this.Page, this.Page.GetType(), ReportName, IRPConstants.GiveJavascriptStringForPopup("DisplayPage.aspx", "../", ReportName), false);

                    // The completion notice is added as an error entry so that SetValidateMessage
                    // shows it through CustomValidator.
                    errors.addAppError(new AppError(string.Format(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPGEN239), ReportName)));
                }

                SetValidateMessage(errors);
            }
        }

        /// <summary>
        /// Sends the file at path to the address typed in txtEmail, using the last PermitAttachment
        /// email template found. It returns the success or failure message text. An empty template
        /// list makes the dtos[dtos.Count - 1] lookup throw.
        /// </summary>
        public string email(string path, string address, string subjectReport)
        {
            string msg = string.Empty;
            MailSender sndr = new MailSender(txtEmail.Text.Trim(), string.Empty, string.Empty);          

            sndr.attachFile(path);

            EmailVo mailVo = new EmailVo();
            mailVo.Subject = subjectReport;

            List<LetterTemplateDto> dtos = new List<LetterTemplateDto>();
            dtos = GenServiceLayer.service.GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PermitAttachment", null, "E", string.Empty);
            string file = dtos[dtos.Count - 1].FileName;

            string[] fileNames = null;
            if (sndr.SendEmailFromTemplate(file, mailVo, "ENT", fileNames))
            {
                msg = string.Format(IrpSettings.ApplicationMessages("GEN4091", txtEmail.Text.Trim()).getMessage());
            }
            else
            {
                msg = string.Format(IrpSettings.ApplicationMessages("GEN4138", txtEmail.Text.Trim()).getMessage());
            }

            return msg;
        }

        /// <summary>
        /// The email label, box, colon cell and marker are shown only for channel E. Otherwise they
        /// are hidden and the address is cleared, so an old value is not kept.
        /// </summary>
        protected void ddlElecDelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlElecDelType.SelectedValue == "E")
            {
                lblEmail.Visible = true;
                txtEmail.Visible = true;
                lblColonEmail.Visible = true;
                spnEmail.Visible = true;
            }
            else
            {
                txtEmail.Text = string.Empty;
                lblEmail.Visible = false;
                txtEmail.Visible = false;
                lblColonEmail.Visible = false;
                txtEmail.Text = string.Empty;
                spnEmail.Visible = false;
            }
        }

        #endregion

        /// <summary>
        /// Server controls defined in the page markup and bound by ID; the code above reads their
        /// values and fills their item lists.
        /// </summary>
        protected ValidationSummary ValidationSummary;
        protected CustomValidator CustomValidator;
        protected Label lblHeader;
        protected Label lblHeaderTitle;
        protected Panel pnlSearchRenewal;
        protected Label lblReportType;
        protected DropDownList ddlReportType;
        protected Label lblPermitCategory;
        protected DropDownList ddlPermitCategory;
        protected Label lblPermitVCENo;
        protected DropDownList ddlTransactionType;
        protected Label lblOfficeID;
        protected Label lblSrvcLocCol;
        protected DropDownList ddlOfficeID;
        protected Label lblPrWorkGroup;
        protected DropDownList ddlPrWorkGroup;
        protected Label lblPrUser;
        protected ListBox lstPrUser;
        protected Label lblFromDT;
        protected TextBox txtFromDT;
        protected FilteredTextBoxExtender ExpDateFltExt;
        protected CalendarExtender ClExtFromDT;
        protected TextBoxWatermarkExtender TxtWtr_ClExtFromDT;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected CalendarExtender ExpDatetxtExpiryTo;
        protected TextBoxWatermarkExtender TxtWtr_ToDate;
        protected Label lblElecDelType;
        protected DropDownList ddlElecDelType;
        protected HtmlGenericControl spnEmail;
        protected Label lblEmail;
        protected HtmlTableCell lblColonEmail;
        protected TextBox txtEmail;
        protected HtmlTable ButtonTable;
        protected Button ProceedBtn;
        protected Button RefreshBtn;
        protected Button QuitBtn;
        protected Button btnHelp;
    }
}
