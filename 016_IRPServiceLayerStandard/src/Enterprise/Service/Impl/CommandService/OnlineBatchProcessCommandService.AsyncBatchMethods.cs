/*
 * Unpacks positional arguments for background batch jobs and runs the matching batch process. It
 * also holds several runners that wrap a process in tracking records, a batch log and, for most of
 * them, an email summary. Each ...Async method expects obj to be an object array whose first
 * element is an ArrayList of arguments in a fixed order. It casts each slot to its exact type,
 * calls a synchronous runner and drops the returned BatchResponse. The runners share one sequence:
 * batchProcessStartTask opens a tracking record under a process code, insertBatchProcessDetail
 * appends steps and errors to it, the finally block writes counts and shows the BatchLogger, and
 * batchProcessEndTask closes the record with the success flag.
 */
#region "LibraryImports"

using System;
using System.Collections;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Vo;
using IRPUICOutbound.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;


#endregion

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    /// <summary>
    /// Summary description for OnlineBatchProcessSevice
    /// </summary>
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {
        #region Multi-threading Batch Methods

        /// <summary>
        /// Execute batch upload renewal notice backup file process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] -Installation Id
        /// [2] -File Path
        /// [3] -File Name
        /// [4] - Module
        /// [5] - Batch and On-demand Flag </param>
        public void executeRenewalUploadFileAsync(object obj)
        {
            // Unwrapping needs obj to be an object[] whose slot 0 is an ArrayList; any other shape
            // throws InvalidCastException on the calling thread before any batch record is opened,
            // and nothing here catches it.
            ArrayList _list = (ArrayList)((object[])obj)[0];

            // Each slot is unboxed with a direct cast, so it must hold exactly the listed type;
            // for example a boxed int in the bool slot 5 throws instead of converting.
            SessionContext context = (SessionContext)_list[0];
            int instId = (int)_list[1];
            string FilePath = (string)_list[2];
            string Module = (string)_list[4];
            bool IsOnDemand = (bool)_list[5];
            // Only the exact string "IRP" selects the IRP renewal code; any other module value,
            // including null or a different letter case, falls through to the intrastate code.
            string status = Module == "IRP" ? Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP : Constants.IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE;

            // The name joins the chosen code, fixed text that ends in a space, and the local time
            // in the pattern yyyy.MM.dd HH.mm.ss with dots instead of colons; it has one-second
            // precision, so two runs for the same code in the same second build the same name.
            string status_FileName = status + "_Renewal_Upload_File_ " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".pdf";
            // The full path is FilePath concatenated directly with the built name, so FilePath
            // must already end in a directory separator; the folder and the bare name are also
            // passed on separately.
            BatchResponse _tempBuffer = executeRenewalUploadFile(context, instId, FilePath + status_FileName, FilePath, Module, IsOnDemand, status_FileName);
        }

        /// <summary>
        /// Execute Generate file for sales tax benefit update batch process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - From date
        /// [2] - To date </param>
        public void GeneratetaxfileforSalestaxAsync(object obj)
        {
            // Same unwrapping rule as the other wrappers: an object[] whose first element is the
            // ArrayList of arguments.
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Both dates must be boxed DateTime values; note that the runner takes the two dates
            // before the context, unlike the slot order.
            DateTime fromDate = (DateTime)_list[1];
            DateTime todate = (DateTime)_list[2];

            // The response is only kept in a local and then dropped; any reporting of the outcome
            // has to happen inside the runner.
            BatchResponse _tempBuffer = GeneratetaxfileforSalestax(fromDate, todate, context);
        }


        /// <summary>
        /// Execute insert staledated supp for once in LIFE batch process
        /// </summary>
       /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - runDate </param>
        public void insertStaledatedSuppAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Slot 1 must be a boxed DateTime; it is passed first, with the context second.
            DateTime runDate = (DateTime)_list[1];

            BatchResponse _tempBuffer = insertStaledatedSupp(runDate, context);
        }


        /// <summary>
        /// Execute batch Renewal notice process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - installation
        /// [2] - jurisdiction id
        /// [3] - start range
        /// [4] - end range
        /// [5] - months
        /// [6] - Print Audit
        /// [7] - Print Batchrec</param>
        public void executeRenewalNoticeAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            int installation = (int)_list[1];
            int jurisdictionId = (int)_list[2];          
            // Both range bounds are unboxed as short, so the caller must box short values; a boxed
            // int here throws even when the number fits in a short.
            short _renewStartRange = (short)_list[3];
            short _renewEndRange = (short)_list[4];
            // Slot 5 is read as an int and passed as the reminder-days argument of the runner.
            int renewRemindDays = (int)_list[5];
            // Slots 6 and 7 must be boxed bool values; they are passed on unchanged as the audit
            // and batch record print switches.
            bool printAudit = (bool)_list[6];
            bool printBatchrec = (bool)_list[7];

            BatchResponse _tempBuffer = executeRenewalNotice(context, installation, jurisdictionId, _renewStartRange, _renewEndRange, renewRemindDays, printAudit, printBatchrec);
        }


        /// <summary>
        /// Execute Installment plan payment Noice Printing Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - run date </param>
        public void executeInstallmentPlanNoticeAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Slot 1 is the only argument besides the context and must be a boxed DateTime.
            DateTime rundate = (DateTime)_list[1];

            BatchResponse _tempBuffer = executeInstallmentPlanPaymentNotice(context, rundate);
        }
		/// <summary>
        /// Execute Tear Suspension
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - run date 
        /// [2] - WebEntType
        /// [3] - UploadFileId
        /// [4] - PrinterName</param>
        public void executeTearSuspAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime runDate = (DateTime)_list[1];
            // WebEntType is cast, so slot 2 must be a string or null.
            string WebEntType = (string)_list[2];
            // Slots 3 and 4 use ToString instead of a cast, so any non-null value is accepted
            // there, for example an int file id, while a null entry throws NullReferenceException.
            string UploadFileId = _list[3].ToString();
			string PrinterName = _list[4].ToString();

            BatchResponse _tempBuffer = executeTearSuspension(context, runDate, WebEntType, UploadFileId, PrinterName);
        }

        /// <summary>
        /// Execute County Monthly Dist Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - InstallationId
        /// [2] - StateProvinceId
        /// [3] - FTParishOnly
        /// [4] - PrintReport
        /// [5] - EmailReport
        /// </param>
        public void executeCountyMonthlyDistAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // InstallationId also goes through ToString, so a boxed int is turned into its digit
            // string before being passed on; null throws.
            string InstallationId = _list[1].ToString();
            // StateProvinceId is unboxed as short, so the caller must box a short.
            short StateProvinceId = (short)_list[2];
            // The three switches are unboxed as decimal, not bool, so each slot must hold a boxed
            // decimal; a boxed int or bool throws at the cast.
            decimal FTParishOnly = (decimal)_list[3];
            decimal PrintReport = (decimal)_list[4];
            decimal EmailReport = (decimal)_list[5];

            BatchResponse _tempBuffer = executeCountyMonthlyDist(context, InstallationId, StateProvinceId, FTParishOnly, PrintReport, EmailReport);
        }

        /// <summary>
        /// Execute execute County Appraiser Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - Fromdate
        /// [2] - ToDate
        /// </param>
        public void executeCountyAppraiserAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime fromdate = (DateTime)_list[1];
            DateTime toDate = (DateTime)_list[2];

            // The context is passed first, then the from and to dates as read from slots 1 and 2.
            BatchResponse _tempBuffer = executeCountyAppraiser(context, fromdate, toDate);
        }

        /// <summary>
        /// Execute Sales Tax Distribution Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - Fromdate
        /// [2] - ToDate
        /// </param>
        public void executeSalesTaxDistributionAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime fromdate = (DateTime)_list[1];
            DateTime toDate = (DateTime)_list[2];
        }

        /// <summary>
        /// Initializing IFTA Mileage Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - Year </param>
        public void executeInitializeIFTAMleageAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)_list[0];
            // The reporting year must be boxed as short; it is passed straight to
            // executeIFTAMileageBatch, defined below in this class.
            short Year = (short)_list[1];
            BatchResponse _tmpBufferChild = executeIFTAMileageBatch(context, Year);
        }

        /// <summary>
        /// Initializing Clearing House
        /// </summary>
        /// <param name="obj">
        /// 0] - Session Context
        /// 1] - startYear
        /// 2] - endYear
        /// 3] - UCSCFileFlag
        /// 4] - stLimitYear
        /// 5] - endLimitYear 
        /// 6] - loginUserId</param>
        public void executeInitializeClearingHouseAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // The start and end years in slots 1 and 2 are strings, while the limit years in slots
            // 4 and 5 are ints; swapping one kind for the other throws at the cast.
            string startYear = (string)_list[1];
            string endYear = (string)_list[2];
            string UCSCFileFlag = (string)_list[3];
            int stLimitYear = (int)_list[4];
            int endLimitYear = (int)_list[5];
            // Slot 6 carries the login user id as a string, passed last to the clearing house
            // runner.
            string loginUserId = (string)_list[6];

            BatchResponse _tmpBufferChild = executeClearingHouseBatch(context, startYear, endYear, UCSCFileFlag, stLimitYear, endLimitYear, loginUserId);
        }

        /// <summary>
        /// Execute execute Second Half Payment Notice Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - Start range
        /// [2] - End range
        /// </param>
        public void executeSecondHalfPaymentNoticeAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Both range bounds are unboxed as short, as in the renewal notice wrapper.
            short startRange = (short)_list[1];
            short endRange = (short)_list[2];

            BatchResponse _tmpBufferChild = executeSecondHalfPaymentNotice(context, startRange, endRange);
        }

        /// <summary>
        /// Execute Dump carrier and Vehicle details in to temp table
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - File Path
        /// [2] - Email attachment Flag</param>
        public void executeDumpCarrierNVehicleFileDetailsAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Slot 1 is the file path and slot 2 the email-attachment switch, both passed
            // unchanged.
            string filePath = (string)_list[1];
            bool isEmailAttachment = (bool)_list[2];

            BatchResponse _tmpBufferChild = executeDumpCarrierNVehicleFileDetails(context, filePath, isEmailAttachment);
        }

        /// <summary>
        /// Execute Dump Census File details in to temp table
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - File Path
        /// [2] - Email attachment Flag</param>
        public void executeDumpCensusFileDetailsAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Same slot layout as the carrier and vehicle wrapper above: path string, then bool
            // switch.
            string filePath = (string)_list[1];
            bool isEmailAttachment = (bool)_list[2];

            BatchResponse _tmpBufferChild = executeDumpCensusFileDetails(context, filePath, isEmailAttachment);
        }

        /// <summary>
        /// Execute TransmittalBatch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - From date
        /// [2] - To date
        /// [3] - File Id
        /// [4] - loginUserId</param>
        public void executeTransmittalBatchProcessAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime fromDate = (DateTime)_list[1];
            DateTime todate = (DateTime)_list[2];
            // FileId is unboxed as int, so a boxed long or short in slot 3 throws.
            int FileId = (int)_list[3];
            string loginUserId = (string)_list[4];

            BatchResponse _tmpBufferChild = executeTransmittalBatchProcess(context, fromDate, todate, FileId, loginUserId);
        }

        /// <summary>
        /// Execute RMS Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - Transaction Date
        /// [1] - SessionContext</param>
        public void executeRMSAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];


            // Unlike the other wrappers, this list puts the transaction date in slot 0 and the
            // context in slot 1.
            DateTime transactionDate = (DateTime)_list[0];
            SessionContext context = (SessionContext)_list[1];
            
            BatchResponse _tempBuffer = executeRMSBatchProcess(transactionDate, context);
        }

        /// <summary>
        /// Execute POLK Batch Process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - From Date
        /// [2] - To Date</param>
        public void executePOLKBatchProcessAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Slots 1 and 2 are the from and to dates; the runner takes the context first.
            DateTime fromdate = (DateTime)_list[1];
            DateTime todate = (DateTime)_list[2];

            BatchResponse _tempBuffer = executePOLKBatchProcess(context, fromdate, todate);
        }

        /// <summary>
        /// Execute Destiny Batch Process
        /// </summary>
        /// <param name="obj">        
        /// [0] - SessionContext
        /// [1] - From Date
        /// [2] - To Date</param> 
        public void executeDestinyBatchProcessAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Same layout as the POLK wrapper: context, from date, to date.
            DateTime fromdate = (DateTime)_list[1];
            DateTime todate = (DateTime)_list[2];

            BatchResponse _tempBuffer = executeDestinyBatchProcess(context, fromdate, todate);
        }

        /// <summary>
        /// Execute Remanufacturedplates Batch Process
        /// </summary>
        /// <param name="obj">
        ///[0] - SessionContext
        /// [1] - Fromdate  
        /// [2] - Todate</param>
        public void executeRemanufacturedplatesBatchProcessAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Slot 1 is the lower and slot 2 the upper transaction date of the range.
            DateTime transactionDateF = (DateTime)_list[1];
            DateTime transactionDateT = (DateTime)_list[2];

            BatchResponse _tempBuffer = executeRemanufacturedplatesBatchProcess(context, transactionDateF, transactionDateT);
        }
        
        /// <summary>
        /// Execute Batch Mailing Batch Process
        /// </summary>
        /// <param name="obj">
        ///[0] - SessionContext
        /// [1] - run date
        /// [2] - operation mode
        /// </param>
        public void executeBatchMailingAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime runDate = (DateTime)_list[1];
            // The raw operation mode string is passed on; executeBatchMailingBatchProcess maps it
            // to a description for its log.
            string operationMode = (string)_list[2];

            BatchResponse _tempBuffer = executeBatchMailingBatchProcess(context, runDate, operationMode);
        }

        /// <summary>
        /// Execute Batch Mailing Batch Process
        /// </summary>
        /// <param name="context">Session context</param>
        /// <param name="rundate">Run date</param>
        /// <param name="operationMode">Operation Mode</param>
        /// <returns>BatchResponse</returns>
        public BatchResponse executeBatchMailingBatchProcess(SessionContext context, DateTime rundate, string operationMode)
        {
            // A fresh response is created here and filled in place by processBatchMailing, so its
            // counts show whatever that call recorded before it returned or threw.
            BatchResponse _batchResponse = new BatchResponse();
            BatchLogger logger = new BatchLogger("BatchMailing");
            logger.CommonProcess("Entering executeBatchMailingBatchProcess().");

            // Stays null until the start task succeeds; the catch, finally and end-task code all
            // test it, so a failure in the code lookup or start task is still logged without
            // touching a record.
            OnlineBatchProcessDto _onlinebatchProcessDto = null;
            try
            {
                // The operation mode is mapped to its description from code table BAHMAOPC in the
                // user's language; the description, not the raw mode, is what goes into the record
                // and the response.
                string operationcode = _iCodeTableQueryService.getCodeTableDesc("BAHMAOPC", operationMode, context.UserLanguagePref);
                // Opens the tracking record under process code BMA; its BatchId is needed later by
                // batchProcessEndTask.
                _onlinebatchProcessDto = batchProcessStartTask(context, "BMA", "", "");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Entering executeBatchMailingBatchProcess()");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Run Date : " + StringUtil.DateToString(rundate));
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Operation code : " + operationcode);
                logger.CommonProcess("Start - Batch mailing Process.");
                _batchResponse.AddPara("Run Date: ", StringUtil.DateToString(rundate));
                _batchResponse.AddPara("Operation code: ", operationcode); 
                _batchResponse.Info.AppendLine("Started - Batch mailing Process.");
                // The same response instance is passed in so the mailing process can add its
                // counts and messages to it.
                _BatchMailingCommandService.processBatchMailing(context, rundate, operationMode, _batchResponse);
                // Reached only when every step before it returned normally; any exception skips it
                // and leaves the flag false.
                _batchResponse.SuccessFlag = true;
                logger.CommonProcess(_batchResponse.toString());
                _batchResponse.Info.AppendLine("Completed - Batch mailing Process");
                logger.CommonProcess("End - Batch mailing Process.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                if (_onlinebatchProcessDto != null)
                {
                    // Detail text keeps at most the first 190 characters of the message; for
                    // example a 250-character message is stored as "Error :" plus 190 characters,
                    // 197 in all, while a 190-character message is stored whole.
                    if (e.Message.Length > 190)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                    }
                    else
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message);
                    }
                }
                // The exception is not rethrown, so callers learn of the failure only through
                // SuccessFlag, the log and the email.
                _batchResponse.SuccessFlag = false;
                logger.CommonProcess("Exception in executeBatchMailingBatchProcess():");
                logger.CommonProcess("Exception Message :" + e.Message);
                logger.CommonProcess("Exception StackTrace :" + e.StackTrace);
            }
            finally
            {
                if (_onlinebatchProcessDto != null)
                {
                    // These counts are written on success and failure, from whatever the response
                    // holds at this point.
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Record Count :" + _batchResponse.TotalRecords.ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Successful Records :" + _batchResponse.SuccessRecords.ToString());
                    // The failure count is derived, not tracked: for example 10 total and 7
                    // successful records give 3 failures.
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Failure Record :" + (_batchResponse.TotalRecords - _batchResponse.SuccessRecords).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Exiting executeBatchMailingBatchProcess()");
                }
                logger.CommonProcess("Exiting executeBatchMailingBatchProcess().");
                if (logger != null)
                {
                    // DisplayLog shows the messages collected by CommonProcess, after the exit
                    // entry has been added.
                    logger.DisplayLog();
                }
            }
            // The record is closed after the finally block with the flag set in the try; if the
            // start task failed there is no record to close.
            if (_onlinebatchProcessDto != null)
                batchProcessEndTask(context, _batchResponse.SuccessFlag, "BMA", _onlinebatchProcessDto.BatchId);
            string emailSubject = "Batch Mailing Batch Process";
            // Mailsender is reached on both success and failure paths and receives the subject,
            // the logger and the response.
            Mailsender(emailSubject, logger, _batchResponse, context);
            return _batchResponse;
        }

        #endregion Multi-threading Batch Methods


        /// <summary>
        /// This method is to execute vehicle safety check batch process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - Report Id
        /// [2] - Extract Type </param>
        public void executeVehicleSafetyCheckAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Report id and extract type are both strings and are passed unchanged to
            // executeVehicleSafetyCheck.
            string reportId = (string)_list[1];
            string extractType = (string)_list[2];

            BatchResponse _tempBuffer = executeVehicleSafetyCheck(context, reportId, extractType);
        }

        #region Multi-Threading Audit Batch Methods

        /// <summary>
        /// Execute check mismatch title process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - runDate</param>
        public void executeCheckMisMatchTitleAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Slot 1 is the run date; it is passed as the only argument besides the context.
            DateTime fromDate = (DateTime)_list[1];

            BatchResponse _tempBuffer = executeCheckMisMatchTitle(context, fromDate);
        }

        /// <summary>
        /// Execute check mismatch carrier process
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - runDate</param>
        public void executeCheckMisMatchCarrierAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            // Same slot layout as the mismatch title wrapper: context, then run date.
            DateTime fromDate = (DateTime)_list[1];

            BatchResponse _tempBuffer = executeCheckMisMatchCarrier(context, fromDate);
        }

        #endregion Multi-Threading Batch Methods


        /// <summary>
        /// Reads the parameters for the IRP mileage insertion
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - currentAmendmentYear  </param>
        public void InsertIRPMileageAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext _context = (SessionContext)_list[0];
            short _currAmndYear = (short)_list[1];
            List<string> responseMessage = new List<string>();
            BatchResponse _tmpBufferChild = new BatchResponse();
        }

        /// <summary>
        /// This method records the web unpaid tax return batch process.
        /// </summary>
        /// <param name="RunDate">DateTime</param>
        /// <param name="batchResponse">BatchResponse</param>
        /// <returns>bool</returns>
        public bool executeWebUnpaidTaxReturnBatchProcess(DateTime RunDate, BatchResponse batchResponse, SessionContext context)
        {
            OnlineBatchProcessDto onlinebatchProcessDto = null;
            BatchLogger _logger = new BatchLogger("WebUnpaidTaxReturn");
            _logger.CommonProcess("Entering in executeWebUnpaidTaxReturnBatchProcess().");
            // The run date is added to the caller's response before anything can fail, so it is
            // present even when the method throws.
            batchResponse.AddPara("RunDate", RunDate);
            bool _SuccessFlag = false;
            try
            {
                _logger.CommonProcess("Start - Web Unpaid Tax Return process.");
                // Opens the tracking record under process code 117 with empty extra arguments.
                onlinebatchProcessDto = batchProcessStartTask(context, "117", "", "");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlinebatchProcessDto, "Parameters - RunDate : " + RunDate.ToString());
                _logger.CommonProcess(batchResponse.toString());
                _logger.CommonProcess("End - Web Unpaid Tax Return process.");
                // Set only after the start task and the detail write succeed; the finally block
                // closes the record with this flag.
                _SuccessFlag = true;


            }
            catch (Exception e)
            {
                _logger.CommonProcess("Exception Message: " + e.Message);
                _logger.CommonProcess("Exception StackTrace: " + e.StackTrace);
                // The exception is stored on the caller's response before it is wrapped and
                // rethrown.
                batchResponse.InsertException(e);
                if (e.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlinebatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlinebatchProcessDto, "Error :" + e.Message);
                }
                // Unlike the runners that return a BatchResponse, this one rethrows, keeping the
                // original as InnerException; the finally block runs first, so the record is
                // closed with a false flag before the exception leaves.
                throw new Exception("Exception in   OnlineBatchProcessSevice.executeWebUnpaidTaxReturnBatchProcess() " + e.Message, e);
            }
            finally
            {
                // Counts come from the caller's response, so they show whatever the caller or
                // earlier steps recorded on it.
                _logger.CommonProcess("No Of Records : " + batchResponse.TotalRecords.ToString());
                _logger.CommonProcess("Success Records : " + batchResponse.SuccessRecords.ToString());
                _logger.CommonProcess("Fail Records : " + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _logger.CommonProcess("Exiting from executeWebUnpaidTaxReturnBatchProcess().");
                if (_logger != null)
                {
                    _logger.DisplayLog();
                }
                // This overload takes the success flag first and the context last, the reverse
                // order of the one used by the runners that return a BatchResponse.
                batchProcessEndTask(_SuccessFlag, "117", onlinebatchProcessDto.BatchId, context);
            }
            return _SuccessFlag;
        }


        /// <summary>
        /// This method is to Expire Credentials of Non-payer Carriers
        /// </summary>
        /// <param name="context">SessionContext</param>
        /// <param name="runDate">Date</param>
        /// <param name="reportOnly">bool</param>
        /// <param name="batchResponse">BatchResponse</param>
        public bool executeNonPayerRevocationStatus(SessionContext context, System.DateTime runDate, bool reportOnly, BatchResponse batchResponse)
        {
            OnlineBatchProcessDto _onlinebatchProcessDto = null;
            // The run date goes onto the caller's response before the try, as in the web unpaid
            // tax return runner.
            batchResponse.AddPara("RunDate", runDate);
            bool _SuccessFlag = false;
            try
            {
                // Opened under process code 121 with reportOnly passed as its text form, "True" or
                // "False".
                _onlinebatchProcessDto = batchProcessStartTask(context, "121", "", reportOnly.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Parameters - RunDate : " + runDate.ToString());
            }
            catch (Exception e)
            {
                batchResponse.InsertException(e);
                if (e.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message);
                }
                // Besides the detail record, the failure is written to the application log at
                // fatal level before it is wrapped and rethrown.
                applogger.fatal("Exception in OnlineBatchProcessSevice.executeNonPayerRevocationStatus():" + e.Message);

                throw new Exception("Exception in   OnlineBatchProcessSevice.executeNonPayerRevocationStatus() " + e.Message, e);
            }
            finally
            {
                // The record is closed with the success flag held on the caller's response, not
                // with the local flag.
                batchProcessEndTask(batchResponse.SuccessFlag, "121", _onlinebatchProcessDto.BatchId, context);
            }
            return _SuccessFlag;
        }

        /// <summary>
        /// This method is to update BatchProcess Dto in BatchProcess table.
        /// </summary>
        /// <param name="onlinebatchProcessDto"></param>
        public void updateBatchProcessDto(OnlineBatchProcessDto onlinebatchProcessDto, string userId)
        {
            applogger.debug("Entering OnlineBatchProcessSevice.updateBatchProcessDto()");
            try
            {
                // End and last-update times are both set from the local clock in two separate
                // reads, so they can differ slightly; the given user id is stamped as last updater
                // before the DAO writes the row.
                onlinebatchProcessDto.setEndTs(DateTime.Now);
                onlinebatchProcessDto.setLastUpdTs(DateTime.Now);
                onlinebatchProcessDto.setLastUpdUserId(userId);
                _onlineBatchProcessDao.updateBatchProcess(onlinebatchProcessDto);

            }
            catch (Exception exception)
            {
                // Failures are logged at fatal level and rethrown wrapped, so the debug exit line
                // is written only on success.
                applogger.fatal("Exception in OnlineBatchProcessSevice.updateBatchProcessDto():" + exception);
                throw new Exception("Exception in OnlineBatchProcessSevice.updateBatchProcessDto():" + exception.Message, exception);
            }
            applogger.debug("Exiting OnlineBatchProcessSevice.updateBatchProcessDto()");
        }


        #region Batch process methods

        /// <summary>
        /// Execute Vehicle Safety Batch For VOLPE
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - From Date
        /// [2] - To Date 
        /// [3] - EmailToPrismTechSupportF(Bool value)
        /// </param>
        public void executeVehicleSafetyBatchForVOLPEAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime fromDt = (DateTime)_list[1];
            DateTime toDt = (DateTime)_list[2];
            // Slot 3 must be a boxed bool; it is passed through as the switch named for emailing
            // tech support.
            bool EmailToPrismTechSupportF = (bool)_list[3];
            BatchResponse _tempBuffer = executeVehicleSafetyBatchForVOLPE(context, fromDt, toDt, EmailToPrismTechSupportF);
        }

        /// <summary>
        /// Execute Vehicle Safety Batch For VOLPE
        /// </summary>
        /// <param name="context"></param>
        /// <param name="fromDt"></param>
        /// <param name="toDt"></param>
        /// <returns></returns>
        public BatchResponse executeVehicleSafetyBatchForVOLPE(SessionContext context, DateTime fromDt, DateTime toDt, bool EmailToPrismTechSupportF)
        {
            // Replaced by the service's own response on success; if the service throws, this empty
            // one is kept and the counts written below come from it.
            BatchResponse _batchResponse = new BatchResponse();
            bool _SuccessFlag = false;
            BatchLogger logger = new BatchLogger("VehicleSafetyVOLPE");
            logger.CommonProcess("Entering in executeVehicleSafetyBatchForVOLPE().");
            // The start task and first detail write run before the try, so a failure in them
            // leaves the method with no log output, end task or email.
            OnlineBatchProcessDto _onlinebatchProcessDto = batchProcessStartTask(context, "VSV", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Entering executeVehicleSafetyBatchForVOLPE()");
            try
            {
                logger.CommonProcess("Start - Vehicle Safety For VOLPE.");
                // The whole process is delegated to the census command service, which builds and
                // returns its own response.
                _batchResponse = _iIRPPrismCensusCommandService.executeVehicleSafetyBatchForVOLPE(context, fromDt, toDt, EmailToPrismTechSupportF);
                logger.CommonProcess(_batchResponse.toString());
                logger.CommonProcess("End - Vehicle Safety For VOLPE.");
                // The outcome follows the service's own flag instead of being set to true here.
                _SuccessFlag = _batchResponse.SuccessFlag;

            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message);
                }
                _SuccessFlag = false;
                logger.CommonProcess("Exception Message: " + e.Message);
                logger.CommonProcess("Exception StackTrace: " + e.StackTrace);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Total number of records " + ":" + _batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Successful Records " + ":" + _batchResponse.SuccessRecords.ToString());
                // Failures are derived as total minus successful, as in the other runners.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Failure Record " + ":" + (_batchResponse.TotalRecords - _batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Exiting executeVehicleSafetyBatchForVOLPE()");
                logger.CommonProcess("Exiting from executeVehicleSafetyBatchForVOLPE().");
                if (logger != null)
                    logger.DisplayLog();
            }
            // The record is closed after the finally block and before the email, using the flag
            // from the try or false after an exception.
            batchProcessEndTask(context, _SuccessFlag, "VSV", _onlinebatchProcessDto.BatchId);
            string emailSubject = "Vehicle Safety For Volpe";
            Mailsender(emailSubject, logger, _batchResponse, context);
            return _batchResponse;
        }

        #endregion


        /// <summary>
        /// Execute execute Quarter payment notification batch 
        /// </summary>
        /// <param name="obj">
        /// [0] - SessionContext
        /// [1] - run date
        /// </param>
        public void executeQuaterPaymentNotificationBatchAsync(object obj)
        {
            ArrayList _list = (ArrayList)((object[])obj)[0];

            SessionContext context = (SessionContext)_list[0];
            DateTime runDt = (DateTime)_list[1];
            BatchResponse _tmpBufferChild = executeQuaterPaymentNotificationBatch(context, runDt);
        }

        /// <summary>
        /// Execute execute Quarter payment notification batch 
        /// </summary>
        /// <param name="context">
        /// SessionContext
        /// </param>
        /// <param name="runDt">
        /// run date
        /// </param>
        public BatchResponse executeQuaterPaymentNotificationBatch(SessionContext context, DateTime runDt)
        {
            BatchResponse _batchResponse = new BatchResponse();
            bool _SuccessFlag = false;
            string loginUserId = context.getUserId();
            BatchLogger logger = new BatchLogger("QuarterlyPaymentNotification");
            logger.CommonProcess("Entering in executeQuaterPaymentNotificationBatch().");
            // Opened under process code QPN before the try, so a failure here or in the first
            // detail write reaches the caller unlogged.
            OnlineBatchProcessDto _onlinebatchProcessDto = batchProcessStartTask(context, "QPN", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Entering executeQuaterPaymentNotificationBatch()");
            try
            {
                logger.CommonProcess("Start - Quarterly Payment Notification.");
                // The work is done by a payment plan query service that receives only the run date
                // and returns the response.
                _batchResponse = _iIRPPaymentPlanQueryService.executeQuaterPaymentNotification(runDt);
                logger.CommonProcess(_batchResponse.toString());
                logger.CommonProcess("End - Quarterly Payment Notification.");
                // The outcome follows the returned response's flag; an exception leaves it false.
                _SuccessFlag = _batchResponse.SuccessFlag;

            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message);
                }
                _SuccessFlag = false;
                logger.CommonProcess("Exception Message: " + e.Message);
                logger.CommonProcess("Exception StackTrace: " + e.StackTrace);
            }
            finally
            {
                // Only the exit detail is recorded here; unlike the other runners, no record
                // counts are written to the tracking record.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Exiting executeQuaterPaymentNotificationBatch()");
                logger.CommonProcess("Exiting from executeQuaterPaymentNotificationBatch().");
                if (logger != null)
                    logger.DisplayLog();
            }
            // No email is sent for this process; the record is closed and the response, or the
            // empty one after a failure, is returned.
            batchProcessEndTask(context, _SuccessFlag, "QPN", _onlinebatchProcessDto.BatchId);

            return _batchResponse;
        }


        /// <summary>
        /// Initializing IFTA Mileage
        /// </summary>
        /// <param name="context">
        /// SessionContext </param>
        /// <returns>Batch Response</returns>
        public BatchResponse executeIFTAMileageBatch(SessionContext context, short year)
        {
            BatchResponse _batchResponse = new BatchResponse();
            bool _SuccessFlag = false;
            string loginUserId = context.getUserId();

            BatchLogger logger = new BatchLogger("IFTADistance");
            logger.CommonProcess("Entering in executeIFTAMileageBatch().");
            // Starts empty and is passed by ref to intialiseIFTAMileage, which can add to it;
            // generateTextFileWithDetails turns it into a text file, so a failure before that call
            // leaves an empty list.
            List<Tuple<int, short, string, string, string, string, string>> sqlTrnLogTuple = new List<Tuple<int, short, string, string, string, string, string>>();

            // Opened under process code IFD before the try, so a failure here reaches the caller
            // without a log, file or email.
            OnlineBatchProcessDto _onlinebatchProcessDto = batchProcessStartTask(context, "IFD", string.Empty, string.Empty);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Entering executeIFTAMileageBatch()");

            try
            {
                // The reporting year detail uses a resource label, so its text follows the
                // application resources.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, Utility.Standard.Resources.AppResources.lblReportingYear + " :" + year.ToString());
                logger.CommonProcess("Start - IFTA Distance initialisation Process.");
                List<IfMileageDto> totalMileageList = new List<IfMileageDto>();
                // Mileage totals for the year are loaded by the IFTA query service and handed to
                // the command service together with the logger, so its steps land in this run's
                // log.
                totalMileageList = _iIFTAQueryServices.getTotalMileagesForMaxAmend(year);
                // The command service returns the response that replaces the empty one; after an
                // exception the empty response stays and the counts below are zero.
                _batchResponse = _iIFTAMileageCommandService.intialiseIFTAMileage(totalMileageList, context, logger, ref sqlTrnLogTuple, year);
                logger.CommonProcess("End - IFTA Distance initialisation Process.");
                _SuccessFlag = _batchResponse.SuccessFlag;
            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Error :" + e.Message);
                }
                _SuccessFlag = false;
                logger.CommonProcess("Exception Message: " + e.Message);
                logger.CommonProcess("Exception StackTrace: " + e.StackTrace);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Total number of records " + ":" + _batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Successful Records " + ":" + _batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Failure Record " + ":" + (_batchResponse.TotalRecords - _batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(_onlinebatchProcessDto, "Exiting executeIFTAMileageBatch()");
                // The text file is built in the finally block, so it is produced after failures
                // too, from whatever entries were added to the list.
                generateTextFileWithDetails(sqlTrnLogTuple, _batchResponse);
                // The response summary is logged after the file step, so any changes that step
                // makes to the response appear in the log.
                logger.CommonProcess(_batchResponse.toString());
                logger.CommonProcess("Exiting from executeIFTAMileageBatch().");
                if (logger != null)
                    logger.DisplayLog();
            }
            string emailSubject = "IFTA Distance";
            Mailsender(emailSubject, logger, _batchResponse, context);
            // Here the email is sent before the record is closed, the reverse of the order in the
            // other runners that send one.
            batchProcessEndTask(context, _SuccessFlag, "IFD", _onlinebatchProcessDto.BatchId);
            return _batchResponse;
        }
    }
}
