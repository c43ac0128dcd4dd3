using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;


namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{ 
    /// <summary>
    /// Online batch processes; most jobs come as a pair of a synchronous method returning
    /// BatchResponse and an Async method taking an untyped state object for thread start.
    /// </summary>
    public interface IOnlineBatchProcessCommandService
    {
        //RBFDP 10.11.1
        void InsertIRPMileageAsync(object obj);

        //devtask 45159 :- ClearingHouse download File From FTP 
        BatchResponse DownloadFileUsingFtp(String sourcePath, String destinationPath, SessionContext context);

        //RBFDP 10.12 -Execute Mainframe batch process - upload vehicle registration information file created by prism login (Dev Task 43979 - Sent E-mail Subscription to RT3 )
        BatchResponse executeMainframeBatchProcess(DateTime runDate, SessionContext context);

        //devtask 45159 :- ClearingHouse upload File To FTP 
        BatchResponse UploadFileUsingFtp(String sourcePath, String destinationPath, SessionContext context);

        /// <summary>
        /// Creates the tracking row for a batch run; the returned dto carries the batch id later
        /// passed to updateBatchProcess or batchProcessEndTask.
        /// </summary>
        OnlineBatchProcessDto insertBatchProcess(String userId, string batchCode, string stauts,
            DateTime endTime, string ipAddress, string subBatchProcess, string processMode, SessionContext context);
        /// <summary>
        /// batchId must be one returned by insertBatchProcess or batchProcessStartTask.
        /// </summary>
        void updateBatchProcess(string batchProcessCode, string status, int batchId, SessionContext context);

        //RBFDP 10.12.3 - Mainframe upload to frontend - manual web service call 
        BatchResponse executeDumpCarrierNVehicleFileDetails(SessionContext context, string sourceFile, bool processMode);

        /// <summary>
        /// obj must carry what the synchronous overload takes; a different type fails only when the
        /// worker runs.
        /// </summary>
        void executeDumpCarrierNVehicleFileDetailsAsync(object obj);

        BatchResponse executeDumpCensusFileDetails(SessionContext context, string sourceFile, bool processMode);

        /// <summary>
        /// Same pattern as the carrier and vehicle dump: obj must hold the census arguments.
        /// </summary>
        void executeDumpCensusFileDetailsAsync(object obj);

        //RBFDP 10.3 - Account Renewal Preview & Notification and 2nd half staring webservice call
        BatchResponse executeRenewalNotice(SessionContext context, int fromCustomerNbr, int toCustomerNbr, short fltExpYear, short flExpMonth, int operationCode, bool chkBox, bool includeAccWithEmailNot);

        /// <summary>
        /// The file path is given both full and relative; reminder switches the notice to its
        /// reminder form.
        /// </summary>
        BatchResponse executeRenewalUploadFile(SessionContext context, int fromCustomerNbr, String FullfilePath, String filePath, String executeRenewalUploadFile, bool reminder ,String PDFFileName );

        void executeRenewalUploadFileAsync(object obj);

   
        /// <summary>
        /// Thread entry for executeRenewalNotice; obj must hold its arguments.
        /// </summary>
        void executeRenewalNoticeAsync(object obj);

        //RBFDP 10.13
        BatchResponse executeInstallmentPlanPaymentNotice(SessionContext context, DateTime rundate);

        /// <summary>
        /// Thread entry for the installment plan notice job.
        /// </summary>
        void executeInstallmentPlanNoticeAsync(object obj);

        //RBFDP 10.2 - Prism and IRP tear suspension Web Service call
        BatchResponse executeTearSuspension(SessionContext context, DateTime runDt, String letterType, string eleDelType, String processMode);

        /// <summary>
        /// Thread entry for the tear suspension job.
        /// </summary>
        void executeTearSuspAsync(object obj);

        //RBFDP 10.11 - County Mileage Report Distribution
        BatchResponse executeCountyMonthlyDist(SessionContext context, String month, short year,
            Decimal distAmt, Decimal remAmt, Decimal addAmt);

        /// <summary>
        /// Thread entry for the county monthly distribution job.
        /// </summary>
        void executeCountyMonthlyDistAsync(object obj);

        //RBFDP 10.5 - Batch to Web interface - Process DS dashboard interface batch process run
        BatchResponse executeRemittedBatchProcess(SessionContext sessionContext, String sourceFile, DateTime remittedDate);

        //RBFDP 10.6.1 - TitleMismatch Batch process
        BatchResponse executeCheckMisMatchCarrier(SessionContext context, DateTime date);
        
        /// <summary>
        /// Thread entry for the carrier mismatch check.
        /// </summary>
        void executeCheckMisMatchCarrierAsync(object obj);

        BatchResponse executeCheckMisMatchTitle(SessionContext context, DateTime date);

        /// <summary>
        /// Thread entry for the title mismatch check.
        /// </summary>
        void executeCheckMisMatchTitleAsync(object obj);

        //RBFDP 10.10
        BatchResponse executeTransmittalBatchProcess(SessionContext context, DateTime fromDt, DateTime toDt, int opCode, string jurStr);
        
        /// <summary>
        /// Thread entry for the transmittal batch job.
        /// </summary>
        void executeTransmittalBatchProcessAsync(object obj);

        //RBFDP10.8 - RMS agent
        BatchResponse executeRMSBatchProcess(DateTime runDate, SessionContext context);

        /// <summary>
        /// Thread entry for the RMS batch job.
        /// </summary>
        void executeRMSAsync(object obj);

        // RBFDP10.3.10
        BatchResponse executeSecondHalfPaymentNotice(SessionContext context, short year, short month);
        
        /// <summary>
        /// Thread entry for the second half payment notice job.
        /// </summary>
        void executeSecondHalfPaymentNoticeAsync(object obj);

        //RBFDP10.9 - Prism Delinquency Report Generation suspensions
        BatchResponse generateDeliquencyReport(DateTime runDate, string modeType, string delinquencyType, SessionContext context);

        //RBFDP 10.2 Suspensioin letter
        BatchResponse generateSuspensionLetter(DateTime runDate, string modeType, string suspensionType, SessionContext context);
        
        //RBFDP 32.23
        BatchResponse executeIRPRefundRegisters(DateTime runDate, string opCode, string refType, SessionContext context);

        //RBFDP 32.26
        bool generateIFTARefundRegister(string Operation, DateTime RunDate, string RefundType, BatchResponse batchResponse, SessionContext context);

        //RBFDP 10.13
        bool executeMonthlyTransBatchProcess(DateTime fromDate, DateTime toDate, BatchResponse batchResponse, SessionContext context);

        /// <summary>
        /// Returns only success or failure; no BatchResponse is produced.
        /// </summary>
        bool executeBatchRenewal(String txtFileName, short fleetExpMonth, short fleetExpYear);

        /// <summary>
        /// Account number is a string here, unlike the int account numbers used elsewhere.
        /// </summary>
        BatchResponse  executeBatchRenewalNPrntTxtFile(string accountNbr, short flExpYear, short flExpMonth);
       

        /// <summary>
        /// Two overloads take the same values in different order; since several are strings,
        /// swapping arguments compiles without error.
        /// </summary>
        OnlineBatchProcessDto batchProcessStartTask(String batchProcessCode, String subBatchProcess, string processMode, SessionContext context);

        /// <summary>
        /// Same values with the SessionContext first.
        /// </summary>
        OnlineBatchProcessDto batchProcessStartTask(SessionContext context, String batchProcessCode,
           String subBatchProcess, string processMode);

        /// <summary>
        /// Closes a run opened by batchProcessStartTask; successFlag sets the final status.
        /// </summary>
        void batchProcessEndTask(bool successFlag, string batchProcessCode, int batchId, SessionContext context);

        /// <summary>
        /// Same as above with SessionContext first.
        /// </summary>
        void batchProcessEndTask(SessionContext context, bool successFlag, string batchProcessCode,
            int batchId);
        
        //RBFDP 13.13 - additional Code for Batch Billing process - mulitple Batch ID's sent from front end
        BatchResponse executeBatchBilling(SessionContext context, SessionDocumentVo sessionDocumentVo);
        
        //RBFDP 10.12 execute vehicle safety check process
        BatchResponse executeVehicleSafetyCheck(SessionContext context, string txtFilePath, string OperationCode);

        /// <summary>
        /// Thread entry for the vehicle safety check job.
        /// </summary>
        void executeVehicleSafetyCheckAsync(object obj);

        //RBFDP 10.7
        BatchResponse executebulkInsertPrismBaseLine(string sourceFile, bool refreshFlag);

        //RBFDP 10.20 Fleet Close Process
        BatchResponse executeFleetCloseProcess(short flExpYear, short flExpMon, string mode, SessionContext context);

        /// <summary>
        /// Adds results to the batchResponse passed in and returns whether it succeeded.
        /// </summary>
        bool generateBillingNoticeBeforeDueDate(DateTime RunDate, string Operation, BatchResponse batchResponse, SessionContext context);

        //RBFDP 10.21 Estimated Distance
        BatchResponse insertEstimatedMileage(SessionContext context, short year, String reportMode, short noOfYears); 

        /// <summary>
        /// Adds results to the batchResponse passed in; the bool reports success.
        /// </summary>
        bool executeWebUnpaidTaxReturnBatchProcess(DateTime RunDate, BatchResponse batchResponse,
            SessionContext context);

        //RBFDP 20.1 Insert stale dated supps to Pending activity
        BatchResponse insertStaledatedSupp(DateTime date, SessionContext context);
        
        //RBFDP 21.1 Sales Tax Distribution Report and File to Mainframe
        BatchResponse GeneratetaxfileforSalestax(DateTime startdate, DateTime enddate, SessionContext context);

        /// <summary>
        /// Takes the batchResponse to extend and returns it.
        /// </summary>
        BatchResponse executePrismSuspension(SessionContext context, BatchResponse batchResponse, DateTime rundate, string eleDelType);

        //RBFDP 20.2 
        BatchResponse executePOLKBatchProcess(SessionContext context, DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Runs over the given date range.
        /// </summary>
        BatchResponse executeDestinyBatchProcess(SessionContext context,DateTime fromDate, DateTime toDate);

        /// <summary>
        /// Year, month and operation code choose which trailers are notified.
        /// </summary>
        BatchResponse executeNotificationForPermenantTrialerBatchProcess(SessionContext context, short Year,short month,string OprationCode);

        /// <summary>
        /// Thread entry for the permanent trailer notification job.
        /// </summary>
        void executeNotificationForPermenantTrialerBatchAsync(object obj);

        //RBFDP16.9
        BatchResponse executeRemanufacturedplatesBatchProcess(SessionContext context, DateTime fromDate, DateTime toDate);


        /// <summary>
        /// Thread entry for the POLK batch job.
        /// </summary>
        void executePOLKBatchProcessAsync(object obj);

        /// <summary>
        /// Thread entry for the Destiny batch job.
        /// </summary>
        void executeDestinyBatchProcessAsync(object obj);

        /// <summary>
        /// Thread entry for the sales tax file job.
        /// </summary>
        void GeneratetaxfileforSalestaxAsync(object obj);

        /// <summary>
        /// Thread entry for inserting stale dated supplements.
        /// </summary>
        void insertStaledatedSuppAsync(object obj);

        /// <summary>
        /// Thread entry for the remanufactured plates job.
        /// </summary>
        void executeRemanufacturedplatesBatchProcessAsync(object obj);

        //RBFDP 20.1 Stale Dated appls - Supplement monthly email notification
        BatchResponse executeMOVRSBatch(DateTime runDate, SessionContext context);
        
        //RBFDP 20.2 Mandatory Federal Programs Accounts - Vehicle Safety Check - With out terminated accounts
        void executeVehicleSafetyBatchForVOLPEAsync(object obj);

        /// <summary>
        /// The flag controls whether the result is also emailed.
        /// </summary>
        BatchResponse executeVehicleSafetyBatchForVOLPE(SessionContext context, DateTime fromDt, DateTime toDt,bool EmailToPrismTechSupportF);

        /// <summary>
        /// Thread entry for the county appraiser job.
        /// </summary>
        void executeCountyAppraiserAsync(object obj);

        /// <summary>
        /// Runs over the given date range.
        /// </summary>
        BatchResponse executeCountyAppraiser(SessionContext context, DateTime fromDt, DateTime toDt);


        //RBFDP 21.1 Sales Tax Distribution Report and File to Mainframe
        void executeSalesTaxDistributionAsync(object obj);
        
        /// <summary>
        /// Thread entry for the quarter payment notification job.
        /// </summary>
        void executeQuaterPaymentNotificationBatchAsync(object obj);

        /// <summary>
        /// Runs for one run date.
        /// </summary>
        BatchResponse executeQuaterPaymentNotificationBatch(SessionContext context, DateTime runDt);

        //RBFDP 10.21 Estimated Distance Batch Process
        void executeEstimatedDistanceAsync(object obj);

        /// <summary>
        /// Thread entry for the IFTA mileage job.
        /// </summary>
        void executeInitializeIFTAMleageAsync(object obj);

        /// <summary>
        /// Runs for one year.
        /// </summary>
        BatchResponse executeIFTAMileageBatch(SessionContext context, short year);

        /// <summary>
        /// Thread entry for the clearing house job.
        /// </summary>
        void executeInitializeClearingHouseAsync(object obj);

        //RBFDP 10.9 Clearing House Invoices batch process
        BatchResponse executeClearingHouseBatch(SessionContext context, string processMode, string operationMode, string jur,
            int month, int year, string filePath);

        /// <summary>
        /// Thread entry for the gratis update job.
        /// </summary>
        void executeGratisBatchUpdateAsync(object obj);

        /// <summary>
        /// operation selects which gratis update step runs.
        /// </summary>
        BatchResponse executeGratisBatchUpdate(SessionContext context, DateTime runDt, string operation);

        //RBFDP 10.20 Mainframe batch process webservice call
        void executeCviewDailyAsync(object obj);
        //RBFDP 10.20.2 server down mainframe Cview daily manual batch process from UI call
        BatchResponse executeCviewDaily(SessionContext context, DateTime runDate, DateTime runDate1, string cviewoperationCode, bool isOffline);
        //RBFDP 10.20 Mainframe batch process webservice call - manual process
        void executeCviewBaselineyAsync(object obj);

        /// <summary>
        /// Also exposed through the batch processes contract without a context.
        /// </summary>
        BatchResponse executeCviewBaseline(SessionContext context, string cviewoperationCode);

        /// <summary>
        /// Updates timestamps for fleets and vehicles of the given expiry month and year.
        /// </summary>
        BatchResponse updateExpiredFleetsVehiclesTimeStamp(SessionContext context, short fleetExpMonth, short fleetExpYear);

        /// <summary>
        /// Saves changes to an existing run row under the given user.
        /// </summary>
        void updateBatchProcessDto( OnlineBatchProcessDto onlinebatchProcessDto, string userId);

        /// <summary>
        /// Thread entry for the VINA check.
        /// </summary>
        void executeVINACheckAsync(object obj);

        /// <summary>
        /// Checks one account for the given year.
        /// </summary>
        BatchResponse executeVINACheck(SessionContext context, short year, int accountNbr);

        /// <summary>
        /// Exports the latest staged rate fees.
        /// </summary>
        BatchResponse executeExportLatestStagRateFess(SessionContext context);

        // RBFDP 21.1 - Sales and Use Tax - Distribution and Monthly Distribution Report
        BatchResponse generateTaxFileForPrePass(AppErrors errors, SessionContext context);

        /// <summary>
        /// Thread entry for the batch mailing job.
        /// </summary>
        void executeBatchMailingAsync(object obj);
        /// <summary>
        /// operationMode selects which mailing step runs.
        /// </summary>
        BatchResponse executeBatchMailingBatchProcess(SessionContext context, DateTime rundate, String operationMode);

        /// RBFDP 20.1
        void AuditGenerateDetailFileAsync(object obj);

        /// <summary>
        /// Builds the audit detail file for one run date.
        /// </summary>
        BatchResponse AuditGenerateDetailFile(SessionContext context, DateTime rundate);
    }
}
