/*
 * Exposes GET endpoints under api/BatchProcesses that each start one batch job in the service
 * layer and return its BatchResponse; one endpoint returns a status string instead. Most actions
 * derive a SessionContext from the web session context captured in the constructor. They run it as
 * BATCHPROC with the configured office and workstation ids and a blank IP, then pass it with the
 * query-string arguments to one service method. Failure handling varies: some actions log and
 * rethrow, some set SuccessFlag false, and some return the response as it is. The transmittal,
 * credential and billing runs keep a background KeepAliveIIS ping loop going until their finally
 * block cancels it.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using IRPServiceLayer.Standard.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Unity;
using Utility.Core;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using UtilConstants = Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.Audit;

namespace IRPMvc.Core.Controllers.API
{
    /// <summary>
    /// Each action's Route is appended to this prefix, so executeCviewDaily is reached at
    /// api/BatchProcesses/executeCviewDaily. Every action here is marked HttpGet, so simple
    /// parameters such as dates, codes and flags are read from the query string.
    /// </summary>
    [Route("api/BatchProcesses")]
    [Controller]
    public class BatchProcessesController : ControllerBase
    {
        /// <summary>
        /// Unity container used at request time to resolve GenerateReport in the two
        /// mismatch-report actions and in the FTP upload action.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        /// <summary>
        /// Used by the credential run to load a batch record by id and to perform the credential
        /// step on that record.
        /// </summary>
        private readonly IBatchQueryService _iBatchQueryService;
        /// <summary>
        /// Returns a processing-status string for a batch code and status flag.
        /// getSelectedBatchProcessStatus calls it, and so do the three audit actions before they
        /// start their work.
        /// </summary>
        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService;
        /// <summary>
        /// Supplies fleet lists: fleets due for renewal in executeBatchRenewal and fleets of one
        /// expiration year in executeAuditSelection.
        /// </summary>
        private readonly IFleetQueryService _iFleetQueryService;
        /// <summary>
        /// Command service that most endpoints delegate to. The null initializer is overwritten by
        /// the assignment in the constructor.
        /// </summary>
        private readonly IOnlineBatchProcessCommandService _iOnlineBatchProcessCommandService = null;
        /// <summary>
        /// Renewal command service, used by executeBatchRenewal through a local alias.
        /// </summary>
        private readonly IBatchRenewalCommandService _iBatchRenewalCommandService;
        /// <summary>
        /// Billing command service whose performBilling is called once per batch in
        /// BatchBillingProcessThroughUI.
        /// </summary>
        private readonly IBatchCommandService _iBatchCommandService;
        /// <summary>
        /// Fully qualified to select the ErrorCorrection audit command service, which
        /// executeAuditSelection and executeAuditProcess call.
        /// </summary>
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService _iAuditCommandService;
        /// <summary>
        /// Session of the HTTP request that created this controller instance.
        /// </summary>
        protected readonly ISession session;
        /// <summary>
        /// Read once per controller instance. Actions derive SessionContext objects from it with
        /// ToSessionContext, and several of them write SessionNbr and TransectionId back into it
        /// after a service call.
        /// </summary>
        protected readonly Utility.Core.Util.WebSessionContext webContext;
        /// <summary>
        /// Static so that KeepAliveIIS, a static method running on a background task, can log ping
        /// results and failures.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchProcessesController));
        /// <summary>
        /// Ping target built once when the type is initialized: the internal ping URL, then the
        /// enterprise path, then a trailing slash.
        /// </summary>
        private static string urlForActivateIIS = Constants.UtilSettings.InternalUrlForPing + Constants.UtilSettings._EntPath + "/";
        /// <summary>
        /// Delay in milliseconds between keep-alive pings, converted once from the configured
        /// string when the type is initialized.
        /// </summary>
        private static double TimeInMilisecond = StringUtil.ConvertToDouble(Constants.UtilSettings.AppPingTimeInMilliSeconds);

        /// <summary>
        /// Stores the injected services and captures the request session and its web context.
        /// Building the controller therefore depends on an HttpContext with session support being
        /// present at that moment.
        /// </summary>
        public BatchProcessesController(IBatchQueryService iBatchQueryService, IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService
            , IOnlineBatchProcessCommandService iOnlineBatchProcessCommandService, IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService iAuditCommandService, IFleetQueryService iFleetQueryService
            , IBatchRenewalCommandService iBatchRenewalCommandService, IBatchCommandService iBatchCommandService,
            IHttpContextAccessor httpContextAccessor, IUnityContainer iUnityContainer)
        {
            _iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
            _iBatchQueryService = iBatchQueryService;
            _iOnlineBatchProcessCommandService = iOnlineBatchProcessCommandService;
            _iBatchCommandService = iBatchCommandService;
            _iFleetQueryService = iFleetQueryService;
            _iBatchRenewalCommandService = iBatchRenewalCommandService;
            // HttpContext is dereferenced here, so it has to be non-null when the controller is
            // created, which holds while a request is being served.
            session = httpContextAccessor.HttpContext.Session;
            // GetSessionContext is an extension method from the utility layer. The
            // WebSessionContext it returns is the object the actions later read from and update.
            webContext = session.GetSessionContext();
            _iUnityContainer = iUnityContainer;
            _iAuditCommandService = iAuditCommandService;
        }
        //***************************************Batch_Credential Controller Start*************************

        [HttpGet]
        [Route("BatchCrednetialProcessThroughUIAsync")]
        public void BatchCrednetialProcessThroughUIAsync(object obj)
        {
            // obj must be an object[] whose first element is an ArrayList. Element 1 of that list
            // is the comma-separated id string and element 2 is the user id. Any other shape fails
            // with InvalidCastException or an index error.
            ArrayList args = (ArrayList)((object[])obj)[0];
            string batchIdsString = (string)args[1];
            string userId = (string)args[2];
            // Runs the credential batch synchronously. Its BatchResponse is dropped because this
            // entry point returns void.
            BatchCrednetialProcessThroughUI(batchIdsString, userId);
        }

        /// <summary>
        /// Runs the credential step for each batch id in batchIdsString, collects one row of
        /// account details per processed account, and returns a BatchResponse whose Info text ends
        /// with the account table. A failure on one batch is recorded on the response and the loop
        /// moves on. An exception that reaches the outer catch is rethrown after the finally block
        /// has logged totals and cancelled the keep-alive task.
        /// </summary>
        [HttpGet]
        [Route("BatchCrednetialProcessThroughUI")]
        public BatchResponse BatchCrednetialProcessThroughUI(string batchIdsString, string userId)
        {
            // batchIdsString is a comma-separated list of id-flag pairs. For example,
            // "101-X,205-Y" becomes the pairs 101→"X" and 205→"Y". An empty string yields one
            // empty entry, which fails in the parsing loop below.
            string[] batchIdList = batchIdsString.Split(',');
            // Keyed by batch id, so a repeated id in the input makes Add throw ArgumentException
            // during parsing, before the try block is entered.
            Dictionary<int, string> batchIdRestartablePairs = new Dictionary<int, string>();
            // The token source is shared with the keep-alive task. This method cancels it in
            // finally, and KeepAliveIIS disposes it once it sees the cancellation.
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            // Starts the keep-alive loop before any work, so the internal URL is pinged at the
            // configured interval while the batch runs. The token is also passed to StartNew,
            // which would skip starting the task if the token were already cancelled when the task
            // is scheduled.
            Task JReportChain = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, UtilConstants.BATCH_CREDENTIAL_ACTION, cancellationToken, cancellationTokenSource), cancellationToken);
            // Filled by performCredential through ref. Each tuple holds 11 strings, six directly
            // and five in the nested Tuple, matching the 11 column headings written by
            // addCredentialAccountDetailIntoLoggerFile.
            List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>> detailForAccount
                     = new List<Tuple<string, string, string, string, string, string, Tuple<string, string, string, string, string>>>();
            foreach (string batchId in batchIdList)
            {
                // Only the first two parts are read, so "7-A-B" gives id 7 with flag "A". A part
                // without a dash fails on idRestartable[1] with IndexOutOfRangeException, and a
                // non-numeric id fails in Convert.ToInt32.
                string[] idRestartable = batchId.Split('-');
                batchIdRestartablePairs.Add(Convert.ToInt32(idRestartable[0]), idRestartable[1]);
            }
            BatchResponse batchResponse = new BatchResponse();
            // Starts true. Within this method, only the catch blocks set it to false.
            batchResponse.SuccessFlag = true;
            // This local BatchLogger shadows the static logger field for the rest of the method.
            // Log file names get the Credential_ prefix.
            BatchLogger logger = new BatchLogger("BatchCredential");
            logger.FilePrefix = "Credential_";
            AppErrors errors = null;
            logger.CommonProcess("Start BatchCredentialProcess.");
            batchResponse.Info.AppendLine("Entering in BatchCredentialProcess");
            logger.CommonProcess("Executing BatchServiceImpl.getPendingBatchJob()");
            // Total is the number of parsed pairs, which equals the number of distinct ids in the
            // input because a duplicate would already have thrown.
            batchResponse.TotalRecords = batchIdRestartablePairs.Count;

            try
            {
                foreach (KeyValuePair<int, string> batchIdRestartablePair in batchIdRestartablePairs)
                {
                    // Fetched outside the inner try, so an exception while loading a record goes
                    // to the outer catch. That ends the whole run instead of skipping to the next
                    // batch.
                    var batchDto = _iBatchQueryService.fetchBatchRecordByBatchID(batchIdRestartablePair.Key);

                    try
                    {
                        // A fresh AppErrors per batch keeps one batch's messages out of the next
                        // batch's log line.
                        errors = new AppErrors();
                        // The flag from the request overrides the stored RESTARTABLE value before
                        // the credential step reads the record.
                        batchDto.RESTARTABLE = batchIdRestartablePair.Value;
                        // performCredential returns the errors object and may add to batchResponse
                        // and detailForAccount. This method does not change SuccessRecords itself,
                        // so the count logged in finally reflects what the service recorded.
                        errors = _iBatchQueryService.performCredential(batchDto, errors, batchResponse, ref detailForAccount);


                        // Either errors or informational messages trigger a log line. This branch
                        // does not change SuccessFlag.
                        if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                        {
                            var errorText = Constants.AppUtil.extractString(errors);
                            // Strips list-item markup from the extracted text before it goes into
                            // the plain-text log.
                            errorText = errorText.Replace("<li>", string.Empty).Replace("</li><li>", "\n").Replace("</li>", string.Empty);
                            // Numbers are zero-padded for the log: fleet 7 prints as 007 and
                            // supplement 12 prints as 012.
                            logger.CommonProcess(errorText + " for Client ID-" + batchDto.getAccountNbr().ToString() + " Fleet No-" + batchDto.getFltNbr().ToString("000") + " Fleet Exp Year-" + batchDto.getFltExpCcYy().ToString() + " Supp No-" + batchDto.getSuppNbr().ToString("000"));
                        }

                    }
                    catch (Exception e)
                    {
                        // One failing batch marks the whole run unsuccessful, but the loop
                        // continues with the next pair.
                        batchResponse.SuccessFlag = false;
                        // Guards against a null record. A null record reaches this catch when the
                        // RESTARTABLE assignment above dereferences it.
                        if (batchDto != null)
                        {
                            // Uses the DTO fields rather than the getters used above. The month is
                            // padded to two digits, so 3 becomes 03.
                            logger.CommonProcess("Exception in BatchCredential, For Account:" + batchDto.ACCOUNT_NBR.ToString() + " Fleet No.:" + batchDto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + batchDto.FL_EXP_CCYY.ToString() + " Fleet Expiration Month:" + batchDto.FL_EXP_MM.ToString("00") + " Supplement No.:" + batchDto.SUP_NBR.ToString("000"));
                        }
                        logger.CommonProcess("Exception Message :" + e.Message);
                        logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                        batchResponse.Info.AppendLine("Exception occured in BatchCredential: " + e.Message);
                        // Keeps the exception on the response so the caller receives it alongside
                        // the Info text.
                        batchResponse.InsertException(e);
                    }
                }
            }
            catch (Exception e)
            {
                // Reached for failures outside a single batch's inner try, such as loading a
                // record. The exception is rethrown after finally runs.
                batchResponse.SuccessFlag = false;
                logger.CommonProcess("Exception in BatchCredential:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                batchResponse.Info.AppendLine("Exception occured in BatchCredential: " + e.Message);
                batchResponse.InsertException(e);
                throw e;
            }
            finally
            {
                // Runs on normal completion and before the rethrow, so totals and the account
                // table are logged in both cases.
                logger.CommonProcess("Total Records : " + batchResponse.TotalRecords.ToString());
                logger.CommonProcess("Success Records : " + batchResponse.SuccessRecords.ToString());
                logger.CommonProcess("Exiting BatchCredentialProcess webmethod.");
                logger.CommonProcess("Exiting BatchCredential");
                // Appends a table of whatever rows were collected, including when the loop stopped
                // early.
                addCredentialAccountDetailIntoLoggerFile(detailForAccount, batchResponse);
                batchResponse.Info.AppendLine("Exiting BatchCredential");
                logger.CommonProcess(batchResponse.toString());
                if (logger != null)
                    logger.DisplayLog();
                // Signals the keep-alive loop to stop. The loop notices only after its next sleep
                // and successful ping, so one more ping can happen after this method returns.
                cancellationTokenSource.Cancel();
            }
            // The response is returned even when some batches failed. SuccessFlag and the recorded
            // exceptions tell the caller.
            return batchResponse;
        }

        /// <summary>
        /// Appends a fixed-width report of credential results to batchResponse.Info. It writes a
        /// blank line, a 118-dash rule, a title centered in 109 columns, another rule, a heading
        /// row and an underline row, then one row per tuple and a closing blank line. With an empty
        /// list, only the heading block and the blank lines are written.
        /// </summary>
        public void addCredentialAccountDetailIntoLoggerFile(List<Tuple<string, string, string, string, string, string
            , Tuple<string, string, string, string, string>>> detailForAccount, BatchResponse batchResponse)
        {
            StringBuilder dashes = new StringBuilder();
            int dashCount = 118;
            var dash = dashes.Append('-', dashCount).ToString();

            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(dash);
            batchResponse.Info.AppendLine(StringUtil.center("Account Credential Details", 109));
            batchResponse.Info.AppendLine(dash);
            // The eleven widths passed to center sum to 175 columns. The underline row below uses
            // the same widths, so each underline sits under its heading.
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) +
                StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) +
                StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) +
                StringUtil.center("ASSIGN SUCCESFULLY", 21) + StringUtil.center("TOTAL REQ.", 13) +
                StringUtil.center("SUCCESS REQ.", 15) + StringUtil.center("FAILED REQ.", 14) +
                StringUtil.center("NO. OF POWER UNITS", 22) + StringUtil.center("NO. OF TRAILERS", 18));
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) +
                StringUtil.center("_________", 12) + StringUtil.center("___________", 14) +
                StringUtil.center("____________", 15) + StringUtil.center("______________", 17) +
                StringUtil.center("__________________", 21) + StringUtil.center("__________", 13) +
                StringUtil.center("____________", 15) + StringUtil.center("___________", 14) +
                StringUtil.center("___________________", 22) + StringUtil.center("_______________", 18));
            // Each element is converted with ToString, so every tuple element, nested ones
            // included, has to be non-null.
            foreach (var info in detailForAccount)
            {
                string accountInfo = string.Empty;
                // Values are left-padded into fixed fields with blank spacer fields between them,
                // and the 22 widths sum to 176. Columns follow tuple order, Item1 to Item6 and
                // then the five nested items, which matches the heading order.
                accountInfo = StringUtil.leftPad(info.Item1.ToString(), 10) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item2.ToString(), 7) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item3.ToString(), 8) +
                    StringUtil.leftPad(string.Empty, 6) +
                    StringUtil.leftPad(info.Item4.ToString(), 7) +
                    StringUtil.leftPad(string.Empty, 8) +
                    StringUtil.leftPad(info.Item5.ToString(), 9) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item6.ToString(), 14) +
                    StringUtil.leftPad(string.Empty, 11) +
                    StringUtil.leftPad(info.Item7.Item1.ToString(), 6) +
                    StringUtil.leftPad(string.Empty, 11) +
                    StringUtil.leftPad(info.Item7.Item2.ToString(), 6) +
                    StringUtil.leftPad(string.Empty, 11) +
                    StringUtil.leftPad(info.Item7.Item3.ToString(), 5) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item7.Item4.ToString(), 10) +
                    StringUtil.leftPad(string.Empty, 11) +
                    StringUtil.leftPad(info.Item7.Item5.ToString(), 11) +
                    StringUtil.leftPad(string.Empty, 9);
                batchResponse.Info.AppendLine(accountInfo);
            }
            batchResponse.Info.AppendLine(string.Empty);
        }

        //***************************************Batch_Credential Controller End*************************

        //***************************************SelectedBatchProcessStatusWebSer Start*************************

        [HttpGet]
        [Route("getSelectedBatchProcessStatus")]
        public string getSelectedBatchProcessStatus(string batchCd, string processStat)
        {
            // Returns the string the query service builds for the batch code and process status.
            // Exceptions propagate to the caller.
            string output = string.Empty;
            try
            {
                output = _iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(batchCd, processStat);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return output;

        }
        //***************************************SelectedBatchProcessStatusWebSer End*************************

        //***************************************RenewalNotice Controller Start*********************
        private static void KeepAliveIIS(DateTime StartDateTime, string ProcessCode, CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource)
        {
            // Background loop for long-running batches. Each pass sleeps TimeInMilisecond, sends a
            // blocking GET to urlForActivateIIS, logs the ping with the start time and process
            // code, and then checks for cancellation. The loop ends after a successful ping once
            // cancellation is requested, or on the first exception. For example, with a 60000 ms
            // interval and a batch that finishes after 150 seconds, pings happen at about 60 s,
            // 120 s and 180 s, and the loop exits after the third.
            while (true)
            {
                // Rebuilt each pass from the static interval read when the type was initialized,
                // so a configuration change after startup has no effect here.
                TimeSpan timeSpan = TimeSpan.FromMilliseconds(TimeInMilisecond);
                Thread.Sleep(timeSpan);

                // A new client per ping, disposed in finally on both the success path and the
                // failure path.
                HttpClient client = new HttpClient();
                try
                {
                    // GetAsync does not throw for an error status code, so any HTTP response
                    // counts as a successful ping. Only transport failures or timeouts reach the
                    // catch. The response is disposed without reading its body.
                    client.GetAsync(urlForActivateIIS).GetAwaiter().GetResult().Dispose();
                    logger.info("IIS - Pinged successfully on url: " + urlForActivateIIS
                        + ", Process Start DateTime: " + StartDateTime.ToString()
                        + ", Process Code: " + ProcessCode);
                    // Cancellation is checked only here, after a successful ping, and never during
                    // the sleep.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // The keep-alive task disposes the token source, not the caller. The
                        // caller has already called Cancel by this point.
                        cancellationTokenSource.Dispose();
                        return;
                    }
                }
                catch (Exception e)
                {
                    logger.info("1 Exception in thread while pinging on url: " + urlForActivateIIS
                        + ", Process Start DateTime: " + StartDateTime.ToString()
                        + ", Process Code: " + ProcessCode
                        + "; Exception: " + e.Message);
                    // A ping failure stops keep-alive for the rest of that batch run. The batch
                    // itself continues unaffected.
                    return;
                }
                finally
                {
                    client.Dispose();
                }
            }
        }

        /// <summary>
        /// Runs the renewal notice job as BATCHPROC with English as the language preference. Any
        /// exception from the service is swallowed, and the caller gets the response created before
        /// the try with SuccessFlag false and no other detail.
        /// </summary>
        [HttpGet]
        [Route("executeRenewalNotice")]
        public BatchResponse executeRenewalNotice(int fromCustomerNbr, int toCustomerNbr, short fleetExpYear, short fleetExpMonth, int operationCode, bool chkBox, bool includeAccWithEmailNot)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setUserLanguagePref("E");
            // The office id comes from configuration through the BatchOffceId key, and the
            // workstation id on the next line is resolved the same way. Most actions in this
            // controller repeat this setup.
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse response = new BatchResponse();

            try
            {
                // All seven query arguments are forwarded in order. chkBox and
                // includeAccWithEmailNot are passed through without any interpretation here.
                response = _iOnlineBatchProcessCommandService.executeRenewalNotice(sessionContext, fromCustomerNbr, toCustomerNbr, fleetExpYear, fleetExpMonth, operationCode, chkBox,includeAccWithEmailNot);
            }
            catch (Exception e)
            {
                response.SuccessFlag = false;
            }
            finally
            {
            }
            return response;
        }
        //***************************************RenewalNotice Controller End***********************
        //***************************************ClearingHouseReadFileWebSer Start*************************

        [HttpGet]
        [Route("getClearingHouseReadFileBatch")]
        public BatchResponse getClearingHouseReadFileBatch(string processMode, string operationMode, string jur, int month, int year)
        {
            // Runs the clearing-house read-file batch. The user is set through the UserId property
            // rather than setUserId, and exceptions propagate to the caller.
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                // From this endpoint, the last argument is always an empty string.
                errData = _iOnlineBatchProcessCommandService.executeClearingHouseBatch(sessionContext,
                                                                                             processMode,
                                                                                             operationMode,
                                                                                             jur, month, year, string.Empty);

            }
            catch (Exception e)
            {
                throw e;
            }




            return errData;
        }
        //***************************************ClearingHouseReadFileWebSer End*************************

        //***************************************COUNTY_APPRAISER Controller Start*************************

        [HttpGet]
        [Route("getCountyAppraiser")]
        public BatchResponse getCountyAppraiser(DateTime runDt, DateTime toDate)
        {
            // Runs the county appraiser batch for the runDt to toDate range. Exceptions reach the
            // caller instead of being turned into a BatchResponse.
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                errData = _iOnlineBatchProcessCommandService.executeCountyAppraiser(sessionContext,
                                                                                             runDt, toDate);

            }
            catch (Exception e)
            {
                throw e;
            }




            return errData;
        }
        //***************************************COUNTY_APPRAISER Controller End*************************        


        //*************************************Census webservice controller start***********************

        [HttpGet]
        [Route("DumpCarrierNVehicleFileDetails")]
        public BatchResponse DumpCarrierNVehicleFileDetails(string carrierNVehicleFilePathWithExtension, bool refreshModeFlag)
        {
            // Loads a carrier and vehicle file through the service, using the path exactly as it
            // arrives in the query string. Exceptions are logged with message and stack trace and
            // become SuccessFlag false on the response built first, so the endpoint still returns
            // normally.
            BatchResponse successRec = new BatchResponse();
            BatchLogger logger = new BatchLogger("CarrierNVehicleFileDetails");
            logger.FilePrefix = "CarrierNVehicle_";
            logger.CommonProcess("\r\nStart DumpCarrierNVehicleFileDetails() WebMethod.");
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                logger.CommonProcess("Executing DumpCarrierNVehicleFileDetails()");
                // refreshModeFlag is forwarded unchanged, and the service decides what it means.
                successRec = _iOnlineBatchProcessCommandService.executeDumpCarrierNVehicleFileDetails(sessionContext, carrierNVehicleFilePathWithExtension, refreshModeFlag);
                logger.CommonProcess("\r\n End DumpCarrierNVehicleFileDetails()");
                // On success, the service's response summary is written to the log before the exit
                // line.
                logger.CommonProcess(successRec.toString());
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in CarrierNVehicleFileDetails:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                successRec.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting DumpCarrierNVehicleFileDetails() WebMethod.");
                if (logger != null)
                    logger.DisplayLog();
            }
            return successRec;
        }

        /// <summary>
        /// Follows the same flow as the carrier and vehicle load, for the census file: log, call
        /// the service, and on failure return the response built first with SuccessFlag false.
        /// </summary>
        [HttpGet]
        [Route("DumpCensusFileDetails")]
        public BatchResponse DumpCensusFileDetails(string censusFilePathWithExtension, bool refreshModeFlag)
        {
            BatchResponse successRec = new BatchResponse();
            BatchLogger logger = new BatchLogger("CensusFileDetails");
            logger.FilePrefix = "Census_";
            logger.CommonProcess("\r\n Start DumpCensusFileDetails.");
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                logger.CommonProcess("Executing DumpCensusFileDetails():");
                successRec = _iOnlineBatchProcessCommandService.executeDumpCensusFileDetails(sessionContext, censusFilePathWithExtension, refreshModeFlag);
                logger.CommonProcess("\r\n End DumpCensusFileDetails.");
                logger.CommonProcess(successRec.toString());
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in DumpCensusFileDetails:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                successRec.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting DumpCensusFileDetails() webmethod.");
                if (logger != null)
                    logger.DisplayLog();
            }
            return successRec;
        }

        //*************************************Census webservice controller end*************************

        //******************************************IRPCarrierStatusCheckReport Start***********************

        [HttpGet]
        [Route("executeMisMatchReport")]
        public BatchResponse executeMisMatchReport(DateTime date)
        {
            // Runs the carrier status mismatch check for the given date under its own log.
            // Failures are logged and reported as SuccessFlag false instead of being thrown.
            BatchLogger logger = new BatchLogger("IRPCarrierStatusCheckReport");

            logger.CommonProcess("Start executeMisMatchReport.");

            // Resolve runs before the try, so if the container cannot build GenerateReport, that
            // exception escapes this action.
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            BatchResponse successRec = new BatchResponse();
            try
            {
                successRec = _iOnlineBatchProcessCommandService.executeCheckMisMatchCarrier(sessionContext, date);
                logger.CommonProcess("End executeMisMatchReport.");
                logger.CommonProcess(successRec.toString());
            }
            catch (Exception ex)
            {
                logger.CommonProcess("Exception in executeMisMatchReport()");
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                successRec.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting from executeMisMatchReport()");
                if (logger != null)
                    logger.DisplayLog();
            }

            return successRec;
        }
        //******************************************IRPCarrierStatusCheckReport End***********************
        //******************************************TitleMisMatchReport Start***********************
        [HttpGet]
        [Route("executeTitleMisMatchReport")]
        public BatchResponse executeTitleMisMatchReport(DateTime date)
        {
            // Runs the title mismatch check for the given date. When the service throws, the
            // response built first is returned with SuccessFlag false.
            BatchResponse successRec = new BatchResponse();
            BatchLogger logger = new BatchLogger("TitleMisMatch");
            logger.CommonProcess("Start executeTitleMisMatchReport.");

            // As in executeMisMatchReport, this resolution sits outside the try block.
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                successRec = _iOnlineBatchProcessCommandService.executeCheckMisMatchTitle(sessionContext, date);
                logger.CommonProcess("End executeTitleMisMatchReport.");
                logger.CommonProcess(successRec.toString());
            }
            catch (Exception ex)
            {
                logger.CommonProcess("Exception in executeTitleMisMatchReport(): " + ex.Message);
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                successRec.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting from executeTitleMisMatchReport()");
                if (logger != null)
                    logger.DisplayLog();
            }
            return successRec;
        }

        //******************************************TitleMisMatchReport End***********************        
        //******************************************BatchBillingProcess controller Start***********************

        [HttpGet]
        [Route("BatchBillingProcess")]
        public BatchResponse BatchBillingProcess()
        {
            // Runs billing without a batch list and leaves the whole loop to the service, unlike
            // BatchBillingProcessThroughUI. A response with SuccessFlag false is turned into an
            // exception after logging.
            BatchLogger logger = new BatchLogger("BatchBilling");
            logger.CommonProcess("Starting BatchBillingProcess webmethod.");
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse batchResponse = new BatchResponse();
            try
            {
                // From this endpoint, the second argument is always null.
                batchResponse = _iOnlineBatchProcessCommandService.executeBatchBilling(
                                            sessionContext, null);

            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in BatchBillingProcess webmethod:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                // The exception is rethrown after logging. The finally block still runs and logs
                // the counters of the response created before the try.
                throw e;
            }
            finally
            {
                // These lines run on both outcomes. After an exception they show the response
                // created at the start of the method.
                logger.CommonProcess("Total Records : " + batchResponse.TotalRecords.ToString());
                logger.CommonProcess("Success Records : " + batchResponse.SuccessRecords.ToString());
                logger.CommonProcess("Exiting BatchBillingProcess webmethod.");
                logger.CommonProcess(batchResponse.toString());
                logger.DisplayLog();
                // A failed run reaches the caller as a generic exception instead of the response,
                // so the details are only in the log written just above.
                if (batchResponse != null && !batchResponse.SuccessFlag)
                    throw new Exception("Process failed please check the log file.");
            }
            return batchResponse;
        }
        //******************************************BatchBillingProcess controller End***********************        

        //*********************************CVIEW_DAILYWebSer Start***************************

        [HttpGet]
        [Route("executeCviewDaily")]
        public BatchResponse executeCviewDaily(string runDate, string runDate1, string cviewoperationCode)
        {
            // Runs the daily CVIEW job for the runDate to runDate1 range. The dates are parsed
            // inside the try, so an unparsable date, like a service failure, yields the response
            // built first with SuccessFlag false.
            BatchResponse successRec = new BatchResponse();

            try
            {
                SessionContext sessionContext = webContext.ToSessionContext();

                // Convert.ToDateTime uses the server's current culture, so the accepted day and
                // month order depends on that setting. A missing (null) parameter becomes
                // DateTime.MinValue rather than an error.
                DateTime runDt = Convert.ToDateTime(runDate);
                DateTime runDt1 = Convert.ToDateTime(runDate1);

                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress("");

                // The final true is fixed for this endpoint. executeSendFilesToMainframeBatch
                // calls the same service method with minimum dates.
                successRec = _iOnlineBatchProcessCommandService.executeCviewDaily(
                            sessionContext, runDt, runDt1, cviewoperationCode, true);
            }
            catch (Exception e)
            {
                successRec.SuccessFlag = false;
            }

            return successRec;
        }
        //*********************************CVIEW_DAILYWebSer End***************************

        //****************************FileDownloadUsingFtp Controller Start***************************

        [HttpGet]
        [Route("downloadFileUsingFtp")]
        public BatchResponse downloadFileUsingFtp(string sourcePath, string destinationPath)
        {
            // Downloads a file from sourcePath to destinationPath through the service. If it
            // throws, the exception is logged and the response built first is returned without its
            // SuccessFlag being changed.
            BatchResponse successRec = new BatchResponse();
            BatchLogger logger = new BatchLogger("downloadFileUsingFtp");

            logger.CommonProcess("Start downloadFileUsingFtp webMethod.");

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            try
            {
                // In this service call the paths come first and the session context comes last.
                successRec = _iOnlineBatchProcessCommandService.DownloadFileUsingFtp(sourcePath, destinationPath, sessionContext);
            }
            catch (Exception ex)
            {
                logger.CommonProcess("Exception in downloadFileUsingFtp()");
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                logger.DisplayLog();
            }
            return successRec;
        }
        //****************************FileDownloadUsingFtp Controller End***************************

        //****************************FileUploadUsingFtp Controller Start***************************

        [HttpGet]
        [Route("uploadFileUsingFtp")]
        public BatchResponse uploadFileUsingFtp(string sourcePath, string destinationPath)
        {
            // Uploads a file through the service and logs the response summary on success. On an
            // exception, the response built first is returned as it is after logging.
            BatchResponse successRec = new BatchResponse();
            BatchLogger logger = new BatchLogger("uploadFileUsingFtp");

            logger.CommonProcess("Start uploadFileUsingFtp webMethod.");

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            // Resolved before the try, so a container failure ends the request with an exception.
            var generateReport = _iUnityContainer.Resolve<GenerateReport>();

            try
            {
                successRec = _iOnlineBatchProcessCommandService.UploadFileUsingFtp(sourcePath, destinationPath, sessionContext);
                logger.CommonProcess(successRec.toString());
                logger.CommonProcess("End uploadFileUsingFtp webMethod.");
            }
            catch (Exception ex)
            {
                logger.CommonProcess("Exception in uploadFileUsingFtp()");
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
            }
            finally
            {
                logger.DisplayLog();
            }
            return successRec;
        }
        //****************************FileUploadUsingFtp Controller End***************************

        //*************************************Remitt Controller start***********************
        [HttpGet]
        [Route("RunRemittedBatchProcess")]
        public BatchResponse RunRemittedBatchProcess(string path, DateTime date2)
        {
            // Runs the remitted batch for the file at path and for date2. Any exception is
            // swallowed into SuccessFlag false on the response built first.
            BatchResponse successRec = new BatchResponse();

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            try
            {
                successRec = _iOnlineBatchProcessCommandService.executeRemittedBatchProcess(sessionContext, path,
                        date2);
            }
            catch (Exception e)
            {
                successRec.SuccessFlag = false;
            }
            finally
            {
            }
            return successRec;
        }

        //*************************************Remitt Controller end***********************
        //*******************************TransmittalBatchProcess Start********************

        [HttpGet]
        [Route("RunTransmittalBatchProcess")]
        public BatchResponse RunTransmittalBatchProcess(string fromDate, string toDate, int opCode, string jurStr)
        {
            // Starts as null and is set by the service. The catch creates a response if the
            // failure happened before that assignment, for example on an unparsable date.
            BatchResponse response = null;
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            // Keep-alive runs under the TRANSMITTAL process code for the length of this call and
            // is cancelled in finally.
            Task JReportChain = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, IRPBatchProcessCode.TRANSMITTAL, cancellationToken, cancellationTokenSource), cancellationToken);
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                // Both dates are parsed inside the try, so a bad date takes the same SuccessFlag
                // false path as a service failure.
                var runDt = Convert.ToDateTime(fromDate);
                var todt = Convert.ToDateTime(toDate);
                response = _iOnlineBatchProcessCommandService.executeTransmittalBatchProcess(sessionContext, runDt,
                        todt, opCode, jurStr);

            }
            catch (Exception e)
            {
                if (response == null)
                    response = new BatchResponse();
                response.SuccessFlag = false;
            }
            finally
            {
                // Cancels on both exit paths, the normal return and the catch path.
                cancellationTokenSource.Cancel();
            }
            return response;
        }
        //*******************************TransmittalBatchProcess End********************

        //*********************SECOND_HALF_PAYMENT_NOTICEWebSer Start*********************

        [HttpGet]
        [Route("executeSecondHalfPaymentNotice")]
        public BatchResponse executeSecondHalfPaymentNotice(short year, short month)
        {
            // Runs the second-half payment notice for the given year and month and logs the
            // service's response summary.
            BatchResponse response = null;
            BatchLogger logger = new BatchLogger("SecondHalfPaymentNotice");
            logger.CommonProcess("Start SecondHalfPaymentNotice webmethod.");
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                response = _iOnlineBatchProcessCommandService.executeSecondHalfPaymentNotice(sessionContext, year, month);
                logger.CommonProcess(response.toString());
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in SecondHalfPaymentNotice:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                response.SuccessFlag = false;
            }
            finally
            {
                logger.CommonProcess("Exiting SecondHalfPaymentNotice webmethod.");
                logger.DisplayLog();
            }

            return response;
        }
        //*********************SECOND_HALF_PAYMENT_NOTICEWebSer End*********************

        //*********************DELINQUENCY_LETTERWebSer Start*************************

        [HttpGet]
        [Route("GenerateDeliquencyReportWebSer")]
        public BatchResponse GenerateDeliquencyReportWebSer(DateTime runDate, string modeType, string delinquencyType)
        {
            // Generates delinquency letters for runDate. modeType and delinquencyType are
            // forwarded as given, with the session context as the last argument.
            BatchResponse response = null;
            BatchLogger logger = new BatchLogger("DelinquencyLetters");
            logger.CommonProcess("Start GenerateDeliquencyReportWebSer.");
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");


            try
            {
                logger.CommonProcess("executing GenerateDeliquencyReport() From getSuspensionService:");
                response = _iOnlineBatchProcessCommandService.generateDeliquencyReport(
                         runDate, modeType, delinquencyType,
                    sessionContext);
                logger.CommonProcess(response.toString());
                logger.CommonProcess("Exit GenerateDeliquencyReportWebSer.");
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in DeliquencyReportBatch:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                response.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();

            }

            return response;
        }
        //*********************DELINQUENCY_LETTERWebSer End*************************

        //*********************SUSPENSION_LETTERWebSer Start*************************

        [HttpGet]
        [Route("generateSuspensionLetterwebser")]
        public BatchResponse generateSuspensionLetterwebser(DateTime runDate, string modeType,
                string suspensionType) {
            // Generates suspension letters for runDate under the IRPSuspensionReport log.
            BatchResponse response = null;
            BatchLogger logger = new BatchLogger("IRPSuspensionReport");
            logger.CommonProcess("Start generateSuspensionLetterwebser.");
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            
            try {
                logger.CommonProcess("executing GenerateSuspensionLetter() From getSuspensionService():");
                // The service receives sessionCtx, which comes from a second ToSessionContext
                // call. The batch settings above were applied to the other context.
                SessionContext sessionCtx = webContext.ToSessionContext();
                response = _iOnlineBatchProcessCommandService.generateSuspensionLetter(runDate, modeType,suspensionType, sessionCtx);
                // Copies the session and transaction numbers assigned during the call back into
                // the web session context.
                webContext.SessionNbr = sessionCtx.SessionNbr;
                webContext.TransectionId = sessionCtx.TransectionId;
                logger.CommonProcess(response.toString());
                logger.CommonProcess("Exit generateSuspensionLetterwebser.");
            }
            catch(Exception e) {
                logger.CommonProcess("Exception in SuspensionLetterBatch:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                response.SuccessFlag = false;
            }
            finally {
                if (logger != null)
                    logger.DisplayLog();
            }

            return response;
        }
        //*********************SUSPENSION_LETTERWebSer End*************************

        //*******************Controller for RERNEWAL NPRINTTXT file START*******************


        [HttpGet]
        [Route("executeBatchRenewalNPrntTxtFile")]
        public BatchResponse executeBatchRenewalNPrntTxtFile(string accountnbr, short fleetExpYear, short fleetExpMonth)
        {
            // Produces the renewal print text file for one account, or for account 0 when none is
            // given, for the given fleet expiration year and month. The account, year and month
            // are also stored in the web session context. Exceptions are logged and rethrown, and
            // a response with SuccessFlag false is turned into an exception in finally.
            BatchResponse data = null;
            BatchLogger logger = new BatchLogger("BatchRenewalNPrntTxtFile");
            logger.CommonProcess("start executeBatchRenewalNPrntTxtFile");
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                SessionContext sessinfo = webContext.ToSessionContext();

                // Stays 0 when no account is given, and that 0 is what the service receives as a
                // string.
                long acctnbr = 0;
                // Whitespace-only input takes the else branch, so "  " stores -1. Numeric input is
                // parsed, so "00123" gives 123. Non-numeric input fails in Convert.ToInt64 and is
                // logged and rethrown.
                if (accountnbr != "" && accountnbr.Trim().Length > 0)
                {
                    acctnbr = Convert.ToInt64(accountnbr);
                    webContext.AccountNumber = StringUtil.ConvertToInt(acctnbr.ToString());
                    logger.CommonProcess("AccountNbr > 0");
                }
                else
                {
                    // -1 is stored in the web context when no account number is given.
                    webContext.AccountNumber = Convert.ToInt32("-1");
                    logger.CommonProcess("AccountNbr is not valid.");
                }

                // A zero or negative year is logged but not stored, which leaves the context's
                // previous FleetExpCcYy in place. The month below is stored without any check.
                if (fleetExpYear > 0)
                {
                    webContext.FleetExpCcYy = fleetExpYear;
                    logger.CommonProcess("fleetExpYear > 0");
                }
                else
                {
                    logger.CommonProcess("Year is not valid.");
                }
                webContext.FleetExpMm = fleetExpMonth;

                logger.CommonProcess("executing printBatchRenewalDataTxtFile() From batchRenewalServiceImpl():");
                // Only plain values are passed, and this service method takes no session context.
                data = _iOnlineBatchProcessCommandService.executeBatchRenewalNPrntTxtFile(acctnbr.ToString(), fleetExpYear, fleetExpMonth);
                logger.CommonProcess(data.toString());
            }
            catch(Exception e) {
                logger.CommonProcess("Exception in BatchRenewalNPrntTxtFile:"); logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                throw e;
            }
            finally {
                if (logger != null)
                    logger.DisplayLog();
                logger.CommonProcess("Exit executeBatchRenewalNPrntTxtFile");
                // After the log is written, a failed response is reported to the caller as an
                // exception rather than returned.
                if (data != null && !data.SuccessFlag)
                    throw new Exception("Process failed please check the log file.");
            }

            return data;
        }
        ////Controller for RERNEWAL NPRINTTXT file END        
        //VEHICLE_SAFETY_CHECK_WEB Start

        [HttpGet]
        [Route("RunVehicleSafetyCheckProcess")]
        public BatchResponse RunVehicleSafetyCheckProcess(string operationCode)
        {
            // Runs the vehicle safety check into a dated output folder. Exceptions are logged and
            // returned as SuccessFlag false.
            BatchLogger logger = new BatchLogger("VehicleSafetyCheck");
            logger.FilePrefix = "VehicleSafetyCheck_";
            logger.CommonProcess("Start RunVehicleSafetyCheckProcess().");

            BatchResponse response = new BatchResponse();

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                // Output goes to a subfolder named after the current date in MM-dd-yyyy form, with
                // a trailing slash. Runs on different days write to different folders, and runs on
                // the same day share one.
                string toPath = ReportFolderPath.IRP.VehicleSafetyCheckTextFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "/";               
                response = _iOnlineBatchProcessCommandService.executeVehicleSafetyCheck(sessionContext, toPath, operationCode);
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in RunVehicleSafetyCheckProcess");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                response.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }
            return response;
        }
        //VEHICLE_SAFETY_CHECK_WEB End
        ////************************************Batch Mailing batch Controller Start ***************************
        [HttpGet]
        [Route("BatchMailingBatchProcess")]
        public BatchResponse BatchMailingBatchProcess(DateTime rundate, string operationCode)
        {
            // Runs the batch mailing job for rundate and operationCode. Exceptions are logged and
            // reported as SuccessFlag false on the response built first.
            BatchLogger logger = new BatchLogger("BatchMailingBatchProcess");
            logger.FilePrefix = "BatchMailingBatchProcess_";
            logger.CommonProcess("Start BatchMailingBatchProcess().");
            BatchResponse response = new BatchResponse();
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            try
            {
                response = _iOnlineBatchProcessCommandService.executeBatchMailingBatchProcess(sessionContext, rundate, operationCode);
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in BatchMailingBatchProcess");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                response.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }
            return response;

        }
        ////*********************************Batch Mailing batch Controller End ********************************

        //BATCH_REFUND_REGISTERS Start

        [HttpGet]
        [Route("executeIrpRefundRegisterProcess")]
        public BatchResponse executeIrpRefundRegisterProcess(DateTime runDate, string opCode, string refType)
        {
            // Runs the refund registers for runDate, opCode and refType. The service's response
            // summary is logged on success.
            BatchResponse data = null;
            BatchLogger logger = new BatchLogger("executeIrpRefundRegisterProcess");
            logger.FilePrefix = "IrpRefundRegister_";
            logger.CommonProcess("executing IrpRefundRegisterProcess.");
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            try
            {
                // Unlike most calls in this controller, the session context is the last argument
                // here.
                data = _iOnlineBatchProcessCommandService.executeIRPRefundRegisters(runDate, opCode, refType, sessionContext);
                logger.CommonProcess(data.toString());
                logger.CommonProcess("Exit executeIrpRefundRegisterProcess().");
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in executeIrpRefundRegisterProcess():");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                data.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();

            }
            return data;

        }
        //BATCH_REFUND_REGISTERS End


        //fleet_close Controller Start

        [HttpGet]
        [Route("executeFleetCloseProcess")]
        public BatchResponse executeFleetCloseProcess(short flExpYear, short flExpMon, string mode)
        {

            // Closes fleets for the given expiration year and month in the given mode. Exceptions
            // are logged and rethrown after the log is displayed.
            BatchResponse errorData = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchLogger logger = new BatchLogger("FleetClose");
            logger.CommonProcess("Start executeFleetCloseProcess webMethod.");
            try
            {
                // The service receives a context from a fresh ToSessionContext call, not the
                // sessionContext prepared above.
                errorData = _iOnlineBatchProcessCommandService.executeFleetCloseProcess
                            (
                                    flExpYear, flExpMon, mode,
                                    webContext.ToSessionContext()
                             );
                logger.CommonProcess(errorData.toString());
                logger.CommonProcess("Exit executeFleetCloseProcess() webMethod.");
            }
            catch(Exception e) {
                logger.CommonProcess("Exception in executeFleetCloseProcess():");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                throw e;
            }
            finally {
                if (logger != null)
                    logger.DisplayLog();
            }

            return errorData;
        }
        ////fleet_close Controller End

        [HttpGet]
        [Route("insertEstimatedMileage")]
        public BatchResponse insertEstimatedMileage(short year, string reportMode,
                short noOfYears)
        {
            // Switches the current thread to English culture before the service call, so
            // formatting and parsing done on this thread afterwards follow English rules.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en");

            BatchResponse successRec = null;
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            sessionContext.UserLanguagePref = "E";

            try {
                // year, reportMode and noOfYears are forwarded unchanged, and exceptions propagate
                // to the caller.
                successRec = _iOnlineBatchProcessCommandService.insertEstimatedMileage(sessionContext, year, reportMode, noOfYears);
            }
            catch(Exception e) {
                throw e;
            } finally {
            }

            return successRec;
        }

        /// <summary>
        /// Runs the MOVRS batch for runDate. The response built first is replaced by the service
        /// result, and exceptions are logged and rethrown.
        /// </summary>
        [HttpGet]
        [Route("executeMOVRSBatch")]
        public BatchResponse executeMOVRSBatch(DateTime runDate)
        {
            BatchResponse data = new BatchResponse();

            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            BatchLogger logger = new BatchLogger("executeMOVRSBatch");
            logger.CommonProcess("Start executeMOVRSBatch webMethod.");

            try
            {
                // The service receives a new context from ToSessionContext rather than
                // sessionContext.
                data = _iOnlineBatchProcessCommandService.executeMOVRSBatch(runDate, webContext.ToSessionContext());
                logger.CommonProcess(data.toString());
                logger.CommonProcess("Exit GenerateStaleDatedSupp() webMethod.");
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in GenerateStaleDatedSupp():");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                throw e;
            }
            finally
            {
            }

            return data;
        }

        //************GenerateStaleDatedSupp Cotroller Start**********

        [HttpGet]
        [Route("GenerateStaleDatedSupp")]
        public BatchResponse GenerateStaleDatedSupp(string startDate)
        {
            // Parses startDate and runs the stale-dated supplement job. Any exception, including a
            // parse failure, is swallowed, and the caller receives the response built first.
            BatchResponse model = new BatchResponse();
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            try
            {
                // A null startDate becomes DateTime.MinValue through Convert.ToDateTime rather
                // than failing.
                DateTime runDt = Convert.ToDateTime(startDate);
                model = _iOnlineBatchProcessCommandService.insertStaledatedSupp(runDt, sessionContext);
            }
            catch (Exception ex)
            {
            }
            finally
            {
            }
            return model;
        }

        ////************GenerateStaleDatedSupp Cotroller End**********

        //******GenerateSalesTaxfile Controller Start**********

        [HttpGet]
        [Route("GeneratetaxfileforSalestax")]
        public BatchResponse GeneratetaxfileforSalestax(string startDate, string endDate)
        {
            // Builds the sales tax file for the startDate to endDate range. As in
            // GenerateStaleDatedSupp, a failure returns the response built first with nothing
            // logged.
            BatchResponse model = new BatchResponse();
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                DateTime FromDate = Convert.ToDateTime(startDate);
                DateTime ToDate = Convert.ToDateTime(endDate);
                model = _iOnlineBatchProcessCommandService.GeneratetaxfileforSalestax(FromDate, ToDate, sessionContext);
            }
            catch(Exception ex) {
            }
            finally {
            }
            return model;
        }
        ////************GenerateSalesTaxfile Cotroller End**********

        [HttpGet]
        [Route("generateTaxFileForPrePass")]
        public BatchResponse generateTaxFileForPrePass(AppErrors errors)
        {
            // The initial values are overwritten by the service result. There is no try block, so
            // an exception from the service reaches the caller.
            BatchResponse res = new BatchResponse();
            res.SuccessFlag = false;
            res.SuccessRecords = 0;
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            // errors is bound from the request and passed on together with a new context from
            // ToSessionContext.
            res = _iOnlineBatchProcessCommandService.generateTaxFileForPrePass(errors, webContext.ToSessionContext());

            return res;
        }

        /// <summary>
        /// Runs the suspension batch for runDt with letterType, eleDelType and processMode.
        /// Exceptions propagate to the caller.
        /// </summary>
        [HttpGet]
        [Route("getSuspensionBatch")]
        public BatchResponse getSuspensionBatch(DateTime runDt, string letterType, string eleDelType, string processMode)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                errData = _iOnlineBatchProcessCommandService.executeTearSuspension(sessionContext,
                                                                                             runDt, letterType, eleDelType, processMode);
                // Copies the session and transaction numbers set on sessionContext during the call
                // back into the web session context.
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
            }
            catch (Exception e)
            {
                throw e;
            }
            return errData;
        }

        /// <summary>
        /// Runs the suspension batch for runDt and eleDelType. The service receives a new
        /// BatchResponse as its second argument and returns the response used here.
        /// </summary>
        [HttpGet]
        [Route("getPrismSuspensionBatch")]
        public BatchResponse getPrismSuspensionBatch(DateTime runDt, string eleDelType)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                errData = _iOnlineBatchProcessCommandService.executePrismSuspension(sessionContext, new BatchResponse(), 
                                                                                             runDt, eleDelType);

            }
            catch (Exception e)
            {
                throw e;
            }




            return errData;
        }

        //**********GetIFTAMileage Controller Start*********
        [HttpGet]
        [Route("getIFTAMileageBatch")]
        public BatchResponse getIFTAMileageBatch(int year)
        {
            // Runs the IFTA mileage batch for year. Exceptions propagate to the caller.
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                // The int year is cast to short. Values up to 32767 are unchanged. Unless overflow
                // checking is enabled, larger values wrap, so 70000 becomes 4464.
                errData = _iOnlineBatchProcessCommandService.executeIFTAMileageBatch(sessionContext, (short)year);

            }
            catch (Exception e)
            {
                throw e;
            }




            return errData;
        }
        //**********GetIFTAMileage Controller End*********

        [HttpGet]
        [Route("VehicleSafetyBatchForVOLPE")]
        public BatchResponse VehicleSafetyBatchForVOLPE(DateTime fromDate, DateTime toDate, bool EmailToPrismTechSupportF)
        {
            // Runs the vehicle safety batch for fromDate to toDate. EmailToPrismTechSupportF is
            // forwarded as given.
            BatchResponse data = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            try
            {
                data = _iOnlineBatchProcessCommandService.executeVehicleSafetyBatchForVOLPE(sessionContext,fromDate,toDate, EmailToPrismTechSupportF);
            }
            catch (Exception e)
            {
                data.SuccessFlag = false;
            }

            return data;
        }

        /// <summary>
        /// Runs the CVIEW baseline with the given operation code. Setup and the call share one try,
        /// so any failure returns the response built first with SuccessFlag false.
        /// </summary>
        [HttpGet]
        [Route("executeCviewBaseline")]
        public BatchResponse executeCviewBaseline(string operationCode)
        {
            BatchResponse successRec = new BatchResponse();
            try
            {
                SessionContext sessionContext = webContext.ToSessionContext();

                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress("");

                successRec = _iOnlineBatchProcessCommandService.executeCviewBaseline(
                            sessionContext, operationCode);
            }
            catch (Exception e)
            {
                successRec.SuccessFlag = false;
            }

            return successRec;
        }

        /// <summary>
        /// Runs the mainframe batch for runDt. Failures are reported as SuccessFlag false on the
        /// response built first.
        /// </summary>
        [HttpGet]
        [Route("executeMainframeUpdate")]
        public BatchResponse executeMainframeUpdate(DateTime runDt)
        {
            BatchResponse successRec = new BatchResponse();
            try
            {
                SessionContext sessionContext = webContext.ToSessionContext();

                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress("");

                successRec = _iOnlineBatchProcessCommandService.executeMainframeBatchProcess(runDt,sessionContext);
            }
            catch (Exception e)
            {
                successRec.SuccessFlag = false;
            }

            return successRec;
        }

        /// <summary>
        /// Runs the gratis batch for runDt and operation. Any failure is reported as SuccessFlag
        /// false on the response built first.
        /// </summary>
        [HttpGet]
        [Route("executeGratisBatchUpdate")]
        public BatchResponse executeGratisBatchUpdate(DateTime runDt, string operation)
        {
            BatchResponse successRec = new BatchResponse();
            try
            {
                SessionContext sessionContext = webContext.ToSessionContext();

                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress("");

                successRec = _iOnlineBatchProcessCommandService.executeGratisBatchUpdate(sessionContext, runDt, operation);
            }
            catch (Exception e)
            {
                successRec.SuccessFlag = false;
            }

            return successRec;
        }

        /// <summary>
        /// Updates expired fleets and vehicles for the month one month before the current month,
        /// minus the configured grace period. It then records the year, month and grace period on
        /// the response and logs it. Exceptions are logged, flagged and rethrown.
        /// </summary>
        [HttpGet]
        [Route("executeUpdateExpiredFleetsVehicles")]
        public BatchResponse executeUpdateExpiredFleetsVehicles()
        {
            BatchResponse errData = new BatchResponse();
            BatchLogger logger = new BatchLogger("UpdateExpiredFleetsVehicles");
            logger.CommonProcess("Starting executeUpdateExpiredFleetsVehicles.");
            SessionContext sessionContext = webContext.ToSessionContext();
            try
            {
                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress("");
                // Year and month come from the server's local clock.
                short year = (short)System.DateTime.Now.Year;
                short month = (short)System.DateTime.Now.Month;
                // Steps back one month before the grace period is applied. In January this gives
                // 0, which the normalization below turns into month 12 of the previous year.
                month--;
                int gracePeriod = 0;
                // A null or empty GracePeriodMonth setting leaves the grace period at 0.
                if (UtilConstants.UtilSettings.GracePeriodMonth != null && UtilConstants.UtilSettings.GracePeriodMonth != string.Empty) {
                    gracePeriod = Utility.Standard.Util.StringUtil.ConvertToInt(UtilConstants.UtilSettings.GracePeriodMonth);
                }
                if(gracePeriod != 0) {
                    // For example, in month 2 with a grace period of 3: 2 − 1 − 3 = −2, which
                    // setYearMonth turns into month 10 of the previous year.
                    month = (short)(month - gracePeriod);
                }
                // Equivalent to month <= 0. Positive months are used as computed.
                if (month == 0 || month < 0) {
                    setYearMonth(ref year, ref month);
                }
                // The service takes month before year.
                errData = _iOnlineBatchProcessCommandService.updateExpiredFleetsVehiclesTimeStamp(sessionContext, month, year);
                webContext.SessionNbr = sessionContext.SessionNbr;
                webContext.TransectionId = sessionContext.TransectionId;
                // The values actually used are recorded on the response before it is logged.
                errData.AddPara("FLEET EXPIRATION YEAR : ", year);
                errData.AddPara("FLEET EXPIRATION MONTH : ", month);
                errData.AddPara("GRACE PERIOD MONTH : ", gracePeriod);
                logger.CommonProcess(errData.toString());
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in executeUpdateExpiredFleetsVehicles:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                errData.SuccessFlag = false;
                throw e;
            }
            finally
            {
                logger.CommonProcess("Exiting executeUpdateExpiredFleetsVehicles.");
                logger.DisplayLog();
            }
            return errData;
        }

        /// <summary>
        /// Exports the latest staging rate fees. Any failure is reported as SuccessFlag false on
        /// the response built first.
        /// </summary>
        [HttpGet]
        [Route("ExportLatestStagRateFeesBatch")]
        public BatchResponse ExportLatestStagRateFeesBatch() {
            SessionContext sessionContext = webContext.ToSessionContext();

            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");

            BatchResponse errData = new BatchResponse();
            try {
                errData = _iOnlineBatchProcessCommandService.executeExportLatestStagRateFess(sessionContext);
            }
            catch (Exception e) {
                errData.SuccessFlag = false;
            }
            return errData;
        }

        /// <summary>
        /// Runs the Destiny batch with the current local date, time stripped, as both run date and
        /// to date. Exceptions propagate to the caller.
        /// </summary>
        [HttpGet]
        [Route("getDestinyBatch")]
        public BatchResponse getDestinyBatch()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            var runDt = System.DateTime.Now.Date;
            var toDt = System.DateTime.Now.Date;
            try
            {
                errData = _iOnlineBatchProcessCommandService.executeDestinyBatchProcess(sessionContext, runDt, toDt);

            }
            catch (Exception e)
            {
                throw e;
            }
            return errData;
        }

        /// <summary>
        /// Runs the installment plan payment notice with the current local date as securityDate.
        /// Exceptions propagate to the caller.
        /// </summary>
        [HttpGet]
        [Route("executeInstallmentPlanPaymentNotice")]
        public BatchResponse executeInstallmentPlanPaymentNotice()
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            var securityDate = System.DateTime.Now.Date;
            try
            {
                errData = _iOnlineBatchProcessCommandService.executeInstallmentPlanPaymentNotice(sessionContext, securityDate);
            }
            catch (Exception e)
            {
                throw e;
            }
            return errData;
        }

        
        /// <summary>
        /// Generates the remanufactured plate file for fromDate to toDate. Exceptions propagate to
        /// the caller.
        /// </summary>
        [HttpGet]
        [Route("generateFileForRemanufacturedPlate")]
        public BatchResponse generateFileForRemanufacturedPlate(DateTime fromDate, DateTime toDate)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                errData = _iOnlineBatchProcessCommandService.executeRemanufacturedplatesBatchProcess(sessionContext,fromDate, toDate);
            }
            catch (Exception e)
            {
                throw e;
            }
            return errData;
        }

        /// <summary>
        /// Sends files to the mainframe by calling the daily CVIEW service with DateTime.MinValue
        /// for both dates and the given operation code. Failures become SuccessFlag false.
        /// </summary>
        [HttpGet]
        [Route("executeSendFilesToMainframeBatch")]
        public BatchResponse executeSendFilesToMainframeBatch(string cviewoperationCode)
        {
            BatchResponse successRec = new BatchResponse();
            try
            {
                SessionContext sessionContext = webContext.ToSessionContext();

                sessionContext.setUserId("BATCHPROC");
                sessionContext.setUserLanguagePref("E");
                sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
                sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
                sessionContext.setipAddress("");

                successRec = _iOnlineBatchProcessCommandService.executeCviewDaily(
                            sessionContext, System.DateTime.MinValue, System.DateTime.MinValue, cviewoperationCode, true);
            }
            catch (Exception e)
            {
                successRec.SuccessFlag = false;
            }

            return successRec;
        }

        /// <summary>
        /// Runs the permanent trailer notification for Year, Month and OprationCode. Exceptions
        /// propagate to the caller.
        /// </summary>
        [HttpGet]
        [Route("executeNotificationForPermenantTrialerBatchProcess")]
        public BatchResponse executeNotificationForPermenantTrialerBatchProcess(short Year, short Month,string OprationCode)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.UserId = "BATCHPROC";
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            BatchResponse errData = new BatchResponse();
            try
            {
                errData = _iOnlineBatchProcessCommandService.executeNotificationForPermenantTrialerBatchProcess(sessionContext, Year, Month, OprationCode);
            }
            catch (Exception e)
            {
                throw e;
            }
            return errData;
        }

        /// <summary>
        /// Turns a non-positive month into a positive one by adding 12 and subtracting one from the
        /// year, repeating until the month is positive. For example, month −14 in year Y becomes −2
        /// in Y−1 and then 10 in Y−2. A positive month returns unchanged.
        /// </summary>
        public void setYearMonth(ref short year, ref short month) {
            if(!(month > 0)) {
                month = (short)(month + 12);
                year = (short)(year - 1);
                // Recurses once for each twelve months of deficit, so the depth matches the number
                // of years stepped back.
                setYearMonth(ref year, ref month);
            }
        }

        /// <summary>
        /// Runs batch renewal only when fleetExpYear is non-zero and the renewal fleet query
        /// returns at least one fleet. In the other cases, and whenever something throws, the
        /// method returns null or the response already set, and the exception is discarded.
        /// </summary>
        [HttpGet]
        [Route("executeBatchRenewal")]
        public BatchResponse executeBatchRenewal(string txtFileName, short fleetExpMonth, short fleetExpYear,
                AppErrors errors) {
            BatchResponse response = null;

            IBatchRenewalCommandService batchRenewalService = _iBatchRenewalCommandService;
            try {
                if (fleetExpYear != 0) {
                    // -1 is passed for the last two arguments of the renewal fleet query.
                    var fltDtosRenewal = _iFleetQueryService.getFleetsForRenewalNotice(fleetExpYear, fleetExpMonth, -1, -1);

                    if (fltDtosRenewal != null && fltDtosRenewal.Length != 0) {
                        // The renewal service receives this context, and its session and
                        // transaction numbers are copied back into the web context afterwards.
                        var sessionContext = webContext.ToSessionContext();
                        response = batchRenewalService.processRenewalOnBatchMode(txtFileName, fleetExpMonth, fleetExpYear, errors, sessionContext);
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;
                        // With errors present, the method returns the response at once. Without
                        // errors it reaches the same return further down.
                        if (Constants.AppUtil.extractErrors(errors) != null) {
                            return response;
                        }
                    }
                }
            }
            catch (Exception e) {

            }
            finally {
            }

            return response;
        }

        /// <summary>
        /// Runs billing for each batch id in batchIdsString and returns the response with an
        /// invoice table appended to Info. A batch counts as successful when performBilling reports
        /// no errors. Parsing, keep-alive handling and failure behavior follow
        /// BatchCrednetialProcessThroughUI.
        /// </summary>
        [HttpGet]
        [Route("BatchBillingProcessThroughUI")]
        public BatchResponse BatchBillingProcessThroughUI(string batchIdsString)
        {
            string[] batchIdList = batchIdsString.Split(',');
            Dictionary<int, string> batchIdRestartablePairs = new Dictionary<int, string>();

            // Seven strings per row, matching the seven headings written by
            // addAccountDetailIntoLoggerFile.
            List<Tuple<string, string, string, string, string, string, string>> detailForAccount
                     = new List<Tuple<string, string, string, string, string, string, string>>();

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            // Keep-alive is tagged with the billing action code and cancelled in finally.
            Task JReportChain = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, UtilConstants.BATCH_BILLING_ACTION, cancellationToken, cancellationTokenSource), cancellationToken);

            // Uses the same id-flag format as the credential run, for example "101-X". A duplicate
            // id or a pair without a dash throws here, before the try.
            foreach (string batchId in batchIdList)
            {
                string[] idRestartable = batchId.Split('-');
                batchIdRestartablePairs.Add(Convert.ToInt32(idRestartable[0]), idRestartable[1]);
            }
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = true;
            BatchLogger logger = new BatchLogger("BatchBilling");
            logger.FilePrefix = "Billing_";
            logger.CommonProcess("Start BatchBillingProcess.");
            batchResponse.Info.AppendLine("Entering in BatchBillingProcess");
            batchResponse.TotalRecords = batchIdRestartablePairs.Count;
            try
            {
                foreach (KeyValuePair<int, string> batchIdRestartablePair in batchIdRestartablePairs)
                {
                    // A fresh error list per batch, created before the record is fetched.
                    AppErrors errors = new AppErrors();
                    // Loading the record is outside the inner try, so a failure here ends the
                    // whole run through the outer catch.
                    var batchDto = _iBatchQueryService.fetchBatchRecordByBatchID(batchIdRestartablePair.Key);
                    try
                    {
                        batchDto.RESTARTABLE = batchIdRestartablePair.Value;
                        // A new context for each batch. Its session and transaction numbers are
                        // written back to the web context after each call, so the values from the
                        // last batch remain.
                        SessionContext sessioninfo = webContext.ToSessionContext();
                        // From this entry point the fifth argument is null. Rows for the invoice
                        // table are added through ref.
                        errors = _iBatchCommandService.performBilling(batchDto, errors, batchResponse, ref detailForAccount, null, sessioninfo);
                        webContext.SessionNbr = sessioninfo.SessionNbr;
                        webContext.TransectionId = sessioninfo.TransectionId;

                        // This check tests extractErrors only, while the credential run also tests
                        // extractMessages.
                        if (Constants.AppUtil.extractErrors(errors) != null)
                        {
                            logger.CommonProcess(Constants.AppUtil.extractString(errors) + " for Client ID-" + batchDto.getAccountNbr().ToString() + " Fleet No-" + batchDto.getFltNbr().ToString("000") + " Fleet Exp Year-" + batchDto.getFltExpCcYy().ToString() + " Supp No-" + batchDto.getSuppNbr().ToString("000"));
                        }
                        else
                        {
                            // SuccessRecords grows by one for each batch without errors. For
                            // example, 3 ids with one error case give TotalRecords 3 and
                            // SuccessRecords 2.
                            batchResponse.SuccessRecords++;
                        }
                    }
                    catch (Exception e)
                    {
                        // An exception fails the overall run, but the loop carries on with the
                        // next pair.
                        batchResponse.SuccessFlag = false;
                        if (batchDto != null)
                        {
                            logger.CommonProcess("Exception in BatchBilling, For Account:" + batchDto.ACCOUNT_NBR.ToString() + " Fleet No.:" + batchDto.FL_NBR.ToString("000") + " Fleet Expiration Year:" + batchDto.FL_EXP_CCYY.ToString() + " Fleet Expiration Month:" + batchDto.FL_EXP_MM.ToString("00") + " Supplement No.:" + batchDto.SUP_NBR.ToString("000"));
                        }
                        logger.CommonProcess("Exception Message :" + e.Message);
                        logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                        batchResponse.Info.AppendLine("Exception occured in BatchBilling: " + e.Message);
                        batchResponse.InsertException(e);
                    }
                }
            }
            catch (Exception e)
            {
                batchResponse.SuccessFlag = false;
                logger.CommonProcess("Exception in BatchBillingProcess:");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                batchResponse.Info.AppendLine("Exception occured in BatchBilling: " + e.Message);
                batchResponse.InsertException(e);
                // Rethrown after finally has logged, appended the table and cancelled keep-alive.
                throw e;
            }
            finally
            {
                logger.CommonProcess("Exiting BatchBillingProcess");
                addAccountDetailIntoLoggerFile(detailForAccount, batchResponse);
                batchResponse.Info.AppendLine("Exiting BatchBillingProcess");
                logger.CommonProcess(batchResponse.toString());
                if (logger != null)
                    logger.DisplayLog();
                cancellationTokenSource.Cancel();
            }
            return batchResponse;
        }

        /// <summary>
        /// Appends the invoice report to batchResponse.Info in the same layout as the credential
        /// table, but with seven columns. The heading widths sum to 103 and the row field widths to
        /// 101. The month is zero-padded to two digits and the supplement number to three before
        /// field padding, so "3" becomes "03" and "7" becomes "007".
        /// </summary>
        public void addAccountDetailIntoLoggerFile(List<Tuple<string, string, string, string, string, string, string>> detailForAccount, BatchResponse batchResponse)
        {
            StringBuilder dashes = new StringBuilder();
            int dashCount = 118;
            var dash = dashes.Append('-', dashCount).ToString();

            batchResponse.Info.AppendLine(string.Empty);
            batchResponse.Info.AppendLine(dash);
            batchResponse.Info.AppendLine(StringUtil.center("Account Invoice Details", 109));
            batchResponse.Info.AppendLine(dash);
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) +
                StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) +
                StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) +
                StringUtil.center("Invoiced Report", 19) + StringUtil.center("TA Report", 12));
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) +
                StringUtil.center("_________", 12) + StringUtil.center("___________", 14) +
                StringUtil.center("____________", 15) + StringUtil.center("______________", 17) +
                StringUtil.center("________________", 19) + StringUtil.center("___________", 12));
            // Every tuple element must be non-null because ToString is called on it.
            foreach (var info in detailForAccount)
            {
                string accountInfo = string.Empty;
                accountInfo = StringUtil.leftPad(info.Item1.ToString(), 10) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item2.ToString(), 7) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item3.ToString(), 8) +
                    StringUtil.leftPad(string.Empty, 6) +
                    StringUtil.leftPad(info.Item4.ToString().PadLeft(2, '0'), 7) +
                    StringUtil.leftPad(string.Empty, 8) +
                    StringUtil.leftPad(info.Item5.ToString().PadLeft(3, '0'), 9) +
                    StringUtil.leftPad(string.Empty, 4) +
                    StringUtil.leftPad(info.Item6.ToString(), 15) +
                    StringUtil.leftPad(string.Empty, 8) +
                    StringUtil.leftPad(info.Item7.ToString(), 7) +
                    StringUtil.leftPad(string.Empty, 4);
                batchResponse.Info.AppendLine(accountInfo);
            }
            batchResponse.Info.AppendLine(string.Empty);
        }

        [HttpGet]
        [Route("BatchBillingProcessThroughUIAsync")]
        public void BatchBillingProcessThroughUIAsync(object obj)
        {
            // Expects the same object[] holding an ArrayList as the credential entry point. Here
            // element 0 must be a SessionContext and element 1 the id string, and a different type
            // fails the cast.
            ArrayList args = (ArrayList)((object[])obj)[0];
            SessionContext sessioninfo = (SessionContext)args[0];
            string batchIdsString = (string)args[1];
            // The response of the synchronous run is discarded because this entry point returns
            // void.
            BatchBillingProcessThroughUI(batchIdsString);
        }

        /// <summary>
        /// Generates audit detail files for rundate. A service exception is logged and reported as
        /// SuccessFlag false on the response built first.
        /// </summary>
        [HttpGet]
        [Route("executeAuditGenerateDetailFiles")]
        public BatchResponse executeAuditGenerateDetailFiles(DateTime rundate, AppErrors errors)
        {
            BatchResponse data = new BatchResponse();

            BatchLogger logger = new BatchLogger("AuditDetailFile");

            SessionContext sessionContext = webContext.ToSessionContext();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            // This status query runs before the try, so a failure in it propagates instead of
            // being logged here.
            string result = _iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(UtilConstants.AuditBatchProcessCode.Audit_Generate_Detail, "P");
            try
            {
                data = _iOnlineBatchProcessCommandService.AuditGenerateDetailFile(sessionContext, rundate);

            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in executeAuditGenerateDetailFiles");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                data.SuccessFlag = false;

            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();

            }


            return data;

        }

        /// <summary>
        /// Selects fleets of the given expiration year for audit and hands them to the audit
        /// command service. Failures are logged and reported as SuccessFlag false.
        /// </summary>
        [HttpGet]
        [Route("executeAuditSelection")]
        public BatchResponse executeAuditSelection(string fleetYear)
        {
            BatchResponse data = new BatchResponse();
            BatchLogger logger = new BatchLogger("AuditSelection");
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors errors = new AppErrors();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            // The status query sits outside the try, as in executeAuditGenerateDetailFiles.
            string result = _iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(UtilConstants.AuditBatchProcessCode.Audit_Selection, "P");
            try
            {
                var fleetDtos2 = new List<FleetDto>();
                // fleetYear is converted to short and then to int, and month 0 is passed with it
                // to the fleet query.
                fleetDtos2 = _iFleetQueryService.GetDtosByFlExpYrandFlExpMnth((int)StringUtil.ConvertToShort(fleetYear), 0);
                // With no fleets, an IRPBILL48 message is added to the local error list, and
                // auditSelection is still called with the empty list.
                if (fleetDtos2.Count == 0)
                {
                    errors.addAppError(UtilConstants.UtilSettings.ApplicationMessages(UtilConstants.ErrorMessages.IRPBILL48));
                }
                data = _iAuditCommandService.auditSelection(sessionContext, fleetDtos2);
            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in executeAuditSelection");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                data.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }
            return data;
        }

        /// <summary>
        /// Runs audit processing with a new, empty error list. Failures are logged and reported as
        /// SuccessFlag false.
        /// </summary>
        [HttpGet]
        [Route("executeAuditProcess")]
        public BatchResponse executeAuditProcess(DateTime rundate)
        {
            BatchResponse data = new BatchResponse();
            BatchLogger logger = new BatchLogger("AuditProcess");
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors errors = new AppErrors();
            sessionContext.setUserId("BATCHPROC");
            sessionContext.setOfficeId(UtilConstants.IrpSettings.BatchOffceId(Utility.Standard.Util.Constants.BatchOffceIdStr.BatchOffceId));
            sessionContext.setWorkstationId(UtilConstants.IrpSettings.BatchWorkstationId(Utility.Standard.Util.Constants.BatchWorkstationIdStr.BatchWorkstationId));
            sessionContext.setipAddress("");
            // This status query also runs before the try, so a failure in it propagates to the
            // caller.
            string result = _iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(UtilConstants.AuditBatchProcessCode.Audit_process, "P");
            try
            {
                data = _iAuditCommandService.auditProcessing(sessionContext, errors);

            }
            catch (Exception e)
            {
                logger.CommonProcess("Exception in executeAuditProcess");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
                data.SuccessFlag = false;
            }
            finally
            {
                if (logger != null)
                    logger.DisplayLog();
            }
            return data;
        }
    }
}
