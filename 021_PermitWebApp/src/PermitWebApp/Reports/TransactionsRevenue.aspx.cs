/*
 * Builds and serves the transactions revenue report page: the first load fills four dropdowns
 * (service providers, issuing locations, permit types and delivery channels), and Proceed turns
 * the chosen filters into a report. The server validator checks the dates, account number and
 * email before Proceed runs, and its errors go onto the page's single CustomValidator through
 * SetValidateMessage. Proceed then either shows the report (delivery "D") or emails it as an
 * attachment (delivery "E"). Outcome messages reach the user through the same validator, so
 * success and failure both appear in the validation summary.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using AjaxControlToolkit;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Permit.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenServiceLayer.service;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using System.Web.UI.HtmlControls;

#endregion

namespace PermitWebApp.Reports {
    public partial class TransactionsRevenue : McsPage {
        public TransactionsRevenue() {
        }

        private static readonly AppLogger logger =
            new AppLogger(typeof(TransactionsRevenue));

        protected void Page_Load(object sender, EventArgs e) {
            logger.debug("Entering in TransactionsRevenue.Page_Load()");
            var toolkitScriptManager = Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager ;

            if (toolkitScriptManager != null) {
                // The choice is read from the posted dropdown value on every load. For "C" or "X",
                // ProceedBtn is registered as a full postback control, so its click is not sent as
                // an asynchronous partial postback.
                if(ddlElecDelType.SelectedValue=="C" || ddlElecDelType.SelectedValue=="X")
                    toolkitScriptManager.RegisterPostBackControl(ProceedBtn);
            }
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(Page);

            // Dropdowns are filled only on the first request, and view state keeps their items on
            // postbacks. Refilling them here would reset the user's selections and add the
            // delivery items a second time.
            if(!Page.IsPostBack) {
                SessionContext sctx = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, sctx, "TransactionsRevenue");
                setPageTitle(Resources.Text.ttlTransactionsRevenue);
                loadAllDDls();
                AppUtil.DoWebProLogicForIrpOO(false, true, txtAcctNo);
            }
            logger.debug("Exiting in TransactionsRevenue.Page_Load()");
        }

        private void loadAllDDls() {
            fillServiceProviderDdl();
            loadIssuedLocation();
            loadPermitTypes();
            loadElectDelChannel();
        }

        /// <summary>
        /// Lists clients of type "S" sorted by business name, behind a blank entry. Each item shows
        /// "name-CAN" and posts the CAN, so a provider named North with CAN 1234 appears as
        /// "North-1234" with value "1234".
        /// </summary>
        private void fillServiceProviderDdl() {
            var serviceProviderlst = ((from a in PermitUICFactory.getEntCustomerService().getEntClientDtoByClient_Type("S")
                orderby a.bussClient.BussName
                select a)).ToList();
            ddlReportingSrvsProvider.Items.Clear();
            ddlReportingSrvsProvider.Items.Add(new ListItem("", ""));
            foreach (var entClientDto in serviceProviderlst) {
                var canNo = entClientDto.Can1.ToString();
                var filterLi = new ListItem(entClientDto.bussClient.BussName + "-" + canNo, canNo);
                ddlReportingSrvsProvider.Items.Add(filterLi);
            }
        }

        /// <summary>
        /// Keeps locations whose OffType is "O", "W" or empty, then drops any LocId listed in the
        /// comma-separated ExcludeServiceLocations setting. The rest are sorted by LocId behind a
        /// blank entry. A location "A1" named "Main" shows as "A1-Main" and posts "A1".
        /// </summary>
        private void loadIssuedLocation() {
            var cdLocationDtoList = GenServiceFactory.getCdLocationService().getCdLocationDtoList(); 
            cdLocationDtoList = (from a in cdLocationDtoList
                where StringUtil.equalsIgnoreCaseOr(a.OffType, "O", "W", "")
                select a).ToList();    
            var excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',').ToArray();
            cdLocationDtoList = (from a in cdLocationDtoList
                where !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)
                select a).ToList();
            ddlIssuedLocation.Items.Clear();
            ddlIssuedLocation.Items.Add(new ListItem("", ""));
            cdLocationDtoList = (from a in cdLocationDtoList
                orderby a.LocId
                select a).ToList();
            for (var i = 0; i < cdLocationDtoList.Count; i++) {
                ddlIssuedLocation.Items.Add(new ListItem(
                    cdLocationDtoList[i].LocId + "-" + cdLocationDtoList[i].LocName,
                    cdLocationDtoList[i].LocId.ToString()));
            }
        }

        /// <summary>
        /// Permit types are those for the base jurisdiction in effect today.
        /// </summary>
        private void loadPermitTypes() {
            var cdPermitTypesDtoList =
                odowServiceLocator.getCdPermitTypesService().getPermitTypesDtoList(ODOWSettings.BaseJuris,
                    DateTime.Today);
            AppUtil.fillDropdownPermitTypeList(ddlPermitType, cdPermitTypesDtoList, true);
        }

        /// <summary>
        /// Channels "P" and "F" are removed before the rest of the DELTYPE code list is appended
        /// with AddRange, after any items the dropdown already holds.
        /// </summary>
        private void loadElectDelChannel() {
            var channels = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");
            channels = channels.Where(a => a.Value != "P" && a.Value != "F").ToList();
            ddlElecDelType.Items.AddRange(channels.ToArray());
        }

        /// <summary>
        /// Redirecting to the same URL makes a fresh GET, so IsPostBack is false, the dropdowns are
        /// rebuilt and every field starts empty.
        /// </summary>
        protected void RefreshBtn_Click(object sender, EventArgs e) {
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e) {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"),
                false, false, true);
        }

        protected void ProceedBtn_Click(object sender, EventArgs e) {
            logger.debug("Entering in TransactionsRevenue.ProceedBtn_Click()");
            var appErrors = new AppErrors();
            // Page.IsValid reflects CustomValidator_ServerValidate, which runs during validation
            // before this handler.
            if (Page.IsValid) {
                var permitReport = new PermitReport();
                var appReportPath = "";
                var message = "";
                // With delivery "D", the report is generated and, when a path comes back, shown
                // through ShowOrPrintReport, whose returned text becomes the page message.
                if (ddlElecDelType.SelectedValue == "D") {
                    appReportPath = permitReport.generateTransactionRevenueReport(
                        StringUtil.ConvertToInt(txtAcctNo.Text.Trim()), ddlReportingSrvsProvider.SelectedValue,
                        ddlIssuedLocation.SelectedValue,
                        ddlPermitType.SelectedValue, ddlPermitType.SelectedItem.ToString(),
                        StringUtil.ConvertToDateTime(txtPaymentStartDt.Text),
                        StringUtil.ConvertToDateTime(txtPaymentEndDt.Text),
                        ddlElecDelType.SelectedValue, ddlReportingSrvsProvider.SelectedItem.ToString(),
                        ddlIssuedLocation.SelectedItem.ToString(), appErrors);
                    if (StringUtil.isNotBlank(appReportPath)) {
                        message = AppUtil.ShowOrPrintReport(Page, appReportPath, Resources.Text.lblTransRevenue, "D",
                            "../");
                    }
                }
                else if (ddlElecDelType.SelectedValue == "E") {
                    // The email branch still passes "D" as the delivery type to the generator and
                    // sends the resulting file itself.
                    appReportPath = permitReport.generateTransactionRevenueReport(
                        StringUtil.ConvertToInt(txtAcctNo.Text.Trim()), ddlReportingSrvsProvider.SelectedValue,
                        ddlIssuedLocation.SelectedValue,
                        ddlPermitType.SelectedValue, ddlPermitType.SelectedItem.ToString(),
                        StringUtil.ConvertToDateTime(txtPaymentStartDt.Text),
                        StringUtil.ConvertToDateTime(txtPaymentEndDt.Text), "D",
                        ddlReportingSrvsProvider.SelectedItem.ToString(), ddlIssuedLocation.SelectedItem.ToString(),
                        appErrors);
                    if (StringUtil.isNotBlank(appReportPath)) {
                    var sendMail = new MailSender(EmailTxt.Text.Trim(), "", string.Empty);
                    sendMail.attachFile(appReportPath);
                    var emailVo = new EmailVo();
                    emailVo.Subject = Resources.Text.lblTransRevenue;
                    List<LetterTemplateDto> letterTemplateList = GenServiceFactory.getCorrespondenceService()
                        .getLetterTemplateDtos("PermitAttachment", null, "E", string.Empty);
                    // The last template returned for "PermitAttachment" is used, so the list must
                    // hold at least one entry.
                    var templateName = letterTemplateList[letterTemplateList.Count - 1].FileName;
                    string[] emailCCList = null;
                    var success = sendMail.SendEmailFromTemplate(templateName, emailVo, "ENT", emailCCList);
                    if (success) {
                        message = string.Format(
                            IrpSettings.ApplicationMessages("GEN4091",
                                EmailTxt.Text.Trim()).getMessage());
                    }
                    else {
                        message = string.Format(
                            IrpSettings.ApplicationMessages("GEN4138",
                                EmailTxt.Text.Trim()).getMessage());
                    }
                    }
                }

                // The outcome message is added as an error so that SetValidateMessage displays it
                // in the validator. With any delivery value other than "D" or "E", or when no path
                // comes back, the message stays empty and is still added.
                appErrors.addAppError(new AppError(message));
            }

            SetValidateMessage(appErrors);
            logger.debug("Exiting in TransactionsRevenue.ProceedBtn_Click()");
        }
        protected void ddlElecDelType_SelectedIndexChanged(object sender, EventArgs e)
        {    
            // The email field is shown only for delivery "E". Any other choice hides it and clears
            // its text, because the validator checks any non-empty email whatever the channel.
            if(ddlElecDelType.SelectedValue=="E")
            {
                spEmail.Visible=true;
            }else{
                EmailTxt.Text="";                                                                            
                spEmail.Visible=false;     
            }
        }

        protected void CustomValidator_ServerValidate(object source, System.Web.UI.WebControls.ServerValidateEventArgs args) {
            var appErrors = new AppErrors();
            appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblPaymentStartDate, txtPaymentStartDt.Text.Trim()));
            // SetValidateMessage returns false as soon as any error exists, so the future-date
            // check runs only when the start date passed its format check.
            var ValidatondateFlag = SetValidateMessage(appErrors);

            if (ValidatondateFlag) {
                if (StringUtil.isNotBlank(txtPaymentStartDt.Text.Trim())) {
                    var dt = StringUtil.ConvertToDateTime(txtPaymentStartDt.Text.Trim());
                    if(dt > DateTime.Now)
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26",Resources.Text.lblPaymentStartDate));
                }

            }
            appErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblPaymentEndDate, txtPaymentEndDt.Text.Trim()));
            // The flag covers every error gathered so far, so an error on the start date also
            // skips the future check on the end date.
            ValidatondateFlag = SetValidateMessage(appErrors);

            if (ValidatondateFlag) {
                if (StringUtil.isNotBlank(txtPaymentEndDt.Text.Trim())) {
                    var dt = StringUtil.ConvertToDateTime(txtPaymentEndDt.Text.Trim());
                    if(dt > DateTime.Now)
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26",Resources.Text.lblPaymentEndDate));
                }
            }
            // A non-empty account number must resolve to client details, and GEN4251 is reported
            // when the lookup returns null.
            if (StringUtil.isNotEmpty(txtAcctNo.Text)) {
                var aschCompanyDto =
                    odowServiceLocator.getAccountService().getMaxClientUIDDetail(Convert.ToInt32(txtAcctNo.Text.Trim()));
                if (aschCompanyDto == null) {
                    appErrors.addAppError(new AppError(IrpSettings.ApplicationMessages("GEN4251",Resources.Text.lblAccNo).getMessage()));
                    args.IsValid = false;
                }
            }
            // An empty email is reported only while EmailTxt counts as visible. A non-empty email
            // is format-checked whether or not the field is shown.
            if (EmailTxt.Visible && EmailTxt.Text == "") {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",Resources.Text.lblEmail).getMessage());
                args.IsValid = false;
            }
            else if (EmailTxt.Text != "") {
                appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, EmailTxt.Text.Trim()));
            }

            // The date order is compared only when nothing else failed, so both dates are already
            // known to be valid. For example, a start of 03/10 and an end of 03/01 give CompareTo
            // > 0 and raise GEN4141.
            if (appErrors.size() == 0) {
                if (StringUtil.ConvertToDateTime(txtPaymentStartDt.Text.Trim())
                        .CompareTo(StringUtil.ConvertToDateTime(txtPaymentEndDt.Text)) > 0) {
                    args.IsValid = false;
                    appErrors.addAppError(
                        new AppError(IrpSettings.ApplicationMessages(
                            "GEN4141", Resources.Text.lblPaymentStartDate,
                            Resources.Text.lblPaymentEndDate).getMessage()));
                }
            }


            // Any remaining error or message marks the whole validation as failed.
            if (!SetValidateMessage(appErrors))
                args.IsValid = false;
            SetValidateMessage(appErrors);
        }

        /// <summary>
        /// Returns true only when appErrors holds neither errors nor messages. Otherwise it marks
        /// CustomValidator invalid and sets its text to the combined strings, so each later call
        /// shows everything gathered up to that point.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors) {
            var returnValue = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null) {
                returnValue = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }

            return returnValue;
        }
    }
}
