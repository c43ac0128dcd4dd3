/*
 * Runs staff-triggered batch jobs: cleaning up carts before a run date, generating refund notices,
 * and loading plate inventory from a fixed-width text file. All three jobs follow one lifecycle.
 * They build a BatchResponse with the run parameters, open a process record through
 * batchProcessStartTask, and log each step with insertBatchProcessDetail. The work itself is
 * passed to an injected service, and any exception is turned into an error detail. In finally they
 * write the counts, call batchProcessEndTask with the final flag and BatchId, and mail the log.
 * The inventory job first stages the file through insertMcsInventoryBatch, which fills a list of
 * load ids; it then parses each line and matches it to the load id at the same position.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// The injected collaborators below are assigned only in the constructor and never
        /// reassigned, so one instance keeps the same dependencies for its whole life.
        /// </summary>
        private readonly OnlineBatchProcessDao _batchProcessDao;
        private readonly EntClientDao _entClientDao;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IEntClientCommandService _entClientCommandService;
        private readonly IRefundTransQueryService _refundTransQueryService;
        private readonly IInternetCashDrawerCommandService _internetCashDrawerCommandService;
        private readonly IPeopleSoftCommandService _peopleSoftCommandService;
        private readonly IMvRefundApCommandService _mvRefundApCommandService;
        private readonly IftaCrdetitRemove _IftaCrdetitRemove;
        private readonly CodeTableDao _CodeTableDao;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly IPermitBaselineCommandService _permitBaselineCommandService;
        private readonly IPermitDailyCommandService _permitDailyCommandService;
        private readonly IRenewalNoticeBatchCommandService _renewalNoticeBatchCommandService;
        private readonly IPayReceiptFinancialInterfaceCommandService _payReceiptFinancialInterfaceCommandService;
        private readonly IMAlertCommandService _mAlertCommandService;
        private readonly McsInventoryDao _McsInventoryDao;
        const long BUFFER_SIZE = 4096;
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly IAuditCommandService _AuditCommandService;
        private readonly IMcsInventoryCommandService _McsInventoryCommandService;
        private readonly IUtilSettings _iUtilSettings;
        private readonly IPrismCensusQueryService _PrismCensusQueryService;
        private readonly IWebPaymentCommandService _webPaymentCommandService;
        private readonly IMvUserRoleQueryService _MvUserRoleQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IEntOnlineBatchProcesssQueryService _entOnlineBatchProcesssQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly MvInvPayDao _MvInvPayDao;

        /// <summary>
        /// Each argument is stored as given in its matching readonly field. Nothing is validated
        /// here, so a null dependency shows up only when a method first uses it.
        /// </summary>
        public EntOnlineBatchProcesssCommandService(OnlineBatchProcessDao batchProcessDao,
            EntClientDao entClientDao,
            IEntClientQueryService iEntClientQueryService,
            IEntClientCommandService entClientCommandService,
            IRefundTransQueryService refundTransQueryService,
            IInternetCashDrawerCommandService internetCashDrawerCommandService,
            IPeopleSoftCommandService peopleSoftCommandService,
            IMvRefundApCommandService mvRefundApCommandService,
            IftaCrdetitRemove IftaCrdetitRemove,
            IPaymentCommandService paymentCommandService,
            IPermitBaselineCommandService permitBaselineCommandService,
            IPermitDailyCommandService permitDailyCommandService,
            IRenewalNoticeBatchCommandService renewalNoticeBatchCommandService,
            IPayReceiptFinancialInterfaceCommandService payReceiptFinancialInterfaceCommandService,
            IMAlertCommandService mAlertCommandService,
            CodeTableDao codeTableDao,
            McsInventoryDao mcsInventoryDao, EntGenerateReport entGenerateReport,
            ICodeTableQueryService codeTableQueryService,
            ICdLocationQueryService cdLocationQueryService,
            ICorrespondenceQueryService correspondenceQueryService,
           ICorrespondenceCommandService correspondenceCommandService,
           IAuditCommandService auditCommandService,
           IMcsInventoryCommandService mcsInventoryCommandService,
           IUtilSettings iUtilSettings,
           IPrismCensusQueryService prismCensusQueryService,
            IWebPaymentCommandService webPaymentCommandService,
            IMvRoleQueryService mvRoleQueryService,
            IMvUserRoleQueryService mvUserRoleQueryService,
            IMvUserQueryService mvUserQueryService,
            IPaymentQueryService paymentQueryService,
            IIRPCancelPaymentQueryService irpCancelPaymentQueryService,
            IEntOnlineBatchProcesssQueryService entOnlineBatchProcesssQueryService,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            EntInvoiceDao entInvoiceDao,
            IEntInvoiceQueryService entInvoiceQueryService,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            MvInvPayDao mvInvPayDao)
        {
            // No field is read during construction, so the order of these assignments has no
            // effect.
            _iUtilSettings = iUtilSettings;
            _PrismCensusQueryService = prismCensusQueryService;
            _McsInventoryCommandService = mcsInventoryCommandService;
            _AuditCommandService = auditCommandService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _batchProcessDao = batchProcessDao;
            _entClientDao = entClientDao;
            _entClientQueryService = iEntClientQueryService;
            _entClientCommandService = entClientCommandService;
            _refundTransQueryService = refundTransQueryService;
            _internetCashDrawerCommandService = internetCashDrawerCommandService;
            _peopleSoftCommandService = peopleSoftCommandService;
            _mvRefundApCommandService = mvRefundApCommandService;
            _IftaCrdetitRemove = IftaCrdetitRemove;
            _paymentCommandService = paymentCommandService;
            _permitBaselineCommandService = permitBaselineCommandService;
            _permitDailyCommandService = permitDailyCommandService;
            _renewalNoticeBatchCommandService = renewalNoticeBatchCommandService;
            _payReceiptFinancialInterfaceCommandService = payReceiptFinancialInterfaceCommandService;
            _mAlertCommandService = mAlertCommandService;
            _CodeTableDao = codeTableDao;
            _McsInventoryDao = mcsInventoryDao;
            _EntGenerateReport = entGenerateReport;
            _CodeTableQueryService = codeTableQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _webPaymentCommandService = webPaymentCommandService;
            _MvUserRoleQueryService = mvUserRoleQueryService;
            _MvUserQueryService = mvUserQueryService;
            _MvRoleQueryService = mvRoleQueryService;
            _paymentQueryService = paymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _entOnlineBatchProcesssQueryService = entOnlineBatchProcesssQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _EntInvoiceDao = entInvoiceDao;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _MvInvPayDao = mvInvPayDao;
        }
        /// <summary>
        /// Fills in the DTO passed in and returns that same instance, so callers may ignore the
        /// return value. LoadId concatenates the user id, the current time in its default string
        /// form and the current millisecond count. DateTime.Now is read twice, so the two parts can
        /// come from slightly different moments.
        /// </summary>
        protected Utility.Standard.Dto.Enterprise.McsFileUploadDto getMcsFileUploadDto(
            Utility.Standard.Dto.Enterprise.McsFileUploadDto mcsFileUploadDto, string path,
            SessionContext sessionContext)
        {
            // Keeps only the text after the last backslash, e.g. "C:\in\inv.txt" gives "inv.txt".
            // A path without backslashes is kept whole.
            mcsFileUploadDto.FileNm = path.Split('\\').Last();
            mcsFileUploadDto.FilePath = path;
            mcsFileUploadDto.FileStatInd = "U";
            mcsFileUploadDto.LoadDt = System.DateTime.Today;
            mcsFileUploadDto.LoadId = sessionContext.UserId + System.DateTime.Now + System.DateTime.Now.Millisecond;
            mcsFileUploadDto.LogFilePath = " ";
            mcsFileUploadDto.WorkStationId = sessionContext.WorkstationId;
            return mcsFileUploadDto;
        }
        /// <summary>
        /// Removes carts dated before runDate for one office, or for all offices, and returns a
        /// BatchResponse carrying the parameters, counts and info text. The process record and the
        /// mail are produced whether the cleanup succeeds or throws.
        /// </summary>
        public BatchResponse deleteAllCartsBeforeRunDate(DateTime runDate, string officeId, SessionContext context)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate()");
            BatchResponse batchResponse = new BatchResponse();
            // Starts as false so that any path that does not reach the end of the try block
            // reports failure.
            batchResponse.SuccessFlag = false;

            batchResponse.AddPara("RunDate", StringUtil.DateToString(runDate));
            // An officeId of "O", in any case and with surrounding spaces, is shown as "All". Any
            // other value is looked up, and if no location is found no OfficeId parameter is added
            // at all. A null officeId throws here, before the process record exists and outside
            // the try, so the exception reaches the caller.
            if (StringUtil.equalsIgnoreCase(officeId.Trim().ToUpper(), "O"))
            {
                batchResponse.AddPara("OfficeId", "All");
            }
            else
            {
                CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(officeId);
                if (cdLocationDto != null)
                {
                    batchResponse.AddPara("OfficeId", cdLocationDto.LocName);
                }
            }
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate()");
            var onlineBatchProcessesLogger = new BatchLogger("DeletedAllCarts");
            onlineBatchProcessesLogger.CommonProcess("Entering deleteAllCartsBeforeRunDate().");
            // The process record is opened before the try because finally needs processDto.BatchId
            // to close it.
            Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto processDto = batchProcessStartTask(Constants.EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT, "", "", context);
            insertBatchProcessDetail(processDto, "Entering deleteAllCartsBeforeRunDate()");

            try
            {
                int successRecords = 0;
                int totalRecords = 0;
                AppErrors appErrors = new AppErrors();
                // The payment service fills both counters and appErrors through ref. Individual
                // carts that fail are reported in appErrors rather than thrown, so the job is
                // still marked successful on the next line.
                _paymentCommandService.deleteAllCartsPreviousDate(runDate, officeId, ref successRecords, ref totalRecords, ref appErrors, context);
                batchResponse.SuccessFlag = true;
                batchResponse.SuccessRecords = successRecords;
                batchResponse.TotalRecords = totalRecords;

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("<Failure Record(s) Info>");
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("Error Information of those carts which are not cleaned up : ");
                    batchResponse.Info.AppendLine();
                    // Turns the HTML list into plain lines, e.g. "<li>A</li><li>B</li>" becomes
                    // "A\nB\n", so the failed carts appear one per line in the info text.
                    batchResponse.Info.AppendLine(Constants.AppUtil.extractString(appErrors).Replace("<li>", string.Empty).Replace("</li>", "\n"));
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("End of Error Information of those carts which are not cleaned up : ");
                    batchResponse.Info.AppendLine();
                    batchResponse.Info.AppendLine("</Failure Record(s) Info>");
                    batchResponse.Info.AppendLine();
                }
                insertBatchProcessDetail(processDto, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                // Cuts the message to its first 190 characters, so the stored detail is "Error :"
                // plus at most 190 characters. Substring(0, 190) is only reached when the message
                // is longer than that.
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(processDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(processDto, "Error :" + ex.Message);
                }
                batchResponse.SuccessFlag = false;
                onlineBatchProcessesLogger.CommonProcess("Exception in deleteAllCartsBeforeRunDate()");
                onlineBatchProcessesLogger.CommonProcess("Exception Message:" + ex.Message);
                onlineBatchProcessesLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate()" + ex.Message);

                batchResponse.InsertException(ex);

                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate():" + ex);
            }
            finally
            {
                // Runs on success and on failure. The failure count is derived rather than
                // tracked, e.g. 10 total and 7 successful gives 3. If the exception came before
                // the counters were copied, the values already held by batchResponse are written.
                insertBatchProcessDetail(processDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(processDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(processDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(processDto, "Exiting deleteAllCartsBeforeRunDate()");
                onlineBatchProcessesLogger.CommonProcess("Exiting deleteAllCartsBeforeRunDate().");
                batchResponse.Info.AppendLine("Exiting EntOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate()");
                onlineBatchProcessesLogger.CommonProcess(batchResponse.toString());
                onlineBatchProcessesLogger.CommonProcess("End - deleteAllCartsBeforeRunDate.");
                if (onlineBatchProcessesLogger != null)
                    onlineBatchProcessesLogger.DisplayLog();
                // Closes the process record with the final flag, which the catch block has set to
                // false if anything threw.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT, processDto.BatchId);
                string jobName = AppResources.lblassignedusers;
                // Mailing happens last, after the process record is closed. An exception thrown
                // here escapes the method, because the catch above covers only the try block.
                Mailsender(jobName, onlineBatchProcessesLogger, batchResponse, context);
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.deleteAllCartsBeforeRunDate()");
            return batchResponse;
        }

        /// <summary>
        /// Unpacks a single object argument so the cleanup can be started as a callback that takes
        /// one object. The expected shape is object[] { ArrayList { SessionContext, DateTime,
        /// string } }. Any other shape throws on the casts or the indexing, and the returned
        /// BatchResponse is discarded.
        /// </summary>
        public void deleteAllCartsBeforeRunDateAsync(object obj)
        {
            ArrayList array = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)array[0];
            DateTime runDate = (DateTime)array[1];
            string officeId = (string)array[2];
            BatchResponse batchResponse = deleteAllCartsBeforeRunDate(runDate, officeId, context);
        }

        /// <summary>
        /// Generates refund notices for runDate in the given operation mode and office, wrapped in
        /// the same start, detail, end and mail lifecycle as the other jobs.
        /// </summary>
        public BatchResponse executeRefundBatchProcess(DateTime runDate, string operationMode, string officeId, SessionContext sessionContext)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeRefundBatchProcess()");

            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("RunDate", StringUtil.DateToString(runDate));
            // The code table lookup only decides how the mode is shown: when no OPRMODE entry
            // exists, the raw operationMode string is used instead of its hyphenated description.
            Utility.Standard.Dto.Enterprise.CodeTableDto codeTableDto = _CodeTableDao.getCodeTableDtoByCode("OPRMODE", operationMode);
            batchResponse.AddPara("Operation Mode", codeTableDto == null ? operationMode : _CodeTableQueryService.getCodeTableDescWithHyphen("OPRMODE", operationMode, sessionContext.UserLanguagePref));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeRefundBatchProcess()");
            var refundBatchProcessLogger = new BatchLogger("ApprovedRefunds");

            refundBatchProcessLogger.CommonProcess("Entering executeRefundBatchProcess().");
            // The same description is fetched again for the breadcrumb passed to the start task,
            // independent of whether the lookup above found an entry.
            string operationModeBreadCrum = _CodeTableQueryService.getCodeTableDescWithHyphen("OPRMODE", operationMode, sessionContext.UserLanguagePref);

            Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto processDto = batchProcessStartTask(Constants.EntBatchProcessCode.REFUND_BATCH_PROCESS, "", operationModeBreadCrum, sessionContext);
            insertBatchProcessDetail(processDto, "Entering executeRefundBatchProcess()");

            try
            {
                int successRecords = 0;
                int totalRecords = 0;
                bool SuccessFlag;
                // Unlike the cart job, success here comes from the generator's return value, not
                // from reaching this line. The generator also receives batchResponse and the
                // logger, so it can append info and log lines of its own.
                SuccessFlag = _EntGenerateReport.generateRefundNoticeBatchProcess(runDate, ref successRecords, ref totalRecords, operationMode, batchResponse, officeId, refundBatchProcessLogger, sessionContext);
                batchResponse.SuccessFlag = SuccessFlag;
                batchResponse.SuccessRecords = successRecords;
                batchResponse.TotalRecords = totalRecords;
                // The summary is logged inside try, so after an exception the log has the
                // exception lines but not this summary.
                refundBatchProcessLogger.CommonProcess(batchResponse.toString());
                refundBatchProcessLogger.CommonProcess("End - executeRefundBatchProcess.");
                insertBatchProcessDetail(processDto, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                // Same truncation as the cart job: at most 190 characters of the message follow
                // "Error :".
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(processDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(processDto, "Error :" + ex.Message);
                }
                batchResponse.SuccessFlag = false;
                refundBatchProcessLogger.CommonProcess("Exception in executeRefundBatchProcess()");
                refundBatchProcessLogger.CommonProcess("Exception Message:" + ex.Message);
                refundBatchProcessLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeRefundBatchProcess()" + ex.Message);

                batchResponse.InsertException(ex);

                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeRefundBatchProcess():" + ex);
            }
            finally
            {
                insertBatchProcessDetail(processDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(processDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(processDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(processDto, "Exiting executeRefundBatchProcess()");
                refundBatchProcessLogger.CommonProcess("Exiting executeRefundBatchProcess().");
                if (refundBatchProcessLogger != null)
                    refundBatchProcessLogger.DisplayLog();
                // Closes the process record with the generator's flag, or with false if an
                // exception was caught.
                batchProcessEndTask(sessionContext, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.REFUND_BATCH_PROCESS, processDto.BatchId);
                string jobName = "Refund Batch Process";
                Mailsender(jobName, refundBatchProcessLogger, batchResponse, sessionContext);
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeRefundBatchProcess()");
            return batchResponse;
        }

        /// <summary>
        /// Loads plate inventory from the file named in the settings. The file is first staged
        /// through insertMcsInventoryBatch, which fills loadIdList, and an upload audit row is
        /// recorded. Each line is then validated and inserted as an inventory range tied to the
        /// load id at the same position. A line that fails validation marks its staged row
        /// VALIDATION_PROBLEM and processing continues. An exception marks the current staged row
        /// FAILURE and stops the loop.
        /// </summary>
        public BatchResponse InventoryBatch(string officeId, SessionContext sessionContext)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.InventoryBatch()");
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            // Holds one load id per staged line, in file order, and is indexed by status, the
            // count of lines handled so far.
            List<int> loadIdList = new List<int>();
            bool valid = true; int status = 0;
            batchResponse.AddPara("OfficeId", officeId);
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.InventoryBatch()");
            Utility.Standard.Dto.Enterprise.OnlineBatchProcessDto processDto = batchProcessStartTask(Constants.EntBatchProcessCode.INVENTORY_BATCH_PROCESS, "", "",
                sessionContext);
            insertBatchProcessDetail(processDto, "Entering InventoryBatch()");
            var batchLogger = new BatchLogger("InventoryBatch");

            // Created before the try and filled only when a path is configured.
            Utility.Standard.Dto.Enterprise.McsFileUploadDto McsFileUploadDto = new Utility.Standard.Dto.Enterprise.McsFileUploadDto();

            try
            {
                AppErrors errors = new AppErrors();

                // An empty setting skips staging and file reading. It adds an error message to the
                // local errors list, and execution still reaches SuccessFlag = true below.
                string path = Constants.IrpSettings.InventoryBatchFile;
                if (path != string.Empty)
                {
                    batchLogger.CommonProcess("Inserting inventory data from text file to MCS_INVENTORY_BATCH TABLE.");
                    // Staging must run before the parsing loop, because every loop step reads
                    // loadIdList[status].
                    insertMcsInventoryBatch(path, ref loadIdList, sessionContext);
                    batchLogger.CommonProcess("Inserting process completed.");
                    McsFileUploadDto.FilePath = path;
                    getMcsFileUploadDto(McsFileUploadDto, path, sessionContext);
                    // The audit row is inserted after staging succeeds. If staging throws, no
                    // audit row is written and the catch reports failure.
                    _AuditCommandService.insertMcsFileUploadDto(McsFileUploadDto, sessionContext);
                }

                batchLogger.CommonProcess("Entering InventoryBatchProcess().");

                if (path == string.Empty)
                {
                    errors.addAppError(new Utility.Standard.Util.AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH118), ""));
                }
                else
                {
                    StreamReader reader = null;
                    using (reader = new StreamReader(path))
                    {

                        string line = reader.ReadLine();

                        // The loop stops at the first blank or whitespace-only line, so any lines
                        // after a blank line are not processed.
                        while (StringUtil.isNotBlank(line) && line.Trim() != "")
                        {
                            Utility.Standard.Dto.Enterprise.McsInventoryDto mcsInventoryDto = new Utility.Standard.Dto.Enterprise.McsInventoryDto();

                            int LastLoadIdNo = 0; DateTime EndDate;
                            // Fixed layout: characters 0-9 hold the date, 16-23 and 24-31 hold two
                            // 8-character plate fields, 32-34 the plate type and 40-47 a flag
                            // area. A line shorter than 48 characters makes Substring throw, and
                            // the catch then ends the whole run.
                            EndDate = StringUtil.ConvertToDateTime(line.Substring(0, 10));
                            string EndLicensePlateNo = line.Substring(16, 8);
                            string StartLicensePlateNo = line.Substring(24, 8);
                            string Plate = line.Substring(32, 3);
                            string Blanks = line.Substring(40, 8);

                            LastLoadIdNo = Blanks.Count(a => a == 'N');
                            // An 'S' anywhere in the flag area selects the branch that accepts
                            // only "IRP" plates and reads a 5-digit number followed by a
                            // 2-character suffix in each plate field.
                            if (Blanks.Contains('S'))
                            {
                                valid = true;
                                if (Plate != "IRP")
                                {
                                    valid = false;
                                    batchLogger.CommonProcess(line);
                                    batchLogger.CommonProcess(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV16));
                                }
                                else
                                {
                                    // Compares the 2-character suffixes at 21-22 and 29-30, which
                                    // are positions 5-6 of each plate field. Both fields must
                                    // share the suffix to form a range.
                                    if (line.Substring(21, 2).Equals(line.Substring(29, 2)))
                                    {
                                        // Worked example: fields "00123AB " and "00150AB " give
                                        // 123 and 150 with suffix "AB". ProdCntlNbr becomes
                                        // "123AB" because the int conversion drops leading zeros.
                                        // Non-digit characters make Convert.ToInt32 throw
                                        // FormatException, which ends the run.
                                        int LongTot21 = Convert.ToInt32(line.Substring(24, 5)) - Convert.ToInt32(line.Substring(16, 5));
                                        int LongTot22 = Convert.ToInt32(line.Substring(16, 5));
                                        int LongTot23 = Convert.ToInt32(line.Substring(24, 5));
                                        mcsInventoryDto.ProdCntlNbr = LongTot22.ToString() + line.Substring(21, 2);
                                        mcsInventoryDto.ProdIssueDt = System.DateTime.Now;
                                        mcsInventoryDto.ProdStatusInd = "IST";
                                        mcsInventoryDto.ProdType = "P";
                                        mcsInventoryDto.StatusEffDt = EndDate.Date;
                                        mcsInventoryDto.UserIdInv = sessionContext.getUserId();
                                        mcsInventoryDto.PlateIssueLocInd = string.Empty;
                                        mcsInventoryDto.LastUpdTs = System.DateTime.Now;
                                        mcsInventoryDto.LastUpdUserid = sessionContext.getUserId();

                                        // The first plate field's number, the second's number and
                                        // the shared suffix go to the inventory service with the
                                        // load id for this line. This relies on loadIdList having
                                        // an entry at index status.
                                        _McsInventoryCommandService.insertMcsInventoryDtoForBatch(mcsInventoryDto, LongTot22, LongTot23, line.Substring(21, 2), ref batchLogger, loadIdList[status], sessionContext);
                                    }
                                    else
                                    {
                                        valid = false;
                                        batchLogger.CommonProcess(line);
                                        batchLogger.CommonProcess(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV12));
                                    }
                                }
                                // Only the staged row for this line is marked. The loop then moves
                                // on to the next line.
                                if (valid == false)
                                {
                                    batchLogger.CommonProcess("Changing status as validation problem in MCS_INVENTORY_BATCH.");
                                    updateStatusOfMcsInventoryBatch(loadIdList[status], InventoryBatchStatus.VALIDATION_PROBLEM, sessionContext);
                                    batchLogger.CommonProcess("Changing status process completed.");
                                }
                            }
                            else
                            {
                                // Without 'S', each plate field is read as a 7-digit number
                                // followed by a 1-character suffix, and "IRP" plates are rejected.
                                if (!Blanks.Contains('S'))
                                {
                                    valid = true;
                                    // Compares the last character of each plate field, at
                                    // positions 23 and 31. They must match for the line to be
                                    // accepted.
                                    if (line.Substring(23, 1).Equals(line.Substring(31, 1)))
                                    {
                                        // Worked example: fields "1234567X" and "1234599X" give
                                        // 1234567 and 1234599 with suffix "X", and ProdCntlNbr
                                        // "1234567X". The numbers are parsed before the plate type
                                        // check, so a non-numeric field throws even on a line that
                                        // would be rejected as "IRP".
                                        int LongTot24 = Convert.ToInt32(line.Substring(24, 7)) - Convert.ToInt32(line.Substring(16, 7));
                                        int LongTot25 = Convert.ToInt32(line.Substring(16, 7));
                                        int LongTot26 = Convert.ToInt32(line.Substring(24, 7));
                                        if (Plate == "IRP")
                                        {
                                            valid = false;
                                            batchLogger.CommonProcess(line);
                                            batchLogger.CommonProcess(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV16));
                                        }
                                        else
                                        {
                                            mcsInventoryDto.ProdCntlNbr = LongTot25.ToString() + line.Substring(23, 1);
                                            mcsInventoryDto.ProdIssueDt = System.DateTime.Now;
                                            mcsInventoryDto.ProdStatusInd = "IST";
                                            // A plate type of "CCD" is stored as product type "C",
                                            // and every other non-IRP type as "F".
                                            if (Plate == "CCD")
                                                mcsInventoryDto.ProdType = "C";
                                            else
                                                mcsInventoryDto.ProdType = "F";
                                            mcsInventoryDto.StatusEffDt = EndDate.Date;
                                            mcsInventoryDto.UserIdInv = sessionContext.getUserId();
                                            mcsInventoryDto.PlateIssueLocInd = string.Empty;
                                            mcsInventoryDto.LastUpdTs = System.DateTime.Now;
                                            mcsInventoryDto.LastUpdUserid = sessionContext.getUserId();

                                            _McsInventoryCommandService.insertMcsInventoryDtoForBatch(mcsInventoryDto, LongTot25, LongTot26, line.Substring(23, 1), ref batchLogger, loadIdList[status], sessionContext);
                                        }
                                    }
                                    else
                                    {
                                        valid = false;
                                        batchLogger.CommonProcess(line);
                                        batchLogger.CommonProcess(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV12));
                                    }
                                }
                                else
                                {
                                    valid = false;
                                    batchLogger.CommonProcess(line);
                                    batchLogger.CommonProcess(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV12));
                                }
                                if (valid == false)
                                {
                                    batchLogger.CommonProcess("Changing status as validation problem in MCS_INVENTORY_BATCH.");
                                    updateStatusOfMcsInventoryBatch(loadIdList[status], InventoryBatchStatus.VALIDATION_PROBLEM, sessionContext);
                                    batchLogger.CommonProcess("Changing status process completed.");
                                }
                            }
                            line = reader.ReadLine();
                            // Incremented for every line, valid or not, so that status keeps
                            // pointing at the load id of the next line in loadIdList.
                            status++;
                        }
                    }
                    reader.Close();

                }
                batchLogger.CommonProcess("Exiting insertMcsInventoryDto().insert():");

                // Reached even when some lines failed validation. Those failures show only in the
                // batch log and in the staged rows' statuses, not in SuccessFlag.
                batchResponse.SuccessFlag = true;
                insertBatchProcessDetail(processDto, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                batchLogger.CommonProcess("Changing status as failure in MCS_INVENTORY_BATCH.");
                // The bounds check avoids a second exception when the failure came from indexing
                // past the end of loadIdList, or happened before staging produced any ids.
                if (status < loadIdList.Count)
                    updateStatusOfMcsInventoryBatch(loadIdList[status], InventoryBatchStatus.FAILURE, sessionContext);
                batchLogger.CommonProcess("Changing status process completed.");
                // Same 190-character truncation of the message as in the other jobs.
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(processDto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(processDto, "Error :" + ex.Message);
                }
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in insertMcsInventoryDto()");
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.insertMcsInventoryDto()" + ex.Message);

                batchResponse.InsertException(ex);

                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.InventoryBatch():" + ex);
            }
            finally
            {
                insertBatchProcessDetail(processDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(processDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(processDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(processDto, "Exiting insertMcsInventoryDto()");
                batchLogger.CommonProcess("Exiting deleteAllCartsBeforeRunDate().");
                if (batchLogger != null)
                    batchLogger.DisplayLog();
                // Closes the process record for the inventory job with the final flag, after the
                // log has been displayed.
                batchProcessEndTask(sessionContext, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.INVENTORY_BATCH_PROCESS, processDto.BatchId);
                string jobName = "Inventory Batch Process";
                Mailsender(jobName, batchLogger, batchResponse, sessionContext);
            }

            return batchResponse;
        }
    }
}
