/*
 * Starts one batch process from the batch page and lists the files batch processes leave behind.
 * BatchProcess_Proceed validates the form, refuses a process that already has a run in status "P",
 * then builds a parameter list that always begins with the session context. Each process code
 * either picks a callback to queue on the thread pool with that list or calls the service inline
 * and keeps its BatchResponse. After an inline run, fillGridView lists the process's files.
 * fillGridView and fillReportLogsGridView both find their folder through getBatchFileFolder, sort
 * the files newest first and fill the model's grid lists. Every message, outcomes included,
 * reaches the view through ModelState.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Web;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.EntBatchProcesses;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// The members the batch process page calls and no piece holds: Proceed (runs the chosen
    /// process, on the thread pool where RunAsyncronously says so) and the report/log file lists of
    /// the batch page and of the inquiry page.
    /// </summary>
    public partial class BatchProcessesController : BaseController
    {
        #region BatchProcess_Proceed

        /// <summary>
        /// Validates the form, refuses a process that is still running, then starts the chosen
        /// process with the page's parameters. A queued run reports only that it was started; an
        /// inline run reports its outcome and lists the files it wrote.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Proceed(BatchProcessVM model, IFormCollection incommingFormCollection)
        {
            // When binding has already failed, no process runs; the dropdowns are rebound only so
            // the view can redraw its lists.
            if (!ModelState.IsValid)
            {
                bindAllDropDowns(model);
                return View("EntBatchProcesses", model);
            }
            // Clearing ModelState makes the view render the model's values rather than the posted
            // ones. It also leaves ModelState holding only the messages added below.
            ModelState.Clear();
            bindAllDropDowns(model);
            // Dropdowns and disabled states are set before any check, so every early return below
            // renders the same page state.
            setDisableProps(model);

            // This one collection gathers the validation errors first, then the running-process
            // message or the run's outcome; extractErrors returns non-null when it holds any
            // error.
            AppErrors appErrors = ValidateBatchProcess(model);
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View("EntBatchProcesses", model);
            }

            // Asks for runs of the chosen process in status "P". Any non-blank text that comes
            // back is itself the message shown, and nothing is started.
            string running = _entOnlineBatchProcesssQueryService.getAllProcessingBatchProcessDtos(model.BatchProcess, "P");
            if (StringUtil.isNotBlank(running))
            {
                appErrors.addAppError(running);
                _CoreUtil.setModelErrors(appErrors, ModelState);
                return View("EntBatchProcesses", model);
            }

            SessionContext context = webContext.ToSessionContext();
            // A process missing from RunAsyncronously runs inline; only an entry set to true makes
            // it a queued run.
            bool runAsync = RunAsyncronously.ContainsKey(model.BatchProcess) && RunAsyncronously[model.BatchProcess];
            // The context is always the first element. Each branch appends its own values after
            // it, and the queued callback receives this list, so the order of the Add calls is the
            // order the callback gets them.
            ArrayList parameters = new ArrayList();
            parameters.Add(context);
            // A branch that runs sets at most one of asyncJob and response. A process code
            // matching no branch leaves both null, so the page returns with no outcome message.
            WaitCallback asyncJob = null;
            BatchResponse response = null;
            // Codes are matched with string ==, which is ordinal and case-sensitive.
            string process = model.BatchProcess;

            if (process == EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT)
            {
                parameters.Add(model.RunDate);
                parameters.Add(model.SrvLocation);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDateAsync;
                else response = _entOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate(model.RunDate, model.SrvLocation, context);
            }
            else if (process == EntBatchProcessCode.REFUND_BATCH_PROCESS)
            {
                parameters.Add(model.RunDate);
                parameters.Add(model.OperationMode);
                parameters.Add(model.SrvLocation);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeRefundBatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.executeRefundBatchProcess(model.RunDate, model.OperationMode, model.SrvLocation, context);
            }
            else if (process == EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS)
            {
                parameters.Add(model.FromDate);
                parameters.Add(model.ToDate);
                // The OSS refunds run in operation mode "R", as the queued entry runs them.
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeRefundBatchProcessForOSSAsync;
                else response = _entOnlineBatchProcesssCommandService.executeRefundBatchProcessForOSS(model.FromDate, model.ToDate, "R", context);
            }
            else if (process == EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION)
            {
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess(context);
            }
            else if (process == EntBatchProcessCode.INVENTORY_BATCH_PROCESS)
            {
                // Inventory, cash drawer, business period, notification, service provider and
                // status notification have no queued form here, so they always run inline whatever
                // RunAsyncronously says.
                response = _entOnlineBatchProcesssCommandService.InventoryBatch(model.SrvLocation, context);
            }
            else if (process == EntBatchProcessCode.INTERNET_CASH_DRAWER)
            {
                Dictionary<string, string> modes = _CodeTableQueryService.getAllCodeTable("INETCD", LanguagePreferences.ENGLISH);
                // A mode code missing from the table is passed with its own code as its name. For
                // example, codes ["A","X"] with the table {A: "Open"} give the names ["Open","X"].
                string[] modeNames = model.ExecutionMode.Select(a => modes.ContainsKey(a) ? modes[a] : a).ToArray();
                // appErrors is passed to the service, so anything it adds is shown together with
                // the run's outcome.
                response = _entOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess(model.ExecutionMode, modeNames,
                    StringUtil.ConvertToDateTime(model.OpeningBusinessDate), context, appErrors);
            }
            else if (process == EntBatchProcessCode.OPEN_BUSINESS_PERIOD)
            {
                // Mode names for the business-period run come from the "OBPCD" table, with the
                // same fallback to the raw code.
                Dictionary<string, string> modes = _CodeTableQueryService.getAllCodeTable("OBPCD", LanguagePreferences.ENGLISH);
                string[] modeNames = model.ExecutionMode.Select(a => modes.ContainsKey(a) ? modes[a] : a).ToArray();
                // "ALL" stands for every service location the list offers.
                string[] locations = model.SrvLocationAry.Any(a => StringUtil.equalsIgnoreCase(a, "ALL"))
                    ? model.SrvLocationList.Select(a => a.Value).Where(a => StringUtil.isNotBlank(a) && !StringUtil.equalsIgnoreCase(a, "ALL")).ToArray()
                    : model.SrvLocationAry;
                // For example, a selection of ["ALL"] with list values ["", "ALL", "L1", "L2"]
                // passes ["L1","L2"]. A selection without "ALL" is passed exactly as chosen.
                response = _entOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess(locations, model.ExecutionMode, modeNames,
                    StringUtil.ConvertToDateTime(model.OpeningBusinessDate), context);
            }
            else if (process == EntBatchProcessCode.NOTIFICATION)
            {
                response = _entOnlineBatchProcesssCommandService.executeNotificationBatchProcess(context);
            }
            else if (process == EntBatchProcessCode.SERVICE_PROVIDER)
            {
                response = _entOnlineBatchProcesssCommandService.executeServiceProviderBatchProcess(context, model.srvcProcess, model.reportMode, model.RunDate);
            }
            else if (process == EntBatchProcessCode.PEOPLESOFT_BATCH)
            {
                parameters.Add(model.DepositDate);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executePeopleSoftBatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.executePeopleSoftBatchProcess(context, model.DepositDate);
            }
            else if (process == EntBatchProcessCode.CREATE_EXTERNAL_USER)
            {
                // The page sets no limit: every client waiting for an external user is taken.
                parameters.Add(int.MaxValue);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess(context, int.MaxValue);
            }
            else if (process == EntBatchProcessCode.UPLOAD_CENSUS_FILE || process == EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE)
            {
                // The file is the one chosen in the grid (its encrypted full name is posted back).
                BatchFile selected = model.BatchFileList?.FirstOrDefault(a => a.isSelect && StringUtil.isNotBlank(a.FullName));
                // With no selected row, or no grid posted at all, an error is shown and the file
                // grid is kept visible so a file can be picked.
                if (selected == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101, new string[] { AppResources.hdrReportFiles }));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    model.isDisplayFlGrid = true;
                    return View("EntBatchProcesses", model);
                }
                // The posted name is URL-decoded twice before decryption, undoing two layers of
                // URL encoding.
                string sourceFile = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(HttpUtility.UrlDecode(selected.FullName)));
                // Only a ProcessMode of exactly "R" sets refresh. Any other value, null included,
                // gives false.
                bool refresh = model.ProcessMode == "R";
                parameters.Add(sourceFile);
                parameters.Add(refresh);
                // Both uploads receive the same file and refresh flag; only the service method
                // called differs.
                if (process == EntBatchProcessCode.UPLOAD_CENSUS_FILE)
                {
                    if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeDumpCensusFileDetailsAsync;
                    else response = _entOnlineBatchProcesssCommandService.executeDumpCensusFileDetails(context, sourceFile, refresh);
                }
                else
                {
                    if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeDumpCarrierNVehicleFileDetailsAsync;
                    else response = _entOnlineBatchProcesssCommandService.executeDumpCarrierNVehicleFileDetails(context, sourceFile, refresh);
                }
            }
            else if (process == EntBatchProcessCode.AP_BATCH)
            {
                parameters.Add(model.ProcessMode);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeAPBatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.executeAPBatchProcess(context, model.ProcessMode);
            }
            else if (process == EntBatchProcessCode.IFTA_CRDT_RMV)
            {
                parameters.Add(model.RunDate);
                parameters.Add(model.ProcessMode);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeIFTACreditRemoveBatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess(context, model.RunDate, model.ProcessMode);
            }
            else if (process == EntBatchProcessCode.ALERT_NOTIFICATION)
            {
                parameters.Add(model.RunDate);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDateAsync;
                else response = _entOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDate(context, model.RunDate);
            }
            else if (process == EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION)
            {
                parameters.Add(model.RunDate);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeInternetCardPaymentCompleteBatchAsync;
                else response = _entOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete(context, model.RunDate);
            }
            else if (process == EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE)
            {
                // The page has no operation mode for this process; "G" as the scheduled run passes.
                parameters.Add(model.DepositDate);
                parameters.Add("G");
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executePayReceiptFinancialInterfaceBatchAsync;
                else response = _entOnlineBatchProcesssCommandService.executePayReceiptFinancialInterface(context, model.DepositDate, "G");
            }
            else if (process == EntBatchProcessCode.PERMIT_RENEWAL_NOTICE)
            {
                // The renewal year arrives as text and is converted once, so the queued and inline
                // paths get the same number.
                int renewalYear = StringUtil.ConvertToInt(model.RenewalYear);
                parameters.Add(renewalYear);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeRenewalNoticeAsync;
                else response = _entOnlineBatchProcesssCommandService.executeRenewalNotice(context, renewalYear);
            }
            else if (process == EntBatchProcessCode.PERMIT_CVIEW_DAILY)
            {
                parameters.Add(model.FromDate);
                parameters.Add(model.ToDate);
                parameters.Add(model.OperationMode);
                // The inline daily and baseline calls pass false as a last argument, which the
                // queued list does not carry.
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executePermitCviewDailyAsync;
                else response = _entOnlineBatchProcesssCommandService.executePermitCviewDaily(context, model.FromDate, model.ToDate, model.OperationMode, false);
            }
            else if (process == EntBatchProcessCode.PERMIT_CVIEW_BASELINE)
            {
                parameters.Add(model.OperationMode);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executePermitCviewBaselineAsync;
                else response = _entOnlineBatchProcesssCommandService.executePermitCviewBaseline(context, model.OperationMode, false);
            }
            else if (process == EntBatchProcessCode.EMAIL_BLAST)
            {
                // Subject, body and the three audience flags are queued in the same order as the
                // inline call's arguments.
                parameters.Add(model.sublectLineEB);
                parameters.Add(model.bodyEB);
                parameters.Add(model.isForCust);
                parameters.Add(model.isForIRP);
                parameters.Add(model.isForIFTA);
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeEmailBlastAsync;
                else response = _entOnlineBatchProcesssCommandService.executeEmailBlast(context, model.sublectLineEB, model.bodyEB, model.isForCust, model.isForIRP, model.isForIFTA);
            }
            else if (process == EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION)
            {
                if (runAsync) asyncJob = _entOnlineBatchProcesssCommandService.executeResubmitPaidTransactionBatchProcessAsync;
                else response = _entOnlineBatchProcesssCommandService.resubmitPaidTransactionBatchProcess(context);
            }
            else if (process == EntBatchProcessCode.BATCHPROCESS_STATUS_NOTIFICATION)
            {
                response = _entOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification(context);
            }

            // A queued run reports only that it started. No file grid is filled, because the run's
            // files are written after this request returns.
            if (asyncJob != null)
            {
                // The state passed is an object array whose single element is the parameter list,
                // not the list itself.
                ThreadPool.QueueUserWorkItem(asyncJob, new object[] { parameters });
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBATCH20));
            }
            else if (response != null)
            {
                // Success with zero TotalRecords gives ENTCLT104, success with any other count
                // gives ENTBATCH1, and failure gives ENTBATCH2.
                if (response.SuccessFlag)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(response.TotalRecords == 0 ? "ENTCLT104" : "ENTBATCH1"));
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH2"));
                }
                // The service's own message, when present, is shown after the outcome message.
                if (StringUtil.isNotBlank(response.MessageToUser))
                {
                    appErrors.addAppError(new AppError(response.MessageToUser, false));
                }
                // Save is neither Log nor Report. The grid therefore lists the report folder, or
                // the log folder where there is none, and an empty folder adds no "no files"
                // message.
                model.PrevButton = Buttons.Save.ToString();
                fillGridView(Buttons.Save, model);
            }
            // Outcome and error messages alike go through ModelState, because that is how the view
            // displays them.
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return View("EntBatchProcesses", model);
        }

        #endregion

        #region fillGridView / fillReportLogsGridView

        /// <summary>
        /// Lists the files of the page's process: its log folder for Log, its report folder (the log
        /// folder where it has none) for the other buttons, newest first. The grid is shown when
        /// there are files; Log and Report without files say so.
        /// </summary>
        private void fillGridView(Buttons btn, BatchProcessVM model)
        {
            List<FileInfo> reportFilesList = new List<FileInfo>();
            // An unmapped process gives a null folder. A missing folder is skipped, so both cases
            // end in an empty list.
            DirectoryInfo folder = getBatchFileFolder(model.BatchProcess, btn);
            if (folder != null && folder.Exists)
            {
                getFiles(reportFilesList, folder, btn, model);
            }
            // Files are sorted by CreationTime, newest first, and the same order feeds both
            // ReportFiles and BatchFileList.
            FileInfo[] files = reportFilesList.OrderByDescending(a => a.CreationTime).ToArray();
            model.ReportFiles = files;
            // Each row starts unselected and keeps only the creation year; FullName is the disk
            // path the upload branch later reads back.
            model.BatchFileList = files.Select(a => new BatchFile { Name = a.Name, FullName = a.FullName, isSelect = false, creteTime = a.CreationTime.Year }).ToList();
            // The grid is hidden whenever the list is empty, whatever button was pressed.
            model.isDisplayFlGrid = files.Length > 0;
            // Only Log and Report report an empty list; the Save listing after a run stays silent.
            if (files.Length == 0 && (btn == Buttons.Log || btn == Buttons.Report))
            {
                // A fresh collection is used here, so this message is added to ModelState next to
                // any messages already in it.
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH3"));
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }

        /// <summary>
        /// The same list for the inquiry page: the files of its batch code created between its run
        /// from and to dates.
        /// </summary>
        private void fillReportLogsGridView(Buttons btn, BatchProcessInquiryVM inqModel)
        {
            List<FileInfo> reportFilesList = new List<FileInfo>();
            // The inquiry page picks its folder by its own batch code, with the same per-button
            // rules as the batch page.
            DirectoryInfo folder = getBatchFileFolder(inqModel.BatchCode, btn);
            if (folder != null && folder.Exists)
            {
                getReportLogsFiles(reportFilesList, folder, btn, inqModel);
            }
            // A blank from date means no lower bound and a blank to date means no upper bound.
            DateTime fromDate = StringUtil.isBlank(inqModel.RunFrmDate) ? DateTime.MinValue : StringUtil.ConvertToDateTime(inqModel.RunFrmDate);
            DateTime toDate = StringUtil.isBlank(inqModel.RunToDate) ? DateTime.MaxValue : StringUtil.ConvertToDateTime(inqModel.RunToDate);
            // Files are compared by creation date with the time dropped, so a to date of 05/01
            // keeps a file created 05/01 at 23:00, as long as the converted to date has no time
            // part.
            FileInfo[] files = reportFilesList.Where(a => a.CreationTime.Date >= fromDate && a.CreationTime.Date <= toDate)
                .OrderByDescending(a => a.CreationTime).ToArray();
            inqModel.ReportFiles = files;
            inqModel.BatchFileList = files.Select(a => new BatchFile { Name = a.Name, FullName = a.FullName, isSelect = false, creteTime = a.CreationTime.Year }).ToList();
            // The inquiry page has its own grid flag, set the same way as on the batch page.
            inqModel.isDisplayLogReportGrid = files.Length > 0;
            // As on the batch page, only Log and Report say that no files were found.
            if (files.Length == 0 && (btn == Buttons.Log || btn == Buttons.Report))
            {
                AppErrors appErrors = new AppErrors();
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH3"));
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }

        /// <summary>
        /// The folder of a process's files, as the grid request (fillGridViewJquery) finds them: the
        /// log folder under OutPutPath for Log, the report folder otherwise (the log folder where the
        /// process writes no reports). Null for a process that writes no files.
        /// </summary>
        private DirectoryInfo getBatchFileFolder(string batchCode, Buttons btn)
        {
            // Folder names are appended directly to OutPutPath with backslash separators, so
            // OutPutPath is expected to end with a separator.
            string root = Constants.UtilSettings.OutPutPath;
            string path = "";
            string pathPdf = "";
            // Only Report counts as a report request. Log and any other button, Save included,
            // take the non-report side of the branches that choose by button.
            bool report = btn == Buttons.Report;
            // Cash drawer, external user and card payment completion set just one path, depending
            // on the button. With Report only pathPdf is set; with Log or Save only path is set.
            // Notification and minimum escrow set only path, so every button lists that folder.
            if (batchCode == EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT) { path = root + @"DeletedAllCarts\"; pathPdf = ReportFolderPath.Enterprise.DeletedCartInfoBatchFilePath; }
            else if (batchCode == EntBatchProcessCode.REFUND_BATCH_PROCESS) { path = root + @"ApprovedRefunds\"; pathPdf = ReportFolderPath.Enterprise.IRPRefundNoticeReportPath; }
            else if (batchCode == EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS) { path = root + @"AppPaidOSSRefunds\"; pathPdf = ReportFolderPath.Enterprise.IRPRefundSmmOSSeReportPath; }
            else if (batchCode == EntBatchProcessCode.SERVICE_PROVIDER) { path = root + @"ServiceProvider\"; pathPdf = ReportFolderPath.Enterprise.ServiceProviderPath; }
            else if (batchCode == EntBatchProcessCode.INTERNET_CASH_DRAWER) { if (report) pathPdf = ReportFolderPath.Enterprise.CloseCashDrawerReport; else path = root + @"BatchInternetCashDrawer\"; }
            else if (batchCode == EntBatchProcessCode.NOTIFICATION) { path = root + @"Notification\"; }
            else if (batchCode == EntBatchProcessCode.PEOPLESOFT_BATCH) { path = root + @"PeopleSoftBatch\"; pathPdf = Constants.UtilSettings.PeopleSoftBatchFilePath; }
            else if (batchCode == EntBatchProcessCode.UPLOAD_CENSUS_FILE) { path = root + @"CensusFileDetails\"; pathPdf = ReportFolderPath.Enterprise.UploadCensusFilePath; }
            else if (batchCode == EntBatchProcessCode.AP_BATCH) { path = root + @"AccountsPayable\"; pathPdf = ReportFolderPath.Enterprise.APBatchFilePath; }
            else if (batchCode == EntBatchProcessCode.IFTA_CRDT_RMV) { path = root + @"IFTACreditRemove\"; pathPdf = ReportFolderPath.Enterprise.IFTACrdRemoveFilePath; }
            else if (batchCode == EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE) { path = root + @"CarrierNVehicleFileDetails\"; pathPdf = ReportFolderPath.Enterprise.UploadCarrierNVehiclePath; }
            else if (batchCode == EntBatchProcessCode.OPEN_BUSINESS_PERIOD) { if (report) pathPdf = root + @"OpenBusinessPeriod\" + AppResources.btnCashDrawerReport + @"\"; else path = root + @"OpenBusinessPeriod\"; }
            else if (batchCode == EntBatchProcessCode.ALERT_NOTIFICATION) { path = root + @"SendAllAlertNotification\"; pathPdf = path; }
            else if (batchCode == EntBatchProcessCode.CREATE_EXTERNAL_USER) { if (report) pathPdf = ReportFolderPath.Enterprise.CreateExternalUserBatchFilePath; else path = root + @"CreateExternalUser\"; }
            else if (batchCode == EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION) { path = root + @"MinimumEscrowNotification\"; }
            else if (batchCode == EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION) { if (report) pathPdf = ReportFolderPath.Enterprise.InternetCardPaymentCompletion; else path = root + @"InternetCardPaymentCompletion\"; }
            else if (batchCode == EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE) { path = root + @"PayReceiptFinancialInterface\"; pathPdf = ReportFolderPath.Enterprise.PaymentReceiptFianancialBatchFilePath; }
            else if (batchCode == EntBatchProcessCode.PERMIT_RENEWAL_NOTICE) { path = root + @"PermitRenewalNotice\"; pathPdf = ReportFolderPath.Enterprise.PermitRenewalNoticeBatchProcessFiles; }
            else if (batchCode == EntBatchProcessCode.PERMIT_CVIEW_DAILY) { path = root + @"PermitCviewDaily\ENT\" + Constants.UtilSettings.LogFilesFolderName + @"\"; pathPdf = root + @"PermitCviewDaily\ENT\" + Constants.UtilSettings.XmlFileFolderName + @"\"; }
            else if (batchCode == EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION) { path = root + @"ResubmitPaidTransaction\"; pathPdf = ReportFolderPath.Enterprise.ResubmitPaidTransactionReportPath; }
            else if (batchCode == EntBatchProcessCode.PERMIT_CVIEW_BASELINE) { path = root + @"PermitCviewBaseline\ENT\" + Constants.UtilSettings.LogFilesFolderName + @"\"; pathPdf = root + @"PermitCviewBaseline\ENT\" + Constants.UtilSettings.XmlFileFolderName + @"\"; }
            else if (batchCode == EntBatchProcessCode.EMAIL_BLAST) { path = root + "EmailBlast"; pathPdf = path; }

            // Log always takes path. Any other button takes pathPdf when it is set and path
            // otherwise. For example, Notification with Report falls back to its log folder.
            string folder = btn == Buttons.Log ? path : (StringUtil.isNotBlank(pathPdf) ? pathPdf : path);
            // Codes with no folder here, such as inventory, give a blank string and so null.
            // Whether the folder exists is checked by the callers.
            return StringUtil.isBlank(folder) ? null : new DirectoryInfo(StringUtil.resolvePath(folder));
        }

        #endregion
    }
}
