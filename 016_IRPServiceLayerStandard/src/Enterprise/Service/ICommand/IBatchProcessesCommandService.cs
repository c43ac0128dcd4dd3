using System;
using System.ServiceModel;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP; 

namespace IRPServiceLayer.Standard.Enterprise.Service.ICommand
{
    /// <summary>
    /// Service operations that start batch jobs; most take their whole input as parameters and
    /// return a BatchResponse for the caller to check.
    /// </summary>
    public interface IBatchProcessesCommandService
    {
        //RBFDP 10.3 - Accounts Renewal Preview & Notification and 2nd haft starting Checkboxes / starts
        [OperationContract]
        BatchResponse executeRenewalNotice(int fromCustomerNbr, int toCustomerNbr, short fleetExpYear, short fleetExpMonth, int operationCode, bool chkBox, bool includeAccWithEmailNot);

        /// <summary>
        /// month and year are plain ints here, while other jobs take short year and month values.
        /// </summary>
        [OperationContract]
        BatchResponse getClearingHouseReadFileBatch(string processMode, string operationMode, string jur, int month, int year, SessionContext sessionContext);
        //RBFDP 10.6 - County Apprisal 
        [OperationContract]
        BatchResponse getCountyAppraiser(DateTime runDt, DateTime toDate);

        /// <summary>
        /// Takes two run dates and an operation code that selects which daily step runs.
        /// </summary>
        [OperationContract]
        BatchResponse executeCviewDaily(DateTime runDate, DateTime runDate1, string cviewoperationCode);

        //RBFDP 10.12 - Mainframe upload
        [OperationContract]
        BatchResponse DumpCarrierNVehicleFileDetails(string carrierNVehicleFilePathWithExtension, bool refreshModeFlag);

        //RBFDP 10.11 - mainframe upload
        [OperationContract]
        BatchResponse DumpCensusFileDetails(string censusFilePathWithExtension, bool refreshModeFlag);

        /// <summary>
        /// batchIdsString carries several batch ids in one string, so the caller must build it in
        /// the format the implementation parses.
        /// </summary>
        [OperationContract]
        BatchResponse BatchBillingProcessThroughUI(string batchIdsString, SessionDocumentVo sessionDocumentVo, SessionContext context);

        /// <summary>
        /// Takes an untyped state object so it can be started on a worker thread; the caller and
        /// implementation must agree on the object's type.
        /// </summary>
        [OperationContract]
        void BatchBillingProcessThroughUIAsync(object obj);

        //RBFDP 10.7 - COnnect to web to Mainframe update process
        [OperationContract]
        BatchResponse executeMisMatchReport(DateTime date);

        //Title Mismatch Mainframe
        [OperationContract]
        BatchResponse executeTitleMisMatchReport(DateTime date);

        //RBFDP 10.13 - Ad_Hoc_Billing_UI
        [OperationContract]
        BatchResponse BatchBillingProcess(SessionDocumentVo sessionDocumentVo, SessionContext sessionContext);

        /// <summary>
        /// Both paths are passed as given; nothing in this contract checks that they exist.
        /// </summary>
        [OperationContract]
        BatchResponse downloadFileUsingFtp(String sourcePath, String destinationPath, SessionContext sessionContext);

        [OperationContract]
        BatchResponse uploadFileUsingFtp(String sourcePath, String destinationPath, SessionContext sessionContext);

        //RBFDP 10.5 - Batch to Web interface - Process DS dashboard interface batch process run
        [OperationContract]
        BatchResponse RunRemittedBatchProcess(string path, DateTime date2);

        //RBFDP 10.10 - Batch to Web interface - Process naming standards - Monthly - Dashboard interface
        [OperationContract]
        BatchResponse RunTransmittalBatchProcess(DateTime fromDate, DateTime toDate, int opCode, string jurStr);

       //RBFDP 10.3 - Account Renewal 2nd Half Payment Notice Report Generation
        [OperationContract]
        BatchResponse executeSecondHalfPaymentNotice(short year, short month);

        /// <summary>
        /// modeType and delinquencyType are strings whose allowed values are set by the
        /// implementation.
        /// </summary>
        [OperationContract]
        BatchResponse GenerateDeliquencyReportWebSer(DateTime runDate, string modeType, string delinquencyType, SessionContext sessionContext);

        //RBFDP 10.2 - Prism Delinquency and Suspension Letter
        [OperationContract]
        BatchResponse generateSuspensionLetterwebser(DateTime runDate, string modeType, string suspensionType, SessionContext sessionContext);

        /// <summary>
        /// The account number is a string here, while most other operations take it as an int.
        /// </summary>
        [OperationContract]
        BatchResponse executeBatchRenewalNPrntTxtFile(String accountnbr, short fleetExpYear, short fleetExpMonth);

        //RBFDP 10.12 execute vehicle safety check process batch 
        [OperationContract]
        BatchResponse RunVehicleSafetyCheckProcess(string operationCode);

        //RBFDP 32.23 IRP Refund Register
        [OperationContract]
        BatchResponse executeIrpRefundRegisterProcess(DateTime runDate, string opCode, string refType, SessionContext sessionContext);

        //RBFDP 10.20 Fleet Close Process
        [OperationContract]
        BatchResponse executeFleetCloseProcess(short flExpYear, short flExpMon, string mode, SessionContext sessionContext);

        //RBFDP 10.21 Estimated Distance
        [OperationContract]
        BatchResponse insertEstimatedMileage(short year, String reportMode, short noOfyears); 

        //RBFDP 20.2 Pending Activity - Undeliverable registration
        [OperationContract]
        BatchResponse executeMOVRSBatch(DateTime runDate, SessionContext sessionContext);

        //RBFDP 20.1 Pending Activity Stale Supplement
        [OperationContract]
        BatchResponse GenerateStaleDatedSupp(DateTime startDate, SessionContext sessionContext); 

        //RBFDP 21.1 Sales Tax Distribution Report and File to Mainframe
        [OperationContract]
        BatchResponse generateTaxFileForPrePass(AppErrors errors, SessionContext sessionContext);

        /// <summary>
        /// No SessionContext is passed, so any user context must come from elsewhere.
        /// </summary>
        [OperationContract]
        BatchResponse getSuspensionBatch(DateTime runDt, String letterType, string eleDelType, String processMode);

        [OperationContract]
        BatchResponse getPrismSuspensionBatch(DateTime runDt, string eleDelType);

        [OperationContract]
        BatchResponse getIFTAMileageBatch(int year);

        /// <summary>
        /// The flag controls whether the result is also emailed.
        /// </summary>
        [OperationContract]
        BatchResponse VehicleSafetyBatchForVOLPE(DateTime fromDate, DateTime toDate,bool EmailToPrismTechSupportF);

        [OperationContract]
        BatchResponse executeCviewBaseline(string operationCode);

        [OperationContract]
        BatchResponse executeMainframeUpdate(DateTime runDt, SessionContext sessionContext);

        [OperationContract]
        BatchResponse executeGratisBatchUpdate(DateTime runDt, string operation);

        [OperationContract]
        BatchResponse executeUpdateExpiredFleetsVehicles();

        [OperationContract]
        BatchResponse ExportLatestStagRateFeesBatch();

        [OperationContract]
        BatchResponse getDestinyBatch();

        //RBFDP 10.13 Installments Report generation
        [OperationContract]
        BatchResponse executeInstallmentPlanPaymentNotice();

        //FORQ remanufactured plates Process Report
        [OperationContract]
        BatchResponse generateFileForRemanufacturedPlate(DateTime fromDate, DateTime toDate);

        //fetch cview file to mainframe batch process
        [OperationContract]
        BatchResponse executeSendFilesToMainframeBatch(string cviewoperationCode);

        /// <summary>
        /// Year and month are short values, matching the fleet expiry fields used elsewhere.
        /// </summary>
        [OperationContract]
        BatchResponse executeNotificationForPermenantTrialerBatchProcess(short Year, short Month,string OprationCode);

        //RBFDP 10.3 and 10.3.10 - Account Renewal notices and 2nd half report generation
        [OperationContract]
        BatchResponse executeBatchRenewal(string txtFileName, short fleetExpMonth, short fleetExpYear, AppErrors errors, SessionContext context);


        //crednetials  process (13.4.3.5)
        BatchResponse BatchCrednetialProcessThroughUI(string batchIdsString, string userId, SessionContext context);

        /// <summary>
        /// This and the method above carry no OperationContract attribute, so they are not exposed
        /// as service operations.
        /// </summary>
        void BatchCrednetialProcessThroughUIAsync(object obj);
    }
}
