/*
 * Runs manually triggered batch jobs: alert notifications, internet card payment completion, the
 * payment receipt financial interface, permit renewal notices, the permit renewal notice text file
 * and the daily permit CVIEW export. Each execute method follows the same lifecycle.
 * batchProcessStartTask creates a batch record, and insertBatchProcessDetail adds progress lines
 * to it. A delegated service does the work and fills a BatchResponse. Cleanup code then writes the
 * record counts, calls batchProcessEndTask and, for most jobs, Mailsender. The Async wrappers
 * unpack an object array, and the long jobs run KeepAliveIIS on a background task until they
 * cancel its token.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Unity.Resolution;
using GenDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        #region For Manual Run by admin user

        /// <summary>
        /// Returns a BatchResponse whose SuccessFlag starts false and becomes true only once the
        /// try block finishes. The finally block closes the batch record whether or not an
        /// exception was thrown, so the start and end calls stay paired.
        /// </summary>
        public BatchResponse sendAllAlertsListOfRunDate(SessionContext context, DateTime runDateAlert)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDate()");
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDate()");
            BatchLogger batchLogger = new BatchLogger("SendAllAlertNotification");
            batchLogger.CommonProcess("Entering sendAllAlertsListOfRunDate().");

            // Set to an empty DTO before the try, so the catch and finally blocks have an object
            // to use even if batchProcessStartTask throws.
            OnlineBatchProcessDto newbatchProcess = new OnlineBatchProcessDto();
            try
            {
                // This overload takes the context last, unlike the (context, code, batchId,
                // batchIdToVerify) form used by the other methods here.
                newbatchProcess = batchProcessStartTask(Constants.EntBatchProcessCode.ALERT_NOTIFICATION, "", "", context);
                insertBatchProcessDetail(newbatchProcess, "Entering sendAllAlertsListOfRunDate()");

                int successRecords = 0;
                int totalRecords = 0;
                AppErrors appErrors = new AppErrors();
                // With the setting off, no service is called, both counts stay 0 and the run still
                // ends with SuccessFlag true. Only an informational message goes to the record and
                // the response.
                if (UtilSettings.MobileIntegration)
                {
                    insertBatchProcessDetail(newbatchProcess, "Entering callBatchAlertService()");
                    // The service fills both counters and appErrors through ref, and writes its
                    // own lines into batchResponse. The counters are copied into the response only
                    // after it returns.
                    _mAlertCommandService.callBatchAlertService(runDateAlert, batchResponse, ref successRecords, ref totalRecords, ref appErrors, context);
                    insertBatchProcessDetail(newbatchProcess, "Exiting callBatchAlertService()");
                }
                else
                {
                    insertBatchProcessDetail(newbatchProcess, UtilSettings.ApplicationMessages(ErrorMessages.IRPMBL021).getMessage());
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine(UtilSettings.ApplicationMessages(ErrorMessages.IRPMBL021).getMessage());
                }
                batchResponse.SuccessRecords = successRecords;
                batchResponse.TotalRecords = totalRecords;
                // The failure section is added only when appErrors holds errors. Otherwise the
                // summary ends after the counts.
                if (AppUtil.extractErrors(appErrors) != null)
                {
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("<Failure Record(s) Info>");
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("Error Information of those alerts which are not sent : ");
                    batchResponse.Info.AppendLine();
                    // Turns the HTML list from extractString into plain lines by dropping each
                    // opening tag and turning each closing tag into a newline. For example,
                    // "<li>a</li><li>b</li>" becomes "a\nb\n".
                    batchResponse.Info.AppendLine(AppUtil.extractString(appErrors).Replace("<li>", string.Empty).Replace("</li>", "\n"));
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("End of Error Information of those carts which are not cleaned up : ");
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("</Failure Record(s) Info>");
                    batchResponse.Info.AppendLine();
                }
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - sendAllAlertsListOfRunDate.");
                // Set only after the summary has been logged. An exception in any earlier step
                // skips this line and leaves the flag false.
                batchResponse.SuccessFlag = true;
                insertBatchProcessDetail(newbatchProcess, "Successfully Completed.");

            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                // Messages longer than 190 characters are cut to their first 190, so a detail line
                // is at most 197 characters with the "Error :" prefix. A 250-character message
                // stores "Error :" plus its first 190 characters.
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(newbatchProcess, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(newbatchProcess, "Error :" + ex.Message);
                }
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDate(): " + ex);
            }
            finally
            {
                // These totals come from the response, so after an early exception they show 0 and
                // 0.
                insertBatchProcessDetail(newbatchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(newbatchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                // The failure count is derived, not counted: a total of 10 with 7 successes
                // records 3 failures.
                insertBatchProcessDetail(newbatchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(newbatchProcess, "Exiting sendAllAlertsListOfRunDate()");
                batchLogger.CommonProcess("Exiting sendAllAlertsListOfRunDate().");
                if (batchLogger != null)
                {
                    batchLogger.DisplayLog();
                }
                // Passes the final SuccessFlag, so the batch record ends as failed when the catch
                // block ran.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.ALERT_NOTIFICATION, newbatchProcess.BatchId);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.sendAllAlertsListOfRunDate()");

            return batchResponse;
        }

        /// <summary>
        /// Thread entry point. obj must be an object array whose first element is an ArrayList
        /// holding the SessionContext and then the run date. A different shape throws
        /// InvalidCastException. The returned BatchResponse is discarded, so results are seen only
        /// through the batch record, the logs and the mail.
        /// </summary>
        public void executeInternetCardPaymentCompleteBatchAsync(Object obj)
        {
            ArrayList paraList = (ArrayList) ((Object[])obj)[0];
            SessionContext context = (SessionContext)paraList[0];
            // Converted with StringUtil rather than cast, so the list may carry the date in a form
            // other than a boxed DateTime.
            DateTime runDate = StringUtil.ConvertToDateTime(paraList[1]);

            BatchResponse batchResponse = executeInternetCardPaymentComplete(context, runDate);
        }

        /// <summary>
        /// The batch record is started before the try. If batchProcessStartTask throws, no detail
        /// lines, end task or mail follow and the exception goes to the caller.
        /// </summary>
        public BatchResponse executeInternetCardPaymentComplete(SessionContext context, DateTime runDate)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete()");
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("Run Date", StringUtil.DateToString(runDate));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete()");

            BatchLogger batchLogger = new BatchLogger("InternetCardPaymentCompletion");
            batchLogger.CommonProcess("Entering executeInternetCardPaymentComplete().");

            string batchId = string.Empty;
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION, batchId, "");
            insertBatchProcessDetail(batchProcess, "Entering executeInternetCardPaymentComplete()");
            try
            {
                // The response built here, with its Run Date parameter, is passed in and replaced
                // by the one the service returns. SuccessFlag and the record counts therefore come
                // from the service. If the service throws, the original response is kept with
                // SuccessFlag false.
                batchResponse = _webPaymentCommandService.InternetCardpaymentCompletionBatch(context, runDate,batchResponse);
                batchResponse.Info.AppendLine("Exited from EntOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete()");
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - executeInternetCardPaymentComplete.");
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                }
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeInternetCardPaymentComplete()");
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete()" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete():" + ex);
            }
            finally
            {
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeInternetCardPaymentComplete()");
                batchLogger.CommonProcess("Exiting executeInternetCardPaymentComplete().");
                if (batchLogger != null) batchLogger.DisplayLog();
                // The end task runs before the mail, so the batch record is closed even if
                // Mailsender then throws.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION, batchProcess.BatchId);

                String subject = "Internet Card Payment Completion Batch Process";
                Mailsender(subject, batchLogger, batchResponse, context);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeInternetCardPaymentComplete()");
            return batchResponse;
        }

        /// <summary>
        /// Same unpacking as the other wrappers: element 0 of obj is an ArrayList holding the
        /// context, the deposit date and the operation mode string, in that order.
        /// </summary>
        public void executePayReceiptFinancialInterfaceBatchAsync(Object obj)
        {
            ArrayList paraList = (ArrayList)((Object[])obj)[0];
            SessionContext context = (SessionContext)paraList[0];
            DateTime depositDate = StringUtil.ConvertToDateTime(paraList[1]);
            string operationMode = (string)paraList[2];

            BatchResponse batchResponse = executePayReceiptFinancialInterface(context, depositDate, operationMode);
        }

        /// <summary>
        /// The only job here whose response gets the batch ID as an info line, taken from the newly
        /// started record. The payment service receives that same ID.
        /// </summary>
        public BatchResponse executePayReceiptFinancialInterface(SessionContext context, DateTime depositDate, string operationMode)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executePayReceiptFinancialInterface()");
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("PayReceiptFinancialInterface");
            batchLogger.CommonProcess("Entering executePayReceiptFinancialInterface().");
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executePayReceiptFinancialInterface()");
            // Looks up the description of operationMode in the SABHRSMODE code table in English.
            // The service call below still gets the raw operationMode.
            string mode = _CodeTableQueryService.getCodeTableDesc("SABHRSMODE", operationMode, LanguagePreferences.ENGLISH);
            
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("Deposit Date", StringUtil.DateToString(depositDate));

            string batchId = string.Empty;
            string batchIdToVerify = batchId;
            // Both ID arguments are empty strings here, so the record's BatchId is whatever
            // batchProcessStartTask assigns.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE, batchId, batchIdToVerify);
            insertBatchProcessDetail(batchProcess, "Entering executePayReceiptFinancialInterface()");
            insertBatchProcessDetail(batchProcess, "Deposit Date: " + StringUtil.DateToString(depositDate));
            batchResponse.Info.AppendLine("Batch ID: " + batchProcess.BatchId.ToString());
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            // The keep-alive task is started but not awaited. DateTime.Now inside the lambda is
            // read when the task starts running, and that value is what the ping log lines show as
            // the process start.
            Task task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE, cancellationToken, cancellationTokenSource), cancellationToken);

            try
            {
                batchLogger.CommonProcess("Start - Payment Receipt Financial Interface Batch process.");
                // The service writes its results, counts and SuccessFlag straight into
                // batchResponse, so this method never sets the flag to true itself.
                _payReceiptFinancialInterfaceCommandService.runPayReceiptFinancialInterfaceBatchProcess(batchResponse, context, operationMode, depositDate, batchProcess.BatchId);
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                }
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executePayReceiptFinancialInterface():" + ex);
            }
            finally
            {
                // The response text is logged in finally, so the batch log holds it on both the
                // success and the error path.
                batchLogger.CommonProcess(batchResponse.toString());
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executePayReceiptFinancialInterface()");
                batchLogger.CommonProcess("Exiting executePayReceiptFinancialInterface().");

                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE, batchProcess.BatchId);
                    String subject = "Payment Receipt Financial Interface Batch Process";
                    Mailsender(subject, batchLogger, batchResponse, context);
                }
                finally
                {
                    // Cancel comes last so the host is still being pinged while Mailsender runs.
                    // It still runs if the end task or the mail throws.
                    cancellationTokenSource.Cancel();
                }
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executePayReceiptFinancialInterface()");
            return batchResponse;
        }

        /// <summary>
        /// The renewal year at index 1 goes through Convert.ToInt16 and is then widened to int. A
        /// value outside -32768 to 32767 throws OverflowException before any batch record exists.
        /// </summary>
        public void executeRenewalNoticeAsync(Object obj)
        {
            ArrayList paraList = (ArrayList)((Object[])obj)[0];
            SessionContext context = (SessionContext)paraList[0];
            int RenewalYear = Convert.ToInt16(paraList[1]);

            BatchResponse batchResponse = executeRenewalNotice(context, RenewalYear);
        }

        /// <summary>
        /// Unlike the other jobs, no "Successfully Completed." detail is written on success. The
        /// outcome shows only through the counts and the SuccessFlag that the renewal service
        /// returns.
        /// </summary>
        public BatchResponse executeRenewalNotice(SessionContext context, int RenewalYear)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeRenewalNotice()");
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("PermitRenewalNotice");
            batchLogger.CommonProcess("Entering executeRenewalNotice().");

            string batchId = string.Empty; 
            string batchIdToVerify = string.Empty;
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.PERMIT_RENEWAL_NOTICE, batchId, batchIdToVerify);
            insertBatchProcessDetail(batchProcess, "Entering executeRenewalNotice()");
            insertBatchProcessDetail(batchProcess, "Renewal Year: " + RenewalYear.ToString());

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            // The keep-alive starts before the try, and its cancellation sits in the nested
            // finally below, so the ping loop is told to stop on every path out of the try.
            Task task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PERMIT_RENEWAL_NOTICE, cancellationToken, cancellationTokenSource), cancellationToken);
            try
            {
                batchLogger.CommonProcess("Start - Renewal Notice Batch process.");
                // The service returns a new BatchResponse that replaces the one created above. If
                // it throws, the empty response created at the start is the one that gets its flag
                // and exception set.
                batchResponse = _renewalNoticeBatchCommandService.fetchRenewalNoticeBatch(context, RenewalYear);
            }
            catch (Exception ex)
            {
                // The detail lines here use "Error:" with no space, unlike the "Error :" prefix
                // the other jobs write.
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(batchProcess, "Error:" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(batchProcess, "Error:" + ex.Message);
                }
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeRenewalNotice():" + ex);
            }
            finally
            {
                // These labels also differ from the other jobs ("Total No. of Records:", "Failure
                // Records:"), so searches over the detail table need both spellings.
                batchLogger.CommonProcess(batchResponse.toString());
                insertBatchProcessDetail(batchProcess, "Total No. of Records:" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records:" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Records:" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeRenewalNotice()");
                batchLogger.CommonProcess("Exiting executeRenewalNotice().");
                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PERMIT_RENEWAL_NOTICE, batchProcess.BatchId);

                    string subject = AppResources.lblPmtRenewalNoticeBatch;
                    Mailsender(subject, batchLogger, batchResponse, context);
                }
                finally
                {
                    // The loop checks for cancellation only after a ping succeeds, so it can keep
                    // going for up to one sleep interval plus one request after this call.
                    cancellationTokenSource.Cancel();
                }
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeRenewalNotice()");
            return batchResponse;
        }

        /// <summary>
        /// Runs on the background task that the long jobs start, and pings urlForActivateIIS on a
        /// fixed interval. It stops when cancellation is seen after a successful ping, or on the
        /// first exception. StartDateTime and ProcessCode are used only in the log lines.
        /// </summary>
        private static void KeepAliveIIS(DateTime StartDateTime, string ProcessCode, CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource)
        {
            while (true)
            {
                // TimeInMilisecond is read again on each pass. The sleep comes before the request,
                // so the first ping is sent one full interval after the task starts.
                TimeSpan tsKeepAliveTimeinMilisecond = TimeSpan.FromMilliseconds(TimeInMilisecond);
                Thread.Sleep(tsKeepAliveTimeinMilisecond);

                using (var client = new HttpClient())
                {
                    try
                    {
                        // The request is waited on before the client is disposed, so the success
                        // log below means a response came back. A failed request reaches the catch.
                        client.GetAsync(urlForActivateIIS).GetAwaiter().GetResult();
                        logger.info("IIS - Pinged successfully on url: " + urlForActivateIIS + ", Process Start DateTime: " + StartDateTime.ToString() + ", Process Code: " + ProcessCode);

                        // A cancellation requested during the sleep or the request is caught only
                        // here. The ping that was already in flight still completes and is logged
                        // first.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            // The loop disposes the source it was handed once it has seen
                            // cancellation. The calling methods only cancel it and never dispose
                            // it themselves.
                            cancellationTokenSource.Dispose();
                            break;
                        }
                    }

                    catch (Exception ex)
                    {
                        // Any error while building or sending the ping, or a request that fails, ends the
                        // keep-alive for good. The batch keeps running without pings.
                        logger.info("Exception in thread while pinging on url: " + urlForActivateIIS + ", Process Start DateTime: " + StartDateTime.ToString() + ", Process Code: " + ProcessCode + "; Exception: " + ex.Message);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the renewal notice accounts as comma-separated rows under
        /// outPutPath\PermitRenewalNotice\&lt;MM-dd-yyyy&gt;\. Each call makes a file named with a
        /// timestamp to the second. Only Item1 to Item5 of each tuple are written, and each of them
        /// must be non-null, or the row throws.
        /// </summary>
        public void generateTableInTextRenewalNoticeFile(BatchResponse batchResponse, List<Tuple<string, string, string, string, string, Tuple<string>>> fullDetailDtos, string applicationType) {

            // The folder date comes from the clock at this point and the file timestamp from a
            // later read, so a run just after midnight can name a file for a different day than
            // its folder.
            string date1 = DateTime.Now.ToString("MM-dd-yyyy");

            string renewalNoticeReportFrameworkPath = "";
            string renewalNoticeReportFrameworkFinalPath = "";
            FileStream fs = null;
            try
            {
                ///////// Writing Table to the Report /////////////
                renewalNoticeReportFrameworkPath = Constants.IrpSettings.outPutPath + "PermitRenewalNotice\\" + date1 + "\\";
                string fileName = "Renewal_Notice_Accounts_Details " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".txt";
                renewalNoticeReportFrameworkFinalPath = renewalNoticeReportFrameworkPath + fileName;

                // A DirectoryInfo is built over the full file path. The block below runs only when
                // a directory already exists with exactly that name.
                DirectoryInfo directoryInfoForFile = new DirectoryInfo(renewalNoticeReportFrameworkFinalPath);
                if (!Directory.Exists(renewalNoticeReportFrameworkPath))
                {
                    Directory.CreateDirectory(renewalNoticeReportFrameworkPath);
                }
                if (directoryInfoForFile.Exists)
                {
                    DirectoryInfo directoryInfoForArchive = new DirectoryInfo(renewalNoticeReportFrameworkPath + "\\Archive");
                    if (!directoryInfoForArchive.Exists)
                    {
                        directoryInfoForArchive.Create();
                    }
                    // Moves that directory into Archive under a name stamped to the millisecond,
                    // such as 05.07.2024.13.45.10.123, then recreates the dated folder so the new
                    // file can be written.
                    directoryInfoForFile.MoveTo(directoryInfoForArchive.FullName + "\\" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
                    directoryInfoForFile = new DirectoryInfo(renewalNoticeReportFrameworkPath);
                    directoryInfoForFile.Create();// Keep this for new file
                }

                int count = 0;
                // If a file with the same name already exists, which can happen with two calls in
                // the same second, nothing is written and the earlier file stays as it was.
                if (!File.Exists(renewalNoticeReportFrameworkFinalPath))
                {
                    // File.Create makes an empty file and disposes the handle at once. The
                    // StreamWriter then opens the same path and overwrites it from the start.
                    using (fs = File.Create(renewalNoticeReportFrameworkFinalPath))
                    { }
                    using (StreamWriter file = new System.IO.StreamWriter(renewalNoticeReportFrameworkFinalPath))
                    {
                        string tableRecord = "";
                        // Header row: five resource labels joined by commas, with two tab
                        // characters after the last label instead of a comma.
                        tableRecord += AppResources.lblAccountNo + ",";
                        tableRecord += AppResources.lblPermitYear + ",";
                        tableRecord += AppResources.lblPermitType + ",";
                        tableRecord += AppResources.lblCustomerName + ",";
                        tableRecord += AppResources.lblemailerror + "\t\t";
                        file.WriteLine(tableRecord);
                        foreach (Tuple<string, string, string, string, string, Tuple<string>> fullDetailDto in fullDetailDtos)
                        {
                            tableRecord = "";
                            // These lengths point to the end of each string once a leading quote
                            // is added, so the closing quote lands after the last character: "12"
                            // gives "\"12\"".
                            int lenthForButtonPermitCounts = fullDetailDto.Item1.Length + 1;
                            int lenthForButtonTotal = fullDetailDto.Item2.Length + 1;
                            int lenthForButtonPlates = fullDetailDto.Item3.Length + 1;
                            int lenthForButtonPermitCertifiedAmendment = fullDetailDto.Item4.Length + 1;
                            int lenthForButtonFullStop = fullDetailDto.Item5.Length + 1;

                            string fullPermitCounts = fullDetailDto.Item1.Insert(0, "\"").Insert(lenthForButtonPermitCounts, "\"");
                            string fullToatl = fullDetailDto.Item2.Insert(0, "\"").Insert(lenthForButtonTotal, "\"");
                            string fullPlates = fullDetailDto.Item3.Insert(0, "\"").Insert(lenthForButtonPlates, "\"");
                            string fullPermitCertifiedAmendment = fullDetailDto.Item4.Insert(0, "\"").Insert(lenthForButtonPermitCertifiedAmendment, "\"");
                            string fullFullStop = fullDetailDto.Item5.Insert(0, "\"").Insert(lenthForButtonFullStop, "\"");


                            // Rows are built from the unquoted values. Item1 is left-padded to 9
                            // characters ("1234" becomes five spaces and then 1234) and Item3 to
                            // 2. Every field, including the last, is followed by a comma.
                            tableRecord += fullDetailDto.Item1.PadLeft(9) + ",";
                            tableRecord += fullDetailDto.Item2 + ",";
                            tableRecord += fullDetailDto.Item3.PadLeft(2) + ",";
                            tableRecord += fullDetailDto.Item4 + ",";
                            tableRecord += fullDetailDto.Item5 + ",";
                            file.WriteLine(tableRecord);
                            count++;
                        }
                        file.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion For Manual Run by admin user


        #region For Manual Run By Batch user
        /// <summary>
        /// Unlike the other wrappers, the dates at index 1 and 2 are unboxed with a direct cast, so
        /// they must be boxed DateTime values. The run is started with isOffline false.
        /// </summary>
        public void executePermitCviewDailyAsync(Object obj)
        {

            ArrayList paraList = (ArrayList)((Object[])obj)[0];
            SessionContext context = (SessionContext)paraList[0];
            DateTime fromDate = (DateTime)paraList[1];
            DateTime toDate = (DateTime)paraList[2];
            string permitoperationCode = (string)paraList[3];

            BatchResponse batchResponse = executePermitCviewDaily(context, fromDate, toDate, permitoperationCode, false);
        }

        /// <summary>
        /// Runs the daily permit export for one operation code and reports through two text
        /// buffers: sbBatchInfo becomes a new per-run log file, and sbXmlInfo is appended to a
        /// shared XML log. A nested try lets the log files be written even when the export fails.
        /// </summary>
        public BatchResponse executePermitCviewDaily(SessionContext context, DateTime fromDate, DateTime toDate, string permitoperationCode, bool isOffline)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger();
            StringBuilder sbBatchInfo = new StringBuilder();
            StringBuilder sbXmlInfo = new StringBuilder();
            StringBuilder sbAppendTemp = new StringBuilder();
            StringBuilder sbLayoutNull = new StringBuilder();
            // Starts as NoError and is changed to Error only in the inner catch.
            // executePermitDaily's return value can also set it.
            int ReturnCode = Constants.ReturnCode.NoError;
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;

            // The dictionary lookup throws KeyNotFoundException for an unknown operation code,
            // before any batch record is created.
            sbBatchInfo.AppendLine("Starting process for Permit transaction " + Constants.PermitwOperationCodeDic[permitoperationCode]);
            // Batch ID is the code, " -" and its description, so a code X with description Y gives
            // "X -Y".
            string batchid = permitoperationCode + " -" + Constants.PermitwOperationCodeDic[permitoperationCode];
            sbXmlInfo.AppendLine("Starting procees for Permit on Date " + DateTime.Now.ToString());
            string batchIdToVerify = string.Empty;
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.PERMIT_CVIEW_DAILY, batchid, batchIdToVerify);
            // The operation code is stored in the record's EmailAddr field and saved with
            // updateBatchProcess right after the record is started.
            batchProcess.EmailAddr = permitoperationCode;
            _batchProcessDao.updateBatchProcess(batchProcess);
            insertBatchProcessDetail(batchProcess, "Starting process for Permit transaction " + Constants.PermitwOperationCodeDic[permitoperationCode]);
            insertBatchProcessDetail(batchProcess, "Starting procees for Permit on Date " + DateTime.Now.ToString());
            // The date line is written only when both dates are set, and it shows toDate alone.
            if (fromDate != DateTime.MinValue && toDate != DateTime.MinValue)
                insertBatchProcessDetail(batchProcess, "For Date: " + toDate.ToString());
            // The keep-alive starts just before the try whose finally cancels it.
            Task task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PERMIT_CVIEW_DAILY, cancellationToken, cancellationTokenSource), cancellationToken);
            //run process
            try
            {
                try
                {

                    // The archive step runs inside the inner try, so if it fails, the export is
                    // skipped and the error is recorded like an export failure.
                    createArchiveForPermitCview("PermitCviewDaily");
                    // "I" is passed as a fixed argument. The service appends to both buffers and
                    // writes details against batchProcess, and its return code decides the success
                    // message below.
                    ReturnCode = _permitDailyCommandService.executePermitDaily(fromDate, toDate, permitoperationCode, sbBatchInfo, sbXmlInfo, batchProcess, "I", context, isOffline);
                    // The copy step runs only when the setting equals "Y", ignoring case. It runs
                    // even if executePermitDaily returned an error code.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.IsCopySAFERPermitCVIEWDailyBaseLineXmlFile, "Y"))
                    {
                        sbBatchInfo.AppendLine("");
                        sbBatchInfo.AppendLine("Process start to copy generated XML files into Permit CVIEW specific folder");
                        string sourcePath = _iUtilSettings.OutPutPath + "PermitCviewDaily\\ENT\\" + UtilSettings.XmlFileFolderName + "\\";
                        string destinationPath = UtilSettings.SAFERPermitCVIEWDailyXmlFileFolderName;
                        DirectoryInfo directoryInfoForSourcePath = new DirectoryInfo(sourcePath);
                        if (!directoryInfoForSourcePath.Exists)
                        {
                            directoryInfoForSourcePath.Create();
                        }
                        if (directoryInfoForSourcePath.Exists)
                        {
                            DirectoryInfo directoryInfoForDestinationPath = new DirectoryInfo(destinationPath);
                            if (!directoryInfoForDestinationPath.Exists)
                            {
                                directoryInfoForDestinationPath.Create();
                            }

                            // Copies every file below sourcePath, including subfolders, and
                            // overwrites files of the same name. The target path swaps the source
                            // prefix for destinationPath. Subfolders must already exist at the
                            // destination, because only its root is created above.
                            foreach (string dir in Directory.GetFiles(sourcePath, "*.*", SearchOption.AllDirectories))
                            {
                                File.Copy(dir, dir.Replace(sourcePath, destinationPath), true);
                            }
                        }
                        sbBatchInfo.AppendLine("Process completed to copy generated XML files into Permit CVIEW specific folder");
                    }
                }
                catch (Exception ex)
                {
                    // An exception here is downgraded to an error code, so the finally block still
                    // writes the failure message and the log files.
                    ReturnCode = Constants.ReturnCode.Error;
                    if (ex.Message.Length > 190)
                    {
                        insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                    }
                    else
                    {
                        insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                    }
                }
                finally
                {
                    // Chooses the closing message from ReturnCode. An error return from the
                    // service, without any exception, also takes the error branch.
                    if (ReturnCode == Constants.ReturnCode.NoError)
                    {
                        sbBatchInfo.AppendLine("");
                        sbBatchInfo.AppendLine("Process completed successfully.");
                        sbXmlInfo.AppendLine("");
                        sbXmlInfo.AppendLine("Process completed on Date " + DateTime.Now.ToString());
                        sbXmlInfo.AppendLine("");
                        insertBatchProcessDetail(batchProcess, "Process completed successfully.");
                        insertBatchProcessDetail(batchProcess, "Process completed on Date " + DateTime.Now.ToString());
                    }
                    else
                    {
                        sbBatchInfo.Append("Error in file generation for one or more transactions.");
                        sbXmlInfo.Append("Error in file generation for one or more transactions.");
                        insertBatchProcessDetail(batchProcess, "Error in file generation for one or more transactions.");

                    }

                    #region For Batch LogFile

                    String logFileFolder = "ENT";
                    // Per-run log files go under OutPutPath\PermitCviewDaily\ENT\<log folder>\,
                    // and the folder is created on first use.
                    String logPath = _iUtilSettings.OutPutPath + "PermitCviewDaily\\" + logFileFolder + "\\" + UtilSettings.LogFilesFolderName + "\\";
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }
                    // The name is stamped to the millisecond, so each run writes a new file.
                    // FinalPath is set on batchLogger so that it travels with the logger passed to
                    // Mailsender below.
                    batchLogger.FinalPath = logPath + UtilSettings.logFileName + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff") + Constants.FileFormats.TXT;
                    StreamWriter batchLogFile = new System.IO.StreamWriter(batchLogger.FinalPath);
                    batchLogFile.Write(sbBatchInfo.ToString());
                    batchLogFile.Close();

                    // The XML log is a single file opened in append mode, so each run adds to it
                    // instead of replacing it.
                    String xmlLogFileName = _iUtilSettings.OutPutPath + "PermitCviewDaily\\" + UtilSettings.LogXmlFileName;

                    StreamWriter xmlLogFile = new StreamWriter(xmlLogFileName, true);
                    xmlLogFile.Write(sbXmlInfo.ToString());
                    xmlLogFile.Close();

                    #endregion For Batch LogFile
                }
                // Reached only if the inner finally finishes. An exception while writing the log
                // files goes to the outer catch, which leaves SuccessFlag false.
                batchResponse.SuccessFlag = (ReturnCode == Constants.ReturnCode.NoError);
            }
            catch (Exception ex)
            {
                // Catches failures from the log file writing in the inner finally, since export
                // errors were already turned into ReturnCode above.
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                }
            }
            finally
            {
                // Cancel is called here, before batchProcessEndTask and Mailsender, so those steps
                // run after the ping loop has been asked to stop. The two methods above cancel
                // after their mail instead.
                cancellationTokenSource.Cancel();
            }
            // The end task and the mail are outside any try, so an exception from either goes
            // straight to the caller.
            batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PERMIT_CVIEW_DAILY, batchProcess.BatchId);

            String subject = "Permit CVIEW Daily";
            Mailsender(subject, batchLogger, batchResponse, context);

            return batchResponse;

        }

        /// <summary>
        /// Unpacks the context at index 0 and the operation code at index 1, then starts the
        /// baseline run with isOffline false and discards its response.
        /// </summary>
        public void executePermitCviewBaselineAsync(Object obj)
        {
            ArrayList paraList = (ArrayList)((Object[])obj)[0];
            SessionContext context = (SessionContext)paraList[0];
            string permitoperationCode = (string)paraList[1]; 

            BatchResponse batchResponse = executePermitCviewBaseline(context, permitoperationCode, false);
        }
        #endregion For Manual Run By Batch user

    }
}
