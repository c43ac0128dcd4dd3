/*
 * Runs the search form for the monitoring-workflow report. On the first load it fills the
 * report-type, location, permit-type, delivery-channel, work-group and user drop-downs, and later
 * postbacks reshape the form when the report type, delivery channel or work group changes.
 * ProceedBtn_Click acts only when Page.IsValid holds; it then builds the report through
 * PermitReport and either displays it, hands it to a download helper or e-mails it.
 * CustomValidator_ServerValidate checks the date fields that the chosen report type needs, plus
 * any e-mail address. Errors and outcome messages share one path: they are collected in AppErrors,
 * and SetValidateMessage copies them onto the page's CustomValidator.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AjaxControlToolkit;
using GenServiceLayer.service;
using System.Xml.Linq;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenUtil.Dto;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using PermitGenUtil.Util;
using GenServiceLayer;
using GenUtil.Permit.Dto;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Util.OO;
namespace PermitWebApp.Reports
{
    public partial class MonitoringWorkflowSearch : McsPage
    {
        /// <summary>
        /// One logger is shared by every instance of the page and is used only for entry and exit
        /// traces.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitWebApp.Reports.MonitoringWorkflowSearch));
        /// <summary>
        /// Function to Load Page Details And Tittle
        /// </summary> 

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in MonitoringWorkflowSearch.Page_Load()");
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(Page);

            // Drop-downs and the title are built only on the first GET, and postbacks rely on view
            // state to keep items and selections. Filling them again would duplicate the
            // report-type and delivery-channel lists, because those are appended without being
            // cleared.
            if (!Page.IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(HelpBtn, sessionContext, "MonitoringWorkflow");

                setPageTitle(Resources.Text.ttlMonitoringWorkflowSearch);
                loadAllDDls();
            }
            // Runs on every request, after the first-load fill, so it sees the current delivery
            // channel. When that channel is the Excel option X, ProceedBtn is registered for a
            // full postback, so the X branch of ProceedBtn_Click runs in a regular request whose
            // Response it passes to fileOpenSaveCancelDisplay, not in an asynchronous partial
            // update.
            ToolkitScriptManager toolkitScriptManager = Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager;
            if (toolkitScriptManager != null && ddlElecDelType.SelectedValue == "X")
            {
                toolkitScriptManager.RegisterPostBackControl(ProceedBtn);
            }

            logger.debug("Ending in MonitoringWorkflowSearch.Page_Load()");
        }

        /// <summary>
        ///  Function to Load Report Type, Issue Location, Permit Types, Electronic Channel and Workgroup
        /// </summary> 
        private void loadAllDDls()
        {
            // Report types are loaded first because loadIssuedLocation reads
            // ddlReportType.SelectedValue. Work groups are loaded last because they may preselect
            // a group and fill ddlAssignedUser.
            loadReportType();
            loadIssuedLocation();
            loadPermitTypes();
            loadElectDelChannel();
            loadWorkGroups();
        }

        /// <summary>
        ///  Function to Load Details based on Location
        /// </summary> 
        private void loadIssuedLocation()
        {
            logger.debug("Entering in MonitoringWorkflowSearch.loadIssuedLocation()");
            List<CdLocationDto> cdLocationDtoList = GenServiceFactory. getCdLocationService().getCdLocationDtoList();
            // Keeps locations whose OffType is O, W or empty, compared without regard to case.
            cdLocationDtoList = cdLocationDtoList.Where(a => a.OffType.equalsIgnoreCaseOr(
                                    "O",
                                    "W", ""
                                    )).ToList();

            string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',');

            // Location ids listed in the comma-separated ExcludeServiceLocations setting are
            // dropped, also compared without regard to case.
            cdLocationDtoList = cdLocationDtoList.Where(a => !(a.LocId.equalsIgnoreCaseOr(excludeServiceLocations))).ToList();

            // Cleared because this method runs again on every report-type change.
            ddlIssuedLocation.Items.Clear();

            // For PIS the list starts with a blank item, added before the sorted locations so it
            // stays on top. For PWD the first location whose OffType is exactly W is removed; this
            // check is case-sensitive, unlike the filter above, and List.Remove just returns false
            // when FirstOrDefault yields null. Other report types get neither change.
            if (ddlReportType.SelectedValue.equalsIgnoreCase("PIS"))
            {
                ddlIssuedLocation.Items.Add(new ListItem("", ""));
            }
            else if (ddlReportType.SelectedValue.equalsIgnoreCase("PWD"))
            {
                cdLocationDtoList.Remove(cdLocationDtoList.Where(a => a.OffType == "W").FirstOrDefault());
            }

            // Sorting by LocId happens after the removal. Each item shows LocId-LocName and uses
            // LocId as its value.
            cdLocationDtoList = cdLocationDtoList.OrderBy(a => a.LocId).ToList();

            for (int i = 0; i < cdLocationDtoList.Count; i++)
                ddlIssuedLocation.Items.Add(new ListItem(cdLocationDtoList[i].LocId.ToString() + "-" + cdLocationDtoList[i].LocName, cdLocationDtoList[i].LocId.ToString()));
            logger.debug("Ending in MonitoringWorkflowSearch.loadIssuedLocation()");

        }

        /// <summary>
        ///  Function to Load Permit Types
        /// </summary> 
        private void loadPermitTypes()
        {
            logger.debug("Entering in MonitoringWorkflowSearch.loadPermitTypes()");
            ddlPermitType.Items.Clear();
            // Permit types are requested with ODOWSettings.BaseJuris and today's date, so the list
            // follows the server date on each first load.
            List<CdPermitTypesDto> cdPermitTypesDtoList = odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris, DateTime.Today);
            AppUtil.fillDropdownPermitTypeList(ddlPermitType, cdPermitTypesDtoList, true);
            logger.debug("Ending in MonitoringWorkflowSearch.loadPermitTypes()");
        }

        /// <summary>
        /// Function to Load Electronic Delivery Channels
        /// </summary>
        private void loadElectDelChannel()
        {
            logger.debug("Entering in MonitoringWorkflowSearch.loadElectDelChannel()");
            List<ListItem> cteList = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");
            // Delivery types come from the DELTYPE code table with codes P and F removed, and an
            // EXCEL entry with code X is appended. ProceedBtn_Click acts only on D, X and E, so
            // any other code left here produces no report. The list is not cleared first, so this
            // must run only on the first load.
            cteList = cteList.Where(a => a.Value != "P"
                && a.Value != "F").ToList();
            cteList.Add(new ListItem("EXCEL", "X"));
            ddlElecDelType.Items.AddRange(cteList.ToArray());
            logger.debug("Ending in MonitoringWorkflowSearch.loadElectDelChannel()");
        }

        /// <summary>
        /// Function to Load WorkGroup
        /// </summary>
        private void loadWorkGroups()
        {
            logger.debug("Entering in MonitoringWorkflowSearch.loadWorkGroups()");
            SessionContext sessionContext = ODOWSettings.SessionContext;
            PermitGenUtil.PermitWorkFlowEditMatrix permitWorkFlowEditMatrix = new PermitGenUtil.PermitWorkFlowEditMatrix();
            // Get the permissions allowed for this role
            List<PermitGenUtil.Util.WorkGroup> listWorkGroup = permitWorkFlowEditMatrix.permitApprovalRoles(sessionContext.Role);

            // Every role returned for two empty arguments becomes a work-group option behind a
            // leading blank entry. Text and value are both the role name, which
            // ddlAssignWorkGroup_SelectedIndexChanged relies on when it reads the selected text.
            List<MvRoleDto> mvRoleDtoList = GenServiceFactory.getMvRoleService().getMvRoleDtoListForInquiry("", "");

            ddlAssignWorkGroup.Items.Clear();
            ddlAssignWorkGroup.Items.Add("");
            foreach (MvRoleDto mvRoleDto in mvRoleDtoList)
            {
                ddlAssignWorkGroup.Items.Add(new ListItem(mvRoleDto.RoleName, mvRoleDto.RoleName));
            }
            // Only the first work group returned for the role decides the restrictions. A role
            // limited to its group's tasks, or to its own, gets that group preselected, its users
            // loaded by calling the change handler directly (which ignores sender and args), and
            // the group list locked. DropDownList rejects a SelectedValue that is not among its
            // items, so GroupName must match a role name added above.
            if (listWorkGroup.Count > 0)
            {
                if (listWorkGroup[0].CanOnlySeeTasksAssignedToWorkGroup == "Y" || listWorkGroup[0].CanOnlySeeTasksAssignedToThem == "Y")
                {
                    ddlAssignWorkGroup.SelectedValue = listWorkGroup[0].GroupName;
                    ddlAssignWorkGroup_SelectedIndexChanged(null, null);
                    ddlAssignWorkGroup.Enabled = false;
                }

                // A role limited to its own tasks also gets the user list fixed to the signed-in
                // user id, upper-cased and trimmed. That id must appear in the member list just
                // loaded for the group.
                if (listWorkGroup[0].CanOnlySeeTasksAssignedToThem == "Y")
                {
                    ddlAssignedUser.SelectedValue = sessionContext.UserId.ToUpper().Trim();
                    ddlAssignedUser.Enabled = false;
                }
            }
            logger.debug("Ending in MonitoringWorkflowSearch.loadWorkGroups()");
        }

        private void loadReportType()
        {
            logger.debug("Entering in MonitoringWorkflowSearch.loadReportType()");
            // Report types come from the WRKFLREP code table and the issue-date row starts hidden.
            // The initial selection is the first entry, and ddlReportType_SelectedIndexChanged
            // handles visibility from then on.
            List<ListItem> cteList = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("WRKFLREP");
            ddlReportType.Items.AddRange(cteList.ToArray());
            IssueDateSection.Visible = false;
            logger.debug("Ending in MonitoringWorkflowSearch.loadReportType()");
        }
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh GET, so IsPostBack is false and every
            // list, selection and field is rebuilt from scratch.
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            // Sends the user to the main menu, passing the page name through
            // ServiceUtil.getCelticEncrypted first.
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in MonitoringWorkflowSearch.ProceedBtn_Click()");
            // Receives messages from report generation and the final outcome text. It is published
            // through the validator at the end even when Page.IsValid is false, in which case it
            // is empty here.
            AppErrors appErrors = new AppErrors();
            // Page.IsValid reflects server validation, including CustomValidator, which
            // SetValidateMessage and CustomValidator_ServerValidate mark invalid on any error.
            if (Page.IsValid)
            {
                PermitReport permitReport = new PermitReport();
                string filePath = "";
                string result = "";
                // Dates default to DateTime.MinValue and only the fields of the selected report
                // type are read. For PWD, updatedDt stays at the default, and report types other
                // than PWD and PIS pass all three defaults.
                DateTime fromDT = default(DateTime);
                DateTime toDt = default(DateTime);
                DateTime updatedDt = default(DateTime);
                // The title is looked up by the selected report code and used both for display and
                // as the e-mail subject.
                string reportTitle = ODOWConstants.ReportType.getReportName[ddlReportType.SelectedValue];
                if (ddlReportType.SelectedValue.equalsIgnoreCase("PWD"))
                {
                    fromDT = txtIssuedFromDT.Text.Trim().ConvertToDateTime();
                    toDt = txtIssuedToDate.Text.Trim().ConvertToDateTime();
                }
                else if (ddlReportType.SelectedValue.equalsIgnoreCase("PIS"))
                {
                    fromDT = txtPaymentStartDate.Text.Trim().ConvertToDateTime();
                    toDt = txtPaymentEndDate.Text.Trim().ConvertToDateTime();
                    updatedDt = txtLastUpdatedDate.Text.Trim().ConvertToDateTime();
                }
                // D shows the generated file on the page, but only when a path came back.
                if (ddlElecDelType.SelectedValue == "D")
                {
                    filePath = permitReport.generateMonitoringWorkflowReport(fromDT, toDt, updatedDt, ddlIssuedLocation.SelectedValue, ddlIssuedLocation.SelectedItem.ToString(), ddlPermitType.SelectedValue,
                        ddlPermitType.SelectedItem.ToString(), ddlAssignWorkGroup.SelectedValue, ddlAssignedUser.SelectedValue, ddlElecDelType.SelectedValue, ddlReportType.SelectedValue, appErrors);

                    if (filePath.isNotBlank())
                    {
                        result = AppUtil.ShowOrPrintReport(Page, filePath, reportTitle, "D", "../");
                    }
                }
                else if (ddlElecDelType.SelectedValue == "X")
                {
                    // X passes the file and the current Response to the download helper, which is
                    // why Page_Load registers ProceedBtn for a full postback when X is selected.
                    filePath = permitReport.generateMonitoringWorkflowReport(fromDT, toDt, updatedDt, ddlIssuedLocation.SelectedValue, ddlIssuedLocation.SelectedItem.ToString(), ddlPermitType.SelectedValue,
                        ddlPermitType.SelectedItem.ToString(), ddlAssignWorkGroup.SelectedValue, ddlAssignedUser.SelectedValue, ddlElecDelType.SelectedValue, ddlReportType.SelectedValue, appErrors);
                    AppUtil.fileOpenSaveCancelDisplay(Response, filePath);
                }
                else if (ddlElecDelType.SelectedValue == "E")
                {
                    // E builds the report with delivery type D rather than E, so the attachment is
                    // the same file the on-screen channel would produce. The file is then mailed
                    // to the address in EmailTxt.
                    filePath = permitReport.generateMonitoringWorkflowReport(fromDT, toDt, updatedDt, ddlIssuedLocation.SelectedValue, ddlIssuedLocation.SelectedItem.ToString(), ddlPermitType.SelectedValue,
                        ddlPermitType.SelectedItem.ToString(), ddlAssignWorkGroup.SelectedValue, ddlAssignedUser.SelectedValue, "D", ddlReportType.SelectedValue, appErrors);

                    MailSender mailSender = new MailSender(EmailTxt.Text.Trim(), "", string.Empty);

                    mailSender.attachFile(filePath);
                    EmailVo emailVo = new EmailVo();
                    emailVo.Subject = reportTitle.upperCase();
                    List<LetterTemplateDto> docFileList = GenServiceFactory.getCorrespondenceService().
                        getLetterTemplateDtos("PermitAttachment", null, "E", string.Empty);
                    // The last template returned for PermitAttachment is used, so at least one
                    // must exist or the index is out of range.
                    string templateName = docFileList[docFileList.Count - 1].FileName;
                    bool isSent = mailSender.SendEmailFromTemplate(templateName, emailVo, "ENT", null);
                    // Either way, the outcome message with the address filled in goes into result.
                    if (isSent)
                    {
                        result = string.Format(IrpSettings.ApplicationMessages("GEN4091", EmailTxt.Text.Trim()).getMessage());
                    }
                    else
                    {
                        result = string.Format(IrpSettings.ApplicationMessages("GEN4138", EmailTxt.Text.Trim()).getMessage());
                    }
                }
                // The result message joins appErrors so SetValidateMessage shows it through the
                // validator. For X, and for D with no path, result is still the empty string here.
                appErrors.addAppError(new AppError(result));
            }

            SetValidateMessage(appErrors);

            logger.debug("Ending in MonitoringWorkflowSearch.ProceedBtn_Click()");
        }

        protected void ddlAssignWorkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            List<string> items = new List<string>();
            // Users are fetched by the selected group's text, which equals its value because both
            // are the role name. The blank item is inserted after DataBind, since binding replaces
            // the items, and is selected so that no user is chosen by default.
            items = GenServiceFactory.getMvUserRoleService().getMvUsersInRole(ddlAssignWorkGroup.SelectedItem.Text.Trim().ToString());
            ddlAssignedUser.DataSource = items;
            ddlAssignedUser.DataBind();
            ddlAssignedUser.Items.Insert(0, new ListItem("", ""));
            ddlAssignedUser.SelectedIndex = 0;
        }

        /// <summary>
        /// Function to Set Email Text and Email Label as True When Delivery channel is email
        /// </summary>
        protected void ddlElecDelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // E reveals the three e-mail cells. Any other channel hides them and empties EmailTxt,
            // so a leftover address is not format-checked by CustomValidator_ServerValidate, which
            // tests any non-empty text whether or not the field is shown.
            if (ddlElecDelType.SelectedValue == "E")
            {
                spEmail.Visible = true;
                spEmailCol.Visible = true;
                spEmailtxt.Visible = true;
            }
            else
            {
                EmailTxt.Text = "";
                spEmail.Visible = false;
                spEmailCol.Visible = false;
                spEmailtxt.Visible = false;
            }
        }

        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            logger.debug("Entering in MonitoringWorkflowSearch.CustomValidator_ServerValidate()");
            AppErrors appErrors = new AppErrors();
            // The first pass checks required fields for the chosen report type, plus date formats
            // and span for PIS, and the e-mail address. The second pass below runs only when the
            // first found nothing.
            if (ddlReportType.SelectedValue.equalsIgnoreCase("PIS"))
            {
                if (txtPaymentStartDate.Text.Trim() == string.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblPaymentStartDate).getMessage());
                }
                if (txtPaymentEndDate.Text.Trim() == string.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblPaymentEndDate).getMessage());
                }
                // PIS format checks run only once both dates are present, so an empty field yields
                // just its required message.
                if (appErrors.size() == 0)
                {

                    if (!AppUtil.ValidateDate(txtPaymentStartDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblPaymentStartDate).getMessage());
                    }
                    if (!AppUtil.ValidateDate(txtPaymentEndDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblPaymentEndDate).getMessage());
                    }
                    // The last-updated date is optional and is format-checked only when filled.
                    if (txtLastUpdatedDate.Text.Trim() != string.Empty && !AppUtil.ValidateDate(txtLastUpdatedDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblLastUpdatedDate).getMessage());
                    }
                    // The span is checked only after all formats pass. 1825 days is five 365-day
                    // years, so a start and end exactly five calendar years apart that include a
                    // 29 February differ by 1826 days and are rejected, even though the message
                    // says 5 years.
                    if (args.IsValid)
                    {
                        DateTime startDT = txtPaymentStartDate.Text.ConvertToDateTime();
                        if ((txtPaymentEndDate.Text.ConvertToDateTime() - startDT).TotalDays > 1825d)
                        {
                            args.IsValid = false;
                            appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages
                                ("GEN4278", lblPaymentStartDate.Text, lblPaymentEndDate.Text, "5", Resources.Text.txtyears)
                                .getMessage()));
                        }
                    }

                }
            }
            else if (ddlReportType.SelectedValue.equalsIgnoreCase("PWD"))
            {
                if (txtIssuedFromDT.Text.Trim() == string.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblIssuedfromdate).getMessage());
                }

                if (txtIssuedToDate.Text.Trim() == string.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblIssuedToDate).getMessage());
                }
            }

            // The e-mail address is required while the field is visible. AppUtil.ValidateEmailId's
            // findings are added without touching args.IsValid, but they make SetValidateMessage
            // return false below, which sends control to the final else that sets it.
            if (EmailTxt.Visible && EmailTxt.Text == "")
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblEmail).getMessage());
                args.IsValid = false;
            }
            else if (EmailTxt.Text != "")
            {
                appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, EmailTxt.Text.Trim()));
            }
            // SetValidateMessage doubles as a test for errors so far: it publishes what has been
            // found and returns true only when nothing was.
            if (SetValidateMessage(appErrors))
            {
                if (ddlReportType.SelectedValue.equalsIgnoreCase("PWD"))
                {
                    // Each issue date must parse and must not be later than today. The future
                    // check is an else branch, so an unparsable date is never converted.
                    if (!AppUtil.ValidateDate(txtIssuedFromDT.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblIssuedfromdate).getMessage());
                    }
                    else if (txtIssuedFromDT.Text.Trim().ConvertToDateTime() > DateTime.Today)
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblIssuedfromdate).getMessage());
                    }
                    if (!AppUtil.ValidateDate(txtIssuedToDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblIssuedToDate).getMessage());
                    }
                    else if (txtIssuedToDate.Text.Trim().ConvertToDateTime() > DateTime.Today)
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblIssuedToDate).getMessage());
                    }
                    // The order is compared only when both dates passed, again tested through
                    // SetValidateMessage. Equal dates are accepted.
                    if (SetValidateMessage(appErrors) && txtIssuedFromDT.Text.Trim().ConvertToDateTime() > txtIssuedToDate.Text.Trim().ConvertToDateTime())
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4141", Resources.Text.lblIssuedfromdate, Resources.Text.lblIssuedToDate).getMessage());
                    }
                }
                else if (ddlReportType.SelectedValue.equalsIgnoreCase("PIS"))
                {
                    if (!AppUtil.ValidateDate(txtPaymentStartDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblPaymentStartDate).getMessage());
                    }
                    else if (txtPaymentStartDate.Text.Trim().ConvertToDateTime() > DateTime.Today)
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblPaymentStartDate).getMessage());
                    }
                    if (!AppUtil.ValidateDate(txtPaymentEndDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblPaymentEndDate).getMessage());
                    }
                    else if (txtPaymentEndDate.Text.Trim().ConvertToDateTime() > DateTime.Today)
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblPaymentEndDate).getMessage());
                    }
                    if (txtLastUpdatedDate.Text.Trim().ConvertToDateTime() > DateTime.Today)
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("ENTPAY26", Resources.Text.lblLastUpdatedDate).getMessage());
                    }
                    if (!txtLastUpdatedDate.Text.isEmpty() && !AppUtil.ValidateDate(txtLastUpdatedDate.Text.Trim()))
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblLastUpdatedDate).getMessage());
                    }

                    // The same ordering rule applies to payment dates: a start after the end is
                    // rejected, and equal dates pass.
                    if (SetValidateMessage(appErrors) && txtPaymentStartDate.Text.Trim().ConvertToDateTime() > txtPaymentEndDate.Text.Trim().ConvertToDateTime())
                    {
                        args.IsValid = false;
                        appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4141", Resources.Text.lblPaymentStartDate, Resources.Text.lblPaymentEndDate).getMessage());
                    }
                }
            }
            else
            {
                // Reached when the first pass found errors, including e-mail format errors that
                // did not set args.IsValid themselves.
                args.IsValid = false;
            }

            // The final publish rewrites ErrorMessage with the whole accumulated list, replacing
            // any partial text from earlier calls.
            SetValidateMessage(appErrors);

            logger.debug("Ending in MonitoringWorkflowSearch.CustomValidator_ServerValidate()");
        }

        /// <summary>
        /// Returns true when appErrors holds neither errors nor messages. Otherwise it marks
        /// CustomValidator invalid and replaces its ErrorMessage with all entries joined by
        /// AppUtil.extractString. Because messages count too, ProceedBtn_Click uses it to display
        /// outcome text.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool ret = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                ret = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }

            return ret;
        }

        protected void ddlReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // PWD shows the issue-date row and the IssuerSrvcLoc cell, and hides the payment and
            // last-updated cells and lblIssueLoc; PIS reverses each of these. Other report types
            // leave visibility as it was.
            if (ddlReportType.SelectedValue.equalsIgnoreCase("PWD"))
            {
                PaymentDateSection.Visible = false;
                IssueDateSection.Visible = true;
                LastUpdatedDateLbl.Visible = false;
                LastUpdatedDateCol.Visible = false;
                LastUpdatedDateDate.Visible = false;
                IssuerSrvcLoc.Visible = true;
                lblIssueLoc.Visible = false;
            }
            else if (ddlReportType.SelectedValue.equalsIgnoreCase("PIS"))
            {
                IssueDateSection.Visible = false;
                PaymentDateSection.Visible = true;
                LastUpdatedDateLbl.Visible = true;
                LastUpdatedDateCol.Visible = true;
                LastUpdatedDateDate.Visible = true;
                IssuerSrvcLoc.Visible = false;
                lblIssueLoc.Visible = true;
            }
            // Rebuilt on every change because the location list depends on the report type: a
            // blank leading item for PIS, and one W office fewer for PWD.
            loadIssuedLocation();

        }
    }
}
