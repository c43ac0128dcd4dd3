/*
 * Runs billing jobs taken from the batch table and keeps each job row's status and transaction log
 * in step with the work. performBilling is the core: it decrypts a 43-field parameter string
 * stored on the job and loads the supplement it names. It can check vehicles through the CVIEW
 * interface, runs the fee calculator, and then takes either the regular billing path or the
 * audit/error-correction billing path. After billing, one of three private report builders merges
 * the generated PDFs into a per-supplement folder and replaces that supplement's entry in the
 * caller's detailForAccount list. A job row moves to R when billing starts, then to F, D or X
 * depending on how the run ends, and any exception marks it F before being rethrown.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Resources;
using System.Data;
using System.Transactions;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Unity;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Enterprise.Util;
using System.Linq;
using Newtonsoft.Json;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using Ionic.Zip;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.UIC;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    /// <summary>
    /// Collaborators are stored once by the constructor and shared by all calls; the class holds no
    /// other per-job state, so every job's data travels through the BatchDto, SessionContext and
    /// result objects passed into each method.
    /// </summary>
    public class BatchCommandService : Service.ICommand.IBatchCommandService
    {
        /// <summary>
        /// The container itself is kept so the report helpers GenerateReport and TaCabCardPrint can
        /// be resolved inside the report builders on each call rather than injected through the
        /// constructor.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        private readonly BatchDao _batchDao;
        private readonly FleetDao _fleetDao;
        private readonly VehicleDao _vehicleDao;
        private readonly IRPServiceLayer.Standard.Util.IrpTransLog _irpTransLog;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly SupplementDao _supplementDao;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAuditBillingQueryService _iAuditBillingQueryService;
        private readonly IAuditBillingCommandService _iAuditBillingCommandService;
        /// <summary>
        /// The null initialiser is always replaced by the constructor, so after construction this
        /// holds whatever instance was injected.
        /// </summary>
        private readonly CorrectionSupplementDao _correctionSupplementDao = null;

        /// <summary>
        /// Static, so one logger is shared by every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchCommandService));

        public BatchCommandService(FleetDao fleetDao, BatchDao batchDao, IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog,
        ServiceTransDao serviceTransDao, ICodeTableQueryService iCodeTableQueryService,
        CorrectionSupplementDao correctionSupplementDao, VehicleDao vehicleDao,
        VehicleSupplementDao vehicleSupplementDao, SupplementDao supplementDao,
        IAuditBillingQueryService iAuditBillingQueryService, IFleetQueryService iFleetQueryService,
        IUnityContainer iUnityContainer, IUICConnectorQueryService iUICConnectorQueryService,
        ISupplementQueryService iSupplementQueryService, IBillingQueryService iBillingQueryService,
        IBillingCommandService iBillingCommandService, IAuditBillingCommandService iAuditBillingCommandService)
        {
            // Each dependency is stored as given with no null checks; a missing one only surfaces
            // as a NullReferenceException when the method that uses it runs.
            _iUnityContainer = iUnityContainer;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iAuditBillingCommandService = iAuditBillingCommandService;
            _iAuditBillingQueryService = iAuditBillingQueryService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iBillingQueryService = iBillingQueryService;
            _iBillingCommandService = iBillingCommandService;
            _vehicleSupplementDao = vehicleSupplementDao;
            _serviceTransDao = serviceTransDao;
            _correctionSupplementDao = correctionSupplementDao;
            _fleetDao = fleetDao;
            _supplementDao = supplementDao;
            _vehicleDao = vehicleDao;
            _batchDao = batchDao;
            _irpTransLog = irpTransLog;
        }

        /// <summary>
        /// Service Command to get the pending Batch Job
        /// Populates from the Data base with the status P(Pending) to the Batch Dto
        /// </summary>
        public BatchDto[] getPendingBatchJob()
        {
            logger.debug("Entering BatchCommandService.getPendingBatchJob()");
            BatchDto[] batchDto = null;
            try
            {
                // The DAO result is returned unchanged, so whatever the DAO yields for "no pending
                // jobs" is what the caller receives.
                batchDto = _batchDao.getPendingBatchJob();
            }
            catch (Exception irpDaoException)
            {
                logger.fatal("Exception while fetching BatchCommandService.getPendingBatchJob() from database.", irpDaoException);
                // Any DAO failure is logged as fatal and rethrown as a plain Exception whose
                // message has the original message appended and which keeps the original as
                // InnerException.
                throw new Exception("Exception while BatchCommandService.getPendingBatchJob() from database." + irpDaoException.Message, irpDaoException);
            }
            logger.debug("Exiting BatchCommandService.getPendingBatchJob()");
            return batchDto;
        }

        /// <summary>
        /// Service Command to update the pending Batch Job
        /// updates the status of the row from Pending(P) to Running(R),Failed(F) or Completed(D)
        /// </summary>
        /// <returns>Returns integer indicating the success of update</returns>
        public int updateBatchJobStatusByBatchId(BatchDto batchDto, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering BatchCommandService.updateBatchJobStatusByBatchId()");
            // Stays 0 if the scope fails before the DAO update returns, but in that case the
            // method throws rather than returning it.
            int flag = 0;
            IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog = _irpTransLog;
            // ReadCommitted isolation plus a configured timeout apply to the update and both log
            // writes below.
            TransactionOptions transactionOptions = new TransactionOptions();
            transactionOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds) is used with the setting in the minutes slot; a
            // setting of 5 gives a five-minute timeout.
            transactionOptions.Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction if the caller has one, otherwise it starts
                // a new one; if Complete is not reached, disposing the scope rolls back the update
                // and both log rows together.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    // One transaction id, taken for the current session, is shared by the before
                    // and after log entries so they can be matched.
                    int transactionId = _serviceTransDao.getMaxServiceTransId(context.getSessionNbr());
                    // The stored row is read by its five-part key before it is changed so its
                    // prior state can be logged; a null result would fail at getString, which ends
                    // up in the catch below.
                    BatchDto batchDtoTemp = _batchDao.fetchBatchRecord(batchDto.ACCOUNT_NBR, batchDto.FL_NBR, batchDto.FL_EXP_CCYY, batchDto.FL_EXP_MM, batchDto.SUP_NBR);
                    // The stored image of the row is logged with "B" before the update, and the
                    // incoming DTO is logged with "A" after it, giving both states under one
                    // transaction id.
                    irpTransLog.insertTransLog(context, transactionId, DBTablesNames.MCS_BATCH, "U", "B", TransLog.BLANK, batchDtoTemp.getString());

                    // The DAO's return value is handed back unchanged as the method's result.
                    flag = _batchDao.updateBatchJobStatusByBatchId(batchDto);

                    irpTransLog.insertTransLog(context, transactionId, DBTablesNames.MCS_BATCH, "U", "A", TransLog.BLANK, batchDto.getString());
                    // Without this call the whole scope, including both log rows, is rolled back
                    // on dispose.
                    transactionScope.Complete();
                }
            }
            catch (Exception irpDaoException)
            {
                logger.fatal("Exception while fetching BatchCommandService.updateBatchJobStatusByBatchId().", irpDaoException);
                throw new Exception("Exception while BatchCommandService.updateBatchJobStatusByBatchId() ." + irpDaoException.Message, irpDaoException);
            }
            logger.debug("Exiting BatchCommandService.updateBatchJobStatusByBatchId()");
            return flag;
        }

        /// <summary>
        /// Service Command to insert the record in MCS_PROCESS_BATCH table
        /// </summary>
        public void insertBatchRecord(BatchDto batchDto, Utility.Standard.Util.SessionContext context)
        {
            logger.debug("Entering BatchCommandService.insertBatchRecord()");
            IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                // The value from getMaxBatchId is assigned as this job's id before the insert, so
                // callers must not set the id themselves.
                int batchId = _batchDao.getMaxBatchId();
                batchDto.setBatchId(batchId);
                // The timestamp is taken here, so any LastUpdTs the caller set is overwritten.
                batchDto.LastUpdTs = DateTime.Now;
                // No TransactionScope is opened in this method; the insert and the log write below
                // run as separate calls.
                _batchDao.insertBatchJob(batchDto);

                // The transaction id is stored on the caller's context, so after this call
                // context.TransectionId reflects this insert.
                context.TransectionId = _serviceTransDao.getMaxServiceTransId(context.getSessionNbr());
                // Only an "A" image is logged for the insert, as there is no earlier state to
                // record.
                irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_BATCH, "I", "A", TransLog.BLANK, batchDto.getString());
            }
            catch (Exception irpDaoException)
            {
                logger.fatal("Exception while fetching BatchCommandService.insertBatchRecord().", irpDaoException);
                throw new Exception("Exception while BatchCommandService.insertBatchRecord() ." + irpDaoException.Message, irpDaoException);
            }
            logger.debug("Exiting BatchCommandService.insertBatchRecord()");
        }

        /// <summary>
        /// Service Command to Perform the Billing
        /// </summary>
        public AppErrors performBilling(BatchDto batchDto, AppErrors irpErrors, BatchResponse batchResponse, ref List<Tuple<string, string, string, string, string, string, string>> detailForAccount
            , SessionDocumentVo sessionDocumentVo, SessionContext irpContext)
        {
            logger.debug("Entering BatchQueryService.performBilling()");
            // Holds the one-line status text for this job; it is cut to 256 characters wherever it
            // is built, and only the success path and the catch block append it to
            // batchResponse.Info.
            string errorString = null;
            
            try
            {
                // The decrypted parameter string is split into exactly this many positional
                // fields; every index read below must stay under 43.
                int Ind = 43;
                string[] inputParams = new string[Ind];
                DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
                // The whole parameter layout is positional, so the same index can mean different
                // things for regular and correction jobs, as the type checks below show.
                inputParams = dtoEncryptDecrypt.stringDecryption(batchDto.getInputParam(), Ind);
                // Fields 0 to 4 form the supplement key; text that does not parse makes Convert
                // throw, which the catch turns into a failed job.
                int AccountNbr = Convert.ToInt32(inputParams[0]);
                Int16 FltNbr = Convert.ToInt16(inputParams[1]);
                Int16 FltExpCcyy = Convert.ToInt16(inputParams[2]);
                Int16 FltExpMm = Convert.ToInt16(inputParams[3]);
                Int16 SuppNbr = Convert.ToInt16(inputParams[4]);
                // Field 5 is the requested function; it is compared with the supplement's type
                // below, and a mismatch discards the supplement.
                irpContext.setIrpFunction(inputParams[5]);
                // May return null; every later use of suppDto is guarded by a null check, and a
                // null supplement ends in the X status branch.
                SupplementDto suppDto = _iSupplementQueryService.getSupplement(AccountNbr, FltNbr, FltExpCcyy, FltExpMm, SuppNbr);

                McsIrClientAuditPercentDto mcsIrClientAuditPercentDto = null;
                // Field 6 is the bill receipt date and field 7 the invoice date; the invoice date
                // also picks the exchange rate.
                DateTime billReceiptD = StringUtil.ConvertToDateTime(inputParams[6]);
                DateTime invoiceD = StringUtil.ConvertToDateTime(inputParams[7]);
                string lastUpdUserId = inputParams[8];
                // Field 9 is passed to generateBilling as a separate manual adjustment amount,
                // apart from the penalty override.
                decimal manualAdjAmt = Convert.ToDecimal(inputParams[9]);
                string replacePlatesFeeOverride = inputParams[10];
                string adminFeeOverride = inputParams[11];
                string replaceCabCardFeeOverride = inputParams[12];
                string denialFeeOverride = inputParams[13];
                string plateTransferFeeOverride = inputParams[14];
                // An empty field means no override. For example, "" gives 0 and "12.50" gives
                // 12.50.
                // Correction jobs (AUD, EOD, EOU) carry the temp-auth flag at position 15, so it is
                // not read as an amount for them.
                decimal penaltyOverride = (suppDto != null && StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" })) || inputParams[15] == "" ? 0 : Convert.ToDecimal(inputParams[15]);
                // Field 16 is written to the supplement as its batch fee flag on the regular path
                // only; correction jobs always get "Y".
                string batchFeeFlag = inputParams[16];
                // Field 17 sets the office id on the context, which is later copied to the
                // supplement, the invoice and the CVIEW request.
                irpContext.OfficeId = inputParams[17];
                string tempAuth = inputParams[18];
                // Never assigned in this method, so generateBilling always receives null for
                // per-jurisdiction totals.
                Dictionary<string, decimal> taTotalAmountPerJuris = null;
                // Audit Paramters
                string oneTimeMailFlag = string.Empty;
                // These start empty and only the fields that apply to the supplement type are
                // filled, so the others reach billing as empty strings.
                string qtrPayment = string.Empty;
                string tempAuthDays = string.Empty;
                string paymentReceivedDate = string.Empty;
                string oneTimeEmailAddress = string.Empty;
                string payPlanPassKey = string.Empty;
                string qtrPaymInvoiceStyle = string.Empty;
                // Quarterly payment comes from field 22 for AUD jobs and field 19 for every other
                // case, including a missing supplement.
                if (suppDto != null && StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "AUD"))
                {
                    qtrPayment = inputParams[22];
                }
                else
                {
                    qtrPayment = inputParams[19];
                    
                }
                // Field 21 is read for every job type and put on the context below.
                string mainFrameUserId = inputParams[21];
                // Fields 23 to 27 depend on type: non-AUD jobs read temp-auth days at 23 and the
                // one-time mail flag at 24 (27 for EOD), while AUD jobs read payment received
                // date, one-time email, pay-plan pass key and percent at 23 to 26.
                if (suppDto == null || !StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "AUD"))
                {
                    tempAuthDays = inputParams[23];
                    oneTimeMailFlag = inputParams[24];
                    if (suppDto != null && StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, "EOD"))
                    {
                        oneTimeMailFlag = inputParams[27];
                    }
                }
                else
                {
                    paymentReceivedDate = inputParams[23];
                    oneTimeEmailAddress = inputParams[24];
                    payPlanPassKey = inputParams[25];
                    qtrPaymInvoiceStyle = inputParams[26];
                }
                // Fields 28 to 42 are read at the same positions for every job type.
                string emailList = inputParams[28];
                string consignorInfo = inputParams[29];
                string consignorId = inputParams[30];
                string billToName = inputParams[31];
                string mmNumber = inputParams[32];
                string mmPwd = inputParams[33];
                string visaExpDt = inputParams[34];
                string name = inputParams[35];
                string Cardnbr = inputParams[36];
                string billAdd1 = inputParams[37];
                string billAdd2 = inputParams[38];
                string billCity = inputParams[39];
                string billState = inputParams[40];
                string billZip = inputParams[41];
                string paymentGatewayFlag = inputParams[42];

                // The context is filled before any service call so fee calculation, billing and
                // report generation all see the same key, user and office.
                irpContext.setAccountNumber(Convert.ToInt32(AccountNbr));
                irpContext.setFleetNumber(FltNbr);
                irpContext.setFleetExpCcYy(FltExpCcyy);
                irpContext.setFleetExpMm(FltExpMm);
                irpContext.setSupplementNbr(SuppNbr);
                irpContext.setUserId(lastUpdUserId);
                // Language is fixed to "E" for batch runs.
                irpContext.UserLanguagePref = "E";
                irpContext.MainFrameUserId = mainFrameUserId;
                // A placeholder entry with both flags "N" is added at once, so the job is listed
                // even if billing fails; the report builders later replace it. For account 12345,
                // fleet 7, month 6, supplement 3 the key is ("12345", "007", year, "6", "3").
                Tuple<string, string, string, string, string, string, string> tuple = new Tuple<string, string, string, string, string, string, string>(AccountNbr.ToString(), FltNbr.ToString("000"), FltExpCcyy.ToString(), FltExpMm.ToString(), SuppNbr.ToString(), "N", "N");
                detailForAccount.Add(tuple);

                // One timestamp is reused for the supplement and invoice last-update values so all
                // rows written by this job carry the same time.
                DateTime batchDate = DateTime.Now;
                // Set from the job's RESTARTABLE column only on the billing path; elsewhere it
                // stays false.
                bool restartable = false;

                // payPlanPassKey is only filled for AUD jobs, so this record is built only for
                // audits; qtrPaymInvoiceStyle must then parse as an integer or Convert throws into
                // the catch.
                if (StringUtil.equalsIgnoreCase(payPlanPassKey, "Y"))
                {
                    mcsIrClientAuditPercentDto = new McsIrClientAuditPercentDto();
                    mcsIrClientAuditPercentDto.AccountNbr = AccountNbr;
                    mcsIrClientAuditPercentDto.FlNbr = FltNbr;
                    mcsIrClientAuditPercentDto.FlExpCcyy = FltExpCcyy;
                    mcsIrClientAuditPercentDto.FlExpMm = FltExpMm;
                    mcsIrClientAuditPercentDto.SupNbr = SuppNbr;
                    mcsIrClientAuditPercentDto.PercentAssessed = Convert.ToInt32(qtrPaymInvoiceStyle);
                    mcsIrClientAuditPercentDto.LastUpdTs = DateTime.Now;
                    mcsIrClientAuditPercentDto.LastUpdUserid = irpContext.UserId;
                    mcsIrClientAuditPercentDto.OfficeId = irpContext.OfficeId;
                    mcsIrClientAuditPercentDto.WorkstationId = irpContext.WorkstationId;
                }

                // A supplement whose type differs from the requested function is treated as if
                // none were found, so the job falls into the no-supplement branch below.
                if (suppDto != null && !StringUtil.equalsIgnoreCase(suppDto.SuppTypeInd, irpContext.IrpFunction))
                {
                    suppDto = null;
                }
                // Flags are reset before fee calculation, and the exchange rate for the invoice
                // date is written to both ExchangeRate and BaseTrlFeeM.
                if (suppDto != null)
                {
                    suppDto.setPenaltyOverF("");
                    suppDto.setShipChk("");
                    suppDto.setNonUseF("N");
                    decimal getCurrentExchangeRate = _iBillingQueryService.getCurrentExchangeRate(invoiceD);
                    suppDto.ExchangeRate = getCurrentExchangeRate;
                    suppDto.BaseTrlFeeM = getCurrentExchangeRate;
                    FleetDto fleetDto = _fleetDao.fetchFleet(Convert.ToInt32(irpContext.getAccountNumber()), irpContext.getFleetNumber(), irpContext.getFleetExpCcYy(), irpContext.getFleetExpMm());
                    // The fleet's type decides the trailer flag on the context that later services
                    // read; fetchFleet's result is used without a null check.
                    if (StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
                        irpContext.IsTrailerFleet = true;
                    else
                        irpContext.IsTrailerFleet = false;
                }

                // For AUD, EOD and EOU jobs fields 12 and 10 carry the old supplement number and
                // correction UID instead of fee overrides.
                if (suppDto != null && StringUtil.equalsIgnoreCaseOr(suppDto.getSuppTypeInd(), new string[] { "AUD", "EOD", "EOU" }))
                {
                    irpContext.setOldSupplementNbr(Convert.ToInt16(inputParams[12]));
                    irpContext.setCorUid(Convert.ToInt32(inputParams[10]));
                }

                // Only supplements in state "O" are billed; any other state, or no supplement,
                // goes to the else branch that records why.
                if ((suppDto != null) && (suppDto.SuppStateInd == "O"))
                {
                    // Marking the job R with a start time is written before validation, so a job
                    // that fails later still shows when it began.
                    batchDto.setStatus('R');
                    batchDto.BATCH_START_TIME = System.DateTime.Now;
                    _batchDao.updateBatchByBatchId(batchDto);

                    // Vehicle-level validation errors seed appErrors; CVIEW findings are added to
                    // the same object, and any error in it fails the job below.
                    AppErrors appErrors = _iBillingQueryService.ValidateVehicleLevel(suppDto);

                    // REI jobs skip the CVIEW vehicle check entirely.
                    if (!StringUtil.equalsIgnoreCaseOr(irpContext.getIrpFunction(), new string[] { "REI" }))
                    {
                        if ((suppDto.getSuppStateInd().Equals("O") || suppDto.getSuppStateInd().Equals("F")))
                        {

                            UICOutput oUICOutput = null;

                            //to get the vehicle suppliment based on supplementDto (context.AccountNbr, context.FleetNbr, context.FleetExpCcYy, context.FleetExpMm, suppNbr)
                            VehicleSupplementDto[] vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(suppDto.AccountNbr, suppDto.FltNbr,suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                            // Only the listed functions send vehicles to CVIEW; other functions go
                            // straight to the error check.
                            if (StringUtil.equalsIgnoreCaseOr(irpContext.getIrpFunction(), new string[] { "AJU", "CFF", "CFN", "CWT", "RCC", "RTG", "DEV", "RWC", "RNC", "AXV" }))
                            {
                                if (vehicleSupplementDto.Length > 0)
                                {
                                    //to get the addition of vehicletype "DEV"
                                    List<VehicleSupplementDto> vehicleSupplementNotDevices = vehicleSupplementDto.Where(supp => !StringUtil.equalsIgnoreCase(supp.SrvcTypeInd, "DEV")).ToList();
                                    //to get the device of vehicletype "DEV"
                                    List<VehicleSupplementDto> vehicleSupplementDevices = vehicleSupplementDto.Where(supp => StringUtil.equalsIgnoreCase(supp.SrvcTypeInd, "DEV")).ToList();
                                    // Vehicle supplements are split by SrvcTypeInd: entries not
                                    // marked "DEV" go in one list, "DEV" entries in the other, and
                                    // only the first list is sent to CVIEW below.
                                    bool additionVerification = vehicleSupplementNotDevices != null && vehicleSupplementNotDevices.Count > 0 ? true : false;
                                    bool deviceVerification = vehicleSupplementDevices != null && vehicleSupplementDevices.Count > 0 ? true : false;

                                    if (additionVerification | deviceVerification)
                                    {
                                        if (additionVerification)
                                        {
                                            //for non device vehicle type
                                            foreach (VehicleSupplementDto vehicleSupp in vehicleSupplementNotDevices)
                                            {
                                                //to get the vin from the vehicledao based on vehid
                                                string vin = _vehicleDao.getAllVehicleDetails(vehicleSupp.VehID).VIN;
                                                // Each non-device vehicle is looked up by its VIN
                                                // alone; USDOT and TIN are sent empty, with the IRP
                                                // application type and the job's office.
                                                CviewRequestObj oR = new CviewRequestObj();
                                                //to set the empty string for USDOT and TIN.
                                                oR.USDOT = string.Empty;
                                                oR.TIN = string.Empty;
                                                oR.VIN = vin;
                                                oR.APPTYPE = "IRP";
                                                oR.OFFICEID = irpContext.OfficeId;

                                                // The request goes through the generic UIC
                                                // connector, which routes on InterfaceName and
                                                // OperationName and uses the context's user id.
                                                UICInput oUICInput = new UICInput
                                                {
                                                    ParameterDto = oR,
                                                    InterfaceName = "CVIEW",
                                                    OperationName = "CviewPrismVehicleByVin",
                                                    UNAME = irpContext.UserId,
                                                    Enitity = Utility.Standard.Util.Constants.Entity.BILLING
                                                };

                                                // The CVIEW call happens only when the availability
                                                // setting is "Y" or the proxy value; otherwise
                                                // vehicles pass without a check.
                                                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                                                {
                                                    oUICOutput = _iUICConnectorQueryService.execute(oUICInput, irpContext);
                                                    // For internal users every CVIEW error is
                                                    // re-labelled "CVIEW VEH IS TARGETED" with its
                                                    // message kept; for external users the errors are
                                                    // copied as returned.
                                                    if (Constants.AppUtil.extractErrors(oUICOutput.AppErrors) != null)
                                                    {
                                                        if (irpContext.IsInternal)
                                                        {
                                                            foreach (AppError errors in oUICOutput.AppErrors.getIrpError())
                                                            {
                                                                appErrors.addAppError(new AppError("CVIEW VEH IS TARGETED", errors.getMessage(), true, true, irpContext.IsInternal));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            appErrors.addAppErrors(oUICOutput.AppErrors);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Any error from validation or CVIEW marks the job F with an end time and
                    // copies the errors to irpErrors; fee calculation and billing are skipped.
                    if (Constants.AppUtil.extractErrors(appErrors)!=null)
                    {
                        batchDto.setStatus('F');
                        batchDto.BATCH_END_TIME = DateTime.Now;
                        _batchDao.updateBatchJobStatus(batchDto);
                        errorString = "Batch billing failed. [Account Number : " + batchDto.ACCOUNT_NBR.ToString() + ", Fleet Number : " + batchDto.FL_NBR.ToString() + ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY.ToString() +
            ", Fleet Expiration Month : " + batchDto.getFltExpMm() + ", Supplement Number : " + batchDto.SUP_NBR.ToString() + "]";

                        // Messages are capped at 256 characters: a 300-character message keeps
                        // only its first 256.
                        if (errorString.Length > 256)
                        {
                            errorString = errorString.Substring(0, 256);                            
                        }
                        irpErrors.addAppErrors(appErrors);
                    }
                    else
                    {

                        // Values decoded from the job are copied to the supplement before fee
                        // calculation so the calculator sees them.
                        suppDto.setBillReceiptD(billReceiptD);
                        suppDto.setInvoiceD(invoiceD);
                        suppDto.TempAuthF = tempAuth;
                        suppDto.QuatPaymF = qtrPayment;
                        suppDto.OneTimeMailFlag = oneTimeMailFlag;
                        suppDto.TempAuthDaysNbr = StringUtil.ConvertToShort(tempAuthDays);
                        // Only the exact value "Y" in RESTARTABLE makes the run restartable.
                        restartable = (batchDto.RESTARTABLE == "Y");
                        // For correction jobs the correction record named by field 10 sets the
                        // operation level on the context before fee calculation; if none is found
                        // the level is left unchanged here.
                        if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                        {
                            int correctionUID = Convert.ToInt32(inputParams[10]);
                            CorrectionDto correctionDto = _iAuditBillingQueryService.get(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), correctionUID);
                            if (correctionDto != null)
                                irpContext.setOperationLevel(correctionDto.getOperationType());
                        }
                        // An empty string means success; any other text is the fee calculator's
                        // error and fails the job.
                        string billErrors = _iBillingQueryService.callFeeCalculator(irpContext, restartable, suppDto);

                        if (billErrors != "")
                        {
                            batchDto.setStatus('F');
                            batchDto.BATCH_END_TIME = DateTime.Now;
                            _batchDao.updateBatchJobStatus(batchDto);
                            // This message pads fleet and supplement to three digits and month to
                            // two, e.g. fleet 7 month 6 supplement 3 as 007, 06, 003.
                            errorString = "Batch billing failed. [Account Number : " + batchDto.ACCOUNT_NBR.ToString() + ", Fleet Number : " + batchDto.FL_NBR.ToString("000") + ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY.ToString() +
                                ", Fleet Expiration Month : " + batchDto.getFltExpMm().ToString("00") + ", Supplement Number : " + batchDto.SUP_NBR.ToString("000") + "] [" + billErrors + "]";

                            if (errorString.Length > 256)
                            {
                                errorString = errorString.Substring(0, 256);                                
                            }
                            // The calculator's text is appended to the configured IRPBILL04
                            // message for the caller.
                            irpErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL04) + " " + billErrors, ""));
                        }
                        else
                        {
                            // The replace-cab-card, admin and replace-plate overrides come from
                            // fields 12, 11 and 10 but are only read as overrides on the regular
                            // path; correction jobs reuse those fields for other values.
                            OverrideSupfeeDto overrideSupfeeDto = new OverrideSupfeeDto();
                            overrideSupfeeDto.ReplaceCabCardFeeOverride = replaceCabCardFeeOverride;
                            overrideSupfeeDto.AdminFeeOverride = adminFeeOverride;
                            overrideSupfeeDto.ReplacePlateFeeOverride = replacePlatesFeeOverride;
                            // Regular supplements (not AUD, EOD or EOU) go through
                            // generateBilling; correction types go through audit billing in the
                            // else branch.
                            if (!StringUtil.equalsIgnoreCaseOr(suppDto.getSuppTypeInd(), new string[] { "AUD", "EOD", "EOU" }))
                            {
                                suppDto.setLastUpdTs(batchDate);
                                suppDto.setLastUpdUserId(lastUpdUserId);
                                // The penalty override from field 15 becomes both the supplement's
                                // manual adjustment and the invoice's USD adjustment.
                                suppDto.setManualAdjAmt(penaltyOverride);
                                suppDto.OfficeId = irpContext.OfficeId;
                                suppDto.setTempAuthDaysNbr(StringUtil.ConvertToShort(tempAuthDays));
                                suppDto.setTvrIssueD(StringUtil.ConvertToDateTime(""));
                                suppDto.setBatchFeeF(batchFeeFlag);
                                suppDto.setMlgComment("");
                                suppDto.setFeesOverrideReason("");
                                suppDto.setManualAdjReason("");
                                // The session and transaction id stored on the supplement are put
                                // on the context, so billing's log rows join the supplement's
                                // earlier transaction.
                                int sessionNbr = suppDto.getSessionNbr();
                                int transactionId = _serviceTransDao.getOldServiceTransId(sessionNbr);
                                irpContext.setSessionNbr(sessionNbr);
                                irpContext.setTransectionId(transactionId);

                                EntInvoiceDto entInvoiceDto = new EntInvoiceDto();

                                // The invoice is flagged as batch-produced under the IRP program
                                // area.
                                entInvoiceDto.setBatchFlg("Y");
                                entInvoiceDto.InvoiceAdjAmtUsd = penaltyOverride;
                                entInvoiceDto.setProgramArea("IRP");
                                entInvoiceDto.setInvoiceDt(System.DateTime.Now);
                                entInvoiceDto.setLastUpdTs(batchDate);
                                entInvoiceDto.setLastUpdUserId(lastUpdUserId);
                                entInvoiceDto.setAccountNo(AccountNbr);
                                entInvoiceDto.setLastUpdTs(batchDate);
                                entInvoiceDto.setLastUpdUserId(lastUpdUserId);
                                entInvoiceDto.OfficeId = irpContext.OfficeId;
                                string fleetType = string.Empty;
                                FleetDto fleetDtoTemp = _iFleetQueryService.getFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                                // Fleets whose CMV type is intrastate are labelled INTRASTATE; a
                                // missing fleet or any other type is labelled IRP.
                                if (fleetDtoTemp != null && StringUtil.equalsIgnoreCase(fleetDtoTemp.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                                {
                                    fleetType = "INTRASTATE";
                                }
                                else
                                {
                                    fleetType = "IRP";
                                }
                                // Builds the transaction label, e.g. account 12345, fleet 7,
                                // supplement 3 gives
                                // "IRP;AC#:12345;FL#:007;FLYR:<year>;Supp#:003".
                                entInvoiceDto.setProgramTxn(fleetType + ";AC#:" + suppDto.getAccountNbr().ToString() + ";FL#:" + suppDto.getFltNbr().ToString("000") + ";FLYR:" + suppDto.getFltExpCcYy().ToString() + ";Supp#:" + suppDto.getSuppNbr().ToString("000"));
                                // The user id is switched to the batch process user only after
                                // lastUpdUserId has been copied onto the supplement and invoice,
                                // so those keep the job's user.
                                irpContext.setUserId(Constants.UserId.BatchProcess);
                                // generateBilling's return replaces irpErrors, so later errors and
                                // the method's result come from the object it returns.
                                irpErrors = _iBillingCommandService.generateBilling(suppDto, entInvoiceDto, manualAdjAmt, 0, restartable, irpContext, "", overrideSupfeeDto, new List<CommentDtoVO>(), new List<CommentDtoVO>(), new List<CommentDtoVO>(), irpErrors, new List<McsDocumentDto>(), new List<McsDocumentRelIrpDto>(), new List<DocumentsVo>(), new List<CommentDtoVO>(), 0, string.Empty, taTotalAmountPerJuris, sessionDocumentVo);
                                // Produces the invoice and TA files and replaces this job's
                                // detailForAccount entry with the real flags.
                                createInvoiceTaReport(irpContext, irpErrors, batchResponse, ref detailForAccount);
                            }
                            else
                            {
                                // Correction jobs never apply these four override fees.
                                overrideSupfeeDto.DenialFeeOverride = "N";
                                overrideSupfeeDto.ReplaceValidationStickerFeeOverride = "N";
                                overrideSupfeeDto.ReplacePermitFeeOverride = "N";
                                overrideSupfeeDto.PlateTransferFeeOverride = "N";

                                // Field 10 is the correction UID and field 11 the audit refund
                                // flag for correction jobs.
                                int CorrectionUID = Convert.ToInt32(inputParams[10]);
                                string auditRefundFlag = inputParams[11].Trim();
                                CorrectionDto correctionDto = _iAuditBillingQueryService.get(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), CorrectionUID);
                                if (correctionDto != null)
                                {
                                    // A refund flag of "Y" turns the loaded correction into a
                                    // simple audit with no refund flag; the changed values are
                                    // passed straight to audit billing.
                                    if (StringUtil.equalsIgnoreCase(auditRefundFlag, "Y"))
                                    {
                                        correctionDto.setAuditRefundF("N");
                                        correctionDto.setSimpleAuditF("Y");
                                    }
                                }
                                else
                                {
                                    // A missing correction record aborts the job through the catch
                                    // block, which marks it F.
                                    throw new Exception("Could not found CorrectionDto. [Account Number : " + suppDto.AccountNbr.ToString() + ", Fleet Number : " + suppDto.FltNbr.ToString() + ", Fleet Expiration Year : " + suppDto.FltExpCcYy.ToString() +
                                    ", Fleet Expiration Month : " + suppDto.getFltExpMm() + ", Cor UID : " + CorrectionUID.ToString() + "]");
                                }
                                string fleetType = string.Empty;
                                FleetDto fleetDtoTemp = _iFleetQueryService.getFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                                if (fleetDtoTemp != null && StringUtil.equalsIgnoreCase(fleetDtoTemp.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                                {
                                    fleetType = "INTRASTATE";
                                }
                                else
                                {
                                    fleetType = "IRP";
                                }
                                EntInvoiceDto entInvoiceDto = new EntInvoiceDto();
                                entInvoiceDto.setBatchFlg("Y");
                                entInvoiceDto.setProgramArea("IRP");
                                entInvoiceDto.setProgramTxn(fleetType + ";AC#:" + suppDto.getAccountNbr().ToString() + ";FL#:" + suppDto.getFltNbr().ToString("000") + ";FLYR:" + suppDto.getFltExpCcYy().ToString() + ";Supp#:" + suppDto.getSuppNbr().ToString("000"));
                                entInvoiceDto.setInvoiceDt(batchDate);
                                entInvoiceDto.setLastUpdTs(batchDate);
                                entInvoiceDto.setLastUpdUserId(lastUpdUserId);
                                // Field 14 is the adjustment amount for corrections; empty gives 0
                                // and, say, "25.00" gives 25.00 for both currency amounts and the
                                // supplement.
                                entInvoiceDto.InvoiceAdjAmtCad = Convert.ToDecimal(inputParams[14] == "" ? 0 : Convert.ToDecimal(inputParams[14]));
                                entInvoiceDto.InvoiceAdjAmtUsd = Convert.ToDecimal(inputParams[14] == "" ? 0 : Convert.ToDecimal(inputParams[14]));
                                entInvoiceDto.setAccountNo(AccountNbr);
                                suppDto.setBatchFeeF("Y");
                                suppDto.setLastUpdTs(batchDate);
                                suppDto.setLastUpdUserId(lastUpdUserId);
                                suppDto.setManualAdjAmt(inputParams[14] == "" ? 0 : Convert.ToDecimal(inputParams[14]));
                                // Field 15 is used as the temp-auth flag here, which is why the
                                // penalty override reads it as 0 for correction types.
                                suppDto.setTempAuthF(inputParams[15]);
                                suppDto.setTempAuthDaysNbr(StringUtil.ConvertToShort(tempAuthDays));
                                entInvoiceDto.setLastUpdTs(batchDate);
                                entInvoiceDto.setLastUpdUserId(lastUpdUserId);

                                List<CorrectionSupplementFeeDto> correctionSupplementFee = new List<CorrectionSupplementFeeDto>();
                                CorrectionSupplementDto correctionSupplementDto = _correctionSupplementDao.fetchErrorCorrectionSearchSupplementFor(AccountNbr, FltNbr, FltExpCcyy, FltExpMm, CorrectionUID);
                                // A PEN fee row is added unless the base jurisdiction is "ID", so
                                // that jurisdiction sends an empty fee list.
                                if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                                    correctionSupplementFee.Add(ConvertToSuppFeeDto("PEN", correctionSupplementDto, suppDto));

                                int sessionNbr = suppDto.getSessionNbr();
                                // As on the regular path, the supplement's own session and
                                // transaction are put on the context before audit billing runs.
                                int transactionId = _serviceTransDao.getOldServiceTransId(sessionNbr);
                                irpContext.setSessionNbr(sessionNbr);
                                irpContext.setTransectionId(transactionId);
                                List<CommentDtoVO> driverRemarks = new List<CommentDtoVO>();
                                List<CommentDtoVO> acctRemarks = new List<CommentDtoVO>();
                                List<CommentDtoVO> fleetRemarks = new List<CommentDtoVO>();
                                List<CommentDtoVO> vehicleRemarks = new List<CommentDtoVO>();
                                // The last boolean is true only when the payment received date
                                // field is "Y" (ignoring case); the result replaces irpErrors.
                                irpErrors = _iAuditBillingCommandService.generateAuditBilling(correctionSupplementFee.ToArray(), restartable, irpContext, suppDto, correctionDto.getAuditRefundF(), correctionDto.getSimpleAuditF(), entInvoiceDto, driverRemarks, acctRemarks, fleetRemarks, vehicleRemarks, 0, overrideSupfeeDto, 0, mcsIrClientAuditPercentDto, StringUtil.equalsIgnoreCase("Y", paymentReceivedDate), 0.00M);

                                // EOD and EOU jobs get the error-correction invoice, AUD jobs the
                                // audit invoice.
                                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "EOD", "EOU" }))
                                {
                                    createErrorCorrectionInvoiceReport(irpContext, batchResponse, ref detailForAccount);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, new string[] { "AUD" }))
                                {
                                    createAuditInvoiceReport(irpContext, batchResponse, ref detailForAccount);
                                }
                            }
                            // Reached by both billing paths; the job is marked D with its end time
                            // and the success line is appended to the batch response.
                            batchDto.setStatus('D');
                            batchDto.BATCH_END_TIME = DateTime.Now;
                            _batchDao.updateBatchByBatchId(batchDto);
                            errorString = "Batch billing process completed successfully on "+ batchDto.BATCH_END_TIME.ToString()+". [Account Number : " + batchDto.ACCOUNT_NBR.ToString() + ", Fleet Number : " + batchDto.FL_NBR.ToString() + ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY.ToString() +
                                ", Fleet Expiration Month : " + batchDto.getFltExpMm() + ", Supplement Number : " + batchDto.SUP_NBR.ToString() + "]";

                            if (errorString.Length > 256)
                            {
                                errorString = errorString.Substring(0, 256);
                            }
                            batchResponse.Info.AppendLine(errorString);

                        }
                    }
                }
                else
                {
                    // Reached when there is no usable supplement or it is not in state "O"; the
                    // job is only updated if its row can still be found by key.
                    Dictionary<string, string> SuppStatus = _iCodeTableQueryService.getAllCodeTable("SUPPSTS", Constants.LanguagePreferences.ENGLISH);
                    BatchDto batchDtoTemp = _batchDao.fetchBatchRecord(AccountNbr, FltNbr, FltExpCcyy, FltExpMm, SuppNbr);
                    if (batchDtoTemp != null)
                    {
                        if (suppDto == null)
                        {
                            // No supplement, or one whose type did not match the requested
                            // function, gives X.
                            irpErrors.addAppError(new AppError("No supplement found.", true));
                            batchDto.setStatus('X');
                        }
                        else
                        {
                            // The state code is turned into its English label from the SUPPSTS
                            // code table; the job is then closed as D with an error instead of
                            // billed.
                            string errorMessageStatus = SuppStatus.Where(x => x.Key == suppDto.SuppStateInd).Select(y => y.Value).LastOrDefault().ToString();
                            irpErrors.addAppError(new AppError("Supplement status is " + errorMessageStatus + ". Cant not perform billing", true));
                            batchDto.setStatus('D');
                        }
                        _batchDao.updateBatchJobStatus(batchDto);
                    }
                }
            }
            catch (Exception eris)
            {
                // Any exception in the method marks the job F with an end time, records the
                // message in the response and irpErrors, and is then rethrown.
                batchDto.setStatus('F');
                batchDto.BATCH_END_TIME = DateTime.Now;
                _batchDao.updateBatchByBatchId(batchDto);
                errorString = "Batch billing failed. [Account Number : " + batchDto.ACCOUNT_NBR.ToString() + ", Fleet Number : " + batchDto.FL_NBR.ToString() + ", Fleet Expiration Year : " + batchDto.FL_EXP_CCYY.ToString() +
                    ", Fleet Expiration Month : " + batchDto.getFltExpMm() + ", Supplement Number : " + batchDto.SUP_NBR.ToString() + "] [" + eris.Message + "]";

                if (errorString.Length > 256)
                {
                    errorString = errorString.Substring(0, 256);
                }
                batchResponse.Info.AppendLine(errorString);
                irpErrors.addAppError(new AppError(eris.Message, true));
                logger.fatal("Exception while fetching BatchQueryService.performBilling().", eris);
                // Callers get an exception even though irpErrors was updated, so they must catch
                // it to continue with other jobs.
                throw new Exception("Exception while BatchQueryService.performBilling() ." + eris.Message, eris);
            }
            logger.debug("Exiting BatchQueryService.performBilling()");
            // Returns the last AppErrors instance, which after billing is the one returned by the
            // billing service.
            return irpErrors;
        }

        /// <summary>
        /// Builds the regular-billing PDFs for the supplement on the context, prints TA files, and
        /// replaces the supplement's detailForAccount entry with the real invoice and cab-card
        /// flags; setmessage collects print errors and is returned.
        /// </summary>
        private AppErrors createInvoiceTaReport(SessionContext sessionContext, AppErrors setmessage, BatchResponse batchResponse, ref List<Tuple<string, string, string, string, string, string, string>> detailForAccount)
        {
            EntGenerateReport entGenerateReport = new EntGenerateReport();
            // Resolved from the container on each call; the same instance produces all reports
            // below.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            bool hasIRPInvoice = false;
            bool hasCabCard = false;
            string shortMes = AppResources.lblFeeNotice.ToString();
            List<KeyValuePair<int, string>> invoiceErrors = new List<KeyValuePair<int, string>>();
            List<string> invoiceFiles = new List<string>();
            List<string> taFiles = new List<string>();
            List<string> taireportFiles = new List<string>();
            List<string> additionalreportFiles = new List<string>();
            List<string> unitJurisReport = new List<string>();
            List<string> irpJurisReport = new List<string>();
            // One page counter is passed by ref to each generator in turn, so any change one makes
            // is seen by the next.
            int pageNbr = 0;
            // All merged files go under outPutPath/BatchBilling/<date>/<configured
            // folder>/<account.fleet.year.month.supplement>/, e.g. 12345.7.<year>.6.3/.
            string mergeFilePath = Constants.IrpSettings.outPutPath + "BatchBilling/" + DateTime.Now.ToString("MM-dd-yyyy") + "/" + Constants.IrpSettings.BatchCredentialMergeFilePath + "/" +
                    sessionContext.getAccountNumber().ToString() + "." + sessionContext.getFleetNumber().ToString() + "." + sessionContext.getFleetExpCcYy().ToString() + "." + sessionContext.getFleetExpMm().ToString() + "." + sessionContext.getSupplementNbr().ToString() + "/";
            // The supplement is read again because its invoice number indicator forms part of
            // every file name below.
            SupplementDto supplementDto = _supplementDao.getSupplement(sessionContext.AccountNumber, sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr());
            // Names follow <prefix>_<account.fleet.year.month.supp>.<invoice indicator>.<timestamp
            // to the second>.
            string Voucher = "InstallmentVoucher_" + sessionContext.getAccountNumber().ToString() + "." + sessionContext.getFleetNumber().ToString() + "." + sessionContext.getFleetExpCcYy().ToString() + "." + sessionContext.getFleetExpMm().ToString() + "." + sessionContext.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            string IrpJurisAndUnitJuris = "InvoiceSummary&UnitJurFees_" + sessionContext.getAccountNumber().ToString() + "." + sessionContext.getFleetNumber().ToString() + "." + sessionContext.getFleetExpCcYy().ToString() + "." + sessionContext.getFleetExpMm().ToString() + "." + sessionContext.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            string UnitJuris = "InvoiceUnitJuris&IrpJuris_" + sessionContext.getAccountNumber().ToString() + "." + sessionContext.getFleetNumber().ToString() + "." + sessionContext.getFleetExpCcYy().ToString() + "." + sessionContext.getFleetExpMm().ToString() + "." + sessionContext.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            string InvoiceVehChkList = "InvoicevehchkList_" + sessionContext.getAccountNumber().ToString() + "." + sessionContext.getFleetNumber().ToString() + "." + sessionContext.getFleetExpCcYy().ToString() + "." + sessionContext.getFleetExpMm().ToString() + "." + sessionContext.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            string InvoiceTA = "InvoiceTA_" + sessionContext.getAccountNumber().ToString() + "." + sessionContext.getFleetNumber().ToString() + "." + sessionContext.getFleetExpCcYy().ToString() + "." + sessionContext.getFleetExpMm().ToString() + "." + sessionContext.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            // For Voucher

            string voucher = string.Empty;
            // Both stay empty unless the supplement is on quarterly payment, so the blank checks
            // below skip them.
            string installmentAgreement = string.Empty;

            // Voucher and installment agreement are produced only when QuatPaymF is exactly "Y".
            if (supplementDto.QuatPaymF == "Y")
            {
                voucher = generateReport.generateVoucherReport(sessionContext, ref pageNbr, false);
                installmentAgreement = generateReport.generateInstallmentAgrementReport(sessionContext, ref pageNbr, false);
            }

            if (StringUtil.isNotBlank(voucher.Trim()))
            {
                invoiceFiles.Add(voucher);
            }

            if (StringUtil.isNotBlank(installmentAgreement.Trim()))
            {
                invoiceFiles.Add(installmentAgreement);
            }

            //To Get the IRP Invoice
            FleetDto fleet = _iFleetQueryService.getFleet(Convert.ToInt32(sessionContext.getAccountNumber()), sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm());
            // The invoice always goes into the first merge set, joined by the unit jurisdiction
            // fees report unless the base jurisdiction is "ID".
            taireportFiles.Add(generateReport.generateInvoiceReport(sessionContext, ref pageNbr, false, 0.0M, 0.0M, (String[])null, true));
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                taireportFiles.Add(generateReport.generateUnitJurisFeesReport(sessionContext, ref pageNbr, null, true));

            //to Get the IRP Jurisdiction 's Vehchk List
            irpJurisReport.Add(generateReport.generateInvoiceDocument(sessionContext, ref pageNbr, null, true));

            //To Add the IRP Jurisdiction invoice to the filelist

            if ((fleet != null) && !(StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)))
                unitJurisReport.Add(generateReport.generateIrpJurisReport(sessionContext, ref pageNbr, null, true));

            // The unit jurisdiction report is always added; for non-intrastate fleets the IRP
            // jurisdiction report comes before it.
            unitJurisReport.Add(generateReport.generateUnitJurisReport(sessionContext, ref pageNbr, null, true));

            // hasIRPInvoice is set only when all three merge sets have at least one entry.
            if (taireportFiles.Count > 0 && unitJurisReport.Count > 0 && irpJurisReport.Count > 0)
            {
                hasIRPInvoice = true;
            }

            // Voucher and installment files are merged only when at least one was produced.
            if (invoiceFiles.Count > 0)
            {
                Voucher = Constants.AppUtil.getReportFileName(Voucher, Constants.CredentialFileSuffix.PDF, "");
                string mergedFileName = Constants.AppUtil.mergePdfFiles(invoiceFiles, mergeFilePath, Voucher, false);
            }

            // To get the path of all reports and passing to merge the pdf file
            IrpJurisAndUnitJuris = Constants.AppUtil.getReportFileName(IrpJurisAndUnitJuris, Constants.CredentialFileSuffix.PDF, "");
            // Each set is merged into its own PDF under the same folder; the names returned are
            // not used later in this method.
            string IJandUJMergedFileName = Constants.AppUtil.mergePdfFiles(taireportFiles, mergeFilePath, IrpJurisAndUnitJuris, false);

            UnitJuris = Constants.AppUtil.getReportFileName(UnitJuris, Constants.CredentialFileSuffix.PDF, "");
            string UJandIJMergedFileName = Constants.AppUtil.mergePdfFiles(unitJurisReport, mergeFilePath, UnitJuris, false);

            InvoiceVehChkList = Constants.AppUtil.getReportFileName(InvoiceVehChkList, Constants.CredentialFileSuffix.PDF, "");
            string IJVehChkMergedFileName = Constants.AppUtil.mergePdfFiles(irpJurisReport, mergeFilePath, InvoiceVehChkList, false);

            //Printing the generated TA and Cabcard
            TaCabCardPrint taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            // The printer is set up for this context and told the request comes from batch billing
            // before printing.
            taCabCardPrint.Init(sessionContext, 0, null);
            List<string> taCabCardFiles = new List<string>();
            taCabCardPrint.TAFromBatchBilling = true;
            AppErrors printTaCabCard = new AppErrors();
            AppErrors printAppError = new AppErrors();
            string printAdditionalMsg = "";
            Dictionary<int, CVIEWSingleUSDOTSearch> CView = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            // TA printing only runs when the setting enables TA generation from invoice; otherwise
            // no TA files are produced and hasCabCard stays false.
            if (Constants.IsTAGenerateFromInvoice)
            {
                taCabCardPrint.print4Supplement(TaCabCardPrint.TA, "", ref printTaCabCard, sessionContext, "D", null, null, ref printAdditionalMsg, ref CView, false);
            }
            // Printing errors and any extra message are added to the caller's AppErrors instead of
            // stopping the method.
            setmessage.addAppErrors(printTaCabCard);
            if (StringUtil.isNotBlank(printAdditionalMsg))
                setmessage.addAppError(printAdditionalMsg);
            // Whatever files the printer produced are collected; a non-empty list marks the entry
            // as having a cab card.
            taCabCardFiles.AddRange(taCabCardPrint.getTaCabcardFiles());

            if (taCabCardFiles.Count > 0)
            {
                hasCabCard = true;
            }

            //Additional files for individual reports           
            additionalreportFiles.AddRange(taCabCardFiles);
            // printOrShowReports is called only with a non-empty list, which it relies on to find
            // the last file.
            if (additionalreportFiles.Count > 0)
            {
                printOrShowReports(additionalreportFiles, supplementDto, sessionContext);
            }

            // Every entry with this supplement's key is removed, including duplicates, using the
            // same formats as performBilling (fleet padded to three digits); the list is
            // reassigned, which is why it is passed by ref.
            detailForAccount = detailForAccount.Where
                                        (x => x.Item1 != sessionContext.getAccountNumber().ToString() ||
                                              x.Item2 != sessionContext.getFleetNumber().ToString("000") ||
                                              x.Item3 != sessionContext.getFleetExpCcYy().ToString() ||
                                              x.Item4 != sessionContext.getFleetExpMm().ToString() ||
                                              x.Item5 != sessionContext.getSupplementNbr().ToString()
                                              ).ToList();
            // The replacement entry carries the real flags, e.g. ("12345", "007", year, "6", "3",
            // "Y", "N") when an invoice was built but no TA was printed.
            Tuple<string, string, string, string, string, string, string> tuple = new Tuple<string, string, string, string, string, string, string>(
                                        sessionContext.getAccountNumber().ToString(),
                                        sessionContext.getFleetNumber().ToString("000"),
                                        sessionContext.getFleetExpCcYy().ToString(),
                                        sessionContext.getFleetExpMm().ToString(),
                                        sessionContext.getSupplementNbr().ToString(),
                                        hasIRPInvoice ? "Y" : "N",
                                        hasCabCard ? "Y" : "N");
            detailForAccount.Add(tuple);
            return setmessage;
        }

        /// <summary>
        /// Builds a single error-correction invoice PDF for EOD and EOU jobs and replaces the
        /// supplement's detailForAccount entry, using "NA" for the cab-card flag.
        /// </summary>
        private void createErrorCorrectionInvoiceReport(SessionContext context, BatchResponse batchResponse, ref List<Tuple<string, string, string, string, string, string, string>> detailForAccount)
        {
            AppErrors retvalue = new AppErrors();
            EntGenerateReport entGenerateReport = new EntGenerateReport();
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();            
            bool hasIRPInvoice = false;
            // For Error Correction Invoice Report
            List<string> errorcorrectioninvoicefiles = new List<string>();
            string mergedFileName = "";
            // The one generated report is the only file in the merge set.
            errorcorrectioninvoicefiles.Add(generateReport.generateErrorCorrectionInvoiceReport(context));
            string mergeFilePath = Constants.IrpSettings.outPutPath + "BatchBilling/" + DateTime.Now.ToString("MM-dd-yyyy") + "/" + Constants.IrpSettings.BatchCredentialMergeFilePath + "/" +
                    context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "/";
            SupplementDto supplementDto = _supplementDao.getSupplement(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
            // The name is built from the supplement key, the invoice indicator from a fresh
            // supplement read and a timestamp to the second.
            string ErrCorInvoice = "Invoice_ErrorCorrection_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            ErrCorInvoice = Constants.AppUtil.getReportFileName(ErrCorInvoice, Constants.CredentialFileSuffix.PDF, "");
            mergedFileName = Constants.AppUtil.mergePdfFiles(errorcorrectioninvoicefiles, mergeFilePath, ErrCorInvoice, false);
            // The list already holds one entry, so the invoice flag is set whenever this point is
            // reached.
            if (errorcorrectioninvoicefiles.Count > 0)
            {
                hasIRPInvoice = true;
            }
            // Removes and replaces the entry by key in the same way as the regular invoice
            // builder.
            detailForAccount = detailForAccount.Where
                                        (x => x.Item1 != context.getAccountNumber().ToString() ||
                                              x.Item2 != context.getFleetNumber().ToString("000") ||
                                              x.Item3 != context.getFleetExpCcYy().ToString() ||
                                              x.Item4 != context.getFleetExpMm().ToString() ||
                                              x.Item5 != context.getSupplementNbr().ToString()
                                              ).ToList();
            Tuple<string, string, string, string, string, string, string> tuple = new Tuple<string, string, string, string, string, string, string>(
                                        context.getAccountNumber().ToString(),
                                        context.getFleetNumber().ToString("000"),
                                        context.getFleetExpCcYy().ToString(),
                                        context.getFleetExpMm().ToString(),
                                        context.getSupplementNbr().ToString(),
                                        hasIRPInvoice ? "Y" : "N",
                                        "NA");
            detailForAccount.Add(tuple);
        }

        /// <summary>
        /// Builds the audit invoice PDF for AUD jobs from optional voucher and cover-letter parts
        /// plus the audit report, and replaces the supplement's detailForAccount entry with "NA"
        /// for the cab card.
        /// </summary>
        private void createAuditInvoiceReport(SessionContext context, BatchResponse batchResponse, ref List<Tuple<string, string, string, string, string, string, string>> detailForAccount)
        {
            AppErrors retValues = new AppErrors();
            List<string> auditInvoiceFiles = new List<string>();
            bool hasIRPInvoice = true;
            FleetDto fleetDto = _iFleetQueryService.getFleet(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.ExtFleetExpMm);
            // The page counter starts at 1 and is passed by ref to each generator in turn.
            int pageNbr = 1;
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            SupplementDto suppDto = _iSupplementQueryService.getSupplement(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm, context.SupplementNbr);

            // For Voucher
            if ((suppDto != null) && suppDto.QuatPaymF == "Y") 
            {
                // Voucher and installment agreement come first, and only when the supplement is on
                // quarterly payment.
                auditInvoiceFiles.Add(generateReport.generateVoucherReport(context, ref pageNbr, false));
                auditInvoiceFiles.Add(generateReport.generateInstallmentAgrementReport(context, ref pageNbr, false));
            }

            //For Advance Invoice tx103
            if (Constants.GenerateAuditInvoiceCoverLetter)
            {
                // The cover letter is included only when the setting enables it.
                auditInvoiceFiles.Add(generateReport.generateAuditCoverLetterInvoiceReport(context, ref pageNbr));
            }

            //For Invoice
            if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                // Intrastate fleets get the intrastate audit report; other fleets, or a missing
                // fleet, get the standard audit report.
                auditInvoiceFiles.Add(generateReport.generateIntrastateAuditReport(context, ref pageNbr));
            }
            else
            {
                auditInvoiceFiles.Add(generateReport.generateAuditReport(context, ref pageNbr));
            }


            if (auditInvoiceFiles.Count > 0)
            {
                // The list always holds at least the audit report here.
                hasIRPInvoice = true;
            }
            //Generating Merged Pdf for Audit Invoice
            string mergeFilePath = Constants.IrpSettings.outPutPath + "BatchBilling/" + DateTime.Now.ToString("MM-dd-yyyy") + "/" + Constants.IrpSettings.BatchCredentialMergeFilePath + "/" +
                    context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "/";
            SupplementDto supplementDto = _supplementDao.getSupplement(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
            string AudInvoice = "Invoice_Audit_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + supplementDto.InvoiceNbrInd.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
            AudInvoice = Constants.AppUtil.getReportFileName(AudInvoice, Constants.CredentialFileSuffix.PDF, "");

            // All parts are merged in the order added: voucher, installment agreement, cover
            // letter, then the audit report.
            Constants.AppUtil.mergePdfFiles(auditInvoiceFiles, mergeFilePath, AudInvoice, false);

            detailForAccount = detailForAccount.Where
                                        (x => x.Item1 != context.getAccountNumber().ToString() ||
                                              x.Item2 != context.getFleetNumber().ToString("000") ||
                                              x.Item3 != context.getFleetExpCcYy().ToString() ||
                                              x.Item4 != context.getFleetExpMm().ToString() ||
                                              x.Item5 != context.getSupplementNbr().ToString()
                                              ).ToList();
            // Replaces the entry found by the key filter above, matching the format of
            // performBilling.
            Tuple<string, string, string, string, string, string, string> tuple = new Tuple<string, string, string, string, string, string, string>(
                                                context.getAccountNumber().ToString(),
                                                context.getFleetNumber().ToString("000"),
                                                context.getFleetExpCcYy().ToString(),
                                                context.getFleetExpMm().ToString(),
                                                context.getSupplementNbr().ToString(),
                                                hasIRPInvoice ? "Y" : "N",
                                                "NA");
            detailForAccount.Add(tuple);
        }

        /// <summary>
        /// Merges the TA files into PDFs of at most NoOfCabCardRange files each. With a range of 2
        /// and files a to e the groups are [a,b], [c,d], [e], named with (1-2), (2-2) and (3-2).
        /// </summary>
        private void printOrShowReports(List<string> totalReport, SupplementDto suppDto, SessionContext context)
        {
            List<string> crdCardPdfFiles = new List<string>();
            string showCC = string.Empty;
            showCC = "InvoiceTA_";
            string crdCardPdfFilePath = Constants.IrpSettings.outPutPath + "BatchBilling/" + DateTime.Now.ToString("MM-dd-yyyy") + "/" + Constants.IrpSettings.BatchCredentialMergeFilePath + "/" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "/";
            string crdCardMergedFileName = string.Empty;
            string crdCardPdfFileName = string.Empty;
            List<string> mergeCrdCardPdfFiles = new List<string>();
            int i = 0;
            int j = 0;
            int m = 0;
            string plateCode = string.Empty;
            string lastItem = string.Empty;
            // The {0} placeholder takes the group number and range; the name is rebuilt after each
            // use because string.Format removes the placeholder, and the millisecond timestamp
            // keeps names apart.
            crdCardPdfFileName = showCC + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + suppDto.InvoiceNbrInd.ToString() + "._({0})_" + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            i = 0;
            j = 0;
            m = 0;
            plateCode = string.Empty;
            // The last file in the list ends the final group; callers pass a non-empty list, since
            // LastOrDefault would give null and ToString would throw.
            lastItem = totalReport.LastOrDefault().ToString();

            foreach (string report in totalReport)
            {
                // i counts files in the current group; once it reaches the range, the full group
                // is merged before the current file starts the next one.
                if (i == Constants.UtilSettings.NoOfCabCardRange)
                {
                    m = m + 1;
                    // m numbers the groups from 1, so the second group's name holds "(2-2)" when
                    // the range is 2.
                    crdCardPdfFileName = string.Format(crdCardPdfFileName, m + "-" + Constants.UtilSettings.NoOfCabCardRange);
                    crdCardPdfFileName = Constants.AppUtil.getReportFileName(crdCardPdfFileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                    if (StringUtil.isBlank(crdCardMergedFileName))
                        crdCardMergedFileName = Constants.AppUtil.mergePdfFiles(mergeCrdCardPdfFiles, crdCardPdfFilePath, crdCardPdfFileName, false);
                    crdCardMergedFileName = string.Empty;
                    // The current file starts a fresh group with i reset to 1.
                    if (totalReport.Count > j)
                    {
                        crdCardPdfFileName = showCC + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + suppDto.InvoiceNbrInd.ToString() + "._({0})_" + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                        i = 0;
                        mergeCrdCardPdfFiles.Clear();
                        mergeCrdCardPdfFiles.Add(report);
                        i = i + 1;
                        // If the file that began a new group is also the last one, that one-file
                        // group is merged at once.
                        if (lastItem == report)
                        {
                            m = m + 1;
                            crdCardPdfFileName = string.Format(crdCardPdfFileName, m + "-" + Constants.UtilSettings.NoOfCabCardRange);
                            crdCardPdfFileName = Constants.AppUtil.getReportFileName(crdCardPdfFileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                            if (StringUtil.isBlank(crdCardMergedFileName))
                                crdCardMergedFileName = Constants.AppUtil.mergePdfFiles(mergeCrdCardPdfFiles, crdCardPdfFilePath, crdCardPdfFileName, false);
                            crdCardMergedFileName = string.Empty;
                        }
                    }
                    else if (crdCardPdfFiles.Count == j)
                    {
                        m = m + 1;
                        crdCardPdfFileName = string.Format(crdCardPdfFileName, m + "-" + Constants.UtilSettings.NoOfCabCardRange);
                        crdCardPdfFileName = Constants.AppUtil.getReportFileName(crdCardPdfFileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        if (StringUtil.isBlank(crdCardMergedFileName))
                            crdCardMergedFileName = Constants.AppUtil.mergePdfFiles(mergeCrdCardPdfFiles, crdCardPdfFilePath, crdCardPdfFileName, false);
                        crdCardMergedFileName = string.Empty;
                    }
                }
                else
                {
                    // Otherwise the file joins the current group, and the group is merged as soon
                    // as the last file is added.
                    mergeCrdCardPdfFiles.Add(report);
                    i = i + 1;
                    if (lastItem == report)
                    {
                        m = m + 1;
                        crdCardPdfFileName = string.Format(crdCardPdfFileName, m + "-" + Constants.UtilSettings.NoOfCabCardRange);
                        crdCardPdfFileName = Constants.AppUtil.getReportFileName(crdCardPdfFileName, Constants.CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        if (StringUtil.isBlank(crdCardMergedFileName))
                            crdCardMergedFileName = Constants.AppUtil.mergePdfFiles(mergeCrdCardPdfFiles, crdCardPdfFilePath, crdCardPdfFileName, false);
                        crdCardMergedFileName = string.Empty;
                    }
                }
                // j counts files seen so far and is compared with list sizes in the branches
                // above.
                j++;
            }
        }

        /// <summary>
        /// Builds one audit fee row from the supplement's key and last-update user, the correction
        /// UID and the given fee type; correctionSupplementDto must not be null.
        /// </summary>
        private CorrectionSupplementFeeDto ConvertToSuppFeeDto(string adminFeeType, CorrectionSupplementDto correctionSupplementDto, SupplementDto supplementDto)
        {
            CorrectionSupplementFeeDto suppFeeDto = new CorrectionSupplementFeeDto();
            suppFeeDto.setAccountNbr(supplementDto.getAccountNbr());
            suppFeeDto.setFltNbr(supplementDto.getFltNbr());
            suppFeeDto.setFltExpCcyy(supplementDto.getFltExpCcYy());
            suppFeeDto.setFltExpMm(supplementDto.getFltExpMm());
            suppFeeDto.setAdmFeeType(adminFeeType);
            suppFeeDto.setSuppNbr(supplementDto.getSuppNbr());
            // The UID comes from the correction supplement, linking the fee to that correction.
            suppFeeDto.setUid(correctionSupplementDto.getCorUid());
            suppFeeDto.setlastUpdTs(DateTime.Now);
            // On the correction path the supplement's user has just been set to the job's user, so
            // the fee row carries that user.
            suppFeeDto.setLastUpdUserid(supplementDto.getLastUpdUserId());
            return suppFeeDto;
        }
    }
}
