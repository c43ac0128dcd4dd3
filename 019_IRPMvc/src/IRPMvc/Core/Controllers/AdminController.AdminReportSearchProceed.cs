/*
 * Runs the proceed step of the admin report search page for many report functions. The posted
 * model first gets its drop-down lists and the shared validation; if no error remains, the
 * function name held in webContext picks one branch. That branch checks its own fields, calls a
 * generator on the request's GenerateReport instance and passes the resulting file to
 * ShowOrPrintReport. Display calls are followed by copying the saved session snapshot back into
 * webContext, and the out script lands in ViewBag.JavaScript. Results travel through two channels,
 * the replaceHTML string and the appErrors collection, and both are written into ModelState before
 * the same search view is returned.
 */
using System.Data;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using Unity;
using Serilog;
using System.Collections.Generic;
using Utility.Core.Util;
using Util = Utility.Standard.Util;
using Vo = Utility.Standard.Vo;
using Utility.Core;
using System.Linq;
using Fees;
using System.Transactions;
using System;  
using System.Diagnostics;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting.Server;
using Utility.Core.Extensions;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Admin;
using System.Security.Claims;
using UT = Utility.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Extensions;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using System.Data.SqlTypes;

namespace IRPMvc.Core.Controllers
{
    using Util = Utility.Standard.Util;
    public partial class AdminController : BaseController
    {
        #region ADMIN REPORTS

        /// <summary>
        /// Receives the bound view model and returns the search view. Besides messages, branches
        /// can change the model before it is shown again: they refill Fleettypes or
        /// ElecDevTypeList, replace null FromDt and ToDt with empty strings in the PRISM branch, or
        /// mark StartDate and EndDate as required in the supplement-keyed branch.
        /// </summary>
        private ActionResult AdminReportSearchProceedBtn_Click(AdminReportSearchVM mdlAdminReportSearch)
        {
            // After this, ModelState holds only entries added by this method, so the IsValid
            // checks below and the final setModelErrors see only messages raised here.
            ModelState.Clear();
            // This is the snapshot taken before any report runs. Every branch that calls
            // ShowOrPrintReport passes webContext to it and then calls FromSessionContextVO with
            // this value. A new branch should keep that pairing.
            Util.SessionContext sessionContext = webContext.ToSessionContext();
            // Several branches set ElectronicDeliveryType and ElectronicDeliveryDetails on this
            // object before calling a generator. The generator call must come after those
            // assignments, and the instance carries request-specific state.
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();
            // Holds one whole message, not a list, so each assignment overwrites the previous
            // text. The office statistics, certified cheque and CMV registration branches fill it;
            // the other branches report through appErrors.
            string replaceHTML = string.Empty;
            // Report title handed to ShowOrPrintReport in many branches. It starts empty, so the
            // equipment, large account, GVW over 54999 and supplement report branches never assign
            // it and display their files with an empty title.
            string replaceHTMLeSustide = "";
            // File name returned by most generators. Only one case runs per request, so this empty
            // start value is what the blank checks see when a branch skips every generator, for
            // example when the delivery code matches none of its tests.
            string outFile = "";
            // Success flag that generators set through ref. Its false start value matters: a
            // branch whose D and X tests both fail never calls a generator, so its !retVal check
            // still fires and shows GEN1355.
            bool retVal = false;
            // Receives the out value of ShowOrPrintReport and is then copied into
            // ViewBag.JavaScript. When no display call runs, it stays null and the page gets a
            // null script.
            string outputFile = null;
            // Start values for the date range. Only the fee revenue, office statistics, PRISM and
            // jurisdiction fee summary branches overwrite them before use.
            DateTime formdte = DateTime.MinValue;
            DateTime enddte = DateTime.MinValue;
            // Message collection for the whole request. It starts empty and validateAdminreport
            // may swap in its own result. Branches then either add to it or replace it with a new
            // object that holds a single message.
            Util.AppErrors appErrors = new Util.AppErrors();

            // The drop-down lists are bound before any validation so that the view has its lists
            // even when the method returns early with errors.
            bindDropDownforAdminReportSearch(mdlAdminReportSearch);
            // validateAdminreport runs only while ModelState is valid. Otherwise appErrors keeps
            // the empty object created above, and the dispatch gate below judges that object.
            if (ModelState.IsValid)
            {
                // The returned collection replaces the empty one instead of being merged with it,
                // so its messages alone decide whether the switch runs.
                appErrors = validateAdminreport(mdlAdminReportSearch);
            }
            // The switch runs only when the shared validation produced no errors. Otherwise the
            // else branch only reloads the TA REPORT fleet types and shows the errors.
            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
            {
                // The dispatch key is the function held in webContext, not a field of the posted
                // model. Matching is exact and case-sensitive. A function with no case produces no
                // report, and the view returns with whatever messages exist.
                switch (webContext.IrpFunction)
                {
                    case "Annual Report of Plan Activity":
                        // init prepares the model and Proceed runs the report. The pair receives
                        // only the model, and this case sets no message, script or file of its
                        // own.
                        AnnualActivityPlan_init(mdlAdminReportSearch);
                        AnnualActivityPlan_Proceed(mdlAdminReportSearch);
                        break;

                    case "ADMINISTRATION FEE REVENUE":
                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null || appErrors.AppError.Length == 0)
                        {
                            // FromDt and ToDt are strings, so ToString returns the same text.
                            // Calling it on a null reference throws, so both dates must be posted
                            // for this case to complete.
                            formdte = Util.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt.ToString());
                            enddte = Util.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt.ToString());
                            // ServiceLocation must be non-null here, because ToString on a null
                            // string throws NullReferenceException.
                            string lsSvcLoc = mdlAdminReportSearch.ServiceLocation.ToString();
                            // The fee revenue generator gets the delivery code and a session
                            // context taken fresh from webContext, not the snapshot saved at the
                            // start. The display decision below is made only after the file
                            // exists.
                            var sFeeOutFile = generateReport.generateAdministrationFeeRevenue(formdte, enddte, lsSvcLoc, mdlAdminReportSearch.ElecDevType, webContext.ToSessionContext());
                            if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "E"))
                            {

                            }
                            else
                            {
                                // Display only happens for delivery types other than E; the fee
                                // revenue file is generated before that choice in every case.
                                _CoreUtil.ShowOrPrintReport(
                                    sFeeOutFile,
                                    AppResources.hdrAdminFeeRevRpt, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript = outputFile;
                                // IRPREP42 is added as an application message next to the
                                // displayed file, so a successful display ends with both the popup
                                // script and this text.
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.IRPREP42));
                            }
                        }
                        break;
                    case "OFFICE STATISTICS":
                        // Here FromDt and ToDt go straight to ConvertToDateTime, without the
                        // ToString step used in the fee revenue case.
                        formdte = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt);
                        enddte = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt);
                        // ProccessMode is passed to both office statistics generators as the
                        // report mode, together with ReportType and ServiceLocation.
                        var lsRptMode = mdlAdminReportSearch.ProccessMode;
                        outFile = "";
                        // The D and C checks are separate ifs with a single code each, so at most
                        // one runs. If neither matches, outputFile stays null and no message is
                        // set.
                        if (UT.StringUtil.equalsIgnoreCaseOr(mdlAdminReportSearch.ElecDevType, "D"))
                        {
                            // The D generator takes the date range, mode, report type, service
                            // location and a fresh session context. Its file name is checked for
                            // blank before anything is displayed.
                            outFile = generateReport.generateOffcStatPerfReport(formdte, enddte, lsRptMode,mdlAdminReportSearch.ReportType, mdlAdminReportSearch.ServiceLocation, webContext.ToSessionContext());
                            if (UT.StringUtil.isNotBlank(outFile))
                            {
                                // Display code D goes with the office statistics title. The C path
                                // below uses the same title with code C.
                                _CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.hdrOfficeStatPerfRpt, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                // Office statistics reports success and empty output through
                                // replaceHTML, not appErrors. A blank file name gives GEN1100.
                                replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.IRPREP43);
                            }
                            else
                            {
                                replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.GEN1100);
                            }
                        }
                        if (UT.StringUtil.equalsIgnoreCaseOr(mdlAdminReportSearch.ElecDevType, "C"))
                        {
                            // The CSV generator takes ElecDevType as an extra argument, which the
                            // D generator does not.
                            outFile = generateReport.generateOffcStatPerfCSVFile(formdte, enddte, lsRptMode, mdlAdminReportSearch.ReportType, mdlAdminReportSearch.ServiceLocation, mdlAdminReportSearch.ElecDevType, webContext.ToSessionContext());
                            if (UT.StringUtil.isNotBlank(outFile))
                            {
                                _CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.hdrOfficeStatPerfRpt, "C", UT.Constants.UtilSettings.AppUrl,
                                        out outputFile, webContext);
                                replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.IRPREP43);
                            }
                            else
                            {
                                replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.GEN1100);
                            }
                        }
                        // This sits after both delivery checks, so the snapshot is copied back
                        // once, even when neither D nor C matched and no display call ran.
                        webContext.FromSessionContextVO(sessionContext);
                        ViewBag.JavaScript = outputFile;
                        break;
                    case "CERTIFIED CHEQUE REPORT":

                        // The delivery code is read once here and tested three times below. D and
                        // E call Equals on this local, while C goes through the helper on the
                        // model property.
                        var selectedProcessType = mdlAdminReportSearch.ElecDevType;
                        // This case reads FromDate, a different property from the FromDt used by
                        // the other date-range reports, and it uses only a start date.
                        var fromDate = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDate);
                        string sOutFile = string.Empty;
                        // Equals here is case-sensitive and needs a non-null delivery type, while
                        // the C check below ignores case.
                        if (selectedProcessType.Equals("D"))
                        {
                            // For D the same generator as for E is called, with the delivery code
                            // passed through. The two paths differ only in what happens to the
                            // file afterwards.
                            sOutFile = generateReport.generateChequeNotification(fromDate, selectedProcessType, webContext.ToSessionContext());
                            // The title here is a fixed literal, not an AppResources entry. The
                            // same text is used as the mail subject in the E path.
                            _CoreUtil.ShowOrPrintReport(sOutFile,
                                    "Cheque Notification Report", "D", UT.Constants.UtilSettings.AppUrl,
                                    out outputFile, webContext);
                            webContext.FromSessionContextVO(sessionContext);
                            // Unlike office statistics, this path has no blank check on the file,
                            // so IRPREP44 is set whenever the D path runs.
                            replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.IRPREP44);
                            ViewBag.JavaScript = outputFile;
                        }
                        if (UT.StringUtil.equalsIgnoreCaseOr(mdlAdminReportSearch.ElecDevType, "C"))
                        {
                            // The CSV variant takes only the date and a fresh session context, not
                            // the delivery code.
                            sOutFile = generateReport.generateChequeNotificationForCSV(fromDate, webContext.ToSessionContext());
                            _CoreUtil.ShowOrPrintReport(sOutFile, "Cheque Notification Report", "C", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = outputFile;
                            replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.IRPREP44);
                        }
                        if (selectedProcessType.Equals("E"))
                        {
                            // E calls the D generator with the code E and then mails the file
                            // instead of displaying it, so ViewBag.JavaScript is not set on this
                            // path.
                            sOutFile = generateReport.generateChequeNotification(fromDate, selectedProcessType, webContext.ToSessionContext());
                            Vo.Enterprise.EmailVo mailConfig = new Vo.Enterprise.EmailVo();
                            mailConfig.Subject = "Cheque Notification Report";
                            // The body text comes from a shared template constant. The recipient
                            // is the EmailId typed on the form, which is passed to the send call
                            // below.
                            String mailText = Util.Constants.EmailTemplateTxt.Template;
                            // MtUrl is filled from the notification URL setting, not from the
                            // AppUrl setting that the display paths use.
                            mailConfig.MtUrl = Util.Constants.UtilSettings.AppUrlPathForEmailNotification;
                            // E-mail delivery replaces appErrors with the send result, so that
                            // result is the only message shown. The generated file goes as the
                            // single entry of the attachment list.
                            appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { sOutFile }, mailConfig, mdlAdminReportSearch.EmailId, mailText, "Email");
                        }
                        break;
                    case "PRISM SUSPENSION/DENIAL":
                        // There is one preview flag per generator. The single-report paths use
                        // only ispreview; the merged A path needs all three so that each
                        // generator's answer is kept separately.
                        bool ispreview = false;
                        bool ispreviewSus = false;
                        bool ispreviewQuar = false;
                        // These two collections hold only date-format errors, so the later checks
                        // can tell a badly formed date apart from other messages already in
                        // appErrors.
                        Util.AppErrors fromDateValid = new Util.AppErrors();
                        Util.AppErrors Todatevalid = new Util.AppErrors();
                        // Null dates are replaced with empty strings on the model itself before
                        // conversion. ConvertToDateTime and ValidateDate therefore receive text,
                        // and the redisplayed model carries empty strings instead of nulls.
                        mdlAdminReportSearch.FromDt = mdlAdminReportSearch.FromDt ?? string.Empty;
                        mdlAdminReportSearch.ToDt = mdlAdminReportSearch.ToDt ?? string.Empty;
                         // Both dates are converted before validation. The converted values are
                         // used by the generators only after every check below has passed.
                         formdte = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt);
                         enddte = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt);
                        // Header is appended to the title on the preview paths of S, Q and A. The
                        // non-preview paths, and both denial paths, use the report label alone.
                        string Header = AppResources.hdrReports;
                        if (mdlAdminReportSearch.FromDt is not null)
                        {
                            // fromDateValid collects only the From-date format errors, so the
                            // future-date check runs only when the date parsed. appErrors gets the
                            // same errors for display.
                            fromDateValid.addAppErrors(Util.Constants.AppUtil.ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.FromDt));
                            // ValidateDate is called a second time for appErrors instead of
                            // copying fromDateValid, so the same From-date errors end up in both
                            // collections.
                            appErrors.addAppErrors(Util.Constants.AppUtil.ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.FromDt));
                            if (Util.Constants.AppUtil.extractErrors(fromDateValid) is null)
                            {

                                // Dates are compared with DateTime.Now, including the time of day.
                                // A From date of today converts to midnight, which is not later
                                // than now, so it passes; tomorrow's date fails with IRPVEH289.
                                if (Util.StringUtil.ConvertToDateTime(formdte) > DateTime.Now)
                                {
                                    // IRPVEH289 receives the From-date label, so the message names
                                    // which field lies in the future.
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.IRPVEH289, AppResources.lblFromDate));
                                }
                            }

                        }
                        if (mdlAdminReportSearch.ToDt is not null)
                        {
                            Todatevalid.addAppErrors(Util.Constants.AppUtil.ValidateDate(AppResources.lblFromDate, mdlAdminReportSearch.ToDt));
                            appErrors.addAppErrors(Util.Constants.AppUtil.ValidateDate(AppResources.lblToDate, mdlAdminReportSearch.ToDt));
                            // The To date gets the same future test as the From date, and this
                            // test is gated only on the To date's own format errors.
                            if (Util.Constants.AppUtil.extractErrors(Todatevalid) is null)
                            {
                                if (Util.StringUtil.ConvertToDateTime(enddte) > DateTime.Now)
                                {
                                    // Example: a From date of today and a To date of tomorrow add
                                    // only this IRPVEH289 for the To field. The order check below
                                    // passes because today is earlier.
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.IRPVEH289, AppResources.lblToDate));
                                }
                            }
                        }
                        // The order check compares the raw FromDt and ToDt converted again, not
                        // the formdte and enddte values computed above.
                        if (Util.Constants.AppUtil.extractErrors(fromDateValid) is null || Util.Constants.AppUtil.extractErrors(Todatevalid) is null)
                        {
                            // Because of the ||, the comparison runs when either date passed its
                            // format check, not only when both did.
                            if (Util.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt) > Util.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt))
                            {
                                // IRPREP19 receives both labels. A From date later than the To
                                // date, for example the 10th against the 1st of the same month,
                                // adds it.
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.IRPREP19, AppResources.lblFromDate, AppResources.lblToDate));
                            }
                        }
                        // This gate also sees the date errors just added, so no PRISM report is
                        // generated when either date is invalid, in the future, or out of order.
                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {

                            // SupplementType selects the PRISM report: D denial, S suspension, Q
                            // quarterly, and A all three merged. Equals is called on the value, so
                            // it must not be null here.
                            if (mdlAdminReportSearch.SupplementType.Equals("D"))
                            {

                                // The denial generator gets the dates, the printer and the
                                // snapshot session context, but no delivery code, unlike the
                                // suspension and quarterly generators below.
                                outFile = generateReport.generateDenialReport(formdte, enddte, mdlAdminReportSearch.Printer, ref ispreview, sessionContext);
                                // ispreview is set by the generator through ref. When it is true,
                                // errors returned by ShowOrPrintReport are kept; when it is false,
                                // they are dropped and GEN1355 is shown instead.
                                if (ispreview is true)
                                {
                                    // Both denial paths use the same title. They differ only in
                                    // whether ShowOrPrintReport's returned errors are kept.
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.lbldenialReport, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                       AppResources.lbldenialReport, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                                
                            }
                            else if (mdlAdminReportSearch.SupplementType.Equals("S"))
                            {
                                // Unlike the denial generator, the suspension generator also
                                // receives the delivery code.
                                outFile = generateReport.generateSuspensionReport(formdte, enddte, mdlAdminReportSearch.ElecDevType, mdlAdminReportSearch.Printer, ref ispreview, sessionContext);
                                if (ispreview is true)
                                {
                                    // The preview title is the suspension label plus Header, while
                                    // the non-preview path below uses a different label without
                                    // Header.
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.lblSusp + " " + Header, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                       AppResources.lblPrismSuspension, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                            }
                            else if (mdlAdminReportSearch.SupplementType.Equals("Q"))
                            {
                                // The quarterly generator takes the same argument list as the
                                // suspension generator.
                                outFile = generateReport.generatePrismQuarterlyReport(formdte, enddte, mdlAdminReportSearch.ElecDevType, mdlAdminReportSearch.Printer, ref ispreview, sessionContext);
                                if (ispreview is true)
                                {
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.lblprismimpl + " " + Header, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                       AppResources.lblprismimpl, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                            }
                            else if (mdlAdminReportSearch.SupplementType.Equals("A"))
                            {
                                
                                // Target folder for the merged PDF, read from settings on each
                                // request.
                                string mergeFilePath = Util.Constants.IrpSettings.MergeFilePath;
                                List<string> fileNameList = new List<string>();
                                // All three generators always run. Each writes its own flag, and
                                // the list order is the order handed to mergePdfFiles.
                                fileNameList.Add(generateReport.generateDenialReport(formdte, enddte, mdlAdminReportSearch.Printer, ref ispreview, sessionContext));
                                // Each generator gets its own flag by ref, so a false result from
                                // a later report cannot overwrite a true one from the denial
                                // report.
                                fileNameList.Add(generateReport.generateSuspensionReport(formdte, enddte, mdlAdminReportSearch.ElecDevType, mdlAdminReportSearch.Printer,ref ispreviewSus, sessionContext));
                                fileNameList.Add(generateReport.generatePrismQuarterlyReport(formdte, enddte, mdlAdminReportSearch.ElecDevType, mdlAdminReportSearch.Printer, ref ispreviewQuar, sessionContext));
                                // The merged file name is "PrismSuspensionDenial_" followed by
                                // today's date as month-day-year with dashes. getReportFileName
                                // then adds the PDF suffix and the user id.
                                string fileName = "PrismSuspensionDenial_" + DateTime.Now.ToString("MM-dd-yyyy");
                                // The user id part is taken from webContext only when the snapshot
                                // is non-null. Otherwise an empty string takes its place.
                                fileName = Util.Constants.AppUtil.getReportFileName(fileName, Util.Constants.CredentialFileSuffix.PDF, sessionContext is null ? string.Empty : webContext.UserId);
                                // The three file names are merged in list order into one file
                                // under mergeFilePath. The returned name, not fileName, is what
                                // gets displayed.
                                var actFileName = Util.Constants.AppUtil.mergePdfFiles(fileNameList, mergeFilePath, fileName, false);
                                // If any one of the three reports sets its flag, the merged file
                                // is treated as a preview with its errors kept. GEN1355 is shown
                                // only when all three flags are false.
                                if (ispreview || ispreviewSus || ispreviewQuar)
                                {
                                    // On the preview path the merged title adds Header, matching
                                    // the S and Q preview titles.
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(
                                       actFileName,
                                        AppResources.hdrDenialSusReport + " " + Header, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);

                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(actFileName,
                                        AppResources.hdrDenialSusReport, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }

                            }
                            // Set once for every supplement type. If SupplementType is none of D,
                            // S, Q or A, no display runs and outputFile is still null here.
                            ViewBag.JavaScript = outputFile;
                        }
                        break;
                    case "VEHICLE_GVW_REPORT":
                        // Record count that the generator writes through ref. In this case the
                        // count, not a success flag, decides which message follows.
                        int recCount = 0;
                        // This case reads FromDate and ToDate, passes CMVFleetType and the
                        // delivery code, and identifies the user by UserId instead of a session
                        // context.
                        outFile = generateReport.generateGVWFeeReport(UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDate),
                                                                            UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDate),
                                        mdlAdminReportSearch.CMVFleetType, mdlAdminReportSearch.ElecDevType, ref recCount, webContext.UserId);
                        // A blank file name skips both display paths, but the record count check
                        // further down still runs.
                        if (UT.StringUtil.isNotBlank(outFile))
                        {
                            // Trim() is called on ElecDevType, so this case needs a non-null
                            // delivery type. The D and X checks are separate ifs, and only one of
                            // them can match a single code.
                            if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "D"))
                            {
                                // Example: a count of 5 keeps any errors returned by
                                // ShowOrPrintReport, while a count of 0 displays the file and adds
                                // GEN1355.
                                if (recCount > 0)
                                {
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.hdrVehGvWFeesRpt, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.hdrVehGvWFeesRpt, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                            }
                            // X goes through the same count split as D, with display code X passed
                            // on.
                            if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "X"))
                            {
                                if (recCount > 0)
                                {
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.hdrVehGvWFeesRpt, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                }
                                else
                                {
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                        AppResources.hdrVehGvWFeesRpt, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                            }
                        }
                        // Set outside the blank check, so a blank file leaves the script null.
                        ViewBag.JavaScript = outputFile;
                        if (recCount == 0)
                        {
                            // A zero record count overrides every message built above, including
                            // any ShowOrPrintReport errors and a GEN1355 already added in the else
                            // branches. The page then shows a single GEN1355 even when outFile was
                            // blank.
                            appErrors = new Util.AppErrors();
                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                        }
                        break;
                    case "EQUIPMENT_BY_USDOT":

                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            // These locals start at 0 and are overwritten just below, so the 0
                            // start values never reach the checks.
                            int usDotNo = 0;
                            short fltExpYear = 0;
                            short fltExpMonth = 0;
                            short fltNo = 0;
                            string usdotFleetType = "";

                            // A field left empty becomes -1 through ?? -1. The checks below use -1
                            // to mean not entered and skip the range test for it.
                            usDotNo = UT.StringUtil.ConvertToInt(mdlAdminReportSearch.UsdotNo ?? -1);
                            fltExpYear = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpYear ?? -1);
                            fltExpMonth = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpMonth ?? -1);
                            fltNo = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetNo ?? -1);
                            // SelectedFleetType may be null, and in that case it is passed on as
                            // an empty string.
                            usdotFleetType = mdlAdminReportSearch.SelectedFleetType == null ? "" : mdlAdminReportSearch.SelectedFleetType.ToString();

                            // Only an entered 0 fails here. An empty field is -1, skips this test
                            // and reaches the generator as -1.
                            if (usDotNo == 0)
                            {
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                                                                                            AppResources.lblUSDotNo, "1", "999999999"));
                            }

                            // Validating the year
                            if (fltExpYear > -1)
                            {
                                // MinYear and MaxYear are settings converted to short for each
                                // comparison, and the message quotes the same two settings as its
                                // bounds. The tests are strict, so a year equal to either bound
                                // passes.
                                if (fltExpYear < UT.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MinYear)
                                                || fltExpYear > UT.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MaxYear))
                                {
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                                    AppResources.lblFleetExpirationYear, Util.Constants.UtilSettings.MinYear, Util.Constants.UtilSettings.MaxYear));
                                }
                            }


                            // -1 means no month was entered. Any other value must lie within 1 to
                            // 12; for example, 13 adds GEN05 with the bounds "1" and "12".
                            if (!(fltExpMonth == -1))
                            {
                                if (fltExpMonth < 1 || fltExpMonth > 12)
                                {
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                         AppResources.lblFleetExpirationMonth, "1", "12"));
                                }
                            }

                            // The generators run only if the usdot, year and month checks above
                            // added nothing.
                            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                            {
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                                {
                                    // Both equipment generators get the same criteria and the
                                    // snapshot session. The Excel one also receives the code X.
                                    outFile = generateReport.GenerateEquipmentByUSDOT(usDotNo, fltExpYear, fltExpMonth, usdotFleetType, ref retVal, sessionContext);

                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                }
                                else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                                {
                                    outFile = generateReport.GenerateEquipmentByUSDOTInExcel(usDotNo, fltExpYear, fltExpMonth, usdotFleetType, ref retVal, "X", sessionContext);
                                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                }
                                // Both result messages need a non-blank file name. A delivery code
                                // other than D or X leaves outFile empty, so no generator runs,
                                // nothing is displayed and no message is added.
                                if (UT.StringUtil.isNotBlank(outFile))
                                {
                                    if (UT.StringUtil.isNotBlank(outFile))
                                    {
                                        // A true retVal replaces all earlier messages with GEN1239
                                        // naming the report, and a false one replaces them with
                                        // GEN1355. Both happen only when a file name came back, so
                                        // a blank name keeps the ShowOrPrintReport errors.
                                        if (retVal)
                                        {
                                            appErrors = new Util.AppErrors();
                                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                            Util.Constants.AppUtil.ChangeToProperCasing(AppResources.lblEquipmentByUsdotReport)));
                                        }
                                    }
                                    // This check comes after the true branch. With retVal false,
                                    // GEN1355 replaces whatever ShowOrPrintReport returned.
                                    if (!retVal)
                                    {
                                        appErrors = new Util.AppErrors();
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                    }
                                }

                            }

                            // The fleet type list is rebuilt from the FLTAPTYP code table after
                            // the report runs, so the redisplayed page still has its fleet type
                            // options.
                            var twoLetterAbbreviationOfAccounts = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                            // getSelectListItemsWithCode is called with true here, as in every
                            // FLTAPTYP rebuild in this method.
                            mdlAdminReportSearch.Fleettypes = Util.Constants.AppUtil.getSelectListItemsWithCode(twoLetterAbbreviationOfAccounts, true).ToSelectListItems();
                        }
                        break;

                    case "LARGE_ACCOUNTS":

                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            short fltExpYear = 0;
                            int intNumberofVehicles = 0;

                            // Empty fields become -1 as in the equipment case. This report does
                            // not read the month.
                            fltExpYear = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpYear ?? -1);
                            intNumberofVehicles = UT.StringUtil.ConvertToInt(mdlAdminReportSearch.NumberofVehicles ?? -1);

                            // As with the usdot number, only an entered 0 fails, with bounds 1 to
                            // 9999. An empty field goes to the generator as -1.
                            if (intNumberofVehicles == 0)
                            {
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                                                                                            AppResources.lblNumberofVehicles, "1", "9999"));
                            }

                            // Here the year is checked only when it is above zero, so both an
                            // empty field (-1) and an entered 0 skip the range test.
                            if (fltExpYear > 0)
                            {
                                if (fltExpYear < UT.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MinYear)
                                                || fltExpYear > UT.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MaxYear))
                                {
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                                    AppResources.lblFleetExpirationYear, Util.Constants.UtilSettings.MinYear, Util.Constants.UtilSettings.MaxYear));
                                }
                            }

                            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                            {
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                                {
                                    // The large account generators take only the year, the vehicle
                                    // count, the ref flag and the delivery code. No session or
                                    // user id is passed.
                                    outFile = generateReport.GenerateLargeAccountsReport(fltExpYear, intNumberofVehicles, ref retVal, "D");

                                    // ShowOrPrintReport's returned errors are not collected in
                                    // this branch. The page message comes only from retVal below.
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                    replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                }
                                else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                                {
                                    outFile = generateReport.generateExcelForLeargeAccounts(fltExpYear, intNumberofVehicles, ref retVal, "X");
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                    replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                }
                                // GEN1239 names the large accounts report and needs both a
                                // returned file and success.
                                if (UT.StringUtil.isNotBlank(outFile))
                                {
                                    if (retVal)
                                    {
                                        appErrors = new Util.AppErrors();
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                    AppResources.lblLargeAccounts));
                                    }
                                }
                                // This check is not gated on the file. A D or X run that returns
                                // retVal false ends with GEN1355, and so does a delivery code that
                                // is neither D nor X.
                                if (!retVal)
                                {
                                    appErrors = new Util.AppErrors();
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }

                            }
                        }
                        break;
                    case "GVW_GREATER_THAN54999":

                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            short fltExpYear = 0;
                            short fltExpMonth = 0;
                            string fltType = "";

                            // Year and month default to -1 when empty. The year check below skips
                            // both -1 and 0, while the month check skips only -1.
                            fltExpYear = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpYear ?? -1);
                            fltExpMonth = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpMonth ?? -1);
                            // An empty fleet type is sent as an empty string, never as null.
                            fltType = mdlAdminReportSearch.FltType == null ? string.Empty : mdlAdminReportSearch.FltType;

                            // Validating the year
                            if (fltExpYear > 0)
                            {
                                if (fltExpYear < UT.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MinYear)
                                                || fltExpYear > UT.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MaxYear))
                                {
                                    appErrors.addAppError (Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                                    AppResources.lblFleetExpirationYear, Util .Constants .UtilSettings .MinYear , Util .Constants .UtilSettings .MaxYear ));
                                }
                            }


                            if (!(fltExpMonth == -1))
                            {
                                if (fltExpMonth < 1 || fltExpMonth > 12)
                                {
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                         AppResources.lblFleetExpirationMonth, "1", "12"));
                                }
                            }

                            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                            {
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                                {
                                    // The GVW over 54999 generators take the user id and the
                                    // delivery code but no session context.
                                    outFile = generateReport.GenerateGVWGreaterThan54999Report(fltExpYear, fltExpMonth, fltType, ref retVal, webContext.UserId, "D");

                                    _CoreUtil.ShowOrPrintReport(outFile,
                                    replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                }
                                else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                                {
                                    outFile = generateReport.GenerateGVWGreaterThan54999ReportInExcel(fltExpYear, fltExpMonth, fltType, ref retVal, webContext.UserId, "X");
                                    _CoreUtil.ShowOrPrintReport(outFile,
                                    replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                }

                                // These two checks are not gated on outFile. If ElecDevType is
                                // neither D nor X, no generator runs, retVal stays false, and the
                                // page shows GEN1355.
                                if (retVal)
                                {
                                    appErrors = new Util.AppErrors();
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                AppResources.lblGVWGreaterThanReport));
                                }

                                if (!retVal)
                                {
                                    appErrors = new Util.AppErrors();
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }

                            }

                            // This sits outside the inner validation gate, so the fleet type list
                            // is refilled even when a year or month error stopped the report.
                            var twoLetterAbbreviationOfAccounts = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                            mdlAdminReportSearch.Fleettypes = Util.Constants.AppUtil.getSelectListItemsWithCode(twoLetterAbbreviationOfAccounts, true).ToSelectListItems();
                        }
                        break;
                    case "SUPPLEMENT_REPORT":

                        string sSelectedFleets = "";

                        // Read once before the N and P tests, since both supplement reports take
                        // the selected fleets as a string.
                        sSelectedFleets = mdlAdminReportSearch.SelectedFleetType == null ? "" : mdlAdminReportSearch.SelectedFleetType.ToString();
                        // N runs the not-paid supplement report and P runs the
                        // paid-but-not-completed one. The two ifs are independent, and any other
                        // code produces no report and no message.
                        if (mdlAdminReportSearch.SupplementType.Equals("N"))
                        {
                            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                            {
                                Int16 year = 0;
                                Int16 month = 0;
                                // If Year or Month holds a value outside the Int16 range,
                                // Convert.ToInt16 throws OverflowException instead of adding a
                                // validation message.
                                year = Convert.ToInt16(mdlAdminReportSearch.Year ?? -1);
                                month = Convert.ToInt16(mdlAdminReportSearch.Month ?? -1);

                                // The year is range-checked only when it is above zero; -1 and 0
                                // go to the generator unchecked.
                                if (year > 0)
                                {
                                    // The bounds come from the MinYear and MaxYear settings,
                                    // converted to short for each comparison. The message uses the
                                    // fleet expiration year label.
                                    if (year < Util.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MinYear) || year > Util.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MaxYear))
                                    {
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                             AppResources.lblFleetExpirationYear, Util.Constants.UtilSettings.MinYear, Util.Constants.UtilSettings.MaxYear));
                                    }

                                }
                                if (!(month == -1))
                                {
                                    // Example: a month of 0 or 13 adds GEN05 with bounds 1 and 12,
                                    // while 1 and 12 themselves pass.
                                    if (month < 1 || month > 12)
                                    {
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                             AppResources.lblFleetExpirationMonth, "1", "12"));
                                    }

                                }

                                if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                                {
                                    if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                                    {
                                        // The not-paid generators get the year, month, fleets,
                                        // user id and language preference. The PDF one also
                                        // receives D.
                                        outFile = generateReport.SupplementNotPaidReport(year, month, sSelectedFleets, ref retVal, webContext.UserId, webContext.UserLanguagePref, "D");
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                        ViewBag.JavaScript = outputFile;
                                    }
                                    else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                                    {
                                        // The Excel variant of the not-paid report takes no
                                        // delivery code argument.
                                        outFile = generateReport.SupplementNotPaidReportInExcel(year, month, sSelectedFleets, ref retVal, webContext.UserId, webContext.UserLanguagePref);
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                        ViewBag.JavaScript = outputFile;
                                    }
                                    if (UT.StringUtil.isNotBlank(outFile))
                                    {
                                        if (UT.StringUtil.isNotBlank(outFile))
                                        {
                                            if (retVal)
                                            {
                                                appErrors = new Util.AppErrors();
                                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                            AppResources.lblSupplementNotPaid));
                                            }
                                        }
                                        // With a file but retVal false, every earlier message,
                                        // including errors returned by ShowOrPrintReport, gives
                                        // way to GEN1355.
                                        if (!retVal)
                                        {
                                            appErrors = new Util.AppErrors();
                                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                        }
                                    }
                                }
                            }
                        }
                        // This is a separate if, not an else if, so SupplementType is compared
                        // again. A single value cannot match both N and P.
                        if (mdlAdminReportSearch.SupplementType.Equals("P"))
                        {
                            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                            {
                                Int16 year = 0;
                                Int16 month = 0;
                                // Same conversion and range checks as the N path, repeated in
                                // full.
                                year = Convert.ToInt16(mdlAdminReportSearch.Year ?? -1);
                                month = Convert.ToInt16(mdlAdminReportSearch.Month ?? -1);

                                if (year > 0)
                                {
                                    if (year < Util.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MinYear) || year > Util.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MaxYear))
                                    {
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                             AppResources.lblFleetExpirationYear, Util.Constants.UtilSettings.MinYear, Util.Constants.UtilSettings.MaxYear));
                                    }

                                }
                                if (!(month == -1))
                                {
                                    if (month < 1 || month > 12)
                                    {
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                             AppResources.lblFleetExpirationMonth, "1", "12"));
                                    }

                                }
                                if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                                {
                                    if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                                    {
                                        // The paid-but-not-completed generators mirror the
                                        // not-paid ones, but here the Excel variant also takes the
                                        // code X.
                                        outFile = generateReport.SupplementPaidNotCompletedReport(year, month, sSelectedFleets, ref retVal, webContext.UserId, webContext.UserLanguagePref, "D");
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                        ViewBag.JavaScript = outputFile;
                                    }
                                    else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                                    {
                                        outFile = generateReport.SupplementPaidNotCompletedReportInExcel(year, month, sSelectedFleets, ref retVal,
                                            webContext.UserId, webContext.UserLanguagePref, "X");
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                        replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                        ViewBag.JavaScript = outputFile;
                                    }
                                    if (UT.StringUtil.isNotBlank(outFile))
                                    {
                                        if (UT.StringUtil.isNotBlank(outFile))
                                        {
                                            if (retVal)
                                            {
                                                appErrors = new Util.AppErrors();
                                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                            AppResources.lblSupplementPaidButNotCompleted));
                                            }
                                        }
                                        if (!retVal)
                                        {
                                            appErrors = new Util.AppErrors();
                                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case "ACCOUNT_LIST":
                        Int16 intRptYear = 0;
                        Int16 intRptMonth = 0;
                        // A null county distribution becomes an empty string before it reaches
                        // either generator.
                        string strCntyDist = mdlAdminReportSearch.CountyDistribution ?? string.Empty;
                        // The generator reads the delivery type and printer from these properties,
                        // so they must be set before GenerateAccountListReport runs.
                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                        generateReport.ElectronicDeliveryDetails = mdlAdminReportSearch.Printer;

                        // Year and month use the same -1 default as the supplement reports.
                        intRptYear = Convert.ToInt16(mdlAdminReportSearch.Year ?? -1);
                        intRptMonth = Convert.ToInt16(mdlAdminReportSearch.Month ?? -1);
                        // The title is set before validation and is used by both the D and X
                        // display calls.
                        replaceHTMLeSustide = AppResources.lblAccountListRpt;
                        // Unlike the fleet branches above, any year other than -1 is range-checked
                        // here. An entered 0 is therefore rejected unless MinYear allows it.
                        if (!(intRptYear == -1))
                        {
                            if (intRptYear < Util.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MinYear) || intRptYear > Util.StringUtil.ConvertToShort(Util.Constants.UtilSettings.MaxYear))
                            {
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                     AppResources.lblFleetExpirationYear, Util.Constants.UtilSettings.MinYear, Util.Constants.UtilSettings.MaxYear));
                            }

                        }
                        if (!(intRptMonth == -1))
                        {
                            if (intRptMonth < 1 || intRptMonth > 12)
                            {
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages("GEN05",
                                     AppResources.lblFleetExpirationMonth, "1", "12"));
                            }

                        }
                        // Both generators need the year and month checks above to have added
                        // nothing.
                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                            {
                                // SelectedFleetType is handed over unchanged, null included,
                                // unlike the cases that turn null into an empty string.
                                outFile = generateReport.GenerateAccountListReport(intRptYear, intRptMonth, strCntyDist, mdlAdminReportSearch.SelectedFleetType, ref retVal, webContext.UserId);
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript = outputFile;
                            }
                            else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                            {
                                // The Excel generator takes X as its fourth argument, between the
                                // county distribution and the fleet type.
                                outFile = generateReport.GenerateAccountListReportInExcel(intRptYear, intRptMonth, strCntyDist, "X", mdlAdminReportSearch.SelectedFleetType, ref retVal, webContext.UserId);
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript = outputFile;
                            }
                            if (UT.StringUtil.isNotBlank(outFile))
                            {
                                if (retVal)
                                {
                                    appErrors = new Util.AppErrors();
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                AppResources.lblAccountListRpt));
                                }
                            }
                            // Not gated on the file, so a delivery code other than D or X, with
                            // retVal still false, ends with GEN1355.
                            if (!retVal)
                            {
                                appErrors = new Util.AppErrors();
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                        }

                        break;
                    case "AUDIT_APPORTIONED_VEH_LISTING":
                        if (ModelState.IsValid)
                        {
                            // Local constant that marks a missing expiration year. The same name
                            // is declared again in the next two cases, each inside its own if
                            // block.
                            const short Nullint = -1;
                            // Convert.ToInt32 and Convert.ToInt16 on a null nullable return 0. An
                            // empty account or fleet number therefore reaches the generator as 0,
                            // while an empty expiration year becomes Nullint (-1).
                            Int32 iStartAccNbr = Convert.ToInt32(mdlAdminReportSearch.AccountNO);
                            Int16 sStartFleetNbr = Convert.ToInt16(mdlAdminReportSearch.FleetNo);
                            Int16 iFirstFleetExpYear = !mdlAdminReportSearch.startFleetExpYear.HasValue ? Nullint : Convert.ToInt16(mdlAdminReportSearch.startFleetExpYear);
                            Int16 iLastFleetExpYear = !mdlAdminReportSearch.EndFleetExpYear.HasValue ? Nullint : Convert.ToInt16(mdlAdminReportSearch.EndFleetExpYear);
                            string electronicdeliveryType = mdlAdminReportSearch.ElecDevType;
                            // The audit carrier generator receives the delivery code, language
                            // preference and user id, not a session context.
                            outFile = generateReport.generateAuditCarrierReport(iStartAccNbr,
                              sStartFleetNbr,  iFirstFleetExpYear, iLastFleetExpYear, ref retVal, electronicdeliveryType, webContext.UserLanguagePref, webContext.UserId);
                            // The title joins the listing heading and the generic report label
                            // with a space.
                            replaceHTMLeSustide = AppResources.hdrAuditApportionedVehListng + " " + AppResources.lblReport;

                            // The report is shown with its errors only when the generator
                            // succeeded and returned a non-blank file name. The retVal false
                            // blocks below replace every message with GEN1355.
                            if (
                                   (retVal == true && !UT.StringUtil.isEmptyTrim(outFile))
                                   && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D")
                                )
                            {
                                // Example: retVal true with a file and D displays the file with
                                // its errors. retVal true with a blank file and D displays nothing
                                // and adds no message.
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                                      replaceHTMLeSustide, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            if (
                                  (retVal == true && !UT.StringUtil.isEmptyTrim(outFile))
                                  && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X")
                               )
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile,
                                             replaceHTMLeSustide, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }

                            // With a false flag and D, the file still goes to ShowOrPrintReport
                            // with code D, even if its name is blank. The new collection then
                            // holds only GEN1355.
                            if (
                                  retVal == false && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D")
                                )
                            {
                                appErrors = new Util.AppErrors();
                                _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }


                            if (
                                   retVal == false && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X")
                                 )
                            {
                                appErrors = new Util.AppErrors();
                                _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }

                            // Set after all four checks. With retVal true and a blank file, or a
                            // code other than D or X, it is null.
                            ViewBag.JavaScript = outputFile;

                        }
                        break;
                    case "JURIDICTIONAL_DIST/FEE_LISTING":
                        if (ModelState.IsValid)
                        {
                            const short Nullint = -1;
                            Int32 iStartAccNbr = Convert.ToInt32(mdlAdminReportSearch.AccountNO);
                            Int16 sStartFleetNbr = Convert.ToInt16(mdlAdminReportSearch.FleetNo);
                            Int16 iFirstFleetExpYear = !mdlAdminReportSearch.startFleetExpYear.HasValue ? Nullint : Convert.ToInt16(mdlAdminReportSearch.startFleetExpYear);
                            Int16 iLastFleetExpYear = !mdlAdminReportSearch.EndFleetExpYear.HasValue ? Nullint : Convert.ToInt16(mdlAdminReportSearch.EndFleetExpYear);
                            string electronicdeliveryType = mdlAdminReportSearch.ElecDevType;
                            // The mileage generator for this listing takes the snapshot session,
                            // unlike the audit carrier generator above, which takes the language
                            // and the user id.
                            outFile = generateReport.generateAuditMileageReport(iStartAccNbr,
                              sStartFleetNbr,  iFirstFleetExpYear, iLastFleetExpYear, ref retVal, electronicdeliveryType, sessionContext);
                            // On success the title gets " Report" appended; on failure the bare
                            // heading is used.
                            replaceHTMLeSustide = AppResources.hdrJurDistFeeListing;
                            if (UT.StringUtil.isNotBlank(outFile))
                            {
                                // Trim is called on ElecDevType, so a null delivery type throws
                                // here once a file has come back.
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "D"))
                                {
                                    if (retVal)
                                    {

                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide + " Report", "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                        _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                        webContext.FromSessionContextVO(sessionContext);
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                    }
                                }
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "X"))
                                {
                                    if (retVal)
                                    {
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide + " Report", "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                        _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                        webContext.FromSessionContextVO(sessionContext);
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                    }
                                }
                            }
                            // Set even when the file was blank, in which case it is null.
                            ViewBag.JavaScript = outputFile;
                            // After the report, the delivery type list is cut down to the D entry
                            // of the DELTYPE table and preselected as D for the redisplayed page.
                            var twoLetterAbbreviationOfAccounts = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
                            twoLetterAbbreviationOfAccounts = twoLetterAbbreviationOfAccounts.Where(a => UT.StringUtil.equalsIgnoreCaseOr(a.Key, "D")).ToDictionary(a => a.Key, a => a.Value);
                            mdlAdminReportSearch.ElecDevTypeList = Util.Constants.AppUtil.getSelectListItemsWithCode(twoLetterAbbreviationOfAccounts, false, "D").ToSelectListItems();
                        }
                        break;
                    case "CARRIER_REPORT":

                        if (ModelState.IsValid)
                        {
                            const short Nullint = -1;

                            // An empty registration year is sent as -1. This report is always
                            // delivered in X mode, whatever delivery type was chosen.
                            Int16 iFirstFleetExpYear = !mdlAdminReportSearch.RegistrationYear.HasValue ? Nullint : Convert.ToInt16(mdlAdminReportSearch.RegistrationYear);
                            // The carrier generator gets the year, the ref flag and a fresh
                            // session context from webContext.
                            outFile = generateReport.generateCarrierReport(iFirstFleetExpYear, ref retVal, webContext.ToSessionContext());
                            replaceHTMLeSustide = AppResources.hdtcarrierReport;
                            // On failure the output is still passed to ShowOrPrintReport, but its
                            // returned errors are dropped and GEN1355 is the only message.
                            if (!retVal)
                            {
                                appErrors = new Util.AppErrors();
                                _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                ViewBag.JavaScript = outputFile;
                            }
                            else
                            {
                                // On success the errors from ShowOrPrintReport are kept and no
                                // success message is added.
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript = outputFile;
                            }
                        }
                        break;
                    case "YEAR END VEHICLE":
                        // This function shares the Annual Report of Plan Activity handlers, so
                        // changes to those methods affect both reports.
                        AnnualActivityPlan_init(mdlAdminReportSearch);
                        AnnualActivityPlan_Proceed(mdlAdminReportSearch);
                        break;
                    case "JUR_FEE_REPORT":

                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            // The jurisdiction fee summary reads FromDt and ToDt, like office
                            // statistics.
                            formdte = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt);
                            enddte = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt);
                            // A null CMVFleetType is sent as an empty string.
                            string lsFleetType = mdlAdminReportSearch.CMVFleetType ?? string.Empty;

                            replaceHTMLeSustide = AppResources.hdrjurfeesummary;

                            // The generator runs before the delivery code is checked, so it runs
                            // for every code, including codes that then display nothing.
                            outFile = generateReport.generateJurFeeSummaryReport(formdte, enddte, lsFleetType, ref retVal, sessionContext);

                            // Only D delivery displays the file. P with a file produces GEN1238
                            // naming the report, and any other mode shows nothing.
                            if (UT.StringUtil.isNotBlank(outFile) && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                                // A false retVal overrides the ShowOrPrintReport errors collected
                                // just above with GEN1355.
                                if (!retVal)
                                {
                                    appErrors = new Util.AppErrors();
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                            }
                            else
                            {
                                if (UT.StringUtil.isNotBlank(outFile) && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "P"))
                                {
                                    appErrors = new Util.AppErrors();
                                    // The P path replaces all messages with GEN1238, which names
                                    // the jurisdiction fee summary heading.
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1238, AppResources.hdrjurfeesummary));
                                }
                            }

                            // Null on the P path and whenever nothing was displayed.
                            ViewBag.JavaScript = outputFile;

                        }
                        break;

                    case "NON-RENEWED_ACC_REPORT":

                        // FleetExpYear and FleetExpMonth are nullable, and ToString on an empty
                        // one gives an empty string. This case therefore hands ConvertToShort an
                        // empty string instead of using the -1 default seen in other cases.
                        short fleetExpYear = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpYear.ToString());
                        short fleetExpMonth = UT.StringUtil.ConvertToShort(mdlAdminReportSearch.FleetExpMonth.ToString());
                        // FltType is passed on as is, null included.
                        string fleetType = mdlAdminReportSearch.FltType;
                        bool isLastYearFleetOnly = mdlAdminReportSearch.LastYearFleetOnly;
                        outFile = "";
                        if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                        {
                            // The D generator takes the last-year flag before the fleet type,
                            // followed by a session context. The X generator below swaps that
                            // order and takes the user id instead.
                            outFile = generateReport.generateNonRenewedReport(fleetExpYear, fleetExpMonth, isLastYearFleetOnly, fleetType, sessionContext, ref retVal);
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, AppResources.lblNonRenwalAccReport, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = outputFile;
                        }
                        else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                        {
                            outFile = generateReport.GenerateNonRenewedReportInExcel(fleetExpYear, fleetExpMonth, fleetType, isLastYearFleetOnly, ref retVal, webContext.UserId);
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, AppResources.lblNonRenwalAccReport, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = outputFile;
                        }
                        // This applies to both D and X. If neither matched, retVal is still false
                        // and GEN1355 is shown.
                        if (!retVal)
                        {
                            appErrors = new Util.AppErrors();
                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                        }

                        break;
                    case "DAILY ACCOUNTING REPORT":
                        break;
                    case "ORIGINALS_NOT_PAID":
                        // The init call runs before generation so that the model's lists are ready
                        // for redisplay.
                        SupplementsNotPaid_init(mdlAdminReportSearch);
                        // Set by the generator through ref. In this case it plays the part that
                        // retVal plays elsewhere.
                        bool isfound = false;
                        if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                        {

                            // Convert.ToInt16 on an empty Year or Month gives 0, which is passed
                            // to the generator as is.
                            outFile = generateReport.generateOriginalsNOtPaidReport(Convert.ToInt16(mdlAdminReportSearch.Year), Convert.ToInt16(mdlAdminReportSearch.Month), mdlAdminReportSearch.FltType, sessionContext, ref isfound);
                            // The title joins the originals-not-paid label and the reports heading
                            // with a space, and both delivery paths use it.
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, AppResources.lblOriginalsNotPaid + " " + AppResources.hdrReports, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = outputFile;
                        }
                        else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                        {
                            // The Excel variant takes the same arguments as the D generator.
                            outFile = generateReport.generateOriginalsNOtPaidReportInExcel(Convert.ToInt16(mdlAdminReportSearch.Year), Convert.ToInt16(mdlAdminReportSearch.Month), mdlAdminReportSearch.FltType, sessionContext, ref isfound);
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, AppResources.lblOriginalsNotPaid + " " + AppResources.hdrReports, "X", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            ViewBag.JavaScript = outputFile;
                        }
                        // The result messages need a file name. With a delivery code other than D
                        // or X, outFile stays empty and no message is added here.
                        if (UT.StringUtil.isNotBlank(outFile))
                        {
                            // With a file and isfound true, GEN1239 is added next to any errors
                            // from ShowOrPrintReport instead of replacing them.
                            if (isfound)
                            {
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                    AppResources.lblOriginalsNotPaid));
                            }
                            // isfound comes from the generator through ref. When it is false and a
                            // file came back, all earlier messages are replaced with GEN1355.
                            if (!isfound)
                            {
                                appErrors = new Util.AppErrors();
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                        }
                        break;

                    case "SUPPLEMENTS_PAID_NOT_COMPLETED":
                        // As in the annual plan case, this pair receives only the model, and this
                        // case sets nothing itself.
                        SupplementsPaidNotCompleted_init(mdlAdminReportSearch);
                        SupplementsPaidNotCompleted_Proceed(mdlAdminReportSearch);
                        break;
                    case "ACCOUNT_PAID_REPORT":
                        // The account paid report follows the same init-then-proceed order, with
                        // only the model passed.
                        AccountPaidReport_init(mdlAdminReportSearch);
                        AccountPaidReport_Proceed(mdlAdminReportSearch);
                        break;
                    case "DAILY_USER_REPORT":


                        // InventoryDate supplies the single date for the daily user report.
                        var fromDateSearch = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.InventoryDate);
                        // The "ALL OFFICE" choice is sent as an empty location. With ReportBy
                        // CNTY, the county field overrides the office choice.
                        string lsCounty = (mdlAdminReportSearch.ServiceLocation == "ALL OFFICE" ? "" : mdlAdminReportSearch.ServiceLocation);
                        // A null or empty user id is normalised to an empty string.
                        string userId = (String.IsNullOrEmpty(mdlAdminReportSearch.UserId) ? "" : mdlAdminReportSearch.UserId);
                        string reportBy = mdlAdminReportSearch.ReportBy;
                        if (UT.StringUtil.equalsIgnoreCase(reportBy, "CNTY")) lsCounty = mdlAdminReportSearch.County;
                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                        // The delivery details are cleared and the same empty value is passed to
                        // the generator, so this report takes no printer from the model.
                        generateReport.ElectronicDeliveryDetails = "";
                        // The generator gets the date, the user id, the location, the blanked
                        // delivery details, ReportBy and the snapshot session.
                        string sOutFileSearch = generateReport.generateDailyUserReport(fromDateSearch, userId, lsCounty, generateReport.ElectronicDeliveryDetails,
                            reportBy, sessionContext
                            );

                        // Only D delivery displays the daily user report; other delivery types
                        // produce no file display.
                        if (UT.StringUtil.isNotBlank(sOutFileSearch) && UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(sOutFileSearch, AppResources.hdrDailyUserReport, "D", UT.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                            ViewBag.JavaScript = outputFile;
                            webContext.FromSessionContextVO(sessionContext);
                        }

                        if (!retVal)
                        {
                            appErrors = new Util.AppErrors();
                            appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                        }


                        break;
                    case "TA REPORT":
                    // Both TA functions share this case. The inner branch separates them again by
                    // IrpFunction.
                    case "NON BILLED TA":

                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            // The delivery code and printer are stored on the generator object
                            // before any TA generator runs.
                            generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                            generateReport.ElectronicDeliveryDetails = mdlAdminReportSearch.Printer;
                            // FromDt and ToDt are converted once and shared by all three TA
                            // generator calls.
                            var taFromDate = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDt);
                            var taToDate = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDt);
                            // retVal is reset so that a value left from an earlier step cannot
                            // turn into a false success for the TA reports.
                            retVal = false;
                            // Holds the file name returned by whichever TA generator runs, and
                            // stays empty when none does.
                            string lsCaller = "";
                            // SelectedFleetType goes to the generators unchanged, null included.
                            string taFleetType = mdlAdminReportSearch.SelectedFleetType;
                            if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                            {
                                // The non-billed report passes the NON_BILLED constant as the
                                // report type, while TA REPORT passes the model's ReportType. Both
                                // use the same generator.
                                if (webContext.IrpFunction.Equals(Util.Constants.TearReportTypes.NON_BILLED))
                                {
                                    // For the non-billed report, a delivery code other than D or X
                                    // runs nothing, and the !retVal check below then shows
                                    // GEN1355.
                                    if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "D"))
                                    {
                                        string lsCallerName = string.Empty;
                                        // The PDF generator takes a fresh session context. The
                                        // Excel one on the X path takes IrpFunction and the user
                                        // id instead.
                                        lsCaller = generateReport.generateTearReportPaidNotBoth(taFromDate, taToDate, Util.Constants.TearReportTypes.NON_BILLED, lsCallerName, taFleetType, ref retVal, webContext.ToSessionContext());
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(
                                          lsCaller, AppResources.hdrNonBilledTA + " Report", "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                        ViewBag.JavaScript = outputFile;
                                    }
                                    else if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType, "X"))
                                    {
                                        string lsCallerName = string.Empty;
                                        lsCaller = generateReport.generateTearReportPaidNotBothInExcel(taFromDate, taToDate, Util.Constants.TearReportTypes.NON_BILLED, lsCallerName, taFleetType, ref retVal, webContext.IrpFunction, webContext.UserId);
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(
                                          lsCaller, AppResources.hdrNonBilledTA + " Report", "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                        ViewBag.JavaScript = outputFile;
                                    }
                                }
                                else if (webContext.IrpFunction.Equals("TA REPORT"))
                                {
                                    // All three TA calls pass an empty string as the caller name.
                                    string lsCallerName = string.Empty;
                                    lsCaller = generateReport.generateTearReportPaidNotBoth(taFromDate, taToDate,
                                        mdlAdminReportSearch.ReportType,
                                        lsCallerName, taFleetType, ref retVal, webContext.ToSessionContext());
                                    // TA REPORT always displays in D mode, whatever delivery type
                                    // was chosen.
                                    _CoreUtil.ShowOrPrintReport(lsCaller, AppResources.hdrTearReport, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                    webContext.FromSessionContextVO(sessionContext);
                                    ViewBag.JavaScript = outputFile;
                                    // The fleet type list is rebuilt so that the redisplayed TA
                                    // page keeps its options. The else branch of the outer
                                    // validation rebuilds it as well.
                                    var twoLetterAbbreviationOfAccounts = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                                    mdlAdminReportSearch.Fleettypes = Util.Constants.AppUtil.getSelectListItemsWithCode(twoLetterAbbreviationOfAccounts, true).ToSelectListItems();
                                    // TA REPORT does not collect the display errors, so on success
                                    // GEN1239 joins whatever appErrors already held.
                                    if (retVal)
                                    {
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1239,
                                                                                                                AppResources.hdrTearReport));
                                    }
                                }
                                // This covers both TA functions. A false flag from either
                                // generator, or no generator at all when IrpFunction matches
                                // neither test, replaces all messages with GEN1355.
                                if (!retVal)
                                {
                                    appErrors = new Util.AppErrors();
                                    appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                }
                            }
                            // Clears the single-message channel after either TA report, so only
                            // appErrors reaches the page from this case.
                            replaceHTML = string.Empty;
                        }
                        break;
                    case "SUPPLEMENT_TRACKING":

                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                        generateReport.ElectronicDeliveryDetails = mdlAdminReportSearch.Printer;
                        var D1 = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.FromDate);
                        var D2 = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.ToDate);
                        var txt_rdoReportop = mdlAdminReportSearch.CMVFleetType;
                        // The generator runs once for every delivery code, with the dates,
                        // CMVFleetType and the snapshot session. The branches below only decide
                        // what to show.
                        outFile = generateReport.GenerateSupplementTrackingReport(D1, D2, txt_rdoReportop, ref retVal, sessionContext);
                        // These comparisons are exact and case-sensitive, unlike the
                        // equalsIgnoreCase checks in other branches, so a lower-case d or p does
                        // not match.
                        if (UT.StringUtil.isNotBlank(outFile) && mdlAdminReportSearch.ElecDevType == "D")
                        {
                            if (retVal)
                            {
                                // With D and a file, a true flag keeps the display errors. A false
                                // flag still displays the file and then adds GEN1355.
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, AppResources.hdrSuppTrackingRpt, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(outFile, AppResources.hdrSuppTrackingRpt, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                            // Only the D path sets the script; the blank-file and P paths leave it
                            // unset.
                            ViewBag.JavaScript = outputFile;

                        }

                        else if (UT.StringUtil.isBlank(outFile))
                        {
                            // A blank file name adds ENTCLT104 whatever delivery type was chosen.
                            appErrors.addAppError(Util.Constants.UtilSettings.ErrorMessages("ENTCLT104"));
                        }
                        else if (mdlAdminReportSearch.ElecDevType == "P")
                        {

                            // For P delivery the page shows the text the generator left in its
                            // Message property.
                            appErrors.addAppError(generateReport.Message);
                        }
                        break;
                    case "SUPPLEMENT_KEYED":

                        if (Util.Constants.AppUtil.extractErrors(appErrors) is null)
                        {
                            // StartDate and EndDate are separate properties from FromDt and
                            // FromDate, and only this report reads them.
                            var startDate = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.StartDate);
                            var endDate = UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.EndDate);
                            // A null fleet type becomes an empty string.
                            var sstrFltType = mdlAdminReportSearch.FltType == null ? string.Empty : mdlAdminReportSearch.FltType;
                            // The element ids of StartDate and EndDate are collected here and
                            // handed to setRequiredProps below, so the redisplayed page marks
                            // those two fields as required.
                            List<string> required = new List<string>();
                            replaceHTMLeSustide = AppResources.hdrSuppKeyedByUser;
                            // The trimmed delivery code goes to the generator, and the D and X
                            // tests below trim the model value again. A null code throws at this
                            // Trim.
                            var prmElecDevType = mdlAdminReportSearch.ElecDevType.Trim();
                            outFile = generateReport.generateSupplementKeyedByUSer(startDate, endDate, sstrFltType, prmElecDevType, ref retVal, sessionContext);
                            if (UT.StringUtil.isNotBlank(outFile))
                            {
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "D"))
                                {
                                    if (retVal)
                                    {
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                        _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                        webContext.FromSessionContextVO(sessionContext);
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                    }
                                }

                                // A separate if, so the trimmed code is tested against D and then
                                // against X. One code cannot match both.
                                if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "X"))
                                {
                                    if (retVal)
                                    {
                                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                        webContext.FromSessionContextVO(sessionContext);
                                    }
                                    else
                                    {
                                        _CoreUtil.ShowOrPrintReport(outFile, replaceHTMLeSustide, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                        webContext.FromSessionContextVO(sessionContext);
                                        appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                                    }
                                }
                            }


                            // Null when the file was blank or the code was neither D nor X.
                            ViewBag.JavaScript = outputFile;

                            // cIdForController gets the element id for StartDate through the cast
                            // view-model helper, and the next line does the same for EndDate.
                            required.Add(CelticGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>((Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<AdminReportSearchVM>)_htmlHelperAdminReportSearchVM, m => m.StartDate).ToString());
                            required.Add(CelticGenericHtmlHelper.cIdForController<AdminReportSearchVM, string>((Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<AdminReportSearchVM>)_htmlHelperAdminReportSearchVM, m => m.EndDate).ToString());

                            //Code to populate the fleetTypes
                            var fleetTypes = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                            // A P entry for permits is added to the fleet types for this report
                            // only. If the code table already holds a P key, a Dictionary rejects
                            // the Add with ArgumentException.
                            fleetTypes.Add("P", "PERMIT".ToUpper());
                            // The list built from the code table plus the added P entry replaces
                            // the model's Fleettypes.
                            mdlAdminReportSearch.Fleettypes = Util.Constants.AppUtil.getSelectListItemsWithCode(fleetTypes, true).ToSelectListItems();

                            mdlAdminReportSearch.setRequiredProps(required);
                        }
                        break;
                    case "CMV_VEHICLE_REG_REPORT":

                        // ElecDevType is trimmed before use, so it must not be null here.
                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType.Trim();
                        var vehRegReportYear = mdlAdminReportSearch.ReportYear;
                        // The current year comes from the server clock and is read once per
                        // request.
                        var currentYear = DateTime.Now.Year;
                        // The year is checked against the server clock. With a current year of Y,
                        // a report year of Y+1 gets GEN1399 and no report, while Y or earlier
                        // runs. A null ReportYear compares as false and runs.
                        if (vehRegReportYear > currentYear && vehRegReportYear !=null)
                        {

                            // GEN1399 goes through replaceHTML and no generator runs, so retVal
                            // and appErrors are left as they were.
                            replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.GEN1399);
                        }
                        else
                        {
                            // Convert.ToInt16 on a null ReportYear gives 0.
                            outFile = generateReport.generateCMVVehiceleRegistrationReport(Convert.ToInt16(mdlAdminReportSearch.ReportYear), false, ref retVal);
                            // This is an exact D comparison on the untrimmed model value, while
                            // the generator object was given the trimmed code. A padded D is
                            // therefore stored as D but fails this test.
                            if (UT.StringUtil.isNotBlank(outFile) && mdlAdminReportSearch.ElecDevType == "D")
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outFile, AppResources.lblCMVVehRegistration, "D", Util.Constants.UtilSettings.AppUrl,
                                    out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else if (UT.StringUtil.isBlank(outFile))
                            {
                                // A blank file name sets GEN1355 through replaceHTML, whatever the
                                // delivery code.
                                replaceHTML = Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.GEN1355);
                            }
                            // A false retVal replaces all messages with GEN1355 even after a file
                            // was displayed.
                            if (!retVal)
                            {
                                appErrors = new Util.AppErrors();
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                            // Set only on the path that ran the generator. The GEN1399 path leaves
                            // ViewBag.JavaScript unset.
                            ViewBag.JavaScript = outputFile;
                        }

                        break;
                    case "INACTIVE_ACCOUNT":
                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                        generateReport.ElectronicDeliveryDetails = mdlAdminReportSearch.Printer;
                        bool isfound1 = false;
                        // This generator takes only the ref flag. Its delivery code and printer
                        // come from the two properties set just above.
                        var outputFile1 = generateReport.generateInactiveAccountReport(ref isfound1);

                        // For every delivery type except P, the file is shown in D mode. For P,
                        // the generator's Message is shown as a non-error message with the false
                        // flag.
                        if (!UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "P"))
                        {
                            // For non-P codes, isfound1 decides whether the display errors are
                            // kept or GEN1355 is added.
                            if (isfound1)
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outputFile1, AppResources.lblInactiveAccount, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);


                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(outputFile1, AppResources.lblInactiveAccount, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                            // Set only on the non-P path.
                            ViewBag.JavaScript = outputFile;
                        }
                        else
                            appErrors.addAppError(new Util.AppError(generateReport.Message, false));
                        break;
                    case "IRP_IFTA_REPORT":
                        int distAccntId = 0;
                        short distFleetNo = 0;
                        short distExpYear = 0;
                        short distExpMonth = 0;

                        // Empty account, fleet, year and month fields reach the distance report as
                        // -1.
                        distAccntId = mdlAdminReportSearch.AccountNO ?? -1;
                        distFleetNo = mdlAdminReportSearch.FleetNo ?? -1;
                        distExpYear = mdlAdminReportSearch.FleetExpYear ?? -1;
                        distExpMonth = mdlAdminReportSearch.FleetExpMonth ?? -1;
                        // Only the delivery code is stored on the generator here.
                        // ElectronicDeliveryDetails is not assigned in this case.
                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                        bool isfound2 = false;
                        // The distance generator takes DistanceType and the user id along with the
                        // four account filters.
                        var outputFile2 = generateReport.GenerateIRPVSIFTADistanceReport(distAccntId, distFleetNo, distExpYear, distExpMonth, mdlAdminReportSearch.DistanceType, ref isfound2, webContext.UserId);

                        // Only X delivery displays the distance report. Other types still run the
                        // generator but show neither the file nor a message.
                        if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "X"))
                        {
                            appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outputFile2, AppResources.lblDistanceAnalysisIRPIFTA, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                            webContext.FromSessionContextVO(sessionContext);
                            // Set only for X; other codes leave the script unset.
                            ViewBag.JavaScript = outputFile;
                            // With no data found, GEN1355 replaces the errors from the display
                            // call just made.
                            if (isfound2 == false)
                            {
                                appErrors = new Util.AppErrors();
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                        }
                        break;
                    case "AGING_REPORT":
                        // As in the IFTA case, only the delivery code is set on the generator.
                        generateReport.ElectronicDeliveryType = mdlAdminReportSearch.ElecDevType;
                        bool rptfound = false;
                        // RunDate is the only date. The generator returns an array of file names
                        // and a found flag through ref.
                        var outputFile3 = generateReport.generateAgingReport(UT.StringUtil.ConvertToDateTime(mdlAdminReportSearch.RunDate), ref rptfound,
                           mdlAdminReportSearch.FltType,
                         webContext.ToSessionContext());

                        // The fleet type list is rebuilt before the mode split, so the aging page
                        // keeps its options on every path.
                        var fleetTypesForAging = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                        mdlAdminReportSearch.Fleettypes = Util.Constants.AppUtil.getSelectListItemsWithCode(fleetTypesForAging, true).ToSelectListItems();

                        if (UT.StringUtil.equalsIgnoreCase(mdlAdminReportSearch.ElecDevType.Trim(), "X"))
                        {
                            // Collects the two popup scripts in order: first the one for the file
                            // at index 0, then the one for index 1.
                            string rtnMessage = "";
                            if (rptfound)
                            {
                                // The Excel aging report is two files. Index 0 and index 1 are
                                // parked in CurrentData and CurrentData2, and each popup asks for
                                // one of them by id=1 or id=2. In Excel mode the array from
                                // generateAgingReport must therefore hold at least two entries, or
                                // indexing throws IndexOutOfRangeException; every other mode reads
                                // only index 0.
                                webContext.CurrentData = outputFile3[0];
                                webContext.CurrentData2 = outputFile3[1];
                                // ReportTitle is set on webContext together with the two file
                                // names, before the popup strings are built.
                                webContext.ReportTitle = AppResources.lblAgingReport;
                                // The popups point back at the AGING_REPORT display page through
                                // the General controller instead of getting a file path from
                                // ShowOrPrintReport, which is why this branch builds its own
                                // script and message.
                                string url = "General/ProcessRequest/" + Util.ControllerConstants.DisplayPage.AGING_REPORT.ToString();
                                // Each popup asks the display page for its file with getFile=Y and
                                // its own id. AppUrl and the aging label are passed the same way
                                // for both.
                                outputFile = UT.Constants.GiveJavascriptStringForPopup(url + "?id=1&getFile=Y", Util.Constants.UtilSettings.AppUrl, AppResources.lblAgingReport, webContext.ToSessionContext());
                                rtnMessage = outputFile;
                                // The snapshot is copied back between the two popup builds, so the
                                // second GiveJavascriptStringForPopup call takes its fresh session
                                // context from the restored webContext.
                                webContext.FromSessionContextVO(sessionContext);
                                outputFile = UT.Constants.GiveJavascriptStringForPopup(url + "?id=2&getFile=Y", Util.Constants.UtilSettings.AppUrl, AppResources.lblAgingReport, webContext.ToSessionContext());
                                rtnMessage += outputFile;
                                // The two popup scripts are joined into one string, so the page
                                // opens both files. Assigning only the second would show one file.
                                ViewBag.JavaScript = rtnMessage;
                                // The success message is built with String.Format from the GEN1239
                                // template and added with the false flag, as the INACTIVE_ACCOUNT
                                // branch does for its P message.
                                appErrors.addAppError(new Util.AppError(String.Format(Util.Constants.UtilSettings.ErrorMessages(Util.Constants.ErrorMessages.GEN1239),
                                        AppResources.lblAgingReport),false));
                            }
                            else
                            {
                                // When no data was found, both files still go through
                                // ShowOrPrintReport, and the second script is appended to the
                                // first.
                                _CoreUtil.ShowOrPrintReport(outputFile3[0], AppResources.lblAgingReport, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript = outputFile;
                                _CoreUtil.ShowOrPrintReport(outputFile3[1], AppResources.lblAgingReport, "X", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                ViewBag.JavaScript += outputFile;
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                        }
                        else
                        {

                            // Outside Excel mode, only the first file of the pair is displayed.
                            if (rptfound)
                            {
                                appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(outputFile3[0], AppResources.lblAgingReport, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext));
                                webContext.FromSessionContextVO(sessionContext);
                            }
                            else
                            {
                                _CoreUtil.ShowOrPrintReport(outputFile3[0], AppResources.lblAgingReport, "D", Util.Constants.UtilSettings.AppUrl, out outputFile, webContext);
                                webContext.FromSessionContextVO(sessionContext);
                                appErrors.addAppError(Util.Constants.UtilSettings.ApplicationMessages(Util.Constants.ErrorMessages.GEN1355));
                            }
                            // Outside Excel mode the script comes from the single display call.
                            ViewBag.JavaScript = outputFile;
                        }
                        break;
                }

                // Branches that set replaceHTML show it as a model-level error under the empty
                // key. A branch that reports through appErrors should leave replaceHTML empty, or
                // both messages appear.
                if (replaceHTML != "")
                {
                    ModelState.AddModelError("", replaceHTML);
                }
                // appErrors goes to ModelState only when extractString finds text. Branches that
                // replace appErrors with a fresh object and one message therefore show exactly
                // that message and nothing from earlier steps.
                if (Util.Constants.AppUtil.extractString(appErrors) is not null)
                {
                    // This call and the replaceHTML step above are where appErrors and replaceHTML
                    // are moved into ModelState.
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            else
            {
                // When the shared validation failed, only the TA REPORT page gets its fleet type
                // list rebuilt here. Other functions keep what bindDropDownforAdminReportSearch
                // set at the start.
                if (webContext.IrpFunction.Equals("TA REPORT"))
                {
                    var twoLetterAbbreviationOfAccounts = _iCodeTableQueryService.getAllCodeTable("FLTAPTYP", webContext.UserLanguagePref);
                    mdlAdminReportSearch.Fleettypes = Util.Constants.AppUtil.getSelectListItemsWithCode(twoLetterAbbreviationOfAccounts, true).ToSelectListItems();
                }
                // Called without the extractString check used on the success path, so the
                // validation errors are copied into ModelState unconditionally.
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            // Every path, success or failure, redisplays the same search page with the posted
            // model. The download or popup is delivered through ViewBag.JavaScript, not through a
            // file result.
            return View(Util.ControllerConstants.DisplayPage.ADMIN_REPORTS_SEARCH.ToString(), mdlAdminReportSearch);

        }

        #endregion

    }
}
