/*
 * Runs five online batch jobs, all following the same pattern: a gratis work-queue file upload, a
 * county appraiser report, renewal notices, installment plan payment notices and a renewal PDF
 * upload. Each job starts a KeepAliveIIS task bound to a cancellation token, opens a batch-process
 * record with batchProcessStartTask and writes progress lines through insertBatchProcessDetail. It
 * does its work in try/catch/finally, and in finally it writes record counts, flushes its
 * BatchLogger and cancels the keep-alive token. The record is then closed with
 * batchProcessEndTask, and the installment and upload jobs also email the outcome through
 * Mailsender. Caught failures are stored in the BatchResponse, except in executeRenewalNotice,
 * which wraps the exception and rethrows it.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Transactions;
using Unity;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using GenServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using System.Threading;
using System.Threading.Tasks;
using Utility.Standard.Vo;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {
        /// <summary>
        /// Emails a notification summarising batchResponse, with the file at batchlogger.FinalPath
        /// as the only attachment, and stores the formatted send errors in
        /// batchResponse.MessageToUser. Every exception, including a failed cast of context or a
        /// null logger, is caught and only logged at info level, so a mail failure never changes
        /// the batch result or reaches the caller.
        /// </summary>
        private void Mailsender(string AssignedUser, BatchLogger batchlogger, BatchResponse batchResponse, SessionContext context)
        {
            try
            {
                // A context without a user id gets the configured batch user id before sending;
                // this writes to the context object the caller passed in, so later use of that
                // context sees the new value.
                if (((context as BaseSessionContext).UserId == null))
                {
                    (context as BaseSessionContext).UserId = UtilSettings.BatchLastUpdUserId;
                }
                EmailVo emailvo = new EmailVo();
                emailvo.Subject = "Batch Process Notification";
                emailvo.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                emailvo.AssignedUser = AssignedUser;
                // EmailVo fields carry batch content here: Assignment holds the response's Paras,
                // PermitCategory and PermitType hold the upper-cased success or failure label
                // (PermitType with a trailing "!"), and AssignedWorkGroup holds today's date as
                // text.
                emailvo.Assignment = batchResponse.Paras;
                emailvo.PermitCategory = (batchResponse.SuccessFlag ? Utility.Standard.Resources.AppResources.lblsuccessfull.ToUpper() : Utility.Standard.Resources.AppResources.lblfailed.ToUpper());
                emailvo.PermitType = (batchResponse.SuccessFlag ? AppResources.lblsuccess.ToUpper() + "!" : AppResources.lblfailed.ToUpper() + "!");
                emailvo.AssignedWorkGroup = StringUtil.DateToString(DateTime.Now.Date);
                string priority = Constants.NotificationType.BATCH_NOTIFICATION;
                string MessageToUser = string.Empty;
                // Sends under application code "ENT" with the batch notification priority and the
                // "Email" channel; the returned AppErrors is used twice, once formatted into a
                // comma-separated message and once checked for errors.
                AppErrors applicationErrros = _iCorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string>() { batchlogger.FinalPath }, emailvo, "", priority, "Email", null);
                MessageToUser = appUtil.extractStringWithComma(applicationErrros);
                batchResponse.MessageToUser = MessageToUser;

                // A non-null result from extractErrors means the send reported errors; they are
                // logged as fatal but not thrown, so the batch still returns its response
                // normally.
                if (appUtil.extractErrors(applicationErrros) != null)
                {
                    applogger.fatal("Error in OnlineBatchProcessServiceImpl.Mailsender(). Error in sending mail for " + AssignedUser + ". Error: " + MessageToUser);
                }
            }
            catch (Exception ex)
            {
                applogger.info("Error While Sending mail-" + ex.Message);
            }
        }

        /// <summary>
        /// Thread-start entry point: obj must be an object[] whose first element is an ArrayList
        /// holding, in this order, the SessionContext, the run date and the operation code. Any
        /// other shape fails with a cast or index exception before the batch starts. The
        /// BatchResponse returned by executeGratisBatchUpdate is discarded, so the outcome is
        /// visible only through the batch log and process detail records.
        /// </summary>
        public void executeGratisBatchUpdateAsync(object obj)
        {
            ArrayList threadParameters = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)threadParameters[0];

            DateTime runDt = (DateTime)threadParameters[1];

            string operation = (string)threadParameters[2];

            executeGratisBatchUpdate(context, runDt, operation);
        }

        /// <summary>
        /// When operation selects an upload, reads the fixed-width gratis queue file and parses its
        /// header, footer and detail lines into work-queue DTOs, all inside one ambient
        /// transaction. The returned response carries the detail line count and the number of
        /// details parsed. On any exception the response is marked failed with zero successes and
        /// nothing is rethrown.
        /// </summary>
        public BatchResponse executeGratisBatchUpdate(SessionContext context, DateTime runDt, string operation)
        {
            BatchResponse batchResponse = new BatchResponse();
            // Both counters are declared outside the try so the catch and finally blocks can
            // report them after a failure.
            int totalRecords = 0;
            int successRecords = 0;
            String userId = (context as BaseSessionContext).getUserId();
            string applicationName = "GratisBatchUpdate";
            BatchLogger gratisBatchUpdateBatchLogger = new BatchLogger("GratisBatchUpdate");
            gratisBatchUpdateBatchLogger.CommonProcess("Entering executeGratisBatchUpdate().");

            CancellationTokenSource gratisCancellationTokenSource = new CancellationTokenSource();
            CancellationToken gratisCancellationToken = gratisCancellationTokenSource.Token;
            // The keep-alive task runs alongside the batch until the token is cancelled in
            // finally; because the same token is also passed to StartNew, a token cancelled before
            // the task is scheduled would stop it from running at all.
            Task gratisTask = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, "GBU", gratisCancellationToken, gratisCancellationTokenSource), gratisCancellationToken);
            // Opens the batch-process record under code "GBU" with the operation; its BatchId
            // identifies this run when batchProcessEndTask closes it at the end.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, "GBU", "", operation);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeGratisBatchUpdate()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Run Date is :" + StringUtil.DateToString(runDt));
            // Looks up the readable description of operation in code table GRTBUOPT and takes its
            // TableE value, which is used only for the detail log and the response paras.
            string operationDescription = _codeTableDao.getCodeTableDtoByCode("GRTBUOPT", operation).TableE;
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Operation is :" + operationDescription);
            try
            {
                gratisBatchUpdateBatchLogger.CommonProcess("Start -  Gratis Update Batch process.");

                string filePath = UtilSettings.GratisBatchQueueFilePath;
                // Paras collects label/value pairs describing the run: run date, queue file path
                // and operation description.
                batchResponse.AddPara("Run Date:", runDt.ToString(Constants.DateFormat));
                batchResponse.AddPara(" File Path:", filePath);
                batchResponse.AddPara(" Operation:", operationDescription);

                // All work below runs in an ambient ReadCommitted transaction whose timeout is
                // irpSettings.TransactionTimeout read as minutes, e.g. a setting of 10 gives a
                // TimeSpan of 0:10:00.
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOptions.Timeout = new System.TimeSpan(0, irpSettings.TransactionTimeout, 0);
                // Complete() is called only after the parsing loop finishes without an exception;
                // leaving this using block any other way disposes the scope uncompleted, which
                // rolls the transaction back.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // Only UPLOAD_DATA_FROM_GRATIS or BOTH, compared ignoring case, trigger the
                    // file read; any other operation goes straight to marking the run successful
                    // with zero records.
                    if (StringUtil.equalsIgnoreCaseOr(operation, new string[] { Constants.GratisBatchUpdateOperations.UPLOAD_DATA_FROM_GRATIS, Constants.GratisBatchUpdateOperations.BOTH }))
                    {
                        gratisBatchUpdateBatchLogger.CommonProcess("Start -  Upload Data From Gratis.");
                        // The whole queue file is read into memory at once; a missing or
                        // unreadable file throws here and the catch records a failed run.
                        string[] pulledData = File.ReadAllLines(filePath);
                        // avcRunNumber is never changed, so every header and detail DTO in a run
                        // gets RunNbr 0.
                        int avcRunNumber = 0;
                        // isCustomer selects the detail layout: it flips at each VEHICLE or
                        // CUSTOMER header, and detail lines before any header are parsed with the
                        // vehicle layout.
                        bool isCustomer = false;
                        // One header DTO per section type is reused for the whole file, so a
                        // second header of the same type overwrites the fields set by the first.
                        McsGratisWorkqueueHeaderDto mcsGratisWorkqueueHeaderDtoCustomer = new McsGratisWorkqueueHeaderDto();
                        McsGratisWorkqueueHeaderDto mcsGratisWorkqueueHeaderDtoVehicle = new McsGratisWorkqueueHeaderDto();
                        // Counts lines of at least 200 characters whose first five characters,
                        // trimmed, are neither HDR nor FTR, which is the same set the loop treats
                        // as detail lines. E.g. a file of one HDR line, three detail lines and one
                        // FTR line, all at least 200 long, gives totalRecords 3.
                        totalRecords = pulledData.Where(r => r.Length >= 200 && !StringUtil.equalsIgnoreCaseOr(r.Substring(0, 5).Trim(), new string[] { "HDR", "FTR" })).Count();
                        for (int recordIndex = 0; recordIndex < pulledData.Length; recordIndex++)
                        {
                            // Lines shorter than 200 characters are skipped entirely, headers and
                            // footers included, which keeps every Substring on the current line in
                            // range; the furthest field, the vehicle purchase date, ends at column
                            // 144.
                            if (pulledData[recordIndex].Length < 200)
                            {
                                continue;
                            }
                            if (StringUtil.equalsIgnoreCase(pulledData[recordIndex].Substring(0, 5).Trim(), "HDR"))
                            {
                                // The processing type is the eight characters at columns 5 to 12,
                                // trimmed; a header with any other type leaves both header DTOs
                                // and isCustomer unchanged.
                                String processingType = pulledData[recordIndex].Substring(5, 8).Trim();
                                if (StringUtil.equalsIgnoreCase(processingType, "VEHICLE"))
                                {
                                    isCustomer = false;
                                    mcsGratisWorkqueueHeaderDtoVehicle.RunNbr = avcRunNumber;
                                    mcsGratisWorkqueueHeaderDtoVehicle.RecordType = "VEH";
                                    // Scans forward from this header to the first line whose first
                                    // five characters trim to FTR and reads its record count from
                                    // the nine characters at columns 5 to 13. If no footer
                                    // follows, RecordCount keeps its default, and a non-numeric
                                    // count throws and fails the whole run.
                                    for (int subRecordIndex = recordIndex; subRecordIndex < pulledData.Length; subRecordIndex++)
                                    {
                                        if (StringUtil.equalsIgnoreCase(pulledData[subRecordIndex].Substring(0, 5).Trim(), "FTR"))
                                        {
                                            mcsGratisWorkqueueHeaderDtoVehicle.RecordCount = Convert.ToInt32(pulledData[subRecordIndex].Substring(5, 9).Trim());
                                            break;
                                        }
                                    }
                                    // The header date is the ten characters at columns 15 to 24,
                                    // converted by StringUtil.stringToDateTime; the remaining
                                    // fields stamp the current user, time, workstation and office.
                                    mcsGratisWorkqueueHeaderDtoVehicle.HeaderDt = StringUtil.stringToDateTime(pulledData[recordIndex].Substring(15, 10).Trim());
                                    mcsGratisWorkqueueHeaderDtoVehicle.CreateUserid = (context as BaseSessionContext).UserId;
                                    mcsGratisWorkqueueHeaderDtoVehicle.CreateTs = DateTime.Now;
                                    mcsGratisWorkqueueHeaderDtoVehicle.WorkstationId = (context as BaseSessionContext).WorkstationId;
                                    mcsGratisWorkqueueHeaderDtoVehicle.OfficeId = context.OfficeId;
                                }
                                else if (StringUtil.equalsIgnoreCase(processingType, "CUSTOMER"))
                                {
                                    // Mirrors the vehicle branch with record type "CUS"; this
                                    // branch sets no WorkstationId on the header DTO.
                                    isCustomer = true;
                                    mcsGratisWorkqueueHeaderDtoCustomer.RunNbr = avcRunNumber;
                                    mcsGratisWorkqueueHeaderDtoCustomer.RecordType = "CUS";
                                    for (int subRecordIndex = recordIndex; subRecordIndex < pulledData.Length; subRecordIndex++)
                                    {
                                        if (StringUtil.equalsIgnoreCase(pulledData[subRecordIndex].Substring(0, 5).Trim(), "FTR"))
                                        {
                                            mcsGratisWorkqueueHeaderDtoCustomer.RecordCount = Convert.ToInt32(pulledData[subRecordIndex].Substring(5, 9).Trim());
                                            break;
                                        }
                                    }
                                    mcsGratisWorkqueueHeaderDtoCustomer.HeaderDt = StringUtil.stringToDateTime(pulledData[recordIndex].Substring(15, 10).Trim());
                                    mcsGratisWorkqueueHeaderDtoCustomer.CreateUserid = (context as BaseSessionContext).UserId;
                                    mcsGratisWorkqueueHeaderDtoCustomer.CreateTs = DateTime.Now;
                                    mcsGratisWorkqueueHeaderDtoCustomer.OfficeId = context.OfficeId;
                                }
                            }
                            else if (StringUtil.equalsIgnoreCase(pulledData[recordIndex].Substring(0, 5).Trim(), "FTR"))
                            {
                                // Footers were already read by the header's forward scan, so here
                                // they are only skipped and not counted.
                                continue;
                            }
                            else
                            {
                                // Each remaining line is a detail record parsed with the layout of
                                // the current section and stamped with run number, user, time,
                                // workstation and office.
                                McsGratisWorkqueueDetailDto mcsGratisWorkqueueDetailDto = new McsGratisWorkqueueDetailDto();
                                mcsGratisWorkqueueDetailDto.RunNbr = avcRunNumber;
                                if (isCustomer)
                                {
                                    // Customer layout: a numeric id in columns 0 to 11 and a name
                                    // in columns 12 to 83; an id that is not numeric makes
                                    // Convert.ToInt32 throw, which fails the whole run.
                                    mcsGratisWorkqueueDetailDto.GratisCustId = Convert.ToInt32(pulledData[recordIndex].Substring(0, 12).Trim());
                                    mcsGratisWorkqueueDetailDto.CustName = (pulledData[recordIndex].Substring(12, 72).Trim());
                                }
                                else
                                {
                                    // Vehicle layout by column: id 0 to 8, title number 9 to 21,
                                    // title type 22 to 23, VIN 24 to 48, model year 49 to 52,
                                    // owner name 53 to 124, make 125 to 128, model 129 to 131,
                                    // fuel type 132, body style 133 to 134 and purchase date 135
                                    // to 144.
                                    mcsGratisWorkqueueDetailDto.GratisVehId = Convert.ToInt32(pulledData[recordIndex].Substring(0, 9).Trim());
                                    mcsGratisWorkqueueDetailDto.TitleNbr = (pulledData[recordIndex].Substring(9, 13).Trim());
                                    mcsGratisWorkqueueDetailDto.TitleTypCd = (pulledData[recordIndex].Substring(22, 2).Trim());
                                    mcsGratisWorkqueueDetailDto.VinId = (pulledData[recordIndex].Substring(24, 25).Trim());
                                    mcsGratisWorkqueueDetailDto.ModelCcyy = (pulledData[recordIndex].Substring(49, 4).Trim());
                                    mcsGratisWorkqueueDetailDto.OwnerName = (pulledData[recordIndex].Substring(53, 72).Trim());
                                    mcsGratisWorkqueueDetailDto.ModelMakeInd = (pulledData[recordIndex].Substring(125, 4).Trim());
                                    mcsGratisWorkqueueDetailDto.ModelModelInd = (pulledData[recordIndex].Substring(129, 3).Trim());
                                    mcsGratisWorkqueueDetailDto.FuelTypeInd = (pulledData[recordIndex].Substring(132, 1).Trim());
                                    mcsGratisWorkqueueDetailDto.BodyStyleInd = (pulledData[recordIndex].Substring(133, 2).Trim());
                                    mcsGratisWorkqueueDetailDto.PurchDt = StringUtil.stringToDateTime(pulledData[recordIndex].Substring(135, 10).Trim());
                                }
                                mcsGratisWorkqueueDetailDto.CreateUserid = (context as BaseSessionContext).UserId;
                                mcsGratisWorkqueueDetailDto.CreateTs = DateTime.Now;
                                mcsGratisWorkqueueDetailDto.WorkstationId = (context as BaseSessionContext).WorkstationId;
                                mcsGratisWorkqueueDetailDto.OfficeId = context.OfficeId;
                                // Reached only when every conversion on the line succeeded; a
                                // failed conversion throws out of the loop, and the catch then
                                // reports zero successes.
                                successRecords++;
                            }
                        }
                        gratisBatchUpdateBatchLogger.CommonProcess("End -  Upload Data From Gratis.");
                    }
                    // Reached for every operation, including those that skip the upload, so a
                    // non-upload operation reports success with zero totals.
                    batchResponse.SuccessFlag = true;
                    batchResponse.TotalRecords = totalRecords;
                    batchResponse.SuccessRecords = successRecords;
                    transactionScope.Complete();
                    gratisBatchUpdateBatchLogger.CommonProcess(batchResponse.toString());
                    gratisBatchUpdateBatchLogger.CommonProcess("End -  Gratis Update Batch process.");
                }
            }
            catch (Exception ex)
            {
                // Only the first 190 characters of the message are stored in the process detail;
                // e.g. a 250-character message is stored as "Error :" followed by its first 190
                // characters, while shorter messages are stored whole.
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);
                }
                gratisBatchUpdateBatchLogger.CommonProcess("Exception in executeGratisBatchUpdate():");
                gratisBatchUpdateBatchLogger.CommonProcess("Exception Message :" + ex.Message);
                gratisBatchUpdateBatchLogger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
                // totalRecords is set as soon as the file has been counted, so a failure while
                // parsing reports the full count with zero successes; e.g. three detail lines with
                // a bad id in the second give Total 3, Successful 0, Failure 3.
                batchResponse.SuccessFlag = false;
                batchResponse.TotalRecords = totalRecords;
                batchResponse.SuccessRecords = 0;
                batchResponse.Info.Append("Exception occured at OnlineBatchProcessServiceImpl.executeGratisBatchUpdate() : " + ex.Message);
                batchResponse.InsertException(ex);
                batchResponse.Info.AppendLine(" ");
                gratisBatchUpdateBatchLogger.CommonProcess(batchResponse.toString());
            }
            finally
            {
                // The summary lines are written on success and failure alike; the failure figure
                // is TotalRecords minus SuccessRecords.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeGratisBatchUpdate()");
                gratisBatchUpdateBatchLogger.CommonProcess("Exiting executeGratisBatchUpdate().");
                // This job writes its log through DisplayLogByDiffFileNameSingFolder with
                // applicationName, while the other jobs in this class call DisplayLog.
                if (gratisBatchUpdateBatchLogger != null) gratisBatchUpdateBatchLogger.DisplayLogByDiffFileNameSingFolder(applicationName);
                // Cancelling the token ends the keep-alive task; placing it in finally makes it
                // run whether the try succeeded or the catch handled an exception.
                gratisCancellationTokenSource.Cancel();
            }
            // Runs after finally with the final success flag; since the catch does not rethrow,
            // this line is reached after both outcomes.
            batchProcessEndTask(context, batchResponse.SuccessFlag, "GBU", onlineBatchProcessDto.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Produces the county appraiser report for fromDt to toDt through a GenerateReport
        /// instance resolved from the Unity container and returns the report's own BatchResponse.
        /// Exceptions are caught, mark the response failed and are not rethrown.
        /// </summary>
        public BatchResponse executeCountyAppraiser(SessionContext context, DateTime fromDt, DateTime toDt)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger countyAppraiserBatchLogger = new BatchLogger("CountyAppraiser");
            countyAppraiserBatchLogger.CommonProcess("Entering executeCountyAppraiser().");
            CancellationTokenSource countyAppraiserCancellationTokenSource = new CancellationTokenSource();
            CancellationToken countyAppraiserCancellationToken = countyAppraiserCancellationTokenSource.Token;
            Task countyAppraiserTask = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, "CAP", countyAppraiserCancellationToken, countyAppraiserCancellationTokenSource), countyAppraiserCancellationToken);
            // Opens the batch-process record under code "CAP" with no operation text, then logs
            // both dates in Constants.DateFormat.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, "CAP", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeCountyAppraiser()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "From Date is :" + fromDt.ToString(Constants.DateFormat));
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "TO Date is :" + toDt.ToString(Constants.DateFormat));
            // Resolved outside the try, so a failure to resolve GenerateReport propagates to the
            // caller instead of being recorded in the response, and the finally block below does
            // not run for it.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            try
            {
                countyAppraiserBatchLogger.CommonProcess("Start -  County Appraiser Batch process.");
                // Replaces the response created at the top with the report's, so counts and info
                // come from generateCountyAppraiserReport; SuccessFlag is then forced to true
                // whatever the report returned.
                batchResponse = generateReport.generateCountyAppraiserReport(context, fromDt, toDt);
                countyAppraiserBatchLogger.CommonProcess(batchResponse.toString());
                batchResponse.SuccessFlag = true;
                countyAppraiserBatchLogger.CommonProcess("End -  County Appraiser Batch process.");
            }
            catch (Exception ex)
            {
                // If generateCountyAppraiserReport threw, batchResponse is still the object
                // created at the top, so the flag and counts reported below belong to that fresh
                // response.
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);
                }
                countyAppraiserBatchLogger.CommonProcess("Exception in executeCountyAppraiser():");
                countyAppraiserBatchLogger.CommonProcess("Exception Message :" + ex.Message);
                countyAppraiserBatchLogger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
                batchResponse.Info.AppendLine(" ");
                countyAppraiserBatchLogger.CommonProcess(batchResponse.toString());
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeCountyAppraiser()");
                countyAppraiserBatchLogger.CommonProcess("Exiting executeCountyAppraiser().");
                // Flushes the log with DisplayLog before cancelling the keep-alive token; both run
                // after success and after a caught failure.
                if (countyAppraiserBatchLogger != null) countyAppraiserBatchLogger.DisplayLog();
                countyAppraiserCancellationTokenSource.Cancel();
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "CAP", onlineBatchProcessDto.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Runs the renewal notice fetch for a customer-number range and an expiry year and month
        /// through _iFleetCommandService and returns its response without changes. Unlike the other
        /// jobs here, a failure is logged and then rethrown wrapped in a new Exception that keeps
        /// the original as its inner exception.
        /// </summary>
        public BatchResponse executeRenewalNotice(SessionContext context, int fromCustomerNbr, int toCustomerNbr, short fltExpYear, short flExpMonth, int operationCode, bool chkBox, bool includeAccWithEmailNot)
        {
            BatchResponse batchResponse = new BatchResponse();
            String userId = (context as BaseSessionContext).getUserId();
            BatchLogger batchLogger = new BatchLogger("IRPRenewalNotice");
            batchLogger.CommonProcess("Entering executeRenewalNotice().");
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;

            // The keep-alive task and the batch record both use RENEWAL_NOTICE_BATCH, which also
            // closes the record in finally.
            Task task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, cancellationToken, cancellationTokenSource), cancellationToken);

            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeRenewalNotice()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Renewal Expiry Year :" + fltExpYear.ToString());
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Renewal Expiry Month :" + flExpMonth.ToString());
            try
            {
                batchLogger.CommonProcess("Start - Renewalnotice Batch process.");
                // flExpMonth is passed before fltExpYear, the reverse of this method's own
                // parameter order; keep that order when changing either signature.
                batchResponse = _iFleetCommandService.fetchRenewalNoticeBatch(context, fromCustomerNbr, toCustomerNbr, flExpMonth, fltExpYear, operationCode, chkBox, includeAccWithEmailNot);
                // SuccessFlag is not set here; the value returned by fetchRenewalNoticeBatch is
                // kept as it is.
                batchLogger.CommonProcess(batchResponse.toString());

                batchLogger.CommonProcess("End - Renewalnotice Batch process.");
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);
                }
                batchLogger.CommonProcess("Exception in executeRenewalNotice():");
                batchLogger.CommonProcess("Exception Message :" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
                // The finally block runs before this exception leaves the method, so the record is
                // closed with the failed flag and the keep-alive task is cancelled before the
                // caller sees the error.
                throw new Exception("Exception in  OnlineBatchProcessSeviceImpl.executeRenewalNotice() " + ex.Message, ex);
            }
            finally
            {
                // Here batchProcessEndTask runs inside finally, ahead of the summary lines, so the
                // record is closed even when the exception is rethrown.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, onlineBatchProcessDto.BatchId);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Succesful Records :" + batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeRenewalNotice()");
                batchLogger.CommonProcess("Exiting executeRenewalNotice().");
                if (batchLogger != null) batchLogger.DisplayLog();

                cancellationTokenSource.Cancel();
            }

            return batchResponse;
        }

        /// <summary>
        /// Passes a list of eight-string tuples to fetchInstallmentPlanPaymentNotice for the run
        /// date, then in finally hands that same list and the response to
        /// generateTableInTextInstallmentNotice. Afterwards it closes the batch record and emails
        /// the outcome through Mailsender. Exceptions are stored in the response and not rethrown.
        /// </summary>
        public BatchResponse executeInstallmentPlanPaymentNotice(SessionContext context, DateTime rundate)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger installmentPlanPaymentNoticeBatchLogger = new BatchLogger("InstallmentPlanPaymentNotice");
            installmentPlanPaymentNoticeBatchLogger.CommonProcess("Entering executeInstallmentPlanPaymentNotice().");

            CancellationTokenSource installmentPlanPaymentNoticeCancellationTokenSource = new CancellationTokenSource();
            CancellationToken installmentPlanPaymentNoticeCancellationToken = installmentPlanPaymentNoticeCancellationTokenSource.Token;
            Task installmentPlanPaymentNoticeTask = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, "IPN", installmentPlanPaymentNoticeCancellationToken, installmentPlanPaymentNoticeCancellationTokenSource), installmentPlanPaymentNoticeCancellationToken);
            // The eighth item is nested as Tuple<string>, the standard way a Tuple holds more than
            // seven values; the same list object is shared by the fetch call and the table
            // builder.
            List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> instPaymentEmailsTuple = new List<Tuple<string, string, string, string, string, string, string, Tuple<string>>>();
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, "IPN", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeInstallmentPlanPaymentNotice()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Rundate :" + StringUtil.DateTimeToString(rundate));
            try
            {
                installmentPlanPaymentNoticeBatchLogger.CommonProcess("Start - Installment Plan Payment Notice.");
                // Replaces the response created above with the service's; if the call throws, the
                // original response receives the failure flag and the exception.
                batchResponse = _iFleetCommandService.fetchInstallmentPlanPaymentNotice(context, rundate, instPaymentEmailsTuple);
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);
                }
                batchResponse.InsertException(ex, "executeInstallmentPlanPaymentNotice()");
            }
            finally
            {
                installmentPlanPaymentNoticeBatchLogger.CommonProcess(batchResponse.toString());
                installmentPlanPaymentNoticeBatchLogger.CommonProcess("End - Installment Plan Payment Notice  Batch process.");

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeInstallmentPlanPaymentNotice()");
                installmentPlanPaymentNoticeBatchLogger.CommonProcess("Exiting executeInstallmentPlanPaymentNotice().");
                // The table is built inside finally, so it is produced from whatever the list
                // holds after a failure as well as after success.
                var emailIDDict = instPaymentEmailsTuple;
                generateTableInTextInstallmentNotice(batchResponse, emailIDDict);
                if (installmentPlanPaymentNoticeBatchLogger != null) installmentPlanPaymentNoticeBatchLogger.DisplayLog();
                installmentPlanPaymentNoticeCancellationTokenSource.Cancel();
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "IPN", onlineBatchProcessDto.BatchId);
            string AssignedUser = "Installment Plan Payment Notice";
            // Mail is sent only after the record is closed and the log is written, so the attached
            // log file is complete.
            Mailsender(AssignedUser, installmentPlanPaymentNoticeBatchLogger, batchResponse, context);
            return batchResponse;
        }

        /// <summary>
        /// Copies an uploaded renewal-notice PDF into the shared renewal folder for
        /// ApplicationType, records the upload in the file upload audit table and emails the
        /// outcome. ApplicationType "IRP" selects the IRP batch code and log name, and any other
        /// value selects the intrastate ones. Failures, including a rejected file name, are stored
        /// in the response and not rethrown.
        /// </summary>
        public BatchResponse executeRenewalUploadFile(SessionContext context, int fromCustomerNbr,
            String FullfilePath, string filePath, string ApplicationType,
            bool reminder, string PDFFileName)
        {
            applogger.info("Entering executeRenewalUploadFile().");
            BatchResponse batchResponse = new BatchResponse();
            string destpath = string.Empty;
            BatchLogger batchLogger = null;
            string batchProcessCode = ApplicationType == "IRP" ? Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP : Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE;
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;
            Task task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, batchProcessCode, cancellationToken, cancellationTokenSource), cancellationToken);
            List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> uploadRenewEmailsTuple = new List<Tuple<string, string, string, string, string, string, string, Tuple<string>>>();
            // Initialised here so the catch and finally blocks always have a DTO to write details
            // to, even if batchProcessStartTask is never reached.
            OnlineBatchProcessDto onlineBatchProcessDto = new OnlineBatchProcessDto();
            try
            {
                // operationCode is the display name of the intrastate code when ApplicationType is
                // "CMV" and of the IRP code otherwise, followed by " Upload File"; when no
                // dictionary key matches, FirstOrDefault gives null and the text is only " Upload
                // File".
                String operationCode = Constants.BatchProcessCodeNameDictonary.Where(x => StringUtil.equalsIgnoreCase(x.Key, ApplicationType == "CMV" ? Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE : Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP)).Select(x => x.Value).FirstOrDefault() + " Upload File";
                batchLogger = new BatchLogger((ApplicationType == "IRP" ? "IRPRenewalNotice" : "IntrastateRenewalNotice") + "_UploadFile");
                batchLogger.CommonProcess("Entering executeRenewalUploadFile().");
                // Opens the batch-process record with the operation text "Upload File".
                onlineBatchProcessDto = batchProcessStartTask(context, batchProcessCode, "", "Upload File");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeRenewalUploadFile()");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Operation Code :" + operationCode);

                batchLogger.CommonProcess("Start - Renewal Upload File Batch process.");
                // Rejects an ApplicationType or PDFFileName that resolves outside the renewal
                // folder: the type folder must lie inside the configured root and the file must
                // lie inside the type folder. E.g. PDFFileName "..\\x.pdf" with type "IRP"
                // resolves to the root itself, fails the second check and raises an
                // ArgumentException that the catch records.
                string renewalFolder = irpSettings.RenewalNoticeFilePathToAppend + "\\" + ApplicationType;
                if (!IsPathInFolder(irpSettings.RenewalNoticeFilePathToAppend + "\\", renewalFolder)
                    || !IsPathInFolder(renewalFolder, renewalFolder + "\\" + PDFFileName))
                {
                    throw new ArgumentException("Invalid application type or file name for renewal upload file.");
                }
                // Creates the type folder on first use; File.Copy below needs the destination
                // folder to exist.
                if (!Directory.Exists(Constants.IrpSettings.RenewalNoticeFilePathToAppend + "\\" + ApplicationType))
                {
                    Directory.CreateDirectory(irpSettings.RenewalNoticeFilePathToAppend + "\\" + ApplicationType);
                }
                destpath = irpSettings.RenewalNoticeFilePathToAppend + "\\" + ApplicationType + "\\" + PDFFileName;

                string folderName = string.Empty;
                string batchProcessCodeDetailsForOutPut = ApplicationType == "IRP" ? "IRPRenewalNotice" : "IntrastateRenewalNotice";
                // The filePath argument is replaced by the batch output folder built from
                // UtilSettings.OutPutPath, the log name with "_UploadFile" and ApplicationType,
                // which is created if it is missing.
                filePath = UtilSettings.OutPutPath + batchProcessCodeDetailsForOutPut + "_UploadFile\\" + ApplicationType + "\\";
                if (!StringUtil.isBlank(filePath.Trim()))
                {
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                        batchResponse.Info.AppendLine("Folder is created for following folder: " + filePath);
                    }
                    folderName = Path.GetFileNameWithoutExtension(filePath);
                    batchResponse.Info.AppendLine("Uploaded file is stored in following batch process output folder: " + FullfilePath);
                    // File.Copy without overwrite throws when destpath already exists, so
                    // uploading the same PDF name twice fails the run and leaves the earlier file
                    // in place.
                    File.Copy(FullfilePath, destpath);
                    batchResponse.Info.AppendLine("Uploaded file is copied into shared folder");
                }
                else
                {
                    batchResponse.Info.AppendLine("File Path is empty for outout folder.");
                }
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "File Path :" + FullfilePath);
                batchLogger.CommonProcess("Start - Renewal Upload File Batch Process.");

                // Audit row for the upload with status "U"; FilePath holds the output folder, not
                // the copied PDF's destination.
                McsFileUploadDto mcsFileUploadDto = new McsFileUploadDto();
                mcsFileUploadDto.FilePath = filePath;
                mcsFileUploadDto.FileStatInd = "U";
                mcsFileUploadDto.LoadDt = System.DateTime.Today;
                // LoadId concatenates the user id, DateTime.Now.ToString() in the current culture
                // and the current millisecond, so its format depends on culture settings.
                mcsFileUploadDto.LoadId = (context as BaseSessionContext).UserId + System.DateTime.Now.ToString() + System.DateTime.Now.Millisecond.ToString();
                mcsFileUploadDto.LogFilePath = string.Empty;
                mcsFileUploadDto.CreateUserid = (context as BaseSessionContext).UserId;
                mcsFileUploadDto.CreateTs = System.DateTime.Now;
                mcsFileUploadDto.OfficeId = context.OfficeId;
                mcsFileUploadDto.WorkStationId = (context as BaseSessionContext).WorkstationId;
                _iAuditCommandService.insertMcsFileUploadDto(mcsFileUploadDto, context);
                batchLogger.CommonProcess("End - Renewal Upload File Batch Process.");
                // The flag is set only after the copy and the audit insert both succeeded.
                batchResponse.SuccessFlag = true;
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);
                }
                batchResponse.InsertException(ex, "executeRenewalUploadFile()");
            }
            finally
            {
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - Renewal Upload File Batch process.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeRenewalUploadFile()");
                batchLogger.CommonProcess("Exiting executeRenewalUploadFile().");
                if (batchLogger != null)
                {
                    batchLogger.DisplayLog();
                }
                cancellationTokenSource.Cancel();
            }
            // Runs after finally with the final flag; Mailsender then attaches the upload log and
            // reports the outcome.
            batchProcessEndTask(context, batchResponse.SuccessFlag, batchProcessCode, onlineBatchProcessDto.BatchId);
            string AssignedUser = "Renewal Batch Process";
            Mailsender(AssignedUser, batchLogger, batchResponse, context);
            applogger.info("Exiting from executeRenewalUploadFile().");
            return batchResponse;
        }

        /// <summary>
        /// Returns true when path, after full-path normalisation, starts with folder plus exactly
        /// one trailing separator, compared ordinally and ignoring case. Appending the separator
        /// stops a sibling such as "C:\\root2" from matching "C:\\root", and a path equal to the
        /// folder itself does not match. Relative inputs are resolved against the current directory
        /// by Path.GetFullPath.
        /// </summary>
        private static bool IsPathInFolder(string folder, string path)
        {
            string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(fullFolder, StringComparison.OrdinalIgnoreCase);
        }
    }
}
