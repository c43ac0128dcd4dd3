/*
 * Builds a ledger payment report page. On first load it fills the delivery-channel, report-type
 * and office drop-downs and sets every date box to today. Changing the report type reloads the
 * offices, swaps which date panel is visible and resets the dates and email. On Proceed, once
 * CustomValidator_ServerValidate has checked the dates and email for the selected type, the page
 * asks PermitReport for a report file and then either shows it for download or mails it through
 * email. SetValidateMessage is shared by validation and the Proceed handler to put the collected
 * errors or status messages into CustomValidator's message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI;
using GenUtil;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.OO;
using GenServiceLayer.service;
using GenServiceLayer.Util;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GenUtil.Util.OO;
using PermitServiceLayer.Util;
using Resources;
using PermitUICOutbound;
using GenOutBound;
using GenUtil.Permit.Dto;
using AjaxControlToolkit;

namespace PermitWebApp.Ledger_Report
{
    public class LedgerReport : McsPage
    {
        /// <summary>
        /// Shared by all requests to the page; it is only used for debug traces at the start and
        /// end of Page_Load and ProceedBtn_Click.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(Ledger_Report.LedgerReport));
        protected void Page_Load(object sender, EventArgs e)
        {
            logger.debug("Starting of LedgerReport.Page_Load()");

            // Controls are filled only on the first request, so postbacks keep the user's current
            // selections instead of being reset.
            if (!IsPostBack)
            {
                SessionContext applVars = UtilSettings.SessionContext;

                HelpUtil.setHelpLink(btnHelp, applVars, "LedgerReport");
                setPageTitle(Text.ttlLedgerReport);
                
                loadElectDelChannel();
                // Report types must be loaded before loadOfficeId, which reads the selected report
                // type; after AddRange the first item is the selected one, and an empty list gives
                // an empty value that falls into the non-W branch.
                loadReportType();

                loadOfficeId(ddlReportType.SelectedValue.Trim());


                // All three date boxes default to today, whichever date panel is visible.
                txtFromDT.Text = AppUtil.DateToString(System.DateTime.Now.Date);
                txtToDate.Text = AppUtil.DateToString(System.DateTime.Now.Date);
                txtPaymentDate.Text = AppUtil.DateToString(System.DateTime.Now.Date);
            }
            logger.debug("Ending of LedgerReport.Page_Load()");
        }

        private void loadReportType()
        {
            // The LEDREP code table supplies the report types; the values this page acts on are S,
            // W, D and A.
            List<ListItem> ttList = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("LEDREP");
            ddlReportType.Items.Clear();
            ddlReportType.Items.AddRange(ttList.ToArray());
        }

        /// <summary>
        /// Rebuilds ddlOfficeID for the given report type and sets whether the user may change it.
        /// Locations whose LocId matches an entry of the comma-separated ExcludeServiceLocations
        /// setting are dropped first, and the office-type filter is applied after that.
        /// </summary>
        private void loadOfficeId(string ReportType)
        {
            SessionContext applVars = UtilSettings.SessionContext;
            List<CdLocationDto> listCdLocationDto;
            listCdLocationDto = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
            string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',');

            listCdLocationDto = listCdLocationDto.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();

            // Type W lists only offices of type W, with no all-offices item and no preselection
            // here, so the first W office starts out selected.
            if (ReportType.Equals("W"))
            {
                listCdLocationDto = listCdLocationDto.Where(a => a.OffType == "W").ToList();
                ddlOfficeID.Items.Clear();
                for (int i = 0; i < listCdLocationDto.Count; i++)
                {
                    // Each item shows "LocId-LocName" and carries LocId as its value; for example,
                    // id 12 named North gives the text "12-North" and the value "12".
                    ddlOfficeID.Items.Add(new ListItem(listCdLocationDto[i].LocId.ToString() + "-" + listCdLocationDto[i].LocName,
                        listCdLocationDto[i].LocId.ToString()));
                }
            }
            else
            {
                listCdLocationDto = listCdLocationDto.Where(a => (a.OffType == "O" || a.OffType == "W")).ToList();
                ddlOfficeID.Items.Clear();
                for (int i = 0; i < listCdLocationDto.Count; i++)
                {
                    ddlOfficeID.Items.Add(new ListItem(listCdLocationDto[i].LocId.ToString() + "-" + listCdLocationDto[i].LocName,
                        listCdLocationDto[i].LocId.ToString()));
                }
                // The all-offices item uses the value O, which ProceedBtn_Click turns into an
                // empty office id.
                ddlOfficeID.Items.Add(new ListItem(Text.txtAllOffices, "O"));
                // Preselects the user's own office when it is listed; otherwise the first item
                // stays selected.
                if (ddlOfficeID.Items.FindByValue(applVars.OfficeId) != null)
                {
                    ddlOfficeID.SelectedValue = applVars.OfficeId;
                }
            }


            // The drop-down is editable only when the session role matches an entry of the
            // comma-separated OOSuperRole setting; other users keep whichever office was
            // preselected above.
            string[] officesToshowPaymentCard = ODOWSettings.OOSuperRole.Split(',');

            if (StringUtil.equalsIgnoreCaseOr(applVars.Role, officesToshowPaymentCard))
            {
                ddlOfficeID.Enabled = true;
            }
            else
            {
                ddlOfficeID.Enabled = false;
            }
        }
        
        private void loadElectDelChannel()
        {
            List<ListItem> objlistdocRequired = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");
            // Delivery codes P and F are removed; Proceed acts on D, which shows the report, and
            // E, which emails it.
            objlistdocRequired = objlistdocRequired.Where(a => a.Value != "P" && a.Value != "F").ToList();
            ddlElecDelType.Items.Clear();
            ddlElecDelType.Items.AddRange(objlistdocRequired.ToArray());
        }


        /// <summary>
        /// Redirecting to the same URL starts a fresh request that is not a postback, so Page_Load
        /// refills every control and all entries are lost.
        /// </summary>
        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            Response.Redirect(Request.RawUrl);
        }

        protected void QuitBtn_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        /// <summary>
        /// Collects date and email errors for the selected report type. Types S and W check the
        /// from and to dates, D and A check the payment date, and any other type skips the date
        /// checks.
        /// </summary>
        protected void CustomValidator_ServerValidate(Object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            if(StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(),new string[] {"S", "W"}))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Text.FromDtLbl, txtFromDT.Text.Trim()));

                // SetValidateMessage returns false as soon as anything has been collected, so the
                // future-date check runs only when the from date passed its format check; by then
                // the validator message has already been set.
                if (SetValidateMessage(appErrors) && StringUtil.isNotBlank(txtFromDT.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtFromDT.Text.Trim()) > System.DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new String[] { Text.FromDtLbl }));
                    }
                }
                // The to date is still format-checked after a from-date error, but its future
                // check and the range check below are skipped once any error exists.
                appErrors.addAppErrors(AppUtil.ValidateDate(Text.lblTodate, txtToDate.Text.Trim()));

                if (SetValidateMessage(appErrors) && StringUtil.isNotBlank(txtToDate.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtToDate.Text.Trim()) > DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new String[] { Text.lblTodate }));
                    }
                }
                // Range check: a from date one day after the to date adds GEN4141, while equal
                // dates pass.
                if (SetValidateMessage(appErrors) && StringUtil.ConvertToDateTime(txtFromDT.Text.Trim()) > StringUtil.ConvertToDateTime(txtToDate.Text.Trim()))
                {
                    appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4141", new String[] { Text.FromDtLbl, Text.lblTodate }));
                }

			}

            else if (StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] { "D", "A" }))
            {
                appErrors.addAppErrors(AppUtil.ValidateDate(Text.lblPaymentDate, txtPaymentDate.Text.Trim()));

                if (SetValidateMessage(appErrors) && StringUtil.isNotBlank(txtPaymentDate.Text.Trim()))
                {
                    if (StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim()) > System.DateTime.Now)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY26", new String[] { Text.lblPaymentDate }));
                    }
                }
            }
			// The email check applies to every report type whenever channel E is chosen; a blank
			// address sets args.IsValid directly, and otherwise the address format is validated.
			if (ddlElecDelType.SelectedValue.Trim() == "E")
			{
				if (txtEmail.Text.Trim() == string.Empty)
				{
					args.IsValid = false;
					appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", new string[] { Text.lblEmail }).getMessage());
				}
				else
				{
					appErrors.addAppErrors(AppUtil.ValidateEmailId(Text.lblEmail, txtEmail.Text.Trim()));
				}

			}


			// This last call writes every collected message, the email ones included, into
			// CustomValidator and fails validation if any exist.
			if (!SetValidateMessage(appErrors))
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Rebuilds the offices for the new type, then shows the from/to panel for S and W or the
        /// payment-date panel for D and A; any other value leaves visibility unchanged.
        /// </summary>
        protected void ddlReportType_SelectedIndexChanged(object sender, EventArgs e)
        {
            loadOfficeId(ddlReportType.SelectedValue.Trim());

            if (StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] { "S", "W"}))
            {
                divFromToDate.Visible = true;
                divPaymentDate.Visible = false;
            }
            else if(StringUtil.equalsIgnoreCaseOr(ddlReportType.SelectedValue.Trim(), new string[] {"D","A"}))
            {
                divFromToDate.Visible = false;
                divPaymentDate.Visible = true;
            }
            
            txtFromDT.Text = string.Empty;
            txtToDate.Text = string.Empty;
            txtPaymentDate.Text = string.Empty; 
            

            // Reselects the session office after loadOfficeId, which does not do this itself for
            // type W; if the office is not listed, the first item stays selected.
            if (ddlOfficeID.Items.FindByValue(UtilSettings.SessionContext.OfficeId) != null)
            {
                ddlOfficeID.SelectedValue = UtilSettings.SessionContext.OfficeId;
            }

            txtEmail.Text = string.Empty;
            // The net result of the clearing above and these lines is today's date in all three
            // boxes after each type change.
            txtFromDT.Text = AppUtil.DateToString(System.DateTime.Now.Date);
            txtToDate.Text = AppUtil.DateToString(System.DateTime.Now.Date);
            txtPaymentDate.Text = AppUtil.DateToString(System.DateTime.Now.Date);
        }

        /// <summary>
        /// Returns true when appErrors holds neither errors nor messages; otherwise it marks
        /// CustomValidator invalid and sets its ErrorMessage to the combined text. The status
        /// strings that ProceedBtn_Click adds reach the user the same way.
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
        /// <summary>
        /// The email input group is visible only for channel E.
        /// </summary>
        protected void ddlElecDelType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ddlElecDelType.SelectedValue.Trim() == "E")
            {
                divEmail.Visible = true;
            }
            else
            {
                divEmail.Visible = false;
            }
        }

        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            logger.debug("Starting of LedgerReport.ProceedBtn_Click()");
            // Page.IsValid includes the result of CustomValidator_ServerValidate, so nothing is
            // generated when any date or email error was found.
            if (Page.IsValid)
            {
                SessionContext ctx = UtilSettings.SessionContext;
                
                string rfOptionStr = ddlReportType.SelectedValue.Trim();
                // getReportName is indexed by the report type code and supplies the title used for
                // display and the email subject.
                string reportName = ODOWConstants.ReportType.getReportName[rfOptionStr];
                
                AppErrors appError = new AppErrors();
                
                
                DateTime fromDate = DateTime.MinValue;
                DateTime toDate = DateTime.MinValue;
                DateTime paymentDate = DateTime.MinValue;
                // The value O (all offices) becomes an empty office id; officeName is the display
                // text and is passed only to the W report.
                string officeId = ddlOfficeID.SelectedValue.Equals("O") ? string.Empty : ddlOfficeID.SelectedValue.ToString();
                string officeName = ddlOfficeID.SelectedItem.Text;
                string path = string.Empty;
                // The D, S and A generators fill count by reference; zero adds the IRPLEDGER05
                // message, and the file is then still shown or emailed.
                int count = 0;

                var rf = new PermitReport();

                if (rfOptionStr == "D")  //Daily Detail Payment Report
                {

                    paymentDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());

                    path = rf.generateDailyDetailReport(paymentDate, officeId, ctx, ref count, rfOptionStr);

                    if (count == 0)
                    {
                        appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05));
                    }

                    if (ddlElecDelType.SelectedValue.Trim() == "D")
                    {

                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, path, reportName.Trim(), "D", "../"));
                    }

                    else if (ddlElecDelType.SelectedValue.Trim() == "E")
                    {
                        appError.addAppError(email(path, "", reportName));
                    }
                }
                else if (rfOptionStr == "S") //Daily Summary Payment Report
                {

                    fromDate = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                    toDate = StringUtil.ConvertToDateTime(txtToDate.Text.Trim());

                    path = rf.generateDailySummaryReport(fromDate, toDate, officeId, ctx, ref count, rfOptionStr);

                    if (count == 0)
                    {
                        appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05));
                    }

                    if (ddlElecDelType.SelectedValue.Trim() == "D")
                    {

                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, path, reportName.Trim(), "D", "../"));
                    }

                    else if (ddlElecDelType.SelectedValue.Trim() == "E")
                    {
                        appError.addAppError(email(path, "", reportName));
                    }

                }

                else if (rfOptionStr == "A")
                {
                    // Type A passes the single payment date as the payment, from and to arguments
                    // alike.
                    paymentDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());

                    fromDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());
                    toDate = StringUtil.ConvertToDateTime(txtPaymentDate.Text.Trim());

                    path = rf.generateDailyLedgerReport(paymentDate,fromDate, toDate, officeId, ctx, ref count);

                    if (count == 0)
                    {
                        appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05));
                    }

                    if (ddlElecDelType.SelectedValue.Trim() == "D")
                    {

                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, path, reportName.Trim(), "D", "../"));
                    }

                    else if (ddlElecDelType.SelectedValue.Trim() == "E")
                    {
                        appError.addAppError(email(path, "", reportName));
                    }
                }

                else if (rfOptionStr == "W") //Web Summary Payment Report
                {
                    // generateWebSummaryReports returns a pair: files[0] is compared with "0" as
                    // the no-data marker, and files[1] is the path that is shown or emailed.
                    string[] files = new string[2];
                   
                    paymentDate = DateTime.MinValue;
                    fromDate = StringUtil.ConvertToDateTime(txtFromDT.Text.Trim());
                    toDate = StringUtil.ConvertToDateTime(txtToDate.Text.Trim());    

                    files = rf.generateWebSummaryReports(fromDate, toDate, officeId, DateTime.MinValue, officeName);

                    // For W the email is sent without a row check, and IRPLEDGER05 is added only
                    // on the display path.
                    if (ddlElecDelType.SelectedValue.Equals("E"))
                    {
                      appError.addAppError(email(files[1], "", reportName));
                    }

                    if (ddlElecDelType.SelectedValue.Equals("D"))
                    {
                        // W uses hdrWebSummary as the display title instead of reportName.
                        appError.addAppError(AppUtil.ShowOrPrintReport(Page, files[1], Resources.Text.hdrWebSummary, "D", "../"));

                        if (files[0].Equals("0"))
                        {
                            appError.addAppError(IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPLEDGER05));
                        }

                    }
                }
                // Puts the generation, display and email messages into CustomValidator.
                SetValidateMessage(appError);
            }
            logger.debug("Ending of LedgerReport.ProceedBtn_Click()");
        }

        /// <summary>
        /// Mails the file at path to the address typed in txtEmail, with reportName upper-cased as
        /// the subject. It returns GEN4091 text on success or GEN4138 text on failure, each built
        /// with that address.
        /// </summary>
        public string email(string path, string address, string reportName)
        {
            string mailStatus = string.Empty;
           

            var mailer = new MailSender(txtEmail.Text.Trim(), "", string.Empty);
            mailer.attachFile(path);
            EmailVo vo = new EmailVo();
            vo.Subject = StringUtil.upperCase(reportName);

            List<LetterTemplateDto> list = new List<LetterTemplateDto>();
            list = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PermitAttachment", null, "E", "");
            // The last template in the returned PermitAttachment list supplies the HTML body file.
            string attachmentHmtlTemplate = list[list.Count - 1].FileName;

            string[] empty = null;

            if (mailer.SendEmailFromTemplate(attachmentHmtlTemplate, vo, "ENT", empty))
            {
                mailStatus = string.Format(IrpSettings.ApplicationMessages("GEN4091", txtEmail.Text.Trim()).getMessage());
            }
            else
            {
                mailStatus = string.Format(IrpSettings.ApplicationMessages("GEN4138", txtEmail.Text.Trim()).getMessage());
            }

            return mailStatus;
        }
        /// <summary>
        /// Control fields bound to the markup by ID; SetValidateMessage writes to CustomValidator,
        /// and the div fields are toggled to show or hide whole input groups.
        /// </summary>
        protected ValidationSummary ValidationSummary;
        protected CustomValidator CustomValidator;
        protected Label lblHeader;
        protected Label lblHeaderTitle;
        protected Panel pnlSearchRenewal;
        protected Label lblReportType;
        protected DropDownList ddlReportType;
        protected Label lblServiceLoc;
        protected DropDownList ddlOfficeID;
        protected HtmlGenericControl divFromToDate;
        protected Label lblFromDT;
        protected TextBox txtFromDT;
        protected FilteredTextBoxExtender ExpDateFltExt;
        protected CalendarExtender ClExtFromDT;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender3;
        protected Label lblToDate;
        protected TextBox txtToDate;
        protected FilteredTextBoxExtender FilteredTextBoxExtender1;
        protected CalendarExtender ExpDatetxtExpiryTo;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender1;
        protected HtmlGenericControl divPaymentDate;
        protected Label lblPaymentDT;
        protected TextBox txtPaymentDate;
        protected FilteredTextBoxExtender fltePaymentDate;
        protected CalendarExtender CalendarExtender1;
        protected TextBoxWatermarkExtender TextBoxWatermarkExtender2;
        protected Label lblElecDelType;
        protected DropDownList ddlElecDelType;
        protected HtmlGenericControl divEmail;
        protected HtmlGenericControl spnAsterisk;
        protected Label lblEmail;
        protected TextBox txtEmail;
        protected HtmlTable ButtonTable;
        protected Button ProceedBtn;
        protected Button RefreshBtn;
        protected Button QuitBtn;
        protected Button btnHelp;
    }
}
