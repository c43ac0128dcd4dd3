/*
 * An ASP.NET Web Forms page that collects a region, office, issuer, payment date and delivery
 * channel, checks them on the server, then builds a daily production revenue report and shows it,
 * sends it as a file download, or emails it. On the first request Page_Load fills the channel,
 * region and office lists, and the office list depends on the region that was preselected.
 * CustomValidator_ServerValidate gathers errors in an AppErrors, and SetValidateMessage copies
 * them onto CustomValidator, which ProceedBtn_Click checks through Page.IsValid. ProceedBtn_Click
 * then calls SetValidateMessage again so that messages from report generation or email also appear
 * in the validation summary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

using AjaxControlToolkit;
using GenUtil.Dto;
using PermitServiceLayer.Util;
using GenServiceLayer.Util;
using GenUtil.Dto.Enterprise;
using GenServiceLayer.service;
using GenUtil.Permit.Dto;
using GenUtil.Util;
using GenUtil.Util.OO;

namespace PermitWebApp.Reports
{
    public partial class DailyProductionRevenueSearch : McsPage
    {
        /// <summary>
        /// The lists are filled only on the first request, and in order: channels, then regions
        /// (which may preselect the user's region), then offices for whatever region ended up
        /// selected, so loadOfficeID must run after loadRegions.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(Page);
            if (!IsPostBack)
            {
                
                //get help
                SessionContext ctx = UtilSettings.SessionContext;
                HelpUtil.setHelpLink(btnHelp, ctx, "DailyProductionRevenueSearch");
                setPageTitle(Resources.Text.ttlDailyProductionRevenueSearch);

                loadElectDelChannel();
                loadRegions();
                List<CdLocationDto> master = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
                master = master.Where(a => a.OffType == "O").ToList();
                // If the user's office is not among the filtered locations, no region is
                // preselected and the offices shown belong to the first region in the list.
                loadOfficeID(ddlRegion.SelectedValue);
                // The user's office is preselected when it is listed. Only offices with OffType "O"
                // or "W" that are not excluded are listed.
                ListItem officeItem = ddlOfficeID.Items.Cast<ListItem>().FirstOrDefault(a => a.Value.Trim().ToUpper() == UtilSettings.SessionContext.OfficeId.Trim().ToUpper());
                if (officeItem != null)
                {
                    ddlOfficeID.SelectedValue = officeItem.Value;
                }
            }

            // This runs on every request, outside the IsPostBack check. For CSV ("C") and Excel
            // ("X") it registers ProceedBtn for a full postback, so the file written to Response
            // in ProceedBtn_Click is not sent through an asynchronous partial update. It reads the
            // channel value as posted.
            var tsm = (Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager);
            
            if (tsm != null)
            {
                if (ddlElecDelType.SelectedValue == "C" || ddlElecDelType.SelectedValue == "X")
                {
                    tsm.RegisterPostBackControl(ProceedBtn);
                }
            }
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(Page);
        }
       
        /// <summary>
        /// Keeps a REGNOO code-table region only when at least one non-excluded location belongs to
        /// it. Each item shows TableE when the user's language preference is "E" and TableF
        /// otherwise, with TableCode as its value.
        /// </summary>
        private void loadRegions()
        {
            SessionContext ctx = UtilSettings.SessionContext;
            List<CodeTableDto> codeTableRegion = GenServiceFactory.getCodeTableService().getAllCodeTable("REGNOO");
            ddlRegion.Items.Clear();
            List<CdLocationDto> cdLocationDtos = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
            // Split does not trim, so each excluded location ID must appear in the setting exactly
            // as it is stored, with no spaces after the commas.
            string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',');
            cdLocationDtos = cdLocationDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();
            // Example: if the remaining locations carry only the regions "N" and "S", a code-table
            // row with TableCode "E" is dropped.
            codeTableRegion = codeTableRegion.Where(a => cdLocationDtos.Select(b => b.Region).Distinct().Contains(a.TableCode)).ToList();
            List<ListItem> regions = new List<ListItem>();
            for (int i = 0; i < codeTableRegion.Count; i++)
            {
                regions.Add(new ListItem(ctx.UserLanguagePref.Equals("E") ? codeTableRegion[i].TableE : codeTableRegion[i].TableF, codeTableRegion[i].TableCode.ToString()));
            }
            ddlRegion.Items.AddRange(regions.ToArray());
            // The region is preselected only when the session office is in the filtered location
            // list. The match trims and upper-cases both LocId and OfficeId.
            CdLocationDto userLocation = cdLocationDtos.Where(a => a.LocId.Trim().ToUpper() == UtilSettings.SessionContext.OfficeId.Trim().ToUpper()).FirstOrDefault();
            if (userLocation != null)
            {
                string region = userLocation.Region;
                ddlRegion.SelectedValue = region;
            }
        }

        /// <summary>
        /// Takes the DELTYPE code list, removes "P" and "F", and appends CSV ("C") and EXCEL ("X").
        /// ProceedBtn_Click acts only on "D", "E", "X" and "C", so any other value posts back
        /// without producing a report.
        /// </summary>
        private void loadElectDelChannel()
        {
            List<ListItem> delTypes = GenServiceFactory.getCodeTableService().getCodeTableListItemsWoCode("DELTYPE");
            delTypes = delTypes.Where(a => a.Value != "P" && a.Value != "F").ToList();
            delTypes.Add(new ListItem("CSV", "C"));
            delTypes.Add(new ListItem("EXCEL", "X"));
            ddlElecDelType.Items.Clear();
            ddlElecDelType.Items.AddRange(delTypes.ToArray());
        }

        /// <summary>
        /// Builds the office list for one region: offices of type "O" or "W", minus excluded
        /// locations, whose Region equals the argument exactly, sorted by LocId. Example: LocId
        /// "101" with LocName "Main" becomes the text "101-Main" with the value "101".
        /// </summary>
        private void loadOfficeID(string region)
        {
            List<CdLocationDto> master = GenServiceFactory.getCdLocationService().getCdLocationDtoList();
            master = master.Where(a => a.OffType == "O" || a.OffType == "W").ToList();
            string[] excludeServiceLocations = ODOWSettings.ExcludeServiceLocations.Split(',');
            master = master.Where(a => !StringUtil.equalsIgnoreCaseOr(a.LocId, excludeServiceLocations)).ToList();
            master = master.Where(a => a.Region == region).ToList();
            ddlOfficeID.Items.Clear();
            // With this blank first entry, no office is chosen by default, and an empty officeID
            // reaches the report when the user picks none.
            ddlOfficeID.Items.Add(new ListItem(string.Empty, string.Empty));
            master = master.OrderBy(a => a.LocId).ToList();
            for (int i = 0; i < master.Count; i++)
            {
                ddlOfficeID.Items.Add(new ListItem(master[i].LocId.ToString() + "-" + master[i].LocName, master[i].LocId.ToString()));
            }
        }

        /// <summary>
        /// Redirecting to the raw URL makes a fresh GET, so IsPostBack is false and every list and
        /// input is rebuilt from scratch.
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
        /// The checks run in this order: a payment date is required, an entered issuer must match
        /// an existing user, the date format is checked, and an email is required and checked when
        /// the channel is "E". Each failure sets args.IsValid to false.
        /// </summary>
        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors appErrors = new AppErrors();
            if (txtpaymentDate.Text.Trim() == string.Empty)
            {
                args.IsValid = false;
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblPaymentDate).getMessage());
            }
            if (txtIssuer.Text.Trim() != string.Empty)
            {
                MvUserDto mvUser = GenServiceFactory.getMvUserService().getMvUserDto(txtIssuer.Text.Trim());
                if (mvUser == null)
                {
                    args.IsValid = false;
                    appErrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT64", Resources.Text.lblIssuer));
                }
            }

            // The format check runs only when there are no earlier errors. An empty date therefore
            // gets only the required message, and an unknown issuer also suppresses the
            // date-format message.
            if (appErrors.size() == 0)
            {
                if (!AppUtil.ValidateDate(txtpaymentDate.Text.Trim()))
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4251", Resources.Text.lblPaymentDate).getMessage());
                }
            }


            if (ddlElecDelType.SelectedValue.Trim() == "E")
            {
                if (txtEmail.Text.Trim() == string.Empty)
                {
                    args.IsValid = false;
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223", Resources.Text.lblEmail).getMessage());
                }
                else
                {
                    // Errors from ValidateEmailId do not set args.IsValid here. SetValidateMessage
                    // below detects them and marks the args invalid.
                    appErrors.addAppErrors(AppUtil.ValidateEmailId(Resources.Text.lblEmail, txtEmail.Text.Trim()));
                }
            }              

            if (!SetValidateMessage(appErrors))
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Returns false and fills CustomValidator whenever AppErrors holds either errors or
        /// messages, so any informational message also marks the validator invalid and is shown in
        /// the summary.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool success = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                success = false;
                CustomValidator.IsValid = false;
                CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return success;
        }

        /// <summary>
        /// Runs only after the validators pass. The two flags passed to
        /// generateDailyProductionRevenue differ by channel: "D" and "E" pass (true, false), "X"
        /// passes (false, false) and "C" passes (false, true).
        /// </summary>
        protected void ProceedBtn_Click(object sender, EventArgs e)
        {
            if (Page.IsValid)
            {
                SessionContext ctx = UtilSettings.SessionContext;
                AppErrors appErrors = new AppErrors();
                PermitReport report = new PermitReport();
                DateTime paymentDate = StringUtil.ConvertToDateTime(txtpaymentDate.Text.Trim());
                string region = ddlRegion.SelectedValue;
                string officeID = ddlOfficeID.SelectedValue;
                string issuer = txtIssuer.Text.Trim();
                string reportPath = string.Empty;
                if (ddlElecDelType.SelectedValue == "D")
                {
                    reportPath = report.generateDailyProductionRevenue(region, officeID, issuer, paymentDate, true, false, appErrors);
                    appErrors.addAppError(AppUtil.ShowOrPrintReport(this.Page, reportPath, Resources.Text.hdrDailyPermitProductionRevenue, "D", "../"));
                }
                else if (ddlElecDelType.SelectedValue == "X")
                {
                    reportPath = report.generateDailyProductionRevenue(region, officeID, issuer, paymentDate, false, false, appErrors);
                    // Writes the file to Response, which depends on the full-postback registration
                    // made in Page_Load for "X" and "C".
                    AppUtil.fileOpenSaveCancelDisplay(Response, reportPath);
                }
                else if (ddlElecDelType.SelectedValue == "C")
                {
                    reportPath = report.generateDailyProductionRevenue(region, officeID, issuer, paymentDate, false, true, appErrors);
                    AppUtil.fileOpenSaveCancelDisplay(Response, reportPath);
                }
                else if (ddlElecDelType.SelectedValue == "E")
                {
                    reportPath = report.generateDailyProductionRevenue(region, officeID, issuer, paymentDate, true, false, appErrors);
                    appErrors.addAppError(email(reportPath, txtEmail.Text.Trim(), Resources.Text.hdrDailyPermitProductionRevenue));
                }
                // Messages collected from generation, display or email are shown through the same
                // validator summary as the input errors.
                SetValidateMessage(appErrors);
            }
        }

        /// <summary>
        /// Sends the report at path as an attachment to the address typed in txtEmail, using a
        /// "PermitAttachment" letter template. Returns the GEN4091 message on success and GEN4138
        /// otherwise, each formatted with that address.
        /// </summary>
        public string email(string path, string address, string subjectReport)
        {
            string lsIsSendingSuccess = "";

            MailSender sender = new MailSender(txtEmail.Text.Trim(), "", string.Empty);
            sender.attachFile(path);
            EmailVo message = new EmailVo();
            message.Subject = subjectReport;
            string[] laBcc = null;

            List<LetterTemplateDto> LT = new List<LetterTemplateDto>();
            LT = GenServiceFactory.getCorrespondenceService().getLetterTemplateDtos("PermitAttachment", null, "E", string.Empty);
            int i = LT.Count;
            // Uses the last template in the returned list, at index Count - 1.
            string lsTemplateName = LT[i - 1].FileName;


            if (sender.SendEmailFromTemplate(lsTemplateName, message, "ENT", laBcc))
            {
                lsIsSendingSuccess =  string.Format(IrpSettings.ApplicationMessages("GEN4091",
                    txtEmail.Text.Trim()).getMessage());

               
            }
            else
            {

                lsIsSendingSuccess = string.Format(IrpSettings.ApplicationMessages("GEN4138",
                                        txtEmail.Text.Trim()).getMessage());
            }

            
            return lsIsSendingSuccess;


        }



        /// <summary>
        /// Shows the email row only for channel "E". When it is hidden, the box is cleared so a
        /// stale address does not carry over to a later email request.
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
                lblEmail.Visible = false;
                txtEmail.Visible = false;
                lblColonEmail.Visible = false;
                txtEmail.Text =string.Empty;
                spnEmail.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilding the office list discards the earlier office choice and leaves the blank entry
        /// selected.
        /// </summary>
        protected void ddlRegion_SelectedIndexChanged(object sender, EventArgs e)
        {            
            loadOfficeID(ddlRegion.SelectedValue.Trim());
        }


    }
}
