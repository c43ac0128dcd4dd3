/*
 * Takes an IRP supplement through payment: validation, staging of fees and invoice amounts before
 * collection, and the updates and credentials that follow collection. InitPayment_Validate gathers
 * document, carrier and enterprise errors. InitPayment_ProceedAndAddToCart and its by-invoice
 * wrapper run InitPayment_Proceed, which builds service-transaction fee rows for IrpInitpayment,
 * and then obtain a cart id. After collection, doPostPayment finds the supplement or permit by
 * invoice and routes it to error correction, doIrpPostPayment or permit post-payment, then assigns
 * temporary authorizations and prints TEARs. Most updates are bracketed by before and after
 * trans-log rows, and several methods rewrite keys on the caller's SessionContext.
 */
using Unity;
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using System.Transactions;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Dto.UIC;
using IRPUICOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.UICService.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using Ionic.Zip;
using Newtonsoft.Json;



namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Every method works against the SessionContext it is given and the injected DAOs and
    /// services. Apart from the static logger, the instance state that changes during calls is the
    /// vehicleIdsToGenerateTears list, which doPostPayment adds to and generateTear hands to the
    /// TEAR printer, and the message string that generateTear passes by reference to that printer.
    /// Because this state lives on the instance, how long the container keeps one instance decides
    /// whether values from an earlier call are still present in a later one.
    /// </summary>
    public class PaymentCommandService : IPaymentCommandService
    {

        /// <summary>
        /// One logger is shared by all instances. Its entry and exit messages are the main trace of
        /// which step was reached when a wrapped exception is rethrown.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PaymentCommandService));
        private static DateTime lastCurrentTime = DateTime.Now;

        #region Field Declarations
        /// <summary>
        /// Kept so that CredencialAssignment and TaCabCardPrint can be resolved at the moment
        /// doPostPayment and generateTear need them, rather than injected once through the
        /// constructor. Each resolve returns whatever instance the container's registration yields.
        /// </summary>
        private IUnityContainer _iUnityContainer = null;
        private FleetDao _fleetDao;
        private IrpTransLog _irpTransLog;
        private PhxRegFailDao _phxRegFailDao;
        private RegistrantDao _registrantDao;
        private SupplementDao _supplementDao;
        private VehicleSupplementDao _vehicleSupplementDao;
        private SuppFeeDao _suppFeeDao;
        private PermitSuppDao _permitSuppDao;
        private McsIrWebProcessDao _mcsIrWebProcessDao;
        private IAccountQueryService _iAccountQueryService;
        private IEntCustomerQueryService _iEntCustomerQueryService;
        private ICustomerQueryService _iCustomerQueryService;
        private IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private IErrorCorrectionPaymentCommandService _iErrorCorrectionPaymentCommandService;
        private IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private IUICConnectorQueryService _iUICConnectorQueryService;
        private IPermitCommandService _iPermitCommandService;
        private IPaymentQueryService _iPaymentQueryService;
        private IVehicleQueryService _iVehicleQueryService;
        private ISupplementQueryService _iSupplementQueryService;
        private TransLog _transLog;
        private ActivityLog _activityLog;
        private IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private IFleetQueryService _iFleetQueryService;
        private ServiceTransDao _serviceTransDao;
        private EntInvoiceDao _entInvoiceDao;
        private CdSrvcFeeTypeDao _cdSrvcFeeTypeDao;
        private MvSrvcTransFeeDao _mvSrvcTransFeeDao;
        private McsPaymentPlanDao _mcsPaymentPlanDao;
        private IMcsIrVehCreditCommandService _iMcsIrVehCreditCommandService;
        private IEntPaymentQueryService _iEntPaymentQueryService;
        private IMcsIrWebProcessingCommandService _iMcsIrWebProcessingCommandService;
        private IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private ICodeTableQueryService _iCodeTableQueryService;
        private IFleetSupplementQueryService _iFleetSupplementQueryService;
        private IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private IBillingQueryService _iBillingQueryService;
        private VehicleFeeDao _vehicleFeeDao;



        /// <summary>
        /// These document-tracking action codes are plain private strings that nothing in this
        /// class reassigns. Each is published unchanged through the matching read-only DOCTRACK_
        /// property below. Some property names differ from their fields: OVERPAYMNT returns
        /// DOC_TRACK_ACTION_OVERPAY, EXTRAPREPAY returns DOC_TRACK_ACTION_EXCESSPREPAYMENT, and the
        /// three TOESCROW properties return the transfer fields. Changing a value here changes what
        /// every caller of the property receives.
        /// </summary>
        private string DOC_TRACK_ACTION_CREDIT = "ACCCRD";
        private string DOC_TRACK_ACTION_DEBIT = "ACCDEB";
        private string DOC_TRACK_ACTION_TRACK = "TRACK";
        private string DOC_TRACK_ACTION_ADJUST = "ADJUST";
        private string DOC_TRACK_ACTION_ESC_ADJUST = "ESCADJ";
        private string DOC_TRACK_ACTION_REFUND = "REFUND";
        private string DOC_TRACK_ACTION_CANCEL = "CANCEL";
        private string DOC_TRACK_ACTION_USED_CREDIT = "USDCRD";
        private string DOC_TRACK_ACTION_TRANSFER = "ESCTRN";
        private string DOC_TRACK_ACTION_PAYFROMESCROW = "ESCPAY";
        private string DOC_TRACK_ACTION_OVERPAY = "OVPMNT";
        private string DOC_TRACK_ACTION_ESCDEPOSIT = "ESCDEP";
        private string DOC_TRACK_ACTION_EXCESSPREPAYMENT = "EXPRPY";
        private string DOC_TRACK_ACTION_BONDTRANSFER = "BNDTRN";
        private string DOC_TRACK_ACTION_IFTAPREPAYTRANSFER = "PRETRN";
        private string DOC_TRACK_ACTION_IRPPREPAYTRANSFER = "IPRETR";
        private string DOC_TRACK_ACTION_SUPPPAYMNTCANCEL = "SUPCNL";
        private string DOC_TRACK_ACTION_TAXPAYMNTCANCEL = "TAXCNL";



        //TFS#12265
        List<int> vehicleIdsToGenerateTears = new List<int>();

        /// <summary>
        /// Filled by reference in generateTear's call to print4Supplement, and a non-empty value
        /// after that call is copied into the caller's AppErrors. Because it is a field and not a
        /// local, its value outlives the call on this instance.
        /// </summary>
        private string message = "";

        #endregion

        #region Constructor
        /// <summary>
        /// Stores each injected dependency in its field and does nothing else. No dependency is
        /// checked for null, so a missing registration only shows up later as a
        /// NullReferenceException inside whichever method first uses that field, wrapped by that
        /// method's catch block.
        /// </summary>
        public PaymentCommandService(FleetDao fleetDao, IrpTransLog irpTransLog, PhxRegFailDao phxRegFailDao, RegistrantDao registrantDao, PermitSuppDao permitSuppDao,
            SupplementDao supplementDao, VehicleSupplementDao vehicleSupplementDao,
            SuppFeeDao suppFeeDao, IPaymentQueryService iPaymentQueryService, IVehicleQueryService iVehicleQueryService,
            ISupplementQueryService iSupplementQueryService,
            IUnityContainer iUnityContainer, TransLog transLog, ActivityLog activityLog, ServiceTransDao serviceTransDao, EntInvoiceDao entInvoiceDao,
            CdSrvcFeeTypeDao cdSrvcFeeTypeDao, IUICConnectorQueryService iUICConnectorQueryService, IFleetQueryService iFleetQueryService, IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService,
            IAccountQueryService iAccountQueryService, IMcsIrVehCreditCommandService iMcsIrVehCreditCommandService, McsIrWebProcessDao mcsIrWebProcessDao,
            IErrorCorrectionPaymentCommandService iErrorCorrectionPaymentCommandService, MvSrvcTransFeeDao mvSrvcTransFeeDao, IPermitCommandService iPermitCommandService, IIRPUICPaymentQueryService iRPUICPaymentQueryService, ICustomerQueryService iCustomerQueryService, McsPaymentPlanDao mcsPaymentPlanDao,
            IEntPaymentQueryService iEntPaymentQueryService, IDocumentTrackingQueryService iDocumentTrackingQueryService, IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            IMcsIrWebProcessingCommandService iMcsIrWebProcessingCommandService, IEntCustomerQueryService iEntCustomerQueryService,
            ICodeTableQueryService iCodeTableQueryService,
            IFleetSupplementQueryService iFleetSupplementQueryService,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IBillingQueryService iBillingQueryService, VehicleFeeDao vehicleFeeDao)
        {
            _iUnityContainer = iUnityContainer;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iMcsIrWebProcessingCommandService = iMcsIrWebProcessingCommandService;
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iMcsIrVehCreditCommandService = iMcsIrVehCreditCommandService;
            _iPermitCommandService = iPermitCommandService;
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iEntPaymentQueryService = iEntPaymentQueryService;
            _iAccountQueryService = iAccountQueryService;
            _mcsIrWebProcessDao = mcsIrWebProcessDao;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _permitSuppDao = permitSuppDao;
            _mvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _entInvoiceDao = entInvoiceDao;
            _cdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _serviceTransDao = serviceTransDao;
            _iErrorCorrectionPaymentCommandService = iErrorCorrectionPaymentCommandService;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _transLog = transLog;
            _activityLog = activityLog;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetDao = fleetDao;
            _irpTransLog = irpTransLog;
            _phxRegFailDao = phxRegFailDao;
            _supplementDao = supplementDao;
            _suppFeeDao = suppFeeDao;
            _registrantDao = registrantDao;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _iBillingQueryService = iBillingQueryService;
            _vehicleFeeDao = vehicleFeeDao;

        }
        #endregion

        /// <summary>
        /// Read-only accessors over the private action codes above, so callers can use the codes
        /// without reaching the fields. Each getter returns its field as it is.
        /// </summary>
        public string DOCTRACK_ACTION_CREDIT { get { return DOC_TRACK_ACTION_CREDIT; } }
        public string DOCTRACK_ACTION_TRACK { get { return DOC_TRACK_ACTION_TRACK; } }
        public string DOCTRACK_ACTION_USED_CREDIT { get { return DOC_TRACK_ACTION_USED_CREDIT; } }
        public string DOCTRACK_ACTION_CANCEL { get { return DOC_TRACK_ACTION_CANCEL; } }
        public string DOCTRACK_ACTION_REFUND { get { return DOC_TRACK_ACTION_REFUND; } }
        public string DOCTRACK_ACTION_DEBIT { get { return DOC_TRACK_ACTION_DEBIT; } }
        public string DOCTRACK_ACTION_ADJUST { get { return DOC_TRACK_ACTION_ADJUST; } }
        public string DOCTRACK_ACTION_ESC_ADJUST { get { return DOC_TRACK_ACTION_ESC_ADJUST; } }
        public string DOCTRACK_ACTION_TRANSFER { get { return DOC_TRACK_ACTION_TRANSFER; } }
        public string DOCTRACK_ACTION_PAYFROMESCROW { get { return DOC_TRACK_ACTION_PAYFROMESCROW; } }
        public string DOCTRACK_ACTION_OVERPAYMNT { get { return DOC_TRACK_ACTION_OVERPAY; } }
        public string DOCTRACK_ACTION_ESCDEPOSIT { get { return DOC_TRACK_ACTION_ESCDEPOSIT; } }
        public string DOCTRACK_ACTION_EXTRAPREPAY { get { return DOC_TRACK_ACTION_EXCESSPREPAYMENT; } }
        public string DOCTRACK_ACTION_BONDTRANSFERTOESCROW { get { return DOC_TRACK_ACTION_BONDTRANSFER; } }
        public string DOCTRACK_ACTION_IFTAPREPAYTRANSFERTOESCROW { get { return DOC_TRACK_ACTION_IFTAPREPAYTRANSFER; } }
        public string DOCTRACK_ACTION_IRPPREPAYTRANSFERTOESCROW { get { return DOC_TRACK_ACTION_IRPPREPAYTRANSFER; } }
        public string DOCTRACK_ACTION_SUPPPAYMENTCANCEL { get { return DOC_TRACK_ACTION_SUPPPAYMNTCANCEL; } }
        public string DOCTRACK_ACTION_TAXPAYMENTCANCEL { get { return DOC_TRACK_ACTION_TAXPAYMNTCANCEL; } }


        /// <summary>
        /// Stages a supplement for payment inside one ReadCommitted transaction. Unless the context
        /// is a quarterly payment, it reloads the stored supplement and copies payment choices from
        /// supplementDto onto it. It then updates any payment-plan rows, sets the invoice amount
        /// due to netDue, and makes the stored supplement fees match SuppFeeDtos by updating,
        /// inserting and deleting rows. In every case it then replaces the service-transaction fee
        /// rows for the context's transaction id with mvSrvcTransFeeDtoList. InitPayment_Proceed
        /// reads a null IrpErrors on the returned response as success.
        /// </summary>
        public PrePaymentResponseDto IrpInitpayment(SupplementDto supplementDto, SuppFeeDto[] SuppFeeDtos,
            SessionContext context, DateTime rcptDate, bool isCallingFromEnterprise, Dictionary<string, int> enterpriseData, decimal netDue,
            string setAppealFlg, List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList)
        {
            logger.debug("Entering in  PaymentQueryService.IrpInitpayment()");

            SupplementDao _supplementDao = this._supplementDao;
            AppErrors appErrors = new AppErrors();
            IrpTransLog irpTransLog = this._irpTransLog;
            SuppFeeDao _suppFeeDao = this._suppFeeDao;
            String userId = context.getUserId();
            // One timestamp is taken here and reused for the supplement, the invoice and the
            // updated fee rows, so they agree. Newly inserted fee rows and service-transaction fee
            // rows stamp DateTime.Now separately, so their times can differ by however long the
            // method takes.
            DateTime sysDate = DateTime.Now;
            EntInvoiceDto entInvoiceDao = null;
            EntInvoiceDao _entInvoiceDao = this._entInvoiceDao;
            int finTransId = 0;

            PrePaymentResponseDto prePaymentResponseDto = new PrePaymentResponseDto();
            TransactionOptions txOptions;
            txOptions = new TransactionOptions();
            // The timeout is built as hours, minutes and seconds, so the setting counts minutes: a
            // TransactionTimeout of 5 gives a five-minute limit before the scope aborts.
            // doIrpPostPayment and setReleaseAppealDt build the same options.
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

            try
            {
                // Required joins a transaction already open on the caller's side, or starts a new
                // one. Every write below, including trans-log rows written through the DAOs,
                // commits only if scope.Complete() is reached. Any exception, including the
                // invoice checks, leaves the scope uncompleted, and the work is rolled back when
                // the using block disposes it.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {

                    // The row that gets updated is this freshly loaded copy, keyed from the
                    // session context, not the supplementDto argument. Only selected fields of the
                    // argument are copied onto it below, so other values in supplementDto never
                    // reach the database.
                    SupplementDto supplementDtoBackup = _supplementDao.getSupplement(Convert.ToInt32(context.AccountNumber), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());

                    // Quarterly payments skip the whole supplement, invoice and supplement-fee
                    // block. For them, only the service-transaction fee rows after this block are
                    // rewritten.
                    if (!context.IsQuarterlyPayment)
                    {
                        // Negative session and transaction numbers are treated as unset and
                        // replaced with 0 on the caller's context before anything is logged. For
                        // example, a session number of -1 becomes 0, so the trans-log rows and the
                        // supplement's session number never receive a negative value from here.
                        if (context.getSessionNbr() < 0)
                        {
                            context.setSessionNbr(0);
                        }


                        if (context.getTransectionId() < 0)
                        {
                            context.setTransectionId(0);
                        }
                        // The B row records the supplement exactly as loaded, before any field
                        // changes. The A row written after the edits lets the two images be
                        // compared under the same transaction id.
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, supplementDtoBackup.getString());


                        supplementDtoBackup.setPaymentOption(supplementDto.getPaymentOption());
                        // The financial transaction is cleared to 0 while staging.
                        // doIrpPostPayment later writes the real payment collection id and sets
                        // the state to P.
                        supplementDtoBackup.setFinancialTrans(0);
                        supplementDtoBackup.setAPPEAL_F(setAppealFlg);
                        supplementDtoBackup.ElecDeliveryType = supplementDto.ElecDeliveryType;
                        supplementDtoBackup.RprntComment = supplementDto.RprntComment;
                        // The appeal date moves to today only when the flag is Y, in any case.
                        // With N or any other value the stored appeal date is left as it was,
                        // while APPEAL_F is still overwritten.
                        if (StringUtil.equalsIgnoreCase(setAppealFlg, "Y"))
                            supplementDtoBackup.setAppealDate(DateTime.Today);
                        supplementDtoBackup.setLatepayPenOverF(supplementDto.getLatepayPenOverF());
                        supplementDtoBackup.setShipChk(supplementDto.getShipChk());
                        supplementDtoBackup.setPayReceiptDt(supplementDto.getPayReceiptDt());
                        supplementDtoBackup.BatchCredF = supplementDto.BatchCredF;
                        supplementDtoBackup.MailF = supplementDto.MailF;
                        // A session number already above zero is kept. Only a stored value of 0 or
                        // less is filled from the context, which the step above has made at least
                        // 0.
                        if (!(supplementDtoBackup.getSessionNbr() > 0))
                        {
                            supplementDtoBackup.setSessionNbr(Convert.ToInt32(context.getSessionNbr()));
                        }
                        supplementDtoBackup.setLastUpdUserId(context.getUserId());
                        supplementDtoBackup.setLastUpdTs(sysDate);
                        supplementDtoBackup.OfficeId = context.OfficeId;
                        // A null or empty service location is ignored; any other value
                        // overwrites the stored location.
                        if (!String.IsNullOrEmpty(supplementDto.SrvcLocation))
                        {
                            supplementDtoBackup.SrvcLocation = supplementDto.SrvcLocation;
                        }

                        // The after image is logged before updateSupplementFor runs, so it shows
                        // the values being written. If the update fails, the transaction rolls
                        // back the log row and the change together.
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                       DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, supplementDtoBackup.getString());
                        _supplementDao.updateSupplementFor(supplementDtoBackup);

                        //quarplan
                        if (supplementDtoBackup.QuatPaymF.Trim() == "Y")
                        {
                            List<McsPaymentPlanDto> mcsPaymentPlanDto = _mcsPaymentPlanDao.getMcsPaymentPlanDtos(supplementDtoBackup.AccountNbr, supplementDtoBackup.FltExpCcYy, supplementDtoBackup.FltExpMm, supplementDtoBackup.FltNbr, supplementDtoBackup.SuppNbr);
                            foreach (McsPaymentPlanDto item in mcsPaymentPlanDto)
                            {
                                _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, item.getString());

                                item.FinancialTrans = supplementDtoBackup.FinancialTrans;
                                item.PayDate = supplementDtoBackup.PaymentD;
                                item.PayRecieptDt = supplementDtoBackup.PayReceiptDt;
                                item.LastUpdUserid = context.UserId;
                                item.LastUpdTs = supplementDtoBackup.LastUpdTs;
                                item.OfficeId = context.OfficeId;
                                item.WorkStationId = context.WorkstationId;
                                _mcsPaymentPlanDao.updateMcsPaymentPlanDto(item);

                                _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                      DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, item.getString());
                            }
                        }
                        // The invoice is looked up by the supplement's invoice number. A missing
                        // invoice, or one whose number is below 1, stops the payment. The
                        // exception is thrown inside the scope, so the supplement and plan updates
                        // above are rolled back, and the outer catch rethrows it as a plain
                        // Exception with the business exception as InnerException.
                        entInvoiceDao = _entInvoiceDao.fetchInvDtls(supplementDtoBackup.getInvoiceNbrInd(), "");
                        if (entInvoiceDao == null || entInvoiceDao.getInvoiceNo() < 1)
                        {
                            throw new INoInvoiceBusinessException("Payment only done after the invoice.");
                        }

                        // An invoice with status P, after trimming, has already been paid. It is
                        // rejected the same way, and the message carries the invoice number so the
                        // operator can find it.
                        if (entInvoiceDao.getInvoiceStatus().Trim().Equals("P"))
                        {
                            throw new INoInvoiceBusinessException("Payment already done for this invoice -" + entInvoiceDao.getInvoiceNo());
                        }
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_INVOICE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDao.getString());

                        // Only one currency's amount due is set, chosen by jurisdiction. The
                        // original amount is reset to the same net due. Outside a Canadian base the
                        // net due is the invoice's CAD and USD amounts (the payment page's Net Due),
                        // so the USD due takes it whole and the CAD due, now counted in it, is cleared.
                        if (Constants.IsCanadianJurisdiction)
                        {
                            entInvoiceDao.InvoiceAmtDueCad = Convert.ToDecimal(netDue);
                            entInvoiceDao.OriginalInvoiceAmtCad = entInvoiceDao.InvoiceAmtDueCad;
                        }
                        else
                        {
                            entInvoiceDao.InvoiceAmtDueUsd = Convert.ToDecimal(netDue);
                            entInvoiceDao.OriginalInvoiceAmtUsd = entInvoiceDao.InvoiceAmtDueUsd;
                            entInvoiceDao.InvoiceAmtDueCad = 0;
                        }

                        // Only the amounts chosen above, the audit time, the user and the office
                        // change here; the invoice status is left alone. The before image was
                        // logged before the amount edits, and the after image is logged before
                        // updateEntInv runs.
                        entInvoiceDao.setLastUpdTs(sysDate);
                        entInvoiceDao.setLastUpdUserId(userId);
                        entInvoiceDao.OfficeId = context.OfficeId;
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                        DBTablesNames.MCS_INVOICE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDao.getString());
                        _entInvoiceDao.updateEntInv(entInvoiceDao);

                        //to update or delete or insert data in fee table
                        foreach (SuppFeeDto feeDto in SuppFeeDtos)
                        {
                            // Null slots in SuppFeeDtos are skipped. Each remaining entry is
                            // matched to a stored fee by the context's supplement keys and its
                            // admin fee type, so each entry touches at most the one row that
                            // getSuppFee returns.
                            if (feeDto != null)
                            {
                                feeDto.setlastUpdTs(sysDate);
                                feeDto.setLastUpdUserid(userId);
                                SuppFeeDto supFeeDto = _suppFeeDao.getSuppFee(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr(), feeDto.getAdmFeeType());
                                // An existing row keeps its waive flag, original amount and other
                                // columns. Only the input's amount plus user, time, office and
                                // workstation are written, between a before and an after log row.
                                if (supFeeDto != null)
                                {
                                    _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                     DBTablesNames.MCS_IR_SUP_FEE, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, supFeeDto.getString());
                                    supFeeDto.setAdmFeeM(feeDto.getAdmFeeM());
                                    supFeeDto.setLastUpdUserid(context.UserId);
                                    supFeeDto.setlastUpdTs(sysDate);
                                    supFeeDto.OfficeId = context.OfficeId;
                                    supFeeDto.WorkStationId = context.WorkstationId;
                                    _suppFeeDao.updateSupplementFee(supFeeDto);
                                    _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                      DBTablesNames.MCS_IR_SUP_FEE, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, supFeeDto.getString());


                                }
                                else if (supFeeDto == null && feeDto.getAdmFeeType() == "LPP" && feeDto.getAdmFeeM() > 0)
                                {
                                    // New rows are inserted as given. The LPP and LRR branches do
                                    // the same thing as the final branch, so any fee type without
                                    // a stored row is inserted whatever its amount, including
                                    // zero. Inserted rows take their office id from context.LocId,
                                    // while updated rows above take context.OfficeId. Only an
                                    // after image is logged, because no prior row exists.
                                    feeDto.LastUpdTs = DateTime.Now;
                                    feeDto.LastUpdUserid = context.UserId;
                                    feeDto.OfficeId = context.LocId;
                                    feeDto.WorkStationId = context.WorkstationId;
                                    _suppFeeDao.insertSupplementFee(feeDto);
                                    _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                      DBTablesNames.MCS_IR_SUP_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, feeDto.getString());


                                }
                                else if (supFeeDto == null && feeDto.getAdmFeeType() == "LRR" && feeDto.getAdmFeeM() > 0)
                                {
                                    feeDto.LastUpdTs = DateTime.Now;
                                    feeDto.LastUpdUserid = context.UserId;
                                    feeDto.OfficeId = context.LocId;
                                    feeDto.WorkStationId = context.WorkstationId;
                                    _suppFeeDao.insertSupplementFee(feeDto);
                                    _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                      DBTablesNames.MCS_IR_SUP_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, feeDto.getString());
                                }
                                else if (supFeeDto == null)
                                {
                                    feeDto.LastUpdTs = DateTime.Now;
                                    feeDto.LastUpdUserid = context.UserId;
                                    feeDto.OfficeId = context.LocId;
                                    feeDto.WorkStationId = context.WorkstationId;
                                    _suppFeeDao.insertSupplementFee(feeDto);
                                    _irpTransLog.insertTransLog(context, context.getTransectionId(),
                                      DBTablesNames.MCS_IR_SUP_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, feeDto.getString());

                                }
                            }
                        }

                        // After the inserts and updates, the stored fees are reloaded, and any fee
                        // whose type is absent from SuppFeeDtos is deleted, so the stored set ends
                        // up matching the input by type. Example: stored LPP and REGPTY with input
                        // holding only LPP deletes REGPTY. An empty SuppFeeDtos deletes every
                        // stored fee for the supplement.
                        SuppFeeDto[] suppFees = _suppFeeDao.getSuppFeeFor(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(),
                context.getFleetExpMm(), context.getSupplementNbr()).ToArray();

                        List<SuppFeeDto> suppFeeDtoList = SuppFeeDtos.ToList();
                        foreach (SuppFeeDto feeDto in suppFees)
                        {
                            if (!suppFeeDtoList.Any(a => a.AdmFeeType.Equals(feeDto.AdmFeeType)))
                            {
                                _suppFeeDao.deleteSupplementFee(feeDto.AccountNbr, feeDto.FltNbr, feeDto.FltExpCcyy, feeDto.FltExpMm, feeDto.SuppNbr, feeDto.AdmFeeType);
                            }
                        }

                    }

                    prePaymentResponseDto.setIrpErrors(null);
                    // This step runs for quarterly payments too. Every existing
                    // service-transaction fee row for the context's transaction id is logged as a
                    // D/B image and deleted. Each row of mvSrvcTransFeeDtoList is then stamped
                    // with that id, timestamps, user, office and workstation and inserted. Calling
                    // this again leaves only the latest list, and an empty list leaves the
                    // transaction with no fee rows.
                    List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoListFromDB = _mvSrvcTransFeeDao.getBySrvcTransId(context.getTransectionId());
                    foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeDtoListFromDB)
                    {
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                          DBTablesNames.MV_SRVC_TRANS_FEE, "D", "B", TransLog.MICRO_PAYMENT_PROCESS, mvSrvcTransFeeDto.getString());
                        _mvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(mvSrvcTransFeeDto.SrvcTransFeeNm, mvSrvcTransFeeDto.SrvcTransId);
                    }
                    foreach (MvSrvcTransFeeDto mvSrvcTransFeeDto in mvSrvcTransFeeDtoList)
                    {
                        mvSrvcTransFeeDto.SrvcTransId = context.getTransectionId();
                        mvSrvcTransFeeDto.CreateTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                        mvSrvcTransFeeDto.LastUpdUserid = context.UserId;
                        mvSrvcTransFeeDto.CreateUserid = context.UserId;
                        mvSrvcTransFeeDto.OfficeId = context.OfficeId;
                        mvSrvcTransFeeDto.WorkstationId = context.WorkstationId;
                        _mvSrvcTransFeeDao.insertMvSrvcTransFeeDto(mvSrvcTransFeeDto);
                        _irpTransLog.insertTransLog(context, context.getTransectionId(),
                          DBTablesNames.MV_SRVC_TRANS_FEE, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, mvSrvcTransFeeDto.getString());
                    }   

                    // Reached only when every step above has succeeded. Without it, the using
                    // block disposes the scope and everything is rolled back.
                    scope.Complete();
                }
            }
            catch (Exception es)
            {
                // Any failure, including the invoice business exceptions, is logged and rethrown
                // as a plain Exception with the original as InnerException. Callers must inspect
                // InnerException to tell a business rejection from a database error.
                logger.fatal("Exception in fetching PaymentQueryService.IrpInitpayment() from database." + es.Message, es);
                throw new Exception("Exception at PaymentQueryService.IrpInitpayment(): " + es.Message, es);
            }
            finally
            {

            }

            logger.debug("Ending PaymentQueryService.IrpInitpayment()");

            prePaymentResponseDto.setPaymentRefId(Convert.ToString(finTransId));
            return prePaymentResponseDto;
        }


        /// <summary>
        /// Gives the vehicle's registrant a temporary authorization (TA) number with effective and
        /// expiry dates when the vehicle or the supplement asks for one and the registrant has no
        /// complete TA yet, or when TAType is EXT. assignTvr calls it once per qualifying vehicle.
        /// It writes through the DAOs without its own transaction scope. The AppErrors it returns
        /// is never filled here, so failures surface only as wrapped exceptions.
        /// </summary>
        public AppErrors updateRegistrantDtoForTvr(SessionContext irpSessionContext, String noOfDay, VehicleSupplementDto vehicleSupplementDto,
            SupplementDto supplementDto, EntClientDto entdto, FleetDto fleetDto, string TAType)
        {
            logger.debug("Entering in PaymentQueryService.updateRegistrantDtoForTvr()");
            IrpTransLog irpTransLog = this._irpTransLog;
            AppErrors appErrors = new AppErrors();
            string tvrNumber = string.Empty;
            string logType = String.Empty;
            try
            {
                // The trans-log type depends on the base jurisdiction. ID logs these changes under
                // the payment process type; any other base logs them under the invoice program
                // type.
                logType = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? TransLog.MICRO_PAYMENT_PROCESS : TransLog.INVOICE_PROGRAM_IND;

                // These two flag comparisons are exact, so a lowercase y does not count here,
                // unlike the case-insensitive checks used elsewhere in the class.
                if (vehicleSupplementDto.getTmpAuthF() == "Y" || supplementDto.getTempAuthF() == "Y")
                {
                    RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());


                    // A TA is issued when the registrant lacks a number (null or blank) or an
                    // issue date (DateTime.MinValue), or when TAType is EXT in any case. A
                    // registrant with a complete TA and no EXT request is left untouched.
                    if ((registrantDto.getTmpAuthNbr() == null ||
                        registrantDto.getTmpAuthNbr().Trim() == string.Empty || registrantDto.getTmpAuthIssDt() == DateTime.MinValue)||
                        StringUtil.equalsIgnoreCaseOr(TAType, "EXT"))
                    {
                        //tere number
                        if (StringUtil.isNotBlank(registrantDto.getTmpAuthNbr()))
                        {
                            // An existing number is reused, which is what happens for an EXT
                            // request on a registrant that already has one. Only a blank number
                            // asks the payment query service for a new one.
                            tvrNumber = registrantDto.getTmpAuthNbr();
                        }
                        else
                        {
                            tvrNumber = _iPaymentQueryService.getTvrNo(vehicleSupplementDto);
                        }


                        // The TA starts at the later of the supplement effective date and the
                        // invoice date: effective on the 10th and invoiced on the 15th gives the
                        // 15th.
                        DateTime authEffDt = DateTime.MinValue;
                        authEffDt = supplementDto.SuppEffDate;
                        if (supplementDto.InvoiceD > supplementDto.SuppEffDate)
                        {
                            authEffDt = supplementDto.InvoiceD;
                        }
                        DateTime authExpDt = DateTime.MinValue;
                        // The expiry counts the start day as day one, hence the minus one: 30 days
                        // from the 15th of a 31-day month ends on the 13th of the next month. An
                        // explicit noOfDay wins; otherwise the supplement's TA days are used when
                        // its flag is Y, then the vehicle's. A non-numeric noOfDay throws
                        // FormatException.
                        if (noOfDay != "")
                        {
                            authExpDt = authEffDt.AddDays(Convert.ToInt32(noOfDay) - 1);
                        }
                        else
                        {
                            if (supplementDto.getTempAuthF().Trim() == "Y")
                            {
                                authExpDt = authEffDt.AddDays(supplementDto.getTempAuthDaysNbr() - 1);
                            }
                            else if (vehicleSupplementDto.getTmpAuthF() == "Y")
                            {
                                authExpDt = authEffDt.AddDays(vehicleSupplementDto.getTmpAuthDaysNbr() - 1);
                            }
                        }

                        // The fleet expiry is built from the fleet's year, month and day parts,
                        // and invalid parts throw. The TA expiry is capped there, so a 60-day TA
                        // starting ten days before fleet expiry ends on the fleet expiry date.
                        DateTime fleetExpDt = new DateTime(Convert.ToInt32(fleetDto.getFltExpYear()),
                                                         Convert.ToInt32(fleetDto.getFltExpMonth()), Convert.ToInt32(fleetDto.getFltExpDay()));
                        if (authExpDt > fleetExpDt)
                        {
                            authExpDt = fleetExpDt;
                        }

                        // Only in the TA function is the vehicle supplement itself changed: its TA
                        // day count and flag are set and saved between before and after log rows.
                        // Convert.ToInt16 needs noOfDay to be numeric on this path.
                        if (irpSessionContext.IrpFunction == "TA")
                        {
                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", logType, vehicleSupplementDto.getString());

                            vehicleSupplementDto.TmpAuthDaysNbr = Convert.ToInt16(noOfDay);
                            vehicleSupplementDto.TmpAuthF = "Y";
                            vehicleSupplementDto.LastUpdTs = DateTime.Now;
                            vehicleSupplementDto.LastUpdUserId = irpSessionContext.getUserId();
                            _vehicleSupplementDao.updateVehSupp(vehicleSupplementDto);

                            _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", logType, vehicleSupplementDto.getString());

                        }
                        // The issue date is the supplement's previous invoice date, not today. An
                        // existing status of ACT, in any case, is kept; any other status becomes
                        // TMP.
                        registrantDto.setTmpAuthNbr(tvrNumber);
                        registrantDto.setTmpAuthEffDt(authEffDt);
                        registrantDto.setTmpAuthExpDt(authExpDt);
                        registrantDto.setTmpAuthIssDt(supplementDto.getPrevInvDate());

                        if(!(StringUtil.equalsIgnoreCase(registrantDto.RegStsCd, "ACT")))
                        {
                            registrantDto.setRegSttsCd("TMP");
                        }


                        // registrantDto has already been changed in memory, so a second copy is
                        // fetched to serve as the before image. Outside an ID base jurisdiction,
                        // that copy's TA number is set to the new number before logging, so its B
                        // row already shows the new number.
                        RegistrantDto registrantDtoResult = _registrantDao.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            registrantDtoResult.setTmpAuthNbr(tvrNumber);
                        }

                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_REG, "U", "B", logType, registrantDtoResult.getString());

                        registrantDto.setLastUpdUserId(irpSessionContext.getUserId());
                        registrantDto.setLastUpdTs(DateTime.Now);
                        registrantDto.OfficeId = irpSessionContext.OfficeId;
                        // A blank port location or badge number is stored as an empty string
                        // rather than null.
                        registrantDto.PortLocation = StringUtil.isNotBlank(irpSessionContext.PermitIssueLocation) ? irpSessionContext.PermitIssueLocation : string.Empty;
                        registrantDto.BadgeNumber = StringUtil.isNotBlank(irpSessionContext.BadgeNbr) ? irpSessionContext.BadgeNbr : string.Empty;
                        _registrantDao.updateRegistrant(registrantDto);

                        _irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_REG, "U", "A", logType, registrantDto.getString());
                    }
                }
            }
            catch (Exception e)
            {
                // Only the message is logged, not the stack. The rethrown Exception keeps the
                // original as InnerException.
                logger.fatal("Exception in PaymentQueryService.updateRegistrantDtoForTvr():" + e.Message);
                throw new Exception("Exception in PaymentQueryService.updateRegistrantDtoForTvr():" + e.Message, e);
            }



            return appErrors;
        }

        /// <summary>
        /// Completes an IRP supplement after its payment has been collected, inside one
        /// ReadCommitted transaction. The supplement gets the collection id, state P, cash drawer
        /// and today's payment date. For XFF the matching AFF supplement also gets a payment date,
        /// quarterly plan rows are marked paid and pending vehicle credits become available. AUD
        /// supplements also mark the fleet audited, and an activity entry is written last.
        /// doPostPayment calls it for invoiced supplements outside the error-correction types,
        /// after copying the supplement's keys into the context.
        /// </summary>
        public void doIrpPostPayment(int payCollFinancialTransId, SupplementDto supplementDto, SessionContext irpSessionContext, string invoiceNo, int cashDrID)
        {
            logger.debug("Entering in  PaymentQueryService.doIrpPostPayment()");
            logger.info("Entering in  PaymentQueryService.doIrpPostPayment()");
            SupplementDao _supplementDao = this._supplementDao;
            EntInvoiceDao _entInvoiceDao = this._entInvoiceDao;
            DateTime sysDate = DateTime.Now;
            String userId = irpSessionContext.getUserId();
            IrpTransLog irpTransLog = this._irpTransLog;
            AppErrors appErrors = new AppErrors();
            int finTransId = 0;
            finTransId = payCollFinancialTransId;
            EntInvoiceDto entInvoiceDao = null;
            TransactionOptions txOptions;
            txOptions = new TransactionOptions();
            txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);
            try
            {
                // The invoice is read before the transaction opens. A lookup failure is wrapped
                // like the other errors. A missing invoice, however, throws
                // INoInvoiceBusinessException directly from outside the try, so callers see it
                // unwrapped here, unlike in IrpInitpayment.
                entInvoiceDao = _entInvoiceDao.fetchInvDtls(supplementDto.getInvoiceNbrInd(), "");
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured at PaymentQueryService().doIrpPostPayment()." + e.Message, e);
                throw new Exception("Exception occured at PaymentQueryService().doIrpPostPayment()." + e.Message, e);
            }

            if (entInvoiceDao == null) { throw new INoInvoiceBusinessException("Payment only done after the invoice."); }

            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    // The supplement is reloaded by the session context's keys, while the fleet
                    // and credit lookups below use the supplementDto argument's keys. The two must
                    // name the same supplement; doPostPayment ensures this by copying the
                    // supplement's keys into the context first.
                    SupplementDto supplementDtoBackup = _supplementDao.getSupplement(irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(),
                       irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                       DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, supplementDtoBackup.getString());

                    // These fields turn the staged supplement into a paid one. The real financial
                    // transaction replaces the 0 written by IrpInitpayment, and PaymentD is
                    // today's date without a time.
                    supplementDtoBackup.setFinancialTrans(finTransId);
                    supplementDtoBackup.setSuppStateInd("P");
                    supplementDtoBackup.setLastUpdUserId(irpSessionContext.getUserId());
                    supplementDtoBackup.setLastUpdTs(DateTime.Now);
                    supplementDtoBackup.OfficeId = irpSessionContext.OfficeId;
                    supplementDtoBackup.CashDrawID = cashDrID;
                    supplementDtoBackup.PaymentD = DateTime.Today;
                    irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                     DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, supplementDtoBackup.getString());

                    _supplementDao.updateSupplementFor(supplementDtoBackup);

                    // For an XFF supplement, the AFF supplement that shares its session number
                    // also gets a payment date, here DateTime.Now including the time of day. If no
                    // such supplement is found, nothing else changes.
                    if (supplementDtoBackup != null && supplementDtoBackup.SuppTypeInd.Equals("XFF"))
                    {
                        SupplementDto supplementAFF = _supplementDao.getAFFSupplementBySessionNbr(supplementDtoBackup.SessionNbr);

                        if (supplementAFF != null)
                        {
                             irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                    DBTablesNames.MCS_IR_SUP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, supplementAFF.getString());

                            supplementAFF.PaymentD = DateTime.Now;
                            _supplementDao.updateSupplementFor(supplementAFF);

                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_SUP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, supplementAFF.getString());


                        }
                    }

                    // Every plan row gets fresh audit fields, but only plan 1 is marked paid, with
                    // AmtPaid set to AmountDue and tied to this transaction, session and invoice.
                    // A payment option of F marks every plan paid instead. Example: three plans
                    // with an installment option mark only plan 1; with F all three are marked.
                    // InitPayment_Proceed sets F when the payment type is FP.
                    if (StringUtil.equalsIgnoreCase(supplementDtoBackup.QuatPaymF, "Y"))
                    {
                        List<McsPaymentPlanDto> mcsPaymentPlanDto = _mcsPaymentPlanDao.getMcsPaymentPlanDtos(supplementDtoBackup.AccountNbr, supplementDtoBackup.FltExpCcYy, supplementDtoBackup.FltExpMm, supplementDtoBackup.FltNbr, supplementDtoBackup.SuppNbr);
                        foreach (McsPaymentPlanDto item in mcsPaymentPlanDto)
                        {
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, item.getString());
                            item.LastUpdUserid = irpSessionContext.UserId;
                            item.LastUpdTs = DateTime.Now;
                            item.OfficeId = irpSessionContext.OfficeId;
                            if (item.PlanNo == 1 || supplementDtoBackup.PaymentOption.Trim() == "F")
                            {
                                item.PayPlanStatus = "P";
                                item.AmtPaid = item.AmountDue;
                                item.SrvcTransId = irpSessionContext.TransectionId;
                                item.PayDate = supplementDtoBackup.PaymentD;
                                item.FinancialTrans = finTransId;
                                item.InvoiceNbr = supplementDtoBackup.InvoiceNbrInd;
                                item.SessionNbr = irpSessionContext.SessionNbr;

                            }
                            item.WorkStationId = irpSessionContext.WorkstationId;
                            _mcsPaymentPlanDao.updateMcsPaymentPlanDto(item);
                            irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                            DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, item.getString());
                        }
                    }
                    // The fleet is read once and used twice. Its CMV fleet type sets
                    // IsIntrastateFleet on the caller's context (true for any type other than
                    // IRP), which picks the app type for the activity log below. It is also the
                    // row updated for AUD supplements.
                    FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm());
                    //Added TFS#11299
                    irpSessionContext.IsIntrastateFleet = (fleetDto.CMVFleetType == AppType.IRP) ? false : true;
                    //Ending TFS#11299

                    /*
                      below if cond was written to process,defination is that once supplement type credit(axv/dev) or AUD is done.postpaym() is called .so after postpayment then 
                     activate credit button will become brighter.
                  */
                    SupplementDto supplementDto1 = _iSupplementQueryService.getSupplement(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), supplementDto.getSuppNbr());
                    // Up to three pending credits (GVW, county-state and county) are looked up per
                    // vehicle. DEV, AXV and XFF supplements use only vehicles whose service type
                    // is DEV, AXT or AFT; other supplements use every vehicle. For XFF, the lookup
                    // keys are the fleet and supplement the vehicle was transferred from;
                    // otherwise they are the current supplement.
                    List<McsIrVehCreditDto> creditDto = new List<McsIrVehCreditDto>();
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto1.getSuppTypeInd(), "DEV", "AXV", "XFF"))
                    {

                        List<VehicleSupplementDto> vehicleSupplementAXT = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr).Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "DEV", "AXT", "AFT")).ToList();
                        foreach (VehicleSupplementDto vehSup in vehicleSupplementAXT)
                        {
                            if (supplementDto1.SuppTypeInd.Equals("XFF"))
                            {
                                //fleet -> vehsub-> singleveh dtails -> creditdto ->

                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, vehSup.TfrFrmFleetCcYy, vehSup.TfrFrmFleetMm, vehSup.TfrFrmFleetNbr, Constants.UtilSettings.BaseJuris, vehSup.TfrFrmSupNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, vehSup.TfrFrmFleetCcYy, vehSup.TfrFrmFleetMm, vehSup.TfrFrmFleetNbr, Constants.UtilSettings.BaseJuris, vehSup.TfrFrmSupNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, vehSup.TfrFrmFleetCcYy, vehSup.TfrFrmFleetMm, vehSup.TfrFrmFleetNbr, Constants.UtilSettings.BaseJuris, vehSup.TfrFrmSupNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));

                            }
                            else
                            {

                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.UtilSettings.BaseJuris, supplementDto.SuppNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.UtilSettings.BaseJuris, supplementDto.SuppNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.UtilSettings.BaseJuris, supplementDto.SuppNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));

                            }
                        }
                    }
                    else if (!StringUtil.equalsIgnoreCaseOr(supplementDto1.getSuppTypeInd(), "DEV", "AXV", "XFF"))
                    {
                        List<VehicleSupplementDto> vehicleSupplementAXT = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy,
                            supplementDto.FltExpMm, supplementDto.SuppNbr).ToList();
                        foreach (VehicleSupplementDto vehSup in vehicleSupplementAXT)
                        {
                            if (supplementDto1.SuppTypeInd.Equals("XFF"))
                            {
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, vehSup.TfrFrmFleetCcYy, vehSup.TfrFrmFleetMm, vehSup.TfrFrmFleetNbr, Constants.UtilSettings.BaseJuris, vehSup.TfrFrmSupNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, vehSup.TfrFrmFleetCcYy, vehSup.TfrFrmFleetMm, vehSup.TfrFrmFleetNbr, Constants.UtilSettings.BaseJuris, vehSup.TfrFrmSupNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, vehSup.TfrFrmFleetCcYy, vehSup.TfrFrmFleetMm, vehSup.TfrFrmFleetNbr, Constants.UtilSettings.BaseJuris, vehSup.TfrFrmSupNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));

                            }
                            else
                            {
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.UtilSettings.BaseJuris, supplementDto.SuppNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.UtilSettings.BaseJuris, supplementDto.SuppNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));
                                creditDto.Add(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDto(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.UtilSettings.BaseJuris, supplementDto.SuppNbr, vehSup.VehID, paymentStatusInd.PENDING, 0));

                            }
                        }
                    }

                    // A lookup that found no pending credit adds null, and that entry is skipped.
                    // Each credit found is copied before it is changed, so the B row shows the
                    // pending status and the A row the available one.
                    if (creditDto.Count > 0)
                    {
                        foreach (McsIrVehCreditDto item in creditDto)
                        {
                            if (item != null)
                            {
                                McsIrVehCreditDto backupCreditDto = new McsIrVehCreditDto(item);
                                item.CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;
                                item.LastUpdTs = DateTime.Now;
                                item.LastUpdUserid = irpSessionContext.UserId;
                                item.WorkStationId = irpSessionContext.WorkstationId;
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                       DBTablesNames.MCS_IR_VEH_CREDIT, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, backupCreditDto.getString());
                                _iMcsIrVehCreditCommandService.updateMcsIrVehCreditDto(item);

                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                       DBTablesNames.MCS_IR_VEH_CREDIT, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, item.getString());
                            }
                        }
                    }

                    // Only AUD supplements reach this update. The fleet's last audit date becomes
                    // the supplement's creation time, and its audit flag becomes Y.
                    if ((!StringUtil.equalsIgnoreCaseOr(supplementDto1.getSuppTypeInd(), "DEV", "AXV", "XFF") && supplementDto1.getSuppTypeInd() == "AUD"))
                    {
                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                       DBTablesNames.MCS_IR_FL, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, fleetDto.getString());
                        fleetDto.setLastAuditDate(supplementDto1.getCreateTS());
                        fleetDto.setAuditFlag("Y");
                        fleetDto.setLastUpdTs(DateTime.Now);
                        fleetDto.setUserId(irpSessionContext.getUserId());
                        fleetDto.OfficeId = irpSessionContext.OfficeId;
                        _fleetDao.updateFleet(fleetDto);

                        irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                       DBTablesNames.MCS_IR_FL, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, fleetDto.getString());



                    }
                    ActivityLog activityLog = _activityLog;
                    logger.info("activityLog");
                    logger.info("is session null" + (irpSessionContext == null).ToString());
                    // The activity entry is written inside the scope, so a failure here rolls back
                    // the whole post-payment. The IsIntrastateFleet value set above chooses the
                    // app type.
                    activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.getUserId(), irpSessionContext.WorkstationId, "IRP-POST PAYMENT", irpSessionContext.AccountNumber, irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(),
                        irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), "", 0,
                        irpSessionContext.IsInternal, irpSessionContext);
                        logger.info("activityLog -completed");
                    scope.Complete();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentQueryService().doIrpPostPayment()." + e.Message, e);
                throw new Exception("Exception occured at PaymentQueryService.doIrpPostPayment() : " + e.Message, e);
            }
            finally
            {

            }
            logger.info("Ending PaymentQueryService.doIrpPostPayment()");
            logger.debug("Ending PaymentQueryService.doIrpPostPayment()");
        }

        /// <summary>
        /// Stamps the row with the current time, user and office and saves it. It opens no
        /// transaction scope of its own, and errors are logged in full and rethrown wrapped.
        /// </summary>
        public void updatePhxRegFailDto(PhxRegFailDto phxRegFailDto, SessionContext context)
        {

            logger.debug("Entering PaymentQueryService.updatePhxRegFailDto()");
            try
            {
                phxRegFailDto.LastUpdTs = DateTime.Now;
                phxRegFailDto.LastUpdUserid = context.getUserId();
                phxRegFailDto.OfficeId = context.OfficeId;
                _phxRegFailDao.update(phxRegFailDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.updatePhxRegFailDto():" + e?.ToString());
                throw new Exception("Exception in PaymentQueryService.updatePhxRegFailDto():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.updatePhxRegFailDto()");
        }

        /// <summary>
        /// Adds a registration penalty fee row for the context's supplement. DEV vehicles are not
        /// counted, and the per-vehicle amount is the REGPTY service fee from the code table (0 if
        /// that code is missing). More than 50 vehicles gives a flat 100 instead of the product.
        /// Example: 10 vehicles at 5 gives 50; 51 vehicles gives 100. The row is inserted without
        /// checking for an existing REGPTY row.
        /// </summary>
        public void insertRegLatePayAmnt(SessionContext context, string translogType)
        {
            logger.debug("Entering PaymentQueryService.insertRegLatePayAmnt()");
            IrpTransLog irpTransLog = this._irpTransLog;
            SuppFeeDao _suppFeeDao = this._suppFeeDao;
            decimal latePayAmt = new decimal(0.0);
            try
            {

                VehicleSupplementDto[] vehicleSupplementDtoArray = this._vehicleSupplementDao.fetchVehicleSuppDetails(Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber()
                    , context.getFleetExpCcYy(), context.getFleetExpMm(), context.getSupplementNbr());
                vehicleSupplementDtoArray = vehicleSupplementDtoArray.Where(x => x.SrvcTypeInd != "DEV").ToArray();

                decimal latPayAmt = new decimal(0.0);
                CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _cdSrvcFeeTypeDao.FetchRecordByAdminFeeType("REGPTY");
                if (cdSrvcFeeTypeDto != null)
                {
                    latPayAmt = cdSrvcFeeTypeDto.SrvcFeeAmt;
                }

                if (vehicleSupplementDtoArray.Length > 50) latePayAmt = new decimal(100);
                else latePayAmt = (decimal)vehicleSupplementDtoArray.Length * latPayAmt;


                // The new row has an original amount of 0 and waive flag N, and AdmFeeM carries
                // the computed penalty.
                SuppFeeDto retriveSuppFee = new SuppFeeDto();
                retriveSuppFee.AccountNbr = context.AccountNumber;
                retriveSuppFee.FltExpCcyy = context.getFleetExpCcYy();
                retriveSuppFee.FltExpMm = context.getFleetExpMm();
                retriveSuppFee.FltNbr = context.getFleetNumber();
                retriveSuppFee.SuppNbr = context.SupplementNbr;
                retriveSuppFee.WaiveFlag = "N";
                retriveSuppFee.OriFeeM = new decimal(0.00);
                retriveSuppFee.AdmFeeM = latePayAmt;
                retriveSuppFee.AdmFeeType = "REGPTY";
                retriveSuppFee.OfficeId = context.OfficeId;
                retriveSuppFee.LastUpdTs = DateTime.Now;
                retriveSuppFee.LastUpdUserid = context.UserId;
                retriveSuppFee.WorkStationId = context.WorkstationId;
                _suppFeeDao.insertSupplementFee(retriveSuppFee);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.insertRegLatePayAmnt():" + e?.ToString());
                throw new Exception("Exception in PaymentQueryService.insertRegLatePayAmnt():" + e.Message, e);
            }
            logger.debug("Entering PaymentQueryService.insertRegLatePayAmnt()");
        }

        /// <summary>
        /// A thin pass-through that returns whatever the DAO returns for the supplement keys and
        /// fee type. Any failure is logged in full and rethrown as a wrapped Exception.
        /// </summary>
        public int deleteSupplementFee(int accountNumber, short fleetNumber, short fleetExpYear,
    short fleetExpMonth, short suppNo, string feeType)
        {
            logger.debug("Entering PaymentQueryService.deleteSupplementFee()");
            int result;
            try
            {
                result = _suppFeeDao.deleteSupplementFee(accountNumber, fleetNumber, fleetExpYear,
                    fleetExpMonth, suppNo, feeType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.deleteSupplementFee():" + e?.ToString());
                throw new Exception("Exception in PaymentQueryService.deleteSupplementFee():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.deleteSupplementFee()");
            return result;
        }
        /// <param name="appealReleaseDt">appealDt</param>
        public AppErrors setReleaseAppealDt(bool isAppealSet, SessionContext context, DateTime appealReleaseDt, bool paymentplan, bool isNegEscr)
        {
            // Sets or clears the appeal on the context's supplement, along with the PSC form 4
            // flag and the payment option, in one ReadCommitted transaction. The guard runs
            // extractErrors over a freshly created AppErrors, so whether the body runs depends
            // only on what extractErrors returns for an empty collection. On success, the returned
            // AppErrors carries message IRPSUPP66.
            AppErrors appErrors = new AppErrors();
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                TransactionOptions txOptions;
                txOptions = new TransactionOptions();
                txOptions.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
                txOptions.Timeout = new TimeSpan(0, Constants.IrpSettings.TransactionTimeout, 0);

                try
                {
                    using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                    {
                        int accountNo = context.AccountNumber;
                        short fleetNumber = context.FleetNumber;
                        short expMonth = context.FleetExpCcYy;
                        short expYear = context.FleetExpMm;
                        short supplementNo = context.SupplementNbr;
                        int corUid = context.CorUid;
                        IrpTransLog irpTransLog = this._irpTransLog;


                        SupplementDto supplementResult =
                            _supplementDao.getSupplement(accountNo, fleetNumber, expMonth,
                            expYear, supplementNo);
                        int oldServTransId = _serviceTransDao.getOldServiceTransId(supplementResult.SessionNbr);
                        // The caller's context is given the service transaction id returned for
                        // the supplement's session number. The trans-log rows below, and any later
                        // use of this context, therefore refer to that transaction rather than the
                        // one the context held before.
                        context.setTransectionId(oldServTransId);

                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP,
                         "U", "B", TransLog.INVOICE_PROGRAM_IND, supplementResult.getString());

                        // Setting an appeal stores the given release date; clearing it stores N
                        // and DateTime.MinValue. isNegEscr maps to PSCForm4 Y or N, and
                        // paymentplan maps to a PaymentOption of Y or N.
                        if (isAppealSet)
                        {
                            supplementResult.APPEALF = "Y";
                            supplementResult.appealDate = appealReleaseDt;
                        }
                        else
                        {
                            supplementResult.APPEALF = "N";
                            supplementResult.appealDate = DateTime.MinValue;
                        }
                        if (isNegEscr)
                        {
                            supplementResult.PSCForm4 = "Y";
                        }
                        else
                        {
                            supplementResult.PSCForm4 = "N";
                        }

                        supplementResult.PaymentOption = (paymentplan ? "Y" : "N");
                        _supplementDao.updateSupplementFor(supplementResult);

                        irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_SUP,
                         "U", "A", TransLog.INVOICE_PROGRAM_IND, supplementResult.getString());


                        scope.Complete();
                        // Added only after Complete, so this message is returned only when the
                        // changes were committed; a failure throws instead.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP66));
                    }
                }
                catch (Exception e)
                {
                    logger.fatal("Exception in PaymentQueryService.setReleaseAppealDt(). Exception :" + e?.ToString());
                    throw new Exception("Exception in PaymentQueryService.setReleaseAppealDt(). Exception :" + e?.ToString(), e);
                }
                finally
                {

                }
            }
            return appErrors;
        }

        /// <summary>
        /// Assigns the TVR No. to vehicle if it's not assigned
        /// </summary>
        public AppErrors assignTvr(SessionContext irpSessionContext, string noOfDay
            , string TAType, VehicleSupplementDto[] vehSupDtoFromReprintArray)
        {
            Int32 accountNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
            Int16 fleetNumber = Convert.ToInt16(irpSessionContext.getFleetNumber());
            Int16 fleetExpYear = Convert.ToInt16(irpSessionContext.getFleetExpCcYy());
            Int16 fleetExpMonth = Convert.ToInt16(irpSessionContext.getFleetExpMm());
            Int16 suppNo = Convert.ToInt16(irpSessionContext.getSupplementNbr());
       
            AppErrors appErrors = new AppErrors();
            logger.debug("Entering in PaymentQueryService.assignTvr()");
            string str = ""; //TFS 4305 : For debugging
            IrpTransLog irpTransLog = this._irpTransLog;
            try
            {
                // Nothing is assigned while the account's TEAR suspension is active. The work goes
                // ahead when the flag is blank or N, or when it is Y and the suspension date is
                // before today. Example: a suspension dated yesterday lets it proceed, but one
                // dated today does not, and any other flag value also blocks it. A blocked call
                // returns an empty AppErrors.
                AccountDto accountDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(accountNo));
                if (StringUtil.isBlank(accountDto.TearSusF) ||
                   accountDto.TearSusF == "N" ||
                   (accountDto.TearSusF == "Y" && (accountDto.TearSusDate.Date < DateTime.Today)))
                   
                {

                    // Supplements of type DEV or VRE get no TA numbers, and with a WY base
                    // jurisdiction AAC is excluded too. The comparison ignores case.
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);

                    //TFS#3636-Defect #12005: If supplement type is DEV or VRE (TFS#12503), Plate No. and TVR No. shouldn't assign
                    List<string> notToAssignPlateAndTvr = new List<string>() { "DEV", "VRE" };
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                    {
                        notToAssignPlateAndTvr.Add("AAC");  //TFS#2068
                    }
                    if (!StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), notToAssignPlateAndTvr.ToArray()))
                    {
                        // A non-empty array from the caller is used as it is. A null or empty
                        // array makes the method load every vehicle on the supplement.
                        VehicleSupplementDto[] vehicleSupplementDtos = null;
                        //FOr adding Vehicle To Account
                        if (vehSupDtoFromReprintArray != null && vehSupDtoFromReprintArray.Length != 0)
                        {
                            vehicleSupplementDtos = vehSupDtoFromReprintArray;
                        }
                        else
                        {
                            vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(accountNo, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
                        }


                        // TFS#10198 - changes - START - System.ApplicationException: Value cannot be null
                        if (irpSessionContext.IsTrailerFleet && irpSessionContext.IrpFunction.Equals("RWC"))
                        {
                            // For a trailer fleet in the RWC function, only vehicles with service
                            // type AVE are processed.
                            vehicleSupplementDtos = vehicleSupplementDtos.Where(a => a.SrvcTypeInd.Equals("AVE")).ToArray();
                        }
                        // TFS#10198 - changes - END


                        if (vehicleSupplementDtos != null)
                        {
                            //generating tears at payment time

                            EntClientDto entClientDto = _iEntCustomerQueryService.getEntClientDtoByCan(supplementDto.AccountNbr);
                            // The client and fleet are read once and shared by every vehicle in
                            // the loop.
                            FleetDto fleetDto = _fleetDao.fetchFleet(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm());
                            for (int i = 0; i < vehicleSupplementDtos.Length; i++)
                            {
                                // The day count is chosen per vehicle: the vehicle's own TA days
                                // when above 0, else the supplement's when above 0, else the value
                                // noOfDay already holds.
                                if (vehicleSupplementDtos[i].TmpAuthDaysNbr > 0)
                                {
                                    noOfDay = vehicleSupplementDtos[i].TmpAuthDaysNbr.ToString();
                                }
                                else
                                {
                                    noOfDay = ((supplementDto.TempAuthDaysNbr > 0) ? supplementDto.TempAuthDaysNbr.ToString() : noOfDay);
                                }


                                /***Start - TFS 4305 - Defect - 4222 - Need to handle issues***/
                                /* For debugging. This will show the vehicle details on which the exception is occured during assign of TVR */
                                str = SerializationUtil.InvokeMethods(vehicleSupplementDtos[i]);
                                /***End - TFS 4305 - Defect - 4222 - Need to handle issues***/

                                if (!StringUtil.equalsIgnoreCaseOr(vehicleSupplementDtos[i].getSrvcTypeInd(), "AXF", "VCF", "AFF", "DEV"))
                                {
                                    // Vehicles with service type AXF, VCF, AFF or DEV are skipped.
                                    // For the rest, updateRegistrantDtoForTvr decides whether a TA
                                    // is needed, and its errors are merged in.
                                    appErrors.addAppErrors(updateRegistrantDtoForTvr(irpSessionContext,
                                    noOfDay, vehicleSupplementDtos[i], supplementDto, entClientDto, fleetDto, TAType));
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // str holds the vehicle being processed when the exception occurred, or an empty
                // string if the failure came before the loop.
                logger.fatal("PaymentQueryService.assignTvr() - Data before error : " + str);
                logger.fatal("Exception in PaymentQueryService.assignTvr():" + e.Message);
                throw new Exception("Exception in PaymentQueryService.assignTvr():" + e.Message, e);
            }
            finally
            {

            }
            return appErrors;
        }

      
        /// <summary>
        /// Entry point after a payment is collected for an invoice. It looks up an IRP supplement
        /// by invoice number, or else a permit supplement, points the caller's context at it and
        /// runs the matching post-payment step. Unless the function is BATCH, it then issues
        /// credentials. It returns true when a supplement or permit was found and false when
        /// neither was, though the credential steps still run in that case. It opens no transaction
        /// scope itself, while doIrpPostPayment opens its own.
        /// </summary>
        public bool doPostPayment(SessionContext irpSessionContext, int invoiceNbr, int finTransId, int cashDrID,bool Skiprecord=false)
        {
            logger.debug("Entering PaymentQueryService.doPostPayment()");
            logger.info("Entering PaymentQueryService.doPostPayment()");
            bool retVal = false;
            IrpTransLog irpTransLog = this._irpTransLog;

            try
            {
                // The vehicle list stays empty when no supplement matches, which later makes the
                // new plate or sticker test false.
                SupplementDto supplementDto = _supplementDao.getSupplement(invoiceNbr);
                
                List<VehicleSupplementDto> vehicleSupplementDto = new List<VehicleSupplementDto>();

                if (supplementDto != null)
                {
                    vehicleSupplementDto = _vehicleSupplementDao.getVehicleSupplementFor(supplementDto.AccountNbr,
                    supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm,
                    supplementDto.SuppNbr).ToList();
                }
                else
                {
                    logger.info("supplementDto == null");
                }
                
                // The permit lookup always runs, but its result is used only when no IRP
                // supplement matched.
                PermitSuppDto permitSuppDto = _permitSuppDao.getPermitDto(invoiceNbr);
                if (supplementDto != null)
                {
                    logger.info("inside supplementDto != null");
                    // The context's application type and keys are overwritten with the
                    // supplement's. The methods called below read these keys from the context, so
                    // they act on this supplement.
                    irpSessionContext.ApplicationType = "IRP";
                    irpSessionContext.setFleetNumber(supplementDto.FltNbr);
                    irpSessionContext.setFleetExpCcYy(supplementDto.FltExpCcYy);
                    irpSessionContext.setSupplementNbr(supplementDto.SuppNbr);
                    irpSessionContext.setFleetExpMm(supplementDto.FltExpMm);
                    irpSessionContext.AccountNumber = supplementDto.AccountNbr;
                    //TFS#3654 IRP Invetory changes
                    bool isFrpFleet = _iFleetSupplementQueryService.isFRPFleet(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                    irpSessionContext.IsFRPFleet = isFrpFleet;
                    List<string> totalDocumentPath = new List<string>();
                    // Post-payment runs only for a supplement in state I, in any case; any other
                    // state skips it but still returns true. EOD, EOU and AUD go to the
                    // error-correction service after the context's function, correction uid and
                    // session number are set from the supplement. Every other type goes to
                    // doIrpPostPayment.
                    if (StringUtil.equalsIgnoreCase(supplementDto.getSuppStateInd(), "I"))
                    {
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), "EOD", "EOU", "AUD"))
                        { 
                            AppErrors appErrors = new AppErrors();
                            //TFS#7060
                            irpSessionContext.setIrpFunction(supplementDto.getSuppTypeInd());
                            irpSessionContext.setCorUid(supplementDto.UId);
                            irpSessionContext.setSessionNbr(supplementDto.SessionNbr);

                            appErrors.addAppErrors(_iErrorCorrectionPaymentCommandService.doPostPaymentCollection(
                                       finTransId, supplementDto, irpSessionContext, supplementDto.getInvoiceNbrInd().ToString(), Constants.UtilSettings.BaseJuris, false, DateTime.MinValue, cashDrID));
                        }
                        else
                        {
                            logger.info("doIrpPostPayment - started");
                            //TP#10486 - IrpPerformance changes - START
                            doIrpPostPayment(finTransId, supplementDto, irpSessionContext, supplementDto.InvoiceNbrInd.ToString(), cashDrID);
                            //TP#10486 - IrpPerformance changes - END
                            logger.info("doIrpPostPayment - ended");
                        }
                    }
                    retVal = true;

                }
                else if (permitSuppDto != null)
                {
                    // On the permit path, the context keys are taken from the permit supplement,
                    // converted to Int16 where needed, before the permit service completes the
                    // payment.
                    irpSessionContext.ApplicationType = "IRP";//TFS#11655
                    irpSessionContext.setFleetNumber(Convert.ToInt16(permitSuppDto.FleetNbr));
                    irpSessionContext.setFleetExpCcYy(Convert.ToInt16(permitSuppDto.FleetExpCcyy));
                    irpSessionContext.setSupplementNbr(Convert.ToInt16(permitSuppDto.SupNo));
                    irpSessionContext.AccountNumber = permitSuppDto.Can;
                    List<string> totalDocumentPath = new List<string>();
                    _iPermitCommandService.doPermitPostPayment(finTransId, permitSuppDto, irpSessionContext, permitSuppDto.InvoiceNbr);
                    retVal = true;
                }

                // BATCH processing skips all of the credential work below.
                if (!StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "BATCH"))
                {
                    bool isNewPlateOrSticker = false;
                    VehicleSupplementDto vehSupDto = new VehicleSupplementDto();
                    Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated = new Dictionary<int, CVIEWSingleUSDOTSearch>();
                    List<string> reportName = new List<string>();

                    AppErrors revalidateAppErrors = new AppErrors();


                    // Only non-internal users are checked for a new plate or sticker on any
                    // vehicle of the supplement, and with an ID base jurisdiction the flag is
                    // forced true. Internal users therefore always take the !isNewPlateOrSticker
                    // path below.
                    if (!irpSessionContext.IsInternal)
                    { 
                        logger.info("irpSessionContext.IsInternal == false");
                        isNewPlateOrSticker = vehicleSupplementDto.Any(a => StringUtil.equalsIgnoreCase(a.NewPlateF, "Y")) ||
                            vehicleSupplementDto.Any(a => StringUtil.equalsIgnoreCase(a.NewStkrF, "Y"));

                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && !isNewPlateOrSticker)
                        {
                            isNewPlateOrSticker = true;
                        }

                        if (isNewPlateOrSticker)
                        {
                            // The web-processing record is fetched up front. It decides later
                            // whether an existing record is moved to PEN or a new one is inserted.
                            McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(irpSessionContext.AccountNumber, irpSessionContext.FleetExpCcYy, irpSessionContext.FleetNumber, irpSessionContext.SupplementNbr, "");
                            RegistrantDto[] registrantDto = _registrantDao.getRegDetails(StringUtil.ConvertToInt(irpSessionContext.getAccountNumber().ToString()), irpSessionContext.getFleetNumber(),
                                irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());

                            // Registrants are processed by weight group and then by unit number,
                            // so the vehicle ids are queued in that order.
                            registrantDto = registrantDto.OrderBy(x => x.WeightGroupNo).ThenBy(y => y.UnitNo).ToArray();

                            for (int i = 0; i < registrantDto.Length; i++)
                            {
                                vehSupDto = _vehicleSupplementDao.getVehicleSupplementDetails(StringUtil.ConvertToInt(irpSessionContext.getAccountNumber().ToString()), irpSessionContext.getFleetNumber(),
                                   irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr(), registrantDto[i].VehicleID);

                                if (vehSupDto != null)
                                {
                                    // A vehicle is queued for a TEAR only when all of these hold:
                                    // TAs are not generated from the invoice, the supplement type
                                    // is not DEV or EOU, and the page header is neither Vehicle
                                    // Documents nor the supplement-documents header. The vehicle
                                    // or the supplement must also have TA flag Y while the
                                    // registrant lacks a TA number or issue date. The id goes into
                                    // the instance list that generateTear later reads.
                                    if (!Constants.IsTAGenerateFromInvoice && !(StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[]
                                {
                                    "DEV",
                                    "EOU"
                                }))
                                    && !(StringUtil.equalsIgnoreCaseOr(irpSessionContext.SupplementDescHeader, "Vehicle Documents", AppResources.hdrSupplementDocuments)))
                                    {
                                        if ((StringUtil.equalsIgnoreCase(vehSupDto.TmpAuthF, "Y") || StringUtil.equalsIgnoreCase(supplementDto.TempAuthF, "Y")) && (StringUtil.isBlank(registrantDto[i].TempAuthNbr) || registrantDto[i].TempAuthIssueDate == DateTime.MinValue))
                                        {
                                            vehicleIdsToGenerateTears.Add(vehSupDto.VehID);
                                        }
                                    }
                                }
                            }


                            //TFS#12265
                            if (vehicleIdsToGenerateTears != null && vehicleIdsToGenerateTears.Count > 0)
                            {
                                // Order matters here. The credential assignment is initialized for
                                // the context first. assignTvr then gives registrants their TA
                                // numbers from the stored vehicle list, with empty days and type
                                // and no vehicle array. generateTear prints from the queued
                                // vehicle ids last, so the registrants already hold their numbers
                                // when printing starts.
                                CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                                credencialAssignment.Init(irpSessionContext);
                                assignTvr(irpSessionContext, "", "", null);
                                reportName.AddRange(generateTear(supplementDto, ref usdotAndCViewDtoValidated, ref revalidateAppErrors, true, irpSessionContext));
                            }
                            //TFS#12265-ENd

                            //TFS#12265
                            Dictionary<SupplementDto, List<string>> reportpath = new Dictionary<SupplementDto, List<string>>();
                            // Reports are keyed by the one supplement and sent to
                            // printOrShowReports only when generateTear produced files. The empty
                            // title argument is passed through.
                            if (reportName.Count > 0)
                            {
                                reportpath.Add(supplementDto, reportName);
                            }
                            if (reportpath.Count > 0)
                            {
                                string reportTitleForGear = String.Empty;
                                printOrShowReports(reportpath, reportTitleForGear, ref revalidateAppErrors, irpSessionContext);
                            }


                            //TFS#12265-Ends

                            if (mcsIrWebProcessDto != null)
                            {
                                logger.info("mcsIrWebProcessDto != null");
                                // An existing web-processing record is moved to PEN between before
                                // and after log rows. This code runs only for non-internal users,
                                // so the activity entry is recorded as EXT_SUBMIT.
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                                        DBTablesNames.MCS_IR_WEB_PROCESS, "U", "B", TransLog.MICRO_PAYMENT_PROCESS,
                                        mcsIrWebProcessDto.getString());
                                mcsIrWebProcessDto.StatusInd = "PEN";
                                _iMcsIrWebProcessingCommandService.updateMcsIrWebProcessDto(mcsIrWebProcessDto);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                                        DBTablesNames.MCS_IR_WEB_PROCESS, "U", "A", TransLog.MICRO_PAYMENT_PROCESS,
                                        mcsIrWebProcessDto.getString());

                                ActivityLog activityLog = _activityLog;
                                logger.info("activity log");
                                //TFS#12113 Changes
                                activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), "",
                                        (irpSessionContext.IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT"),
                                        mcsIrWebProcessDto.AccountNbr, (int)mcsIrWebProcessDto.FlNbr, (int)mcsIrWebProcessDto.FlExpCcyy,
                                        (int)mcsIrWebProcessDto.FlExpMm, (int)mcsIrWebProcessDto.SupNbr, mcsIrWebProcessDto.Uid1,
                                        mcsIrWebProcessDto.StatusInd, irpSessionContext);
                                logger.info("activity log done");
                            }
                            else if (supplementDto != null)
                            {
                                logger.info("doPostPayment() - Insert mcsIrWebProcessDto");
                                McsIrWebProcessDto mcsIrWebProcessDtoObj = new McsIrWebProcessDto();
                                DateTime dateTm = System.DateTime.Now;
                                mcsIrWebProcessDtoObj.AccountNbr = supplementDto.getAccountNbr();
                                mcsIrWebProcessDtoObj.FlNbr = supplementDto.getFltNbr();
                                mcsIrWebProcessDtoObj.FlExpCcyy = supplementDto.getFltExpCcYy();
                                mcsIrWebProcessDtoObj.FlExpMm = supplementDto.getFltExpMm();
                                mcsIrWebProcessDtoObj.SupNbr = supplementDto.getSuppNbr();
                                mcsIrWebProcessDtoObj.StatusInd = "PEN";
                                mcsIrWebProcessDtoObj.SubmittedDt = dateTm;
                                mcsIrWebProcessDtoObj.WebUserid = irpSessionContext.getUserId();

                                mcsIrWebProcessDtoObj.McsComment = string.Empty;
                                mcsIrWebProcessDtoObj.Imagefile = string.Empty;
                                mcsIrWebProcessDtoObj.LastUpdTs = dateTm;
                                mcsIrWebProcessDtoObj.CreateTs = dateTm;
                                mcsIrWebProcessDtoObj.StatusInd = "INP";
                                mcsIrWebProcessDtoObj.SupTypeInd = supplementDto.SuppTypeInd;
                                mcsIrWebProcessDtoObj.SrvcLocation = StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") ? irpSessionContext.OfficeId : _iFleetQueryService.fetchFleetDto(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm).SrvcLocation;
                                mcsIrWebProcessDtoObj.AppTypeInd = irpSessionContext.IsTrailerFleet ? "I" : "N";
                                mcsIrWebProcessDtoObj.OfficeId = irpSessionContext.getOfficeId();
                                mcsIrWebProcessDtoObj.LastUpdUserid = irpSessionContext.getUserId();
                                _mcsIrWebProcessDao.insertMcsIrWebProcessDto(mcsIrWebProcessDtoObj);
                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.TransectionId,
                                        DBTablesNames.MCS_IR_WEB_PROCESS, "I", "A", TransLog.MICRO_PAYMENT_PROCESS,
                                        mcsIrWebProcessDtoObj.getString());

                                ActivityLog activityLog = _activityLog;
                                logger.info("activity log");
                                //TFS#12113 Changes
                                activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(), irpSessionContext.getWorkstationId(), "",
                                       (irpSessionContext.IsInternal ? "INT_SUBMIT" : "EXT_SUBMIT"),
                                       mcsIrWebProcessDtoObj.AccountNbr, (int)mcsIrWebProcessDtoObj.FlNbr, (int)mcsIrWebProcessDtoObj.FlExpCcyy,
                                       (int)mcsIrWebProcessDtoObj.FlExpMm, (int)mcsIrWebProcessDtoObj.SupNbr, mcsIrWebProcessDtoObj.Uid1,
                                       mcsIrWebProcessDtoObj.StatusInd, irpSessionContext);
                                logger.info("activity log done");
                            }

                            // The IRPBILL66 message is added to the context in every new plate or
                            // sticker case, including when neither a record nor a supplement was
                            // found.
                            irpSessionContext.AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPBILL66));
                        }
                    }
                    // When no new plate or sticker is involved, which includes every internal
                    // user, the credential assignment is initialized with this single invoice.
                    // When supplement locking is allowed, the supplement's session status is also
                    // updated through checkAndUpdateStatusOnQuit.
                    if (!isNewPlateOrSticker)
                    {
                        logger.info("!isNewPlateOrSticker");
                        irpSessionContext.InvoiceNbrs = new List<int> { invoiceNbr };
                        CredencialAssignment credencialAssignment = _iUnityContainer.Resolve<CredencialAssignment>();
                        credencialAssignment.Init(irpSessionContext);
                        
                        if (supplementDto != null)
                        {
                            //TFS 6148 : For releasing sesion lock
                            if(Constants.isSupplementlockingAllowed)
                            {
                                _mcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(supplementDto.SessionNbr, irpSessionContext.UserId, false);
                            }
                            
                        }
                    }

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred at PaymentQueryService().doPostPayment()." + e.Message, e);
                throw new Exception("Exception occured at PaymentQueryService.doPostPayment() : " + e.Message, e);
            }

            logger.debug("Ending PaymentQueryService.doPostPayment()");
            logger.info("Ending PaymentQueryService.doPostPayment()");

            return retVal;
        }

        /// <summary>
        /// Merges the generated report files into one PDF for display, then sets the context's
        /// report path, display page and title. File names are scanned for CabCard, Payment and
        /// TEAR to choose the merged file's name and the title.
        /// </summary>
        private void printOrShowReports(Dictionary<SupplementDto, List<string>> totalReport, string reportTitleForGear, ref AppErrors errors, SessionContext context)
        {
            List<string> merageAllReport = new List<string>();
            List<string> reportPath = new List<string>();
            string title = string.Empty;
            bool hasCabcard = false;
            bool hasPayment = false;
            bool isTear = false;
            title = "Credential";
            string mergeFilePath = Constants.IrpSettings.MergeFilePath;
            // Merged file names follow the pattern
            // prefix_account.fleet.expiryYear.supplement.timestamp, with milliseconds in the
            // timestamp. For example: CredenetialReport_1234.1.<year>.3.<dd-MM-yyyy-HH-mm-ss-fff>.
            // The prefix spelling is part of the name produced.
            string Str = "CredenetialReport_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            string Str1 = string.Empty;
            List<string> temppath = new List<string>();
            foreach (KeyValuePair<SupplementDto, List<string>> supp in totalReport)
            {
                SupplementDto supplement = supp.Key;
                reportPath = supp.Value;
                foreach (string reportfile in reportPath)
                {
                    if (reportfile.Contains("CabCard")) hasCabcard = true;
                    if (reportfile.Contains("Payment")) hasPayment = true;
                    if (reportfile.Contains("TEAR")) isTear = true;
                }
                MvFinPayDto mvfinpay = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(supplement.FinancialTrans);

                List<string> merageTearCardCabCardAndPaymentReceipt = new List<string>();
                List<string> merageTearCardAndCabCard = new List<string>();

                List<string> temp = new List<string>();

                temppath.AddRange(reportPath);
                // For email or fax delivery (E or F), the CabCard_ and Shipping_Document files are
                // also merged into a separate PDF under a fresh credential name, before the main
                // merge below.
                if (StringUtil.equalsIgnoreCaseOr(supplement.ElecDeliveryType, "E", "F"))
                {
                    List<string> cabps = reportPath.Where(a => a.Contains("CabCard_") || a.Contains("Shipping_Document")).ToList();
                    if (cabps != null && cabps.Count > 0)
                    {
                        string Str1s = "CredenetialReport_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                        Str1s = Constants.AppUtil.getReportFileName(Str1s, CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
                        string Str2s = Constants.AppUtil.mergePdfFiles(cabps, mergeFilePath, Str1s, false);
                    }


                }
            }
            // TEAR files without a cab card get a TVCReport_ prefix; in every other case the
            // credential prefix built above is used.
            if (isTear && !hasCabcard)
            {
                Str = "TVCReport_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            }
            else if (isTear & hasCabcard)
            {
                Str = "CredenetialReport_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            }

            Str = Constants.AppUtil.getReportFileName(Str, CredentialFileSuffix.PDF, context != null ? context.UserId : string.Empty);
            // Str1 is still empty at this point, so a merge happens whenever any file path was
            // collected. With no paths, ReportPath is set to an empty string.
            if (StringUtil.isBlank(Str1))
                if(temppath.Count>0)
                Str1 = Constants.AppUtil.mergePdfFiles(temppath, mergeFilePath, Str, false);

            context.ReportPath = Str1;

            context.DisplayPageInCredential = "D";


            // Later checks overwrite earlier titles. Payment gives Payment Receipt, CabCard gives
            // Credential and TEAR gives TVC Report, while Payment with CabCard restores Credential
            // and adds IRPPAY64 as a non-error notice. Example: CabCard and TEAR give TVC Report;
            // adding Payment makes it Credential.
            if (hasPayment)
            {
                context.ReportTitle = "Payment Receipt";
            }
            //TFS 9002 - Changes - Hiding TEAR print and naming the report as Credential
            if (hasCabcard)
            {
                context.ReportTitle = title;
            }
            if (isTear)
            {
                context.ReportTitle = "TVC Report";
            }
            if (hasPayment && hasCabcard)
            {
                context.ReportTitle = title;
                AppError appError = Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY64);
                appError.IsError = false;
                errors.addAppError(appError);
            }
        }



        /// <summary>
        /// Starts payment from an invoice number alone, and the supplement found for that invoice
        /// must be in state I. States P or C return IRPSUPP64, any other state returns IRPSUPP65
        /// and a missing supplement returns ENTCLT104, all as errors without throwing. For a valid
        /// supplement, the context is pointed at it and its function set to the supplement type
        /// before proceeding. The new cart id is written to both cartId and the context.
        /// </summary>
        public AppErrors InitPayment_ProceedAndAddToCartByInvoice(SessionContext context, int invoiceNbr, string userId, ref int cartId)
        {
            logger.debug("Entering PaymentQueryService.InitPayment_ProceedAndAddToCartByInvoice()");
            AppErrors appErrors = new AppErrors();
            try
            {
                SupplementDto supplementDto = _supplementDao.getSupplement(invoiceNbr);
                if (supplementDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages("ENTCLT104"));//"No invoice"
                }
                else
                {
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppStateInd, "P", "C"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP64));
                    }
                    else if (!StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "I"))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP65));
                    }
                    else
                    {
                        context.setAccountNumber(supplementDto.AccountNbr);
                        context.setFleetNumber(supplementDto.FltNbr);
                        context.setFleetExpCcYy(supplementDto.FltExpCcYy);
                        context.setFleetExpMm(supplementDto.FltExpMm);
                        context.setSupplementNbr(supplementDto.SuppNbr);
                        context.setIrpFunction(supplementDto.SuppTypeInd);
                        DateTime paymentReceiptDt = DateTime.Today;
                        PrePaymentResponseDto prePaymentResponse = new PrePaymentResponseDto();

                        EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(supplementDto.InvoiceNbrInd, "");

                        // Proceeds straight to payment with today as the receipt date, the
                        // invoice's original USD amount as net due and no delivery options.
                        // Outside a Canadian base, IrpInitpayment writes that net due back as the
                        // invoice's USD amount due.
                        appErrors.addAppErrors(InitPayment_ProceedAndAddToCart(true, context, ref cartId,
                            paymentReceiptDt, entInvoiceDto.OriginalInvoiceAmtUsd, false, 0, serviceLocation: "", mailingFlag: "", electronicDeliveryType: "", faxNo: "",
                            emailId: "", invoiceNbr: supplementDto.InvoiceNbrInd, cmvFee: 0, elecDelDetails: "", batchCredF: "", prePaymentResponse: ref prePaymentResponse));
                        context.CartId = cartId;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.InitPayment_ProceedAndAddToCartByInvoice():" + e.Message, e);
                throw new Exception("Exception in PaymentQueryService.InitPayment_ProceedAndAddToCartByInvoice():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.InitPayment_ProceedAndAddToCartByInvoice()");
            return appErrors;
        }

        /// <summary>
        /// Stages the payment through InitPayment_Proceed, then asks the payment query service to
        /// create or reuse a cart for the Proceed or Add to Cart button and returns that id through
        /// cartId. Staging errors land in the AppErrors created here, but initPayment is still
        /// called afterwards.
        /// </summary>
        public AppErrors InitPayment_ProceedAndAddToCart(bool isProceed, SessionContext context, ref int cartId, DateTime paymentReceiptDt,
          decimal netAmountDue, bool showDialogForNewCart, int depInvId, string serviceLocation, string mailingFlag,
          string electronicDeliveryType, int invoiceNbr, string faxNo, string emailId, decimal cmvFee, string elecDelDetails,
            string batchCredF, ref PrePaymentResponseDto prePaymentResponse, string paymentType = "FP")
        {
            logger.debug("Entering PaymentQueryService.InitPayment_ProceedAndAddToCart()");
            AppErrors appErrors = new AppErrors();
            try
            {
                int accountNumber = Convert.ToInt32(context.getAccountNumber());
                short fleetNumber = context.getFleetNumber();
                short fleetExpMm = context.getFleetExpMm();
                short fleetExpCcYy = context.getFleetExpCcYy();
                short supplementNbr = context.getSupplementNbr();

                SupplementDto supplementDto = new SupplementDto();
                supplementDto = this._iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);


                SuppFeeDto[] suppFeeDtoArray = _iPaymentQueryService.getSuppFeeFor(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);

                prePaymentResponse = InitPayment_Proceed(context, appErrors, paymentReceiptDt, serviceLocation, mailingFlag, electronicDeliveryType,
                  faxNo, emailId, netAmountDue, cmvFee, elecDelDetails, batchCredF, prePaymentResponse: prePaymentResponse,paymentType : paymentType);

                PayButton payButton = isProceed ? PayButton.Proceed : PayButton.AddToCart;

                // showDialogForNewCart is passed by reference, but the value it returns is kept
                // only inside this method.
                cartId = _iPaymentQueryService.initPayment(payButton, ref showDialogForNewCart, invoiceNbr, depInvId, context);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.InitPayment_ProceedAndAddToCart():" + e.Message, e);
                throw new Exception("Exception in PaymentQueryService.InitPayment_ProceedAndAddToCart():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.InitPayment_ProceedAndAddToCart()");
            return appErrors;
        }

        /// <summary>
        /// Builds what IrpInitpayment needs for a supplement that is not yet paid or closed. That
        /// is a SupplementDto carrying the payment choices, service-transaction fee rows derived
        /// from stored fees, invoice amounts and vehicle fees, and the net amount due. A supplement
        /// already in state P or C skips all of this, and the passed-in response is returned
        /// unchanged.
        /// </summary>
        public PrePaymentResponseDto InitPayment_Proceed(SessionContext context, AppErrors AppErrors, DateTime paymentReceiptDt,
                string serviceLocation, string mailingFlag, string electronicDeliveryType, string faxNo, string emailId,
                decimal netAmountDue, decimal cmvFee, string elecDelDetails, string batchCredF,
                PrePaymentResponseDto prePaymentResponse, string paymentType)
        {

            SessionContext resultContext = context;
            int accountNumber = Convert.ToInt32(resultContext.getAccountNumber());
            short fleetNumber = resultContext.getFleetNumber();
            short fleetExpMm = resultContext.getFleetExpMm();
            short fleetExpCcYy = resultContext.getFleetExpCcYy();
            short supplementNbr = resultContext.getSupplementNbr();

            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);

            // The invoice is read before the state check. Its adjustment and rounding amounts
            // decide several of the fee rows below.
            EntInvoiceDto entInvoiceDto = this._iPaymentQueryService.getEntInvoicDto(supplementDto.getInvoiceNbrInd());


            //TFS#3869-Credential
            if (!StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(),
                       "P", "C"))
            {
                // A blank SupplementDto is used only as a carrier. IrpInitpayment copies from it
                // the payment option, delivery type, reprint comment, late-pay override, ship
                // check, receipt date, batch credential flag, mail flag and service location, and
                // writes them onto the stored supplement.
                supplementDto = new SupplementDto();
                supplementDto.setPaymentD(paymentReceiptDt);
                supplementDto.setPayReceiptDt(paymentReceiptDt);
                supplementDto.setShipChk("N");
                supplementDto.SrvcLocation = serviceLocation;
                supplementDto.MailF = mailingFlag;
                supplementDto.ElecDeliveryType = electronicDeliveryType;
                if (electronicDeliveryType.Trim() == "F")
                {
                    // Fax numbers lose underscores and hyphens; for example, 12-34_ becomes 1234.
                    supplementDto.RprntComment = faxNo.Replace("_", "").Replace("-", "").Trim();
                }
                if (electronicDeliveryType.Trim() == "E")
                {
                    supplementDto.RprntComment = emailId;
                }
                //TFS#10573-END
                if(paymentType == "FP")
                {
                    // FP means full payment and stores option F, which doIrpPostPayment treats as
                    // paying every plan row. Any other payment type stores the installment option.
                    supplementDto.setPaymentOption("F");
                }
                else{
                    supplementDto.setPaymentOption(Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE);

                }
                
                // This stored fee array is what IrpInitpayment receives as the desired fee set, so
                // its update, insert and delete pass re-saves the existing rows and removes none.
                // The CMV entry built below goes only into suppFeeList. It therefore appears only
                // as a service-transaction fee row, not as a stored supplement fee.
                SuppFeeDto[] suppFeeDtoArray = _iPaymentQueryService.getSuppFeeFor(Convert.ToInt32(resultContext.getAccountNumber()), resultContext.getFleetNumber(), resultContext.getFleetExpCcYy(), resultContext.getFleetExpMm(), resultContext.getSupplementNbr());
                //TFS#10329
                decimal iftaPrevOri = new decimal(0.00);
                decimal regPrevOri = iftaPrevOri;
                string appealFlg = "N";
                // The CMV fee is reduced by any CBKFPTY fees already on the supplement: a CMV fee
                // of 100 with 30 in CBKFPTY leaves 70. If the CBKFPTY total reaches the CMV fee,
                // no CMV row is created.
                cmvFee = cmvFee - suppFeeDtoArray.Where(x => x.AdmFeeType == "CBKFPTY").Sum(x => x.AdmFeeM);
                supplementDto.ElecDeliveryType = electronicDeliveryType;

                // The reprint comment ends up as elecDelDetails, replacing the fax or email value
                // set above.
                supplementDto.RprntComment = elecDelDetails;
                supplementDto.BatchCredF = batchCredF;
                //TFS#10329-End
                SuppFeeDto[] supplementFeeDtoArray1 = _iPaymentQueryService.getSuppFeeFor(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtoList = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
                List<SuppFeeDto> suppFeeList = supplementFeeDtoArray1.ToList();
                // The starting fee list is every code-table fee type that has a stored supplement
                // fee of the same type, in code-table order.
                List<CdSrvcFeeTypeDto> feeList = cdSrvcFeeTypeDtoList.Where(a => suppFeeList.Any(b => b.AdmFeeType.Equals(a.SrvcFeeType))).ToList();

                //TFS#2394
                if (entInvoiceDto.InvoiceAdjAmtUsd != 0.00M)
                {
                    // A nonzero USD invoice adjustment, positive or negative, adds a manual
                    // adjustment type: MADJ for an IRP fleet or MADJI for any other fleet type.
                    if (fleetDto.CMVFleetType == AppType.IRP) //TFS#5971
                        feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("MADJ")).ToList());
                    else
                        feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("MADJI")).ToList());
                }

                if (regPrevOri > 0.00M)
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRB")).ToList());
                }
                // JRF is always included. With no stored fee of that type, the converter leaves
                // its amount unassigned.
                feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRF")).ToList());

                if (cmvFee > 0.00M)
                {
                    // The CMV fee is built in memory with equal original and current amounts and
                    // added to suppFeeList. The converter then picks up its amount through the
                    // matching CMV code-table entry.
                    SuppFeeDto cmvSuppFeeDto = new SuppFeeDto();
                    cmvSuppFeeDto.setAccountNbr(supplementDto.getAccountNbr());
                    cmvSuppFeeDto.setFltNbr(supplementDto.getFltNbr());
                    cmvSuppFeeDto.setFltExpCcyy(supplementDto.getFltExpCcYy());
                    cmvSuppFeeDto.setFltExpMm(supplementDto.getFltExpMm());
                    cmvSuppFeeDto.setSuppNbr(supplementDto.getSuppNbr());
                    cmvSuppFeeDto.setAdmFeeType("CMV");
                    cmvSuppFeeDto.setAdmFeeM(cmvFee);
                    cmvSuppFeeDto.setWaiveFlag("N");
                    cmvSuppFeeDto.setlastUpdTs(DateTime.Now.Date);
                    cmvSuppFeeDto.setLastUpdUserid(supplementDto.getLastUpdUserId());
                    cmvSuppFeeDto.OfficeId = supplementDto.OfficeId;
                    cmvSuppFeeDto.setOriFeeM(cmvFee);
                    suppFeeList.Add(cmvSuppFeeDto);
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("CMV")).ToList());
                }

                VehicleSupplementDto[] vehicleSupplementDtoArray = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(resultContext.getAccountNumber()),
                resultContext.getFleetNumber(), resultContext.getFleetExpCcYy(), resultContext.getFleetExpMm(), resultContext.getSupplementNbr());


                decimal trailerFee = new decimal(0.0);

                foreach (VehicleSupplementDto vehSup in vehicleSupplementDtoArray)
                {
                    trailerFee += _iPaymentQueryService.GetTrailerFeesCalculation(vehSup);
                }
                decimal irpFees = default(decimal), irpCreditFlat = default(decimal), irpFeesAll = default(decimal), irpCreditFlatAll = default(decimal);
                _iVehicleQueryService.getVehiclesFees(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr, Constants.UtilSettings.BaseJuris,
                ref irpFees, ref irpCreditFlat, ref irpFeesAll, ref irpCreditFlatAll, false);

                List<McsIrSupFeeUsdDto> costs = _iBillingQueryService.getSuppFeeUSDFor(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr).ToList();
                // These two vehicle fee totals feed the JRC and JRU rows, and each type is added
                // only when its total is above 0. The converter takes the first total for JRC and
                // the second for JRU.
                decimal IrpFees = _vehicleFeeDao.getVehiclesFeesAllOne(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr, "C", "Y");
                decimal IrpCflat = _vehicleFeeDao.getVehiclesFeesAllOne(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr, "U", "Y");
                List<McsIrSupFeeUsdDto> supplementFeeDtoUSD = costs.ToList();
                // A DEN fee adds an NSF row whose amount the converter takes from the DEN fee. Any
                // USD fee rows add an NSU row, priced from the USD NSF fee.
                if (suppFeeList.Any(a => a.AdmFeeType.Equals("DEN")))
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("NSF")).ToList());
                }

                if (IrpFees > 0.00M)
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRC")).ToList());
                }
                //TFS#5971
                if (IrpCflat > 0.00M)
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRU")).ToList());
                }
                if (supplementFeeDtoUSD.Count > 0)
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("NSU")).ToList());
                }
                // RUS is added for a positive rounded USD amount due, and MAC for a positive CAD
                // adjustment. The converter uses those same invoice amounts.
                if (entInvoiceDto.InvoiceAmtDueRoundedUsd > 0.00M)
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("RUS")).ToList());
                }
                //For Canada-RUS is not used. Instead that - MAC TFS#8071
                if (entInvoiceDto.InvoiceAdjAmtCad > 0.00M)
                {
                    feeList.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("MAC")).ToList());
                }


                List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = converToMvSrvcTransFeeDtoList(feeList, suppFeeList, IrpFees, IrpCflat, supplementFeeDtoUSD, entInvoiceDto);//TFS#5971

                // Staging runs with no enterprise data and the appeal flag N. Errors from it are
                // copied into the caller's AppErrors and end the method early, before the response
                // is filled.
                prePaymentResponse = this.IrpInitpayment(supplementDto, suppFeeDtoArray, resultContext, paymentReceiptDt, false, null, netAmountDue,
                        appealFlg, mvSrvcTransFeeDtoList);
                if (prePaymentResponse.getIrpErrors() != null)
                {
                    AppErrors.addAppErrors(prePaymentResponse.getIrpErrors());
                    return prePaymentResponse;
                }

                //api_txnapprove-Start

                if (netAmountDue > 0)
                {
                    // Payment details are filled only for a positive net due; with zero or less,
                    // the response carries only what IrpInitpayment set. Amounts are written with
                    // decimal's culture-dependent ToString.
                    prePaymentResponse.setCanId(Convert.ToString(resultContext.AccountNumber));
                    prePaymentResponse.setTotalDue(netAmountDue.ToString());
                    prePaymentResponse.setNetAmt(netAmountDue.ToString());
                    prePaymentResponse.setAppType(AppType.IRP);
                    prePaymentResponse.setUserId(resultContext.getUserId());
                    //api_txnapprove-End
                }
            }



            // Supplements that are already paid or closed reach here with the response the caller
            // passed in.
            return prePaymentResponse;
        }

        /// <summary>
        /// Checks whether the context's supplement may be paid and collects the problems in the
        /// returned AppErrors instead of throwing. depInvId is set by the enterprise validation at
        /// the end. Only exceptions from the calls themselves are thrown, and those are wrapped.
        /// </summary>
        public AppErrors InitPayment_Validate(SessionContext context, ref int depInvId)
        {
            logger.debug("Entering PaymentQueryService.InitPayment_Validate()");

            //Assuming No restriction
            AppErrors appErrors = new AppErrors();


            try
            {
                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(context.AccountNumber, context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.SupplementNbr);


                decimal irpFees = 0.00M;
                VehicleFeeDto[] vehFeesResult = _iVehicleQueryService.getVehiclesFees(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                if (vehFeesResult.Count() > 0)
                    irpFees = vehFeesResult.ToList().Where(a => a.Jur.Trim() == Constants.UtilSettings.BaseJuris).Sum(y => y.IrpFeeM - y.CreditM);


                //Added OR Condition for SN  Adding credentials

                bool skipDocument = false;
                // skipDocument is false only for offices named in the comma-separated setting,
                // compared ignoring case. For example, a setting of A,B makes office A false and
                // office C true. Split does not trim, so an entry written with a leading space
                // does not match.
                if (StringUtil.equalsIgnoreCaseOr(context.OfficeId, Constants.UtilSettings.AllowOfficeForSkipDocumentRequirement.Split(',')))
                    skipDocument = false;
                else
                    skipDocument = true;

                // Required documents are checked only for internal users, and only when the skip
                // setting is not Y. Any problems the check finds reach the caller through
                // appErrors, which is passed by reference.
                if (!StringUtil.equalsIgnoreCase(Constants.IrpSettings.SkipDocumentRequirment, "Y") && context.IsInternal)
                {
                    //Not allowing for new plate

                    if (!_iDocumentTrackingQueryService.checkForDocuments(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.SuppNbr,
                        supplementDto.FltExpCcYy, supplementDto.FltExpMm, "VEH", supplementDto.SuppTypeInd, RequiredDocumentStatus.INVOICE, context, ref appErrors, false, 0, skipDocument))
                    {
                        //No restriction yet
                    }
                }

                // Outside the DEV function, carrier data is requested through the UIC connector
                // when the client has a USDOT number above 0 and a carrier type other than O; a
                // null number counts as 0. The request is sent only when the availability setting
                // is Y or the proxy constant, and its errors are merged in.
                if (!StringUtil.equalsIgnoreCase(context.IrpFunction, "DEV"))
                {
                    int can = _iAccountQueryService.getCan(context.AccountNumber);
                    EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                    int? usDotNUmberInClient = entClientDto.usdotNo;
                    if ((usDotNUmberInClient.GetValueOrDefault() > 0) && !StringUtil.equalsIgnoreCase(entClientDto.carrierType, "O"))
                    {
                        List<string> inputparm = new List<string>() { usDotNUmberInClient.ToString(), string.Empty };
                        UICInput uicinput = new UICInput
                        {
                            ParameterDto = inputparm.ToList(),
                            InterfaceName = "CVIEW",
                            OperationName = "CviewPrismCarrierDataByDot",
                            UNAME = context.getUserId(),
                            Enitity = Entity.PAYMENT
                        };

                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y", Constants.PROXY))
                        {
                            var uioutput = _iUICConnectorQueryService.execute(uicinput, context);
                            appErrors.addAppErrors(uioutput.AppErrors);
                        }
                    }
                }

                // Enterprise payment validation runs only when nothing so far produced an error.
                // When earlier checks failed, depInvId keeps the caller's value.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    appErrors.addAppErrors(_iEntPaymentQueryService.validate(context, AppType.IRP, ref depInvId, null, true));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.InitPayment_Validate()" + e.Message, e);
                throw new Exception("Exception in PaymentQueryService.InitPayment_Validate()" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.InitPayment_Validate()");
            return appErrors;
        }



        /// <summary>
        /// Turns each code-table fee type into one service-transaction fee row, in list order. The
        /// amount comes from the first stored fee of the same type when one exists. Otherwise NSF
        /// takes the DEN fee, JRC takes amtCad, JRU takes amtUsd and NSU takes the USD NSF fee. MAC
        /// and RUS take the invoice's positive CAD adjustment and rounded USD due, and any other
        /// type leaves the amount unassigned. Transaction id, timestamps and user are filled later
        /// in IrpInitpayment.
        /// </summary>
        private List<MvSrvcTransFeeDto> converToMvSrvcTransFeeDtoList(List<CdSrvcFeeTypeDto> cdSrvcTransFeeDtoList, List<SuppFeeDto> suppFeeDtoList, decimal amtCad
            , decimal amtUsd, List<McsIrSupFeeUsdDto> suppFeeUSD, EntInvoiceDto entinvoiceDto)
        {
            logger.debug("Entering PaymentCommandService.converToMvSrvcTransFeeDtoList()");
            List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
            foreach (CdSrvcFeeTypeDto srvcFeeDto in cdSrvcTransFeeDtoList)
            {
                MvSrvcTransFeeDto mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                mvSrvcTransFeeDto.SrvcTransFeeNm = srvcFeeDto.SrvcFeeType;
                mvSrvcTransFeeDto.SrvcTransGlCd = srvcFeeDto.FeeGlCd;
                // A stored fee of the same type takes precedence over the special cases below, so
                // a stored JRC fee would be used instead of amtCad. Because of FirstOrDefault,
                // duplicate stored fees contribute only their first amount.
                if (suppFeeDtoList.Any(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType)))
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeDtoList.Where(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType))
                        .Select(a => a.AdmFeeM).FirstOrDefault());
                else if (srvcFeeDto.SrvcFeeType.Equals("NSF"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeDtoList.Where(a => a.AdmFeeType.Equals("DEN"))
                        .Select(a => a.AdmFeeM).FirstOrDefault());
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("JRC"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(amtCad);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("JRU"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(amtUsd);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("NSU"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeUSD.Where(a => a.AdmFeeType.Equals("NSF"))
                           .Select(a => a.AdmFeeM).FirstOrDefault());
                }
                //TFS#8071
                else if (srvcFeeDto.SrvcFeeType.Equals("MAC"))
                {
                    if (entinvoiceDto.InvoiceAdjAmtCad > 0.00M)
                    {
                        mvSrvcTransFeeDto.SrvcFeeAmt = entinvoiceDto.InvoiceAdjAmtCad;
                    }
                }

                else if (srvcFeeDto.SrvcFeeType.Equals("RUS"))
                {
                    if (entinvoiceDto.InvoiceAmtDueRoundedUsd > 0.00M)
                    {
                        mvSrvcTransFeeDto.SrvcFeeAmt = entinvoiceDto.InvoiceAmtDueRoundedUsd;
                    }
                }
                // Every row carries today's date, no override amount or authority, and override
                // flag N.
                mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
                mvSrvcTransFeeDto.OrAmt = 0.00M;
                mvSrvcTransFeeDto.OrAuth = string.Empty;
                mvSrvcTransFeeDto.OverF = "N";
                mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
            }
            logger.debug("Exiting PaymentCommandService.converToMvSrvcTransFeeDtoList()");
            return mvSrvcTransFeeDtoList;
        }


        #region TFS#12265 - PERFORMANCE OF EOD,,EOU,AUD  

        //TFS#12265
        private List<string> generateTear(SupplementDto suppDto, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated,
      ref AppErrors appErrors, bool checkCabcardIssueDate, SessionContext context)
        {
            // Prints TEARs for the vehicle ids queued in vehicleIdsToGenerateTears through a newly
            // resolved TaCabCardPrint, and returns the files it produced or an empty list. suppDto
            // may be null, in which case the delivery type and reprint comment are empty.
            // usdotAndCViewDtoValidated and appErrors are passed through by reference.
            List<string> reportPath = new List<string>();
            TaCabCardPrint tacCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            tacCabCardPrint.Init(context, 0, vehicleIdsToGenerateTears);
            string electronicDeliveryType = "";
            string rprintCommentText = "";
            if (suppDto != null)
            {
                electronicDeliveryType = suppDto.ElecDeliveryType;
                rprintCommentText = suppDto.RprntComment;
            }

            // The printer reports a free-text outcome through the message field, and a non-empty
            // message is added to appErrors.
            tacCabCardPrint.print4Supplement(TaCabCardPrint.TA, "", ref appErrors, context, electronicDeliveryType, rprintCommentText, "", ref message, ref usdotAndCViewDtoValidated);
            if (StringUtil.isNotEmpty(message))
            {
                appErrors.addAppError(message);
            }
            // When files were produced and the delivery type is D, a non-error GEN1239 notice
            // naming the TEAR list item is added to the context's errors.
            if (tacCabCardPrint.getTaCabcardFiles().Count > 0)
            {
                reportPath = tacCabCardPrint.getTaCabcardFiles();
                if (StringUtil.equalsIgnoreCase(electronicDeliveryType, "D"))
                    context.AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1239), AppResources.lstItmTEAR), false));
            }
            return reportPath;
        }
        #endregion
    }
}
