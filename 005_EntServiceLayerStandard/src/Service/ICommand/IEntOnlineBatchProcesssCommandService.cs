/*
 * Declares the contract for the online batch jobs: cart purging, refunds, escrow notices,
 * inventory loads, customer purges, cash drawer closing, file dumps, permit feeds, email blasts
 * and others. Most jobs come as a pair. One member is a typed method that returns a BatchResponse,
 * and the other is a void ...Async method that takes a single Object. A few members record
 * inventory rows or batch process status and details instead of running a job. Every non-Async
 * member takes a SessionContext except insertBatchProcessDetail.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.ICommand
{
    public interface IEntOnlineBatchProcesssCommandService
    {
        #region Remove All Carts 
        BatchResponse deleteAllCartsBeforeRunDate(DateTime runDate, string officeId, SessionContext context);
        /// <summary>
        /// Takes all its inputs boxed in one Object, which matches the WaitCallback and
        /// ParameterizedThreadStart delegate shapes; caller and implementation must agree on the
        /// payload type, since the compiler cannot check it.
        /// </summary>
        void deleteAllCartsBeforeRunDateAsync(Object obj);
        #endregion Remove All Carts 

        #region Execute Refund Batch Process
        /// <summary>
        /// operationMode and eleDelType are free strings, so the accepted values are set by the
        /// implementation, not by the type system.
        /// </summary>
        BatchResponse executeRefundBatchProcess(DateTime runDate, string operationMode, string eleDelType, SessionContext sessionContext);

        void executeRefundBatchProcessAsync(Object obj);
        #endregion Execute Refund Batch Process

        #region Execute OSS Refund Batch Process
        /// <summary>
        /// Unlike the plain refund job, this takes a start and end date instead of one run date,
        /// and has no eleDelType.
        /// </summary>
        BatchResponse executeRefundBatchProcessForOSS(DateTime startDate, DateTime endDate, string operationMode, SessionContext sessionContext);

        void executeRefundBatchProcessForOSSAsync(Object obj);

        #endregion Execute OSS Refund Batch Process

        #region Execute Minimum Escrow Notification Batch Process
        void executeMinimumEscrowNotificationBatchProcessAsync(Object obj);

        BatchResponse executeMinimumEscrowNotificationBatchProcess(SessionContext context);
        #endregion Execute Minimum Escrow Notification Batch Process

        #region execute Inventory Batch
        BatchResponse InventoryBatch(string officeId, SessionContext sessionContext);
        /// <summary>
        /// uid is passed by ref, so the implementation may fill or replace the caller's list; the
        /// caller must pass an assigned list variable.
        /// </summary>
        void insertMcsInventoryBatch(string file, ref List<int> uid, SessionContext sessionContext);
        void updateStatusOfMcsInventoryBatch(int uidNO, string status, SessionContext sessionContext);
        #endregion

        #region Execute Purge Customer Batch Process
        /// <summary>
        /// applicationType is optional and defaults to "ALL"; runYearOrDate is a string, so whether
        /// it holds a year or a date is settled by the implementation.
        /// </summary>
        BatchResponse executePurgeBatchProcess(string runYearOrDate, string operationMode, SessionContext sessionContext, string applicationType = "ALL");
        #endregion
        
        #region Execute internet cash drawer batch service
        /// <summary>
        /// Unlike the other jobs this also takes an AppErrors; since it is not ref, the method
        /// cannot hand the caller a different AppErrors object.
        /// </summary>
        BatchResponse executeInternetCashDrawerBatchProcess(string[] executionModeCodes, string[] executionModes, DateTime busDate, SessionContext context, AppErrors appErrors);

        /// <summary>
        /// Identifies the row by batchId plus a process code and status string, while
        /// updateBatchProcessStatus below takes the whole OnlineBatchProcessDto instead.
        /// </summary>
        void updateBatchProcess(SessionContext context, string batchProcessCode, string status, int batchId);

        void updateBatchProcessStatus(SessionContext context, OnlineBatchProcessDto BatchprocessDto);
        #endregion

        #region Execute Notification Batch Process
        BatchResponse executeNotificationBatchProcess(SessionContext context);
        #endregion

        #region Execute Service Provider Batch Process
        BatchResponse executeServiceProviderBatchProcess(SessionContext context, string process, string reportMode, DateTime runDate);
        #endregion

        #region execute PeopleSoft Batch Process
        void executePeopleSoftBatchProcessAsync(Object obj);

        BatchResponse executePeopleSoftBatchProcess(SessionContext context, DateTime depositDt);
        #endregion

        #region execute Open Business Period batch process
        /// <summary>
        /// Shares the mode arrays and business date of executeInternetCashDrawerBatchProcess, adds
        /// a locations array, and drops the AppErrors argument.
        /// </summary>
        BatchResponse executeOpenBusinessPeriodbatchProcess(string[] locations, string[] executionModeCodes, string[] executionModes, DateTime busDate, SessionContext context);
       #endregion

        #region Execute CreateExternalUser Batch
        void executeCreateExternalUserbatchProcessAsync(Object obj);

        BatchResponse executeCreateExternalUserbatchProcess(SessionContext context, int MaxCount);
        #endregion CreateExternalUser Batch

        #region 7176	Census File Created (Call-Up Vehicles)
        void executeDumpCensusFileDetailsAsync(Object obj);

        /// <summary>
        /// isOffline is optional and defaults to false, while mode is a required bool next to it,
        /// so the two bools are easy to swap positionally.
        /// </summary>
        BatchResponse executeDumpCensusFileDetails(SessionContext context, string SourceFile, bool mode, bool isOffline=false);

        #endregion

        #region 7177	Vehicle & Carrier Information
        void executeDumpCarrierNVehicleFileDetailsAsync(Object obj);
       
        BatchResponse executeDumpCarrierNVehicleFileDetails(SessionContext context, string SourceFile, bool mode, bool isOffline = false);

        #endregion

        #region 7178	AP Communication - Export to CSV/XML for 3rd Party Vendor (FTP)
        BatchResponse executeAPBatchProcess(SessionContext context, string operationMode);
        void executeAPBatchProcessAsync(Object obj);
        #endregion

        #region 7179 - IFTA Credit Removal
        void executeIFTACreditRemoveBatchProcessAsync(Object obj);
        BatchResponse executeIFTACrdtRemoveBatchProcess(SessionContext context, DateTime runDate, string operationMode);
        #endregion

        #region 7181 - The Alert Manager Malfunctioning Without any Indication.
        BatchResponse sendAllAlertsListOfRunDate(SessionContext context, DateTime runDateAlert);
        void sendAllAlertsListOfRunDateAsync(Object obj);
        #endregion

        #region  Internet Credit Card Batch Process
        void executeInternetCardPaymentCompleteBatchAsync(Object obj);
        BatchResponse executeInternetCardPaymentComplete(SessionContext context, DateTime runDate);
        #endregion

        #region  Pay Receipt Batch processing
        void executePayReceiptFinancialInterfaceBatchAsync(Object obj);
        BatchResponse executePayReceiptFinancialInterface(SessionContext context, DateTime depositDate, string operationMode);
        #endregion

        #region 7190 Fetch RenewalNotice Batch 
        void executeRenewalNoticeAsync(Object obj);
        /// <summary>
        /// 7190 Fetch RenewalNotice Batch 
        /// </summary>
        BatchResponse executeRenewalNotice(SessionContext context, int RenewalYear);
        #endregion 


        #region CVIEW Daily Batch
        void executePermitCviewDailyAsync(Object obj);
        /// <summary>
        /// Takes a fromDate to toDate range and an operation code string; isOffline is required
        /// here, unlike the optional one on the file dump jobs.
        /// </summary>
        BatchResponse executePermitCviewDaily(SessionContext context,DateTime fromDate, DateTime toDate, string cviewoperationCode,bool isOffline);
        /// <summary>
        /// The only non-Async member without a SessionContext; it pairs an activity string with the
        /// given batch process DTO.
        /// </summary>
        void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, string activity);
        #endregion

        #region Execute CVIEW Baseline Batch Process
        void executePermitCviewBaselineAsync(Object obj);
        BatchResponse executePermitCviewBaseline(SessionContext context, string cviewoperationCode, bool isOffline);

        #endregion Execute CVIEW Baseline Batch Process

        #region execute Email Blast
        void executeEmailBlastAsync(Object obj);
        /// <summary>
        /// isEnt, isIrp and isIfta are independent bools, so any combination can be passed,
        /// including all false; what that case does rests with the implementation.
        /// </summary>
        BatchResponse executeEmailBlast(SessionContext context, string emailSubject, string emailBody, bool isEnt,bool isIrp, bool isIfta);
        #endregion

        #region 7223 - POS City Automatic Resubmit Transactions Paid Between Midnite and 1am
        void executeResubmitPaidTransactionBatchProcessAsync(Object obj);
        BatchResponse resubmitPaidTransactionBatchProcess(SessionContext context);
        #endregion

        #region Batch Process Status Notification
        BatchResponse executeBatchProcessStatusNotification(SessionContext context);
        #endregion
    }
}
