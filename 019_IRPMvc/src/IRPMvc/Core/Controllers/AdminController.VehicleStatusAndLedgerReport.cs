/*
 * Drives two admin report screens: the vehicle status report and the ledger report. For vehicle
 * status, the proceed handler rebuilds the printer and delivery-type dropdowns and parses the
 * account and fleet keys from the model. It then either checks whether matching supplements exist
 * so the grid can be shown, or builds a report for all vehicles and hands the resulting script to
 * the view. For the ledger report, HandleLedgerReport binds the posted form into a LedgerReportVM
 * and dispatches on the pressed button to the page-load, dropdown-change or proceed handler. The
 * proceed handler validates the input, runs the generator chosen by the report type code, then
 * emails or displays the output. Both flows collect messages in the shared appErrors, copy them
 * into ModelState and place any client script in ViewBag.JavaScript before rendering.
 */
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;


namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {
        /// <summary>
        /// Handles the proceed button on the vehicle status search page and always finishes by
        /// rendering the SearchVehicleStatus view with the same model.
        /// </summary>
        private ActionResult VehicleStatusProceedBtn_Click(IFormCollection incommingFormCollection, AdminReportSearchVM model)
        {
            SessionContext context = webContext.ToSessionContext();
            ActionResult result = null;

            // Tag helpers prefer ModelState values over model values, so clearing ModelState lets
            // the rebuilt dropdowns and converted fields render from the model, and drops binding
            // errors.
            ModelState.Clear();

            // Keeps only the DELTYPE code-table entries whose key is D or X, compared
            // case-insensitively, because those are the only two delivery types handled below.
            Dictionary<String, String> elecDelList = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref).Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "X")).ToDictionary(a => a.Key, a => a.Value);
            List<String> printersList = new List<String>();
            // A blank first entry makes the printer dropdown start empty; a location default of
            // "P1,P2" yields the items "", "P1", "P2".
            printersList.Add(String.Empty);
            printersList.AddRange(_serviceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList<String>());
            model.PrinterList = new List<SelectListItem>();

            foreach (string obj in printersList)
            {
                model.PrinterList.Add(new SelectListItem { Value = obj, Text = obj });
            }
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(elecDelList, false, "D").ToSelectListItems();

            List<String> requiedFludname = new List<String>();
            // Marks the account, fleet number and fleet expiration year fields as required, using
            // the field ids produced by cIdForController.
            requiedFludname.Add(_htmlHelperAdminReportSearchVM.cIdForController(a => a.AccountNO).ToString());
            requiedFludname.Add(_htmlHelperAdminReportSearchVM.cIdForController(a => a.FleetNo).ToString());
            requiedFludname.Add(_htmlHelperAdminReportSearchVM.cIdForController(a => a.FleetExpYear).ToString());
            model.setRequiredProps(requiedFludname);

            // The value -1 means "not given"; the three supplement date values are never assigned
            // below, so they always reach the query as -1.
            int actNbr = -1;
            short fltNbr = -1;
            short fltYear = -1;
            short fltMonth = -1;
            short supNo = -1;
            short suppPendDateMonth = -1;
            short suppPendDateYear = -1;
            short suppStatMonth = -1;

            ISupplementQueryService supplementQueryService = this._iSupplementQueryService;

            // A value that does not fit the target type throws OverflowException, for example a
            // fleet number of 40000 for Convert.ToInt16.
            actNbr = Convert.ToInt32(model.AccountNO);
            fltNbr = Convert.ToInt16(model.FleetNo);
            fltYear = Convert.ToInt16(model.FleetExpYear);
            // A missing expiration month becomes -1 rather than 0.
            fltMonth = model.FleetExpMonth != null ? Convert.ToInt16(model.FleetExpMonth) : Convert.ToInt16(-1);
            // A SupNo whose string form is empty, such as a null nullable number, becomes -1.
            supNo = model.SupNo.ToString().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNo);

            String script = null;

            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

            // Unchecked means only look up supplements for the grid, while checked means generate
            // the unit status report for all vehicles.
            if (!model.chkForAllVeh)
            {
                DataSet ds = null;
                int suppCount = -1;
                // Requests the first page, sorted ascending by ACCOUNT_NBR with the configured
                // block size. The total count comes back through suppCount, but only the row count
                // of the first table decides what happens next.
                ds = supplementQueryService.getSupplementDSForUnitStatusReport(actNbr, fltNbr, fltYear, fltMonth, supNo, suppPendDateMonth, suppPendDateYear, suppStatMonth, 1, "ACCOUNT_NBR", SortDirection.ASC, Constants.UtilSettings.BlockSize, ref suppCount);
                // With no rows, the grid argument is cleared, the grid is left hidden and GEN1355
                // is queued. Otherwise isDisplayGrid tells the view to show the grid.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    ((BaseViewModel)model).grid_argument = null;
                    result = handleGridselect(model);
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                }
                else
                {
                    model.isDisplayGrid = true;
                }

            }
            else
            {
                String[] regPlateExpMonths = { };
                String expMonth = string.Empty;
                FleetDto fltDto = new FleetDto();
                script = string.Empty;
                // Starts from the form's month, with 0 treated as empty, but a found fleet below
                // replaces it.
                if (!(model.FleetExpMonth == 0))
                    expMonth = model.FleetExpMonth.ToString();
                else
                    expMonth = "";

                supNo = model.SupNo.ToString().Length == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(model.SupNo);
                bool isStatusAbort = false;

                // When the fleet exists, its own expiration month is used, and non-positive values
                // are clamped to 0, so a FltExpMonth of -1 gives "0".
                fltDto = _iFleetQueryService.getFleet(actNbr, fltNbr, fltYear, fltMonth);
                if (fltDto != null)
                {
                    int month = fltDto.FltExpMonth <= 0 ? 0 : fltDto.FltExpMonth;
                    expMonth = month.ToString();
                }

                // D calls the standard unit status generator and X calls the Excel one. Any other
                // delivery type leaves script as the empty string set above.
                if (StringUtil.equalsIgnoreCase(model.ElecDevType, "D"))
                {
                    script = generateReport.generateUnitStatusReport(actNbr, fltNbr, fltYear, StringUtil.ConvertToShort(expMonth), supNo, regPlateExpMonths, null, context, ref isStatusAbort);
                }
                else if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                {
                    script = generateReport.generateUnitStatusReportInExcel(actNbr, fltNbr, fltYear, StringUtil.ConvertToShort(expMonth), supNo, regPlateExpMonths, null, context, ref isStatusAbort);
                }

                // An empty result, including an unhandled delivery type, queues ENTCLT104 and
                // clears any page script.
                if (script == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                    ViewBag.JavaScript = null;
                }
                // ShowOrPrintReport turns the generated output into client script (jscript) for
                // the view to run. The session context that was passed to the generator is then
                // written back into webContext.
                if (StringUtil.isNotBlank(script))
                {
                    if (StringUtil.equalsIgnoreCase(model.ElecDevType, "D"))
                    {
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(script, AppResources.hdrvehicleStatsReport, "D", Constants.UtilSettings.AppUrl, out string jscript, webContext));
                        webContext.FromSessionContextVO(context);

                        ViewBag.JavaScript = jscript;
                    }
                    else if (StringUtil.equalsIgnoreCase(model.ElecDevType, "X"))
                    {
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(script, AppResources.hdrvehicleStatsReport, "X", Constants.UtilSettings.AppUrl, out string jscript, webContext));
                        webContext.FromSessionContextVO(context);

                        this.ViewBag.JavaScript = jscript;
                    }

                    // If the generator did not set isStatusAbort, every message gathered so far is
                    // discarded and replaced by GEN1355 alone.
                    if (isStatusAbort == false)
                    {
                        appErrors = new AppErrors();
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1355));
                    }
                }
            }

            // Copies any collected messages into ModelState so the view can display them.
            if (Constants.AppUtil.extractString(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            result = View(Utility.Standard.Util.ControllerConstants.DisplayPage.SearchVehicleStatus.ToString(), model);
            return result;

        }

        #region ledger report /my workFlow

        /// <summary>
        /// Entry point for the ledger report screen. It binds the posted form into a new view model
        /// and restores pre-UI state, then picks a handler from the button name. A first visit,
        /// which is not a postback, runs page load. Exit returns Quit directly, and an unknown
        /// button or a null result falls back to the SearchLedgerReport view.
        /// </summary>
        [NonAction]
        private ActionResult HandleLedgerReport(IFormCollection incommingFormCollection)
        {
            LedgerReportVM vm = new LedgerReportVM();
            ActionResult arVC = null;
            // Blocks synchronously on the asynchronous model binding, so vm is populated before
            // BindPreUIState and the switch read it.
            TryUpdateModelAsync(vm).Wait();
            BindPreUIState(vm);
            if (IsPostBack == true)
            {
                switch ((vm).form_button_Name)
                {
                    case Utility.Core.Util.Buttons.PrintReport:
                        arVC = LedgerReportProceedBtn_Click(incommingFormCollection, vm);
                        break;
                    case Utility.Core.Util.Buttons.PrintExit:
                        return Quit();

                    case Utility.Core.Util.Buttons.NavigateToPageLoad:
                        arVC = LedgerReportPageLoad(incommingFormCollection, vm);
                        break;
                    case Utility.Core.Util.Buttons.DdlReportType:
                        arVC = LedgerReport_Custom(incommingFormCollection, vm);
                        break;
                }
            }
            else
            {
                arVC = LedgerReportPageLoad(incommingFormCollection, vm);
            }
            if (arVC == null)
            {
                arVC = View(Utility.Standard.Util.ControllerConstants.DisplayPage.SearchLedgerReport.ToString(), vm);
            }
            return arVC;
        }


        /// <summary>
        /// Handles a dropdown-change postback. Only the ReportType dropdown triggers extra work,
        /// and any other dropdown name just redisplays the page with ModelState cleared.
        /// </summary>
        private ActionResult LedgerReport_Custom(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            ModelState.Clear();

            switch (model.Form_Dropdown_Name)
            {
                case "ReportType":
                    ReportTypeDdl_SelectedIndexChanged(incommingFormCollection, model);
                    break;

            }
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.SearchLedgerReport.ToString(), model);
        }

        /// <summary>
        /// Rebinds the ledger screen's dropdowns after the report type changes.
        /// </summary>
        public void ReportTypeDdl_SelectedIndexChanged(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            bindLedgerReportDDl(incommingFormCollection, model);
        }
        /// <summary>
        /// Runs the selected ledger report and delivers it by email or on screen, then redisplays
        /// the search page with any messages.
        /// </summary>
        [NonAction]
        private ActionResult LedgerReportProceedBtn_Click(IFormCollection incommingFormCollection, LedgerReportVM model)
        {
            TryUpdateModelAsync(model).Wait();
            // Clearing ModelState drops binding errors, so input checks rely on
            // validateLedgerReport below rather than on data-annotation validation.
            ModelState.Clear();

            if (this.ModelState.IsValid)
            {
                SessionContext sessionContext = webContext.ToSessionContext();
                String reportType = model.ReportType;
                String[] res = new String[] { "", "" };
                DateTime paymentDate = DateTime.MinValue;
                DateTime fromDate = DateTime.MinValue;
                DateTime toDate = DateTime.MinValue;
                String servicelocation = model.ServiceLocation;
                String script = null;

                GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

                // Reports run only when the session's IRP function is "Ledger Report" or "CSR
                // Ledger Report". Otherwise nothing is generated and the page is simply
                // redisplayed.
                if (StringUtil.equalsIgnoreCaseOr(sessionContext.getIrpFunction(), new string[] { "Ledger Report", "CSR Ledger Report" }))
                {
                    // The dates are parsed before validation, and all three stay at
                    // DateTime.MinValue until assigned here.
                    fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                    toDate = StringUtil.ConvertToDateTime(model.ToDate);
                    paymentDate = StringUtil.ConvertToDateTime(model.PaymentDate);
                    // On validation errors the page returns early with the errors and rebound
                    // dropdowns, and no report is generated.
                    validateLedgerReport(appErrors, model);
                    if (Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        bindLedgerReportDDl(incommingFormCollection, model);
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.SearchLedgerReport.ToString(), model);
                    }
                    else
                    {
                        // The report type code selects the generator: S summary, D daily, P
                        // permit, A combined, W web summary. Each returns a two-element array,
                        // where res[1] is passed on for delivery and res[0] is checked against
                        // "0".
                        if (reportType == "S")
                        {
                            res = generateReport.GenerateSummaryDailyRecieptReport(paymentDate, servicelocation, fromDate, toDate, true, model.PaymentDateOption, "IRP", sessionContext);
                            // ElecDelType must be non-null here, and the comparison is
                            // case-sensitive. E emails res[1] to model.EmailId with the subject
                            // "Ledger Report".
                            if (model.ElecDelType.Equals("E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Ledger Report";
                                String body = Utility.Standard.Util.Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string> { res[1] }, emailVo, model.EmailId, body, "Email", null));
                            }
                            else if (model.ElecDelType.Equals("D"))
                            {

                                // D displays the output. When res[0] is "0", every collected
                                // message is replaced by the single GEN1100 message.
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(res[1], AppResources.hdrSummaryLedger, "D", Constants.UtilSettings.AppUrl, out script, webContext));
                                ViewBag.JavaScript = script;
                                if (res[0].Equals("0"))
                                {
                                    appErrors.clear();
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100), true));
                                }
                            }
                        }
                        else if (reportType == "D")
                        {
                            // The daily ledger follows the same E/D delivery pattern as the
                            // summary report.
                            res = generateReport.GenerateDailyLedgerReport(paymentDate, servicelocation, fromDate, toDate, true, model.PaymentDateOption, "IRP", sessionContext);
                            if (model.ElecDelType.Equals("E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Ledger Report";
                                String body = Utility.Standard.Util.Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string> { res[1] }, emailVo, model.EmailId, body, "Email", null));
                            }
                            else if (model.ElecDelType.Equals("D"))
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(res[1], AppResources.hdrDailyLedgerReport, "D", Constants.UtilSettings.AppUrl, out script, webContext));
                                ViewBag.JavaScript = script;
                                if (res[0].Equals("0"))
                                {
                                    appErrors.clear();
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100), true));
                                }
                            }
                        }
                        else if (reportType == "P")
                        {
                            // Unlike the summary and daily calls, the permit generator takes no
                            // boolean flag.
                            res = generateReport.generateDailyPermitReport(paymentDate, servicelocation, fromDate, toDate, model.PaymentDateOption, "IRP", sessionContext);
                            if (model.ElecDelType.Equals("E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Ledger Report";
                                String body = Utility.Standard.Util.Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string> { res[1] }, emailVo, model.EmailId, body, "Email", null));
                            }
                            else if (model.ElecDelType.Equals("D"))
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(res[1], AppResources.hdrPermitLedger, "D", Constants.UtilSettings.AppUrl, out script, webContext));
                                ViewBag.JavaScript = script;
                                if (res[0].Equals("0"))
                                {
                                    appErrors.clear();
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100), true));
                                }
                            }
                        }
                        else if (reportType == "A")
                        {
                            // The combined report's on-screen display reuses the daily ledger
                            // header.
                            res = generateReport.generateCombimedLedgerReports(paymentDate, servicelocation, fromDate, toDate, model.PaymentDateOption, "IRP", sessionContext);
                            if (model.ElecDelType.Equals("E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Ledger Report";
                                String body = Utility.Standard.Util.Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string> { res[1] }, emailVo, model.EmailId, body, "Email", null));
                            }
                            else if (model.ElecDelType.Equals("D"))
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(res[1], AppResources.hdrDailyLedgerReport, "D", Constants.UtilSettings.AppUrl, out script, webContext));
                                ViewBag.JavaScript = script;
                                if (res[0].Equals("0"))
                                {
                                    appErrors.clear();
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100), true));
                                }
                            }
                        }
                        else if (reportType == "W")
                        {
                            // The web summary generator takes its arguments in a different order
                            // (fromDate, toDate, location, paymentDate) and has no payment date
                            // option.
                            res = generateReport.generateWebSummaryReports(fromDate, toDate, servicelocation, paymentDate, "IRP", sessionContext);

                            if (model.ElecDelType.Equals("E"))
                            {
                                EmailVo emailVo = new EmailVo();
                                emailVo.Subject = "Ledger Report";
                                String body = Utility.Standard.Util.Constants.EmailTemplateTxt.CREDENTIALTEMPLATE;
                                emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                appErrors.addAppErrors(_iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string> { res[1] }, emailVo, model.EmailId, body, "Email", null));
                            }
                            else if (model.ElecDelType.Equals("D"))
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(res[1], AppResources.lblWebSummary, "D", Constants.UtilSettings.AppUrl, out script, webContext));
                                this.ViewBag.JavaScript = script;
                                if (res[0].Equals("0"))
                                {
                                    appErrors.clear();
                                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1100), true));
                                }
                            }
                        }

                        // Informational messages and errors are checked separately, and each check
                        // copies the same appErrors into ModelState when it finds entries.
                        if (Constants.AppUtil.extractMessages(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        }
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        }
                    }
                }
            }
            // Every path except the validation failure ends here. The dropdowns are rebound so the
            // redisplayed page has its lists, including when the IRP function did not match.
            bindLedgerReportDDl(incommingFormCollection, model);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.SearchLedgerReport.ToString(), model);
        }
        #endregion
    }
}
