/*
 * Runs a report search page. On first load it fills a delivery-type list and an escort-category
 * list and selects "D". On submit, a server-side validator checks the search criteria, the dates
 * and the email address. The Proceed handler then builds the report and, by the selected delivery
 * type, shows it on screen, sends it as a file download, or emails it as an attachment. The
 * validator and the Proceed handler report through SetValidateMessage, which puts every collected
 * error or message into the page's CustomValidator. Choosing "E" shows the email fields, and any
 * other choice hides them and clears the address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GenServiceLayer.Util;
using GenUtil.Util;
using GenServiceLayer.service;
using GenUtil.Permit.Dto;
using AjaxControlToolkit;
using PermitServiceLayer.Util;
using PermitServiceLayer;

namespace PermitWebApp.Report
{
    public partial class WebForm1 : McsPage
    {
        /// <summary>
        /// Static, so one logger instance is shared by every request to this page.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(WebForm1));

        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Entering in ReportSearch.Page_Load()");
            // The script manager is looked up on the master page, so this is null when the master
            // has no control with that ID, and then no registration happens.
            ToolkitScriptManager toolkitScriptManager = this.Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager;
            #region Postback controls
            if (toolkitScriptManager != null)
            {
                // On a postback this is the value posted by the browser. For "C" and "X" the
                // button is registered so its click does a full postback rather than an
                // asynchronous one, since those branches write a file to the Response.
                if (ddlElecDevType.SelectedValue == "C" || ddlElecDevType.SelectedValue == "X")
                {
                    toolkitScriptManager.RegisterPostBackControl(ProceedBtn);
                }
            }
            #endregion Postback controls

            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(this.Page);
            // The lists are filled only on the first request; on postbacks their items come back
            // from view state, so filling them again would duplicate entries.
            if (!IsPostBack)
            {
                SessionContext sessionContext = UtilSettings.SessionContext;
                // Set the Help button link
                HelpUtil.setHelpLink(HelpBtn, sessionContext, "EscortedLoadsByType");

                setPageTitle(Resources.Text.ttlReportSearch);

                // load Electornics Delivery
                List<System.Web.UI.WebControls.ListItem> codeTableItemsElect = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");

                // Drops the code-table entries "P" and "F" before adding the two file formats, so
                // the list offers the remaining code-table types plus "C" and "X".
                codeTableItemsElect = codeTableItemsElect.Where(a => (a.Value != "P" && a.Value != "F")).ToList();

                codeTableItemsElect.Add(new ListItem("CSV", "C"));
                codeTableItemsElect.Add(new ListItem("EXCEL", "X"));
                ddlElecDevType.Items.AddRange(codeTableItemsElect.ToArray());
                // Setting SelectedValue to a value not in the list throws, so this needs the code
                // table to supply a "D" entry.
                ddlElecDevType.SelectedValue = "D";

                List<System.Web.UI.WebControls.ListItem> codeTableEscortCategory = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("ESCRTTYP");

                ddlEscortCategory.Items.AddRange(codeTableEscortCategory.ToArray());
                // The blank first entry leaves the category optional, and the validator treats it
                // as an empty criterion.
                ddlEscortCategory.Items.Insert(0, "");

                //Applying focus to From Travel
                txtFromTravelDate.Focus();
            }
            logger.debug("Ending in ReportSearch.Page_Load()");
        }
        // Page level function, Check all the fields passed are valid
        protected void CustomValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args)
        {
            logger.debug("Entering in ReportSearch.CustomValidator_ServerValidate()");
            AppErrors appErrors = new AppErrors();

            // Each flag stays true unless its date fails to parse, so the order check below
            // converts only dates already known to be valid.
            bool isFromTravelDate = true;
            bool isToTravelDate = true;
            #region  Validate the At least one search based on search criteria
            // When all six criteria are blank, only GEN4001 is raised and the else branch is
            // skipped, so no date or email checks run.
            if (StringUtil.isBlank(txtFromTravelDate.Text.Trim()) && StringUtil.isBlank(txtToTravelDate.Text.Trim())
                    && StringUtil.isBlank(txtLegalName.Text.Trim())
                    && StringUtil.isBlank(txtOrigin.Text.Trim()) && StringUtil.isBlank(txtDestination.Text.Trim())
                    && StringUtil.isBlank(ddlEscortCategory.SelectedValue.Trim()))
            {
                args.IsValid = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4001"));
            }
            #endregion
            else
            {
                // The address is required only while the box is visible, which is the "E" case.
                // When hidden, VisibilityControl has already cleared its text, so the format check
                // below is skipped too.
                if (EmailTxt.Visible == true && EmailTxt.Text == "")
                {
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblEmail }));
                    args.IsValid = false;
                }
                else if (EmailTxt.Text != "")
                {
                    // Format errors are added without setting args.IsValid here; the
                    // SetValidateMessage call at the end marks the page invalid for them.
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, EmailTxt.Text.Trim()));
                }
                #region Validate the From Travel
                if (!StringUtil.isBlank(txtFromTravelDate.Text.Trim()) && !AppUtil.ValidateDate(txtFromTravelDate.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError((IrpSettings.ApplicationMessages("GEN4251", new string[] { Resources.Text.lblFromTravelDate }).getMessage()));
                    isFromTravelDate = false;
                }
                #endregion
                #region Validate the To Travel

                if (!StringUtil.isBlank(txtToTravelDate.Text.Trim()) && !AppUtil.ValidateDate(txtToTravelDate.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError((IrpSettings.ApplicationMessages("GEN4251", new string[] { Resources.Text.lblToTravelDate }).getMessage()));
                    isToTravelDate = false;
                }
                #endregion


                #region

                //If From Travel Week is populated - to date must also be populated
                if (!StringUtil.isBlank(txtFromTravelDate.Text.Trim()) && StringUtil.isBlank(txtToTravelDate.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Resources.Text.lblToTravelDate }).getMessage());
                }
                //If To Travel Week is populated - From Travel Week must also be populated
                if (!StringUtil.isBlank(txtToTravelDate.Text.Trim()) && StringUtil.isBlank(txtFromTravelDate.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",
                        new string[] { Resources.Text.lblFromTravelDate }).getMessage());
                }
                //Both From/To Travel Week dates selected - To Date must be on equal to or after From date
                if (isFromTravelDate && isToTravelDate && !StringUtil.isBlank(txtFromTravelDate.Text.Trim()) && !StringUtil.isBlank(txtToTravelDate.Text.Trim())
                    && StringUtil.ConvertToDateTime(txtFromTravelDate.Text.Trim()) > StringUtil.ConvertToDateTime(txtToTravelDate.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError((IrpSettings.ApplicationMessages("GEN4141", new string[] {
                                        Resources.Text.lblFromTravelDate,
                                        Resources.Text.lblToTravelDate}).getMessage()));
                }
                #endregion
            }
            // SetValidateMessage returns false whenever any error or message was collected, which
            // catches errors added without changing args.IsValid, such as the email format errors.
            if (!this.SetValidateMessage(appErrors))
            {
                args.IsValid = false;
            }
            logger.debug("Ending in ReportSearch.CustomValidator_ServerValidate()");
        }
        #region Proceed button Event
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Entering in ReportSearch.ProceedBtn_Click()");
            // IsValid already reflects CustomValidator_ServerValidate, which ran before this click
            // handler, so nothing is generated when any check failed.
            if (this.Page.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                PermitReport permitReport = new PermitReport();
                string reportPath = "";
                string message = "";

                // "D" generates the report and hands the path to ShowOrPrintReport. Its returned
                // text is wrapped as an AppError so it is shown through the validator's message
                // area.
                if (ddlElecDevType.SelectedValue == "D")
                {
                    reportPath = permitReport.generateEscortypeReport(StringUtil.ConvertToDateTime(txtFromTravelDate.Text.Trim()), StringUtil.ConvertToDateTime(txtToTravelDate.Text),
                    txtLegalName.Text, txtOrigin.Text, txtDestination.Text, ddlEscortCategory.SelectedValue.ToString(), ddlElecDevType.SelectedValue, appErrors);

                    if (StringUtil.isNotBlank(reportPath))
                    {
                        message = AppUtil.ShowOrPrintReport(this.Page, reportPath, Resources.Text.hdrEscortedLoadsbyType, ddlElecDevType.SelectedValue, "../");
                        appErrors.addAppError(new AppError(message));
                    }
                }
                else if (ddlElecDevType.SelectedValue == "X")
                {
                    // "X" passes its own type to the same generator, and the resulting file is
                    // sent to the browser as a download.
                    reportPath = permitReport.generateEscortypeReport(StringUtil.ConvertToDateTime(txtFromTravelDate.Text.Trim()), StringUtil.ConvertToDateTime(txtToTravelDate.Text),
                    txtLegalName.Text, txtOrigin.Text, txtDestination.Text, ddlEscortCategory.SelectedValue.ToString(), ddlElecDevType.SelectedValue, appErrors);

                    // As in the on-screen branch, the file is sent only when a report path came back.
                    if (StringUtil.isNotBlank(reportPath))
                    {
                        AppUtil.fileOpenSaveCancelDisplay(Response, reportPath);
                    }
                }
                else if (ddlElecDevType.SelectedValue == "C")
                {
                    // "C" uses the CSV generator, which takes no AppErrors, so failures there add
                    // nothing to the displayed messages.
                    reportPath = permitReport.generateEscortypeReportForCSV(StringUtil.ConvertToDateTime(txtFromTravelDate.Text.Trim()), StringUtil.ConvertToDateTime(txtToTravelDate.Text),
                    txtLegalName.Text, txtOrigin.Text, txtDestination.Text, ddlEscortCategory.SelectedValue.ToString());

                    AppUtil.fileOpenSaveCancelDisplay(Response, reportPath);
                }
                else if (ddlElecDevType.SelectedValue == "E")
                {
                    // "E" builds the report with type "D", the same one shown on screen, and then
                    // emails the file to the address entered.
                    reportPath = permitReport.generateEscortypeReport(StringUtil.ConvertToDateTime(txtFromTravelDate.Text.Trim()), StringUtil.ConvertToDateTime(txtToTravelDate.Text),
                    txtLegalName.Text, txtOrigin.Text, txtDestination.Text, ddlEscortCategory.SelectedValue.ToString(), "D", appErrors);

                    if (StringUtil.isNotBlank(reportPath))
                    {
                        MailSender SendMail = new MailSender(EmailTxt.Text.Trim(), "", string.Empty);
                        SendMail.attachFile(reportPath);
                        string LTRCode = "ENT";
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = Resources.Text.hdrEscortedLoadsbyType;
                        List<LetterTemplateDto> LTRDtoList_TERM = GenServiceLayer.service.GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PermitAttachment", null, "E", string.Empty);

                        // The body template is the last entry of the returned list, so the list
                        // must hold at least one template or the index of -1 throws.
                        string EmailBodyFile = LTRDtoList_TERM[LTRDtoList_TERM.Count - 1].FileName;

                        string[] dataItems = null;

                        // The result message is GEN4091 when sending succeeds and GEN4138 when it
                        // fails, each filled with the recipient address.
                        if (SendMail.SendEmailFromTemplate(EmailBodyFile, emailVo, LTRCode, dataItems))
                        {
                            message = string.Format(IrpSettings.ApplicationMessages("GEN4091", new string[] { EmailTxt.Text.Trim() }).getMessage());
                        }
                        else
                        {
                            message = string.Format(IrpSettings.ApplicationMessages("GEN4138", new string[] { EmailTxt.Text.Trim() }).getMessage());
                        }
                        appErrors.addAppError(new AppError(message));
                    }
                }

                // The return value is ignored here. Because any message marks the validator
                // invalid, success notices also appear in the validation summary.
                this.SetValidateMessage(appErrors);
            }
            logger.debug("Ending in ReportSearch.ProceedBtn_Click()");
        }
        #endregion
        #region Refresh button Event
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL starts a fresh GET, discarding all entered values and
            // rerunning the first-load setup.
            Response.Redirect(Request.RawUrl);
        }
        #endregion
        #region Quit button Event
        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }
        #endregion
        #region SetValidateMessage
        /// <summary>
        /// set error message to the page.
        /// </summary>
        /// <param name="appErrors">List of errors</param>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool success = true;
            // Either an error or a plain message is enough to fail, so informational text is shown
            // through the same validator.
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                success = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return success;
        }
        #endregion
        protected void HelpBtn_Click(object sender, EventArgs e)
        {
        }
        protected void ddlElecDevType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The email fields are refreshed on each change of delivery type.
            string ElecDelvryType = ddlElecDevType.SelectedValue;
            VisibilityControl(ElecDelvryType);
        }
        private void VisibilityControl(string ElecDelvryType)
        {
            if (ElecDelvryType == "E")
            {
                EMailLbl.Visible = true;
                lblColon.Visible = true;
                EmailTxt.Visible = true;
                SpnEmail.Visible = true;
            }
            else
            {
                // Clearing the address while hiding it keeps a stale value from being
                // format-checked by the validator's non-empty branch.
                EmailTxt.Text = string.Empty;
                EMailLbl.Visible = false;
                lblColon.Visible = false;
                EmailTxt.Visible = false;
                SpnEmail.Visible = false;
            }
        }
    }
}
