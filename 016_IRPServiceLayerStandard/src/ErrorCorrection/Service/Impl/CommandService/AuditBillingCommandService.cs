/*
 * Generates and recalculates the invoice for an audit or error-correction supplement, with
 * database writes grouped in TransactionScope blocks. generateAuditBilling takes a new invoice
 * number, may set up a four-installment quarterly plan, marks the supplement invoiced, adds the
 * client audit percentage to corrected vehicle fees, and upserts correction fee rows, including
 * penalty fees and denial fees from an external service. It then passes two running totals to
 * CalculateAmountUSDAndUpdateInvoiceTable, which adds vehicle, penalty and adjustment amounts,
 * deducts credits and saves the invoice. reCalculateAuditBilling deletes the correction fees in
 * one scope and rebuilds them in a second, updating the existing invoice. Most row changes are
 * trans-logged as before and after images.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    /// <summary>
    /// Every DAO and service is constructor-injected and held in a readonly field, and the only
    /// static member is the shared logger, so one instance carries no per-request state beyond what
    /// the session context and DTOs passed to each call hold.
    /// </summary>
    public class AuditBillingCommandService : IAuditBillingCommandService
    {
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly CorrectionSupplementFeeDao _correctionSupplementFeeDao;
        private readonly FleetDao _fleetDao;
        private readonly SupplementDao _supplementDao;
        private readonly CorrectionSupplementDao _correctionSupplementDao;
        private readonly CorrectionDao _correctionDao;
        private readonly CodeTableDao _codeTableDao;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao;
        private readonly CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao = null;
        private readonly FleetVehicleDao _fleetVehicleDao;
        private readonly ExchRateDao _exchRateDao;
        private readonly TempFormDataDao _tempFormDataDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao;
        /// <summary>
        /// Audit fee adjustments are read per supplement, added to the invoice totals and stamped
        /// with the invoice number and date.
        /// </summary>
        private readonly McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao;
        /// <summary>
        /// Receives the client audit percentage record once the invoice date is known.
        /// </summary>
        private readonly McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao;
        private readonly CorrectionMileageDao _correctionMileageDao;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao;
        /// <summary>
        /// Writes the before and after images of changed rows under the session's transaction id;
        /// the table logging in this class goes through this instance, including inside
        /// CalculateAmountUSDAndUpdateInvoiceTable.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao;
        private readonly CorrectionOriginalBaseVehFeesDao _correctionOriginalBaseVehFeesDao;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao;
        /// <summary>
        /// Used here for the mid-correction tier calculation and for GVW credit consumption while
        /// the invoice is totalled.
        /// </summary>
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IAuditBillingQueryService _iAuditBillingQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        /// <summary>
        /// Target of the four quarterly installment rows written by generateAuditBilling.
        /// </summary>
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        /// <summary>
        /// Only used to call the external denial-information operation in getDenialSuppFeeDto.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        /// <summary>
        /// Stores each injected collaborator in its field and does no other work, so the order of
        /// assignments has no effect.
        /// </summary>
        public AuditBillingCommandService(FleetDao fleetDao,
            ExchRateDao exchRateDao,
            FleetVehicleDao fleetVehicleDao,
            McsIrClientAuditPercentDao mcsIrClientAuditPercentDao,
            SupplementDao supplementDao,
            TempFormDataDao tempFormDataDao,
            VehicleSupplementDao vehicleSupplementDao,
            CorrectionBaseVehFeesDao correctionBaseVehFeesDao,
            CorrectionDao correctionDao,
            CorrectionMileageDao correctionMileageDao,
            CorrectionOriginalBaseVehFeesDao correctionOriginalBaseVehFeesDao,
            CorrectionOriginalMileageDao correctionOriginalMileageDao,
            CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao,
            CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao,
            CorrectionSupplementDao correctionSupplementDao,
            CorrectionSupplementFeeDao correctionSupplementFeeDao,
            CorrectionVehicleFeeDao correctionVehicleFeeDao,
            CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao,
            CorrectionVehicleSupplementDao correctionVehicleSupplementDao,
            McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
            IBillingCommandService iBillingCommandService,
            IBillingQueryService iBillingQueryService,
            IrpTransLog irpTransLog,
            ISupplementQueryService iSupplementQueryService,
            IAuditBillingQueryService iAuditBillingQueryService,
            IFleetQueryService iFleetQueryService,
            IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService,
            IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService,
            TransLog transLog,
            ActivityLog activityLog,
            EntInvoiceDao entInvoiceDao,
            CodeTableDao codeTableDao,
            McsPaymentPlanDao mcsPaymentPlanDao,
            ICommentCommandService iCommentCommandService,
            ICodeTableQueryService iCodeTableQueryService,
            IUICConnectorQueryService iUICConnectorQueryService)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _transLog = transLog;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _activityLog = activityLog;
            _iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            _iAuditBillingQueryService = iAuditBillingQueryService;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;

            _iBillingCommandService = iBillingCommandService;
            _iBillingQueryService = iBillingQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetQueryService = iFleetQueryService;
            _supplementDao = supplementDao;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _correctionOriginalBaseVehFeesDao = correctionOriginalBaseVehFeesDao;
            _correctionSupplementFeeDao = correctionSupplementFeeDao;
            _fleetDao = fleetDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            _correctionSupplementDao = correctionSupplementDao;
            _entInvoiceDao = entInvoiceDao;
            _codeTableDao = codeTableDao;
            _tempFormDataDao = tempFormDataDao;
            _correctionDao = correctionDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            _correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
            _fleetVehicleDao = fleetVehicleDao;
            _exchRateDao = exchRateDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            _correctionMileageDao = correctionMileageDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
            _irpTransLog = irpTransLog;
            _iCommentCommandService = iCommentCommandService;
            _iUICConnectorQueryService = iUICConnectorQueryService;

        }

        /// <summary>
        /// One static logger shared by all instances; fatal entries carry the caught exception
        /// before it is wrapped and rethrown.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AuditBillingCommandService));

        /// <summary>
        /// Generates the invoice for an error-correction or audit supplement inside one
        /// ReadCommitted transaction. Most of the work runs only when a new invoice number is
        /// obtained; comments are saved either way. Returns rtnErrors, which collects messages from
        /// the mailing-fee and quarterly-payment steps; if it holds errors after the denial lookup,
        /// the method returns early and nothing written in the scope is committed. Any exception is
        /// logged and rethrown wrapped, and the transaction rolls back.
        /// </summary>
        public AppErrors generateAuditBilling(CorrectionSupplementFeeDto[] correctionSupplementFeeDtos,
            bool restartableMode,
            SessionContext irpSessionContext,
            SupplementDto suppDto,
            string refundInd,
            string simpleAudit,
            EntInvoiceDto entInvDto,
            List<CommentDtoVO> IMcommentList,
            List<CommentDtoVO> IcommentList,
            List<CommentDtoVO> IFcommentList,
            List<CommentDtoVO> chCommentList,
            decimal nsfUSDFess,
            OverrideSupfeeDto overrideSupfeeDto,
            int shippingFee,
            McsIrClientAuditPercentDto clientAuditPercentDto,
            bool auditApprovalF,
            decimal adjustMailinFee)
        {
            // Negative session and transaction numbers are reset to 0 before anything reads them,
            // so the trans-log rows written below never carry a negative transaction id.
            if (irpSessionContext.getSessionNbr() < 0)
            {
                irpSessionContext.setSessionNbr(0);
            }
            if (irpSessionContext.getTransectionId() < 0)
            {
                irpSessionContext.setTransectionId(0);
            }
            // -1 means no invoice number has been issued yet; getInvNo overwrites it below.
            int invoiceNo = -1;
            int acctNbr = irpSessionContext.getAccountNumber();
            short fltNbr = irpSessionContext.getFleetNumber();
            short fltExpCcyy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm();
            short supNbr = irpSessionContext.getSupplementNbr();
            short oldSupNbr = irpSessionContext.getOldSupplementNbr();
            // correctionUid selects the correction rows read and written below; oldSupNbr and
            // supNbr both come from the session and key different lookups (tiers and penalty fees
            // use oldSupNbr, supplement and audit adjustments use supNbr), so keep them distinct
            // when changing calls.
            int correctionUid = irpSessionContext.getCorUid();
            // Starts as the caller's quarterly-payment flag and is forced to "N" further down when
            // the plan cannot be set up; the final value is saved on the supplement.
            string qtrPayment = suppDto.QuatPaymF;
            string userId = irpSessionContext.getUserId();
            ActivityLog activityLogForBatchProcess = _activityLog;
            AppErrors rtnErrors = new AppErrors();
            IrpTransLog irptransLog = _irpTransLog;
            // ReadCommitted with a timeout taken from settings in minutes: TimeSpan(0, m, 0) is
            // hours, minutes, seconds, so a setting of 5 gives a five-minute limit after which the
            // transaction aborts.
            TransactionOptions transOptions = new TransactionOptions();
            transOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {

                // TransactionScopeOption.Required joins any ambient transaction or starts a new
                // one; the DAO and service calls below enlist in it and are committed only when
                // Complete is reached.
                using (var transScope = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {
                    //Calculate the tiers in the middle of error correction.
                    if ((Constants.IsDemo || 
                        (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] {
                            "ID",
                            "DC",
                            "CT",
                            "AB",
                            "BC"})))
                        && (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "AUD") ||
                        (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOD") && 
                        StringUtil.equalsIgnoreCase(irpSessionContext.OperationLevel, 
                        Constants.ErrorCorrectionModule.Mileage))))
                    {
                        // Runs first inside the scope, so the tier results it stores share the
                        // transaction with the invoice written later and roll back with it.
                        _iBillingCommandService.calculateAndStoreTierForErrorCorrection(acctNbr, fltNbr,
                            fltExpCcyy, fltExpMm, oldSupNbr,correctionUid);
                    }

                    // Running totals handed by ref to CalculateAmountUSDAndUpdateInvoiceTable:
                    // amtUsd is passed as that method's amt parameter, which fills the CAD invoice
                    // fields, and amtCad fills its USD fields. So in a Canadian jurisdiction,
                    // Canadian-country audit adjustments and supplement fees are added to amtUsd,
                    // and otherwise amounts go to amtCad.
                    decimal amtUsd = 0.0M;
                    decimal amtCad = 0.0M;

                    // getInvNo returns -1 when no number is issued; then the whole invoice block
                    // is skipped, but the comment lists are still saved and the scope still
                    // completes.
                    invoiceNo = _entInvoiceDao.getInvNo();
                    if (invoiceNo != -1)
                    {

                        // The number is placed on entInvDto now; the invoice row itself is only
                        // inserted at the end by CalculateAmountUSDAndUpdateInvoiceTable, and the
                        // supplement and audit adjustments below are stamped with the same number.
                        entInvDto.setInvoiceNo(invoiceNo);

                        //And update all necessary data and log the updates.
                        SupplementDto suppInfoDto = _supplementDao.getSupplement(
                            acctNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr);
                        // Loaded before any change below, so it holds the base vehicle fees as
                        // stored when the method started; the quarterly calculation and the
                        // base-fee update further down both work from this list, and the update
                        // modifies these same objects.
                        List<CorrectionBaseVehFeesDto> OldCorBaseVehFeeDto = _correctionBaseVehFeesDao.getCorBaseVehFee(suppDto.AccountNbr,
                            suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.UId, -1); //Old base fees.

                        //IRP500 - 07/18/2012 - Added for mailing fee process
                        if (StringUtil.equalsIgnoreCase(suppDto.MailF, Constants.MailingMethods.Mail_In))
                        {
                            bool walkIn = (StringUtil.equalsIgnoreCase(suppDto.MailF, Constants.MailingMethods.Walk_In) ? true : false);
                            // Runs only for mail-in supplements; the helper is handed entInvDto
                            // and rtnErrors, so whatever it records there is carried into the
                            // invoice being built and the result returned to the caller.
                            _iAuditBillingQueryService.calculateMailingFeeForAuditErrorCorr(irpSessionContext, suppDto,
                                entInvDto, walkIn, adjustMailinFee, false,irpSessionContext.WorkstationId, rtnErrors, false);

                        }

                        //IRP500
                        if (suppDto.QuatPaymF.Trim() == "Y")
                        {
                            //Fetch all Vehicles from MCS_IR_VEH_TMP
                            CorrectionVehicleSupplementDto[] suppVehDtos =
                            _correctionVehicleSupplementDao.fetchCorrVehDetails(
                                suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(),
                                        -1, correctionUid);

                            // Each of these is filled by reference in
                            // CalculateRegandCreditForQuaterPaymentForAudit; they start at zero,
                            // so when no correction vehicles are returned every amount stays zero.
                            decimal regAmt = 0.0M;
                            decimal credAmt = 0.0M;
                            decimal actualCredAmt3 = 0.0M;
                            decimal creditNumberPerAmt = 0.0M;
                            decimal regCountyConsumedAmt = 0.00M;
                            decimal regStateConsumedAmt = 0.00M;
                            decimal credCountyConsumedAmt = 0.00M;
                            decimal credStateConsumedAmt = 0.00M;
                            decimal creditNumberConAmt = 0.00M;
                            decimal extraAmt1 = 0.00M;
                            decimal extraAmt2 = 0.00M;
                            decimal extraAmt3 = 0.00M;
                            decimal InvoiceAdjAmt = 0.00M;
                            decimal suppDueM = 0.00M;

                            // Starts true, so when fetchCorrVehDetails returns null no plan rows
                            // are written but the installment-fee step further down still runs
                            // outside MO; it turns false only when the computed registration
                            // amount is zero or negative.
                            bool isInsertDataOnServicePlan = true;

                            // Nothing in this block runs without correction vehicles, but the
                            // jurisdiction check after it still does.
                            if (suppVehDtos != null)
                            {


                                //Fetch all permit credits from MCS_IR_VEH_PERMITCREDIT table.
                                List<CorrectionVehiclePermitCreditDto> permitCredits = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(),
                                    irpSessionContext.getOldSupplementNbr(), 0, suppDto.getUId());

                                // Fleet keys come from suppDto, not from the session, for both the
                                // fleet read and the calculation.
                                FleetDto fleet = _iFleetQueryService.getFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);

                                // Computes registration and credit amounts from the fleet, the
                                // supplement, the correction vehicles, the base fees read at the
                                // start and the permit credits; results come back only through the
                                // ref arguments.
                                _iAuditBillingQueryService.CalculateRegandCreditForQuaterPaymentForAudit(fleet,
                                        suppDto, suppVehDtos, OldCorBaseVehFeeDto, permitCredits,
                                        ref regAmt, ref credAmt, ref actualCredAmt3, ref creditNumberPerAmt,
                                        ref regCountyConsumedAmt, ref regStateConsumedAmt, ref credCountyConsumedAmt,
                                        ref credStateConsumedAmt, ref creditNumberConAmt, ref extraAmt1,
                                        ref extraAmt2, ref extraAmt3, correctionUid);

                                // A registration amount of zero or less disables the plan rows,
                                // the QR marker and, outside MO, the installment fee.
                                if (regAmt <= 0)
                                {
                                    isInsertDataOnServicePlan = false;
                                }

                                if (isInsertDataOnServicePlan)
                                {
                                    // InvoiceAdjAmt becomes the first installment and suppDueM
                                    // each later one. Example: regAmt 400, actualCredAmt3 50,
                                    // credAmt 100, creditNumberPerAmt 20 give InvoiceAdjAmt 400 +
                                    // 50 - (100 + 20) = 330 and suppDueM 400 - 100 = 300.
                                    InvoiceAdjAmt = regAmt + actualCredAmt3 - (credAmt + creditNumberPerAmt);
                                    suppDueM = regAmt - credAmt;

                                    //IRP 915: QTR Payments and Waiving Credits

                                    //Do not consume the permit credits on Error Correction
                                    //Calculate regularZed Qtr payment amount also
                                    decimal newAdminRegFee = (OldCorBaseVehFeeDto.Count > 0 ? OldCorBaseVehFeeDto.Sum(a => a.BaseM - a.BaseCreditM) : 0.00M);
                                    // Base registration fee net of base credits, recorded on each
                                    // installment. Example: rows with BaseM 250 and 120 and
                                    // BaseCreditM 20 and 0 sum to 350; the result is rounded to
                                    // cents with halves away from zero, so 0.125 becomes 0.13.
                                    decimal newAdminRegFeeRouded = (Math.Round(newAdminRegFee, 2, MidpointRounding.AwayFromZero));
                                    
                                    //IRP-2045 - QTR PAYMENT

                                    List<McsPaymentPlanDto> mcsPaymentPlanDtoList = new List<McsPaymentPlanDto>();

                                    // One timestamp is taken for the create and update times of
                                    // all four rows.
                                    DateTime currentDate = DateTime.Now;
                                    // janStartDate is one month before BillReceiptD, so adding 3,
                                    // 6 and 9 months lands 2, 5 and 8 months after the receipt
                                    // month; each date then passes through
                                    // LastDayOfMonthFromDateTime. Example: a March receipt gives
                                    // installments in March, May, August and November. AddMonths
                                    // clamps the day (31 March minus one month is the last day of
                                    // February), so only the month carries through.
                                    DateTime janStartDate = suppDto.BillReceiptD.AddMonths(-1);
                                    DateTime firstDueDate = Constants.AppUtil.LastDayOfMonthFromDateTime(suppDto.BillReceiptD);
                                    DateTime last3Date = janStartDate.AddMonths(3);
                                    last3Date = Constants.AppUtil.LastDayOfMonthFromDateTime(last3Date);
                                    DateTime last6Date = janStartDate.AddMonths(6);
                                    last6Date = Constants.AppUtil.LastDayOfMonthFromDateTime(last6Date);
                                    DateTime last9Date = janStartDate.AddMonths(9);
                                    last9Date = Constants.AppUtil.LastDayOfMonthFromDateTime(last9Date);
                                    // The trimmed user id is both creator and last updater of the
                                    // plan rows; the cast requires the session context to be a
                                    // BaseSessionContext and throws InvalidCastException
                                    // otherwise.
                                    string programID = ((BaseSessionContext)irpSessionContext).UserId.Trim();

                                    // Builds exactly four installments numbered 1 to 4. Only the
                                    // first carries the payment receipt, invoice, transaction,
                                    // session and payment details and the full InvoiceAdjAmt; the
                                    // other three carry suppDueM. Every row starts INVOICED, with
                                    // nothing paid and no reinstatement or penalty waiver.
                                    for (int i = 1; i <= 4; i++)
                                    {
                                        McsPaymentPlanDto mcspaymentplanDto = new McsPaymentPlanDto();
                                        mcspaymentplanDto.AccountNbr = suppDto.AccountNbr;
                                        mcspaymentplanDto.FlNbr = suppDto.FltNbr;
                                        mcspaymentplanDto.FlExpCcyy = suppDto.FltExpCcYy;
                                        mcspaymentplanDto.FlExpMm = suppDto.FltExpMm;
                                        mcspaymentplanDto.SupNbr = suppDto.SuppNbr;
                                        mcspaymentplanDto.PlanNo = (short)i;

                                        if (i == 1)
                                        {
                                            mcspaymentplanDto.PayDueDate = firstDueDate;
                                        }
                                        else if (i == 2)
                                        {
                                            mcspaymentplanDto.PayDueDate = last3Date;
                                        }
                                        else if (i == 3)
                                        {
                                            mcspaymentplanDto.PayDueDate = last6Date;
                                        }
                                        else if (i == 4)
                                        {
                                            mcspaymentplanDto.PayDueDate = last9Date;
                                        }

                                        if (i == 1)
                                        {
                                            mcspaymentplanDto.PayRecieptDt = suppDto.PayReceiptDt;
                                            mcspaymentplanDto.InvoiceNbr = suppDto.InvoiceNbrInd;
                                            mcspaymentplanDto.SrvcTransId = irpSessionContext.TransectionId;
                                            mcspaymentplanDto.SessionNbr = suppDto.SessionNbr;
                                            mcspaymentplanDto.FinancialTrans = suppDto.FinancialTrans;
                                            mcspaymentplanDto.PayDate = suppDto.PaymentD;
                                            mcspaymentplanDto.AmountDue = InvoiceAdjAmt; //Total including base fee
                                        }
                                        else
                                        {
                                            mcspaymentplanDto.AmountDue = suppDueM; //Base fee
                                        }

                                        // Every installment records the same rounded base
                                        // registration fee.
                                        mcspaymentplanDto.BaseJurRegFeeM = newAdminRegFeeRouded;

                                        mcspaymentplanDto.PayPlanStatus = Constants.InvoiceStatus.INVOICED;
                                        mcspaymentplanDto.LastUpdUserid = programID;
                                        mcspaymentplanDto.LastUpdTs = currentDate;
                                        mcspaymentplanDto.AmtPaid = 0.00M;

                                        mcspaymentplanDto.CreateUserid = programID;
                                        mcspaymentplanDto.CreateTs = currentDate;
                                        mcspaymentplanDto.OfficeId = irpSessionContext.OfficeId;
                                        mcspaymentplanDto.WorkStationId = ((BaseSessionContext)irpSessionContext).WorkstationId;
                                        mcspaymentplanDto.ReinstatementFeeM_WaiveF = "N";
                                        mcspaymentplanDto.PenaltyOneFeeM_WaiveF = "N";
                                        mcspaymentplanDto.PenaltyTwoFeeM_WaiveF = "N";

                                        mcsPaymentPlanDtoList.Add(mcspaymentplanDto);
                                    }

                                    // Each row is inserted and then logged as an insert
                                    // after-image; both enlist in the surrounding transaction, so
                                    // a failure on any row rolls back all of them.
                                    foreach (McsPaymentPlanDto mcspaymentDto in mcsPaymentPlanDtoList)
                                    {
                                        //Insert into MCS_PAY_PLAN Table
                                        _mcsPaymentPlanDao.insertMcsPaymentPlanDto(mcspaymentDto);

                                        //Insert into logtable
                                        irptransLog.insertTransLog(irpSessionContext,
                                        irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "I", "A",
                                        TransLog.INVOICE_PROGRAM_IND, mcspaymentDto.getString());
                                    }

                                    //Mark the invoice as a quarterly payment.
                                    if (!entInvDto.getProgramTxn().Contains("QR#:1"))
                                    {
                                        // The Contains check keeps the marker from being appended
                                        // twice: "ABC" becomes "ABC;QR#:1" and stays that way on a
                                        // second call.
                                        entInvDto.setProgramTxn(entInvDto.getProgramTxn() + ";QR#:1");
                                    }
                                }
                            }

                            // Outside MO, the installment-plan fee is charged when the plan was
                            // set up, and otherwise the quarterly flag is dropped with a message;
                            // in MO neither happens.
                            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                            {
                                if (isInsertDataOnServicePlan)
                                {
                                    //Charge the installment plan fee.
                                    CdSrvcFeeTypeDto installPlanFeeType = _iCodeTableQueryService.FetchRecordByAdminFeeType("INSTALL_PLAN");
                                    // The amount comes from the INSTALL_PLAN code-table row and is
                                    // stored as both original and charged amount, not waived,
                                    // under the current correction uid. It is then added to
                                    // amtCad, which feeds the USD side of the invoice totals.
                                    decimal installPlanFee = installPlanFeeType.SrvcFeeAmt;
                                    CorrectionSupplementFeeDto installPlanFeeDto = new CorrectionSupplementFeeDto();
                                    installPlanFeeDto.AccountNbr = irpSessionContext.AccountNumber;
                                    installPlanFeeDto.FltExpCcyy = irpSessionContext.getFleetExpCcYy();
                                    installPlanFeeDto.FltExpMm = irpSessionContext.getFleetExpMm();
                                    installPlanFeeDto.FltNbr = irpSessionContext.getFleetNumber();
                                    installPlanFeeDto.SuppNbr = irpSessionContext.SupplementNbr;
                                    installPlanFeeDto.WaiveFlag = "N";
                                    installPlanFeeDto.OriFeeM = installPlanFeeType.SrvcFeeAmt;
                                    installPlanFeeDto.AdmFeeM = installPlanFee;
                                    installPlanFeeDto.AdmFeeType = "INSTALL_PLAN";
                                    installPlanFeeDto.OfficeId = irpSessionContext.OfficeId;
                                    installPlanFeeDto.LastUpdTs = DateTime.Now;
                                    installPlanFeeDto.LastUpdUserid = irpSessionContext.UserId;
                                    installPlanFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                                    installPlanFeeDto.setUid(irpSessionContext.getCorUid());
                                    _correctionSupplementFeeDao.insert(installPlanFeeDto);
                                    amtCad += installPlanFee;
                                }
                                else
                                {
                                    // The supplement is saved below with this "N" instead of the
                                    // caller's flag, and the message goes into rtnErrors for the
                                    // caller.
                                    qtrPayment = "N";
                                    rtnErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL39), AppResources.lblNetAmtorRegFee), false));
                                }
                            }
                        }

                        //IRP500
                        if (StringUtil.equalsIgnoreCase(suppInfoDto.getSuppStateInd(), "F"))
                        {
                            EntInvoiceDto suppEntInvDto = null;
                            suppEntInvDto = _entInvoiceDao.fetchInvDtls(suppInfoDto.getInvoiceNbrInd(), "");
                            irptransLog
                                .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE,
                                "U", "B", TransLog.INVOICE_PROGRAM_IND, (suppEntInvDto.getString()));

                            // The earlier invoice keeps its amounts; only its status, timestamp
                            // and user change.
                            suppEntInvDto.setInvoiceStatus("D");
                            suppEntInvDto.setLastUpdTs(DateTime.Now);
                            suppEntInvDto.setLastUpdUserId(irpSessionContext.getUserId());


                            _entInvoiceDao.updateEntInv(suppEntInvDto);

                            irptransLog
                                .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE,
                                "U", "A", TransLog.INVOICE_PROGRAM_IND, (suppEntInvDto.getString()));
                            suppInfoDto.setSuppStateInd("O");
                        }

                        //Update status of supplement
                        SupplementDto supplementInfoDto = _supplementDao.getSupplement(
                            acctNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr);
                        // The supplement is re-read from the store before updating; it is logged
                        // as a before image ("B") first and as an after image ("A") after
                        // updateSupplementFor, the pattern used for most updates in this class.
                        irptransLog
                            .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP,
                            "U", "B", TransLog.INVOICE_PROGRAM_IND, (supplementInfoDto.getString()));
                        // State "I" plus the new invoice number link the supplement to the invoice
                        // inserted later; CalculateAmountUSDAndUpdateInvoiceTable copies this
                        // state onto the invoice status.
                        supplementInfoDto.setSuppStateInd("I");
                        supplementInfoDto.setInvoiceNbrInd(invoiceNo);
                        // Previous-invoice fields are filled only when suppDto carries no previous
                        // invoice date (DateTime.MinValue), so an earlier invoice reference is not
                        // overwritten here.
                        if(suppDto.getPrevInvDate() == DateTime.MinValue)
                        {
                            supplementInfoDto.setPrevInvNo(invoiceNo);
                            supplementInfoDto.setPrevInvDate(suppDto.getBillReceiptD());
                        }
                        supplementInfoDto.setMailF(suppDto.MailF);
                        supplementInfoDto.setInvoiceD(suppDto.getInvoiceD());
                        supplementInfoDto.setBillReceiptD(suppDto.getBillReceiptD());
                        supplementInfoDto.setMlgComment(suppDto.getMlgComment());
                        supplementInfoDto.LastUpdTs = DateTime.Now;
                        supplementInfoDto.LastUpdUserId = irpSessionContext.getUserId();
                        supplementInfoDto.setTempAuthF(suppDto.getTempAuthF());
                        supplementInfoDto.setTempAuthDaysNbr(suppDto.getTempAuthDaysNbr());
                        supplementInfoDto.setTvrIssueD(suppDto.getTvrIssueD());
                        // IRP-4211 Begin
                        supplementInfoDto.ExchangeRate = suppDto.ExchangeRate;
                        supplementInfoDto.BaseTrlFeeM = suppDto.BaseTrlFeeM;
                        // IRP-4211 End
                        supplementInfoDto.setManualAdjReason(suppDto.getManualAdjReason());
                        supplementInfoDto.setBatchFeeF(suppDto.getBatchFeeF());//SR00016179

                        // IRP-404 SrvcLocation_TO get updated at ECT screen
                        supplementInfoDto.SrvcLocation = suppDto.SrvcLocation;
                        supplementInfoDto.OneTimeMailFlag = suppDto.OneTimeMailFlag;

                        //IRP500
                        supplementInfoDto.QuatPaymF = qtrPayment;
                        // Because the before image was logged from the freshly read row and the
                        // after image comes from the same object, the two log rows differ by
                        // exactly the fields set here.
                        _supplementDao.updateSupplementFor(supplementInfoDto);
                        irptransLog
                            .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_SUP,
                            "U", "A", TransLog.INVOICE_PROGRAM_IND, (supplementInfoDto.getString()));

                        // Records an INVOICE activity carrying the new invoice number; it uses the
                        // same BaseSessionContext casts as the payment plan step.
                        activityLogForBatchProcess.addActivityToLogForBatchProcess(
                            Convert.ToChar(AppType.IRP),
                            userId,
                            irpSessionContext.OfficeId,
                            ((BaseSessionContext)irpSessionContext).WorkstationId,
                            ((BaseSessionContext)irpSessionContext).IPAddress,
                            "INVOICE",
                            suppDto.AccountNbr,
                            suppDto.FltNbr,
                            suppDto.FltExpCcYy,
                            suppDto.FltExpMm,
                            suppDto.SuppNbr,
                            "",
                            0,
                            irpSessionContext,
                            "INVOICE_NBR",
                            Convert.ToString(supplementInfoDto.InvoiceNbrInd),
                            entInvDto.Description);

                        //Update vehicle fee totals for corrected vehicles
                        List<CorrectionVehicleFeeDto> corrVehicleFeeDtos = _correctionVehicleFeeDao.getCorrectionVehicleFeeDtos(
                            suppDto.AccountNbr, suppDto.FltNbr, suppDto.UId);
                        // For each corrected vehicle fee, when a client audit percentage is
                        // supplied and an original fee row exists, the audit share of the original
                        // net fee is added on top of the corrected IrpFeeM. Example: original
                        // IrpFeeM 500, CreditM 100, PercentAssessed 10 adds 40.00; a share of
                        // 12.345 would round to 12.35. Rows without an original fee are left
                        // alone, and these updates are not trans-logged.
                        foreach (CorrectionVehicleFeeDto vehicleFeeDto in corrVehicleFeeDtos)
                        {
                            if (clientAuditPercentDto != null)
                            {
                                CorrectionVehicleFeeDto oriFees = _correctionOriginalVehicleFeeDao.get(
                                    vehicleFeeDto.CarrierAcNbr, vehicleFeeDto.FltNbr, vehicleFeeDto.FltExpCcYy,
                                    vehicleFeeDto.FltExpMm, vehicleFeeDto.getCorUid(), vehicleFeeDto.SupNbr,
                                    vehicleFeeDto.VehId, vehicleFeeDto.Jur

                                );


                                // IRP-2355  Audit fee showing
                                if (oriFees != null)
                                {

                                    vehicleFeeDto.IrpFeeM +=
                                        Math.Round(
                                            ((oriFees.IrpFeeM - oriFees.CreditM) * (decimal)clientAuditPercentDto.PercentAssessed /
                                            100M), 2, MidpointRounding.AwayFromZero);
                                    vehicleFeeDto.LastUpdUserId = irpSessionContext.getUserId();
                                    vehicleFeeDto.LastUpdTs = DateTime.Now;
                                    vehicleFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                                    vehicleFeeDto.OfficeId = irpSessionContext.OfficeId;
                                    _correctionVehicleFeeDao.update(vehicleFeeDto);
                                }
                            }
                        }

                        //Update COR_BASE_VEH_FEES for corrected vehicles with new base fee due
                        List<CorrectionBaseVehFeesDto> corOriBaseVehFeesListDTO = _correctionOriginalBaseVehFeesDao.getCorOriBaseVehFee(
                            suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.UId);


                        // Must run after the audit share was added above: for each base-fee row
                        // read at the start, BaseM = base-jurisdiction IrpFeeM - WeightFeeM -
                        // AgeFeeM - LightVehFeeM - BaseCntyRegM, e.g. 840 - 300 - 50 - 0 - 100 =
                        // 390. A row changes only with an audit percentage and a matching original
                        // base-fee row. First throws when the vehicle has no base-jurisdiction fee
                        // row, which aborts the whole transaction.
                        foreach (CorrectionBaseVehFeesDto corBaseVehFeeDto in OldCorBaseVehFeeDto)
                        {
                            if (clientAuditPercentDto != null)
                            {
                                //IRP-2355  Audit fee showing
                                var newBaseVehFeesDto = corOriBaseVehFeesListDTO.FirstOrDefault(a => a.SupNbr == corBaseVehFeeDto.SupNbr && a.VehId == corBaseVehFeeDto.VehId);
                                var newCorVehFeeDto = corrVehicleFeeDtos.First(
                                    a => a.SupNbr == corBaseVehFeeDto.SupNbr && a.VehId == corBaseVehFeeDto.VehId && a.Jur == Constants.UtilSettings.BaseJuris);
                                if (newBaseVehFeesDto != null)
                                {
                                    corBaseVehFeeDto.BaseM = newCorVehFeeDto.IrpFeeM - corBaseVehFeeDto.WeightFeeM - corBaseVehFeeDto.AgeFeeM
                                        - corBaseVehFeeDto.LightVehFeeM - corBaseVehFeeDto.BaseCntyRegM;

                                    corBaseVehFeeDto.LastUpdUserId = irpSessionContext.getUserId();
                                    corBaseVehFeeDto.LastUpdTs = DateTime.Now;
                                    corBaseVehFeeDto.WorkStationId = irpSessionContext.WorkstationId;
                                    corBaseVehFeeDto.OfficeId = irpSessionContext.OfficeId;

                                    _correctionBaseVehFeesDao.updateCorBaseVehicleFees(corBaseVehFeeDto);
                                }

                            }

                        }

                        //IRP500
                        List<CorrectionSupplementFeeDto> SupFeeDtolist = correctionSupplementFeeDtos.ToList();
                        // correctionSupplementFeeDtos must not be null, since ToList on null
                        // throws. For an EOU function, penalty fees of the original supplement are
                        // appended to this list as correction fee rows before the upsert loop
                        // below.
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOU"))
                        {
                            //IRP-2046 : AUD not applying advanced payment credit, making user to manually add it
                            if (SupFeeDtolist != null)
                            {
                                //IRPSUP admin fee
                                SuppFeeDto[] supfeesDtoArray = _iBillingQueryService.getSuppFeeFor(acctNbr, fltNbr, fltExpCcyy, fltExpMm, oldSupNbr);
                                // Only when the original supplement has fee rows; getVehiclesFees
                                // then fills admFeeAmt, ptyFeeAmt, usFeeAmt and admissibleFees by
                                // ref from the corrected base-jurisdiction vehicle fees.
                                if (supfeesDtoArray.Count() > 0)
                                {
                                    decimal ALPPTY = 0;
                                    decimal RLFPTY = 0;
                                    decimal RLPPTY = 0;
                                    decimal advancePaymentCredits = 0;
                                    decimal admFeeAmt = 0;
                                    decimal ptyFeeAmt = 0;
                                    decimal usFeeAmt = 0;
                                    decimal admissibleFees = 0;
                                    // The correction supplement is needed only for its uid, which
                                    // ConvertToSuppFeeDto stamps onto the penalty rows.
                                    CorrectionSupplementDto CorrectionSupDto = _correctionSupplementDao.fetchErrorCorrectionSearchSupplementFor(acctNbr, fltNbr, fltExpCcyy, fltExpMm, correctionUid);

                                    _correctionVehicleFeeDao.getVehiclesFees(acctNbr, fltNbr, fltExpCcyy, fltExpMm, correctionUid, Constants.UtilSettings.BaseJuris, ref admFeeAmt, ref ptyFeeAmt, ref usFeeAmt, ref admissibleFees);
                                    foreach (SuppFeeDto supFee in supfeesDtoArray.ToList())
                                    {
                                        if (supFee.AdmFeeType == "ALPPTY" && ALPPTY > 0)
                                        {
                                            supFee.AdmFeeM = ALPPTY;
                                            SupFeeDtolist.Add(ConvertToSuppFeeDto("ALPPTY", CorrectionSupDto, supplementInfoDto, supFee));
                                        }
                                        else if (supFee.AdmFeeType == "RLFPTY")
                                        {
                                            CdSrvcFeeTypeDto codeSrcFeeType = _iCodeTableQueryService.FetchRecordByAdminFeeType("RLFPTY");
                                            CorrectionVehicleSuppFeeDto[] correctionVehicleSuppFeeDto = _correctionVehicleSuppFeeDao.getAllCorrVehicleSupplementFeeDtos(acctNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr, correctionUid);
                                            decimal totalAdmissible = admissibleFees;
                                            if (correctionVehicleSuppFeeDto != null && correctionVehicleSuppFeeDto.Length > 0)
                                            {
                                                totalAdmissible += correctionVehicleSuppFeeDto.ToList().Sum(a => a.AdmFeeM);
                                            }
                                            // RLFPTY is a percentage of admissible fees: the
                                            // base-jurisdiction admissible total plus every
                                            // corrected vehicle supplement fee, less
                                            // advancePaymentCredits, times the code-table rate
                                            // over 100, rounded to cents with Math.Round's default
                                            // to-even midpoint rule. Example: 1,000 + 200
                                            // admissible, 0 credits and rate 5 give 1,200 × 0.05 =
                                            // 60.00.
                                            RLFPTY = Math.Round(((totalAdmissible - advancePaymentCredits) * (codeSrcFeeType.SrvcFeeAmt / 100)), 2);
                                            supFee.AdmFeeM = RLFPTY;
                                            SupFeeDtolist.Add(ConvertToSuppFeeDto("RLFPTY", CorrectionSupDto, supplementInfoDto, supFee));
                                        }
                                        else if (supFee.AdmFeeType == "RLPPTY" && RLPPTY > 0)
                                        {
                                            supFee.AdmFeeM = RLPPTY;
                                            SupFeeDtolist.Add(ConvertToSuppFeeDto("RLPPTY", CorrectionSupDto, supplementInfoDto, supFee));
                                        }
                                    }
                                }
                            }
                        }

                        // The merged list replaces the parameter, so the last-update loop further
                        // down also sees the appended penalty rows. Each row is looked up by its
                        // own account, fleet, expiry, uid, supplement and fee type; a missing row
                        // is inserted and an existing one updated, both after taking the session
                        // office id.
                        correctionSupplementFeeDtos = SupFeeDtolist.ToArray();
                        for (int i = 0;
                         correctionSupplementFeeDtos != null && i < correctionSupplementFeeDtos.Length; i++)
                        {
                            CorrectionSupplementFeeDto tempSupFeeDto =
                                _correctionSupplementFeeDao.get(correctionSupplementFeeDtos[i].getAccountNbr(),
                                    correctionSupplementFeeDtos[i].getFltNbr(),
                                    correctionSupplementFeeDtos[i].getFltExpCcyy(),
                                    correctionSupplementFeeDtos[i].getFltExpMm(),
                                    correctionSupplementFeeDtos[i].getUid(),
                                    correctionSupplementFeeDtos[i].getSuppNbr(),
                                    correctionSupplementFeeDtos[i].getAdmFeeType());

                            if (tempSupFeeDto == null)
                            {

                                correctionSupplementFeeDtos[i].OfficeId = irpSessionContext.OfficeId;
                                _correctionSupplementFeeDao.insert(correctionSupplementFeeDtos[i]);
                            }
                            else
                            {
                                correctionSupplementFeeDtos[i].OfficeId = irpSessionContext.OfficeId;
                                _correctionSupplementFeeDao.update(correctionSupplementFeeDtos[i]);
                            }
                        }

                        //Update the audit fields on the correction row.
                        if (StringUtil.equalsIgnoreCase(supplementInfoDto.getSuppTypeInd(), "AUD"))
                        {
                            CorrectionDto corrInfo = _correctionDao.get(acctNbr, fltNbr, fltExpCcyy, fltExpMm, correctionUid);
                            irptransLog
                                .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_CORRECTION, "U", "B", TransLog.INVOICE_PROGRAM_IND, corrInfo.getString());
                            corrInfo.setAuditRefundF(refundInd.Trim());
                            corrInfo.setSimpleAuditF(simpleAudit.Trim());

                            corrInfo.setLastUpdTs(DateTime.Now);
                            corrInfo.setLastUpdUserId(irpSessionContext.getUserId());
                            corrInfo.AuditApprovalF = auditApprovalF ? "Y" : "N";
                            if (auditApprovalF)
                            {
                                corrInfo.AuditApprovalDt = System.DateTime.Now;
                            }

                            _correctionDao.update(corrInfo);
                            irptransLog
                                .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_CORRECTION, "U", "A", TransLog.INVOICE_PROGRAM_IND, corrInfo.getString());

                            //IRP500 - Update the corrected Audit fee to original record added to the McS_IR_AUDIT_FEE_ADJ table during invoice time
                            List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentList = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(acctNbr, fltNbr, fltExpCcyy, fltExpMm, supNbr);

                            // Each audit fee adjustment is added to the totals and stamped with
                            // the new invoice number and date. In a Canadian jurisdiction an
                            // adjustment whose jurisdiction's country code is CA goes to amtUsd
                            // (the CAD side of the invoice) and any other to amtCad; elsewhere
                            // everything goes to amtCad.
                            foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto in auditFeeAdjustmentList)
                            {
                                if (Constants.IsCanadianJurisdiction)
                                {
                                    if (Constants.AppUtil.getCountryCode(auditFeeAdjustmentDto.Jur) == "CA")
                                    {
                                        amtUsd = amtUsd + auditFeeAdjustmentDto.FeeDueM;
                                    }
                                    else
                                    {
                                        amtCad = amtCad + auditFeeAdjustmentDto.FeeDueM;
                                    }
                                }
                                else
                                {
                                    amtCad = amtCad + auditFeeAdjustmentDto.FeeDueM;
                                }
                                irptransLog
                                    .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT, "U", "B", TransLog.INVOICE_PROGRAM_IND, auditFeeAdjustmentDto.getString());

                                // The amount added to the totals is FeeDueM as read; restamping
                                // does not change it.
                                auditFeeAdjustmentDto.InvoiceNbr = invoiceNo;
                                auditFeeAdjustmentDto.InvoiceDt = entInvDto.getInvoiceDt();
                                auditFeeAdjustmentDto.LastUpdTs = DateTime.Now;
                                auditFeeAdjustmentDto.LastUpdUserid = irpSessionContext.getUserId();

                                _mcsIrAuditFeeAdjustmentDao.updateMcsIrAuditFeeAdjustmentDto(auditFeeAdjustmentDto);
                                irptransLog
                                    .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT, "U", "A", TransLog.INVOICE_PROGRAM_IND, auditFeeAdjustmentDto.getString());
                            }

                            //IRP500 - Insert the requisite missing details into the MCS_IR_CLIENT_AUDIT_PERCENT.
                            if (clientAuditPercentDto != null)
                            {
                                // The audit percentage record is inserted only now, once the
                                // invoice date exists, and logged as an insert after-image.
                                clientAuditPercentDto.InvoiceDt = entInvDto.getInvoiceDt();
                                _mcsIrClientAuditPercentDao.insertMcsIrClientAuditPercentDto(clientAuditPercentDto);
                                irptransLog
                                    .insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_IR_CLIENT_AUDIT_PERCENT, "I", "A", TransLog.INVOICE_PROGRAM_IND, clientAuditPercentDto.getString());
                            }

                            //IRP500
                            if (StringUtil.equalsIgnoreCase(refundInd.Trim(), "Y") && amtUsd < 0)
                            {
                                // A negative amtUsd is cleared to zero when refundInd is "Y"; the
                                // second check tests the flag just stored on the correction row,
                                // so either source zeroes it. Example: amtUsd -75 with refund "Y"
                                // becomes 0.
                                amtUsd = 0;
                            }

                            if (corrInfo != null && StringUtil.equalsIgnoreCase(corrInfo.getAuditRefundF(), "Y") && amtUsd < 0)
                            {
                                amtUsd = 0;
                            }
                        }

                        //IRP-754 & IRP-2531
                        List<CorrectionSupplementFeeDto> corrSupFeeDtoList = _iAuditBillingQueryService
                                                                             .convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee(suppDto, shippingFee, overrideSupfeeDto, irpSessionContext, adjustMailinFee);

                        // The query service turns vehicle supplement fee data, the shipping fee,
                        // override settings and mailing adjustment into correction fee rows;
                        // getDenialSuppFeeDto adds one row per positive denial total.
                        List<CorrectionSupplementFeeDto> corrSupFeeDtoDenialList = getDenialSuppFeeDto(suppDto, overrideSupfeeDto, rtnErrors, irpSessionContext);
                        // When rtnErrors holds errors from any earlier step, returning here leaves
                        // the scope without Complete, so disposing it rolls back every write made
                        // above, including supplement, fee and payment-plan changes.
                        if (Constants.AppUtil.extractErrors(rtnErrors) != null)
                        {
                            return rtnErrors;
                        }
                        corrSupFeeDtoList.AddRange(corrSupFeeDtoDenialList);
                        // Each fee is updated first and inserted only when the update touched no
                        // rows; its amount goes to amtUsd in a Canadian jurisdiction and to amtCad
                        // otherwise.
                        for (int i = 0; corrSupFeeDtoList != null && i < corrSupFeeDtoList.Count; i++)
                        {
                            if (_correctionSupplementFeeDao.update(corrSupFeeDtoList[i]) == 0)
                            {
                                _correctionSupplementFeeDao.insert(corrSupFeeDtoList[i]);
                            }
                            if (Constants.IsCanadianJurisdiction)
                            {
                                amtUsd += corrSupFeeDtoList[i].getAdmFeeM();
                            }
                            else
                            {
                                amtCad += corrSupFeeDtoList[i].getAdmFeeM();
                            }
                        }

                        // Must run after every fee row above is stored, because it reads them back
                        // from the correction tables; false makes it insert a new invoice.
                        CalculateAmountUSDAndUpdateInvoiceTable(entInvDto, supplementInfoDto, irpSessionContext, irptransLog, false, ref amtUsd, ref amtCad);

                        // One timestamp for every row touched in the loop below.
                        DateTime lastupDateTs = DateTime.Now;

                        // Copies each fee amount onto the row matching the session's supplement
                        // number and fee type; when none exists, only an LPP fee with a positive
                        // amount is inserted, and other missing types are skipped. Null entries
                        // are ignored.
                        foreach (CorrectionSupplementFeeDto correctionSupplementFeeDto in correctionSupplementFeeDtos)
                        {
                            if (correctionSupplementFeeDto != null)
                            {
                                correctionSupplementFeeDto.setlastUpdTs(lastupDateTs);
                                correctionSupplementFeeDto.setLastUpdUserid(userId);

                                //Check if the record exists or not
                                CorrectionSupplementFeeDto corr_sup_fee = _correctionSupplementFeeDao.getSuppFee(irpSessionContext.AccountNumber,
                                    irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), 
                                    irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), 
                                    correctionSupplementFeeDto.getAdmFeeType());

                                // An existing row takes only the new amount, user, time and
                                // office; its other columns stay as stored.
                                if (corr_sup_fee != null)
                                {
                                    corr_sup_fee.setAdmFeeM(correctionSupplementFeeDto.getAdmFeeM());
                                    corr_sup_fee.setLastUpdUserid(userId);
                                    corr_sup_fee.setlastUpdTs(lastupDateTs);
                                    corr_sup_fee.OfficeId = irpSessionContext.OfficeId;
                                    _correctionSupplementFeeDao.update(corr_sup_fee);
                                }
                                else if (corr_sup_fee == null
                                    && correctionSupplementFeeDto.getAdmFeeType() == "LPP"
                                    && correctionSupplementFeeDto.getAdmFeeM() > 0)
                                {
                                    _correctionSupplementFeeDao.insert(correctionSupplementFeeDto);
                                }
                            }
                        }
                    }

                    // -1 is passed as invoice and line number to every comment save; each list is
                    // saved only when non-empty, under its own comment type, even when no invoice
                    // number was issued.
                    int invNo = -1;
                    int invLineNo = -1;
                    if (IMcommentList != null && IMcommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, IMcommentList, invNo, invLineNo, "INVMA", TransLog.INVOICE_PROGRAM_IND);
                    }
                    if (IFcommentList != null && IFcommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, IFcommentList, invNo, invLineNo, "INVFO", TransLog.INVOICE_PROGRAM_IND);
                    }
                    if (chCommentList != null && chCommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, chCommentList, invNo, invLineNo, "INVCH", TransLog.INVOICE_PROGRAM_IND);
                    }
                    if (IcommentList != null && IcommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext, IcommentList, invNo, invLineNo, "INV", TransLog.INVOICE_PROGRAM_IND);
                    }
                    // Commits everything above; if an exception skips this call, disposal rolls
                    // the work back.
                    transScope.Complete();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and rethrown as a plain Exception with the original as
                // inner exception, so the caller gets a failure instead of rtnErrors.
                logger.fatal("Exception while inserting AuditBillingQueryService.generateAuditBilling() from database.", ex);
                throw new Exception("Exception while updating AuditBillingQueryService.generateAuditBilling() from database." + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting AuditBillingQueryService.generateAuditBilling()");
            return rtnErrors;
        }

        /// <summary>
        /// Adds the corrected vehicle fees, supplement fees and adjustments to the CAD and USD amounts,
        /// deducts the consumed credits and inserts or updates the invoice.
        /// </summary>
        private void CalculateAmountUSDAndUpdateInvoiceTable(EntInvoiceDto entInvDto, SupplementDto supplementDto, SessionContext irpSessionContext, IrpTransLog transLog, 
            bool isRecalculate, ref decimal amt, ref decimal amtUsd)
        {
            // Base-jurisdiction fees are gathered separately: amtDueCad sums their IrpFeeM and
            // amtDueUsd their CreditM, and only the difference is added to a total.
            decimal amtDueCad = 0.00M;
            decimal amtDueUsd = 0.00M;

            // Reads the corrected vehicle fees of this correction for all jurisdictions; the base
            // jurisdiction is split from the others below.
            Utility.Standard.Dto.Errorcorrection.CorrectionVehicleFeeDto[] vehFees = _correctionVehicleFeeDao.getJurisFees(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.UId, Constants.UtilSettings.BaseJuris, string.Empty);

            if (Constants.IsCanadianJurisdiction)
            {
                amtUsd += (from x in vehFees
                           where x.Jur != Constants.UtilSettings.BaseJuris && Constants.AppUtil.getCountryCode(x.Jur.Trim()) == "US"
                           select x.IrpFeeM - x.CreditM).Sum();

                amt += (from x in vehFees
                        where x.Jur != Constants.UtilSettings.BaseJuris && Constants.AppUtil.getCountryCode(x.Jur.Trim()) == "CA"
                        select x.IrpFeeM - x.CreditM).Sum();


                amtDueCad += (from x in vehFees
                              where x.Jur == Constants.UtilSettings.BaseJuris
                              select x.IrpFeeM).Sum();

                amtDueUsd += (from x in vehFees
                              where x.Jur == Constants.UtilSettings.BaseJuris
                              select x.CreditM).Sum();

                amt = amt + (amtDueCad - amtDueUsd);
            }
            else
            {
                // Other bases: every non-base jurisdiction and the base net fee go to amtUsd; with
                // the figures above amtUsd grows by 300 + 100 + 800 = 1,200 and amt is unchanged.
                amtUsd += (from x in vehFees
                           where x.Jur != Constants.UtilSettings.BaseJuris
                           select x.IrpFeeM - x.CreditM).Sum();

                amtDueCad += (from x in vehFees
                              where x.Jur == Constants.UtilSettings.BaseJuris
                              select x.IrpFeeM).Sum();

                amtDueUsd += (from x in vehFees
                              where x.Jur == Constants.UtilSettings.BaseJuris
                              select x.CreditM).Sum();

                amtUsd = amtUsd + (amtDueCad - amtDueUsd);
            }

            // Only penalty fee types change the totals here: ALPPTY, RLFPTY and RLPPTY are
            // subtracted for an EOU function and added otherwise, AUDPTY is always added, and
            // other types are skipped. The Canadian branch applies this to amt, the other to
            // amtUsd.
            Utility.Standard.Dto.Errorcorrection.CorrectionSupplementFeeDto[] supFees = _correctionSupplementFeeDao.getSupplementFeeDetail(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.UId);
            if (Constants.IsCanadianJurisdiction)
            {
                for (int i = 0; supFees != null && i < supFees.Length; i++)
                {
                    if (StringUtil.equalsIgnoreCaseOr(supFees[i].getAdmFeeType(), new string[] { "ALPPTY", "RLFPTY", "RLPPTY" }))
                    {

                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOU"))
                        {
                            amt = amt - supFees[i].getAdmFeeM();
                        }
                        else
                        {
                            amt = amt + supFees[i].getAdmFeeM();
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(supFees[i].getAdmFeeType(), "AUDPTY"))
                    {
                        amt = amt + supFees[i].getAdmFeeM();
                    }
                }
            }
            else
            {
                for (int i = 0; supFees != null && i < supFees.Length; i++)
                {
                    if (StringUtil.equalsIgnoreCaseOr(supFees[i].getAdmFeeType(), new string[] { "ALPPTY", "RLFPTY", "RLPPTY" }))
                    {

                        if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "EOU"))
                        {
                            amtUsd = amtUsd - supFees[i].getAdmFeeM();
                        }
                        else
                        {
                            amtUsd = amtUsd + supFees[i].getAdmFeeM();
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(supFees[i].getAdmFeeType(), "AUDPTY"))
                    {
                        amtUsd = amtUsd + supFees[i].getAdmFeeM();
                    }
                }
            }

            // Manual invoice adjustments already on entInvDto are added per currency.
            amtUsd = amtUsd + entInvDto.InvoiceAdjAmtUsd;
            amt = amt + entInvDto.InvoiceAdjAmtCad;

            // Correction vehicles and permit credits for the original supplement number supply the
            // credits deducted below; the Length and Count checks leave each credit at zero for an
            // empty result.
            CorrectionVehicleSupplementDto[] suppVehDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(
                supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),
                irpSessionContext.getOldSupplementNbr(), supplementDto.getUId());
                
            List<CorrectionVehiclePermitCreditDto> permitCredits = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(),
                 irpSessionContext.getOldSupplementNbr(), 0, supplementDto.getUId());

            decimal credit = 0.00M;
            decimal permit = 0.00M;
            decimal cntyStateCreditConAmt = 0.00M;
            decimal tempAuthCredit = 0.00M;
            if (suppVehDtos.Length > 0)
            {
                credit = suppVehDtos.Sum(a => a.CountyCreditConsumedAmt);
                cntyStateCreditConAmt = suppVehDtos.Sum(a => a.CntyStateCreditConAmt);
            }

            if (permitCredits.Count > 0)
            {
                permit = permitCredits.Sum(a => a.ActualCreditPermitAmount);
            }



            // GVW credit is consumed only for supplements that are neither AUD nor EOD at the
            // mileage level; it fills tempAuthCredit by ref, which otherwise stays zero. The
            // invoice number passed is the one already set on entInvDto.
            if (!StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD") &&
                !(StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "EOD") && 
                  StringUtil.equalsIgnoreCase(irpSessionContext.OperationLevel, Constants.ErrorCorrectionModule.Mileage)))
            {
                _iBillingCommandService.GVWConsumeAndUpdate(supplementDto, entInvDto.InvoiceNo, irpSessionContext,
                                  supplementDto.AccountNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm,
                                  supplementDto.FltNbr, irpSessionContext.getOldSupplementNbr(), ref tempAuthCredit);
            }

            //Deduct the county, county state and permit credits from the amount due in the base jurisdiction's currency

            if (Constants.IsCanadianJurisdiction)
            {
                // A positive total loses the county, county-state and permit credits but does not
                // drop below zero; the temporary authority credit is then taken only if it fits.
                // Example: 500 - 100 - 50 - 400 is negative, so the total becomes 0 and a
                // tempAuthCredit of 20 is skipped; with permit 100 it becomes 250, then 230. A
                // negative total loses the three credits without a floor and ignores
                // tempAuthCredit; zero is unchanged.
                if (amt > 0)
                {
                    if ((amt - credit - cntyStateCreditConAmt - permit) >= 0)
                    {
                        amt = amt - credit - cntyStateCreditConAmt - permit;
                    }
                    else
                    {
                        amt = 0;
                    }

                    if ((amt - tempAuthCredit) >= 0)
                    {
                        amt = amt - tempAuthCredit;
                    }
                }
                else if (amt < 0)
                {
                    amt = amt - credit;
                    amt = amt - cntyStateCreditConAmt;
                    amt = amt - permit;
                }
            }
            else
            {
                // The same deduction rule, applied to amtUsd for a non-Canadian base jurisdiction.
                if (amtUsd > 0)
                {
                    if ((amtUsd - credit - cntyStateCreditConAmt - permit) >= 0)
                    {
                        amtUsd = amtUsd - credit - cntyStateCreditConAmt - permit;
                    }
                    else
                    {
                        amtUsd = 0;
                    }

                    if ((amtUsd - tempAuthCredit) >= 0)
                    {
                        amtUsd = amtUsd - tempAuthCredit;
                    }
                }
                else if (amtUsd < 0)
                {
                    amtUsd = amtUsd - credit;
                    amtUsd = amtUsd - cntyStateCreditConAmt;
                    amtUsd = amtUsd - permit;
                }
            }

            amt = StringUtil.ConvertToDecimal(amt);
            // amt becomes the original and due CAD amounts and amtUsd the USD ones; the invoice
            // status copies the supplement state, which is "I" when called from
            // generateAuditBilling.
            entInvDto.setInvoiceStatus(supplementDto.getSuppStateInd());
            entInvDto.OriginalInvoiceAmtCad = amt;
            entInvDto.OriginalInvoiceAmtUsd = StringUtil.ConvertToDecimal(amtUsd);
            entInvDto.InvoiceAmtDueCad = amt;
            entInvDto.InvoiceAmtDueUsd = StringUtil.ConvertToDecimal(amtUsd);
            // The rounded USD due uses Math.Round with no digits, which rounds midpoints to even:
            // 12.5 gives 12 and 13.5 gives 14.
            entInvDto.InvoiceAmtDueRoundedUsd = Math.Round(StringUtil.ConvertToDecimal(Math.Round(amtUsd)));
            entInvDto.setLastUpdTs(DateTime.Now);
            entInvDto.setLastUpdUserId(irpSessionContext.getUserId());
            entInvDto.OfficeId = irpSessionContext.OfficeId;
            entInvDto.SessionNbr = supplementDto.SessionNbr;
            entInvDto.WorkStationId = irpSessionContext.WorkstationId;
            // Recalculation updates the existing invoice; otherwise the invoice is inserted and
            // logged with an insert after-image.
            if (isRecalculate)
            {

                // The stored invoice is read by the supplement's invoice number only for the
                // before image; the update itself writes entInvDto.
                var oldEntInv = _entInvoiceDao.fetchInvDtls(supplementDto.getInvoiceNbrInd(), string.Empty);

                transLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", TransLog.INVOICE_PROGRAM_IND, oldEntInv.getString());
                _entInvoiceDao.updateEntInv(entInvDto);
                transLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", TransLog.INVOICE_PROGRAM_IND, entInvDto.getString());
            }
            else
            {
                _entInvoiceDao.insertInv(entInvDto);
                transLog.insertTransLog(irpSessionContext,
                                            irpSessionContext.getTransectionId(), DBTablesNames.MCS_INVOICE, "I", "A", TransLog.INVOICE_PROGRAM_IND, entInvDto.getString());
            }
        }

        /// <summary>
        /// Builds a correction fee row for a penalty type from the supplement's keys and last user,
        /// the fee's amount and the correction supplement's uid; the office id is not set here but
        /// by the upsert loop in generateAuditBilling before saving.
        /// </summary>
        private CorrectionSupplementFeeDto ConvertToSuppFeeDto(string adminFeeType, CorrectionSupplementDto correctionSupplementDto, SupplementDto supplementDto, SuppFeeDto supFee)
        {
            CorrectionSupplementFeeDto correctionSuppFeeDto = new CorrectionSupplementFeeDto();
            correctionSuppFeeDto.setAccountNbr(supplementDto.getAccountNbr());
            correctionSuppFeeDto.setFltNbr(supplementDto.getFltNbr());
            correctionSuppFeeDto.setFltExpCcyy(supplementDto.getFltExpCcYy());
            correctionSuppFeeDto.setFltExpMm(supplementDto.getFltExpMm());
            correctionSuppFeeDto.setAdmFeeType(adminFeeType);
            correctionSuppFeeDto.AdmFeeM = supFee.AdmFeeM;
            correctionSuppFeeDto.setSuppNbr(supplementDto.getSuppNbr());
            correctionSuppFeeDto.setUid(correctionSupplementDto.getCorUid());
            correctionSuppFeeDto.setlastUpdTs(DateTime.Now);
            correctionSuppFeeDto.setLastUpdUserid(supplementDto.getLastUpdUserId());
            return correctionSuppFeeDto;
        }

        /// <summary>
        /// Rebuilds fees and amounts for an existing audit invoice. The first scope deletes all
        /// correction supplement fees and every SHP vehicle fee of the correction and completes on
        /// its own; the second recomputes the mailing method, fees and adjustments, updates the
        /// invoice in place and saves comments. Returns errors with anything the mailing-fee step
        /// adds; exceptions are logged and rethrown wrapped.
        /// </summary>
        public AppErrors reCalculateAuditBilling(SessionContext context, AppErrors errors, SupplementDto suppDto,
            EntInvoiceDto entInvDto, OverrideSupfeeDto overrideSupfeeDto, decimal mailingFee,
            decimal adjMailingFee, bool mailIn, List<CommentDtoVO> IMcommentList,
            List<CommentDtoVO> IFcommentList, List<CommentDtoVO> IcommentList, string remoteAddr)
        {
            logger.debug("Entering into AuditBillingQueryService.reCalculateAuditBilling()");
            IrpTransLog irptransLog = _irpTransLog;
            TransactionOptions transOptions = new TransactionOptions();
            transOptions.IsolationLevel = IsolationLevel.ReadCommitted;
            transOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            // Here the names match their use: totalAmountCad feeds the CAD invoice fields and
            // totalAmountUsd the USD ones.
            decimal totalAmountCad = 0.0M;
            decimal totalAmountUsd = 0.00M;
            try
            {

                using (var transScope = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {
                    //Remove the corrected supplement fees and the shipping permit fees before recalculating.
                    deleteCorrectionSupplementFee(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy,
                        suppDto.FltExpMm, suppDto.UId, context.SupplementNbr);

                    //IRP-2502 - Permit Credit consumption ocurring for SHP irrespective of user selecting 1Shipping permit
                    CorrectionVehicleSupplementDto[] suppVehDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(suppDto.AccountNbr,
                                                                suppDto.FltNbr, suppDto.FltExpCcYy,
                                                                suppDto.FltExpMm, context.OldSupplementNbr,
                                                                context.CorUid);

                    // One SHP fee deletion per correction vehicle of the original supplement, so
                    // no shipping permit fee carries into the recalculation.
                    foreach (var suppDtoVeh in suppVehDtos)
                    {
                        _correctionVehicleSuppFeeDao.deleteCorrVehSuppFeeDto(suppDto.AccountNbr,
                            suppDto.FltNbr, suppDto.FltExpCcYy,
                            suppDto.FltExpMm, context.OldSupplementNbr,
                            suppDtoVeh.VehID, "SHP", context.CorUid);
                    }

                    // Without an outer transaction the deletions commit here, independently of the
                    // second scope, and are not restored if it fails; with one, both wait for it.
                    transScope.Complete();
                }

                using (var transScope = new TransactionScope(TransactionScopeOption.Required, transOptions))
                {
                    // The stored supplement is read to compare its mailing method with the
                    // caller's choice.
                    SupplementDto supDto = _iBillingQueryService.searchSupplementsFor(suppDto.AccountNbr,
                                            suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

                    if (mailIn)
                    {
                        // For mail-in the mailing fee is recalculated with a zero adjustment, and
                        // remoteAddr goes where generateAuditBilling passes the workstation id.
                        _iAuditBillingQueryService.calculateMailingFeeForAuditErrorCorr(context, suppDto, entInvDto, mailIn,
                                                    0M, false, remoteAddr, errors, false);

                    }

                    //IRP800
                    if (!StringUtil.equalsIgnoreCase(supDto.MailF, mailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In))
                    {
                        // MailF is rewritten only when the stored method differs from the chosen
                        // one, e.g. a stored walk-in with mailIn true becomes mail-in; remoteAddr
                        // is stored as the workstation id.
                        SupplementDto sup = _supplementDao.getSupplement(suppDto.AccountNbr,
                                            suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                        irptransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP,
                                            "U", "B", TransLog.INVOICE_PROGRAM_IND, sup.getString());
                        sup.MailF = mailIn ? Constants.MailingMethods.Mail_In : Constants.MailingMethods.Walk_In;
                        sup.WorkStationId = remoteAddr;
                        sup.LastUpdTs = System.DateTime.Now;
                        sup.LastUpdUserId = context.UserId;
                        sup.OfficeId = context.OfficeId;
                        _supplementDao.updateSupplementFor(sup);

                        irptransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP,
                                            "U", "A", TransLog.INVOICE_PROGRAM_IND, suppDto.getString());
                    }



                    //IRP762
                    var CorrSuppFeeList = _iAuditBillingQueryService.convertCorrectionVehicleSupFeeDataIntoCorrectionSuppFee(suppDto, mailingFee, overrideSupfeeDto, context, adjMailingFee);

                    // Fee rows rebuilt from vehicle supplement data with mailingFee and
                    // adjMailingFee are upserted update-first and summed into the CAD total in a
                    // Canadian jurisdiction or the USD total otherwise; no denial fees are added
                    // on this path.
                    for (int i = 0; CorrSuppFeeList != null && i < CorrSuppFeeList.Count; i++)
                    {
                        if (_correctionSupplementFeeDao.update(CorrSuppFeeList[i]) == 0)
                        {
                            _correctionSupplementFeeDao.insert(CorrSuppFeeList[i]);
                        }
                        if (Constants.IsCanadianJurisdiction)
                        {
                            totalAmountCad += CorrSuppFeeList[i].getAdmFeeM();
                        }
                        else
                        {
                            totalAmountUsd += CorrSuppFeeList[i].getAdmFeeM();
                        }
                    }

                    // Null-safe version of the quarterly check; a "Y" flag adds the QR#:1 marker
                    // once.
                    if (suppDto.QuatPaymF != null && suppDto.QuatPaymF.Trim() == "Y")
                    {
                        if (!entInvDto.getProgramTxn().Contains("QR#:1"))
                        {
                            entInvDto.setProgramTxn(entInvDto.getProgramTxn() + ";QR#:1");
                        }
                    }

                    // Every audit adjustment goes wholly to the base currency total, without the
                    // per-country split used in generateAuditBilling, and is restamped with the
                    // invoice number and date already on entInvDto.
                    List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentList = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(suppDto.AccountNbr,
                        suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

                    foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto in auditFeeAdjustmentList)
                    {
                        if (Constants.IsCanadianJurisdiction)
                        {
                            totalAmountCad += auditFeeAdjustmentDto.FeeDueM;
                        }
                        else
                        {
                            totalAmountUsd += auditFeeAdjustmentDto.FeeDueM;
                        }
                        irptransLog.insertTransLog(context, context.getTransectionId(),
                            DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT, "U", "B", TransLog.INVOICE_PROGRAM_IND, auditFeeAdjustmentDto.getString());

                        // entInvDto must already carry the invoice number; it is not fetched here.
                        auditFeeAdjustmentDto.InvoiceNbr = entInvDto.InvoiceNo;
                        auditFeeAdjustmentDto.InvoiceDt = entInvDto.getInvoiceDt();
                        auditFeeAdjustmentDto.LastUpdTs = DateTime.Now;
                        auditFeeAdjustmentDto.LastUpdUserid = context.getUserId();

                        _mcsIrAuditFeeAdjustmentDao.updateMcsIrAuditFeeAdjustmentDto(auditFeeAdjustmentDto);
                        irptransLog.insertTransLog(context, context.getTransectionId(),
                            DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT, "U", "A", TransLog.INVOICE_PROGRAM_IND, auditFeeAdjustmentDto.getString());
                    }

                    // true makes the helper update the existing invoice instead of inserting a new
                    // one.
                    CalculateAmountUSDAndUpdateInvoiceTable(entInvDto, suppDto, context, irptransLog, true, ref totalAmountCad, ref totalAmountUsd);

                    int invNo = -1;
                    int invLineNo = -1;
                    if (IMcommentList != null && IMcommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(
                            AppType.IRP,
                            context,
                            IMcommentList,
                            invNo,
                            invLineNo,
                            "INVMA",
                            TransLog.INVOICE_PROGRAM_IND
                        );
                    }
                    if (IFcommentList != null && IFcommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(
                            AppType.IRP,
                            context,
                            IFcommentList,
                            invNo,
                            invLineNo,
                            "INVFO",
                            TransLog.INVOICE_PROGRAM_IND
                        );
                    }
                    if (IcommentList != null && IcommentList.Count > 0)
                    {
                        _iCommentCommandService.insertupdateCommentDto(
                            AppType.IRP,
                            context,
                            IcommentList,
                            invNo,
                            invLineNo,
                            "INVCH",
                            TransLog.INVOICE_PROGRAM_IND
                        );
                    }
                    // Commits the second scope; the deletions were completed separately.
                    transScope.Complete();
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while inserting AuditBillingQueryService.reCalculateAuditBilling() from database.", ex);
                throw new Exception("Exception while updating AuditBillingQueryService.reCalculateAuditBilling() from database." + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Entering into AuditBillingQueryService.reCalculateAuditBilling()");
            return errors;
        }

        public void insertCorrectionSupplementFee(CorrectionSupplementFeeDto correctionSupplementFeeDtoInsert)
        {
            logger.debug("entering AuditBillingQueryService.insertCorrectionSupplementFee()");
            try
            {
                // Inserts the row as given; office, uid and timestamps must already be set by the
                // caller.
                _correctionSupplementFeeDao.insert(correctionSupplementFeeDtoInsert);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at  AuditBillingQueryService.insertCorrectionSupplementFee():" + e.Message, e);
                throw new Exception("Exception at AuditBillingQueryService.insertCorrectionSupplementFee():" + e.Message, e);
            }
            logger.debug("exiting AuditBillingQueryService.insertCorrectionSupplementFee()");
        }

        public void deleteCorrectionSupplementFee(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int uid, short suppNbr)
        {
            logger.debug("entering AuditBillingQueryService.deleteCorrectionSupplementFee()");
            try
            {
                // Removes every correction supplement fee for the account, fleet, expiry,
                // correction uid and supplement number; reCalculateAuditBilling relies on this to
                // rebuild from an empty fee set.
                _correctionSupplementFeeDao.deleteAllCorSupplementFee(accountNbr,
                    fltNbr, fltExpCcYy, fltExpMm, uid, suppNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at  AuditBillingQueryService.deleteCorrectionSupplementFee():" + e.Message, e);
                throw new Exception("Exception at AuditBillingQueryService.deleteCorrectionSupplementFee():" + e.Message, e);
            }
            logger.debug("exiting AuditBillingQueryService.deleteCorrectionSupplementFee()");
        }

        public void updateMcsIrVehCreditforIntCredit (
            SupplementDto supplementDto,
            CorrectionVehicleSupplementDto[] vehicleSupplementDtos
        )
        {
            logger.debug("Entering AuditBillingQueryService.updateMcsIrVehCreditforIntCredit()");
            logger.debug("Exiting AuditBillingQueryService.updateMcsIrVehCreditforIntCredit()");
        }

        /// <summary>
        /// Looks up the fleet's parent RIN, asks the external service for its denials through the
        /// UIC connector and turns the answer into correction fee rows. Error or info messages from
        /// the call go to the session's IrpMessage, and a returned response replaces that with the
        /// IRPPAY62 message.
        /// </summary>
        private List<CorrectionSupplementFeeDto> getDenialSuppFeeDto(SupplementDto SuppDto, OverrideSupfeeDto overrideSupFeeDto, AppErrors errors, SessionContext irpSessionContext)
        {
            List<CorrectionSupplementFeeDto> corrSuppFeeList = null;
            FleetDto fleetInfoDto = _fleetDao.fetchFleet(SuppDto.AccountNbr, SuppDto.FltNbr, SuppDto.FltExpCcYy,
                                                                            SuppDto.FltExpMm);

            // Starts as an empty instance, so the conversion below receives a non-null object even
            // when the service returns no response.
            LcsDenialInfo lcsDenialInfo = new LcsDenialInfo();
            UICInput uicInput = null;
            UICOutput uicOutput = null;
            GetDenialInfoRequest getDenialInfoReq = new GetDenialInfoRequest
            {
                parentRin = fleetInfoDto.FlFleetRin
            };
            uicInput = new UICInput
            {
                ParameterDto = getDenialInfoReq,
                InterfaceName = "VELLENOService",
                UNAME = irpSessionContext.UserId,
                OperationName = "GetDenialInfo"
            };
            // execute takes the session context as well as the request; messages from the call are
            // checked before the response is used.
            uicOutput = _iUICConnectorQueryService.execute(uicInput, irpSessionContext);
            if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
            {
                irpSessionContext.IrpMessage = Constants.AppUtil.extractString(uicOutput.AppErrors);
            }

            if (uicOutput != null)
            {
                if (uicOutput.ResponseDto != null)
                {
                    // The response is cast directly, so any other response type throws
                    // InvalidCastException.
                    lcsDenialInfo = (LcsDenialInfo)uicOutput.ResponseDto;

                    if (lcsDenialInfo != null)
                    {
                        irpSessionContext.IrpMessage = Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPPAY62);
                    }
                }
            }

            // DenialFeeOverride decides whether the fees are charged or waived, so
            // overrideSupFeeDto must not be null.
            corrSuppFeeList = getSuppFeeDtosFromLcsDenialInfo(lcsDenialInfo, irpSessionContext,overrideSupFeeDto.DenialFeeOverride);

            return corrSuppFeeList;
        }

        /// <summary>
        /// Sums denials by account into fee types and returns one correction fee row per positive
        /// total; a null input gives an empty list. NSF denials feed four totals (NSF from Amount,
        /// NSA from AdminFee, NSP from PenaltyFee, NSC from CheckAmt), account 407 feeds TLL and
        /// DFC feeds DFC; other accounts are ignored.
        /// </summary>
        public List<CorrectionSupplementFeeDto> getSuppFeeDtosFromLcsDenialInfo(LcsDenialInfo lcsDenialInfo,
                                                SessionContext context, string overrideFlag)
        {
            List<CorrectionSupplementFeeDto> corrSuppFeeList = new List<CorrectionSupplementFeeDto>();

            if (lcsDenialInfo != null)
            {
                Dictionary<string, decimal> sumDict = new Dictionary<string, decimal>();

                foreach (LcsDenialInfo.LcsDenial linkDenial in lcsDenialInfo.LcsDenials)
                {
                    //Gets a sum of NSF and NA
                    if (linkDenial.Account == "NSF")
                    {
                        // The four NSF-related keys are added together on the first NSF denial, so
                        // checking for NSF alone guards all four.
                        if (!sumDict.ContainsKey("NSF"))
                        {
                            sumDict.Add("NSF", decimal.Zero);
                            sumDict.Add("NSA", decimal.Zero);
                            sumDict.Add("NSP", decimal.Zero);
                            sumDict.Add("NSC", decimal.Zero);
                        }
                        // Example: NSF denials of 100 and 50 with admin fees of 25 each and no
                        // penalty give NSF 150 and NSA 50; NSP stays 0 and yields no row below.
                        sumDict["NSF"] += linkDenial.Amount;
                        sumDict["NSA"] += linkDenial.AdminFee;
                        sumDict["NSP"] += linkDenial.PenaltyFee;
                        sumDict["NSC"] += linkDenial.CheckAmt;
                    }
                    else if (linkDenial.Account == "407")
                    {
                        if (!sumDict.ContainsKey("TLL"))
                        {
                            sumDict.Add("TLL", decimal.Zero);
                        }
                        sumDict["TLL"] += linkDenial.Amount;
                    }
                    else if (linkDenial.Account == "DFC")
                    {
                        if (!sumDict.ContainsKey("DFC"))
                        {
                            sumDict.Add("DFC", decimal.Zero);
                        }
                        sumDict["DFC"] += linkDenial.Amount;
                    }
                }

                foreach (KeyValuePair<string, decimal> kvp in sumDict)
                {
                    // Only totals above zero become rows, keyed by the session's account, fleet,
                    // supplement and correction uid. With override "N" the row charges the total,
                    // with "Y" it charges 0 and is waived, and any other value charges 0 without
                    // the waiver flag; OriFeeM keeps the full total in every case.
                    if (kvp.Value > 0)
                    {
                        CorrectionSupplementFeeDto corrSuppFeeDto = new CorrectionSupplementFeeDto();
                        corrSuppFeeDto.setAccountNbr(context.getAccountNumber());
                        corrSuppFeeDto.setFltNbr(context.getFleetNumber());
                        corrSuppFeeDto.setFltExpCcyy(context.getFleetExpCcYy());
                        corrSuppFeeDto.setFltExpMm(context.getFleetExpMm());
                        corrSuppFeeDto.setSuppNbr(context.getSupplementNbr());
                        corrSuppFeeDto.setAdmFeeType(kvp.Key);
                        corrSuppFeeDto.setAdmFeeM(overrideFlag.Equals("N")?Convert.ToDecimal(kvp.Value):0.00M);
                        corrSuppFeeDto.WaiveFlag = overrideFlag.Equals("Y") ? "Y" : "N";
                        
                        corrSuppFeeDto.setlastUpdTs(DateTime.Now);
                        corrSuppFeeDto.setLastUpdUserid(context.getUserId());
                        corrSuppFeeDto.setOriFeeM(Convert.ToDecimal(kvp.Value));
                        corrSuppFeeDto.OfficeId = context.OfficeId;
                        corrSuppFeeDto.setUid(context.getCorUid());
                        corrSuppFeeList.Add(corrSuppFeeDto);
                    }
                }
            }
            return corrSuppFeeList;
        }
    }
}
