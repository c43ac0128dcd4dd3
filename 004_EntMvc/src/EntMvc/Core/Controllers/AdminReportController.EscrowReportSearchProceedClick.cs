/*
 * Handles the escrow report search form post: it repopulates and validates the
 * AdminReportSearchVM, then, when validation passes, builds the report chosen by ReportType and
 * delivers it in the way chosen by ElecDevType. Most report types are built by _EntGenerateReport;
 * PDR is built by _GeneratePrePaidReport. Delivery goes through _CoreUtil.ShowOrPrintReport or
 * _CorrespondenceCommandService.sendEmailForAllApp. A snapshot of the session context taken on
 * entry is written back into webContext after most display calls. All collected messages go to
 * _CoreUtil.setModelErrors with ModelState, and the escrow reports view is returned with the same
 * model.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntMvc.Core.Util;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models.Admin;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// This class is used to display, generate and print the various reports for prepaid accounts.
    /// </summary>
    public partial class AdminReportController : BaseController
    {
        #region Supporting Functions for Button Actions
        /// <summary>
        /// Handles Escrow report btn Click of Escrow page.
        /// </summary>
        /// <returns></returns>
        private ActionResult EscrowReportSearchProceedBtn_Click(AdminReportSearchVM model)
        {
            // Get the old session context values
            var sessionContextVo = webContext.ToSessionContext();
            // Holds the text of _EntGenerateReport.Message when the P delivery branch runs; it is
            // not used otherwise.
            string dataSet = string.Empty;
            // Starts false and is changed only through the ref argument of the generator calls
            // below, so it reflects the outcome reported by the last generator that ran.
            bool isEmailSent = false;
            // Stays null unless a ShowOrPrintReport call sets it through its out parameter, so
            // ViewBag.JavaScript can be assigned null on paths that never display anything.
            string pdfFilename = null;
            // This instance is replaced by the validation result on the next step, so anything
            // added here before validation is not kept.
            AppErrors appErrors = new AppErrors();

            // to re-populate model entities
            bindEscrowSearchLoad(model);
            // Both population steps run before validation, so the model returned to the view
            // carries its lists and visibility settings even when validation fails and the page is
            // shown again.
            showHideDetailsForEscrow(model);

            appErrors = ValidateEscrowReportPage(model);

            // A null from extractErrors means validation produced no messages; otherwise the whole
            // report block is skipped and the form is re-rendered with the validation messages
            // only.
            if (appErrors.extractErrors() is null)
            {

                var fromDate = model.FromDate.ConvertToDateTime();
                var toDate = model.ToDate.ConvertToDateTime();
                // CurrentDate is read here because the AVR branch uses it in place of ToDate as
                // the end of its range.
                var currentDate = model.CurrentDate.ConvertToDateTime();
                var reportType = model.ReportType;
                string reportName = string.Empty;
                // These two values are set on the shared _GeneratePrePaidReport instance before
                // any generator runs, so the PDR generator called later sees the delivery type and
                // printer from this request.
                _GeneratePrePaidReport.ElectronicDeliveryType = model.ElecDevType;
                _GeneratePrePaidReport.ElectronicDeliveryDetails = model.Printer;


                string emailId = string.Empty;
                string reportOnPrepayAccount = string.Empty;
                DataSet dataSetDs = new DataSet();

                // ReportType and ElecDevType are dereferenced with instance Equals calls, so a
                // null value reaching this point throws NullReferenceException. The report type
                // checks are separate if statements, but exact matching means at most one of them
                // runs.
                if (model.ReportType.Equals("DSR"))
                {
                    fromDate = model.FromDate.ConvertToDateTime();
                    toDate = model.ToDate.ConvertToDateTime();
                    reportName = "Daily Summary Report";

                    // Returns the report content as a string that is passed on to the display or
                    // email step, and sets isEmailSent through ref. The DataSet out argument is
                    // not read afterwards in this method.
                    reportOnPrepayAccount = _EntGenerateReport.generatePrepaidAccounts(fromDate, toDate, model.SupplementType,
                        model.AccountNO.ConvertToInt(), model.ElecDevType, model.Printer, ref isEmailSent, reportType, webContext.ToSessionContext(), out dataSetDs);

                    // The D check stands apart from the E/P/C chain below it. A D request
                    // therefore runs this block and then falls through the chain without matching
                    // anything else.
                    if (model.ElecDevType.Equals("D"))
                    {
                        // Both branches display the report. The difference is that errors from the
                        // display call are kept only when isEmailSent is true; otherwise GEN1355
                        // is added instead.
                        if (isEmailSent)
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "D", UtilSettings.AppUrl, out pdfFilename, webContext));
                            // Writes the session snapshot taken on entry back into webContext,
                            // which ShowOrPrintReport received, so the session holds the entry
                            // values again after the display.
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "D", UtilSettings.AppUrl, out pdfFilename, webContext);
                            webContext.FromSessionContextVO(sessionContextVo);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }

                    if (model.ElecDevType.Equals("E"))
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = reportName;
                        string templateTxt = Constants.EmailTemplateTxt.Template;
                        // The returned AppErrors replaces the accumulated instance instead of
                        // being merged into it. After the send, only what the email service
                        // reported is shown. The report string is sent as the only item in the
                        // list, to the address in model.EmailId.
                        appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { reportOnPrepayAccount }, emailVo, model.EmailId, templateTxt, "Email", null);


                    }
                    else if (model.ElecDevType.Equals("P"))
                    {
                        // For P, no display call is made. The message that the generator left in
                        // _EntGenerateReport.Message is wrapped in an AppError, so it shows in
                        // ModelState like any other message.
                        dataSet = _EntGenerateReport.Message;
                        appErrors.addAppError(new AppError(dataSet));
                    }
                    else if (model.ElecDevType.Equals("C"))
                    {
                        // For C, the report is generated a second time by the CSV generator, and
                        // its result replaces the string from generatePrepaidAccounts.
                        reportOnPrepayAccount = _EntGenerateReport.generatePrepaidAccountsForCSV(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime(), model.SupplementType, model.AccountNO.ConvertToInt(), model.SupplementType, webContext.ToSessionContext(), reportType);
                        // A blank CSV result skips the display and adds GEN1100 instead.
                        // pdfFilename then stays null, and ViewBag.JavaScript is set to null.
                        if (reportOnPrepayAccount.isNotBlank())
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "C", UtilSettings.AppUrl, out pdfFilename, webContext));
                        }
                        else
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }

                    // Unlike the exact D/E/P/C checks, this one trims and ignores case, so " x"
                    // reaches this block while " d" would match nothing.
                    if (model.ElecDevType.Trim().equalsIgnoreCase("X"))
                    {
                        if (isEmailSent)
                        {
                            // The X path mirrors the D path: display errors are kept when
                            // isEmailSent is true, and GEN1355 replaces them when it is false.
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "X", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "X", UtilSettings.AppUrl, out pdfFilename, webContext);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }

                }
                // DTR follows the same delivery structure as DSR and differs only in its report
                // name, which is passed to ShowOrPrintReport.
                if (model.ReportType.Equals("DTR"))
                {
                    reportName = "Detail Report";
                    reportOnPrepayAccount = _EntGenerateReport.generatePrepaidAccounts(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime(), model.SupplementType,
                      model.AccountNO.ConvertToInt(), model.ElecDevType, model.Printer, ref isEmailSent, reportType, webContext.ToSessionContext(), out dataSetDs);

                    if (model.ElecDevType.Equals("D"))
                    {
                        if (isEmailSent)
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "D", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "D", UtilSettings.AppUrl, out pdfFilename, webContext);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }

                    if (model.ElecDevType.Equals("E"))
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = reportName;
                        string templateTxt = Constants.EmailTemplateTxt.Template;
                        appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT",
                        new List<string>() { reportOnPrepayAccount }, emailVo, model.EmailId, templateTxt, "Email", null);
                    }
                    else if (model.ElecDevType.Equals("P"))
                    {
                        dataSet = _EntGenerateReport.Message;
                        appErrors.addAppError(new AppError(dataSet));

                    }
                    else if (model.ElecDevType.Equals("C"))
                    {
                        reportOnPrepayAccount = _EntGenerateReport.generatePrepaidAccountsForCSV(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime(), model.SupplementType, model.AccountNO.ConvertToInt(), model.SupplementType, webContext.ToSessionContext(), reportType);
                        if (reportOnPrepayAccount.isNotBlank())
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "C", UtilSettings.AppUrl, out pdfFilename, webContext));
                        }
                        else
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1100));
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }

                    if (model.ElecDevType.Trim().equalsIgnoreCase("X"))
                    {
                        if (isEmailSent)
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "X", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, reportName, "X", UtilSettings.AppUrl, out pdfFilename, webContext);
                            webContext.FromSessionContextVO(sessionContextVo);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }
                }
                // UPR handles only the D, E and P delivery types. A C or X request for UPR
                // generates the report but neither displays nor emails it.
                if (model.ReportType.Equals("UPR"))
                {
                    reportOnPrepayAccount = _EntGenerateReport.generatePrepaidAccounts(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime(), model.SupplementType,
                        model.AccountNO.ConvertToInt(), model.ElecDevType, model.Printer, ref isEmailSent, reportType, webContext.ToSessionContext(), out dataSetDs);

                    if (model.ElecDevType.Equals("D"))
                    {
                        if (isEmailSent)
                        {
                            // UPR has no reportName value; its title comes from the localized
                            // AppResources.lblunusedprepay label, which is also used as the email
                            // subject below.
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblunusedprepay, "D", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }
                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblunusedprepay, "D", UtilSettings.AppUrl, out pdfFilename, webContext);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }
                    }

                    // This assignment sits outside the D block, so it runs for every UPR request
                    // and sets null whenever no display call ran, for example for E or P.
                    ViewBag.JavaScript = pdfFilename;

                    if (model.ElecDevType.Equals("E"))
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = AppResources.lblunusedprepay;
                        string templateTxt = Constants.EmailTemplateTxt.Template;
                        appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { reportOnPrepayAccount }, emailVo, model.EmailId, templateTxt, "Email", null);
                    }
                    else if (model.ElecDevType.Equals("P"))
                    {
                        dataSet = _EntGenerateReport.Message;
                        appErrors.addAppError(new AppError(dataSet));
                    }
                }
                // AVR ignores ToDate. For example, with FromDate 01/03, ToDate 10/03 and
                // CurrentDate 15/03, the generator receives 01/03 to 15/03.
                if (model.ReportType.Equals("AVR"))
                {
                    toDate = currentDate;

                    reportOnPrepayAccount = _EntGenerateReport.generatePrepaidAccounts(fromDate, toDate, model.SupplementType, model.AccountNO.ConvertToInt(),
                        model.ElecDevType, model.Printer, ref isEmailSent, reportType, webContext.ToSessionContext(), out dataSetDs);

                    // Within AVR, X is part of the else-if chain after E and P, while D is checked
                    // separately as in the other report types.
                    if (model.ElecDevType.Equals("D"))
                    {
                        if (isEmailSent)
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblavailableescrowreport, "D", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }
                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblavailableescrowreport, "D", UtilSettings.AppUrl, out pdfFilename, webContext);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }

                    if (model.ElecDevType.Equals("E"))
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = AppResources.lblavailableescrowreport;
                        // AVR emails with Constants.EmailTemplateTxt.TemplateVersion, while every
                        // other report type uses Constants.EmailTemplateTxt.Template.
                        string templateTxt = Constants.EmailTemplateTxt.TemplateVersion;
                        appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { reportOnPrepayAccount }, emailVo, model.EmailId, templateTxt, "Email", null);

                    }
                    else if (model.ElecDevType.Equals("P"))
                    {
                        dataSet = _EntGenerateReport.Message;
                        appErrors.addAppError(new AppError(dataSet));
                    }
                    else if (model.ElecDevType.Trim().equalsIgnoreCase("X"))
                    {
                        if (isEmailSent)
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblavailableescrowreport, "X", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblavailableescrowreport, "X", UtilSettings.AppUrl, out pdfFilename, webContext);
                            webContext.FromSessionContextVO(sessionContextVo);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }
                }
                // PDR is produced by _GeneratePrePaidReport rather than _EntGenerateReport. It has
                // no P or C branch, so those delivery types only generate the report and add the
                // generator's own messages.
                if (model.ReportType.Equals("PDR"))
                {
                    string inputSupplementType = model.SupplementTypeList.Where(x => x.Value.equalsIgnoreCase(model.SupplementType)).Select(x => x.Text).FirstOrDefault();
                    reportOnPrepayAccount = string.Empty;

                    // This generator receives the user id and language preference rather than a
                    // session context. It returns its own AppErrors, which are merged, and
                    // supplies the report string through the out argument.
                    appErrors.addAppErrors(_GeneratePrePaidReport.generatePrepaidDepositReport(model.FromDate.ConvertToDateTime(), model.ToDate.ConvertToDateTime(),
                        model.SupplementType, model.AccountNO.ConvertToInt(), model.ElecDevType,
                        model.Printer, ref isEmailSent, webContext.UserId, webContext.UserLanguagePref, out reportOnPrepayAccount));

                    // For PDR, D, E and X form one else-if chain, so exactly one delivery path
                    // runs for these values.
                    if (model.ElecDevType.Equals("D"))
                    {
                        if (isEmailSent)
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblPrepaidDepositReport, "D", UtilSettings.AppUrl, out pdfFilename, webContext));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }
                        else
                        {
                            _CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblPrepaidDepositReport, "D", UtilSettings.AppUrl, out pdfFilename, webContext);
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                            webContext.FromSessionContextVO(sessionContextVo);
                        }

                        ViewBag.JavaScript = pdfFilename;
                    }
                    else if (model.ElecDevType.Equals("E"))
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = AppResources.lblPrepaidDepositReport;
                        string templateTxt = Constants.EmailTemplateTxt.Template;
                        // As in the other E branches, this assignment drops whatever the PDR
                        // generator added to appErrors above.
                        appErrors = _CorrespondenceCommandService.sendEmailForAllApp(webContext.ToSessionContext(), "ENT", new List<string>() { reportOnPrepayAccount }, emailVo, model.EmailId, templateTxt, "Email", null);

                    }
                    else if (model.ElecDevType.Trim().equalsIgnoreCase("X"))
                    {
                        // Unlike the other X blocks, PDR adds GEN1355 when no email was sent and
                        // then always displays the report, keeping the display errors in both
                        // cases.
                        if (!isEmailSent)
                        {
                            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));

                        }

                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportOnPrepayAccount, AppResources.lblPrepaidDepositReport, "X", UtilSettings.AppUrl, out pdfFilename, webContext));
                        webContext.FromSessionContextVO(sessionContextVo);
                        ViewBag.JavaScript = pdfFilename;
                    }

                }

            }

            if (appErrors.extractString() is not null)
            {
                // Copies every collected message, from validation, generation, display or email,
                // into ModelState, so the re-rendered form shows them.
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                return View(ControllerConstants.DisplayPage.ViewEscrowReports.ToString(), model);
            }
            else
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                return View(ControllerConstants.DisplayPage.ViewEscrowReports.ToString(), model);
            }
        }
        #endregion
    }
}
