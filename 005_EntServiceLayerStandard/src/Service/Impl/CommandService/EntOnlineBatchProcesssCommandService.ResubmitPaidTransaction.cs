/*
 * Runs a batch that re-posts the paid transactions returned by executeResubmitPaidTransaction, one
 * record at a time, under a batch session built for a fixed user id. For each record it marks
 * session-activity rows for the supplement, calls CompletePostPayment unless the supplement is
 * held by an active session, and sorts the outcome into success or failure tuples with invoice and
 * payment amounts. A finally block turns those tuples into CSV files and a fixed-width text
 * summary, logs counts against the batch record, closes the batch and mails the log and CSVs. A
 * keep-alive task started before the loop runs until the CancellationTokenSource is cancelled at
 * the very end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using EntDataLayer.Standard;
using System.IO;
using System.Data;
using Utility.Standard.Vo.IRP;
using NPOI.HSSF.Util;
using System.Threading;
using NPOI.Util;
using StringUtil = Utility.Standard.Util.StringUtil;
using System.Net.Mail;
using GenDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// Returns a BatchResponse whose SuccessFlag is true only when the whole loop finishes; a
        /// record that fails to post lands in failedRecords and does not clear the flag. An
        /// exception inside the loop is caught and logged, so the report, counts, end task and mail
        /// still run with whatever records were gathered before it; only an exception from the mail
        /// step escapes the method.
        /// </summary>
        public virtual BatchResponse resubmitPaidTransactionBatchProcess(SessionContext context)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.ResubmitPaidTransactionBatchProcess()");
            BatchResponse batchResponse = new BatchResponse();
            // The batch session is a new object built from the caller's context with office, user
            // and location overridden. The caller's context is still what later stamps activity
            // rows and starts and ends the batch.
            SessionContext session = new SessionContext(context);
            session.OfficeId = Constants.UtilSettings.BatchOffceId;
            session.UserId = "BATCHRESUB";
            session.LocId = Constants.HeadQuartersLocation;
            // Role and user type are loaded for the batch user so the session carries RoleName,
            // RoleId and IsInternal like a logged-in user. Only the first role mapping is used,
            // and IsInternal is true when UserType equals "I" ignoring case.
            MvUserRoleDto mvUserRoleDto = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(session.UserId).FirstOrDefault();
            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(session.UserId);
            MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(StringUtil.ConvertToInt(mvUserRoleDto.RoleId));
            session.Role = mvRoleDto.RoleName;
            session.RoleId = mvUserRoleDto.RoleId;
            session.IsInternal = StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I");

            // Each tuple holds the supplement as re-read after posting, that record's errors, its
            // own context (with vehicle counts), the original invoice amount and the financial
            // payment amount. The two summary lists keep only the supplement and invoice amount
            // for the text report.
            List<Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>> successRecords = new List<Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>>();
            List<Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>> failedRecords = new List<Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>>();
            List<Tuple<SupplementDto, decimal>> successRecordSummary = new List<Tuple<SupplementDto, decimal>>();
            List<Tuple<SupplementDto, decimal>> failureRecordSummary = new List<Tuple<SupplementDto, decimal>>();

            batchResponse.SuccessRecords = 0;
            AppErrors error = new AppErrors();
            // Pass and fail rows go into separate DataSets loaded from the same schema.
            // GenerateCSVFileForResubmitPaidTransaction adds columns to the table it receives, and
            // adding a column name twice to one table throws, so each table must be used for one
            // file only.
            DataSet passRecords = new DataSet();
            DataSet failRecords = new DataSet();
            passRecords.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            failRecords.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DataTable passRecord = passRecords.Tables["BatchPayment"];
            DataTable failRecord = failRecords.Tables["BatchPayment"];
            BatchLogger batchLogger = new BatchLogger("ResubmitPaidTransaction");
            batchLogger.CommonProcess("Entering ResubmitPaidTransactionBatchProcess().");
            // The batch record created here supplies the BatchCode and BatchId that key every
            // detail log line, the session-activity rows claimed below and the final end task.
            OnlineBatchProcessDto batchdetails = batchProcessStartTask(context, Constants.EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION, "", string.Empty);
            insertBatchProcessDetail(batchdetails, "Entering ResubmitPaidTransactionBatchProcess()");
            CancellationTokenSource source = new CancellationTokenSource();
            CancellationToken task = source.Token;
            // The keep-alive work runs in parallel with the whole batch. It receives both the
            // token and its source and stops when source.Cancel() runs in the innermost finally.
            Task t = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION, task, source), task);

            try
            {
                batchLogger.CommonProcess("Start - ResubmitPaidTransactionBatchProcess()");
                // An empty list gives zero counts, no CSV files, summaries with headers only, and
                // still a successful batch.
                List<PostPaymentSearchDto> resubmitPaidTransaction = _paymentQueryService.executeResubmitPaidTransaction();
                foreach (PostPaymentSearchDto postPaymentSearchDto in resubmitPaidTransaction)
                {
                    // This read happens before posting and can return null; a null supplement
                    // skips the session-number copy and all activity claiming below.
                    SupplementDto supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(postPaymentSearchDto.InvoiceNbr);

                    List<String> checkCompletedTask = new List<string>();
                    AppErrors errs = new AppErrors();
                    bool isNewFlowTransSupp = false;

                    SessionContext sessionContext = new SessionContext(session);
                    // Each record gets its own context copy carrying that supplement's session
                    // number. CompletePostPayment also writes vehicle counts into this copy, and
                    // the CSV reads them back later. The session number is set only when
                    // getSupplemtDto returns a supplement.
                    if (supplementDto != null)
                    {
                        sessionContext.SessionNbr = supplementDto.SessionNbr;
                    }
                    bool isSupplementAvailable = false;
                    // Before claiming this record's supplement, the activity row linked to this
                    // batch id is released by moving status "A" to "D". That row is the one
                    // stamped with this BatchId when the previous record was claimed, so at most
                    // one claimed row stays open while the loop runs.
                    OnlineBatchProcessDto batchDetail = _entOnlineBatchProcesssQueryService.getbatchDetailByBatchID(batchdetails.BatchCode, batchdetails.BatchId);
                    if (batchDetail != null)
                    {
                        McsSessionActivityDto mcsSessionActivityDto1 = _mcsSessionActivityCommandService.getMcsSessionActivityDtoByBatchID(batchDetail.BatchId);
                        if (mcsSessionActivityDto1 != null)
                        {
                            if (mcsSessionActivityDto1.Status == "A")
                            {
                                mcsSessionActivityDto1.Status = "D";
                                // Audit fields come from the caller's context, not from the batch
                                // session.
                                mcsSessionActivityDto1.LastUpdUserid = context.UserId;
                                mcsSessionActivityDto1.LastUpdTs = DateTime.Now;
                                mcsSessionActivityDto1.WorkstationId = context.IPAddress;
                                mcsSessionActivityDto1.OfficeId = context.OfficeId;
                                _mcsSessionActivityCommandService.updateMcsSessionActivityDto(mcsSessionActivityDto1);
                            }
                        }
                    }
                    // Locking is checked only when the setting is on, the invoice's ProgramArea is
                    // "IRP" and the supplement has a positive session number. The flag becomes
                    // true only when that session's activity row exists with status "A" ignoring
                    // case; with the setting off it stays false and every record is posted.
                    if (Constants.isSupplementlockingAllowed)
                    {
                        EntInvoiceDto inv = _EntInvoiceQueryService.fetchInvDtls(postPaymentSearchDto.InvoiceNbr);
                        if (inv != null)
                        {
                            if (inv.ProgramArea == "IRP")
                            {
                                if (supplementDto != null && supplementDto.SessionNbr > 0)
                                {
                                    McsSessionActivityDto mcsSessionActivityDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(supplementDto.SessionNbr);
                                    if (mcsSessionActivityDto != null && StringUtil.equalsIgnoreCase(mcsSessionActivityDto.Status, "A"))
                                    {
                                        isSupplementAvailable = true;
                                    }
                                }
                            }
                        }

                    }

                    // When posting will go ahead, the supplement is claimed: an existing activity
                    // row is set to "A" and stamped with this batch id, or a new row is added for
                    // the supplement with the batch id.
                    if (!isSupplementAvailable)
                    {
                        if (supplementDto != null)
                        {
                            McsSessionActivityDto mcsSessionActivityDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(supplementDto.SessionNbr);
                            if (mcsSessionActivityDto != null)
                            {
                                mcsSessionActivityDto.Status = "A";
                                mcsSessionActivityDto.LastUpdUserid = context.UserId;
                                mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                                mcsSessionActivityDto.WorkstationId = context.IPAddress;
                                mcsSessionActivityDto.OfficeId = context.OfficeId;
                                mcsSessionActivityDto.BatchID = batchdetails.BatchId;
                                _mcsSessionActivityCommandService.updateMcsSessionActivityDto(mcsSessionActivityDto);
                            }
                            else
                            {
                                _mcsSessionActivityCommandService.addSessionActivityForSupplement(supplementDto, context, batchdetails.BatchId);
                            }
                        }
                    }
                    if (!isSupplementAvailable)
                    {
                        // Posting uses the per-record context, so counts written by
                        // CompletePostPayment belong to this record only. Any errors it returns
                        // are merged into errs, which decides success or failure below.
                        errs.addAppErrors(_paymentCommandService.CompletePostPayment(postPaymentSearchDto.AccountNo, postPaymentSearchDto.CartId, sessionContext, ref checkCompletedTask, ref isNewFlowTransSupp, true));
                    }
                    else
                    {
                        // A held supplement is not posted; the record is reported as failed with
                        // the GEN1244 message.
                        errs.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1244));
                    }

                    // The supplement is read again after posting so the CSV and summary show its
                    // state after CompletePostPayment ran.
                    SupplementDto supplementDto1 = _irpCancelPaymentQueryService.getSupplemtDto(postPaymentSearchDto.InvoiceNbr);
                    // No extracted errors means success. A successful record takes its payment
                    // amount from the supplement's FinancialTrans, and a failed one from the
                    // MvInvPay row found by invoice and cart. Both take the original invoice
                    // amount from the invoice matched by number and account. Any exception in
                    // these lookups ends the loop and leaves the rest of the records unprocessed.
                    if (Constants.AppUtil.extractErrors(errs) == null)
                    {
                        MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(supplementDto1.FinancialTrans);
                        EntInvoiceDto entInvoiceDto = _EntInvoiceDao.getEntInvoiceForCANandInvoiceNbr(postPaymentSearchDto.InvoiceNbr, postPaymentSearchDto.AccountNo);
                        successRecords.Add(new Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>(supplementDto1, errs, sessionContext, entInvoiceDto.OriginalInvoiceAmtUsd, mvFinPayDto.FinPayAmtUsd));
                        successRecordSummary.Add(new Tuple<SupplementDto, decimal>(supplementDto1, entInvoiceDto.OriginalInvoiceAmtUsd));
                    }
                    else
                    {
                        MvInvPayDto mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(postPaymentSearchDto.InvoiceNbr, postPaymentSearchDto.CartId);
                        MvFinPayDto mvFinPayDto = _paymentQueryService.getMvFinPayDto(StringUtil.ConvertToInt(mvInvPayDto.FinTransId));
                        EntInvoiceDto entInvoiceDto = _EntInvoiceDao.getEntInvoiceForCANandInvoiceNbr(postPaymentSearchDto.InvoiceNbr, postPaymentSearchDto.AccountNo);
                        failedRecords.Add(new Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>(supplementDto1, errs, sessionContext, entInvoiceDto.OriginalInvoiceAmtUsd, mvFinPayDto.FinPayAmtUsd));
                        failureRecordSummary.Add(new Tuple<SupplementDto, decimal>(supplementDto1, entInvoiceDto.OriginalInvoiceAmtUsd));
                    }
                }
                batchResponse.SuccessFlag = true;
                // TotalRecords counts only records that reached one of the two lists.
                batchResponse.SuccessRecords = successRecords.Count();
                batchResponse.TotalRecords = successRecords.Count() + failedRecords.Count();
                batchResponse.ErrorMessage.AppendLine(Constants.AppUtil.extractString(error));
                batchLogger.CommonProcess("End - EntOnlineBatchProcesssCommandService.ResubmitPaidTransactionBatchProcess()");
                insertBatchProcessDetail(batchdetails, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in OnlineBatchProcessSeviceImpl.ResubmitPaidTransactionBatchProcess():" + ex?.ToString());
                // Only the first 190 characters of the message go to the batch detail; a
                // 250-character message is stored as "Error :" followed by its first 190
                // characters. The full text still goes to both loggers.
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(batchdetails, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(batchdetails, "Error :" + ex.Message);
                }
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in ResubmitPaidTransactionBatchProcess()");
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
            }
            finally
            {
                // The finally runs after success or exception, so records gathered before a
                // failure are still written and mailed.
                string passResubmitCSVFilePath = string.Empty;
                string failResubmitCSVFilePath = string.Empty;


                // A CSV is written only for a non-empty list. The path stays empty otherwise, and
                // also when generation fails, so the attachment step skips it.
                if (successRecords.Count > 0)
                {
                    passResubmitCSVFilePath = GenerateCSVFileForResubmitPaidTransaction(passRecord, successRecords, batchLogger, true, session.UserId);
                }
                if (failedRecords.Count > 0)
                {
                    failResubmitCSVFilePath = GenerateCSVFileForResubmitPaidTransaction(failRecord, failedRecords, batchLogger, false, session.UserId);
                }

                // Summaries are built even for empty lists and then contain only the section
                // header and column header.
                string successSummaryReport = GetSupplementDetailsString(successRecordSummary, AppResources.hdrSuccessRecordsDetails);
                string failureSummaryReport = GetSupplementDetailsString(failureRecordSummary, AppResources.hdrFailedRecordsDetails);
                batchResponse.Info.AppendLine(successSummaryReport + failureSummaryReport);

                batchLogger.CommonProcess(batchResponse.toString());
                // After an exception, TotalRecords and SuccessRecords keep the values set before
                // the loop, while the failure line counts failedRecords directly.
                insertBatchProcessDetail(batchdetails, "Total number of records :" + Convert.ToString(batchResponse.TotalRecords));
                insertBatchProcessDetail(batchdetails, "Succesful Records :" + Convert.ToString(batchResponse.SuccessRecords));
                insertBatchProcessDetail(batchdetails, "Failure Record :" + Convert.ToString(failedRecords.Count));
                insertBatchProcessDetail(batchdetails, "Exiting ResubmitPaidTransactionBatchProcess()");
                if (logger != null)
                {
                    batchLogger.DisplayLog();
                }
                // The batch is closed before the mail is sent, so an exception thrown by
                // MailsenderMultipleAttachments escapes the finally block after the end task is
                // already recorded. source.Cancel() in the finally below still runs.
                try
                {
                    // The end task gets the caller's context and the final SuccessFlag, and it
                    // runs before the mail is attempted.
                    batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION, batchdetails.BatchId);


                    string AssignedUser = "Resubmit Paid Transaction";

                    // The batch log is always attached first, followed by the pass CSV and then
                    // the fail CSV when each was produced.
                    List<string> attachments = new List<string>();
                    attachments.Add(batchLogger.FinalPath);
                    if (StringUtil.isNotBlank(passResubmitCSVFilePath))
                    {
                        attachments.Add(passResubmitCSVFilePath);
                    }
                    if (StringUtil.isNotBlank(failResubmitCSVFilePath))
                    {
                        attachments.Add(failResubmitCSVFilePath);
                    }
                    MailsenderMultipleAttachments(AssignedUser, attachments, batchResponse);
                }
                finally
                {
                    // Cancelling here stops the keep-alive task whether or not the mail succeeded.
                    source.Cancel();
                }
            }
            // This line and the return are reached only when the mail step did not throw.
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.ResubmitPaidTransactionBatchProcess()");
            return batchResponse;
        }

        /// <summary>
        /// Adds the extra columns when it reads the first tuple, fills one row per tuple into the
        /// given table, and writes the table as a CSV with a timestamped name. The table is changed
        /// in place. Any exception is logged to both loggers, and an empty path is returned so the
        /// caller attaches nothing.
        /// </summary>
        private string GenerateCSVFileForResubmitPaidTransaction(DataTable dt, List<Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal>> resultTupList, BatchLogger batchLogger, bool isPassRecord, string userId)
        {
            logger.info("Entering into EntOnlineBatchProcesssCommandService.GenerateCSVFileForResubmitPaidTransaction()");
            string csvPath = string.Empty;
            try
            {
                List<DataTable> reportData = new List<DataTable>();
                // These two flags make the column additions happen once per call, no matter how
                // many tuples there are.
                var hasAppError = false;
                bool vehicleCounted = false;
                string lblReason = AppResources.hdrReason;
                string lblCounts = AppResources.hdrTotalVehicleCount;
                string lblVehicleSuccessCount = AppResources.hdrVehicleSuccessCount;
                string lblVehicleFailureCount = AppResources.hdrVehicleFailureCount;
                string lblRPCPaymentAmount = AppResources.hdrRPCPaymentAmount;
                string lblPaymentDate = AppResources.lblPaymentDate;
                string lblInvoiceDate = AppResources.lblInvoiceDate;

                foreach (Tuple<SupplementDto, AppErrors, SessionContext, decimal, decimal> tuple in resultTupList)
                {
                    SupplementDto supplementDto = tuple.Item1;
                    AppErrors errors = tuple.Item2;
                    SessionContext sessionContext = tuple.Item3;
                    decimal invoiceAmount = tuple.Item4;
                    decimal paymentAmount = tuple.Item5;

                    // The first tuple adds the total and success vehicle-count columns, plus a
                    // failure-count column for the fail file only, then the invoice date, payment
                    // date and payment amount columns. From then on vehicleCounted is true, so the
                    // value blocks below fill these columns for every row.
                    if (!vehicleCounted)
                    {
                        dt.Columns.Add(lblCounts);
                        dt.Columns.Add(lblVehicleSuccessCount);
                        if (!isPassRecord)
                        {
                            dt.Columns.Add(lblVehicleFailureCount);
                        }
                    }
                    if (!vehicleCounted)
                    {
                        vehicleCounted = true;
                        dt.Columns.Add(lblInvoiceDate);
                        dt.Columns.Add(lblPaymentDate);
                        dt.Columns.Add(lblRPCPaymentAmount);
                    }
                    // The Reason column is added when the first tuple with errors appears. Every
                    // failed tuple has errors, so the fail file gets it on its first row. Pass
                    // tuples were chosen for having none, so the pass file has no Reason column.
                    if (Constants.AppUtil.extractErrors(errors) != null && !hasAppError)
                    {
                        hasAppError = true;
                        dt.Columns.Add(lblReason);
                    }
                    DataRow csvRow = dt.NewRow();
                    string finalErr = string.Empty;
                    // Column names here come from AppResources and must exist in the schema's
                    // BatchPayment table; a missing name throws and sends the method to its catch.
                    // Numbers are zero-padded: fleet "7" becomes "007", month "3" becomes "03".
                    csvRow[AppResources.lblAccountNo] = supplementDto.AccountNbr;
                    csvRow[AppResources.lblFleetNo] = StringUtil.ConvertToInt(supplementDto.FltNbr).ToString("000");
                    csvRow[AppResources.hdrFleetExpYr] = supplementDto.FltExpCcYy;
                    csvRow[AppResources.hdrTxtFleetExpMM] = StringUtil.ConvertToInt(supplementDto.FltExpMm).ToString("00");
                    csvRow[AppResources.lblSupplementNo] = StringUtil.ConvertToInt(supplementDto.SuppNbr).ToString("000");
                    // The status text is the English description from the "SUPPSTS" code table.
                    csvRow[AppResources.lblSupplementStatus] = _CodeTableQueryService.getCodeTableDesc("SUPPSTS", supplementDto.SuppStateInd, Constants.LanguagePreferences.ENGLISH);
                    csvRow[AppResources.lblInvoiceNo] = supplementDto.InvoiceNbrInd;

                    if (vehicleCounted)
                    {
                        csvRow[lblCounts] = sessionContext.VehRequestedForCredAssign.ToString();
                        csvRow[lblVehicleSuccessCount] = sessionContext.VehWithCredAssignSuccessfull.ToString();
                        if (!isPassRecord)
                        {
                            // Failure count is requested minus successful; 10 requested and 7
                            // successful gives "3".
                            csvRow[lblVehicleFailureCount] = (sessionContext.VehRequestedForCredAssign - sessionContext.VehWithCredAssignSuccessfull).ToString();
                        }
                    }
                    if (vehicleCounted | isPassRecord)
                    {
                        csvRow[lblInvoiceDate] = StringUtil.DateToString(supplementDto.InvoiceD);
                        csvRow[lblPaymentDate] = StringUtil.DateToString(supplementDto.PaymentD);
                        // Only the payment amount (Item5) is written to the CSV; the invoice
                        // amount in Item4 is not used in this method.
                        csvRow[lblRPCPaymentAmount] = paymentAmount.ToString();
                    }
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        // Each message is split on the "[E]", "[I]", "[W]" and "[O]" markers, and
                        // the text after the first marker is kept, trimmed. "[E] Card declined"
                        // becomes "Card declined", and a message with no marker is kept whole.
                        // Messages are joined with "; ", but while finalErr is still blank the
                        // next one is added without a separator.
                        for (int temp = 0; temp < errors.IrpError.Length; temp++)
                        {
                            string[] splitErrors = errors.IrpError[temp].getMessage().Split(new string[] { "[E]", "[I]", "[W]", "[O]" }, StringSplitOptions.None);
                            string Err = StringUtil.trimToNull(splitErrors[0]);
                            if (splitErrors.Length > 1)
                            {
                                Err = StringUtil.trimToNull(splitErrors[1]);
                            }
                            if (StringUtil.isEmptyTrim(finalErr))
                            {
                                finalErr += Err;
                            }
                            else
                            {
                                finalErr = finalErr + "; " + Err;
                            }
                        }
                        csvRow[lblReason] = finalErr;
                    }
                    dt.Rows.Add(csvRow);
                }
                reportData.Add(dt);
                // The timestamp runs down to milliseconds
                // (month.day.year.hour.minute.second.millisecond), which keeps files from repeated
                // runs apart.
                string dtTime = DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                string folderPath = Constants.ReportFolderPath.Enterprise.ResubmitPaidTransactionReportPath;
                string isSuccessRecord = isPassRecord ? AppResources.lblResubmitSuccessRecords + "_" : AppResources.lblResubmitFailRecords + "_";
                string fileName = string.Empty;
                // The folder path is joined to the prefix with no separator, so the configured
                // path must end with one.
                fileName = folderPath + isSuccessRecord + dtTime;
                csvPath = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.CSV, userId);
                // The folder is created when missing, before the file is written.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                _EntGenerateReport.generateCSVFile(reportData, csvPath);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.GenerateCSVFileForResubmitPaidTransaction(): ", ex);
                batchLogger.CommonProcess("Exception Message(EntOnlineBatchProcesssCommandService.GenerateCSVFileForResubmitPaidTransaction()):" + ex.Message);
                // An empty path on failure tells the caller to attach nothing.
                csvPath = string.Empty;
            }
            logger.info("Existing from EntOnlineBatchProcesssCommandService.GenerateCSVFileForResubmitPaidTransaction()");
            return csvPath;
        }

        /// <summary>
        /// Builds a text block for the mail: a section header between dash runs, a column header
        /// line, a dash line, and one fixed-width line per tuple. Each field goes through
        /// StringUtil.leftPad with the width shown, and spacer fields fill the gaps between
        /// columns. An empty list yields only the header parts.
        /// </summary>
        private string GetSupplementDetailsString(List<Tuple<SupplementDto, decimal>> resultTupList, string sectionHeader)
        {
            string summary = string.Empty;
            string txtHeader = string.Empty;
            string dashes = "------------------------------------------------------------------------------------------------------------------\r\n";
            string trailingDash = "----------------------------------------";


            txtHeader = StringUtil.leftPad(AppResources.lblAccountNo, 10)
                + StringUtil.leftPad("", 2)
                + StringUtil.leftPad(AppResources.lblFleetNo, 10)
                + StringUtil.leftPad("", 11)
                + StringUtil.leftPad(AppResources.hdrFleetExpYr, 4)
                + StringUtil.leftPad("", 6)
                + StringUtil.leftPad(AppResources.hdrTxtFleetExpMM, 8)
                + StringUtil.leftPad("", 5)
                + StringUtil.leftPad(AppResources.lblSupplementNo, 4)
                + StringUtil.leftPad("", 5)
                + StringUtil.leftPad(AppResources.lblInvoiceAmt, 10)
                + StringUtil.leftPad("", 5)
                + StringUtil.leftPad(AppResources.lblSupplementStatus, 4)
                + StringUtil.leftPad("", 5)
                + "\r\n"
                + dashes;

            foreach (Tuple<SupplementDto, decimal> tuple in resultTupList)
            {
                SupplementDto supplementDto = tuple.Item1;

                // The amount column shows the original invoice amount (Item2) formatted by
                // amtToString. The status column shows the English "SUPPSTS" description, the same
                // text the CSV uses.
                summary +=
                    StringUtil.leftPad(supplementDto.AccountNbr.ToString(), 10)
                    + StringUtil.leftPad("", 2)
                    + StringUtil.leftPad(StringUtil.ConvertToInt(supplementDto.FltNbr).ToString("000"), 10)
                    + StringUtil.leftPad("", 20)
                    + StringUtil.leftPad(supplementDto.FltExpCcYy.ToString(), 4)
                    + StringUtil.leftPad("", 10)
                    + StringUtil.leftPad(StringUtil.ConvertToInt(supplementDto.FltExpMm).ToString("00"), 8)
                    + StringUtil.leftPad("", 14)
                    + StringUtil.leftPad(StringUtil.ConvertToInt(supplementDto.SuppNbr).ToString("000"), 4)
                    + StringUtil.leftPad("", 5)
                    + StringUtil.leftPad(StringUtil.amtToString(tuple.Item2, true), 10)
                    + StringUtil.leftPad("", 5)
                    + StringUtil.leftPad(_CodeTableQueryService.getCodeTableDesc("SUPPSTS", supplementDto.SuppStateInd, Constants.LanguagePreferences.ENGLISH), 5)
                    + "\r\n";
            }
            // The block starts with a line break, so the success and failure sections begin on new
            // lines when the caller joins them.
            return "\r\n" + trailingDash + sectionHeader + trailingDash + "\r\n" + txtHeader + summary;
        }

        /// <summary>
        /// Sends the batch notification through the correspondence service using the shared session
        /// context from UtilSettings. When that context has no UserId, BatchLastUpdUserId is filled
        /// in before sending. Any exception is logged and rethrown to the caller.
        /// </summary>
        private void MailsenderMultipleAttachments(string AssignedUser, List<string> attachments, BatchResponse batchResponse)
        {
            try
            {
                SessionContext sessionContext = Constants.UtilSettings.SessionContext;
                if (sessionContext.UserId == null)
                {
                    sessionContext.UserId = Constants.UtilSettings.BatchLastUpdUserId;
                }
                EmailVo email = new EmailVo();
                email.Subject = AppResources.lblcartCleanBatch;
                email.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                email.AssignedUser = AssignedUser;
                // The EmailVo fields carry batch data: Assignment gets the response's Paras,
                // PermitCategory and PermitType get upper-cased success or failure words, and
                // AssignedWorkGroup gets today's date as a string.
                email.Assignment = batchResponse.Paras;
                email.PermitCategory = batchResponse.SuccessFlag ? AppResources.lblsuccessfull.ToUpper() : AppResources.lblfailed.ToUpper();
                email.PermitType = batchResponse.SuccessFlag ? AppResources.lblsuccess.ToUpper() + "!" : AppResources.lblfailed.ToUpper() + "!";
                email.AssignedWorkGroup = StringUtil.DateToString(DateTime.Now.Date);
                string corrType = Constants.NotificationType.BATCH_NOTIFICATION;
                string allAppCd = "ENT";
                string mailStatus = string.Empty;
                // The mail goes out under the "ENT" application code with the BATCH_NOTIFICATION
                // correspondence type and the "Email" channel, and carries the collected
                // attachments.
                mailStatus = _CorrespondenceCommandService.sendEmailForAllApp(sessionContext, allAppCd, attachments, email, "", corrType, "Email", null).ToString();
            }
            catch (Exception ex)
            {
                // The rethrow reaches the caller's inner try/finally, where the keep-alive is
                // cancelled before the exception leaves the batch method.
                logger.info("Error While Sending mail-" + ex);
                throw;
            }
        }
    }
}
