using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Transactions;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using DateTime = System.DateTime;
using IrpTransLog = IRPServiceLayer.Standard.Util.IrpTransLog;
using String = System.String;
using TransLog = GenServiceLayer.Standard.Util.TransLog;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Keeps no mutable state of its own, only readonly injected DAOs and services, so all per-call
    /// state travels in the SessionContext argument (which several methods change) and in method
    /// locals.
    /// </summary>
    public class IrpTransLogCommandService : IIrpTransLogCommandService
    {

        /// <summary>
        /// Each DAO and service below is supplied once by the constructor and never reassigned
        /// afterwards.
        /// </summary>
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly PermitSuppDao _permitSuppDao;
        private readonly McsRefundTransDao _mcsRefundTransDao;
        private readonly MvCustCrEscrowDao _mvCustCrEscrowDao;
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private readonly ServiceTransDao _serviceTransDao;
        private readonly FleetDao _fleetDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly McsIrRwcNotificationDao _mcsIrRwcNotificationDao;
        private readonly McsIrRwcNotificationChildDao _mcsIrRwcNotificationChildDao;
        /// <summary>
        /// Transaction-log helper that the back-out branches call to reverse log entries for a
        /// session, transaction id and program group; some methods copy it into a local first,
        /// which is the same object.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        /// <summary>
        /// Status checker that backOut runs before a full back-out with a supplement, passing a
        /// code string chosen from the supplement type and program group.
        /// </summary>
        private readonly MT_Status_Check _MT_Status_Check;
        private readonly TransLog _transLog;
        /// <summary>
        /// Writes the activity-log rows that record each kind of cancel (INVOICE CANCEL, CAN_PAY,
        /// CANCEL PAYMENT, CART_REMOVE, SUPPLEMENT CANCEL and others).
        /// </summary>
        private readonly ActivityLog _activityLog;
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly IPermitSuppQueryService _iPermitSuppQueryService;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly IMcsIrVehCreditCommandService _iMcsIrVehCreditCommandService;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly ITransLogCommandService _iTransLogCommandService;
        /// <summary>
        /// The null initialiser here and on the other DAO fields is always replaced, because the
        /// constructor assigns every one of these fields.
        /// </summary>
        private readonly TransLogDao _transLogDao = null;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        private readonly CorrectionSupplementDao _correctionSupplementDao = null;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = null;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
        private readonly CorrectionOriginalBaseVehFeesDao _correctionOriginalBaseVehFeesDao = null;
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao = null;
        private readonly CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        private readonly CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly CorrectionVehicleDao _correctionVehicleDao = null;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao = null;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        private readonly CorrectionMileageDao _correctionMileageDao = null;
        private readonly CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;
        private readonly CorrectionWeightDao _correctionWeightDao = null;
        private readonly CorrectionWeightGroupDao _correctionWeightGroupDao = null;
        private readonly CorrectionOriginalFleetDao _correctionOriginalFleetDao = null;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
        private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao = null;
        /// <summary>
        /// Its IsCartInsertedIntoRMS answer gates the whole escrow and refund reversal in both
        /// payment back-outs; when it returns false no escrow or refund row changes.
        /// </summary>
        private readonly PaymentQueryService _PaymentQueryService;
        private readonly McsIrCorVehSpecialFeesDao _mcsIrCorVehSpecialFeesDao = null;
        private readonly McsIrCorOriVehSpecialFeesDao _mcsIrCorOriVehSpecialFeesDao = null;
        private readonly CorrectionDao _correctionDao = null;
        private readonly VehSupFeeDao _vehSupFeeDao = null;
        private readonly SuppFeeDao _suppFeeDao = null;
        private readonly IMcsIrWebProcessDocCommandService _iMcsIrWebProcessDocCommandService = null;
        private readonly IMcsIrWebProcessDocQueryService _iMcsIrWebProcessDocQueryService = null;
        /// <summary>
        /// Finds web payments by financial transaction id; only the first one found feeds the
        /// summary string stored with the cancel-payment activity rows.
        /// </summary>
        private readonly MvWebPayDao _webPayDao;

        /// <summary>
        /// Stores each injected dependency as given, without null checks, so a null argument only
        /// surfaces when a method that uses that dependency runs.
        /// </summary>
        public IrpTransLogCommandService(FleetDao fleetDao, SupplementDao supplementDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, VehSupFeeDao vehSupFeeDao, SuppFeeDao suppFeeDao, CorrectionBaseVehFeesDao correctionBaseVehFeesDao, CorrectionDao correctionDao, CorrectionFleetDao correctionFleetDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalBaseVehFeesDao correctionOriginalBaseVehFeesDao, CorrectionOriginalFleetDao correctionOriginalFleetDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionSupplementFeeDao correctionSupplementFeeDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleFeeDao correctionVehicleFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, CorrectionWeightDao correctionWeightDao, CorrectionWeightGroupDao correctionWeightGroupDao, McsIrCorOriVehSpecialFeesDao mcsIrCorOriVehSpecialFeesDao, McsIrCorVehSpecialFeesDao mcsIrCorVehSpecialFeesDao, IrpTransLog irpTransLog, IIrpTransLogQueryService iIrpTransLogQueryService, IMcsIrWebProcessDocQueryService iMcsIrWebProcessDocQueryService, IMcsIrWebProcessDocCommandService iMcsIrWebProcessDocCommandService, MT_Status_Check MT_Status_Check, IEntCustomerQueryService iEntCustomerQueryService, IIRPUICPaymentQueryService iRPUICPaymentQueryService, TransLog transLog, ActivityLog activityLog, TransLogDao transLogDao, ServiceTransDao serviceTransDao, EntInvoiceDao entInvoiceDao, PermitSuppDao permitSuppDao, McsRefundTransDao mcsRefundTransDao, MvCustCrEscrowDao mvCustCrEscrowDao, McsPaymentPlanDao mcsPaymentPlanDao, ICommentQueryService iCommentQueryService, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IMcsEventLogCommandService iMcsEventLogCommandService, IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService, IMcsIrVehCreditCommandService iMcsIrVehCreditCommandService, IPermitSuppQueryService iPermitSuppQueryService, ICommentCommandService iCommentCommandService, ITransLogQueryService iTransLogQueryService, ITransLogCommandService iTransLogCommandService, IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService, PaymentQueryService paymentQueryService, McsIrRwcNotificationDao mcsIrRwcNotificationDao, McsIrRwcNotificationChildDao mcsIrRwcNotificationChildDao, MvWebPayDao webPayDao)
        {

            _iMcsIrVehCreditCommandService = iMcsIrVehCreditCommandService;
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iPermitSuppQueryService = iPermitSuppQueryService;
            _iTransLogCommandService = iTransLogCommandService;
            _iTransLogQueryService = iTransLogQueryService;
            _mvCustCrEscrowDao = mvCustCrEscrowDao;
            _mcsRefundTransDao = mcsRefundTransDao;
            _permitSuppDao = permitSuppDao; 
            _transLog = transLog;
            _activityLog = activityLog;
            _entInvoiceDao = entInvoiceDao ;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iIrpTransLogQueryService = iIrpTransLogQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _irpTransLog = irpTransLog;
            _MT_Status_Check = MT_Status_Check;
            _supplementDao = supplementDao;
            _serviceTransDao = serviceTransDao;
            _vehicleFeeDao = vehicleFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _transLogDao = transLogDao;
            _fleetDao = fleetDao;
            _correctionSupplementDao = correctionSupplementDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            _correctionOriginalBaseVehFeesDao = correctionOriginalBaseVehFeesDao;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _correctionOriginalWeightDao = correctionOriginalWeightDao;
            _correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
            _correctionFleetDao = correctionFleetDao;
            _correctionVehicleDao = correctionVehicleDao;
            _correctionRegistrantDao = correctionRegistrantDao;
            _correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            _correctionMileageDao = correctionMileageDao;
            _correctionOriginalSupplementDao = correctionOriginalSupplementDao;
            _correctionWeightDao = correctionWeightDao;
            _correctionWeightGroupDao = correctionWeightGroupDao;
            _correctionOriginalFleetDao = correctionOriginalFleetDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _correctionSupplementFeeDao = correctionSupplementFeeDao;
            _correctionDao = correctionDao;
            _vehSupFeeDao = vehSupFeeDao;
            _suppFeeDao = suppFeeDao;
            _mcsIrCorVehSpecialFeesDao = mcsIrCorVehSpecialFeesDao;
            _mcsIrCorOriVehSpecialFeesDao = mcsIrCorOriVehSpecialFeesDao;
            _iMcsIrWebProcessDocCommandService = iMcsIrWebProcessDocCommandService;
            _iMcsIrWebProcessDocQueryService = iMcsIrWebProcessDocQueryService;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iCommentQueryService = iCommentQueryService;
            _iCommentCommandService = iCommentCommandService;
            _iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            _PaymentQueryService = paymentQueryService;
            _mcsIrRwcNotificationDao = mcsIrRwcNotificationDao;
            _mcsIrRwcNotificationChildDao = mcsIrRwcNotificationChildDao;
            _webPayDao = webPayDao;
        }
        /**
           * This function used to Back out/Cancell any transaction.
           * It updates the Transaction log and cleans up uncommited data from database
           * @param transId
           * @param programGrpId
           * @param irpSessionContext
           * @param path
           * @param baseJuris
           * @param addlParameter
           * @return AppErrors
           * @throws Exception
           */
        public AppErrors backOut(int transId, String programGrpId, SessionContext irpSessionContext, String path, String baseJuris, Hashtable addlParameters)
        {
            // Public entry for a full back-out: passes TranscationBackout = true so the status
            // check, irpBackOutEdit and the fleet CAN_PAY row all run, and copies the result into
            // a fresh collection for the caller.
            AppErrors backOutErrorTemp = new AppErrors();

            bool TranscationBackout = true;
            backOutErrorTemp.addAppErrors(backOut(transId, programGrpId, irpSessionContext, path, baseJuris, addlParameters, TranscationBackout));
            return backOutErrorTemp;
        }

        /// <summary>
        /// Core back-out. With TranscationBackout false the status check, irpBackOutEdit and fleet
        /// CAN_PAY row are skipped; cancelPaymentFromWebService uses that for cart clean-up.
        /// programGrpId picks the path: "IVEH", "INV", the payment program constant, or anything
        /// else (including "") as a full supplement cancel. Every early return leaves the scope
        /// uncompleted, so the writes made so far are rolled back when it is disposed.
        /// </summary>
        public AppErrors backOut(int transId, String programGrpId, SessionContext irpSessionContext, String path, String baseJuris, Hashtable addlParameters, bool TranscationBackout)
        {
            // Local alias of the shared log helper; the payment path calls the field directly,
            // which is the same object.
            IrpTransLog irpTransLog = _irpTransLog;
            AppErrors errors = new AppErrors();
            // ReadCommitted plus a timeout from settings; the same pair is used by every
            // transaction scope in this class.
            TransactionOptions tranOption = new TransactionOptions();
            tranOption.IsolationLevel = IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds), so the setting is read as minutes: a setting of 5
            // gives a five-minute timeout.
            tranOption.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins an ambient transaction when the caller already has one
                // (cancelPaymentFromWebService does), so in that case these writes commit only
                // when the caller's own scope completes.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, tranOption))
                {
                    string fnctn = irpSessionContext.getIrpFunction();
                    // Session keys that identify the supplement; the account number is converted
                    // to int for the supplement lookup below.
                    int acctNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
                    short flnbr = irpSessionContext.getFleetNumber();
                    short flExpmm = irpSessionContext.getFleetExpMm();
                    short flExpcc = irpSessionContext.getFleetExpCcYy();
                    short supNbr = irpSessionContext.getSupplementNbr();
                    int corUid = irpSessionContext.getCorUid();
                    String inspType = "";

                    bool isOHFromMT10 = false;
                    bool isOHFromMT110 = false;
                    decimal ohFeeAmmount = 0.0M;

                    // The supplement may be null, for example for a permit-only payment or work
                    // that never created a supplement; later branches then fall back to the permit
                    // row or to the session's IRP function.
                    var supp = _supplementDao.getSupplement(acctNbr, flnbr, flExpcc, flExpmm, supNbr);

                    if (supp != null)
                    {
                        // The fleet is read with the supplement's own keys, not the session's,
                        // which are normally the same.
                        var fleet = _fleetDao.fetchFleet(supp.AccountNbr, supp.FltNbr, supp.FltExpCcYy, supp.FltExpMm);
                        // Any fleet type other than IRP marks the session as intrastate; that flag
                        // then selects the application type passed to the activity-log rows that
                        // call getFleetAppType.
                        irpSessionContext.IsIntrastateFleet = (fleet.CMVFleetType == AppType.IRP ? false : true);
                    }
                    
                    // Status checks run only for a full back-out with a supplement. The code
                    // follows the supplement type first, then the program group: AUD gives IAUD,
                    // EOD or EOU gives IERC, otherwise a payment back-out gives IPAY and anything
                    // else ISUP. Example: an AUD supplement cancelled from the payment program is
                    // checked with IAUD, not IPAY.
                    if (TranscationBackout)
                    {
                        if (supp != null)
                        {
                            MT_Status_Check mT_Status_Check = _MT_Status_Check;
                            if (supp.SuppTypeInd == "AUD")
                            {
                                errors = mT_Status_Check.getStatusForIRP(irpSessionContext, "IAUD");
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[2] { "EOD", "EOU" }))
                            {
                                errors = mT_Status_Check.getStatusForIRP(irpSessionContext, "IERC");
                            }
                            else if (StringUtil.equalsIgnoreCase(programGrpId, TransLog.MICRO_PAYMENT_PROCESS))
                            {
                                errors = mT_Status_Check.getStatusForIRP(irpSessionContext, "IPAY");
                            }
                            else
                                errors = mT_Status_Check.getStatusForIRP(irpSessionContext, "ISUP");
                            // Only a non-null getIrpError() stops the back-out here; any other
                            // entries from the check are dropped, because irpBackOutEdit's result
                            // replaces errors in this same full back-out.
                            if (errors.getIrpError() != null)
                                return errors;
                        }
                    }
                    // First invoice number of the session, or -1 when the list is null or empty;
                    // -1 is passed unchanged to the payment-plan lookup. Example: InvoiceNbrs
                    // [812, 905] gives 812.
                    int invoiceId = irpSessionContext.InvoiceNbrs!=null?(irpSessionContext.InvoiceNbrs.Count>0? irpSessionContext.InvoiceNbrs[0]:-1):-1;
                    // Payment-plan rows for that invoice decide the AUD installment test below
                    // and, for quarterly payments, replace the supplement's financial transaction,
                    // invoice and session.
                    var mcsPaymentPlanDtos = _mcsPaymentPlanDao.getMcsPaymentPlanDto(invoiceId);
                    // The permit is looked up by the session's single invoice number, not by
                    // InvoiceNbrs; on the payment path it supplies the keys when no supplement
                    // exists.
                    PermitSuppDto permits = _permitSuppDao.getPermitDto(irpSessionContext.getInvoicenumber());

                    if (TranscationBackout)
                    {
                        // irpBackOutEdit validates the cancel for the given program group; its
                        // result replaces errors outright.
                        errors = _iIrpTransLogQueryService.irpBackOutEdit(transId, programGrpId, irpSessionContext, path, baseJuris, addlParameters);
                    }
                    // if exists errors then return
                    if (errors != null && errors.size() > 0)
                    {
                        // Any entry at all stops the back-out before the first write; the using
                        // block then disposes the scope uncommitted.
                        return errors;
                    }
                    bool apiflag = false;
                    // Web-service calls mark themselves with FromWS = "Y". apiflag then leaves
                    // negative balances in escrow untouched (refunds are deleted instead) and
                    // selects the web-service activity-log wording at the end of the payment path.
                    if (addlParameters != null && addlParameters["FromWS"] != null && (string)addlParameters["FromWS"] == "Y")
                    {
                        apiflag = true;
                    }
                    // Vehicle back-out: reverses the log entry for transId and removes one
                    // vehicle's fees. This path indexes addlParameters without a null test, so
                    // vehicle back-outs must pass a Hashtable.
                    if (programGrpId != null && StringUtil.equalsIgnoreCase(programGrpId, "IVEH"))
                    {
                        int vehId = 0;
                        string weightGrpType = "";
                        if (addlParameters["VEH"] != null
                             || addlParameters["WGT"] != null)
                        {
                            // Hashtable returns null for an absent key, so a missing VEH gives
                            // vehicle id 0 and the fee deletes then target vehicle 0.
                            vehId = addlParameters["VEH"] == null ? 0
                                    : Convert.ToInt32(addlParameters["VEH"]);
                            weightGrpType = addlParameters["WGT"] == null ? ""
                                    : Convert.ToString(addlParameters["WGT"]);
                        }
                        irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId, programGrpId, irpSessionContext, null);
                        cleanUpAfterVehicleCancel(irpSessionContext, vehId, transId);

                        // The GEN1062 message is returned to the caller; whether the scope commits
                        // is still decided by the extractErrors test at the end of the method.
                        AppError error = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                        errors.addAppError(error);
                    }
                    else if (programGrpId != null && StringUtil.equalsIgnoreCase(programGrpId, "INV"))
                    {
                        // Invoice back-out. The log is reversed three times: here for the payment
                        // program with transaction id 0, inside cleanUpAfterBilling for the
                        // payment program with transId, and just below for the invoice group with
                        // transId. The errors collection is passed to the first and last calls so
                        // the helper can report into it.
                        irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), 0, TransLog.MICRO_PAYMENT_PROCESS, irpSessionContext, errors);
                        // Deletes the supplement's billed fees and zeroes the vehicle credit
                        // amounts on the live supplement.
                        cleanUpAfterBilling(irpSessionContext, transId);
                        // Error-correction supplements (session function EOD or EOU) also lose
                        // their correction-table fees, keyed by the session's correction uid.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[2] { "EOD", "EOU" }))
                            cleanUpAfterBillingForErrorCorrection(irpSessionContext, corUid);
                        irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId, programGrpId, irpSessionContext, errors);
                        // Two activity rows record the cancel, INVOICE CANCEL and CAN_TEAR; the
                        // second reads supp.SuppTypeInd, so this path needs the supplement to
                        // exist.
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.OfficeId, irpSessionContext.WorkstationId, irpSessionContext.IPAddress, "INVOICE CANCEL", irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy, (int)irpSessionContext.FleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.OfficeId, irpSessionContext.WorkstationId, irpSessionContext.IPAddress, "CAN_TEAR", irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy, (int)irpSessionContext.FleetExpMm, (int)irpSessionContext.SupplementNbr, string.Empty, 0, supp.SuppTypeInd, irpSessionContext);
                        // GEN1062 is added only when no error was collected, so an error reported
                        // by the log back-outs is returned without it and the scope does not
                        // commit.
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {
                            AppError appError = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                            errors.addAppError(appError);
                        }
                    }
                    else if (programGrpId != null && StringUtil.equalsIgnoreCase(programGrpId, TransLog.MICRO_PAYMENT_PROCESS))
                    {
                        // Payment back-out. newPaymentErrors stays null when no clean-up case
                        // matches, for example an AUD supplement with QuatPaymF "Y" whose plan
                        // rows exist but none has PlanNo 1.
                        AppErrors newPaymentErrors = null;
                        bool isAudPaymentPlanInvoice = false;
                        // True when the invoice has no plan rows or when any row is installment 1.
                        // Example: rows with PlanNo 2 and 3 give false; no rows at all gives true.
                        bool AnyPendingInstallment = mcsPaymentPlanDtos.Count == 0
                                || mcsPaymentPlanDtos.Any(a => a.PlanNo == 1);

                        if (supp != null)
                        {
                            // Non-AUD supplements always get the payment clean-up. AUD supplements
                            // get it either on a pending installment plan (installments allowed,
                            // QuatPaymF "Y") or when QuatPaymF is "N".
                            if (!StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AUD"))
                            {
                                newPaymentErrors = cleanUpAfterPayment(irpSessionContext);
                            }
                            else if (((Constants.IsInstallmentPlanAllowed && StringUtil.equalsIgnoreCase(supp.QuatPaymF, "Y"))) && AnyPendingInstallment)
                            {
                                newPaymentErrors = cleanUpAfterPayment(irpSessionContext);
                            }
                            else if (StringUtil.equalsIgnoreCase(supp.QuatPaymF, "N"))
                            {
                                newPaymentErrors = cleanUpAfterPayment(irpSessionContext);
                            }
                        }
                        // Any entry from the clean-up ends the back-out here, before any escrow or
                        // refund row changes; the uncompleted scope also undoes the clean-up's
                        // deletes.
                        errors.addAppErrors(newPaymentErrors);
                        // if exists errors then return
                        if (errors != null && errors.size() > 0)
                        {
                            return errors;
                        }

                        // Keys for escrow and logging come from the supplement, else from the
                        // permit, so one of the two must exist. Example: a permit-only payment
                        // takes the permit's financial transaction, invoice number and session.
                        int sfinTransid = supp != null ? supp.FinancialTrans : permits.FinancialTrans;
                        int invoiceNo = supp != null ? supp.InvoiceNbrInd : permits.InvoiceNbr;
                        int sessNo = supp != null ? supp.SessionNbr : permits.SessionNbr;

                        // A quarterly payment takes its keys from the first plan row instead.
                        // isAudPaymentPlanInvoice is set when that row's PayPlanStatus is "I", and
                        // that skips the positive-USD escrow rewrite below.
                        if (irpSessionContext.IsQuarterlyPayment)
                        {
                            if (mcsPaymentPlanDtos.Count > 0)
                            {
                                sfinTransid = mcsPaymentPlanDtos[0].FinancialTrans;
                                invoiceNo = mcsPaymentPlanDtos[0].InvoiceNbr;
                                sessNo = mcsPaymentPlanDtos[0].SessionNbr;
                                isAudPaymentPlanInvoice = mcsPaymentPlanDtos[0].PayPlanStatus == "I" ? true : false;
                            }
                        }


                        // Must come before any escrow row is built, because
                        // convertToMvCustCrEscrowDto and the later log back-out read the session
                        // number from the context.
                        irpSessionContext.setSessionNbr(sessNo);
                        // Overwrites the caller's IRP function with the supplement or permit type;
                        // the permit activity test further down reads this new value.
                        irpSessionContext.IrpFunction = supp != null ? supp.SuppTypeInd : permits.SupTypeInd;


                        // The invoice's CAD and USD amounts due, each of which may be negative,
                        // choose which escrow and refund branches run.
                        var entInvoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNo, "");
                        // Each list receives exactly one pay type and is read at [0]: the UI code
                        // on the debit side and the CI code on the credit side.
                        List<String> escrowPayTypeListCredit = new List<string>(); ;
                        List<String> escrowPayTypeListDebit = new List<string>();


                        List<String> aPPTypeList = new List<string>();
                        string aPPTypeString = string.Empty;
                        // Application escrow uses the IRP escrow codes over IRP and CMV rows and
                        // stamps new rows IRP.
                        if (Constants.IsApplicationEscrow)
                        {
                            escrowPayTypeListDebit.Add("UIESCIRP");
                            escrowPayTypeListCredit.Add("CIESCIRP");
                            aPPTypeList.Add("IRP");
                            aPPTypeList.Add("CMV");
                            aPPTypeString = "IRP";
                        }
                        else
                        {
                            // Without application escrow, an ON base uses the ISC codes and other
                            // bases the enterprise escrow codes, both looking up ENT rows.
                            // Example: a non-ON base writes UIESCENT debits and CIESCENT credits
                            // stamped ENT.
                            if (StringUtil.equalsIgnoreCase("ON", Constants.UtilSettings.BaseJuris))
                            {
                                escrowPayTypeListDebit.Add("UIISC");
                                escrowPayTypeListCredit.Add("CIISC");
                            }
                            else
                            {
                                escrowPayTypeListDebit.Add("UIESCENT");
                                escrowPayTypeListCredit.Add("CIESCENT");   // a Canadian base's CAD part of the cancelled payment credited to the enterprise escrow (the credit list is read at [0] below; empty, the cancel threw)
                            }
                            aPPTypeList.Add("ENT");
                            // An ON base stamps new rows IRP even though its lookups read ENT
                            // rows; other bases stamp ENT.
                            aPPTypeString = StringUtil.equalsIgnoreCase("ON", Constants.UtilSettings.BaseJuris) ? "IRP" : "ENT";

                        }

                        List<int> sessionList = new List<int>();
                        sessionList.Add(entInvoiceDto.SessionNbr);

                        if (supp != null)
                        {
                            // The escrow and refund reversal runs only for a supplement and only
                            // while Constants.IsCMVSAppPresent is false; permit payments go
                            // straight to the logging below.
                            if (!Constants.IsCMVSAppPresent)
                            {
                            // Refunds are read for the supplement's own financial transaction,
                            // which can differ from sfinTransid when a quarterly plan row supplied
                            // the keys.
                            var mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(supp.FinancialTrans);
                            // Nothing in escrow or refunds changes for a supplement in state I, or
                            // when IsCartInsertedIntoRMS returns false for the payment's financial
                            // transaction.
                            if (supp.SuppStateInd != "I" && _PaymentQueryService.IsCartInsertedIntoRMS(sfinTransid)) // ORUI-23
                            {
                                // Get recordsBackout for CI  
                                List<MvCustCrEscrowDto> custCrEscrowDtosCredit = _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(supp.AccountNbr, aPPTypeList,
                                        new List<int>(), escrowPayTypeListCredit, Constants.paymentStatusInd.AVIALABLE,
                                        true, false);
                                // Get recordsBackout for UI
                                List<MvCustCrEscrowDto> custCrEscrowDtosDebit = _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(supp.AccountNbr, aPPTypeList,
                                        new List<int>(), escrowPayTypeListDebit, Constants.paymentStatusInd.AVIALABLE,
                                        true, false);

                                // Outside a Canadian base the payment wrote the whole net due, this CAD part with it, as the USD due
                                // (PaymentCommandService), which is credited below: the CAD part is not credited again.
                                if (entInvoiceDto.InvoiceAmtDueCad > 0 && Constants.IsCanadianJurisdiction)
                                {  // update CI records backout if exists and insert to UI

                                    // Positive CAD in a Canadian jurisdiction. The original
                                    // payment's cash drawer is found through its financial
                                    // transaction; only status "O" counts as open, and a drawer
                                    // that cannot be found counts as closed.
                                    MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(sfinTransid);
                                    MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                    bool isDrStatOpen = false;
                                    if (cashDr != null)
                                    {
                                        if (cashDr.DrStat == "O")
                                        {
                                            isDrStatOpen = true;
                                        }
                                    }

                                    // invoicecounty stays 0 here, so the test below admits only a
                                    // drawer that is not open; an open drawer only deletes open
                                    // refunds and writes no escrow row.
                                    decimal invoicecounty = 0;

                                    if (isDrStatOpen)
                                    {
                                        // With the drawer open, only refunds still in status OP
                                        // are deleted; refunds in other states are kept.
                                        if (mcsRefundTransDtos.Length > 0)
                                        {
                                            foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                            {
                                                if (StringUtil.equalsIgnoreCase(refund.RefundStatusInd, McsRefundTransDto.RefundStatusInd_OP))
                                                    _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                            }
                                        }
                                    }

                                    if (!isDrStatOpen || (invoicecounty > 0 && isDrStatOpen) || !isDrStatOpen)
                                    {
                                        // The first credit row whose pay type starts with CI is
                                        // the balance carried forward; the replacement starts at
                                        // the CAD amount with CrAmtPrev 0.
                                        MvCustCrEscrowDto custCrEscrowDto_Debit = custCrEscrowDtosCredit.FirstOrDefault(a => a.EscrowPayType.StartsWith("CI")); // Updating last record for RecordsBackout
                                        MvCustCrEscrowDto custCrEscrowDto_Credit = convertToMvCustCrEscrowDto(sfinTransid, entInvoiceDto.InvoiceAmtDueCad, irpSessionContext, entInvoiceDto.InvoiceNo);
                                        if (custCrEscrowDto_Debit != null)
                                        {
                                            // A positive old balance is added on. Example: CAD 150
                                            // and old CrAmtCur 200 give CrAmtPrev 200 and CrAmtCur
                                            // 350; an old balance of 0 or less leaves the new row
                                            // at 150 with previous 0.
                                            if (custCrEscrowDto_Debit.CrAmtCur > 0)
                                            {
                                                custCrEscrowDto_Credit.CrAmtPrev = custCrEscrowDto_Debit.CrAmtCur;
                                                custCrEscrowDto_Credit.CrAmtCur += custCrEscrowDto_Debit.CrAmtCur;
                                            }

                                            // The old row is marked consumed and saved before the
                                            // replacement is inserted, so only the replacement
                                            // remains available.
                                            custCrEscrowDto_Debit.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                            custCrEscrowDto_Debit.LastUpdTs = DateTime.Now;
                                            custCrEscrowDto_Debit.LastUpdUserid = irpSessionContext.UserId;
                                            _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto_Debit);

                                            custCrEscrowDto_Credit.AppType = aPPTypeString;
                                            // The replacement takes the configured credit pay type
                                            // and application type, not those of the row it
                                            // replaces.
                                            custCrEscrowDto_Credit.EscrowPayType = escrowPayTypeListCredit[0];

                                            _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Credit);
                                        }
                                        else
                                        {
                                            // With no existing CI row, the new credit row holds
                                            // just the CAD amount.
                                            custCrEscrowDto_Credit.AppType = aPPTypeString;
                                            custCrEscrowDto_Credit.EscrowPayType = escrowPayTypeListCredit[0];

                                            _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Credit);
                                        }
                                    }
                                }
                                else if (entInvoiceDto.InvoiceAmtDueCad < 0)
                                {

                                    // Negative CAD: the first CI credit row is the balance to
                                    // reduce; while the drawer is open nothing at all changes on
                                    // this side.
                                    MvCustCrEscrowDto custCrEscrowDto = custCrEscrowDtosCredit.FirstOrDefault(a => a.EscrowPayType.StartsWith("CI"));

                                    MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(sfinTransid);
                                    MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                    bool isDrStatOpen = false;
                                    if (cashDr != null)
                                    {
                                        if (cashDr.DrStat == "O")
                                        {
                                            isDrStatOpen = true;
                                        }
                                    }
                                    if (!isDrStatOpen)
                                    {
                                        // With a credit row and no refunds the balance is reduced;
                                        // otherwise every refund for the supplement's transaction
                                        // is deleted, whatever its status.
                                        if (custCrEscrowDto != null && mcsRefundTransDtos.Length == 0)
                                        {
                                            // Web-service calls leave the credit balance untouched
                                            // in this case.
                                            if (custCrEscrowDtosCredit.Count > 0 && !apiflag)
                                            {
                                                // The replacement starts at 0; with a positive old
                                                // balance it becomes old minus |CAD|. Example: old
                                                // 500 and CAD -120 give CrAmtPrev 500 and CrAmtCur
                                                // 380. With an old balance of 0 or less the new row
                                                // stays 0 and the old row is still consumed.
                                                MvCustCrEscrowDto custCrEscrowDto_Credit = convertToMvCustCrEscrowDto(sfinTransid, 0, irpSessionContext, entInvoiceDto.InvoiceNo);
                                                custCrEscrowDto_Credit.AppType = aPPTypeString;
                                                custCrEscrowDto_Credit.EscrowPayType = escrowPayTypeListCredit[0];
                                                MvCustCrEscrowDto custCrEscrowDto_Debit = custCrEscrowDtosCredit.Count > 0 ? custCrEscrowDtosCredit[0] : null;

                                                if (custCrEscrowDto_Debit != null)
                                                {
                                                    if (custCrEscrowDto_Debit.CrAmtCur > 0)
                                                    {
                                                        custCrEscrowDto_Credit.CrAmtPrev = custCrEscrowDto_Debit.CrAmtCur;
                                                        custCrEscrowDto_Credit.CrAmtCur = custCrEscrowDto_Debit.CrAmtCur - Math.Abs(entInvoiceDto.InvoiceAmtDueCad);
                                                    }

                                                    custCrEscrowDto_Debit.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                    custCrEscrowDto_Debit.LastUpdTs = DateTime.Now;
                                                    custCrEscrowDto_Debit.LastUpdUserid = irpSessionContext.UserId;
                                                    // Unlike the positive-CAD path, the consumed row is
                                                    // also stamped with the session's workstation.
                                                    custCrEscrowDto_Debit.WorkstationId = irpSessionContext.WorkstationId;
                                                    _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto_Debit);
                                                    _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Credit);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Refunds present, or no CI row: every refund for the
                                            // supplement's transaction is deleted and escrow is
                                            // left as it is.
                                            if (mcsRefundTransDtos.Length > 0)
                                            {
                                                foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                {
                                                    _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Negative USD: every refund for the supplement's transaction is
                                // deleted before the USD escrow branches run. The array keeps its
                                // length, so when refunds existed the later branch for negative
                                // USD with no refunds is not taken.
                                if (entInvoiceDto.InvoiceAmtDueUsd < 0) //check whether the environment was IIS
                                {
                                    if (mcsRefundTransDtos.Length > 0)
                                    {
                                        foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                        {
                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                        }
                                    }
                                }


                                // Positive USD, except on an AUD payment-plan invoice: the debit
                                // (UI) balance is rebuilt with the same drawer rules as the CAD
                                // credit side.
                                if (entInvoiceDto.InvoiceAmtDueUsd > 0 && !isAudPaymentPlanInvoice)
                                {

                                    // The drawer is looked up again for each currency branch,
                                    // using the same financial transaction.
                                    MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(sfinTransid);
                                    MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                    bool isDrStatOpen = false;
                                    if (cashDr != null)
                                    {
                                        if (cashDr.DrStat == "O")
                                        {
                                            isDrStatOpen = true;
                                        }
                                    }


                                    // As on the CAD side, a 0 here means an open drawer only
                                    // deletes OP refunds and writes no escrow row.
                                    decimal invoicecounty = 0; // fixed for UT checks in - ORUI-23

                                    if (isDrStatOpen)
                                    {
                                        if (mcsRefundTransDtos.Length > 0)
                                        {
                                            foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                            {
                                                if (StringUtil.equalsIgnoreCase(refund.RefundStatusInd, McsRefundTransDto.RefundStatusInd_OP))
                                                    _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                            }
                                        }
                                    }
                                    if (!isDrStatOpen || (invoicecounty > 0 && isDrStatOpen) || !isDrStatOpen)
                                    {
                                        // The first debit row, if any, is the balance to carry;
                                        // isDrStatOpen is false inside this block, so the
                                        // replacement starts at the USD amount.
                                        MvCustCrEscrowDto custCrEscrowDto = custCrEscrowDtosDebit.Count > 0 ? custCrEscrowDtosDebit[0] : null;
                                        MvCustCrEscrowDto custCrEscrowDtoDebitNew = convertToMvCustCrEscrowDto(sfinTransid, isDrStatOpen ? invoicecounty : entInvoiceDto.InvoiceAmtDueUsd, irpSessionContext, entInvoiceDto.InvoiceNo);

                                        if (custCrEscrowDto != null)
                                        {
                                            // Example: USD 300 and old CrAmtCur 100 give CrAmtPrev
                                            // 100 and CrAmtCur 400; the old row is consumed and
                                            // stamped with the session user and workstation before
                                            // the insert.
                                            if (custCrEscrowDto.CrAmtCur > 0)
                                            {
                                                custCrEscrowDtoDebitNew.CrAmtPrev = custCrEscrowDto.CrAmtCur;
                                                custCrEscrowDtoDebitNew.CrAmtCur += custCrEscrowDto.CrAmtCur;
                                            }
                                            custCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                            custCrEscrowDto.LastUpdTs = DateTime.Now;
                                            custCrEscrowDto.LastUpdUserid = irpSessionContext.UserId;
                                            custCrEscrowDto.WorkstationId = irpSessionContext.WorkstationId;
                                            _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto);
                                            custCrEscrowDtoDebitNew.AppType = aPPTypeString;
                                            // The replacement takes the configured debit pay type,
                                            // read from index 0 of the one-item list.
                                            custCrEscrowDtoDebitNew.EscrowPayType = escrowPayTypeListDebit[0];
                                            _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDtoDebitNew);
                                        }
                                        else
                                        {
                                            // With no debit row, the new row holds just the USD
                                            // amount.
                                            custCrEscrowDtoDebitNew.AppType = aPPTypeString;
                                            custCrEscrowDtoDebitNew.EscrowPayType = escrowPayTypeListDebit[0];
                                            _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDtoDebitNew);
                                        }
                                    }
                                }
                                else if (entInvoiceDto.InvoiceAmtDueUsd < 0 && mcsRefundTransDtos.Length == 0)
                                {
                                    // Negative USD with no refunds on record. An open drawer
                                    // changes nothing; a web-service call or an empty debit list
                                    // re-reads the refunds and deletes them; otherwise the first
                                    // debit balance is reduced.
                                    MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(sfinTransid);
                                    MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                    bool isDrStatOpen = false;
                                    if (cashDr != null)
                                    {
                                        if (cashDr.DrStat == "O")
                                        {
                                            isDrStatOpen = true;
                                        }
                                    }
                                    if (!isDrStatOpen)
                                    {
                                        if (custCrEscrowDtosDebit.Count > 0 && !apiflag)
                                        {
                                            // The amount to subtract is |USD|, except for a DEV
                                            // supplement when installments are allowed: then it is
                                            // the sum of CrAmtCur - CrAmtPrev over this payment's
                                            // escrow rows whose reason is payment collection,
                                            // negative payment or audit. Example: deltas 200 and
                                            // 50 give 250, whatever the USD figure is; no matching
                                            // rows give 0.
                                            decimal invoicecounty = 0;
                                            if (Constants.IsInstallmentPlanAllowed && StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "DEV") && entInvoiceDto.InvoiceAmtDueUsd < 0)
                                            {
                                                List<MvCustCrEscrowDto> custCrEscrowDtosList = _mvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(sfinTransid);
                                                List<MvCustCrEscrowDto> newcustCrEscrowDtosList = new List<MvCustCrEscrowDto>();
                                                if (custCrEscrowDtosList.Count > 0)
                                                {
                                                    newcustCrEscrowDtosList = custCrEscrowDtosList.Where(a => (a.EscrowReason.Equals(Constants.EscrowReasonCodes.PAYMENT_COLLECTION)
                                                        || a.EscrowReason.Equals(Constants.EscrowReasonCodes.NEGATIVE_PAYMENT)) || (a.EscrowReason.Equals(Constants.EscrowReasonCodes.AUDIT))).ToList();
                                                }
                                                if (newcustCrEscrowDtosList.Count > 0)
                                                {
                                                    foreach (MvCustCrEscrowDto dto in newcustCrEscrowDtosList)
                                                    {
                                                        invoicecounty = invoicecounty + (dto.CrAmtCur - dto.CrAmtPrev);
                                                    }
                                                }

                                            }
                                            else
                                            {
                                                // Example: USD due -175 gives 175 to subtract.
                                                invoicecounty = Math.Abs(entInvoiceDto.InvoiceAmtDueUsd);
                                            }
                                            MvCustCrEscrowDto custCrEscrowDto = custCrEscrowDtosDebit.Count > 0 ? custCrEscrowDtosDebit[0] : null;
                                            if (custCrEscrowDto != null && mcsRefundTransDtos.Length == 0)
                                            {
                                                // The replacement starts at 0; with a positive old
                                                // balance it becomes old minus the amount. Example:
                                                // old 500 and amount 250 give CrAmtPrev 500 and
                                                // CrAmtCur 250; old 100 and amount 250 give -150.
                                                MvCustCrEscrowDto custCrEscrowDto_Debit = convertToMvCustCrEscrowDto(sfinTransid, 0, irpSessionContext, entInvoiceDto.InvoiceNo);
                                                custCrEscrowDto_Debit.AppType = aPPTypeString;
                                                custCrEscrowDto_Debit.EscrowPayType = escrowPayTypeListDebit[0];
                                                MvCustCrEscrowDto custCrEscrowDto_Debit_Old = custCrEscrowDtosDebit.Count > 0 ? custCrEscrowDtosDebit[0] : null;

                                                if (custCrEscrowDto_Debit_Old != null)
                                                {
                                                    if (custCrEscrowDto_Debit_Old.CrAmtCur > 0)
                                                    {
                                                        custCrEscrowDto_Debit.CrAmtPrev = custCrEscrowDto_Debit_Old.CrAmtCur;
                                                        custCrEscrowDto_Debit.CrAmtCur = custCrEscrowDto_Debit_Old.CrAmtCur - invoicecounty;
                                                    }

                                                    // The old debit row is consumed and stamped with
                                                    // user, time and workstation before the replacement
                                                    // goes in.
                                                    custCrEscrowDto_Debit_Old.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                    custCrEscrowDto_Debit_Old.LastUpdTs = DateTime.Now;
                                                    custCrEscrowDto_Debit_Old.LastUpdUserid = irpSessionContext.UserId;
                                                    custCrEscrowDto_Debit_Old.WorkstationId = irpSessionContext.WorkstationId;
                                                    _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto_Debit_Old);
                                                    _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Debit);
                                                }

                                            }
                                            else
                                            {
                                                mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(supp.FinancialTrans);

                                                if (mcsRefundTransDtos.Length > 0)
                                                {
                                                    foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                    {
                                                        _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // Web-service calls and accounts without a debit row
                                            // delete the refunds rather than change escrow.
                                            mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(supp.FinancialTrans);

                                            if (mcsRefundTransDtos.Length > 0)
                                            {
                                                foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                {
                                                    _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                }
                                            }
                                        }
                                    }
                                }
                                else if (entInvoiceDto.InvoiceAmtDueUsd < 0 && mcsRefundTransDtos.Length > 0 && supp.SuppTypeInd.Equals("AUD"))
                                {
                                    // AUD supplement with negative USD and refunds on record: the
                                    // refund rows are re-read and each one returned is deleted.
                                    mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(supp.FinancialTrans);
                                    if (mcsRefundTransDtos.Length > 0)
                                    {
                                        foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                        {
                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                        }
                                    }
                                }
                                else if (entInvoiceDto.InvoiceAmtDueUsd == 0 && StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "DEV"))
                                {
                                    VehicleFeeDto[] vehicleFees = _vehicleFeeDao.getVehiclesFeesForRefundBilling(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), supp.SuppNbr);
                                    List<BaseVehFeesDto> baseVehFess = _vehicleFeeDao.getBaseVehFeesDtos(supp.getAccountNbr(), supp.getFltNbr(), supp.getFltExpCcYy(), supp.getFltExpMm(), supp.SuppNbr);
                                    VehicleSupplementDto[] vehicleSups = _vehicleSupplementDao.fetchVehicleSuppDetails(supp.AccountNbr, supp.FltNbr, supp.FltExpCcYy, supp.FltExpMm, supp.SuppNbr);
                                    foreach (VehicleSupplementDto item in vehicleSups)
                                    {
                                        if (item.DelReasonInd.Trim() == "INA")
                                        {
                                            vehicleFees = vehicleFees.Where(g => g.VehId != item.VehID).ToArray();
                                            baseVehFess = baseVehFess.Where(g => g.VehId != item.VehID).ToList();
                                        }
                                    }
                                }
                            }
                            }
                        }
                        // Reverses the payment log entries for the session chosen above (from the
                        // supplement, the permit or the first plan row), with transaction id 0.
                        _irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), 0, programGrpId, irpSessionContext, errors);
                        ActivityLog activityLog = _activityLog;
                        // Permit functions log CAN_PAY against the permit; IrpFunction here is the
                        // value set from the supplement or permit type, not the caller's original.
                        if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.IrpFunction, new string[]{"NPMT",
                                "UPMT", "DPMT" , "RPMT"}))
                        {
                            if (permits != null)
                            {
                                string officeId = string.Empty;
                                // The office id is the first three characters of the start permit
                                // number, taken only when it is longer than three. Example:
                                // "ABC12345" gives "ABC"; a three-character number gives an empty
                                // office.
                                if (permits.StartPermitNbr.Length > 3)
                                {
                                    officeId = permits.StartPermitNbr.Substring(0, 3);
                                }
                                activityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT),
                                    irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getWorkstationId(),
                                    "CAN_PAY", permits.Can, permits.SupNo, officeId,
                                    (short)permits.FleetExpCcyy, 0, 0,
                                    0, permits.StartPermitNbr, string.Empty, permits.SupTypeInd, 0,
                                    permits.FinancialTrans, irpSessionContext);
                            }
                            else
                            {
                                // With no permit row, the session's fleet keys and IRP function
                                // are logged instead.
                                activityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), irpSessionContext.getUserId(),
                                        irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                                        "CAN_PAY"
                                        , irpSessionContext.getAccountNumber(), (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm(), (int)irpSessionContext.getSupplementNbr()
                                        , string.Empty, 0, irpSessionContext.IrpFunction, irpSessionContext, "", "");
                            }
                        }
                        // The fleet CAN_PAY row is written only for a full back-out with a
                        // supplement.
                        if (supp != null & TranscationBackout)
                        {
                            activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.OfficeId, irpSessionContext.WorkstationId, irpSessionContext.IPAddress, "CAN_PAY", irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy, (int)irpSessionContext.FleetExpMm, (int)irpSessionContext.SupplementNbr, string.Empty, 0, supp.SuppTypeInd, irpSessionContext);
                        }
                        List<MvWebPayDto> lstWebPayments = new List<MvWebPayDto>();
                        string webpayAioId = "";
                        // Web-service cancels log CANCEL PAYMENT with a summary of the first web
                        // payment: WebPayId, FinTransId, the last four characters of the masked
                        // card, AuthCd and Amount, as Name#value pairs joined by semicolons.
                        // Example: uid 7, transaction 55, mask ending 1234, auth A1, amount 20.00
                        // give "WebPayId#7;FinTransId#55;MaskNo#1234;AuthCd#A1;Amount#20.00".
                        if (apiflag)
                        {
                            if (permits != null && permits.SupTypeInd == "NPMT")
                            {
                                lstWebPayments = _webPayDao.getWebPaymentByFinancialTransId(permits.FinancialTrans);

                                if (lstWebPayments.Count > 0)
                                {
                                    // A blank mask gives an empty MaskNo part; otherwise the last
                                    // four characters are kept.
                                    string lastFour = StringUtil.isEmptyTrim(lstWebPayments[0].CcMaskNbr) ? string.Empty : lstWebPayments[0].CcMaskNbr.Substring(lstWebPayments[0].CcMaskNbr.Length - 4);
                                    webpayAioId = "WebPayId#" + lstWebPayments[0].WebPayUid.ToString() + ";FinTransId#" + lstWebPayments[0].FinTransId.ToString() + ";MaskNo#" + lastFour + ";AuthCd#" + lstWebPayments[0].Auth + ";Amount#" + lstWebPayments[0].PayAmt.ToString();
                                }

                                activityLog.addActivityToLog(Convert.ToChar(AppType.IRP), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getWorkstationId(),
                                        "CANCEL PAYMENT", irpSessionContext.getAccountNumber(), (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm()
                                        , (int)irpSessionContext.getSupplementNbr(), "", permits.getFinancialTrans(), webpayAioId, irpSessionContext);
                            }
                            else
                            {
                                // Web-service cancels other than an NPMT permit read the
                                // supplement's financial transaction, so they need the supplement.
                                lstWebPayments = _webPayDao.getWebPaymentByFinancialTransId(supp.FinancialTrans);

                                if (lstWebPayments.Count > 0)
                                {
                                    string lastFour = StringUtil.isEmptyTrim(lstWebPayments[0].CcMaskNbr) ? string.Empty : lstWebPayments[0].CcMaskNbr.Substring(lstWebPayments[0].CcMaskNbr.Length - 4);
                                    webpayAioId = "WebPayId#" + lstWebPayments[0].WebPayUid.ToString() + ";FinTransId#" + lstWebPayments[0].FinTransId.ToString() + ";MaskNo#" + lastFour + ";AuthCd#" + lstWebPayments[0].Auth + ";Amount#" + lstWebPayments[0].PayAmt.ToString();
                                }

                                activityLog.addActivityToLog(Convert.ToChar(AppType.IRP), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getWorkstationId(),
                                        "CANCEL PAYMENT", irpSessionContext.getAccountNumber(), (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm()
                                        , (int)irpSessionContext.getSupplementNbr(), "", supp.getFinancialTrans(), webpayAioId, irpSessionContext);
                            }
                        }
                        else
                        {
                            // Interactive cancels (not from the web service) choose their wording
                            // by the session's current action.
                            string officeId = irpSessionContext.getOfficeId();

                            // Cart payments log CART_REMOVE against the permit or, without one,
                            // against the session's fleet; both carry the payment's financial
                            // transaction.
                            if (irpSessionContext.CurrentAction == "CART_PAYMENT")
                            {
                                // Cart Payment which uses the CART_REMOVE as the activity type
                                if (permits != null)
                                {
                                    string permitOffice = string.Empty;
                                    if (StringUtil.isNotBlank(permits.StartPermitNbr))
                                    {
                                        if (permits.StartPermitNbr.Length > 3)
                                        {
                                            permitOffice = permits.StartPermitNbr.Substring(0, 3);
                                        }
                                    }
                                    activityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), irpSessionContext.getUserId(),
                                    irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getWorkstationId(),
                                    "CART_REMOVE", permits.Can, permits.SupNo, permitOffice,
                                    (short)permits.FleetExpCcyy, 0, 0,
                                    0, permits.StartPermitNbr, string.Empty, permits.SupTypeInd, 0,
                                    sfinTransid, irpSessionContext);
                                }
                                else
                                {
                                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                                        irpSessionContext.UserId, irpSessionContext.OfficeId, irpSessionContext.WorkstationId, irpSessionContext.IPAddress,
                                        "CART_REMOVE", irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy, (int)irpSessionContext.FleetExpMm,
                                        (int)irpSessionContext.SupplementNbr, string.Empty, sfinTransid, irpSessionContext, "", "");
                                }
                                
                            }
                            else
                            {
                                // Other interactive cancels log PMT-CANCEL PAYMENT for a permit,
                                // with the web-payment summary in the slot where CAN_PAY passes
                                // the permit type, or CANCEL PAYMENT for a supplement; with
                                // neither, no row is written.
                                if (permits != null)
                                {
                                    lstWebPayments = _webPayDao.getWebPaymentByFinancialTransId(permits.FinancialTrans);

                                    if (lstWebPayments.Count > 0)
                                    {
                                        string lastFour = StringUtil.isEmptyTrim(lstWebPayments[0].CcMaskNbr) ? string.Empty : lstWebPayments[0].CcMaskNbr.Substring(lstWebPayments[0].CcMaskNbr.Length - 4);
                                        webpayAioId = "WebPayId#" + lstWebPayments[0].WebPayUid.ToString() + ";FinTransId#" + lstWebPayments[0].FinTransId.ToString() + ";MaskNo#" + lastFour + ";AuthCd#" + lstWebPayments[0].Auth + ";Amount#" + lstWebPayments[0].PayAmt.ToString();
                                    }
                                    
                                    string permitOffice = string.Empty;
                                    if (permits.StartPermitNbr.Length > 3)
                                    {
                                        permitOffice = permits.StartPermitNbr.Substring(0, 3);
                                    }
                                    activityLog.addActivityToLog(Convert.ToChar(AppType.ENT_PERMIT), irpSessionContext.getUserId(),
                                    irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getipAddress(),
                                    "PMT-CANCEL PAYMENT", permits.Can, permits.SupNo, permitOffice,
                                    (short)permits.FleetExpCcyy, 0, 0,
                                    0, permits.StartPermitNbr, string.Empty, webpayAioId, 0,
                                    sfinTransid, irpSessionContext);
                                }
                                else if (supp != null)
                                {
                                    lstWebPayments = _webPayDao.getWebPaymentByFinancialTransId(supp.FinancialTrans);

                                    if (lstWebPayments.Count > 0)
                                    {
                                        string lastFour = StringUtil.isEmptyTrim(lstWebPayments[0].CcMaskNbr) ? string.Empty : lstWebPayments[0].CcMaskNbr.Substring(lstWebPayments[0].CcMaskNbr.Length - 4);
                                        webpayAioId = "WebPayId#" + lstWebPayments[0].WebPayUid.ToString() + ";FinTransId#" + lstWebPayments[0].FinTransId.ToString() + ";MaskNo#" + lastFour + ";AuthCd#" + lstWebPayments[0].Auth + ";Amount#" + lstWebPayments[0].PayAmt.ToString();
                                    }

                                    activityLog.addActivityToLog(Convert.ToChar(AppType.IRP), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getipAddress(),
                                            "CANCEL PAYMENT", irpSessionContext.getAccountNumber(), (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm()
                                            , (int)irpSessionContext.getSupplementNbr(), "", sfinTransid, webpayAioId, irpSessionContext);
                                }
                            }
                        }
                        // The closing GEN1062 application message is added only when no error was
                        // collected; the commit test at the end of the method uses the same
                        // extractErrors check.
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.SupplementDescHeader, new string[] { AppResources.lblnextday, AppResources.lblCancelInstallment }) & isOHFromMT10)
                            {
                                string acctstr = AppResources.lblAccountCredit;

                                if (escrowPayTypeListDebit[0] != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(escrowPayTypeListDebit[0], "UIESCIRP"))
                                    {
                                        acctstr = AppResources.lblIRPEscrow;
                                    }
                                    else if (StringUtil.equalsIgnoreCase(escrowPayTypeListDebit[0], "UIESCENT"))
                                    {
                                        acctstr = AppResources.lblEnterpriseEscrow;
                                    }
                                }
                                else
                                {
                                    acctstr = AppResources.lblAccountCredit;
                                }

                                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY189, acctstr, ohFeeAmmount.ToString()).Message, false));
                            }
                            AppError appError = new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1062).Message, false);
                            errors.addAppError(appError);
                        }
                    }
                    else
                    {
                        // Full supplement cancel, used for any other program group including the
                        // empty one. A renewal (RWC) first runs irpBackoutEditForRenewal, even
                        // when TranscationBackout is false, and any entry it returns ends the
                        // back-out uncommitted.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC"))
                        {
                            errors = _iIrpTransLogQueryService.irpBackoutEditForRenewal(irpSessionContext);
                            if (errors != null && errors.size() > 0)
                            {
                                return errors;
                            }
                        }
                        // Reverses the log entry for transId with an empty program group before
                        // the record clean-up.
                        irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId, "", irpSessionContext, null);
                        // Without a supplement the session's IRP function picks the clean-up; DEV
                        // and AXV hand the fleet's vehicle credits to the credit service with the
                        // Deleted status.
                        if (supp == null)
                        {
                            if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "AAC"))
                            {
                                // AAC deletes the account-level (ACT) comments.
                                cleanUpForNewAccount(irpSessionContext);
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "RWC" }))
                            {
                                // AFL and RWC delete the fleet's comments; RWC also removes the
                                // renewal notifications and their child rows.
                                cleanUpForNewFleet(irpSessionContext);
                                if(StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC")) cleanUpForRenewFleet(irpSessionContext);
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "DEV", "AXV" }))
                                cleanUpForCredit(irpSessionContext);
                        }
                        else
                        {
                            // With a supplement, its type picks the clean-up, except that
                            // renewal-notification clean-up still follows the session function.
                            // Example: supplement type AFL with session function RWC deletes both
                            // comments and notifications.
                            if (StringUtil.equalsIgnoreCase(supp.SuppTypeInd, "AAC"))
                            {
                                cleanUpForNewAccount(irpSessionContext);
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[] { "AFL", "RWC" }))
                            {
                                cleanUpForNewFleet(irpSessionContext);
                                if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC")) cleanUpForRenewFleet(irpSessionContext);
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[] { "DEV", "AXV" }))
                                cleanUpForCredit(irpSessionContext);
                            // Deletes the supplement's web-process documents and their files and,
                            // when supplement locking is on, updates the lock status of the
                            // supplement's session on quit.
                            if (supp != null)
                            {
                                cleanUpMcsIrWebProcessDoc(supp);
                                if (Constants.isSupplementlockingAllowed)
                                {
                                    _iMcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(supp.SessionNbr,
                                                string.Empty, true);
                                }
                            }
                        }

                        ActivityLog activityLog = _activityLog;
                        // A cancel that cancelPaymentFromWebService marked CANCEL PRE PAID skips
                        // the SUPPLEMENT CANCEL row.
                        if (!StringUtil.equalsIgnoreCase(irpSessionContext.CurrentAction, "CANCEL PRE PAID"))
                        {
                            activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.getipAddress() , "SUPPLEMENT CANCEL", irpSessionContext.getAccountNumber(), (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm(), (int)irpSessionContext.getSupplementNbr(), 0, "", irpSessionContext);
                        }
                        // New-account, new-fleet and renewal supplements also get a BACKOUT_SUP
                        // row.
                        if (supp != null && StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[3]{"AAC",
                                "AFL", "RWC"}))
                        {
                            var clientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supp.AccountNbr);
                            int usdotnbr = clientDto != null ? clientDto.usdotNo : 0;
                            activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.OfficeId, irpSessionContext.WorkstationId, irpSessionContext.IPAddress, "BACKOUT_SUP", irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy, (int)irpSessionContext.FleetExpMm, (int)irpSessionContext.SupplementNbr, string.Empty, 0, irpSessionContext);
                        }
                        // On this path GEN1062 is added whether or not errors were reported
                        // earlier.
                        AppError error1 = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                        errors.addAppError(error1);
                    }
                    // Every back-out that gets this far writes one event-log row:
                    // CANCEL_NEW_RENEW_FLEET for AFL or RWC supplements, CANCEL_APPLICATION
                    // otherwise, including when there is no supplement. The row rolls back with
                    // everything else if the commit test fails.
                    McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                    mcsEventLogDto.AccountNbr = Convert.ToInt32(irpSessionContext.getAccountNumber());
                    mcsEventLogDto.EventTs = DateTime.Now;
                    if (supp != null)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[2] { "AFL", "RWC" }))
                        {
                            mcsEventLogDto.EventType = Constants.EventLog.CANCEL_NEW_RENEW_FLEET;
                        }
                        else
                        {
                            mcsEventLogDto.EventType = Constants.EventLog.CANCEL_APPLICATION;
                        }
                    }
                    else
                    {
                        mcsEventLogDto.EventType = Constants.EventLog.CANCEL_APPLICATION;
                    }
                    mcsEventLogDto.FlNbr = irpSessionContext.getFleetNumber();
                    mcsEventLogDto.FlExpCcyy = irpSessionContext.getFleetExpCcYy();
                    mcsEventLogDto.FlExpMm = irpSessionContext.getFleetExpMm();
                    // A blank application type is stored as IRP; Trim() needs the application type
                    // to be non-null.
                    mcsEventLogDto.ApplicationType = irpSessionContext.ApplicationType.Trim() == "" ? "IRP" : irpSessionContext.ApplicationType;
                    mcsEventLogDto.SupNbr = (int)irpSessionContext.SupplementNbr;
                    // SupType stays unset when there is no supplement.
                    if (supp != null) mcsEventLogDto.SupType = supp.SuppTypeInd;
                    _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, irpSessionContext);

                    // Commits only when extractErrors finds no error; otherwise disposing the
                    // scope rolls back every write that joined it, including log back-outs,
                    // activity rows and the event row.
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        scope.Complete();
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged and rethrown wrapped with a "Cancellation not completed"
                // prefix; by then the using block has disposed the scope without committing.
                logger.fatal("Exception at TransLogServiceImpl.backOut(): ", e);
                throw new Exception("Cancellation not completed ......" + e.Message, e);
            }
            finally
            {
            }
            // Holds either an early-return result or the entries gathered along the chosen path.
            return errors;
        }

        /// <summary>
        /// Backs out error-correction work identified by the session's correction uid. It validates
        /// with the check-open-edit queries, has no status check and writes no event-log row. The
        /// scope is completed at the end of every path that does not return early, whatever
        /// messages that path added.
        /// </summary>
        public AppErrors irpCorrBackOut(int transId, String programGrpId, SessionContext irpSessionContext, String path, String baseJuris, Hashtable addlParameters)
        {
            logger.debug("Entering in TransLogServiceImpl.irpCorrBackOut()");
            IrpTransLog irpTransLog = _irpTransLog;
            TransactionOptions tranOption = new TransactionOptions();
            tranOption.IsolationLevel = IsolationLevel.ReadCommitted;
            tranOption.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            AppErrors errors = new AppErrors();

            try
            {
                // Same ReadCommitted options and ambient-joining behaviour as backOut.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                        tranOption))
                {
                    string fnctn = irpSessionContext.getIrpFunction();
                    int acctNbr = irpSessionContext.getAccountNumber();
                    short flnbr = irpSessionContext.getFleetNumber();
                    short flExpmm = irpSessionContext.getFleetExpMm();
                    short flExpcc = irpSessionContext.getFleetExpCcYy();
                    short supNbr = irpSessionContext.getSupplementNbr();
                    int corUid = irpSessionContext.getCorUid();

                    bool isOHFromMT110 = false;
                    decimal ohFeeAmmount = 0.0M;

					int vehId = 0;
					string weightGrpType = "";
					// Unlike backOut, a null addlParameters is allowed: the vehicle id stays 0 and
					// the weight group type "", and both are passed to the open-edit checks.
					if (addlParameters != null)
					{
						if (addlParameters["VEH"] != null
							 || addlParameters["WGT"] != null)
						{
							vehId = addlParameters["VEH"] == null ? 0
									: Convert.ToInt32(addlParameters["VEH"]);
							weightGrpType = addlParameters["WGT"] == null ? ""
									: Convert.ToString(addlParameters["WGT"]);
						}
					}
					// ensure that the cancel is somewhat Valid
					AppErrors validateErrors = null;
					// The check follows the program group: the invoice group gets the billing
					// check, the payment program the payment check, and anything else the general
					// check. programGrpId.Equals needs a non-null program group.
					if (programGrpId.Equals(TransLog.INVOICE_PROGRAM_IND))
					{
						validateErrors = _iIrpTransLogQueryService.checkOpenEditForCancelBilling(irpSessionContext, vehId, weightGrpType);
					}
					else if (programGrpId.Equals(TransLog.MICRO_PAYMENT_PROCESS))
						validateErrors = _iIrpTransLogQueryService.checkOpenEditForCancelPayment(irpSessionContext, vehId, weightGrpType);
					else
						validateErrors = _iIrpTransLogQueryService.checkOpenEdit(irpSessionContext, vehId, weightGrpType);
					// Validation entries are collected but do not end the method; the
					// extractErrors test below decides.
					if (validateErrors != null && validateErrors.size() > 0)
					{
						errors.addAppErrors(validateErrors);
					}
					// A negative transaction id adds GEN1112.
					if (transId < 0)
					{
						errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1112)));
					}
					
					// Nothing is written unless no error was collected; otherwise the scope is
					// disposed uncommitted and the errors are returned.
					if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        var supp = _supplementDao.getSupplement(acctNbr, flnbr, flExpcc, flExpmm, supNbr);

                        MvCustCrEscrowDto prePayment = null;

                        // Only the blank program group (a full correction cancel) looks for a
                        // prepayment on the supplement's session, which dereferences the
                        // supplement.
                        if (programGrpId.Trim() == "")
                        {
                            prePayment = _iIRPUICPaymentQueryService.getPrepaymentDetail
                                            (supp.AccountNbr, supp.SessionNbr);
                        }

                        // A prepayment with a positive current amount blocks the cancel with
                        // GEN1124 before any write.
                        if (prePayment != null && prePayment.CrAmtCur > 0)
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1124)));
                            return errors;
                        }
                        else
                        {
                            if (programGrpId != null && programGrpId == "IVEH")
                            {
                                // Vehicle correction cancel: reverses the log entry, then deletes
                                // the correction supplement if it has no vehicle rows left.
                                irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId, programGrpId, irpSessionContext, null);
                                cleanUpErrorCorrVehCancel(irpSessionContext, corUid);
                                AppError error1 = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                                errors.addAppError(error1);
                            }
                            else if (programGrpId != null && programGrpId == "INV")
                            {
                                // Supplements returned by searchFutureSupplements block an invoice
                                // cancel with GEN1063; nothing is deleted, and the scope still
                                // completes.
                                SupplementDto[] supplementDtos = _supplementDao.searchFutureSupplements(irpSessionContext.getAccountNumber(),
                                        irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                                if (supplementDtos != null && supplementDtos.Length != 0)
                                {
                                    AppError error1 = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1063), "");
                                    errors.addAppError(error1);
                                }
                                else
                                {
                                    // Otherwise the live supplement's base vehicle fees go first,
                                    // then the correction-table fees and credit amounts, then the
                                    // log entry for transId.
                                    _vehicleFeeDao.deleteBaseVehicleFee(irpSessionContext.getAccountNumber(),
                                       irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                                       irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                                    cleanUpAfterBillingForErrorCorrection(irpSessionContext, corUid);
                                    irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId, programGrpId, irpSessionContext, null);

                                    ActivityLog activityLog = _activityLog;
                                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.OfficeId, irpSessionContext.WorkstationId, irpSessionContext.IPAddress, "INVOICE CANCEL", irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy, (int)irpSessionContext.FleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);
                                    // This AppError also carries the "global.error.msg" key, which
                                    // the other GEN1062 entries do not pass.
                                    AppError error1 = new AppError("global", "global.error.msg", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                                    errors.addAppError(error1);
                                }
                            }
                            else if (programGrpId != null && programGrpId == TransLog.MICRO_PAYMENT_PROCESS)
                            {
                                FleetDto fleet = _fleetDao.fetchFleet(acctNbr, flnbr, flExpcc, flExpmm);
                                // Keys default to 0 without a supplement; the escrow reversal then
                                // does not run, while cleanUpAfterPayment and the logging still
                                // do.
                                int finTransid = supp != null ? supp.FinancialTrans : 0;
                                int invoiceNo = supp != null ? supp.InvoiceNbrInd : 0;
                                int sessNo = supp != null ? supp.SessionNbr : 0;
                                EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNo, "");
                                // Stays empty and is passed as the application-type filter of both
                                // escrow lookups, where backOut passes IRP/CMV or ENT.
                                List<String> controlprojectList = new List<string>(); // check the Token for the Control Project
                                List<String> escrowPayTypeListCredit = new List<string>(); ;
                                List<String> escrowPayTypeListDebit = new List<string>();


                                // Correction payments always use the ISC pay types and stamp new
                                // rows IRP, whatever the base jurisdiction or escrow setting.
                                escrowPayTypeListCredit.Add("CIISC");
                                escrowPayTypeListDebit.Add("UIISC");

                                List<int> sessionList = new List<int>();
                                sessionList.Add(entInvoiceDto.SessionNbr);

                                if (Constants.AppUtil.extractErrors(errors) == null)
                                {
                                    // Refunds are read for finTransid, which here is the
                                    // supplement's own financial transaction.
                                    McsRefundTransDto[] mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(finTransid);

                                    if (supp != null && supp.SuppStateInd != "I" && _PaymentQueryService.IsCartInsertedIntoRMS(finTransid)) // ORUI-23
                                    {
                                        // Get recordsBackout for CI  
                                        List<MvCustCrEscrowDto> custCrEscrowDtosCredit = _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(supp.AccountNbr, controlprojectList,
                                                new List<int>(), escrowPayTypeListCredit, Constants.paymentStatusInd.AVIALABLE,
                                                true, false);
                                        // Get recordsBackout for UI
                                        List<MvCustCrEscrowDto> custCrEscrowDtosDebit = _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(supp.AccountNbr, controlprojectList,
                                                new List<int>(), escrowPayTypeListDebit, Constants.paymentStatusInd.AVIALABLE,
                                                true, false);


                                        // Positive CAD, with no Canadian-jurisdiction test: an
                                        // open drawer deletes OP refunds; otherwise the first CI
                                        // row is consumed and replaced by CAD plus its positive
                                        // balance. Example: CAD 80 and old 120 give a new row of
                                        // 200 with previous 120.
                                        if (entInvoiceDto.InvoiceAmtDueCad > 0)
                                        {

                                            // update CI records backout if exists and insert to UI
                                            MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(finTransid);
                                            MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                            bool isDrStatOpen = false;
                                            if (cashDr != null)
                                            {
                                                if (cashDr.DrStat == "O")
                                                {
                                                    isDrStatOpen = true;
                                                }
                                            }
                                            // Zero, so the test below admits only a drawer that is
                                            // not open.
                                            decimal invoicecounty = 0;

                                            if (isDrStatOpen)
                                            {
                                                if (mcsRefundTransDtos.Length > 0)
                                                {
                                                    foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                    {
                                                        if (StringUtil.equalsIgnoreCase(refund.RefundStatusInd, McsRefundTransDto.RefundStatusInd_OP))
                                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                    }
                                                }
                                            }
                                            if (!isDrStatOpen || (invoicecounty > 0 && isDrStatOpen) || !isDrStatOpen)
                                            {
                                                MvCustCrEscrowDto custCrEscrowDto_Debit = custCrEscrowDtosCredit.FirstOrDefault(a => a.EscrowPayType.StartsWith("CI")); // Updating last record for RecordsBackout
                                                MvCustCrEscrowDto custCrEscrowDto_Credit = convertToMvCustCrEscrowDto(finTransid, entInvoiceDto.InvoiceAmtDueCad, irpSessionContext, invoiceNo);
                                                if (custCrEscrowDto_Debit != null)
                                                {
                                                    if (custCrEscrowDto_Debit.CrAmtCur > 0)
                                                    {
                                                        custCrEscrowDto_Credit.CrAmtPrev = custCrEscrowDto_Debit.CrAmtCur;
                                                        custCrEscrowDto_Credit.CrAmtCur = custCrEscrowDto_Credit.CrAmtCur + custCrEscrowDto_Debit.CrAmtCur;
                                                    }

                                                    custCrEscrowDto_Debit.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                    custCrEscrowDto_Debit.LastUpdTs = DateTime.Now;
                                                    custCrEscrowDto_Debit.LastUpdUserid = irpSessionContext.UserId;
                                                    _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto_Debit);

                                                    // New credit rows are always stamped IRP here.
                                                    custCrEscrowDto_Credit.AppType = "IRP";
                                                    custCrEscrowDto_Credit.EscrowPayType = escrowPayTypeListCredit[0];

                                                    _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Credit);
                                                }
                                                else
                                                {
                                                    custCrEscrowDto_Credit.AppType = "IRP";
                                                    custCrEscrowDto_Credit.EscrowPayType = escrowPayTypeListCredit[0];

                                                    _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Credit);
                                                }
                                            }
                                        }
                                        else if (entInvoiceDto.InvoiceAmtDueCad < 0)
                                        {
                                            // Negative CAD: the credit row is found by the exact
                                            // pay type CIISC, and an open drawer deletes only OP
                                            // refunds.
                                            MvCustCrEscrowDto custCrEscrowDto = custCrEscrowDtosCredit.FirstOrDefault(a => a.EscrowPayType.Equals(escrowPayTypeListCredit[0]));

                                            MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(finTransid);
                                            MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                            bool isDrStatOpen = false;
                                            if (cashDr != null)
                                            {
                                                if (cashDr.DrStat == "O")
                                                {
                                                    isDrStatOpen = true;
                                                }
                                            }
                                            if (isDrStatOpen)
                                            {
                                                if (mcsRefundTransDtos.Length > 0)
                                                {
                                                    foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                    {
                                                        if (StringUtil.equalsIgnoreCase(refund.RefundStatusInd, McsRefundTransDto.RefundStatusInd_OP))
                                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                    }
                                                }
                                            }
                                            if (!isDrStatOpen)
                                            {
                                                // The balance is reduced only with that row and no
                                                // refunds, else every refund is deleted. Example:
                                                // old 300 and CAD -75 give 225 with previous 300.
                                                // Unlike backOut there is no web-service exception
                                                // here.
                                                if (custCrEscrowDto != null && mcsRefundTransDtos.Length == 0)
                                                {
                                                    MvCustCrEscrowDto custCrEscrowDto_Debit = convertToMvCustCrEscrowDto(finTransid, 0, irpSessionContext, invoiceNo);
                                                    custCrEscrowDto_Debit.EscrowPayType = escrowPayTypeListCredit[0];
                                                    custCrEscrowDto_Debit.AppType = "IRP";
                                                    MvCustCrEscrowDto custCrEscrowDto_Debit1 = custCrEscrowDtosCredit.FirstOrDefault(a => a.EscrowPayType.StartsWith("CI"));
                                                    if (custCrEscrowDto_Debit1 != null)
                                                    {
                                                        if (custCrEscrowDto_Debit1.CrAmtCur > 0)
                                                        {
                                                            custCrEscrowDto_Debit.CrAmtPrev = custCrEscrowDto_Debit1.CrAmtCur;
                                                            custCrEscrowDto_Debit.CrAmtCur = custCrEscrowDto_Debit1.CrAmtCur - Math.Abs(entInvoiceDto.InvoiceAmtDueCad);
                                                        }

                                                        custCrEscrowDto_Debit1.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                        custCrEscrowDto_Debit1.LastUpdTs = DateTime.Now;
                                                        custCrEscrowDto_Debit1.LastUpdUserid = irpSessionContext.UserId;
                                                        _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto_Debit1);
                                                        _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Debit);
                                                    }
                                                }
                                                else
                                                {
                                                    if (mcsRefundTransDtos.Length > 0)
                                                    {
                                                        foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                        {
                                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                        }
                                                    }
                                                }
                                            }
                                        }


                                        // Positive USD, with no payment-plan exception: the first
                                        // row whose pay type starts with UI is consumed and
                                        // replaced by USD plus its positive balance. Example: USD
                                        // 90 and old 60 give 150 with previous 60.
                                        if (entInvoiceDto.InvoiceAmtDueUsd > 0)
                                        {
                                            MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(finTransid);
                                            MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                            bool isDrStatOpen = false;
                                            if (cashDr != null)
                                            {
                                                if (cashDr.DrStat == "O")
                                                {
                                                    isDrStatOpen = true;
                                                }
                                            }

                                            // Zero, so an open drawer only deletes OP refunds.
                                            decimal invoicecounty = 0; // Fixed UT ORUI-23

                                            if (isDrStatOpen)
                                            {
                                                if (mcsRefundTransDtos.Length > 0)
                                                {
                                                    foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                    {
                                                        if (StringUtil.equalsIgnoreCase(refund.RefundStatusInd, McsRefundTransDto.RefundStatusInd_OP))
                                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                    }
                                                }
                                            }
                                            if (!isDrStatOpen || (invoicecounty > 0 && isDrStatOpen) || !isDrStatOpen)
                                            {

                                                MvCustCrEscrowDto custCrEscrowDto = custCrEscrowDtosDebit.FirstOrDefault(a => a.EscrowPayType.StartsWith("UI"));
                                                MvCustCrEscrowDto custCrEscrowDto_Debit = convertToMvCustCrEscrowDto(finTransid, entInvoiceDto.InvoiceAmtDueUsd, irpSessionContext, entInvoiceDto.InvoiceNo);

                                                if (custCrEscrowDto != null)
                                                {
                                                    if (custCrEscrowDto.CrAmtCur > 0)
                                                    {
                                                        custCrEscrowDto_Debit.CrAmtPrev = custCrEscrowDto.CrAmtCur;
                                                        custCrEscrowDto_Debit.CrAmtCur += custCrEscrowDto.CrAmtCur;
                                                    }
                                                    custCrEscrowDto.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                    custCrEscrowDto.LastUpdTs = DateTime.Now;
                                                    custCrEscrowDto.LastUpdUserid = irpSessionContext.UserId;
                                                    custCrEscrowDto.WorkstationId = irpSessionContext.WorkstationId;
                                                    _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto);
                                                    custCrEscrowDto_Debit.AppType = "IRP";
                                                    custCrEscrowDto_Debit.EscrowPayType = escrowPayTypeListDebit[0];
                                                    _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Debit);
                                                }
                                                else
                                                {
                                                    custCrEscrowDto_Debit.AppType = "IRP";
                                                    custCrEscrowDto_Debit.EscrowPayType = escrowPayTypeListDebit[0];
                                                    _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Debit);
                                                }
                                            }
                                        }
                                        else if (entInvoiceDto.InvoiceAmtDueUsd < 0 && (custCrEscrowDtosDebit.Count > 0 || mcsRefundTransDtos.Length == 0 || !supp.SuppTypeInd.Equals("AUD")))
                                        {
                                            // Negative USD when debit rows exist, no refunds
                                            // exist, or the supplement is not AUD; the following
                                            // branch is therefore reached only for an AUD
                                            // supplement with refunds and no debit rows.
                                            MvFinPayDto fintrans = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(finTransid);
                                            MvCashDrDto cashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(fintrans.CashDrId);
                                            bool isDrStatOpen = false;
                                            if (cashDr != null)
                                            {
                                                if (cashDr.DrStat == "O")
                                                {
                                                    isDrStatOpen = true;
                                                }
                                            }

                                            if (isDrStatOpen)
                                            {
                                                if (mcsRefundTransDtos.Length > 0)
                                                {
                                                    foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                    {
                                                        if (StringUtil.equalsIgnoreCase(refund.RefundStatusInd, McsRefundTransDto.RefundStatusInd_OP))
                                                            _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                    }
                                                }
                                            }

                                            if (!isDrStatOpen)
                                            {
                                                // With no debit rows nothing happens here, even when
                                                // refunds exist.
                                                if (custCrEscrowDtosDebit.Count > 0)
                                                {
                                                    MvCustCrEscrowDto custCrEscrowDto = custCrEscrowDtosDebit.FirstOrDefault(a => a.EscrowPayType.Equals(escrowPayTypeListDebit[0]));
                                                    // Row found by the exact UIISC type and no refunds:
                                                    // the balance drops by |USD|. Example: old 400 and
                                                    // USD -150 give 250 with previous 400. Otherwise the
                                                    // refunds are re-read and deleted.
                                                    if (custCrEscrowDto != null && mcsRefundTransDtos.Length == 0)
                                                    {
                                                        MvCustCrEscrowDto custCrEscrowDto_Debit = convertToMvCustCrEscrowDto(finTransid, 0, irpSessionContext, entInvoiceDto.InvoiceNo);
                                                        custCrEscrowDto_Debit.EscrowPayType = escrowPayTypeListDebit[0];
                                                        custCrEscrowDto_Debit.AppType = "IRP";
                                                        MvCustCrEscrowDto custCrEscrowDto_Debit_Old = custCrEscrowDtosDebit.FirstOrDefault(a => a.EscrowPayType.StartsWith("UI"));
                                                        if (custCrEscrowDto_Debit_Old != null)
                                                        {
                                                            if (custCrEscrowDto_Debit_Old.CrAmtCur > 0)
                                                            {
                                                                custCrEscrowDto_Debit.CrAmtPrev = custCrEscrowDto_Debit_Old.CrAmtCur;
                                                                custCrEscrowDto_Debit.CrAmtCur = custCrEscrowDto_Debit_Old.CrAmtCur - Math.Abs(entInvoiceDto.InvoiceAmtDueUsd);
                                                            }

                                                            custCrEscrowDto_Debit_Old.EscrowStatInd = Constants.paymentStatusInd.Consumed;
                                                            custCrEscrowDto_Debit_Old.LastUpdTs = DateTime.Now;
                                                            custCrEscrowDto_Debit_Old.LastUpdUserid = irpSessionContext.UserId;
                                                            custCrEscrowDto_Debit_Old.WorkstationId = irpSessionContext.WorkstationId;
                                                            _mvCustCrEscrowDao.updateMvCustCrEscrowDto(custCrEscrowDto_Debit_Old);
                                                            _mvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDto_Debit);
                                                        }

                                                    }
                                                    else
                                                    {
                                                        mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(supp.FinancialTrans);

                                                        if (mcsRefundTransDtos.Length > 0)
                                                        {
                                                            foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                            {
                                                                _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else if (entInvoiceDto.InvoiceAmtDueUsd < 0 && mcsRefundTransDtos.Length > 0 && supp.SuppTypeInd.Equals("AUD"))
                                        {
                                            // Reached only for AUD with refunds and an empty debit
                                            // list; each refund found is deleted.
                                            mcsRefundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(supp.FinancialTrans);

                                            if (mcsRefundTransDtos.Length > 0)
                                            {
                                                foreach (McsRefundTransDto refund in mcsRefundTransDtos)
                                                {
                                                    _mcsRefundTransDao.deleteMcsRefundTransDto(refund.RefundTrans);
                                                }
                                            }
                                        }
                                    }

                                    AppErrors appError = null;


                                    // Fee and vehicle-credit clean-up runs after the escrow work
                                    // for every correction payment cancel; without a supplement it
                                    // finds nothing to change.
                                    appError = cleanUpAfterPayment(irpSessionContext);
                                    errors.addAppErrors(appError);
                                    // An entry here returns before logging, leaving the scope
                                    // uncompleted so the escrow changes roll back.
                                    if (errors != null && errors.size() > 0)
                                    {
                                        return errors;
                                    }

                                    ActivityLog activityLog = _activityLog;


                                    List<MvWebPayDto> lstWebPayments = new List<MvWebPayDto>();
                                    string webpayAioId = "";
                                    // The first web payment of finTransid feeds the same
                                    // Name#value summary as in backOut.
                                    lstWebPayments = _webPayDao.getWebPaymentByFinancialTransId(finTransid);
                                    if (lstWebPayments.Count > 0)
                                    {
                                        string lastFour = StringUtil.isEmptyTrim(lstWebPayments[0].CcMaskNbr) ? string.Empty : lstWebPayments[0].CcMaskNbr.Substring(lstWebPayments[0].CcMaskNbr.Length - 4);

                                        webpayAioId = "WebPayId#" + lstWebPayments[0].WebPayUid.ToString() + ";FinTransId#" + lstWebPayments[0].FinTransId.ToString() + ";MaskNo#" + lastFour + ";AuthCd#" + lstWebPayments[0].Auth + ";Amount#" + lstWebPayments[0].PayAmt.ToString();
                                    }

                                    activityLog.addActivityToLog(Convert.ToChar(AppType.IRP), irpSessionContext.getUserId(), irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                                        "CANCEL PAYMENT", irpSessionContext.getAccountNumber(), (int)irpSessionContext.getFleetNumber(), (int)irpSessionContext.getFleetExpCcYy(), (int)irpSessionContext.getFleetExpMm()
                                        , (int)irpSessionContext.getSupplementNbr(), "", finTransid, webpayAioId, irpSessionContext);


                                    // Reverses the payment log entry with transaction id 0 after
                                    // the activity row has been written.
                                    irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), 0, programGrpId, irpSessionContext, errors);

                                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.SupplementDescHeader, new string[] { AppResources.lblnextday, AppResources.lblCancelInstallment }) && isOHFromMT110)
                                    {
                                        string acctstr = AppResources.lblAccountCredit;

                                        if (escrowPayTypeListDebit[0] != null)
                                        {
                                            if (StringUtil.equalsIgnoreCase(escrowPayTypeListDebit[0], "UIESCIRP"))
                                            {
                                                acctstr = AppResources.lblIRPEscrow;
                                            }
                                            else if (StringUtil.equalsIgnoreCase(escrowPayTypeListDebit[0], "UIESCENT"))
                                            {
                                                acctstr = AppResources.lblEnterpriseEscrow;
                                            }
                                        }
                                        else
                                        {
                                            acctstr = AppResources.lblAccountCredit;
                                        }


                                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY189, acctstr, ohFeeAmmount.ToString()).Message, false));
                                    }

                                    // Added without checking for errors.
                                    AppError error1 = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                                    errors.addAppError(error1);

                                }
                            }
                            else
                            {
                                // Full correction cancel: deletes the correction rows for corUid,
                                // updates the session lock when locking is on (which needs the
                                // supplement), then reverses the log entry.
                                cleanUpInitialValuesForErrorCorrection(irpSessionContext, corUid);
                                if(Constants.isSupplementlockingAllowed)
                                {
                                    _iMcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(supp.SessionNbr,
                                                string.Empty, true);
                                }
                                irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId, "", irpSessionContext, null);
                                AppError error1 = new AppError("global", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1062), "");
                                errors.addAppError(error1);
                            }

                            // Completes for every path that reaches here, including the GEN1063
                            // case, which wrote nothing.
                            scope.Complete();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Wrapped and rethrown; the scope was disposed uncommitted.
                logger.fatal("Exception at TransLogServiceImpl.irpCorrBackOut(): ", e);
                throw new Exception("Exception at TransLogServiceImpl.irpCorrBackOut(): Cancellation not completed ......" + e.Message, e);
            }
            logger.debug("Exiting from TransLogServiceImpl.irpCorrBackOut()");
            return errors;
        }

        /// <summary>
        /// Removes the correction supplement once its last correction vehicle is gone; the
        /// correction vehicle rows are read with the session's old supplement number and the
        /// correction uid.
        /// </summary>
        private void cleanUpErrorCorrVehCancel(SessionContext irpSessionContext, int corUid)
        {
            int acctNbr = irpSessionContext.getAccountNumber();
            short flnbr = irpSessionContext.getFleetNumber();
            short flExpmm = irpSessionContext.getFleetExpMm();
            short flExpcc = irpSessionContext.getFleetExpCcYy();
            short supNbr = irpSessionContext.getSupplementNbr();
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                CorrectionVehicleSupplementDto[] corVehSups = _correctionVehicleSupplementDao.fetchCorrVehDetails(
                        irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                        irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(),
                        irpSessionContext.getOldSupplementNbr(), irpSessionContext.getCorUid());

                // Any remaining vehicle row keeps the correction supplement; an empty result
                // deletes it by correction uid.
                if (corVehSups.Length == 0)
                {
                    _correctionSupplementDao.deleteSupp(acctNbr, flnbr, flExpcc,
                                flExpmm, corUid);
                }
            }
            catch (Exception e)
            {
                // The wrapped exception propagates to irpCorrBackOut's catch, which wraps it
                // again.
                logger.fatal("Entering at TransLogServiceImpl.cleanUpErrorCorrVehCancel()" + e.Message);
                throw new Exception("TransLogServiceImpl:cleanUpErrorCorrVehCancel() " + e.Message, e);
            }
        }

        /// <summary>
        /// Deletes the original-value and working correction rows for one correction uid, choosing
        /// some tables by the correction's operation type.
        /// </summary>
        private void cleanUpInitialValuesForErrorCorrection(SessionContext irpSessionContext, int corUid)
        {
            logger.debug("Entering in TransLogServiceImpl.cleanUpInitialValuesForErrorCorrection()");
            int acctNbr = irpSessionContext.getAccountNumber();
            short flnbr = irpSessionContext.getFleetNumber();
            short flExpmm = irpSessionContext.getFleetExpMm();
            short flExpcc = irpSessionContext.getFleetExpCcYy();
            short supNbr = irpSessionContext.getSupplementNbr();
            try
            {
                // The correction header is read first because its operation type decides the
                // conditional deletes; this method does not delete the header.
                var supp = _correctionDao.get(acctNbr, flnbr, flExpcc, flExpmm, corUid);

                // Original-value tables are cleared for every operation type; some are keyed only
                // by correction uid, others also by account, fleet and expiry.
                _correctionOriginalVehicleSupplementDao.deleteInitialValues(corUid);
                _correctionOriginalSupplementDao.deleteInitialValues(corUid);
                _correctionOriginalVehicleFeeDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _mcsIrCorOriVehSpecialFeesDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionOriginalBaseVehFeesDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionBaseVehFeesDao.deleteInitialCorBaseVehFees(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionOriginalMileageDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionOriginalWeightDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionOriginalWeightGroupDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionVehicleFeeDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionVehicleFeeDao.deleteInitialSpecialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionSupplementFeeDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);

                // Working mileage rows are kept for a Mileage correction and deleted for every
                // other type.
                if (!StringUtil.equalsIgnoreCase(supp.getOperationType(), Constants.ErrorCorrectionModule.Mileage))
                {
                    _correctionMileageDao.deleteInitialValues(corUid);
                }

                // Mileage or Fleet corrections on a non-intrastate fleet also drop the
                // vehicle-supplement, supplement, vehicle and registrant correction rows.
                if (StringUtil.equalsIgnoreCaseOr(supp.getOperationType(), Constants.ErrorCorrectionModule.Mileage, Constants.ErrorCorrectionModule.Fleet)
                        && !irpSessionContext.IsIntrastateFleet)
                {
                    _correctionVehicleSupplementDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                    _correctionSupplementDao.deleteInitialValues(corUid);
                    _correctionVehicleDao.deleteInitialValues(corUid);
                    _correctionRegistrantDao.deleteInitialValues(corUid);
                }
                // Weight corrections drop the correction supplement rows.
                if (StringUtil.equalsIgnoreCase(supp.getOperationType(), Constants.ErrorCorrectionModule.Weight))
                {
                    _correctionSupplementDao.deleteInitialValues(corUid);
                }
                // Weight, weight-group and fleet correction rows are cleared for every operation
                // type.
                _correctionWeightDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionWeightGroupDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionFleetDao.deleteInitialValues(corUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.cleanUpInitialValuesForErrorCorrection()" + e.Message);
                throw new Exception("Exception in TransLogServiceImpl:cleanUpInitialValuesForErrorCorrection() " + e.Message, e);
            }
            logger.debug("Exiting from TransLogServiceImpl.cleanUpInitialValuesForErrorCorrection()");
        }
        
        /// <summary>
        /// Undoes the fee and credit effects of a payment on the session's supplement. Returns a
        /// new AppErrors that nothing in this method adds to; failures surface as wrapped
        /// exceptions instead.
        /// </summary>
        private AppErrors cleanUpAfterPayment(SessionContext irpSessionContext)
        {
            AppErrors errors = new AppErrors();
            int acctNbr = irpSessionContext.getAccountNumber();
            short flnbr = irpSessionContext.getFleetNumber();
            short flExpmm = irpSessionContext.getFleetExpMm();
            short flExpcc = irpSessionContext.getFleetExpCcYy();
            short supNbr = irpSessionContext.getSupplementNbr();
            SupplementDao supplementDao = _supplementDao;

            try
            {
                // Nothing changes when the session keys find no supplement.
                var supp = supplementDao.getSupplement(irpSessionContext.getAccountNumber(),
                        irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                        irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                if (supp != null)
                {
                    // in case of internet trasaction, it was failing due to some reason to
                    // error was not populated, even though errors are there... so added extra
                    // checks to validate the supp type of the record in this backout...

                    if (StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[]{"EOD"
                                , "EOU" }))
                    {
                        // EOD and EOU supplements lose STF and STFPL vehicle-supplement fees,
                        // vehicle fees, supplement fees, base vehicle fees and special fees.
                        _vehicleFeeDao.deleteAllVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr, new string[]{"STF", "STFPL"});
                        _vehicleFeeDao.deleteAllVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                        _suppFeeDao.deleteAllSupplementFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                        _vehicleFeeDao.deleteBaseVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                        _vehicleFeeDao.deleteAllVehicleSpecialFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                    }

                    // AUD supplements lose exactly the same set of fee rows.
                    if (StringUtil.equalsIgnoreCaseOr(supp.SuppTypeInd, new string[]{"AUD" }))
                    {
                        _vehicleFeeDao.deleteAllVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr, new string[]{"STF", "STFPL"});
                        _vehicleFeeDao.deleteAllVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                        _suppFeeDao.deleteAllSupplementFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                        _vehicleFeeDao.deleteBaseVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                        _vehicleFeeDao.deleteAllVehicleSpecialFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                    }
                    List<McsIrVehCreditDto> vehicleCreditDtos = new List<McsIrVehCreditDto>();
                    // A fleet transfer (XFF) frees the credits of the fleet the vehicles came
                    // from: the first vehicle-supplement row supplies the from-fleet number,
                    // expiry year and supplement; with no vehicle rows the credit list stays
                    // empty.
                    if (supp.SuppTypeInd.Equals("XFF"))
                    {
                        var vehicleSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(supp.AccountNbr, supp.FltNbr, supp.FltExpCcYy, supp.FltExpMm, supp.SuppNbr).ToList();
                        
                        if (vehicleSuppDtos.Count > 0) vehicleCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment
                                    (acctNbr, (int)vehicleSuppDtos[0].TfrFrmFleetNbr, (int)vehicleSuppDtos[0].TfrFrmFleetCcYy
                                        , Constants.paymentStatusInd.AVIALABLE, (int)vehicleSuppDtos[0].TfrFrmSupNbr);
                        
                    }
                    else vehicleCreditDtos = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForcancelpayment
                                    (acctNbr, (int)flnbr, (int)flExpcc
                                            , Constants.paymentStatusInd.AVIALABLE, (int)supNbr);


                    // Otherwise credits of the session's own fleet, year and supplement are used.
                    // Each available credit found is set back to PENDING and stamped with the
                    // session user, time and workstation.
                    if (vehicleCreditDtos.Count > 0)
                    {
                        foreach (McsIrVehCreditDto vehicleCreditDto in vehicleCreditDtos)
                        {
                            vehicleCreditDto.CrdtStatusInd = Constants.paymentStatusInd.PENDING;
                            vehicleCreditDto.LastUpdTs = DateTime.Now;
                            vehicleCreditDto.LastUpdUserid = irpSessionContext.getUserId();
                            vehicleCreditDto.WorkStationId = irpSessionContext.WorkstationId;
                            _iMcsIrVehCreditCommandService.updateMcsIrVehCreditDto(vehicleCreditDto);
                        }
                    }


                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering at TransLogServiceImpl.cleanUpAfterPayment()" + e.Message);
                throw new Exception("TransLogServiceImpl:cleanUpAfterPayment() " + e.Message, e);
            }
            return errors;
        }
        /// <summary>
        /// Cancels the payment behind one invoice for a web-service caller, in three separate
        /// transactions: flag the invoice "E", run backOut, then move "E" to "I" only if no error
        /// was collected. Because each step commits on its own, the invoice stays at "E" when the
        /// back-out fails or throws.
        /// </summary>
        public AppErrors cancelPaymentFromWebService(int phxSessionNbr, int phxSrvcTransId, string userId, string workstationId, int invoiceNbr, string userLanguagePref,
        string ipaddress, string mainframeuserid, string officeId
		, bool isNotCartCleanup)
		{
			AppErrors errors = new AppErrors();
			List<EntPayCollectionDto> entPayCollectionDtos = new List<EntPayCollectionDto>();
			logger.debug("Entering TransLogServiceImpl.cancelPaymentFromWebService()");

			// A fresh context carrying the caller's user, workstation, language, IP address,
			// office and mainframe user; backOut reads these for its activity and escrow rows.
			SessionContext cancelPaymentContext = new SessionContext();
			try
			{
				cancelPaymentContext.setUserId(userId);
				cancelPaymentContext.setWorkstationId(workstationId);
				cancelPaymentContext.UserLanguagePref = (userLanguagePref);
				cancelPaymentContext.setipAddress(ipaddress);
				cancelPaymentContext.setOfficeId(officeId);
				cancelPaymentContext.MainFrameUserId = mainframeuserid;

                if (Constants.AppUtil.extractErrors(errors) == null)
				{
					TransactionOptions transactionOptions = new TransactionOptions();
					transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
					// The same options object serves all three scopes.
					transactionOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
					
					try
					{
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
						{
							var entInvoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNbr, "");
							
							// An invoice that is not found, or already at "E" or "I", is left as
							// it is.
							if (entInvoiceDto != null && entInvoiceDto.getInvoiceStatus() != "E" && entInvoiceDto.getInvoiceStatus() != "I")
							{
								entInvoiceDto.setInvoiceStatus("E");
								_entInvoiceDao.updateEntInv(entInvoiceDto);
							}
							// Committed on its own, before the back-out starts.
							scope.Complete();
						}
					}
					catch (Exception ex)
					{
						logger.fatal("Exception in IrpTransLogQueryService.cancelPaymentFromWebService(): First inner Try Block:" + ex);
						throw new Exception("Exception in IrpTransLogQueryService.cancelPaymentFromWebService(): First inner Try Block:" + ex.Message, ex);
					}

					try
					{
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
						{
							AppErrors mainFrameERrors = new AppErrors();
							// The invoice is matched first to a supplement, then to a permit; the
							// first match decides the path.
							var supp = _supplementDao.getSupplement(invoiceNbr);
							var permit = _iPermitSuppQueryService.getPermitDto(invoiceNbr);
							List<McsPaymentPlanDto> mcsPaymentPlanDtos = new List<McsPaymentPlanDto>();
							mcsPaymentPlanDtos = _mcsPaymentPlanDao.getMcsPaymentPlanDto(invoiceNbr);
							if (supp != null)
							{
								cancelPaymentContext.setAccountNumber(supp.getAccountNbr());
								cancelPaymentContext.setFleetNumber(supp.getFltNbr());
								cancelPaymentContext.setFleetExpCcYy(supp.getFltExpCcYy());
								cancelPaymentContext.setFleetExpMm(supp.getFltExpMm());
								cancelPaymentContext.setSupplementNbr(supp.getSuppNbr());
								// The supplement's session and the old service transaction id
								// recorded for it set up the context for backOut.
								var sessionID = supp.getSessionNbr();
								var phxId = _serviceTransDao.getOldServiceTransId(sessionID);
								cancelPaymentContext.setSessionNbr(sessionID);
								cancelPaymentContext.setTransectionId(phxId);
								cancelPaymentContext.MainFrameUserId = mainframeuserid;
								

								var methods = new Hashtable();
								bool isNotcartClenup = isNotCartCleanup;
								// Back-out with transaction id 0 and the payment program;
								// isNotCartCleanup becomes TranscationBackout, so false skips the
								// status check, irpBackOutEdit and the fleet CAN_PAY row. The
								// nested scope joins this one.
								mainFrameERrors.addAppErrors(backOut(0, TransLog.MICRO_PAYMENT_PROCESS,
										cancelPaymentContext, "", Constants.UtilSettings.BaseJuris, methods, isNotcartClenup));
								// Entries are copied to the result when either extractErrors or
								// extractString returns a value.
								if (Constants.AppUtil.extractErrors(mainFrameERrors) != null
										|| Constants.AppUtil.extractString(mainFrameERrors) != null)
								{
									errors.addAppErrors(mainFrameERrors);
								}
							}
							else if (permit != null)
							{
								cancelPaymentContext.setAccountNumber(permit.getCan());
								cancelPaymentContext.setFleetNumber(Convert.ToInt16(permit.getFleetNbr()));
								cancelPaymentContext.setFleetExpCcYy(Convert.ToInt16(permit.getFleetExpCcyy()));
								// Set because backOut looks up the permit by the session's invoice
								// number.
								cancelPaymentContext.setInvoicenumber(permit.getInvoiceNbr());
								cancelPaymentContext.setSupplementNbr(Convert.ToInt16(permit.getSupNo()));
								var sessionID = permit.getSessionNbr();
								var phxId = _serviceTransDao.getOldServiceTransId(sessionID);
								cancelPaymentContext.setSessionNbr(sessionID);
								cancelPaymentContext.setTransectionId(phxId);
								cancelPaymentContext.MainFrameUserId = mainframeuserid;
								
								var methods = new Hashtable();
								// Permit payments always use the full back-out with
								// TranscationBackout true.
								mainFrameERrors.addAppErrors(backOut(0, TransLog.MICRO_PAYMENT_PROCESS,
										cancelPaymentContext, "", Constants.UtilSettings.BaseJuris, methods));
								if (Constants.AppUtil.extractErrors(mainFrameERrors) != null)
								{
									// The result gets one entry: the extracted message followed by
									// App Type IRP and the permit's account, fleet number, fleet
									// expiry year and supplement number in parentheses.
									errors.addAppError(Constants.AppUtil.extractString(mainFrameERrors)
											+ "(App Type:" + "IRP" + ",Account No:"
											+ permit.getCan().ToString() + ",Fleet No:"
											+ permit.getFleetNbr().ToString() + ",Fleet Exp Year:" + permit.getFleetExpCcyy().ToString()
											+ ",Supp No:" + permit.getSupNo().ToString() + ")");
								}
							}
							else
							{
								// With neither a supplement nor a permit, the caller's session and
								// service transaction numbers are used, and backOut takes its full
								// supplement-cancel path with an empty program group.
								var methods = new Hashtable();
								var entInvoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNbr, "");
								cancelPaymentContext.setSessionNbr(phxSessionNbr);
								cancelPaymentContext.setTransectionId(phxSrvcTransId);
	 
								// A program transaction containing PRE-PAID (any case) sets CANCEL
								// PRE PAID, which backOut reads to skip the SUPPLEMENT CANCEL row.
								if (entInvoiceDto != null && StringUtil.containsIgnoreCase(entInvoiceDto.getProgramTxn(), "PRE-PAID"))
								{
									cancelPaymentContext.CurrentAction   = "CANCEL PRE PAID";
								} 

								// Entries from this path stay out of the returned collection, so
								// the final step does not see them.
								mainFrameERrors.addAppErrors(backOut(phxSrvcTransId, "", cancelPaymentContext, "", Constants.UtilSettings.BaseJuris, methods));
							}
							// Commits when the back-out reported no errors.
							if (Constants.AppUtil.extractErrors(mainFrameERrors) == null)
							{
								scope.Complete();
							}
						}
					}
					catch (Exception ex)
					{
						logger.fatal("Exception in EntPaymentServiceImpl.cancelPaymentFromWebService(): Second inner Try Block:" + ex);
						throw new Exception("Exception in EntPaymentServiceImpl.cancelPaymentFromWebService(): Second inner Try Block:" + ex.Message, ex);
					}

					try
					{
						using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
						{
							// Re-read after the back-out; "E" moves to "I" only when no error was
							// collected, and any other status is left unchanged.
							var entInvoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNbr, "");
							if (entInvoiceDto != null)
							{
								if (Constants.AppUtil.extractErrors(errors) == null)
								{
									if (entInvoiceDto.getInvoiceStatus() == "E")
									{
										entInvoiceDto.setInvoiceStatus("I");
										_entInvoiceDao.updateEntInv(entInvoiceDto);
									}
								}
							}
							// Committed on its own, whether or not the status changed.
							scope.Complete();
						}
					}
					catch (Exception ex)
					{
						logger.fatal("Exception in EntPaymentServiceImpl.cancelPaymentFromWebService(): Third inner Try Block:" + ex);
						throw new Exception("Exception in EntPaymentServiceImpl.cancelPaymentFromWebService(): Third inner Try Block:" + ex.Message, ex);
					}
				}
                
			}
			catch (Exception e)
			{
				// Failures from the inner blocks arrive here already wrapped once and are wrapped
				// again.
				logger.fatal("Exception in TransLogServiceImpl.cancelPaymentFromWebService():" + e.Message, e);
				throw new Exception("Exception in TransLogServiceImpl.cancelPaymentFromWebService():" + e.Message, e);
			}
			finally
			{
			}
			logger.debug("Exiting TransLogServiceImpl.cancelPaymentFromWebService()");
			return errors;
		}

        /// <summary>
        /// Removes billing produced during an error correction. Vehicle-fee original rows go by
        /// correction uid, while correction supplement fees, vehicle fees and special fees are
        /// keyed by the session's supplement number.
        /// </summary>
        private void cleanUpAfterBillingForErrorCorrection(SessionContext irpSessionContext, int corUid)
        {
            logger.debug("Entering in TransLogServiceImpl.cleanUpAfterBillingForErrorCorrection()");
            int acctNbr = irpSessionContext.getAccountNumber();
            short flnbr = irpSessionContext.getFleetNumber();
            short flExpmm = irpSessionContext.getFleetExpMm();
            short flExpcc = irpSessionContext.getFleetExpCcYy();
            short supNbr = irpSessionContext.getSupplementNbr();
            IrpTransLog irpTransLog = _irpTransLog;
            try
            {
                _correctionVehicleFeeDao.deleteInitialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionVehicleFeeDao.deleteInitialSpecialValues(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                _correctionSupplementFeeDao.deleteAllSupplementFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                
                // The supplement-vehicle fee codes removed depend on the base: ON removes 01H,
                // 08H, HST and RST for any function; other bases remove STF, STFPL, INSP, LINS and
                // RINS for EOD, only STF and STFPL for EOU, and none for other functions.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                {
                    _correctionVehicleFeeDao.deleteAllVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, corUid, new string[]{"01H", "08H", "HST", "RST"});
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "EOD" }))
                    {
                        _correctionVehicleFeeDao.deleteAllVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, corUid, new string[]{"STF", "STFPL", "INSP", "LINS"
                                                , "RINS"});
                    }
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[]{"EOU" }))
                    {
                        _correctionVehicleFeeDao.deleteAllVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, corUid, new string[]{"STF", "STFPL"});
                    }
                }
                _correctionVehicleFeeDao.deleteAllVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                _mcsIrCorVehSpecialFeesDao.deleteAllVehicleSpecialFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
                _correctionBaseVehFeesDao.deleteInitialCorBaseVehFees(acctNbr, flnbr, flExpcc, flExpmm, corUid);
                // Correction vehicle rows of the original supplement: county credit amounts are
                // zeroed unless the function is EOU, and only rows with a non-zero amount are
                // updated.
                var corVehSups = _correctionVehicleSupplementDao.fetchCorrVehDetails(acctNbr,flnbr,flExpcc,flExpmm, irpSessionContext.getOldSupplementNbr(), corUid);
                
                if (corVehSups != null)
                {
                    foreach (CorrectionVehicleSupplementDto corVehSup in corVehSups)
                    {
                        if ((corVehSup.CountyCreditConsumedAmt != 0 || corVehSup.CntyStateCreditConAmt != 0)
                                && !StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction,
                                "EOU"))
                        {
                            corVehSup.CountyCreditConsumedAmt = 0;
                            corVehSup.CntyStateCreditConAmt = 0;
                            _correctionVehicleSupplementDao.update(corVehSup);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in TransLogServiceImpl.cleanUpAfterBillingForErrorCorrection()" + e.Message);
                throw new Exception("Exception in TransLogServiceImpl:cleanUpAfterBillingForErrorCorrection() " + e.Message, e);
            }
            logger.debug("Exiting from TransLogServiceImpl.cleanUpAfterBillingForErrorCorrection()");
        }

        /// <summary>
        /// Undoes billing on the live supplement: reverses the payment log entry for transId,
        /// deletes supplement fees, the 01H/08H/HST/RST vehicle-supplement fees, and the vehicle,
        /// special and base fees, then zeroes the vehicle credit amounts.
        /// </summary>
        private void cleanUpAfterBilling(SessionContext irpSessionContext, int transId)
		{
			var acctNbr = irpSessionContext.getAccountNumber();
            var flnbr = irpSessionContext.getFleetNumber();
            var flExpmm = irpSessionContext.getFleetExpMm();
            var flExpcc = irpSessionContext.getFleetExpCcYy();
            var supNbr = irpSessionContext.getSupplementNbr();
			var irpTransLog = _irpTransLog;
			var supplementFeeDao = _suppFeeDao;
			var vehicleFeeDao = _vehicleFeeDao;
			var vehicleSuppDao = _vehicleSupplementDao;
			try
			{
				irpTransLog.transLogBackOut(irpSessionContext.getSessionNbr(), transId,  TransLog.MICRO_PAYMENT_PROCESS,irpSessionContext, null);
				supplementFeeDao.deleteAllSupplementFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
				vehicleFeeDao.deleteAllVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr, new string[] { "01H", "08H", "HST", "RST" });
				vehicleFeeDao.deleteAllVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
				vehicleFeeDao.deleteAllVehicleSpecialFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
				vehicleFeeDao.deleteBaseVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
				
				// Every vehicle row of the supplement is checked, not only the vehicles whose fees
				// were billed.
				var vehicles = vehicleSuppDao.fetchVehicleSuppDetails(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
				if (vehicles != null)
				{
					foreach (var vehicle in vehicles)
					{
						var isupdate = false;
						
						// A row is written back only when at least one of the three credit amounts
						// is non-zero. Example: county 0, state 0 and permit credit 40 set all
						// three to 0 and update the row.
						if ((vehicle.CountyCreditConsumedAmt != 0 || vehicle.CntyStateCreditConAmt != 0)||(vehicle.ActualCreditPermitAmount!=0)) 
						{
							vehicle.CountyCreditConsumedAmt = 0;
							vehicle.CntyStateCreditConAmt = 0;
							vehicle.ActualCreditPermitAmount = 0;
							isupdate = true;
						}
						if (isupdate)
						{
							vehicleSuppDao.updateVehSupp(vehicle);
						}
					}
				}
			}
			catch (Exception e)
			{
				logger.fatal("Entering at TransLogServiceImpl.cleanUpAfterBilling()" + e.Message);
				throw new Exception("TransLogServiceImpl:cleanUpAfterBilling() " + e.Message, e);
			}
		}

		/// <summary>
		/// Removes one vehicle's billing from the session's supplement.
		/// </summary>
		private void cleanUpAfterVehicleCancel(SessionContext irpSessionContext, int vehId, int transId)
		{
			var acctNbr = irpSessionContext.getAccountNumber();
			var flnbr = irpSessionContext.getFleetNumber();
			var flExpmm = irpSessionContext.getFleetExpMm();
			var flExpcc = irpSessionContext.getFleetExpCcYy();
			var supNbr = irpSessionContext.getSupplementNbr();
			var irpTransLog = _irpTransLog;
			var vehicleFeeDao = _vehicleFeeDao;
			var supplementDao = _supplementDao;
			var supplementFeeDao = _suppFeeDao;
			try
			{
				var supplement = supplementDao.getSupplement(Convert.ToInt32(irpSessionContext.getAccountNumber()),
						irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
						irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

				// Only supplements in state I, F or O are touched; a supplement in any other state
				// keeps its fees.
				if (supplement != null && StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), new string[] { "I", "F", "O" }))
				{
					// All supplement-level fees are deleted, but vehicle fees and
					// vehicle-supplement fees only for vehId.
					supplementFeeDao.deleteAllSupplementFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr);
					vehicleFeeDao.deleteVehicleFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr, vehId);
					vehicleFeeDao.deleteVehicleSuppFee(acctNbr, flnbr, flExpcc, flExpmm, supNbr, vehId);

					if (StringUtil.equalsIgnoreCase(supplement.getSuppStateInd(), "I"))
					{
						supplement.setSuppStateInd("O");
						supplementDao.updateSupplementFor(supplement);
					}

				}
			}
			catch (Exception e)
			{
				logger.fatal("Entering at TransLogServiceImpl.cleanUpAfterVehicleCancel()" + e.Message);
				throw new Exception("TransLogServiceImpl:cleanUpAfterVehicleCancel() " + e.Message, e);
			}
		}

		/// <summary>
		/// Public pass-through to the log helper with no errors collection; failures are logged and
		/// rethrown wrapped.
		/// </summary>
		public void transLogBackOut(long sessionNbr, long serviceTransID, string programGroupInd, SessionContext irpContext)
		{
			logger.debug("Entering IrpTransLogQueryService.transLogBackOut()");
			var irpTransLog = _irpTransLog;
			try
			{
				irpTransLog.transLogBackOut(sessionNbr, serviceTransID, programGroupInd, irpContext, null);
			}
			catch (Exception e)
			{
				logger.fatal("Exception in IrpTransLogQueryService.transLogBackOut():" + e);
				throw new Exception("Exception in IrpTransLogQueryService.transLogBackOut():" + e.Message, e);
			}
			logger.debug("Exiting IrpTransLogQueryService.transLogBackOut()");
		}

		/// <summary>
		/// Builds an available account-credit escrow row with reason PAYMENT_CANCEL. CrAmtCur
		/// starts at TransAmount and CrAmtPrev at 0 until the caller carries an old balance
		/// forward; the session number comes from the context, so callers set it first. AppType and
		/// EscrowPayType are left for the caller.
		/// </summary>
		private MvCustCrEscrowDto convertToMvCustCrEscrowDto(int fintransid, decimal TransAmount, SessionContext context, int invoiceNbr)
		{
			MvCustCrEscrowDto dto = new MvCustCrEscrowDto();
			dto.Can = context.getAccountNumber();
			dto.FinTransId = fintransid;
			dto.SessionNbr = context.getSessionNbr();
			// All timestamps use local DateTime.Now.
			dto.CrDt = DateTime.Now;
			dto.TransDt = DateTime.Now;
			dto.CrAmtCur = TransAmount;
			dto.CrAmtPrev = 0;
			dto.RefundInd = Constants.changeAmtStatus.ACCOUNT_CREDIT;
			dto.WorkstationId = context.WorkstationId;
			dto.CreateTs = DateTime.Now;
			dto.CreateUserid = context.UserId;
			dto.LastUpdTs = DateTime.Now;
			dto.LastUpdUserid = context.UserId;
			dto.EscrowStatInd = Constants.paymentStatusInd.AVIALABLE;
			dto.PayRefId = 0;
			dto.PrePayInd = "N";
			dto.OfficeId = context.OfficeId;
			dto.EscrowReason = Constants.EscrowReasonCodes.PAYMENT_CANCEL;
			dto.InvoiceId = invoiceNbr;
			return dto;
		}
	  
        /// <summary>
        /// Passes the Deleted status with the session keys in the order account, status, expiry
        /// year, expiry month, fleet number, supplement; the fleet number comes after the expiry
        /// fields here.
        /// </summary>
        public void cleanUpForCredit(SessionContext SessionContext)
        {
            _iMcsIrVehCreditCommandService.deleteMcsIrVehCreditDtos(SessionContext.AccountNumber, Constants.paymentStatusInd.Deleted, SessionContext.FleetExpCcYy, SessionContext.FleetExpMm, SessionContext.FleetNumber, SessionContext.SupplementNbr);
        }

        /// <summary>
        /// Removes each web-process document of a supplement: first the stored file when its path
        /// is set and the file exists, then the document row by its full key.
        /// </summary>
        public void cleanUpMcsIrWebProcessDoc(SupplementDto supplementDto)
        {
            List<McsIrWebProcessDocDto> mcsIrWebProcessDocDtos = _iMcsIrWebProcessDocQueryService.getMcsIrWebProcessDocDtos(supplementDto.AccountNbr, supplementDto.FltExpCcYy, supplementDto.FltNbr, supplementDto.SuppNbr, -1, string.Empty, supplementDto.FltExpMm, string.Empty, false);

            foreach (McsIrWebProcessDocDto irWebDocDto in mcsIrWebProcessDocDtos)
            {
                if (!StringUtil.isBlank(irWebDocDto.Path))
                {
                    FileInfo irWebFile = new FileInfo(irWebDocDto.Path);
                    if (irWebFile.Exists)
                    {
                        // Files that do not exist are skipped; the row is deleted either way.
                        irWebFile.Delete();
                    }
                }
                _iMcsIrWebProcessDocCommandService.deleteMcsIrWebProcessDocDto(irWebDocDto.AccountNbr, irWebDocDto.DocType,
                                                    irWebDocDto.FlExpCcyy, irWebDocDto.FlExpMm, irWebDocDto.FlNbr, irWebDocDto.SupNbr, irWebDocDto.Uid1, irWebDocDto.VinId);
            }
        }

        /// <summary>
        /// Deletes every IRP comment returned for the account, fleet number and expiry year; -1 and
        /// empty strings are passed for the other filters.
        /// </summary>
        public void cleanUpForNewFleet(SessionContext SessionContext)
        {
            List<CommentDtoVO> commentDtos = _iCommentQueryService.getCommentDtosForIRP(-1, SessionContext.AccountNumber, (int)SessionContext.getFleetNumber(), (int)SessionContext.getFleetExpCcYy(), -1, -1, -1, "", "", -1);
            foreach (CommentDtoVO commentDto in commentDtos)
            {
                int commentNbr = commentDto.CommentNbr;
                _iCommentCommandService.deleteCommentForIrp(commentNbr);
            }
        }
        /// <summary>
        /// Removes renewal notifications for the session's supplement.
        /// </summary>
        public void cleanUpForRenewFleet(SessionContext SessionContext)
        {
            var irwcNotificationDao = _mcsIrRwcNotificationDao;
            var irwcNotificationChildDao = _mcsIrRwcNotificationChildDao;
            int[] uids = irwcNotificationDao.getMcsIrRwcNotificationUid(SessionContext.AccountNumber, SessionContext.FleetNumber, SessionContext.FleetExpCcYy, SessionContext.FleetExpMm, SessionContext.SupplementNbr, null);
            foreach (int uid in uids)
            {
                // Child rows are deleted for each notification uid before the parent rows are
                // deleted by supplement key.
                irwcNotificationChildDao.deleteMcsIrRwcNotificationChildDtoByUid(uid);
            }

            irwcNotificationDao.deleteMcsIrRwcNotificationDtoBySupplement(SessionContext.AccountNumber, SessionContext.FleetNumber, SessionContext.FleetExpCcYy, SessionContext.FleetExpMm, SessionContext.SupplementNbr, null);
        }
        /// <summary>
        /// Deletes every comment returned for the account with the "ACT" filter; -1 and empty
        /// strings fill the other filters.
        /// </summary>
        public void cleanUpForNewAccount(SessionContext SessionContext)
        {
            List<CommentDtoVO> commentDtos = _iCommentQueryService.getCommentDtosForIRP(-1, SessionContext.AccountNumber, -1, -1, -1, -1, -1, "ACT", "", -1);
            foreach (CommentDtoVO commentDto in commentDtos)
            {
                int commentNbr = commentDto.CommentNbr;
                _iCommentCommandService.deleteCommentForIrp(commentNbr);
            }
        }

        /// <summary>
        /// One logger shared by all instances of the class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IrpTransLogCommandService));
    }
}
