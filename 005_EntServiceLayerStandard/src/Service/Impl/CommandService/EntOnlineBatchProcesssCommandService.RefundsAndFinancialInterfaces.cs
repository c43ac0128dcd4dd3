/*
 * Runs several financial batch jobs: deposit refunds, OSS refund notices, minimum escrow
 * notifications, PeopleSoft, accounts payable and IFTA credit removal. Every *Async method casts
 * its argument to an object[] whose element 0 is an ArrayList of positional arguments, then calls
 * the matching synchronous method and drops the returned response. Each synchronous method builds
 * a BatchResponse, opens a batch record with batchProcessStartTask, hands the work to an injected
 * service, writes progress rows with insertBatchProcessDetail, and in finally records the counts
 * and closes the record with batchProcessEndTask. The escrow, PeopleSoft, AP and IFTA runs also
 * start a KeepAliveIIS task before the work, mail the result through Mailsender, and cancel that
 * task's token last.
 */
using System;
using System.Collections;
using System.Threading.Tasks;
using System.Threading;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

using Utility.Standard.Vo.Enterprise;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using System.Threading.Tasks;
using EntServiceLayer.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Implementation of the service interface IEntOnlineBatchProcesssService
    /// </summary>
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {

        #region Refund Ap implementation
        /// <summary>
        /// Batch Process for Deposit Refund
        /// </summary>
        /// <param name="obj"></param>
        public void executeRefundBatchProcessAsync(object obj)
        {
            // The arguments are read by position, so the caller must place SessionContext, start
            // date, operation mode and mode of operation at indexes 0 to 3 in that order. A wrong
            // type makes a cast throw InvalidCastException, and a shorter list makes ArrayList
            // throw ArgumentOutOfRangeException.
            ArrayList Args = (ArrayList)((object[])obj)[0];
            SessionContext sessionContext = (SessionContext)Args[0];
            DateTime startDate = (DateTime)Args[1];
            string operationMode = (string)Args[2];
            string modeOfOperation = (string)Args[3];

                // Both strings are passed through unchanged, with the session moved to the last
                // argument. The returned response stays in a local and is not passed back.
                BatchResponse batchResponse = executeRefundBatchProcess(startDate, operationMode, modeOfOperation, sessionContext);
        }
        #endregion




        #region OSS Refund
        /// <summary>
        /// This batch process is for OSS Refund batch 
        /// </summary>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public BatchResponse executeRefundBatchProcessForOSS(DateTime startDate, DateTime endDate, String operationMode, SessionContext sessionContext)
        {
            logger.debug("Entering EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcessForOSS()");

            BatchResponse batchResponse = new BatchResponse();
            // The response starts out failed and takes the report call's result only after that
            // call returns without throwing. Any exception therefore leaves the run recorded as failed.
            batchResponse.SuccessFlag = false;
            // RunDate is the moment this method starts, including the time of day. It is not the
            // startDate or endDate passed in, which go only to the report call.
            DateTime runDate = DateTime.Now;
            batchResponse.AddPara("RunDate", StringUtil.DateToString(runDate));
            batchResponse.AddPara("Operation Mode", operationMode);
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcessForOSS()");
            BatchLogger batchLogger = new BatchLogger("AppPaidOSSRefunds");
            batchLogger.CommonProcess("Entering executeRefundBatchProcessForOSS().");
            // The batch record is opened before the try block. If this call throws, the exception
            // reaches the caller with no detail rows and no end task. Every later detail row and
            // the end task use the BatchId it returns.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(sessionContext, Constants.EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS, "", "");
            insertBatchProcessDetail(batchProcess, "Entering executeRefundBatchProcessForOSS()");
            try
            {
                // Both counters start at zero and are filled through ref by the report call. They
                // are copied to the response only if the call returns, so after an exception the
                // response keeps whatever counts it already held.
                Int32 successRecordCount = 0;
                Int32 totalRecords = 0;
                 // The report call also receives the response itself, so it can add to it directly
                 // besides returning its success flag.
                 bool success=   _EntGenerateReport.generateRefundNoticeBatchProcessOSS(startDate, endDate, ref successRecordCount, ref totalRecords, operationMode, batchResponse, sessionContext);

                batchResponse.SuccessFlag = success;
                batchResponse.SuccessRecords = successRecordCount;
                batchResponse.TotalRecords = totalRecords;
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - executeRefundBatchProcessForOSS.");
                // This row is written whenever the report call returns, including when it returns
                // false. Only an exception writes an Error row instead.
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                // Only the first 190 characters of a long message are stored. A 250-character
                // message becomes "Error :" plus 190 characters, 197 in all. A message of exactly
                // 190 characters takes the else branch and is stored whole.
                if (ex.Message.Length > 190)
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                // This covers an exception thrown after SuccessFlag took the report's result, for
                // example from the batch logger or the detail insert, so the run is still closed
                // as failed.
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeRefundBatchProcessForOSS()");
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcessForOSS()" + ex.Message);
                // The full exception, not the 190-character cut, goes into the response through
                // InsertException and into the application log.
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcessForOSS():" + ex);
            }
            finally
            {
                // These rows are written on success and failure alike. Failure Record is derived:
                // 10 total and 7 successful give 3.
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Succesful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeRefundBatchProcessForOSS()");
                batchLogger.CommonProcess("Exiting executeRefundBatchProcessForOSS().");
                if (batchLogger != null) batchLogger.DisplayLog();
                // The end task runs last and takes the final SuccessFlag, so a false report result
                // or any exception closes the record as failed. This run sends no mail and starts
                // no keep-alive task.
                batchProcessEndTask(sessionContext, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS, batchProcess.BatchId);
            }
            logger.debug("Exiting EntOnlineBatchProcesssServiceImpl.executeRefundBatchProcessForOSS()");
            return batchResponse;
        }

        /// <summary>
        /// Launch ExecuteRefundBatchProcessForOSS() as an asynchronous task
        /// </summary>
        /// <param name="Args">
        ///     object[0]   SessionContext
        ///     object[1]   DateTime
        ///     object[2]   DateTime
        /// </param>
        public void executeRefundBatchProcessForOSSAsync(object obj)
        {
            // Element 0 must be an ArrayList holding SessionContext, from date and to date at
            // indexes 0 to 2.
            ArrayList Args = (ArrayList)((object[])obj)[0];
            SessionContext sessionContext = (SessionContext)Args[0];
            DateTime fromDate = (DateTime)Args[1];
            DateTime toDate = (DateTime)Args[2];
            // The operation mode is fixed to "R" for this entry point. Both dates pass through
            // StringUtil.ConvertToDateTime before use, and the response is discarded.
            var response = executeRefundBatchProcessForOSS(StringUtil.ConvertToDateTime(fromDate), StringUtil.ConvertToDateTime(toDate), "R", sessionContext);
           
        }
        #endregion

        #region Minimum Escrow Notification
        /// <summary>
        /// Launch ExecuteMinimumEscrowNotificationBatchProcess as an asynchronous task
        /// </summary>
        /// <param name="Args">
        ///     object[0]   SessionContext
        /// </param>
        public void executeMinimumEscrowNotificationBatchProcessAsync(object obj)
        {
            // Only the SessionContext at index 0 is read; any further entries in the list are
            // ignored.
            ArrayList Args = (ArrayList)((object[])obj)[0];
            SessionContext sessionContext = (SessionContext)Args[0];
            var response = executeMinimumEscrowNotificationBatchProcess(sessionContext);
            
        }

        /// <summary>
        /// Implementation at service layer for Minimum Escrow Notification
        /// </summary>
        /// <param name="context"></param>
        /// <returns>Result message, when the batch job is complete, with an appropriate description of any errors encountered</returns>
        public BatchResponse executeMinimumEscrowNotificationBatchProcess(SessionContext context)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess()");

            BatchResponse batchResponse = new BatchResponse();
            DateTime runDate = DateTime.Today;
            // The flag starts false, and this method only ever sets it to false. The end task
            // records success only if sendNotificationForMinimumEscrow, which receives this
            // response, sets the flag itself.
            batchResponse.SuccessFlag = false;
            // Run Date comes from DateTime.Today, which is the current date with a midnight time.
            batchResponse.AddPara("Run Date", StringUtil.DateToString(DateTime.Today));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess()");

            BatchLogger batchLogger = new BatchLogger("MinimumEscrowNotification");
            batchLogger.CommonProcess("Entering executeMinimumEscrowNotificationBatchProcess().");
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION, "", "");
            insertBatchProcessDetail(batchProcess, "Entering executeMinimumEscrowNotificationBatchProcess()");
            // From here on Info carries the batch ID. That lets the returned response, and
            // anything Mailsender builds from it, be matched to the batch record.
            batchResponse.Info.AppendLine("Batch ID: " + batchProcess.BatchId.ToString());

            // A new token source is created for each run. The same source and its token go to
            // KeepAliveIIS, and the token also goes to StartNew.
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = tokenSource.Token;
            // The task is started before the try block and never awaited. Its only tie to this
            // method is the token, which is cancelled in the innermost finally.
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION, cancellationToken, tokenSource), cancellationToken);
            try
            {
                batchLogger.CommonProcess("Start - Minimum Escrow Notification Batch process.");
                // The notification service does the work and reports only through the response it
                // is given. The counts logged in finally are whatever it sets there.
                _entClientQueryService.sendNotificationForMinimumEscrow(batchResponse);
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeMinimumEscrowNotificationBatchProcess()");
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess()" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess():" + ex);
            }
            finally
            {
                // The response summary is logged first in finally, so it is in the batch log on
                // both paths before the log is displayed and handed to Mailsender.
                batchLogger.CommonProcess(batchResponse.toString());
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeMinimumEscrowNotificationBatchProcess()");
                batchLogger.CommonProcess("End -  Minimum Escrow Notification Batch process.");
                batchLogger.CommonProcess("Exiting executeMinimumEscrowNotificationBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    // The end task and the mail sit in a nested try, so a throw from either still
                    // reaches the cancellation. The exception then propagates out of the method,
                    // and no response is returned.
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION, batchProcess.BatchId);
                    string subject = "Minimum Escrow Notification Batch Process";
                    // The mail is sent after the batch record is closed. A mail failure cannot
                    // change the recorded outcome, but it does stop the method from returning
                    // normally.
                    Mailsender(subject, batchLogger, batchResponse, context);
                }
                finally
                {
                    // Cancelling last keeps the host alive through logging, the end task and mail
                    // delivery. It still runs if the end task or the mail throws.
                    tokenSource.Cancel();
                }
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeMinimumEscrowNotificationBatchProcess()");
            return batchResponse;
        }
        #endregion

        #region PeopleSoft
        /// <summary>
        /// Launch executePeopleSoftBatchProcess() as an asynchronous task
        /// </summary>
        /// <param name="Args">
        ///     object[0]   SessionContext
        ///     object[1]   DateTime
        /// </param>
        public void executePeopleSoftBatchProcessAsync(object obj)
        {
            // Index 0 must be the SessionContext and index 1 the deposit date, which is passed on
            // unchanged.
            ArrayList Args = (ArrayList)((object[])obj)[0];
            SessionContext sessionContext = (SessionContext)Args[0];
            DateTime depositDate = (DateTime)Args[1];
            
            var response = executePeopleSoftBatchProcess(sessionContext, depositDate);

        }
        #endregion

        #region AP Batch Process
        /// <summary>
        /// Launch executeAPBatchProcess() as an asynchronous task
        /// </summary>
        /// <param name="Args">
        ///     object[0]   SessionContext
        ///     object[1]   String
        /// </param>
        public void executeAPBatchProcessAsync(object obj)
        {
            // Index 1 must be a String operation mode. A value of another type makes the cast
            // throw, while null passes through to executeAPBatchProcess.
            ArrayList Args = (ArrayList)((object[])obj)[0];
            SessionContext sessionContext = (SessionContext)Args[0];
            String operationMode = (String)Args[1];
            

            var response = executeAPBatchProcess(sessionContext, operationMode);

        }
        #endregion

        #region IFTA Credit Remove
        /// <summary>
        /// /// <param name="Args">
        ///     object[0]   SessionContext
        ///     object[1]   DateTime
        ///     object[2]   String
        /// </param>
        /// </summary>
        public void executeIFTACreditRemoveBatchProcessAsync(object obj)
        {
            // Indexes 0 to 2 hold SessionContext, run date and operation mode, in the order
            // executeIFTACrdtRemoveBatchProcess takes them.
            ArrayList Args = (ArrayList)((object[])obj)[0];
            SessionContext sessionContext = (SessionContext)Args[0];
            DateTime runDate = (DateTime)Args[1];
            string operationMode = (string)Args[2];

            var response = executeIFTACrdtRemoveBatchProcess(sessionContext, runDate, operationMode);

        }
        #endregion

        #region PeopleSoft Batch Process
        /// <summary>
        /// Launch the PeopleSoft batch process
        /// </summary>
        public BatchResponse executePeopleSoftBatchProcess(SessionContext context, DateTime depositDt)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executePeopleSoftBatchProcess()");

            // Unlike the escrow run, the flag starts true here and is set false only in catch. The
            // batch is therefore recorded as successful unless runPeopleSoftBatchProcess throws or
            // clears the flag on the response itself.
            BatchResponse batchResponse = new BatchResponse();

            // Initialize return values
            batchResponse.SuccessFlag = true;

            BatchLogger batchLogger = new BatchLogger("PeopleSoftBatch");
            batchResponse.AddPara("Deposit Date", StringUtil.DateToString(depositDt));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executePeopleSoftBatchProcess()");
            batchLogger.CommonProcess("Entering executePeopleSoftBatchProcess().");
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.PEOPLESOFT_BATCH, "", "");
            insertBatchProcessDetail(batchProcess, "Entering executePeopleSoftBatchProcess().");
            // The deposit date is recorded both as a response parameter and as a detail row, and
            // StringUtil.DateToString formats it the same way in both.
            insertBatchProcessDetail(batchProcess, "Deposit Date: " + StringUtil.DateToString(depositDt));
            batchResponse.Info.AppendLine("Batch ID: " + batchProcess.BatchId.ToString());

            //Start Task Here
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = tokenSource.Token;
            // The keep-alive pattern matches the escrow run: the task starts before the try block,
            // and its token is cancelled only after the end task and the mail.
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PEOPLESOFT_BATCH, cancellationToken, tokenSource), cancellationToken);


            try
            {
                batchLogger.CommonProcess("Start - PeopleSoft Batch process.");
                // The service receives the batch ID from the start task along with the response,
                // so it can tie its own work to this batch. Any counts it sets on the response are
                // what the finally block records.
                _peopleSoftCommandService.runPeopleSoftBatchProcess(batchResponse, context, depositDt, batchProcess.BatchId);
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                // The flag is cleared before the Error row is written, so the failure still
                // reaches the end task even if writing that row throws.
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executePeopleSoftBatchProcess(): " + ex);
            }
            finally
            {
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - PeopleSoft Batch process.");
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executePeopleSoftBatchProcess()");
                batchLogger.CommonProcess("Exiting executePeopleSoftBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    // As in the escrow run, the end task and the mail are wrapped so that the
                    // token is cancelled even when either of them throws.
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PEOPLESOFT_BATCH, batchProcess.BatchId);

                    string subject = "PeopleSoft Batch Process";
                    Mailsender(subject, batchLogger, batchResponse, context);
                }
                finally
                {
                    tokenSource.Cancel();
                }
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executePeopleSoftBatchProcess()");
            return batchResponse;
        }
        #endregion

        #region AP Batch Process
        /// <summary>
        /// Launch the AP batch process
        /// </summary>
        public BatchResponse executeAPBatchProcess(SessionContext context, String operationMode)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeAPBatchProcess()");

            BatchResponse batchResponse = new BatchResponse();

            // Initialize return values
            batchResponse.SuccessFlag = true;

            // The response parameter and the detail row use the English description. The batch
            // record gets the hyphenated description in the user's language, so the two can differ
            // for a user with another language preference.
            string operationModeDesc = _CodeTableQueryService.getCodeTableDesc("APMODE", operationMode, Constants.LanguagePreferences.ENGLISH);
            string operationModeDescriptionWithHyphen = _CodeTableQueryService.getCodeTableDescWithHyphen("APMODE", operationMode, context.UserLanguagePref);
            batchResponse.AddPara("Operation Mode", operationModeDesc);
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeAPBatchProcess()");
          
            BatchLogger batchLogger = new BatchLogger("AccountsPayable");
           
            batchLogger.CommonProcess("Entering executeAPBatchProcess().");
            // The hyphenated mode description goes to the start task as its fourth argument, where
            // the escrow and PeopleSoft runs pass an empty string.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.AP_BATCH, "",operationModeDescriptionWithHyphen);
            insertBatchProcessDetail(batchProcess, "Entering executeAPBatchProcess().");
            insertBatchProcessDetail(batchProcess, "Operation Mode: " + operationModeDesc);

            //Start Task Here
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = tokenSource.Token;
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.AP_BATCH, cancellationToken, tokenSource), cancellationToken);


            try
            {
                batchLogger.CommonProcess("Start - AP Batch process.");
                // The mode is compared exactly and case-sensitively. "L" calls LoadAPRecords, "P"
                // calls ProcessAPWebService, and "A" calls both, loading first. Any other value,
                // including null, calls neither and still reaches the Successfully Completed row.
                if (operationMode == "L")
                {
                    _mvRefundApCommandService.LoadAPRecords(context, batchResponse, batchProcess.BatchId);
                }
                else if (operationMode == "P")
                {
                    _mvRefundApCommandService.ProcessAPWebService(context, batchResponse, batchProcess.BatchId);
                }
                else if (operationMode == "A")
                {
                    // Both calls share one try block, so in "A" mode a throw from LoadAPRecords
                    // skips ProcessAPWebService.
                    _mvRefundApCommandService.LoadAPRecords(context, batchResponse, batchProcess.BatchId);
                    _mvRefundApCommandService.ProcessAPWebService(context, batchResponse, batchProcess.BatchId);
                }
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeAPBatchProcess(): " + ex);
            }
            finally
            {
                // The exit line is added to Info in finally, so it is present on both paths before
                // the response summary is logged.
                batchResponse.Info.AppendLine("Exit from EntOnlineBatchProcesssCommandService.executeAPBatchProcess()");
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - AP Batch process.");
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeAPBatchProcess()");
                batchLogger.CommonProcess("Exiting executeAPBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.AP_BATCH, batchProcess.BatchId);

                    string subject = "AP Batch Process";
                    Mailsender(subject, batchLogger, batchResponse, context);
                }
                finally
                {
                    tokenSource.Cancel();
                }
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeAPBatchProcess()");
            return batchResponse;
        }
        #endregion

        #region IFTA Credit Remove
        /// <summary>
        /// Launch the IFTA Credit Remove batch process
        /// </summary>
        public BatchResponse executeIFTACrdtRemoveBatchProcess(SessionContext context, DateTime runDate, String operationMode)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess()");

            BatchResponse batchResponse = new BatchResponse();

            // Initialize return values
            batchResponse.SuccessFlag = true;


            batchResponse.AddPara("Run Date", StringUtil.DateToString(runDate.Date));
            // The mode code and its description are joined with "-". The description is looked up
            // in the user's language here and looked up again for the detail row below.
            batchResponse.AddPara("    Operation Mode", (operationMode + "-" + _CodeTableQueryService.getCodeTableDesc("OPRMODE", operationMode, context.UserLanguagePref)));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess()");
            BatchLogger batchLogger = new BatchLogger("IFTACreditRemove");
            batchLogger.CommonProcess("Entering executeIFTACrdtRemoveBatchProcess().");

            string operationModeDescriptionWithHyphen = _CodeTableQueryService.getCodeTableDescWithHyphen("OPRMODE", operationMode, context.UserLanguagePref);


            // As in the AP run, the batch record gets the hyphenated mode description in the
            // user's language.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.IFTA_CRDT_RMV, "", operationModeDescriptionWithHyphen);
            insertBatchProcessDetail(batchProcess, "Entering executeIFTACrdtRemoveBatchProcess().");
            insertBatchProcessDetail(batchProcess, "Operation Mode: " + operationMode + "-" + _CodeTableQueryService.getCodeTableDesc("OPRMODE", operationMode, context.UserLanguagePref));

            //Start Task Here
            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = tokenSource.Token;
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.IFTA_CRDT_RMV, cancellationToken, tokenSource), cancellationToken);

            try
            {
                batchLogger.CommonProcess("Start - IFTA Credit Remove Batch process.");
                // The response is replaced by whatever getIftaCreditRemove returns, and the
                // finally block, end task, mail and return all use that object. If it returns a
                // different instance, the parameters and Info lines added above stay on the
                // dropped one. If it throws, the original response is kept and marked failed.
                batchResponse = _IftaCrdetitRemove.getIftaCreditRemove(batchResponse, runDate, operationMode);
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess(): " + ex);
            }
            finally
            {
                // A blank line separates whatever the work added to Info from the exit line that
                // follows.
                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine("Exit from EntOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess()");
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - IFTA Credit Remove Batch process.");
                // The counts come from the response as it stands after the replacement, so they
                // are whatever getIftaCreditRemove set on the object it returned.
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeIFTACrdtRemoveBatchProcess()");
                batchLogger.CommonProcess("Exiting executeIFTACrdtRemoveBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    // The end task and the mail are wrapped like the other runs, so the token is
                    // cancelled even if either throws.
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.IFTA_CRDT_RMV, batchProcess.BatchId);

                    string subject = "IFTA Credit Remove Batch Process";
                    Mailsender(subject, batchLogger, batchResponse, context);
                }
                finally
                {
                    tokenSource.Cancel();
                }
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeIFTACrdtRemoveBatchProcess()");

            // The caller receives the same response the end task and the mail used. That may be
            // the object returned by getIftaCreditRemove rather than the one created at the start.
            return batchResponse;
        }
        #endregion



    }
}
