/*
 * Carries out the database writes that follow payment of an IRP error-correction or audit
 * supplement, moving corrected data from the correction tables into the live fleet, vehicle,
 * mileage, weight, registrant and fee tables. doPrePayment stores the payment choices on the
 * supplement, invoice, fees and service transaction fees without marking anything paid.
 * doPostPaymentCollection marks the supplement paid and then calls transferDataAfterPayment, which
 * picks a transfer routine from the session's IRP function and the correction's operation type and
 * always finishes with transferFeeInfoAfterPayment. The routines keep no per-call state in fields;
 * they read their keys from the SessionContext (account, fleet, expiry year and month, current and
 * old supplement numbers, correction UID), so the old supplement number must be on the session
 * before any transfer runs. Many writes are bracketed by before ("B") and after ("A") images in
 * the IRP transaction log.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public class ErrorCorrectionPaymentCommandService : IErrorCorrectionPaymentCommandService
    {
        /// <summary>
        /// Live-table and correction-table DAOs; each field in this block is readonly, set once by
        /// the constructor and only read afterwards.
        /// </summary>
        private readonly SupplementDao _supplementDao;
        private readonly CorrectionSupplementDao _correctionSupplementDao;
        private readonly CorrectionOriginalSupplementDao _correctionOriginalSupplementDao;
        private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao;
        private readonly SuppFeeDao _suppFeeDao;

        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao;

        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly FleetDao _fleetDao;
        private readonly FleetHistDao _fleetHistDao;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        private readonly CorrectionFleetDao _correctionFleetDao;
        private readonly CorrectionVehicleDao _correctionVehicleDao;
        private readonly VehicleDao _vehicleDao;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
        private readonly CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao;
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
        private readonly CorrectionOriginalBaseVehFeesDao _correctionOriginalBaseVehFeesDao;
        private readonly VehSupFeeDao _vehSupFeeDao;
        private readonly McsIrCorVehSpecialFeesDao _mcsIrCorVehSpecialFeesDao;
        private readonly MileageDao _mileageDao;

        /// <summary>
        /// _correctionDao, _mcsIrRegOwnerAddrDao and _correctionWeightDao start as null, but field
        /// initializers run before the constructor body, which then assigns each from its
        /// parameter, so a constructed instance never holds the null.
        /// </summary>
        private readonly CorrectionDao _correctionDao = null;

        private AppLogger logger = new AppLogger(typeof(ErrorCorrectionPaymentCommandService));
        private readonly IrpTransLog _irpTransLog;

        private readonly RegistrantDao _registrantDao;
        /// <summary>
        /// Status letter written to a fleet vehicle row when transferVehicleAfterPaymentForUndo
        /// retires the vehicle; the other paths in this class write the same "D" as a literal.
        /// </summary>
        private static string DEL_VEH_STS = "D";
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao;
        private readonly CorrectionMileageDao _correctionMileageDao;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao;
        private readonly IVehicleCommandService _iVehicleCommandService;
        private readonly IMileageQueryService _iMileageQueryService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAuditMileageQueryService _iAuditMileageQueryService;
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly McsIrRegOwnerAddrDao _mcsIrRegOwnerAddrDao = null;
        private readonly MvSrvcTransFeeDao _mvSrvcTransFeeDao;
        private readonly McsIrVehCreditDao _mcsIrVehCreditDao;
        private readonly IMcsIrVehCreditCommandService _iMcsIrVehCreditCommandService;
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private static DateTime lastCurrentTime = DateTime.Now;

        /// <summary>
        /// Stores each injected dependency exactly as given, with no null checks, so a missing
        /// dependency only shows up as a NullReferenceException when a method that uses it runs.
        /// </summary>
        public ErrorCorrectionPaymentCommandService(FleetDao fleetDao, FleetHistDao fleetHistDao, FleetVehicleDao fleetVehicleDao, IrpTransLog irpTransLog, MileageDao mileageDao, RegistrantDao registrantDao, SupplementDao supplementDao, VehicleDao vehicleDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, VehSupFeeDao vehSupFeeDao, WeightGroupSelectionDao weightGroupSelectionDao, SuppFeeDao suppFeeDao, CorrectionBaseVehFeesDao correctionBaseVehFeesDao, CorrectionDao correctionDao, CorrectionFleetDao correctionFleetDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalBaseVehFeesDao correctionOriginalBaseVehFeesDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionSupplementFeeDao correctionSupplementFeeDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleFeeDao correctionVehicleFeeDao, CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, CorrectionWeightDao correctionWeightDao, McsIrCorVehSpecialFeesDao mcsIrCorVehSpecialFeesDao, IVehicleCommandService iVehicleCommandService, IMileageQueryService iMileageQueryService, ISupplementCommandService iSupplementCommandService, ISupplementQueryService iSupplementQueryService, IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService, IFleetQueryService iFleetQueryService, IAuditMileageQueryService iAuditMileageQueryService, IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService, TransLog transLog, ActivityLog activityLog, EntInvoiceDao entInvoiceDao, McsDocumentDao mcsDocumentDao, McsDocumentRelIrpDao mcsDocumentRelIrpDao, McsIrRegOwnerAddrDao mcsIrRegOwnerAddrDao, MvSrvcTransFeeDao mvSrvcTransFeeDao, McsIrVehCreditDao mcsIrVehCreditDao, McsPaymentPlanDao mcsPaymentPlanDao, IMcsIrVehCreditCommandService iMcsIrVehCreditCommandService, IDocumentQueryService iDocumentQueryService)
        {
            _iMcsIrVehCreditCommandService = iMcsIrVehCreditCommandService;
            _iDocumentQueryService = iDocumentQueryService;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _mcsIrVehCreditDao = mcsIrVehCreditDao;
            _mvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _mcsIrRegOwnerAddrDao = mcsIrRegOwnerAddrDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _mcsDocumentDao = mcsDocumentDao;
            _iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            _iAuditMileageQueryService = iAuditMileageQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _iMileageQueryService = iMileageQueryService;
            _iSupplementCommandService = iSupplementCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            _iFleetQueryService = iFleetQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _suppFeeDao = suppFeeDao;
            _correctionDao = correctionDao;
            _correctionSupplementFeeDao = correctionSupplementFeeDao;
            _supplementDao = supplementDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _irpTransLog = irpTransLog;
            _correctionMileageDao = correctionMileageDao;
            _registrantDao = registrantDao;
            _correctionRegistrantDao = correctionRegistrantDao;
            _correctionSupplementDao = correctionSupplementDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _correctionOriginalBaseVehFeesDao = correctionOriginalBaseVehFeesDao;
            _entInvoiceDao = entInvoiceDao;
            _fleetVehicleDao = fleetVehicleDao;
            _fleetHistDao = fleetHistDao;
            _fleetDao = fleetDao;
            _correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            _correctionFleetDao = correctionFleetDao;
            _vehicleDao = vehicleDao;
            _correctionVehicleDao = correctionVehicleDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _vehicleFeeDao = vehicleFeeDao;
            _correctionOriginalSupplementDao = correctionOriginalSupplementDao;
            _correctionWeightDao = correctionWeightDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            _correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
            _vehSupFeeDao = vehSupFeeDao;
            _mcsIrCorVehSpecialFeesDao = mcsIrCorVehSpecialFeesDao;
            _mileageDao = mileageDao;
        }

        /// <summary>
        /// Declared after the constructor but assigned inside it like the other DAOs; only
        /// transferCorWeightDataToWeightAfterPayment reads it.
        /// </summary>
        private readonly CorrectionWeightDao _correctionWeightDao = null;

        /// <summary>
        /// Passes the DTO straight to SupplementDao and returns that DAO's result. On failure the
        /// fatal log always shows ErrorCode 0, because result is assigned only when the DAO call
        /// returns; the exception is then rethrown wrapped, with the original kept as
        /// InnerException so callers can still reach the DAO error.
        /// </summary>
        public int updateSupplementFor(SupplementDto supplementDto)
        {
            logger.debug("Entering at ErrorCorrectionPaymentQueryService.updateSupplementFor()");
            int result = 0;
            try
            {
                result = _supplementDao.updateSupplementFor(supplementDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.updateSupplementFor() while updating Supplement : ErrorCode : " + result + " ErrorMessage : " + ex?.ToString());
                throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.updateSupplementFor() while updating SupplementFee : " + ex.Message, ex);
            }
            logger.debug("Exiting from ErrorCorrectionPaymentQueryService.updateSupplementFor()");
            return result;
        }

        /// <summary>
        /// Stamps the fee with the current time and with the user, location and workstation from
        /// the session, overwriting whatever the caller put in those fields, then inserts it
        /// through SuppFeeDao and returns that DAO's result. A null session or DTO fails on the
        /// first assignment and is reported through the same wrapped exception as a failed insert.
        /// </summary>
        public int insertSupplementFee(SuppFeeDto suppFeeDto, SessionContext irpSessionContext)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.insertSupplementFee()");
            int result = 0;
            try
            {
                suppFeeDto.LastUpdTs = DateTime.Now;
                suppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                suppFeeDto.OfficeId = irpSessionContext.LocId;
                suppFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                result = _suppFeeDao.insertSupplementFee(suppFeeDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.insertSupplementFee() while updating SupplementFee : ErrorMessage : " + result + " ErrorMessage : " + ex?.ToString());
                throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.insertSupplementFee() while updating SupplementFee : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting from ErrorCorrectionPaymentQueryService.insertSupplementFee()");
            return result;
        }

        /// <summary>
        /// Marks the session's supplement as paid and then moves the corrected data into the live
        /// tables, all inside one ReadCommitted TransactionScope whose timeout is the configured
        /// number of minutes. The returned AppErrors holds an error only when no invoice exists for
        /// supplementDto's invoice number; then nothing is written and the scope is left
        /// uncompleted. Any exception is rethrown wrapped, and since Complete is never reached the
        /// scope rolls back every write made here and in the transfer routines it calls.
        /// </summary>
        public AppErrors doPostPaymentCollection(int financialTransId, SupplementDto supplementDto, SessionContext irpSessionContext, string invoiceNo, string baseJuris, bool isCallingFromEnterprise, DateTime phxPaymentDt, int cashDrID)
        {
            logger.debug("Entering from ErrorCorrectionPaymentQueryService.doPostPaymentCollection()");
            DateTime currentTime = DateTime.Now;
            string userid = irpSessionContext.getUserId();

            IrpTransLog irpTransLog = _irpTransLog;
            AppErrors enterpriseDataReturned = new AppErrors();

            // The session number is copied onto the session ahead of the transaction so that the
            // payment plan rows settled below can stamp it.
            irpSessionContext.SessionNbr = supplementDto.SessionNbr;
            AppErrors postCollectErrors = new AppErrors();

            TransactionOptions _txOptions = new TransactionOptions();
            _txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            _txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            // The invoice is read before the scope opens, so this lookup is outside the
            // transaction; only its presence is checked here, and unlike doPrePayment its status
            // is not.
            EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(supplementDto.getInvoiceNbrInd(), "");

            try
            {
                // TransactionScopeOption.Required joins an ambient transaction when the caller
                // already has one, so the writes here then commit or roll back together with the
                // caller's.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, _txOptions))
                {
                    if (entInvoiceDto == null)
                    {
                        postCollectErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY44), ""));
                    }
                    else
                    {
                        // The supplement row to update is found by the session's keys, not by
                        // supplementDto; supplementDto only supplies the invoice number, the
                        // supplement type, the correction UID and the fleet keys for the credit
                        // lookup below.
                        SupplementDto sdt = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                        DateTime billReceiptDate = sdt.getBillReceiptD();

                        // The before-image is logged ahead of the changes and the after-image once
                        // the update returns, both under the session's transaction id, so the log
                        // shows the row on both sides of the payment.
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, sdt.getString());

                        sdt.setFinancialTrans(financialTransId);
                        sdt.setSuppStateInd("P");
                        sdt.setLastUpdTs(currentTime);
                        sdt.setLastUpdUserId(userid);
                        sdt.CashDrawID = cashDrID;
                        // DateTime.MinValue means no payment date was passed in, so today's date
                        // with the time part dropped is stored; any other value is stored exactly
                        // as given.
                        if (phxPaymentDt != DateTime.MinValue)
                            sdt.setPaymentD(phxPaymentDt);
                        else
                            sdt.setPaymentD(DateTime.Now.Date);

                        _supplementDao.updateSupplementFor(sdt);

                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, sdt.getString());

                        // Payment plans are touched only when the live supplement's QuatPaymF
                        // equals "Y" and the caller's supplement type is "AUD", both compared
                        // case-insensitively; the flag is read from sdt while the type is read
                        // from supplementDto.
                        if (StringUtil.equalsIgnoreCase(sdt.QuatPaymF, "Y") && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AUD" }))
                        {
                            List<McsPaymentPlanDto> mcsPaymentPlanDtos = _mcsPaymentPlanDao.getMcsPaymentPlanDtos(sdt.AccountNbr, sdt.FltExpCcYy, sdt.FltExpMm, sdt.FltNbr, sdt.SuppNbr);
                            foreach (McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanDtos)
                            {
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());

                                mcsPaymentPlanDto.LastUpdUserid = irpSessionContext.UserId;
                                mcsPaymentPlanDto.LastUpdTs = DateTime.Now;
                                mcsPaymentPlanDto.OfficeId = irpSessionContext.OfficeId;

                                // A plan is settled (status "P", amount paid equal to amount due,
                                // payment date, financial transaction, invoice and session
                                // numbers) when it is plan number 1 or the supplement's trimmed
                                // payment option is "F". With any other option and plans 1, 2 and
                                // 3, only plan 1 is settled; plans 2 and 3 just get user,
                                // timestamp, office and workstation refreshed and are still
                                // written back.
                                if (mcsPaymentPlanDto.PlanNo == 1 || sdt.PaymentOption.Trim() == "F")
                                {
                                    mcsPaymentPlanDto.PayPlanStatus = "P";
                                    mcsPaymentPlanDto.AmtPaid = mcsPaymentPlanDto.AmountDue;
                                    mcsPaymentPlanDto.SrvcTransId = irpSessionContext.getTransectionId();
                                    mcsPaymentPlanDto.PayDate = sdt.PaymentD;
                                    mcsPaymentPlanDto.FinancialTrans = financialTransId;
                                    mcsPaymentPlanDto.InvoiceNbr = sdt.InvoiceNbrInd;
                                    mcsPaymentPlanDto.SessionNbr = irpSessionContext.SessionNbr;
                                }
                                mcsPaymentPlanDto.WorkStationId = irpSessionContext.WorkstationId;
                                _mcsPaymentPlanDao.updateMcsPaymentPlanDto(mcsPaymentPlanDto);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                            }
                        }

                        // The correction record is looked up by supplementDto's UID and its
                        // supplement number becomes the session's old supplement number. This must
                        // come before transferDataAfterPayment, whose routines read
                        // getOldSupplementNbr to find the correction rows and documents of the
                        // supplement being corrected.
                        CorrectionDto correctionDto = _correctionDao.getCorDetails(supplementDto.getUId());

                        irpSessionContext.setOldSupplementNbr(correctionDto.getSuppNbr());

                        // GVW credits of this fleet that are still pending become available once
                        // payment is posted; the trailing -1 is passed to the DAO as it stands.
                        List<McsIrVehCreditDto> vehCreditDtos = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.PENDING, -1);

                        foreach (McsIrVehCreditDto vehCreditDto in vehCreditDtos)
                        {
                            // A copy is taken before the status changes so the before-image logged
                            // next still shows the pending state; the original object is the one
                            // updated and logged as the after-image.
                            McsIrVehCreditDto mcsIrVehCreditDto = new McsIrVehCreditDto(vehCreditDto);
                            vehCreditDto.CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;
                            vehCreditDto.LastUpdTs = DateTime.Now;
                            vehCreditDto.LastUpdUserid = irpSessionContext.UserId;
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsIrVehCreditDto.getString());
                            _iMcsIrVehCreditCommandService.updateMcsIrVehCreditDto(vehCreditDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, vehCreditDto.getString());
                        }

                        // Runs inside the same ambient transaction, so a failure in any transfer
                        // routine also rolls back the supplement, payment plan and credit updates
                        // above.
                        transferDataAfterPayment(irpSessionContext);

                        ActivityLog activityLog = _activityLog;
                        // Written only after every transfer has returned without an exception, as
                        // the last step before the scope is completed.
                        activityLog.addActivityToLog(Convert.ToChar("E"), irpSessionContext.getUserId(), irpSessionContext.WorkstationId, "PAYMENT", irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", 0, irpSessionContext.IsInternal, irpSessionContext);

                        // Complete is reached only on the path where the invoice exists; leaving
                        // the using block without it rolls the transaction back.
                        scope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Exception in ErrorCorrectionPaymentQueryService.doPostPaymentCollection() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting from ErrorCorrectionPaymentQueryService.doPostPaymentCollection()");
            return postCollectErrors;
        }

        /// <summary>
        /// Stores the payment choices the user made on the supplement, invoice, correction fees and
        /// service transaction fees, without marking anything paid. Two checks run first, outside
        /// any transaction: a missing invoice gives IRPPAY44, and an invoice already in status "P"
        /// gives IRPPAY46 formatted with the invoice number. Past the checks the work runs in one
        /// ReadCommitted TransactionScope; any exception, including the business exceptions thrown
        /// inside, is logged fatally and rethrown wrapped, and the scope rolls back.
        /// </summary>
        public PrePaymentResponseDto doPrePayment(SessionContext irpSessionContext, SupplementDto supplementDto, CorrectionSupplementFeeDto[] suppFeeDtos, DateTime rcptDate, bool isCallingFromEnterprise, Hashtable enterpriseData, string setAppealFlg, decimal netDue, List<MvSrvcTransFeeDto> mvSrvcTransFeedtoList)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.doPrePayment()");
            AppErrors preErrors = new AppErrors();

            IrpTransLog irpTransLog = _irpTransLog;
            PrePaymentResponseDto resultObj = new PrePaymentResponseDto();

            TransactionOptions _txOptions = new TransactionOptions();
            _txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            _txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(supplementDto.getInvoiceNbrInd(), "");

            // When a check fails, preErrors is returned in the response and the transaction is
            // not entered.
            if (entInvoiceDto == null)
            {
                preErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY44), ""));
                resultObj.setIrpErrors(preErrors);
                return resultObj;
            }
            else if (StringUtil.equalsIgnoreCase(entInvoiceDto.getInvoiceStatus(), "P"))
            {
                preErrors.addAppError(new AppError("", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPPAY46), entInvoiceDto.getInvoiceNo()), ""));
                resultObj.setIrpErrors(preErrors);
                return resultObj;
            }

            try
            {
                // Required joins an ambient transaction if the caller has one, so on rollback the
                // caller's earlier writes are undone as well.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, _txOptions))
                {
                    DateTime currentTime = DateTime.Now;
                    string userid = irpSessionContext.getUserId();

                    decimal amt = Convert.ToDecimal(entInvoiceDto.InvoiceAmtDueCad);

                    SupplementDto sdt = _supplementDao.getSupplement(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    DateTime billReceiptDate = sdt.getBillReceiptD();

                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, sdt.getString());

                    // The live supplement, loaded by the session keys, takes the receipt date,
                    // delivery type, reprint comment, appeal flag and date, payment option, fee
                    // override reason, penalty override flag and mail flag from supplementDto.
                    // FinancialTrans is reset to 0; doPostPaymentCollection later stores the real
                    // financial transaction id.
                    sdt.setPayReceiptDt(supplementDto.getPaymentD());
                    sdt.setFinancialTrans(0);
                    sdt.ElecDeliveryType = supplementDto.ElecDeliveryType;
                    sdt.RprntComment = supplementDto.RprntComment;
                    sdt.setAPPEAL_F(supplementDto.APPEALF);
                    sdt.appealDate = supplementDto.appealDate;
                    sdt.PaymentOption = supplementDto.PaymentOption;
                    sdt.setLastUpdUserId(userid);
                    sdt.setLastUpdTs(currentTime);
                    sdt.setPaymentOption(supplementDto.getPaymentOption());
                    sdt.setFeesOverrideReason(supplementDto.getFeesOverrideReason());
                    sdt.setPenaltyOverF(supplementDto.getPenaltyOverF());
                    sdt.MailF = supplementDto.MailF;
                    _supplementDao.updateSupplementFor(sdt);

                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, sdt.getString());

                    // Only supplements whose live type is "AUD" touch payment plans and the
                    // invoice; for any other type the method goes straight to the fees.
                    if (StringUtil.equalsIgnoreCase(sdt.SuppTypeInd, "AUD"))
                    {
                        // QuatPaymF is trimmed before the comparison here, unlike in
                        // doPostPaymentCollection. When it is "Y", every plan of the supplement
                        // takes the supplement's financial transaction (0 at this point), payment
                        // and receipt dates and timestamp; no plan is marked paid here.
                        if (sdt.QuatPaymF.Trim() == "Y")
                        {
                            List<McsPaymentPlanDto> mcsPaymentPlanDtos = _mcsPaymentPlanDao.getMcsPaymentPlanDtos(sdt.AccountNbr, sdt.FltExpCcYy, sdt.FltExpMm, sdt.FltNbr, sdt.SuppNbr);
                            foreach (McsPaymentPlanDto mcsPaymentPlanDto in mcsPaymentPlanDtos)
                            {
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                                mcsPaymentPlanDto.FinancialTrans = sdt.FinancialTrans;
                                mcsPaymentPlanDto.PayDate = sdt.PaymentD;
                                mcsPaymentPlanDto.PayRecieptDt = sdt.PayReceiptDt;
                                mcsPaymentPlanDto.LastUpdUserid = irpSessionContext.UserId;
                                mcsPaymentPlanDto.LastUpdTs = sdt.LastUpdTs;
                                mcsPaymentPlanDto.OfficeId = irpSessionContext.OfficeId;
                                mcsPaymentPlanDto.WorkStationId = irpSessionContext.WorkstationId;
                                _mcsPaymentPlanDao.updateMcsPaymentPlanDto(mcsPaymentPlanDto);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlanDto.getString());
                            }
                        }
                        // The invoice is read again, now inside the transaction and by the live
                        // supplement's invoice number, and checked again. An
                        // INoInvoiceBusinessException thrown here lands in the catch below, so the
                        // caller only sees it as the InnerException of a general Exception, and
                        // the supplement and plan updates made so far roll back.
                        entInvoiceDto = _entInvoiceDao.fetchInvDtls(sdt.getInvoiceNbrInd(), "");

                        if (entInvoiceDto == null || entInvoiceDto.getInvoiceNo() < 1)
                        {
                            throw new INoInvoiceBusinessException("Payment only done after the invoice.");
                        }

                        if (entInvoiceDto.getInvoiceStatus().Trim().Equals("P"))
                        {
                            throw new INoInvoiceBusinessException("Payment already done for this invoice -" + entInvoiceDto.getInvoiceNo().ToString());
                        }

                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDto.getString());
                        // The invoice's USD amount due is replaced with netDue; netDue is already
                        // a decimal, so Convert.ToDecimal returns it unchanged.
                        entInvoiceDto.InvoiceAmtDueUsd = Convert.ToDecimal(netDue);
                        entInvoiceDto.setLastUpdTs(currentTime);
                        entInvoiceDto.setLastUpdUserId(userid);
                        entInvoiceDto.OfficeId = irpSessionContext.OfficeId;
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDto.getString());
                        _entInvoiceDao.updateEntInv(entInvoiceDto);
                    }
                    // suppFeeDtos must not be null, because foreach over a null array throws; null
                    // entries inside it are skipped. For each fee type the existing correction fee
                    // row of the session's supplement gets the new amount. A type with no row is
                    // inserted only when it is "LPP" with an amount above zero, so an "LPP" fee of
                    // 0 or a new fee of any other type is dropped.
                    foreach (CorrectionSupplementFeeDto crrSupFeeDto in suppFeeDtos)
                    {
                        if (crrSupFeeDto != null)
                        {
                            // The incoming DTO is stamped even when it ends up neither updated nor
                            // inserted, because the "LPP" insert path writes it exactly as it
                            // stands.
                            crrSupFeeDto.setlastUpdTs(currentTime);
                            crrSupFeeDto.setLastUpdUserid(userid);
                            CorrectionSupplementFeeDto corSupDto = _correctionSupplementFeeDao.getSuppFee(irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), crrSupFeeDto.getAdmFeeType());
                            if (corSupDto != null)
                            {
                                corSupDto.setAdmFeeM(crrSupFeeDto.getAdmFeeM());
                                corSupDto.setLastUpdUserid(userid);
                                corSupDto.setlastUpdTs(currentTime);
                                corSupDto.OfficeId = irpSessionContext.OfficeId;
                                _correctionSupplementFeeDao.update(corSupDto);
                            }
                            else if (corSupDto == null && crrSupFeeDto.getAdmFeeType() == "LPP" && crrSupFeeDto.getAdmFeeM() > 0)
                            {
                                _correctionSupplementFeeDao.insert(crrSupFeeDto);
                            }
                        }
                    }

                    // Errors are cleared on the response so the check below completes the scope;
                    // reaching this line means every earlier step returned normally.
                    resultObj.setIrpErrors(null);

                    // Each service transaction fee is tied to the session's transaction id and
                    // stamped with creation and update data before its insert is logged as
                    // "I"/"A". The list must not be null; an empty list inserts nothing.
                    foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeedtoList)
                    {
                        mvSrvcTransFeeDto.SrvcTransId = irpSessionContext.getTransectionId();
                        mvSrvcTransFeeDto.CreateTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdUserid = irpSessionContext.UserId;
                        mvSrvcTransFeeDto.CreateUserid = irpSessionContext.UserId;
                        mvSrvcTransFeeDto.OfficeId = irpSessionContext.OfficeId;
                        mvSrvcTransFeeDto.WorkstationId = irpSessionContext.WorkstationId;
                        _mvSrvcTransFeeDao.insertMvSrvcTransFeeDto(mvSrvcTransFeeDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mvSrvcTransFeeDto.getString());
                    }

                    if (resultObj.getIrpErrors() == null)
                    {
                        scope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.doPrePayment() : " + ex.Message, ex);
                throw new Exception("Exception in ErrorCorrectionPaymentQueryService.doPrePayment() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting from ErrorCorrectionPaymentQueryService.doPrePayment()");
            return resultObj;
        }

        /// <summary>
        /// Chooses which correction data to copy into the live tables from the session's IRP
        /// function and the correction's operation type, then always copies the fee rows. Branch
        /// order matters: an "AUD" session takes the vehicle-supplement copy only when its fleet's
        /// CMV type is intrastate and the mileage copy otherwise, and "EOD" with a Mileage
        /// operation is matched before the other "EOD" operations are tested. A function matching
        /// no branch still runs the fee transfer.
        /// </summary>
        public void transferDataAfterPayment(SessionContext irpSessionContext)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.transferDataAfterPayment()");
            AppErrors err = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                // The account number is turned into a string and back into an int before the
                // lookup. The fleet is fetched only when a supplement is found, and a null fleet
                // sends an "AUD" session down the mileage path.
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(StringUtil.ConvertToInt(irpSessionContext.getAccountNumber().ToString()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                FleetDto fltDTO = null;
                if (supplementDto != null)
                    fltDTO = _iFleetQueryService.getFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);

                // The correction row is fetched by the session's correction UID; its OperationType
                // drives both the dispatch below and how transferFeeInfoAfterPayment merges
                // vehicle fees.
                CorrectionDto correctionDto = _correctionDao.get(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getCorUid());
                string operation = correctionDto.OperationType;

                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD") && fltDTO != null && StringUtil.equalsIgnoreCase(fltDTO.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    transferCorVehSupDataToVEhSupAfterPayment(irpSessionContext);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                {
                    transferCorMlgDataToMlgAfterPayment(irpSessionContext);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD") && StringUtil.equalsIgnoreCase(operation, Constants.ErrorCorrectionModule.Mileage))
                {
                    transferCorMlgDataToMlgAfterPayment(irpSessionContext);
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOD"))
                {
                    if (StringUtil.equalsIgnoreCase(operation, Constants.ErrorCorrectionModule.Vehicle))
                    {
                        transferVehicleAfterPayment(irpSessionContext, "");
                    }
                    else if (StringUtil.equalsIgnoreCase(operation, Constants.ErrorCorrectionModule.Fleet))
                    {
                        transferFleetAfterPayment(irpSessionContext, false);
                    }
                    else if (StringUtil.equalsIgnoreCase(operation, Constants.ErrorCorrectionModule.Weight))
                    {
                        throw new Exception("Not Implemented yet");
                    }
                }
                else if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "EOU"))
                {
                    // Under "EOU" only the Vehicle operation has a transfer; any other operation
                    // goes straight to the fee transfer.
                    if (StringUtil.equalsIgnoreCase(operation, Constants.ErrorCorrectionModule.Vehicle))
                    {
                        transferVehicleAfterPaymentForUndo(irpSessionContext);
                    }
                }

                // Fees are copied for every function, including one that matched no branch above,
                // and after the vehicle or mileage data is already in place.
                transferFeeInfoAfterPayment(irpSessionContext, operation);

                // For "AUD" the supplement loaded at the start is set to state "I" and saved
                // through the supplement command service, after the fee rows are written; the
                // false argument is passed through as it stands.
                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AUD"))
                {
                    supplementDto.SuppStateInd = "I";
                    _iSupplementCommandService.updateSupplementForCredential(supplementDto, irpSessionContext, false);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.transferDataAfterPayment() from database.", ex);
                throw new Exception("Exception while updating ErrorCorrectionPaymentQueryService.transferDataAfterPayment() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferDataAfterPayment()");
        }

        /// <summary>
        /// Copies the audit invoice's correction vehicle supplement rows into the live vehicle
        /// supplement table under the current supplement number, with the service type rewritten to
        /// "AUD". Rows whose service type is "AXF" are skipped. Each insert is logged as an "I"/"A"
        /// image, and any failure is logged and rethrown wrapped so the caller's transaction rolls
        /// back.
        /// </summary>
        private void transferCorVehSupDataToVEhSupAfterPayment(SessionContext irpSessionContext)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.transferCorVehSupDataToVEhSupAfterPayment()");
            AppErrors err = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                int accountNO = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short oldSupNo = irpSessionContext.getOldSupplementNbr();
                short supNo = irpSessionContext.getSupplementNbr();
                int corUID = irpSessionContext.getCorUid();

                // Rows are fetched with the fleet keys and the correction UID only; no supplement
                // number is passed, and a null result is treated as no rows by the loop condition.
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetailsforAuditInvoice(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, corUID);

                for (int i = 0; correctionVehicleSupplementDtoArray != null && i < correctionVehicleSupplementDtoArray.Length; i++)
                {
                    if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDtoArray[i].SrvcTypeInd, "AXF"))
                    {
                        continue;
                    }
                    // The correction row object is used as a VehicleSupplementDto and changed in
                    // place, so no separate copy is made before the insert.
                    VehicleSupplementDto vehicleSupplementDto = correctionVehicleSupplementDtoArray[i];
                    vehicleSupplementDto.SrvcTypeInd = "AUD";
                    vehicleSupplementDto.SuppNo = supNo;
                    vehicleSupplementDto.LastUpdTs = DateTime.Now;
                    vehicleSupplementDto.LastUpdUserId = irpSessionContext.getUserId();
                    vehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                    _vehicleSupplementDao.insertVehicleSupplement(vehicleSupplementDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, vehicleSupplementDto.getString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.transferCorVehSupDataToVEhSupAfterPayment() from database.", ex);
                throw new Exception("Exception while updating ErrorCorrectionPaymentQueryService.transferCorVehSupDataToVEhSupAfterPayment() from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferCorVehSupDataToVEhSupAfterPayment()");
        }

        /// <summary>
        /// Replaces live mileage rows with the correction mileage rows of the current supplement,
        /// one jurisdiction at a time. When no live row exists for a jurisdiction a new MileageDto
        /// is built from the correction row with plan "I"; when one exists it is deleted and
        /// reused, keeping its other fields but taking the correction row's supplement number,
        /// mileage type, number and percentage. Either way the row is then inserted and logged.
        /// </summary>
        public void transferAuditMlgDataToMlgAfterPayment(SessionContext irpSessionContext)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.transferAuditMlgDataToMlgAfterPayment()");
            AppErrors err = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;
            CorrectionMileageDao correctionMileageDao = _correctionMileageDao;
            MileageDao mileageDao = _mileageDao;
            try
            {
                int accountNO = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short supNo = irpSessionContext.getSupplementNbr();
                int corUID = irpSessionContext.getCorUid();

                CorrectionMileageDto[] correctionMileageDtoArray = null;
                // Correction mileage rows are read for the current supplement number together with
                // the correction UID.
                correctionMileageDtoArray = correctionMileageDao.searchMileage(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, supNo, corUID);

                DateTime currentTime = DateTime.Now;

                for (int i = 0; correctionMileageDtoArray != null && i < correctionMileageDtoArray.Length; i++)
                {
                    CorrectionMileageDto correctionMileageDto = correctionMileageDtoArray[i];
                    // The jurisdiction is trimmed for this lookup, while the delete below passes
                    // the correction row's jurisdiction untrimmed.
                    MileageDto mileageDto = mileageDao.fetchMileage(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, StringUtil.trimToEmpty(correctionMileageDto.getJur()));

                    if (mileageDto == null)
                    {
                        // Only a newly built row gets the current timestamp and user; a reused row
                        // keeps the audit values it was read with.
                        mileageDto = new MileageDto();
                        mileageDto.setAccountNumber(correctionMileageDto.getAccountNumber());
                        mileageDto.setFleetNumber(correctionMileageDto.getFleetNumber());
                        mileageDto.setFltExpYear(correctionMileageDto.getFltExpYear());
                        mileageDto.setFltExpMonth(correctionMileageDto.getFltExpMonth());
                        mileageDto.setSuppNumber(correctionMileageDto.getSuppNumber());
                        mileageDto.setJur(correctionMileageDto.getJur());
                        mileageDto.setMileageEffYear(correctionMileageDto.getMileageEffYear());
                        mileageDto.setMileageEffMonth(correctionMileageDto.getMileageEffMonth());
                        mileageDto.setMileagePlan("I");
                        mileageDto.setMileageType(correctionMileageDto.getMileageType());
                        mileageDto.setMileageNumber(correctionMileageDto.getMileageNumber());
                        mileageDto.setMileagePercentage(correctionMileageDto.getMileagePercentage());
                        mileageDto.setLastUpdTs(currentTime);
                        mileageDto.setLastUpdUserId(irpSessionContext.getUserId());
                    }
                    else
                    {
                        // The delete uses the live row's own supplement number, so the old row
                        // goes even when it was filed under another supplement; the before-image
                        // is logged next, before any field of the object is overwritten.
                        mileageDao.deleteMileageForJur(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, mileageDto.getSuppNumber(), correctionMileageDto.getJur());
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_MI, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, mileageDto.getString());
                        mileageDto.setSuppNumber(correctionMileageDto.getSuppNumber());
                        mileageDto.setMileageType(correctionMileageDto.getMileageType());
                        mileageDto.setMileageNumber(correctionMileageDto.getMileageNumber());
                        mileageDto.setMileagePercentage(correctionMileageDto.getMileagePercentage());
                    }
                    // setMileage runs for both cases, so a reused row is inserted again after its
                    // delete rather than updated in place.
                    mileageDao.setMileage(mileageDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_MI, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mileageDto.getString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.transferAuditMlgDataToMlgAfterPayment() from database.", ex);
                throw new Exception("Exception while updating ErrorCorrectionPaymentQueryService.transferAuditMlgDataToMlgAfterPayment() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferAuditMlgDataToMlgAfterPayment()");
        }

        /// <summary>
        /// Rebuilds the fleet's live mileage from the correction mileage and then re-registers
        /// every vehicle that has correction fees. The mileage part deletes all live mileage rows
        /// read for the fleet and expiry year and inserts a new set: the correction rows, plus each
        /// live jurisdiction without a correction row that also has mileage one expiry year
        /// earlier. The vehicle part gives each such vehicle a new registrant, a vehicle supplement
        /// under the current supplement, copied owner addresses and copied documents.
        /// </summary>
        public void transferCorMlgDataToMlgAfterPayment(SessionContext irpSessionContext)
        {
            logger.info("Entering ErrorCorrectionPaymentQueryService.transferCorMlgDataToMlgAfterPayment()");
            AppErrors err = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                int accountNO = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short supNo = irpSessionContext.getSupplementNbr();
                short oldSupNo = irpSessionContext.getOldSupplementNbr();
                int corUID = irpSessionContext.getCorUid();

                // When the session's old supplement number is 0, the fleet's FlCvor value is first
                // copied from the correction fleet row through transferFleetAfterPayment with
                // true.
                if (oldSupNo == 0)
                {
                    transferFleetAfterPayment(irpSessionContext, true);
                }
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = null;
                correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNo, corUID);
                CorrectionMileageDto[] correctionMileageDtoArray = null;
                // Correction mileage comes from the audit mileage query service, while live
                // mileage is read with only the account, fleet and expiry year passed.
                correctionMileageDtoArray = _iAuditMileageQueryService.fetchMileageDetails(irpSessionContext, null);
                MileageDto[] fleetMileageDtoArray = null;
                fleetMileageDtoArray = _mileageDao.getMileageInformation(accountNO, fleetNumber, fltExpCCYear);

                ArrayList auditMileageArrayList = new ArrayList();
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();
                for (int i = 0; fleetMileageDtoArray != null && i < fleetMileageDtoArray.Length; i++)
                {
                    string fleetJur = fleetMileageDtoArray[i].getJur();
                    MileageDto fleetMdto = fleetMileageDtoArray[i];

                    // A case-insensitive match on jurisdiction against any correction row sets
                    // jurNotFound to false; assigning the array length to j ends the inner loop at
                    // the first match.
                    bool jurNotFound = true;
                    for (int j = 0; correctionMileageDtoArray != null && j < correctionMileageDtoArray.Length; j++)
                    {
                        string jur = ((MileageDto)correctionMileageDtoArray[j]).getJur();
                        if (StringUtil.equalsIgnoreCase(jur, fleetJur))
                        {
                            jurNotFound = false;
                            j = correctionMileageDtoArray.Length;
                        }
                    }

                    // A live jurisdiction with no correction row is kept only if the same
                    // jurisdiction has mileage for the previous expiry year and same month, and it
                    // is kept with mileage type "N". With live rows A, B and C, a correction row
                    // for B and prior-year mileage only for A, the new set is A (type "N") plus
                    // the correction row for B, and C is dropped.
                    if (jurNotFound)
                    {
                        MileageDto mdto = _mileageDao.fetchMileage(fleetMileageDtoArray[i].getAccountNumber(), fleetMileageDtoArray[i].getFleetNumber(), (short)(fleetMileageDtoArray[i].getFltExpYear() - 1), fleetMileageDtoArray[i].getFltExpMonth(), fleetMileageDtoArray[i].getJur());
                        if (mdto != null)
                        {
                            fleetMileageDtoArray[i].setMileageType("N");
                            auditMileageArrayList.Add(fleetMdto);
                        }
                    }
                }

                for (int i = 0; correctionMileageDtoArray != null && i < correctionMileageDtoArray.Length; i++)
                {
                    CorrectionMileageDto correctionMileageDto = correctionMileageDtoArray[i];
                    auditMileageArrayList.Add(correctionMileageDto);
                }

                // Every live row read above is deleted, including the ones just kept; those
                // objects are inserted again below. Each before-image is logged ahead of its
                // delete.
                for (int i = 0; fleetMileageDtoArray != null && i < fleetMileageDtoArray.Length; i++)
                {
                    MileageDto mileageDto = fleetMileageDtoArray[i];
                    int accountNO2 = mileageDto.getAccountNumber();
                    short fleetNumber2 = mileageDto.getFleetNumber();
                    short fltExpCCYear2 = mileageDto.getFltExpYear();
                    short fltExpMonth2 = mileageDto.getFltExpMonth();
                    short supNbr = mileageDto.getSuppNumber();
                    string jur = mileageDto.getJur();
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_MI, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, mileageDto.getString());
                    _mileageDao.deleteMileageForJur(accountNO2, fleetNumber2, fltExpCCYear2, fltExpMonth2, supNbr, jur);
                }

                auditMileageArrayList.TrimToSize();
                // ArrayList.ToArray(typeof(MileageDto)) needs every element to be a MileageDto,
                // which holds because correction mileage rows are used as MileageDto above; an
                // element of any other type would make it throw InvalidCastException.
                MileageDto[] newFleetMileageDtoArray = (MileageDto[])auditMileageArrayList.ToArray(typeof(MileageDto));

                for (int i = 0; newFleetMileageDtoArray != null && i < newFleetMileageDtoArray.Length; i++)
                {
                    MileageDto mileageDto = newFleetMileageDtoArray[i];
                    mileageDto.LastUpdTs = DateTime.Now;
                    mileageDto.LastUpdUserId = irpSessionContext.UserId;
                    // New rows are written through the mileage query service rather than the DAO,
                    // each stamped with the current time and session user first.
                    _iMileageQueryService.setMileage(mileageDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_MI, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mileageDto.getString());
                }

                // Vehicle fees of the correction UID decide which vehicles are re-registered, and
                // Distinct handles each vehicle id once even when it has many fee rows; a null
                // result skips the vehicle part entirely.
                VehicleFeeDto[] correctionVehicleFeeDtoArray = _correctionVehicleFeeDao.getFeeForAllVehicles(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, corUID);

                VehicleSupplementDto correctionVehicleSupplementDto = null;
                if (correctionVehicleFeeDtoArray != null)
                {
                    DateTime currentTime = DateTime.Now;
                    foreach (int vehNo in correctionVehicleFeeDtoArray.Select(a => a.VehId).Distinct())
                    {
                        // The correction vehicle supplement with the highest supplement number for
                        // the vehicle supplies the registrant to copy; both it and the registrant
                        // must exist, since a null for either fails on the following lines and
                        // rolls the payment back.
                        correctionVehicleSupplementDto = _correctionVehicleSupplementDao.fetchVehSupWithMaxSupNo(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, vehNo, corUID);
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(correctionVehicleSupplementDto.RegId);
                        int oldRegId = correctionVehicleSupplementDto.RegId;
                        int oldSupNbr = correctionVehicleSupplementDto.SuppNo;
                        // The old registrant id and supplement number are saved first because the
                        // addresses and documents below are found by them after the DTO's RegID is
                        // replaced with a new id drawn from the registrant DAO.
                        registrantDto.RegID = _registrantDao.getRegId();

                        registrantDto.SupNo = supNo;
                        // The copy gets the current supplement, vehicle and office, an issue date
                        // of now and a blank cab card number, and its temporary authority number
                        // and dates are cleared, so none carry over from the old registration.
                        registrantDto.CabCardIssueDate = currentTime;
                        registrantDto.CabCardNbr = "";
                        registrantDto.LastUpdTs = currentTime;
                        registrantDto.LastUpdUserId = irpSessionContext.getUserId();
                        registrantDto.VehicleID = vehNo;
                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                        registrantDto.TempAuthNbr = "";
                        registrantDto.TempAuthIssueDate = DateTime.MinValue;
                        registrantDto.TempAuthEffDt = DateTime.MinValue;
                        registrantDto.TempAuthExpDt = DateTime.MinValue;

                        // The registration issue date is kept only when the vehicle's service type
                        // is "AXF", "DEV", "VCF" or "AFF", compared case-insensitively; for any
                        // other type it is set to DateTime.MinValue.
                        if (!StringUtil.equalsIgnoreCaseOr(correctionVehicleSupplementDto.SrvcTypeInd, new string[] { "AXF", "DEV", "VCF", "AFF" }))
                        {
                            registrantDto.RegIssueDate = DateTime.MinValue;
                        }

                        _registrantDao.insertRegistrant(registrantDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, registrantDto.getString());

                        // The correction vehicle supplement itself becomes the live row, now
                        // pointing at the new registrant and the current supplement number.
                        correctionVehicleSupplementDto.SuppNo = supNo;
                        correctionVehicleSupplementDto.RegId = registrantDto.RegID;
                        correctionVehicleSupplementDto.LastUpdTs = currentTime;
                        correctionVehicleSupplementDto.LastUpdUserId = irpSessionContext.getUserId();
                        correctionVehicleSupplementDto.OfficeId = irpSessionContext.OfficeId;
                        _vehicleSupplementDao.insertVehicleSupplement(correctionVehicleSupplementDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, correctionVehicleSupplementDto.getString());

                        // Only the "P" and "M" owner addresses of the old registrant are copied;
                        // each one found is re-keyed to the new registrant and inserted, and a
                        // missing one is simply skipped.
                        McsIrRegOwnerAddrDto pAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("P", oldRegId);
                        McsIrRegOwnerAddrDto mAddr = _mcsIrRegOwnerAddrDao.getMcsIrRegOwnerAddrDto("M", oldRegId);
                        List<McsIrRegOwnerAddrDto> mcsIrRegOwnerAddrDtoList = new List<McsIrRegOwnerAddrDto>();
                        if (pAddr != null)
                        {
                            mcsIrRegOwnerAddrDtoList.Add(pAddr);
                        }
                        if (mAddr != null)
                        {
                            mcsIrRegOwnerAddrDtoList.Add(mAddr);
                        }

                        foreach (McsIrRegOwnerAddrDto ownerAddr in mcsIrRegOwnerAddrDtoList)
                        {
                            ownerAddr.RegId = registrantDto.RegID;
                            ownerAddr.OfficeId = irpSessionContext.getOfficeId();
                            ownerAddr.LastUpdTs = DateTime.Now;
                            ownerAddr.LastUpdUserid = irpSessionContext.UserId;
                            ownerAddr.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsIrRegOwnerAddrDao.insertMcsIrRegOwnerAddrDto(ownerAddr);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_REG_OWNER_ADDR, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, ownerAddr.getString());
                        }

                        // The live fleet vehicle row, if there is one, is pointed at the new
                        // registrant; a vehicle without such a row gets none created here.
                        FleetVehicleDto flVeh = _fleetVehicleDao.get(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, vehNo);
                        if (flVeh != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, flVeh.getString());
                            flVeh.setLastUpdTs(DateTime.Now);
                            flVeh.setLastUpdUserId(irpSessionContext.getUserId());
                            flVeh.RegId = registrantDto.RegID;
                            _fleetVehicleDao.update(flVeh);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, flVeh.getString());
                        }

                        // Documents linked to the vehicle under the old supplement through "VEH"
                        // relations are duplicated: each document is reloaded, its DocNbr reset to
                        // 0 before insert, and the relation then takes the DocNbr the document
                        // holds after insert plus the current supplement number. A null list
                        // copies nothing.
                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtos = _mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNbr, vehNo, "VEH");
                        if (mcsDocumentRelIrpDtos != null)
                        {
                            for (int j = 0; j < mcsDocumentRelIrpDtos.Count; j++)
                            {
                                McsDocumentDto mCSDocument = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDtos[j].DocNbr);
                                mCSDocument.DocNbr = 0;
                                _mcsDocumentDao.insertMcsDocumentDto(mCSDocument);
                                mcsDocumentRelIrpDtos[j].DocNbr = mCSDocument.DocNbr;
                                mcsDocumentRelIrpDtos[j].SupNbr = supNo;
                                _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtos[j]);
                                logger.info("McsDocumentDto insert : " + mCSDocument.getString());
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.transferCorMlgDataToMlgAfterPayment() from database.", ex);
                throw new Exception("Exception while updating ErrorCorrectionPaymentQueryService.transferCorMlgDataToMlgAfterPayment() from database." + ex.Message, ex);
            }
            logger.info("Exiting ErrorCorrectionPaymentQueryService.transferCorMlgDataToMlgAfterPayment()");
        }

        /// <summary>
        /// Applies the vehicle changes of an "EOD" vehicle correction to the live tables, one
        /// correction vehicle supplement row of the old supplement at a time, by the row's service
        /// type: "CVN", "AVE" or "AXT", "CVF" and "AXF" each have a branch, and any other type
        /// changes no vehicle. Document relations of every row are gathered during the loop and
        /// copied to the current supplement after it. remoteAddr is handed unchanged to the vehicle
        /// command service.
        /// </summary>
        public void transferVehicleAfterPayment(SessionContext irpSessionContext, string remoteAddr)
        {
            logger.info("Entering ErrorCorrectionPaymentQueryService.transferVehicleAfterPayment()");
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                int accountNO = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short oldSupNo = irpSessionContext.getOldSupplementNbr();
                short supNo = irpSessionContext.getSupplementNbr();
                int corUID = irpSessionContext.getCorUid();

                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();

                CorrectionSupplementDto corsupDto = null;

                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = null;

                correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNo, corUID);
                VehicleDto correctionVehicleDto = null;
                RegistrantDto correctionRegistrantDto = null;
                RegistrantDao registrantDao = _registrantDao;

                for (int i = 0; correctionVehicleSupplementDtoArray != null && i < correctionVehicleSupplementDtoArray.Length; i++)
                {
                    correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNo, corUID);

                    // Relations are gathered for every row whatever its service type, so documents
                    // of vehicles that match no branch are copied too.
                    mcsDocumentRelIrpDtoList.AddRange(_mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(accountNO, (int)fleetNumber, (int)fltExpCCYear, (int)fltExpMonth, (int)oldSupNo, correctionVehicleSupplementDtoArray[i].VehID, "VEH"));
                    // The original correction supplement is read once, on the first row, and its
                    // supplement type is reused for every later row.
                    if (corsupDto == null)
                    {
                        corsupDto = _correctionOriginalSupplementDao.get(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNo, corUID);
                    }
                    string suppTypeInd = corsupDto.getSuppTypeInd();
                    // For "CVN" the vehicle and registrant come straight from the correction DAOs,
                    // and a fresh registrant id is set on both the registrant and the vehicle
                    // supplement row before the insert, so the live vehicle gets a new
                    // registration.
                    if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDtoArray[i].getSrvcTypeInd(), "CVN"))
                    {
                        int regId = registrantDao.getRegId();
                        correctionVehicleDto = _correctionVehicleDao.get(corUID, correctionVehicleSupplementDtoArray[i].getVehId(), correctionVehicleSupplementDtoArray[i].getSeqNo());

                        correctionRegistrantDto = _correctionRegistrantDao.get(corUID, correctionVehicleSupplementDtoArray[i].getRegId());
                        correctionRegistrantDto.setRegId(regId);
                        correctionVehicleSupplementDtoArray[i].setRegId(regId);
                        _iVehicleCommandService.insertVehicleForErrorCorrection(irpSessionContext, correctionVehicleDto, correctionRegistrantDto, correctionVehicleSupplementDtoArray[i], remoteAddr);

                        addCorrectionVehicleIntoFleetVehicle(irpSessionContext, correctionVehicleSupplementDtoArray[i]);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(correctionVehicleSupplementDtoArray[i].getSrvcTypeInd(), new string[] { "AVE", "AXT" }))
                    {
                        correctionVehicleDto = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(corUID, correctionVehicleSupplementDtoArray[i].getVehId(), correctionVehicleSupplementDtoArray[i].getSeqNo());

                        correctionRegistrantDto = _iVehicleErrorCorrectionQueryService.fetchCorRegistrant(corUID, correctionVehicleSupplementDtoArray[i].getRegId());

                        // For "AVE" or "AXT" the row's service type is replaced by the correction
                        // supplement's type unless that type is "AXV", in which case the row keeps
                        // its own; the registrant keeps its correction id and no new id is drawn.
                        if (!StringUtil.equalsIgnoreCase(suppTypeInd, "AXV"))
                        {
                            correctionVehicleSupplementDtoArray[i].setSrvcTypeInd(suppTypeInd);
                        }
                        _iVehicleCommandService.insertVehicleForErrorCorrection(irpSessionContext, correctionVehicleDto, correctionRegistrantDto, correctionVehicleSupplementDtoArray[i], remoteAddr);
                        addCorrectionVehicleIntoFleetVehicle(irpSessionContext, correctionVehicleSupplementDtoArray[i]);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(correctionVehicleSupplementDtoArray[i].getSrvcTypeInd(), new string[] { "CVF" }))
                    {
                        // For "CVF" the row gets today's date as delete date and a new registrant
                        // id, the existing vehicle is updated with them, and the same data is then
                        // inserted with the service type set to "CVF" again before the fleet
                        // vehicle row is written.
                        int regId = registrantDao.getRegId();
                        correctionVehicleDto = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(corUID, correctionVehicleSupplementDtoArray[i].getVehId(), correctionVehicleSupplementDtoArray[i].getSeqNo());

                        correctionRegistrantDto = _iVehicleErrorCorrectionQueryService.fetchCorRegistrant(corUID, correctionVehicleSupplementDtoArray[i].getRegId());
                        correctionVehicleSupplementDtoArray[i].setDelDt(DateTime.Now.Date);
                        correctionRegistrantDto.setRegId(regId);
                        correctionVehicleSupplementDtoArray[i].setRegId(regId);
                        _iVehicleCommandService.updateVehicleForErrorCorrection(irpSessionContext, correctionVehicleDto, correctionRegistrantDto, correctionVehicleSupplementDtoArray[i], remoteAddr);

                        correctionVehicleSupplementDtoArray[i].setSrvcTypeInd("CVF");
                        _iVehicleCommandService.insertVehicleForErrorCorrection(irpSessionContext, correctionVehicleDto, correctionRegistrantDto, correctionVehicleSupplementDtoArray[i], remoteAddr);
                        addCorrectionVehicleIntoFleetVehicle(irpSessionContext, correctionVehicleSupplementDtoArray[i]);
                    }
                    else if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDtoArray[i].getSrvcTypeInd(), "AXF"))
                    {
                        // For "AXF" the live fleet vehicle is read before the vehicle supplement
                        // is inserted; if it existed it is then marked "D" and passed to
                        // removeVehicleDetailForErrorCorrection between before and after log
                        // images. No new registrant or fleet vehicle row is made.
                        FleetVehicleDto fltVehicleDto = _fleetVehicleDao.get(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, correctionVehicleSupplementDtoArray[i].getVehId());
                        _iVehicleCommandService.insertVehicleSupForErrorCorrectionWhenAxf(irpSessionContext, correctionVehicleSupplementDtoArray[i], remoteAddr);

                        if (fltVehicleDto != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, fltVehicleDto.getString());
                            fltVehicleDto.setVehStsInd("D");
                            fltVehicleDto.setLastUpdTs(DateTime.Now);
                            fltVehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
                            _iVehicleCommandService.removeVehicleDetailForErrorCorrection(irpSessionContext, fltVehicleDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, fltVehicleDto.getString());
                        }
                    }
                }
                // Document copies are made once all vehicles are handled: each document is
                // reloaded by number, inserted with DocNbr 0, and its relation is inserted with
                // the resulting DocNbr and the current supplement number.
                for (int i = 0; i < mcsDocumentRelIrpDtoList.Count; i++)
                {
                    McsDocumentDto mCSDocument = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoList[i].DocNbr);
                    mCSDocument.DocNbr = 0;
                    _mcsDocumentDao.insertMcsDocumentDto(mCSDocument);
                    mcsDocumentRelIrpDtoList[i].DocNbr = mCSDocument.DocNbr;
                    mcsDocumentRelIrpDtoList[i].SupNbr = supNo;
                    _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[i]);
                    logger.info("McsDocumentDto insert : " + mCSDocument.getString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.transferVehicleAfterPayment() " + ex.Message, ex);
                throw new Exception("Exception in ErrorCorrectionPaymentQueryService.transferVehicleAfterPayment() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.info("Exiting ErrorCorrectionPaymentQueryService.transferVehicleAfterPayment()");
        }

        /// <summary>
        /// Writes the live fleet vehicle row for one correction vehicle supplement, inserting it
        /// when none exists for the vehicle and updating it otherwise. When the session's old
        /// supplement number is 0 and an old vehicle id is set, that vehicle's fleet row is first
        /// marked "D". Failures are logged and rethrown wrapped.
        /// </summary>
        private void addCorrectionVehicleIntoFleetVehicle(SessionContext irpSessionContext, CorrectionVehicleSupplementDto correctionVehicleSupplementDto)
        {
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                // The copied session keeps everything but its transaction id, which becomes the
                // correction row's service transaction id, and it is used only for the trans log
                // calls, so these entries are filed under that transaction.
                SessionContext irpSessionContext2 = new SessionContext(irpSessionContext);
                irpSessionContext2.setTransectionId(correctionVehicleSupplementDto.getSrvcTransId());

                int accountNo = correctionVehicleSupplementDto.getAccountNo();
                short fleetNo = correctionVehicleSupplementDto.getFleetNo();
                short fltExpMonth = correctionVehicleSupplementDto.getFltExpMm();
                short fltExpCcyear = correctionVehicleSupplementDto.getFltExpCcYy();
                int seqNo = correctionVehicleSupplementDto.getSeqNo();
                int vehId = correctionVehicleSupplementDto.getVehId();
                string serviceInd = correctionVehicleSupplementDto.getSrvcTypeInd();

                FleetVehicleDto fltVehicleDto = new FleetVehicleDto();
                fltVehicleDto.setAccountNo(correctionVehicleSupplementDto.getAccountNo());
                fltVehicleDto.setFltNbr(correctionVehicleSupplementDto.getFleetNo());
                fltVehicleDto.setFltExpCcYy(correctionVehicleSupplementDto.getFltExpCcYy());
                fltVehicleDto.setFltExpMm(correctionVehicleSupplementDto.getFltExpMm());
                fltVehicleDto.setRegId(correctionVehicleSupplementDto.getRegId());
                fltVehicleDto.setSeqNo(correctionVehicleSupplementDto.getSeqNo());
                fltVehicleDto.setVehSrvcTs(correctionVehicleSupplementDto.getVehicleSrvcTs());

                // The condition reduces to: session function is "DEV", or the row's service type
                // is "AXF" or "DEV", all compared case-insensitively; any of these gives status
                // "D", anything else "A". Function "EOD" with service type "AXT" gives "A", while
                // "EOD" with "AXF" gives "D".
                if (!(!StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "DEV") && !StringUtil.equalsIgnoreCase(serviceInd, "AXF")) || StringUtil.equalsIgnoreCase(serviceInd, "DEV"))
                {
                    fltVehicleDto.setVehStsInd("D");
                }
                else
                {
                    fltVehicleDto.setVehStsInd("A");
                }

                if (irpSessionContext.getOldSupplementNbr() == 0)
                {
                    string oldVehId = irpSessionContext.getOldVehId();
                    if (oldVehId != null)
                    {
                        // The session's old vehicle id is a string converted with Convert.ToInt32,
                        // so a non-numeric value throws FormatException and aborts the transfer.
                        FleetVehicleDto fltVehDTO = _fleetVehicleDao.get(accountNo, fleetNo, fltExpCcyear, fltExpMonth, Convert.ToInt32(oldVehId));
                        if (fltVehDTO != null)
                        {
                            irpTransLog.insertTransLog(irpSessionContext2, irpSessionContext2.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, fltVehDTO.getString());
                            fltVehDTO.setVehId(Convert.ToInt32(oldVehId));
                            fltVehDTO.setVehStsInd("D");
                            fltVehDTO.setLastUpdTs(DateTime.Now);
                            fltVehDTO.setLastUpdUserId(irpSessionContext.getUserId());
                            _fleetVehicleDao.update(fltVehDTO);
                            irpTransLog.insertTransLog(irpSessionContext2, irpSessionContext2.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, fltVehDTO.getString());
                        }
                    }
                }

                if (StringUtil.equalsIgnoreCase(serviceInd, "AXT"))
                {
                    fltVehicleDto.setSeqNo(correctionVehicleSupplementDto.getSeqNo());
                }
                // Vehicle id, service timestamp, user, time and office are set after the
                // old-vehicle step and apply to both the insert and the update below.
                fltVehicleDto.setLastUpdTs(DateTime.Now);
                fltVehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
                fltVehicleDto.setVehSrvcTs(correctionVehicleSupplementDto.getVehicleSrvcTs());
                fltVehicleDto.setVehId(correctionVehicleSupplementDto.getVehId());
                fltVehicleDto.OfficeId = irpSessionContext.getOfficeId();
                // Insert or update is decided by the correction row's vehicle id; on update the
                // newly built object is passed to the DAO, and the row read here only supplies the
                // before-image.
                FleetVehicleDto fltVehDTO2 = _fleetVehicleDao.get(accountNo, fleetNo, fltExpCcyear, fltExpMonth, vehId);
                if (fltVehDTO2 == null)
                {
                    _fleetVehicleDao.set(fltVehicleDto);
                    irpTransLog.insertTransLog(irpSessionContext2, irpSessionContext2.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, fltVehicleDto.getString());
                }
                else
                {
                    irpTransLog.insertTransLog(irpSessionContext2, irpSessionContext2.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, fltVehDTO2.getString());
                    _fleetVehicleDao.update(fltVehicleDto);
                    irpTransLog.insertTransLog(irpSessionContext2, irpSessionContext2.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, fltVehicleDto.getString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.addCorrectionVehicleIntoFleetVehicle() from database.", ex);
                throw new Exception("Exception in ErrorCorrectionPaymentQueryService.addCorrectionVehicleIntoFleetVehicle() : " + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Applies an "EOU" vehicle correction: for each correction vehicle supplement of the old
        /// supplement it either inserts the vehicle again or retires its fleet vehicle row,
        /// depending on the correction supplement's type and the row's service type. Unlike
        /// transferVehicleAfterPayment it reads the correction supplement through
        /// CorrectionSupplementDao, and it copies documents after each row rather than once at the
        /// end.
        /// </summary>
        public void transferVehicleAfterPaymentForUndo(SessionContext irpSessionContext)
        {
            IrpTransLog irpTransLog = _irpTransLog;
            DateTime currentTime = DateTime.Now;
            try
            {
                int accountNo = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short oldSupNO = irpSessionContext.getOldSupplementNbr();
                short supNO = irpSessionContext.getSupplementNbr();
                int corUID = irpSessionContext.getCorUid();
                List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = new List<McsDocumentRelIrpDto>();

                // The correction supplement of the old supplement gives the type that drives every
                // branch below; it must exist, as its type is read straight away.
                CorrectionSupplementDto corSupDto = _correctionSupplementDao.get(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, corUID);
                string suppTypeInd = corSupDto.getSuppTypeInd();
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = null;
                correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, corUID);
                for (int i = 0; correctionVehicleSupplementDtoArray != null && i < correctionVehicleSupplementDtoArray.Length; i++)
                {
                    mcsDocumentRelIrpDtoList.AddRange(_mcsDocumentRelIrpDao.getMcsDocumentRelIrpDtoListWithVehId(accountNo, (int)fleetNumber, (int)fltExpCCYear, (int)fltExpMonth, (int)oldSupNO, correctionVehicleSupplementDtoArray[i].VehID, "VEH"));
                    int vehId = correctionVehicleSupplementDtoArray[i].getVehId();
                    int seqNo = correctionVehicleSupplementDtoArray[i].getSeqNo();
                    string serviceInd = correctionVehicleSupplementDtoArray[i].getSrvcTypeInd();
                    // When the supplement type is "AXV" and the row is "AXT" or "AXF", the vehicle
                    // comes from the correction tables, and the registrant from the correction
                    // registrant for "AXT" or from the live registrant for "AXF".
                    if (StringUtil.equalsIgnoreCase(suppTypeInd, "AXV") && StringUtil.equalsIgnoreCaseOr(serviceInd, new string[] { "AXT", "AXF" }))
                    {
                        VehicleDto vehDto = _correctionVehicleDao.get(corUID, correctionVehicleSupplementDtoArray[i].getVehId(), correctionVehicleSupplementDtoArray[i].getSeqNo());
                        RegistrantDto regDto = null;
                        if (StringUtil.equalsIgnoreCase(serviceInd, "AXT"))
                            regDto = _correctionRegistrantDao.get(corUID, correctionVehicleSupplementDtoArray[i].getRegId());
                        else
                        {
                            regDto = _registrantDao.fetchRegistrantDetails(correctionVehicleSupplementDtoArray[i].RegId);
                        }
                        _iVehicleCommandService.insertVehicleForErrorCorrection(irpSessionContext, vehDto, regDto, correctionVehicleSupplementDtoArray[i], "");
                        addCorrectionVehicleIntoFleetVehicle(irpSessionContext, correctionVehicleSupplementDtoArray[i]);
                    }
                    else if (StringUtil.equalsIgnoreCase(suppTypeInd, "AVE"))
                    {
                        // For an "AVE" supplement both vehicle and registrant are read from the
                        // live tables by the row's ids, and the vehicle is inserted again as it
                        // stands.
                        VehicleDto vehDto = _vehicleDao.fetchVehicleDetails(correctionVehicleSupplementDtoArray[i].getVehId(), correctionVehicleSupplementDtoArray[i].getSeqNo());
                        RegistrantDto regDto = _registrantDao.fetchRegistrantDetails(correctionVehicleSupplementDtoArray[i].getRegId());
                        _iVehicleCommandService.insertVehicleForErrorCorrection(irpSessionContext, vehDto, regDto, correctionVehicleSupplementDtoArray[i], "");
                        addCorrectionVehicleIntoFleetVehicle(irpSessionContext, correctionVehicleSupplementDtoArray[i]);
                    }
                    else
                    {
                        // Any other combination retires the vehicle: the delete and audit dates
                        // are set on the correction row object, and the live fleet vehicle row, if
                        // any, gets status "D" and the registrant of the vehicle's latest live
                        // vehicle supplement, keeping its own RegId when no such supplement
                        // exists.
                        correctionVehicleSupplementDtoArray[i].setDelDt(DateTime.Now.Date);
                        correctionVehicleSupplementDtoArray[i].setCreateTs(currentTime);
                        correctionVehicleSupplementDtoArray[i].setCreateUserId(irpSessionContext.getUserId());
                        correctionVehicleSupplementDtoArray[i].setLastUpdTs(currentTime);
                        correctionVehicleSupplementDtoArray[i].setLastUpdUserId(irpSessionContext.getUserId());
                        FleetVehicleDto fltVehicleDto = _fleetVehicleDao.get(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, vehId);
                        if (fltVehicleDto != null)
                        {
                            VehicleSupplementDto lastCorrectionVehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSupplementWithMaxSupNbr(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, vehId);
                            RegistrantDto fltRegDto = null;
                            if (lastCorrectionVehicleSupplementDto != null)
                                fltRegDto = _registrantDao.fetchRegistrantDetails(lastCorrectionVehicleSupplementDto.RegId);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, fltVehicleDto.getString());
                            fltVehicleDto.setVehId(vehId);
                            fltVehicleDto.setVehStsInd(DEL_VEH_STS);
                            fltVehicleDto.setLastUpdTs(currentTime);
                            fltVehicleDto.setLastUpdUserId(irpSessionContext.getUserId());
                            if (fltRegDto != null)
                                fltVehicleDto.RegId = fltRegDto.RegID;
                            _fleetVehicleDao.update(fltVehicleDto);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_VEH, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, fltVehicleDto.getString());
                        }
                    }
                    // Documents are copied right after each row unless the supplement type is
                    // "AXV"; clearing the list afterwards means each row's relations are copied
                    // once. Under "AXV" the list only grows and is never copied.
                    if (!StringUtil.equalsIgnoreCase(suppTypeInd, "AXV"))
                    {
                        for (int j = 0; j < mcsDocumentRelIrpDtoList.Count; j++)
                        {
                            McsDocumentDto mCSDocument = _mcsDocumentDao.getMcsDocumentDto(mcsDocumentRelIrpDtoList[j].DocNbr);
                            mCSDocument.DocNbr = 0;
                            _mcsDocumentDao.insertMcsDocumentDto(mCSDocument);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mCSDocument.getString());
                            logger.info("McsDocumentDto insert : " + mCSDocument.getString());
                            mcsDocumentRelIrpDtoList[j].DocNbr = mCSDocument.DocNbr;
                            mcsDocumentRelIrpDtoList[j].SupNbr = supNO;
                            _mcsDocumentRelIrpDao.insertMcsDocumentRelIrpDto(mcsDocumentRelIrpDtoList[j]);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_DOCUMENT_REL_IRP, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsDocumentRelIrpDtoList[j].getString());
                        }
                        mcsDocumentRelIrpDtoList.Clear();
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.transferVehicleAfterPaymentForUndo() " + ex.Message, ex);
                throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.transferVehicleAfterPaymentForUndo() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.info("Exiting ErrorCorrectionPaymentQueryService.transferVehicleAfterPaymentForUndo()");
        }

        /// <summary>
        /// Saves a history copy of the live fleet row, then writes corrected fields from the
        /// correction fleet row into the live row. With isFlCvorUpdate true only FlCvor is copied;
        /// otherwise the commodity class, fleet type, WyIntraStF flag and comment are. The history
        /// insert comes before the update, so it holds the values from before the correction.
        /// </summary>
        public void transferFleetAfterPayment(SessionContext irpSessionContext, bool isFlCvorUpdate)
        {
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                int accountNo = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short supNO = irpSessionContext.getSupplementNbr();
                int corUID = irpSessionContext.getCorUid();
                CorrectionFleetDto correctionFleetDto = _correctionFleetDao.getCorrFlDetails(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, corUID);
                FleetDto cFltDto = _fleetDao.fetchFleet(accountNo, fleetNumber, fltExpCCYear, fltExpMonth);
                FleetHistDto flHistDto = null;
                DateTime currentTime = DateTime.Now;
                // Dividing the ticks by 10 and multiplying back drops the last digit of the
                // 100-nanosecond tick count, truncating the time to whole microseconds:
                // 638000000000000007 ticks becomes 638000000000000000. The same value stamps both
                // the service and update times of the history row.
                currentTime = new DateTime(currentTime.Ticks / 10L * 10L);
                flHistDto = convertToFleetHistDto(cFltDto, currentTime, irpSessionContext);
                _fleetHistDao.setFleetHist(flHistDto);
                // The live row is fetched again by the correction row's keys. Its before-image
                // goes to the trans log and it then takes the corrected fields.
                cFltDto = correctionFleetDto;
                FleetDto fltDto = null;
                fltDto = _fleetDao.fetchFleet(cFltDto.getAccountNbr(), cFltDto.getFleetNbr(), cFltDto.getFltExpYear(), cFltDto.getFltExpMonth());
                cFltDto = fltDto;
                // Both entries are written after the history insert and before the fleet update;
                // the second holds the live fleet values that are about to change.
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL_HIST, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, flHistDto.getString());
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, fltDto.getString());
                if (isFlCvorUpdate)
                {
                    cFltDto.FlCvor = correctionFleetDto.FlCvor;
                }
                else
                {
                    cFltDto.setCommodityClass(correctionFleetDto.getCommodityClass());
                    cFltDto.setFltType(correctionFleetDto.getFltType());
                    cFltDto.setWyIntraStF(correctionFleetDto.getWyIntraStF());
                    cFltDto.setComment(correctionFleetDto.getComment());
                }
                // The fleet update stamps its own DateTime.Now, separate from the truncated time
                // on the history row, together with the session user.
                cFltDto.setLastUpdTs(DateTime.Now);
                cFltDto.setUserId(irpSessionContext.getUserId());
                _fleetDao.updateFleet(cFltDto);
                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_FL, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, cFltDto.getString());
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.transferFleetAfterPayment() " + ex.Message, ex);
                throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.transferFleetAfterPayment() : " + ex.Message, ex);
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferFleetAfterPayment()");
        }

        /// <summary>
        /// Builds a fleet history row field by field from a fleet row, normalizing a few values:
        /// bond holder and IFTA mileage become "Y" only when the trimmed source is "Y" and "N"
        /// otherwise, null included; an extension that is null or "0" becomes empty; the email is
        /// trimmed or empty; the status effective date loses its time part; and the registration
        /// name is trimmed, so a null name throws. The given timestamp fills both service and
        /// update timestamps, and the user comes from the context.
        /// </summary>
        private FleetHistDto convertToFleetHistDto(FleetDto fleetDto, DateTime timeStamp, SessionContext context)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.convertToFleetHistDto()");
            FleetHistDto fleetHistDto = new FleetHistDto();
            fleetHistDto.setAccountNumber(fleetDto.getAccountNbr());
            fleetHistDto.setFleetNumber(fleetDto.getFleetNbr());
            fleetHistDto.setFltExpYear(fleetDto.getFltExpYear());
            fleetHistDto.setFltExpMonth(fleetDto.getFltExpMonth());
            fleetHistDto.setFleetEffectiveDate(fleetDto.getFltEffDate());
            fleetHistDto.setFltExpDay(fleetDto.getFltExpDay());
            fleetHistDto.setFleetType(fleetDto.getFltType());
            fleetHistDto.setCommodityClass(fleetDto.getCommodityClass());
            fleetHistDto.setDba(fleetDto.getDba());
            fleetHistDto.setFleetStatus(fleetDto.getFltStatus());
            fleetHistDto.setStatusEffectiveDate(fleetDto.getFltStEffDate().Date);
            if (fleetDto.getBondHolder() != null && fleetDto.getBondHolder().Trim().Equals("Y"))
            {
                fleetHistDto.setBondHolder("Y");
            }
            else
            {
                fleetHistDto.setBondHolder("N");
            }
            fleetHistDto.setNextYearBondF(fleetDto.getNextYearBondF());
            fleetHistDto.setWyIntraStF(fleetDto.getWyIntraStF());
            if (fleetDto.getIftaMileage() != null && fleetDto.getIftaMileage().Trim().Equals("Y"))
            {
                fleetHistDto.setIftaMileage("Y");
            }
            else
            {
                fleetHistDto.setIftaMileage("N");
            }
            fleetHistDto.setAllocatedFltF(fleetDto.getAllocatedFltF());
            fleetHistDto.setContactPerson(fleetDto.getContactPerson());
            fleetHistDto.setPhoneNumber(fleetDto.getPhNbr());
            if (fleetDto.getExtension() != null && !fleetDto.getExtension().Trim().Equals("0"))
                fleetHistDto.setExtension(fleetDto.getExtension());
            else
                fleetHistDto.setExtension("");
            fleetHistDto.setFaxNumber(fleetDto.getFaxNbr());
            fleetHistDto.setDbaAcronym(fleetDto.getDbaAcronym());
            fleetHistDto.setComment(fleetDto.getComment());
            fleetHistDto.setUsdotNumber(fleetDto.getUsdotNbr());
            fleetHistDto.setTinNumber(fleetDto.getTinNbr());
            fleetHistDto.setTinType(fleetDto.getTinType());
            fleetHistDto.setRegistrationName(fleetDto.getRegistrationName().Trim());
            fleetHistDto.setRegAcronym(fleetDto.getRegAcronym());
            fleetHistDto.setRenewalRecvD(fleetDto.getRenewalRecvDate());
            fleetHistDto.setEFillerF(fleetDto.getEFillerF());
            fleetHistDto.setGraceD(fleetDto.getNoQuartPaymentDt());
            if (fleetDto.getEmailId() != null && !fleetDto.getEmailId().Trim().Equals(""))
            {
                fleetHistDto.setEmailAddress(fleetDto.getEmailId().Trim());
            }
            else
            {
                fleetHistDto.setEmailAddress("");
            }
            fleetHistDto.setFleetServiseTs(timeStamp);
            fleetHistDto.setLastUpdTs(timeStamp);
            fleetHistDto.setUserId(context.getUserId());
            fleetHistDto.setAbrInd(fleetDto.getAbrInd());
            fleetHistDto.setTrailerf(fleetDto.getTrailerFlag());
            fleetHistDto.setPwrOfAttorney(fleetDto.getPowerOfAttorney());
            fleetHistDto.setSrvcProviderId(fleetDto.getSrvcProviderId());
            fleetHistDto.setInsuranceComName(fleetDto.getInsuranceComName());
            fleetHistDto.setInsurancePolicyNo(fleetDto.getInsurancePolicyNo());
            fleetHistDto.CourierAcctNbr = fleetDto.CourierAcctNbr;
            fleetHistDto.CourierN = fleetDto.CourierN;
            fleetHistDto.SrvcLocation = fleetDto.SrvcLocation;
            fleetHistDto.IftaNoAcctF = fleetDto.IftaNoAcctF;
            fleetHistDto.OfficeId = fleetDto.OfficeId;
            fleetHistDto.FlCellNbr = fleetDto.FlCellNbr;
            fleetHistDto.CredLangPref = fleetDto.CredLangPref;
            fleetHistDto.ActualDistanceVerified = fleetDto.ActualDistanceVerified;
            fleetHistDto.FlRin = fleetDto.FlFleetRin;

            logger.debug("Exiting ErrorCorrectionPaymentQueryService.convertToFleetHistDto()");
            return fleetHistDto;
        }

        /// <summary>
        /// Removes, for one vehicle, the live rows of each later supplement that
        /// fetchSubsequentSuppDetails returns for the old supplement and correction UID. Each row's
        /// own supplement number and vehicle id are used, and the vehicle fee and vehicle
        /// supplement fee rows are deleted before the vehicle supplement row with the same keys. No
        /// trans log entries are written here.
        /// </summary>
        public void transferSubsequentVehiclesUndo(SessionContext irpSessionContext, int VehId)
        {
            try
            {
                int accountNo = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short oldSupNO = irpSessionContext.getOldSupplementNbr();
                int corUID = irpSessionContext.getCorUid();
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = null;
                correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchSubsequentSuppDetails(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, corUID, VehId);
                for (int i = 0; correctionVehicleSupplementDtoArray != null && i < correctionVehicleSupplementDtoArray.Length; i++)
                {
                    int vehId = correctionVehicleSupplementDtoArray[i].getVehId();
                    short supNO = correctionVehicleSupplementDtoArray[i].getSupNo();
                    _vehicleFeeDao.deleteVehicleFee(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, supNO, vehId);
                    _vehicleFeeDao.deleteVehicleSuppFee(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, supNO, vehId);
                    _vehicleSupplementDao.removeVehicleSuppDetail(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, supNO, vehId);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.transferSubsequentVehiclesUndo() " + ex.Message, ex);
                throw new Exception("Exception occured at ErrorCorrectionPaymentQueryService.transferSubsequentVehiclesUndo() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferSubsequentVehiclesUndo()");
        }

        /// <summary>
        /// Restores, for one vehicle, the vehicle supplement rows of each later supplement that
        /// fetchSubsequentSuppDetails returns. A live row found for that supplement and the VehId
        /// argument is updated with a sequence number from the fetched correction rows plus fresh
        /// audit data; a missing one is inserted from the correction row with create data and the
        /// current time as its delete date. No trans log entries are written.
        /// </summary>
        public void transferSubsequentVehiclesDo(SessionContext irpSessionContext, int VehId)
        {
            try
            {
                int accountNo = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short oldSupNO = irpSessionContext.getOldSupplementNbr();
                int corUID = irpSessionContext.getCorUid();
                DateTime currentTime = DateTime.Now;
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = null;
                correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchSubsequentSuppDetails(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, corUID, VehId);
                for (int i = 0; correctionVehicleSupplementDtoArray != null && i < correctionVehicleSupplementDtoArray.Length; i++)
                {
                    short supNO = correctionVehicleSupplementDtoArray[i].getSupNo();
                    VehicleSupplementDto vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementDetails(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, supNO, VehId);
                    if (vehicleSupplementDto != null)
                    {
                        vehicleSupplementDto.setSeqNo(correctionVehicleSupplementDtoArray[0].getSeqNo());
                        vehicleSupplementDto.setLastUpdTs(currentTime);
                        vehicleSupplementDto.setLastUpdUserId(irpSessionContext.getUserId());

                        _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);
                    }
                    else if (vehicleSupplementDto == null)
                    {
                        correctionVehicleSupplementDtoArray[i].setCreateTs(currentTime);
                        correctionVehicleSupplementDtoArray[i].setCreateUserId(irpSessionContext.getUserId());
                        correctionVehicleSupplementDtoArray[i].setDelDt(currentTime);
                        _vehicleSupplementDao.insertVehicleSupplement(correctionVehicleSupplementDtoArray[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception occured at ErrorCorrectionPaymentQueryService.transferSubsequentVehiclesDo() " + ex.Message, ex);
                throw new Exception("Exception in ErrorCorrectionPaymentQueryService.transferSubsequentVehiclesDo() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferSubsequentVehiclesDo()");
        }

        /// <summary>
        /// Deletes the live vehicle fee, vehicle supplement fee and vehicle supplement rows of one
        /// vehicle under the session's old supplement number, in that order, without writing any
        /// trans log entries.
        /// </summary>
        public void deleteVehicleForErrorCorrectionUndo(SessionContext irpSessionContext, int oldVehId)
        {
            logger.debug("Entering -- ErrorCorrectionPaymentQueryService.deleteVehicleForErrorCorrectionUndo()");
            try
            {
                int accountNo = irpSessionContext.getAccountNumber();
                short fleetNumber = irpSessionContext.getFleetNumber();
                short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                short fltExpMonth = irpSessionContext.getFleetExpMm();
                short oldSupNO = irpSessionContext.getOldSupplementNbr();
                _vehicleFeeDao.deleteVehicleFee(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, oldVehId);
                _vehicleFeeDao.deleteVehicleSuppFee(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, oldVehId);
                _vehicleSupplementDao.removeVehicleSuppDetail(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, oldVehId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at ErrorCorrectionPaymentQueryService.deleteVehicleForErrorCorrectionUndo()  : ", ex);
                throw new Exception("Exception at ErrorCorrectionPaymentQueryService.deleteVehicleForErrorCorrectionUndo() : " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.deleteVehicleForErrorCorrectionUndo()");
        }

        /// <summary>
        /// Replaces the live weight rows of the old supplement with the correction weights and then
        /// sets the current supplement's state to "A". It opens its own TransactionScope with
        /// Required, so inside an existing transaction it joins that one, and otherwise it commits
        /// on its own once Complete is reached.
        /// </summary>
        public void transferCorWeightDataToWeightAfterPayment(SessionContext irpSessionContext)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.transferCorWeightDataToWeightAfterPayment()");
            AppErrors err = new AppErrors();
            IrpTransLog irpTransLog = _irpTransLog;

            TransactionOptions _txOptions = new TransactionOptions();
            _txOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            _txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, _txOptions))
                {
                    int accountNo = irpSessionContext.getAccountNumber();
                    short fleetNumber = irpSessionContext.getFleetNumber();
                    short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
                    short fltExpMonth = irpSessionContext.getFleetExpMm();
                    short supNO = irpSessionContext.getSupplementNbr();
                    short oldSupNO = irpSessionContext.getOldSupplementNbr();
                    int corUID = irpSessionContext.getCorUid();

                    ArrayList weightArrayList = new ArrayList();
                    CorrectionWeightDto[] correctionWeightDtoArray = _correctionWeightDao.fetchCorrectionWeight(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, corUID);
                    // At least one correction weight row is expected: the first row's weight group
                    // number selects which live weights of the old supplement are removed, and a
                    // null or empty result throws here and is rethrown wrapped.
                    int wgtGrpIndicator = correctionWeightDtoArray[0].getWgtGroupNbr();
                    WeightDto[] supWeightDtoArray = null;

                    supWeightDtoArray = _weightGroupSelectionDao.fetchWeightForErrorcorrection(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, oldSupNO, wgtGrpIndicator);
                    for (int i = 0; supWeightDtoArray != null && i < supWeightDtoArray.Length; i++)
                    {
                        WeightDto supWeightDto = supWeightDtoArray[i];
                        int accountNoOld = supWeightDto.getAccountNbr();
                        short fleetNoOld = supWeightDto.getFltNbr();
                        short fltExpYearOld = supWeightDto.getFltExpCcYy();
                        short fltExpMonthOld = supWeightDto.getFltExpMm();
                        short suppNoOld = supWeightDto.getSupNbr();
                        int weightGroupNoOld = supWeightDto.getWgtGroupNbr();
                        // Each live weight is deleted by its own keys, including its own weight
                        // group number and supplement number.
                        _weightGroupSelectionDao.deleteWeight(accountNoOld, fleetNoOld, weightGroupNoOld, fltExpYearOld, fltExpMonthOld, suppNoOld);
                        // Each deleted weight row is logged with operation "D".
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_WGT, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, supWeightDto.getString());
                    }

                    ArrayList corWeightArrayList = new ArrayList();
                    CorrectionWeightDto[] corWeightDtoArray = null;

                    // The correction weights are read a second time and inserted as they are; the
                    // ArrayList round trip needs each to be a WeightDto, or ToArray throws
                    // InvalidCastException.
                    corWeightDtoArray = _correctionWeightDao.fetchCorrectionWeight(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, corUID);
                    for (int i = 0; corWeightDtoArray != null && i < corWeightDtoArray.Length; i++)
                    {
                        weightArrayList.Add(corWeightDtoArray[i]);
                    }
                    weightArrayList.TrimToSize();
                    WeightDto[] newSuppWeightDtoArray = (WeightDto[])weightArrayList.ToArray(typeof(WeightDto));

                    for (int i = 0; newSuppWeightDtoArray != null && i < newSuppWeightDtoArray.Length; i++)
                    {
                        _weightGroupSelectionDao.insertWeightGroupSelection(newSuppWeightDtoArray[i]);
                    }

                    // The current supplement, not the old one, is the one set to state "A", with
                    // before and after images around its update.
                    SupplementDto suppDto = _iSupplementQueryService.getSupplement(accountNo, fleetNumber, fltExpCCYear, fltExpMonth, supNO);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, suppDto.getString());
                    suppDto.setSuppStateInd("A");
                    suppDto.setLastUpdUserId(irpSessionContext.getUserId());
                    suppDto.setLastUpdTs(DateTime.Now);
                    _supplementDao.updateSupplementFor(suppDto);
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, suppDto.getString());

                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting ErrorCorrectionPaymentQueryService.transferCorWeightDataToWeightAfterPayment() from database.", ex);
                throw new Exception("Exception while updating ErrorCorrectionPaymentQueryService.transferCorWeightDataToWeightAfterPayment() from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting ErrorCorrectionPaymentQueryService.transferCorWeightDataToWeightAfterPayment()");
        }

        /// <summary>
        /// Fills the TVR fields of each correction vehicle of the old supplement that needs them,
        /// judged against the current supplement. The Convert calls only re-type values the session
        /// already returns as numbers. Failures are logged with the message only and rethrown
        /// wrapped, so a failure on one vehicle stops the rest.
        /// </summary>
        public void assignTvr(SessionContext irpSessionContext)
        {
            int accountNO = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fleetNumber = Convert.ToInt16(irpSessionContext.getFleetNumber());
            short fltExpCCYear = Convert.ToInt16(irpSessionContext.getFleetExpCcYy());
            short fltExpMonth = Convert.ToInt16(irpSessionContext.getFleetExpMm());
            short sNo = Convert.ToInt16(irpSessionContext.getSupplementNbr());
            short supNo = Convert.ToInt16(irpSessionContext.getOldSupplementNbr());
            int corUID = Convert.ToInt32(irpSessionContext.getCorUid());
            logger.debug("Entering in ErrorcorrectionPaymentServiceImpl.assignTvr()");
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, sNo);
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = _correctionVehicleSupplementDao.fetchCorrVehDetails(accountNO, fleetNumber, fltExpCCYear, fltExpMonth, supNo, corUID);

                // A null result means there are no vehicles to handle; each row is passed on
                // together with the same current supplement.
                if (correctionVehicleSupplementDtoArray != null)
                {
                    for (int i = 0; i < correctionVehicleSupplementDtoArray.Length; i++)
                    {
                        updateRegistrantDtoForTvr(irpSessionContext, correctionVehicleSupplementDtoArray[i], supplementDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ErrorcorrectionPaymentServiceImpl.assignTvr():" + ex.Message);
                throw new Exception("Exception in ErrorcorrectionPaymentServiceImpl.assignTvr():" + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Fills the temporary authority fields of one vehicle's correction registrant when the
        /// vehicle or the supplement has the temporary authority flag "Y", compared exactly without
        /// trimming. An "AXT" row uses the correction registrant; any other row converts the live
        /// registrant into a correction registrant. The result is saved with updateMcsIrCorRegDto
        /// and logged with INVOICE_PROGRAM_IND rather than the payment process indicator.
        /// </summary>
        private void updateRegistrantDtoForTvr(SessionContext irpSessionContext, CorrectionVehicleSupplementDto vehicleSupplementDto, SupplementDto supplementDto)
        {
            logger.debug("Entering in ErrorcorrectionPaymentServiceImpl.updateRegistrantDtoForTvr()");
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                if (vehicleSupplementDto.getTmpAuthF() == "Y" || supplementDto.getTempAuthF() == "Y")
                {
                    CorrectionRegistrantDto correctionRegistrantDto = null;
                    if (vehicleSupplementDto.SrvcTypeInd.Equals("AXT"))
                    {
                        correctionRegistrantDto = _correctionRegistrantDao.get(vehicleSupplementDto.getCorUid(), vehicleSupplementDto.getRegId());
                    }
                    else
                    {
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                        correctionRegistrantDto = ConvertDtoToCorrectionDto.RegistrantDtoTocorrectionRegistrantDto(registrantDto);
                    }
                    // The correction UID is taken from the session, overriding whatever the source
                    // registrant carried, before the save.
                    correctionRegistrantDto.setCorUid(irpSessionContext.getCorUid());
                    // A registrant that already has a non-blank number and an issue date other
                    // than DateTime.MinValue is left untouched.
                    if (correctionRegistrantDto.getTmpAuthNbr() == null || correctionRegistrantDto.getTmpAuthNbr().Trim() == "" || correctionRegistrantDto.getTmpAuthIssDt() == DateTime.MinValue)
                    {
                        // The TVR number comes from the payment query service, given the
                        // registrant and the vehicle supplement; it is set before the before-image
                        // is logged, so that image already carries it.
                        string tvrNbr = _iErrorCorrectionPaymentQueryService.getTvrNo(correctionRegistrantDto, vehicleSupplementDto);
                        correctionRegistrantDto.setTmpAuthNbr(tvrNbr);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_REG, "U", "B", TransLog.INVOICE_PROGRAM_IND, correctionRegistrantDto.getString());
                        DateTime tmpAuthEffDate = DateTime.MinValue;
                        // The effective date is today unless the supplement takes effect later, in
                        // which case it is the supplement's effective date, or the invoice date
                        // when that is later still. With today as day 1, supplement effective day
                        // 10 and invoice day 12 it is day 12; with the supplement effective before
                        // today it is today.
                        if (supplementDto.getSuppEffDate() > DateTime.Now.Date)
                        {
                            tmpAuthEffDate = supplementDto.getSuppEffDate();
                            if (supplementDto.InvoiceD > supplementDto.SuppEffDate)
                            {
                                tmpAuthEffDate = supplementDto.InvoiceD;
                            }
                        }
                        else
                        {
                            tmpAuthEffDate = DateTime.Now.Date;
                        }
                        correctionRegistrantDto.setTmpAuthEffDt(tmpAuthEffDate);
                        correctionRegistrantDto.setTmpAuthIssDt(supplementDto.getTvrIssueD());
                        DateTime tmpAuthExpirationDate = DateTime.MinValue;
                        // The supplement's day count is used when its trimmed flag is "Y",
                        // otherwise the vehicle's. One day is subtracted so the effective day
                        // counts as the first: 30 days from day 10 expire on day 39. Without
                        // either branch the date stays DateTime.MinValue.
                        if (supplementDto.getTempAuthF().Trim() == "Y")
                        {
                            tmpAuthExpirationDate = tmpAuthEffDate.AddDays(supplementDto.getTempAuthDaysNbr() - 1);
                        }
                        else if (vehicleSupplementDto.getTmpAuthF() == "Y")
                        {
                            tmpAuthExpirationDate = tmpAuthEffDate.AddDays(vehicleSupplementDto.getTmpAuthDaysNbr() - 1);
                        }
                        FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm());
                        // The expiration is capped at the fleet's expiry date built from its year,
                        // month and day fields; a combination that is not a real date makes the
                        // DateTime constructor throw ArgumentOutOfRangeException.
                        DateTime fltExpDt = new DateTime((int)fleetDto.getFltExpYear(), (int)fleetDto.getFltExpMonth(), (int)fleetDto.getFltExpDay());
                        if (tmpAuthExpirationDate > fltExpDt)
                        {
                            tmpAuthExpirationDate = fltExpDt;
                        }
                        correctionRegistrantDto.setTmpAuthExpDt(tmpAuthExpirationDate);
                        // The registration status becomes "TMP" together with the new dates and
                        // the session's workstation, office and user.
                        correctionRegistrantDto.setRegSttsCd("TMP");
                        correctionRegistrantDto.WorkstationId = irpSessionContext.WorkstationId;
                        correctionRegistrantDto.OfficeId = irpSessionContext.OfficeId;
                        correctionRegistrantDto.setLastUpdUserId(irpSessionContext.getUserId());
                        correctionRegistrantDto.setLastUpdTs(DateTime.Now);
                        // Port location and badge number come from the session when not blank and
                        // are stored as empty strings otherwise.
                        correctionRegistrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        correctionRegistrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        _correctionRegistrantDao.updateMcsIrCorRegDto(correctionRegistrantDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_COR_REG, "U", "A", TransLog.INVOICE_PROGRAM_IND, correctionRegistrantDto.getString());
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ErrorcorrectionPaymentServiceImpl.updateRegistrantDtoForTvr():" + ex.Message);
                throw new Exception("Exception in ErrorcorrectionPaymentServiceImpl.updateRegistrantDtoForTvr():" + ex.Message, ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Copies the correction fee rows into the live fee tables under the current supplement
        /// number: supplement fees, then vehicle fees with their special fees, vehicle supplement
        /// fees and base vehicle fees. Vehicle fees are merged per vehicle and jurisdiction, and
        /// base vehicle fees per account, fleet, expiry year and vehicle, before insert. Only
        /// vehicle supplement fee inserts go to the trans log, and a failure is rethrown with the
        /// base exception's full text in its message.
        /// </summary>
        public void transferFeeInfoAfterPayment(SessionContext irpSessionContext, string operationLevel)
        {
            logger.debug("Entering ErrorCorrectionPaymentQueryService.transferFeeInfoAfterPayment()");
            IrpTransLog irpTransLog = _irpTransLog;
            int accountNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltExpCCYear = irpSessionContext.getFleetExpCcYy();
            short fltExpMonth = irpSessionContext.getFleetExpMm();
            short fleetNo = irpSessionContext.getFleetNumber();
            short supNo = irpSessionContext.getSupplementNbr();
            int corUIDInd = irpSessionContext.getCorUid();
            short oldSupNo = irpSessionContext.getOldSupplementNbr();
            SuppFeeDto[] correctionSupFeeDtoArray = null;
            VehicleFeeDto[] correctionVehicleFeeDtoArray = null;
            VehicleSuppFeeDto[] correctionVehicleSuppFeeDtoArray = null;
            List<BaseVehFeesDto> baseVehFeesDtoList = null;
            List<McsIrCorVehSpecialFeesDto> corVehSpecialFeesDtos = null;
            List<int> processedVehIds = new List<int>();
            try
            {
                // Supplement fees are read for the current supplement number, while vehicle
                // supplement fees and, further down, special fees are read for the old one; all of
                // them are written under the current number. Vehicle fees and base vehicle fees
                // are read by correction UID, and the -1 is passed to the base fee DAO as it
                // stands.
                SuppFeeDto[] suppFeeDtos = _correctionSupplementFeeDao.getSuppFeeFor(accountNo, fleetNo, fltExpCCYear, fltExpMonth, supNo, corUIDInd);
                correctionSupFeeDtoArray = suppFeeDtos;
                VehicleFeeDto[] feeDtos = _correctionVehicleFeeDao.getFeeForAllVehicles(accountNo, fleetNo, fltExpCCYear, fltExpMonth, corUIDInd);
                correctionVehicleFeeDtoArray = feeDtos;
                VehicleSuppFeeDto[] suppFeeDtos1 = _correctionVehicleSuppFeeDao.getAllCorrVehicleSupplementFeeDtos(accountNo, fleetNo, fltExpCCYear, fltExpMonth, oldSupNo, corUIDInd);
                correctionVehicleSuppFeeDtoArray = suppFeeDtos1;
                BaseVehFeesDto[] baseVehFeesDtos = _correctionBaseVehFeesDao.getCorBaseVehFee(accountNo, fleetNo, fltExpCCYear, fltExpMonth, corUIDInd, -1).ToArray();
                baseVehFeesDtoList = baseVehFeesDtos.ToList();

                if (correctionSupFeeDtoArray != null)
                {
                    DateTime currentDateTime = DateTime.Now;
                    // Supplement fees keep the keys they were read with, including the supplement
                    // number, and only get fresh audit fields.
                    foreach (SuppFeeDto suppFeeDto in correctionSupFeeDtoArray)
                    {
                        suppFeeDto.LastUpdTs = currentDateTime;
                        suppFeeDto.LastUpdUserid = irpSessionContext.getUserId();
                        suppFeeDto.OfficeId = irpSessionContext.getOfficeId();
                        suppFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                        _suppFeeDao.insertSupplementFee(suppFeeDto);
                    }
                }
                if (correctionVehicleFeeDtoArray != null)
                {
                    List<VehicleFeeDto> distinctVehFeeDtos = new List<VehicleFeeDto>();
                    // Only the Mileage and Vehicle operation levels build merged rows, and both
                    // merge the same way; for any other level distinctVehFeeDtos stays empty and
                    // no vehicle or special fees are inserted.
                    if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Mileage))
                    {
                        // Distinct on the anonymous VehId and Jur pairs compares by value, so each
                        // pair appears once. For each pair the first matching row becomes the
                        // header and the other rows' IrpFee2ndM, IrpFeeM, VehFullM, CreditM and
                        // ExcessCreditM are added into it: two rows for vehicle 5 in one
                        // jurisdiction with IrpFeeM 10 and 15 give one header with 25. The header
                        // is the fetched object itself, changed in place.
                        foreach (var pair in correctionVehicleFeeDtoArray.Select(a => new { VehId = a.VehId, Jur = a.Jur }).Distinct())
                        {
                            int outSideLoopFieldCount = 0;
                            VehicleFeeDto headerVehFeeDto = null;
                            foreach (VehicleFeeDto sumVehFeeDto in correctionVehicleFeeDtoArray)
                            {
                                if (sumVehFeeDto.VehId == Convert.ToInt32(pair.VehId) && sumVehFeeDto.Jur == pair.Jur.ToString())
                                {
                                    if (outSideLoopFieldCount == 0)
                                    {
                                        headerVehFeeDto = sumVehFeeDto;
                                        outSideLoopFieldCount += 1;
                                    }
                                    else
                                    {
                                        headerVehFeeDto.IrpFee2ndM += sumVehFeeDto.IrpFee2ndM;
                                        headerVehFeeDto.IrpFeeM += sumVehFeeDto.IrpFeeM;
                                        headerVehFeeDto.VehFullM += sumVehFeeDto.VehFullM;
                                        headerVehFeeDto.CreditM += sumVehFeeDto.CreditM;
                                        headerVehFeeDto.ExcessCreditM += sumVehFeeDto.ExcessCreditM;
                                    }
                                }
                            }
                            distinctVehFeeDtos.Add(headerVehFeeDto);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(operationLevel, Constants.ErrorCorrectionModule.Vehicle))
                    {
                        // Groups and sums exactly as the Mileage branch above, with the first row
                        // of each vehicle and jurisdiction pair as the header.
                        foreach (var pair in correctionVehicleFeeDtoArray.Select(a => new { VehId = a.VehId, Jur = a.Jur }).Distinct())
                        {
                            int outSideLoopFieldCount = 0;
                            VehicleFeeDto headerVehFeeDto = null;
                            foreach (VehicleFeeDto sumVehFeeDto in correctionVehicleFeeDtoArray)
                            {
                                if (sumVehFeeDto.VehId == Convert.ToInt32(pair.VehId) && sumVehFeeDto.Jur == pair.Jur.ToString())
                                {
                                    if (outSideLoopFieldCount == 0)
                                    {
                                        headerVehFeeDto = sumVehFeeDto;
                                        outSideLoopFieldCount += 1;
                                    }
                                    else
                                    {
                                        headerVehFeeDto.IrpFee2ndM += sumVehFeeDto.IrpFee2ndM;
                                        headerVehFeeDto.IrpFeeM += sumVehFeeDto.IrpFeeM;
                                        headerVehFeeDto.VehFullM += sumVehFeeDto.VehFullM;
                                        headerVehFeeDto.CreditM += sumVehFeeDto.CreditM;
                                        headerVehFeeDto.ExcessCreditM += sumVehFeeDto.ExcessCreditM;
                                    }
                                }
                            }
                            distinctVehFeeDtos.Add(headerVehFeeDto);
                        }
                    }
                    DateTime currentDateTime = DateTime.Now;
                    foreach (VehicleFeeDto vehFeeDto in distinctVehFeeDtos)
                    {
                        vehFeeDto.LastUpdTs = currentDateTime;
                        vehFeeDto.LastUpdUserId = irpSessionContext.getUserId();
                        vehFeeDto.OfficeId = irpSessionContext.getOfficeId();
                        // Every merged row is renumbered to the current supplement before insert,
                        // whatever supplement number it was read with.
                        vehFeeDto.SupNbr = supNo;
                        vehFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                        _vehicleFeeDao.insert(vehFeeDto);
                        // Special fees are copied once per vehicle, on the first merged row of
                        // that vehicle, because a vehicle with fees in several jurisdictions
                        // yields several merged rows.
                        if (!processedVehIds.Contains(vehFeeDto.VehId))
                        {
                            processedVehIds.Add(vehFeeDto.VehId);
                            // Special fees are read from the correction table for the old
                            // supplement and re-keyed to the current one; each correction object
                            // is inserted as a live special fee, which the assignment below shows
                            // is possible because McsIrCorVehSpecialFeesDto can be used as a
                            // McsIrVehSpecialFeesDto.
                            corVehSpecialFeesDtos = _mcsIrCorVehSpecialFeesDao.getMcsIrCorVehSpecialFeesDtosForVehicle(vehFeeDto.CarrierAcNbr, corUIDInd, vehFeeDto.FltExpCcYy, vehFeeDto.FltExpMm, vehFeeDto.FltNbr, oldSupNo, vehFeeDto.VehId);
                            McsIrVehSpecialFeesDto mcsIrVehSpecialFeesDto = null;
                            foreach (McsIrCorVehSpecialFeesDto corVehSpecialFeesDto in corVehSpecialFeesDtos)
                            {
                                mcsIrVehSpecialFeesDto = corVehSpecialFeesDto;
                                mcsIrVehSpecialFeesDto.SupNbr = supNo;
                                _vehicleFeeDao.insertMcsIrVehSpecialFeesDto(corVehSpecialFeesDto);
                            }
                        }
                    }
                }
                if (correctionVehicleSuppFeeDtoArray != null)
                {
                    DateTime currentDateTime = DateTime.Now;
                    foreach (VehicleSuppFeeDto vehSuppFeeDto in correctionVehicleSuppFeeDtoArray)
                    {
                        vehSuppFeeDto.LastUpdTs = currentDateTime;
                        vehSuppFeeDto.LastUpdUserid = irpSessionContext.getUserId();
                        vehSuppFeeDto.OfficeId = irpSessionContext.getOfficeId();
                        // Vehicle supplement fees are renumbered to the current supplement; these
                        // are the only fee inserts logged, with operation "I" and image "A".
                        vehSuppFeeDto.SuppNbr = supNo;
                        _vehSupFeeDao.insertVehicleSupplementFee(vehSuppFeeDto);
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId, DBTablesNames.MCS_IR_VEH_SUP_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, vehSuppFeeDto.getString());
                    }
                }
                if (baseVehFeesDtoList != null)
                {
                    // Rows for the same account, fleet, expiry year and vehicle are merged first;
                    // each merged row then has TrailerFeeF cleared, gets audit fields and the
                    // current supplement number, and is inserted.
                    baseVehFeesDtoList = filterCorBaseVehFeesDtos(baseVehFeesDtoList);
                    foreach (BaseVehFeesDto baseVehFeesDto in baseVehFeesDtoList)
                    {
                        baseVehFeesDto.TrailerFeeF = string.Empty;
                        baseVehFeesDto.LastUpdTs = DateTime.Now;
                        baseVehFeesDto.LastUpdUserId = irpSessionContext.getUserId();
                        baseVehFeesDto.OfficeId = irpSessionContext.getOfficeId();
                        baseVehFeesDto.SupNbr = supNo;
                        _vehicleFeeDao.insertIntoBaseVehFees(baseVehFeesDto);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while transferring ErrorCorrectionPaymentQueryService.transferFeeInfoAfterPayment() into database.", ex);
                throw new Exception("Exception while transferring ErrorCorrectionPaymentQueryService.transferFeeInfoAfterPayment() into database." + ex.GetBaseException()?.ToString(), ex);
            }
        }

        /// <summary>
        /// Merges base vehicle fee rows that share account, fleet number, expiry year and vehicle
        /// id; the expiry month is not compared. The first row of each group is kept, in input
        /// order, and the listed amounts of every later row in that group are added into it, so the
        /// kept objects are changed in place. Two rows for vehicle 7 with BaseM 100 and 40 come
        /// back as one row with BaseM 140.
        /// </summary>
        private List<BaseVehFeesDto> filterCorBaseVehFeesDtos(List<BaseVehFeesDto> baseVehFeesDtos)
        {
            List<BaseVehFeesDto> baseVehFeesDtosFiltered = new List<BaseVehFeesDto>();
            foreach (BaseVehFeesDto baseVehFeesDto in baseVehFeesDtos)
            {
                if (baseVehFeesDtosFiltered.Any(a => a.AccountNbr == baseVehFeesDto.AccountNbr && a.FltNbr == baseVehFeesDto.FltNbr && a.FltExpCcYy == baseVehFeesDto.FltExpCcYy && a.VehId == baseVehFeesDto.VehId))
                {
                    BaseVehFeesDto foundBaseVehFeesDto = baseVehFeesDtosFiltered.Where(a => a.AccountNbr == baseVehFeesDto.AccountNbr && a.FltNbr == baseVehFeesDto.FltNbr && a.FltExpCcYy == baseVehFeesDto.FltExpCcYy && a.VehId == baseVehFeesDto.VehId).First();
                    foundBaseVehFeesDto.AdvaloremTaxM += baseVehFeesDto.AdvaloremTaxM;
                    foundBaseVehFeesDto.BaseCreditM += baseVehFeesDto.BaseCreditM;
                    foundBaseVehFeesDto.BaseExtraM += baseVehFeesDto.BaseExtraM;
                    foundBaseVehFeesDto.BaseM += baseVehFeesDto.BaseM;
                    foundBaseVehFeesDto.BaseCntyRegM += baseVehFeesDto.BaseCntyRegM;
                    foundBaseVehFeesDto.BaseCntyRegCreditM += baseVehFeesDto.BaseCntyRegCreditM;
                    foundBaseVehFeesDto.BaseCntyExcessCreditM += baseVehFeesDto.BaseCntyExcessCreditM;
                    foundBaseVehFeesDto.MtaCrM += baseVehFeesDto.MtaCrM;
                    foundBaseVehFeesDto.MtaDieselCrM += baseVehFeesDto.MtaDieselCrM;
                    foundBaseVehFeesDto.MtaDieselM += baseVehFeesDto.MtaDieselM;
                    foundBaseVehFeesDto.PermitCreditFeeM += baseVehFeesDto.PermitCreditFeeM;
                    foundBaseVehFeesDto.TrailerFeeF += baseVehFeesDto.TrailerFeeF;
                    foundBaseVehFeesDto.WeightFeeM += baseVehFeesDto.WeightFeeM;
                    foundBaseVehFeesDto.WeightCreditM += baseVehFeesDto.WeightCreditM;
                    foundBaseVehFeesDto.WeightExcessCreditM += baseVehFeesDto.WeightExcessCreditM;
                    foundBaseVehFeesDto.AgeFeeM += baseVehFeesDto.AgeFeeM;
                    foundBaseVehFeesDto.AgeCreditM += baseVehFeesDto.AgeCreditM;
                    foundBaseVehFeesDto.LightVehFeeM += baseVehFeesDto.LightVehFeeM;
                    foundBaseVehFeesDto.LightVehCreditM += baseVehFeesDto.LightVehCreditM;
                    foundBaseVehFeesDto.HybridFeeM += baseVehFeesDto.HybridFeeM;
                    foundBaseVehFeesDto.HybridCreditM += baseVehFeesDto.HybridCreditM;
                    foundBaseVehFeesDto.ElectricFeeM += baseVehFeesDto.ElectricFeeM;
                    foundBaseVehFeesDto.ElectricCreditM += baseVehFeesDto.ElectricCreditM;
                    foundBaseVehFeesDto.EqualHWYFeeM += baseVehFeesDto.EqualHWYFeeM;
                    foundBaseVehFeesDto.EqualHWYFeeCreditM += baseVehFeesDto.EqualHWYFeeCreditM;
                }
                else
                {
                    baseVehFeesDtosFiltered.Add(baseVehFeesDto);
                }
            }
            List<BaseVehFeesDto> baseVehFeesDtoListAfterSum = baseVehFeesDtosFiltered;
            return baseVehFeesDtoListAfterSum;
        }
    }
}
