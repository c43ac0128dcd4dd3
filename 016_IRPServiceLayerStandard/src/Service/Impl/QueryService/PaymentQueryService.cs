/*
 * Answers payment-time questions for an IRP supplement, which is keyed by account, fleet number,
 * fleet expiry year and month, and supplement number, mostly read from the caller's
 * SessionContext. Before payment, editMatrix checks earlier open supplements against an edit
 * matrix and can report a deposit invoice to pay along with them. validate compares the tendered
 * amounts with the amount due, while getLatePaymentPenalty and CheckPayType derive a penalty and a
 * split-payment decision from supplement, fleet, account and vehicle data. initPayment then puts
 * the invoice in a cart, either through the UIC connector with an MCS_COMMON_PAY status row or
 * through the add-to-cart service, and stores the cart id on the context. Other members read or
 * build PHX registration failure records, invoice and fee data, and back-out and cash-only checks;
 * business problems come back as AppErrors, and unexpected exceptions are logged and rethrown
 * wrapped with the method name.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.IO;
using Utility.Standard.Dto;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Util.IRP;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.GRATIS;
using System.Linq;
using System.Xml.Serialization;
using Utility.Standard.Dto.UIC;
using GenOutbound.Standard.UICService;
using Unity;
using GenServiceLayer.Standard.Service.ICommand;
using static Utility.Standard.Util.Constants;
using AppConstants = Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
	public class PaymentQueryService : IPaymentQueryService
	{

        /// <summary>
        /// Static, so one logger serves every instance of the service.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PaymentQueryService));
        private static DateTime lastCurrentTime = DateTime.Now;
        /// <summary>
        /// Used only to resolve a GenerateReport in fetchNoticeReportBatch; unlike the other
        /// dependencies it is not readonly.
        /// </summary>
        private  IUnityContainer _iUnityContainer;
        private readonly McsRefundTransDao _mcsRefundTransDao;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly WebProcessingDao _webProcessingDao;
        private readonly AccountDao _accountDao;
        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly MileageDao _mileageDao;
        private readonly PhxRegFailDao _phxRegFailDao;
        private readonly RegistrantDao _registrantDao;
        private readonly SupplementDao _supplementDao;
        private readonly VehicleDao _vehicleDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly SuppFeeDao _suppFeeDao;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IAddToCartQueryService _iAddToCartQueryService;
        private readonly TransLog _transLog;
        private readonly ActivityLog  _activityLog;
        private readonly MvCartDao _mvCartDao;
        private readonly MvCartInvPayDao _mvCartInvPayDao;
        private readonly EntInvoiceDao _entInvoiceDao;
        private readonly MvCustCrEscrowDao _mvCustCrEscrowDao;
        private readonly McsIrVehCreditDao _mcsIrVehCreditDao;
        /// <summary>
        /// Two code-table services of different interface types are held. This one supplies refund
        /// status descriptions, pay type lookups and pay type lists, while _ICodeTableQueryService
        /// supplies the supplement-type description sent with the cart in initPayment.
        /// </summary>
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly IUICConnector _IUICConnector;
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _ICodeTableQueryService;
        private readonly IMcsCommonPayCommandService _IMcsCommonPayCommandService;
        private readonly IMcsCommonPayQueryService _IMcsCommonPayQueryService;
        private  readonly  ICartQueryService _ICartQueryService;

        /// <summary>
        /// Document-tracking action codes, exposed read-only through the DOCTRACK_ACTION_*
        /// properties below; they are instance fields rather than constants, but nothing in the
        /// class reassigns them.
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

        private List<int> vehicleIdsToGenerateTears = new List<int>();
        /// <summary>
        /// Receives every collaborator by injection and only stores it; no argument is checked for
        /// null, so a missing dependency surfaces later as a NullReferenceException inside the
        /// method that uses it.
        /// </summary>
        public PaymentQueryService(AccountDao accountDao, FleetDao fleetDao, MileageDao mileageDao,
            PhxRegFailDao phxRegFailDao, RegistrantDao registrantDao,
            SupplementDao supplementDao, IrpTransLog irpTransLog, VehicleDao vehicleDao,
            VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, 
            SuppFeeDao suppFeeDao, WebProcessingDao webProcessingDao,
            IVehicleQueryService iVehicleQueryService, IBillingQueryService iBillingQueryService,
            ISupplementQueryService iSupplementQueryService, IUnityContainer iUnityContainer,
            IAddToCartQueryService iAddToCartQueryService, TransLog transLog, ActivityLog activityLog,
            MvCartDao mvCartDao, EntInvoiceDao entInvoiceDao, MvCartInvPayDao mvCartInvPayDao, McsRefundTransDao mcsRefundTransDao, MvCustCrEscrowDao mvCustCrEscrowDao, McsIrVehCreditDao mcsIrVehCreditDao,
            ICodeTableQueryService iCodeTableQueryService, IFleetSupplementQueryService iFleetSupplementQueryService,
            IUICConnector uICConnector, MvSrvcTransFeeDao mvSrvcTransFeeDao, IMcsCommonPayCommandService mcsCommonPayCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService,
            IMcsCommonPayQueryService mcsCommonPayQueryService,ICartQueryService cartQueryService)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _mcsIrVehCreditDao = mcsIrVehCreditDao;
            _mvCustCrEscrowDao = mvCustCrEscrowDao;
            _mvCartInvPayDao = mvCartInvPayDao;
            _iUnityContainer = iUnityContainer;
            _transLog = transLog;
            _activityLog = activityLog;
            _mvCartDao = mvCartDao;
            _entInvoiceDao = entInvoiceDao;
            _iAddToCartQueryService = iAddToCartQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iBillingQueryService = iBillingQueryService;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetDao = fleetDao;
            _suppFeeDao = suppFeeDao;
            _registrantDao = registrantDao;
            _irpTransLog = irpTransLog;
            _mileageDao = mileageDao;
            _supplementDao = supplementDao;
            _mcsRefundTransDao = mcsRefundTransDao;
            _webProcessingDao = webProcessingDao;
            _vehicleFeeDao = vehicleFeeDao;
            _accountDao = accountDao;
            _phxRegFailDao = phxRegFailDao;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _IUICConnector = uICConnector;
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _IMcsCommonPayCommandService = mcsCommonPayCommandService;
            _ICodeTableQueryService = codeTableQueryService;
            _IMcsCommonPayQueryService = mcsCommonPayQueryService;
            _ICartQueryService = cartQueryService;
        }


        /// <summary>
        /// Each DOCTRACK_ACTION_* property returns its private code unchanged. Property and field
        /// names do not always match: DOCTRACK_ACTION_OVERPAYMNT returns DOC_TRACK_ACTION_OVERPAY
        /// and DOCTRACK_ACTION_EXTRAPREPAY returns DOC_TRACK_ACTION_EXCESSPREPAYMENT.
        /// </summary>
        public string DOCTRACK_ACTION_CREDIT
        {
            get { return this.DOC_TRACK_ACTION_CREDIT; }
        }

        public string DOCTRACK_ACTION_TRACK
        {
            get { return this.DOC_TRACK_ACTION_TRACK; }
        }
        public string DOCTRACK_ACTION_USED_CREDIT
        {
            get { return this.DOC_TRACK_ACTION_USED_CREDIT; }
        }
        public string DOCTRACK_ACTION_CANCEL
        {
            get { return this.DOC_TRACK_ACTION_CANCEL; }
        }

        public string DOCTRACK_ACTION_REFUND
        {
            get { return this.DOC_TRACK_ACTION_REFUND; }
        }

        public string DOCTRACK_ACTION_DEBIT
        {
            get { return this.DOC_TRACK_ACTION_DEBIT; }
        }

        public string DOCTRACK_ACTION_ADJUST
        {
            get { return this.DOC_TRACK_ACTION_ADJUST; }
        }

        public string DOCTRACK_ACTION_ESC_ADJUST
        {
            get { return this.DOC_TRACK_ACTION_ESC_ADJUST; }
        }



        public string DOCTRACK_ACTION_TRANSFER
        {
            get { return this.DOC_TRACK_ACTION_TRANSFER; }
        }

        public string DOCTRACK_ACTION_PAYFROMESCROW
        {
            get { return this.DOC_TRACK_ACTION_PAYFROMESCROW; }
        }
        public string DOCTRACK_ACTION_OVERPAYMNT
        {
            get { return this.DOC_TRACK_ACTION_OVERPAY; }
        }

        public string DOCTRACK_ACTION_ESCDEPOSIT
        {
            get { return this.DOC_TRACK_ACTION_ESCDEPOSIT; }
        }

        public string DOCTRACK_ACTION_EXTRAPREPAY
        {
            get { return this.DOC_TRACK_ACTION_EXCESSPREPAYMENT; }
        }

        public string DOCTRACK_ACTION_BONDTRANSFERTOESCROW
        {
            get { return this.DOC_TRACK_ACTION_BONDTRANSFER; }
        }

        ///<summary>
        ///return DOC_TRACK_ACTION_IFTAPREPAYTRANSFER
        ///</summary>
        public string DOCTRACK_ACTION_IFTAPREPAYTRANSFERTOESCROW
        {
            get { return this.DOC_TRACK_ACTION_IFTAPREPAYTRANSFER; }
        }

        ///<summary>
        ///return DOC_TRACK_ACTION_IRPPREPAYTRANSFER
        ///</summary>
        public string DOCTRACK_ACTION_IRPPREPAYTRANSFERTOESCROW
        {
            get { return this.DOC_TRACK_ACTION_IRPPREPAYTRANSFER; }
        }


        /// <summary>
        /// DOC_TRACK_ACTION_SUPPPAYMNTCANCEL;
        /// </summary>
        public string DOCTRACK_ACTION_SUPPPAYMENTCANCEL
        {
            get { return this.DOC_TRACK_ACTION_SUPPPAYMNTCANCEL; }
        }

        /// <summary>
        /// DOC_TRACK_ACTION_TAXPAYMNTCANCEL;
        /// </summary>
        public string DOCTRACK_ACTION_TAXPAYMENTCANCEL
        {
            get { return this.DOC_TRACK_ACTION_TAXPAYMNTCANCEL; }
        }


	    /// <summary>
		///  Query for Getting getNewPayRefId
		/// </summary>		
		public int getNewPayRefId() 
		{           
			logger.debug("Entering in  PaymentQueryService.getNewPayRefId()");
            int returnVal = 0;
            try
            {
            } 
			catch(Exception e) 
			{
				logger.fatal("Exception in fetching PaymentQueryService.getNewPayRefId() from database." + e.Message, e); 
				throw new Exception("Exception occured at PaymentQueryService.getNewPayRefId() while updating SupplementFee : " + e.Message, e);
			}
			logger.debug("Ending PaymentQueryService.getNewPayRefId()");
			return returnVal;
		}
		
		/// <summary>
		/// checks the previous open supplements against the edit matrix before payment
		/// </summary>
		/// <param name="irpSessionContext"></param>
		/// <param name="currSuppType"></param>
		/// <param name="baseJuris"></param>
		/// <param name="path"></param>
		/// <param name="depInvoicId"></param>
		/// <param name="invoiceIds"></param>
		/// <returns></returns>
		public AppErrors editMatrix(SessionContext irpSessionContext ,string currSuppType, string baseJuris, string path, ref int depInvoicId,int[] invoiceIds)
		{
			// Problems accumulate here and are returned, not thrown. depInvoicId is written
			// through ref only in the branches below that find a deposit invoice, so the caller's
			// value survives when none is found.
			AppErrors appErrors = new AppErrors();
            try
            {

                // These five session values key the supplement being paid; the rest of the method
                // compares the fleet's earlier supplements against it.
                int acctNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
                short fltNo = irpSessionContext.getFleetNumber();
                short fltYear = irpSessionContext.getFleetExpCcYy();
                short fltMnth = irpSessionContext.getFleetExpMm();
                short suppNo = irpSessionContext.getSupplementNbr();
                EditParser eparser = null;

                // The parser reads the payment edit matrix for the base jurisdiction, upper-cased
                // so the lookup does not depend on the caller's casing.
                eparser = new EditParser("payment", baseJuris.ToUpper(), path);


                // Earlier supplements come from the DAO for the current key; a null array skips
                // every matrix check and leaves appErrors empty unless the XFF pass adds errors.
                SupplementDto[] sdto = _supplementDao.searchPreviousSupplements(acctNo, fltNo, fltYear, fltMnth, suppNo);


                // Keeps only open supplements: null entries and entries whose trimmed state is P,
                // C, R or D, in any case, are skipped.
                ArrayList prevOpenSupps = new ArrayList();
                int i = 0;
                while (sdto != null && i < sdto.Length)
                {
                    SupplementDto ttt = sdto[i];

                    if (ttt == null)
                    {
                        i++;
                        continue;
                    }

                    if (StringUtil.equalsIgnoreCaseOr(StringUtil.trim(ttt.getSuppStateInd()), new string[] { "P", "C", "R", "D" }))
                    {
                        i++;
                        continue;
                    }
                    prevOpenSupps.Add(ttt);
                    i++;
                }

                string type = "";
                string state = "";
                for (int k = 0; prevOpenSupps != null && k < prevOpenSupps.Count; k++)
                {
                    String action = null;
                    Boolean result = true;
                    SupplementDto tampt = (SupplementDto)prevOpenSupps[k];
                    if (tampt != null)
                    {
                        type = tampt.getSuppTypeInd();
                        state = tampt.getSuppStateInd();
                        // The matrix gives an action for the pair (current supplement type,
                        // earlier supplement type). A null action, or any action other than P, V
                        // or X, leaves that earlier supplement unchecked.
                        action = eparser.getMatrixAction(currSuppType, type);
                    }
                    // Action P requires the earlier supplement to be paid together with this one.
                    // A cart-invoice-payment row for its invoice, the session user and today's
                    // date makes it the deposit invoice. Without that row, the invoice is accepted
                    // only if it is listed in invoiceIds; otherwise IRPPAY25 is added. Because
                    // result stays true, the loop continues, so a later supplement can overwrite
                    // depInvoicId.
                    if (action != null && action.equalsIgnoreCase("P"))
                    {
                        var mvCartInvPayDto = _mvCartInvPayDao.getMvCartInvPayDtobyInvIdUserIdcartDt(tampt.InvoiceNbrInd, ((BaseSessionContext)irpSessionContext).UserId, DateTime.Today);
                        if (mvCartInvPayDto == null)
                        {
                            if (invoiceIds != null && invoiceIds.Contains(tampt.InvoiceNbrInd))
                            {
                                depInvoicId = tampt.InvoiceNbrInd;
                            }
                            else
                            {

                                string message = AppConstants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY25);
                                // IRPPAY25 is formatted with the earlier supplement's type and its
                                // number as arguments 0 and 1.
                                AppError appError = new AppError(string.Format(message, type, tampt.SuppNbr));
                                appErrors.addAppError(appError);
                            }
                        }
                        else
                        {
                                depInvoicId = mvCartInvPayDto.InvId;
                        }
                    }
                    else if (action != null && action.equalsIgnoreCase("V"))
                    {
                        // Action V blocks only when the DAO reports vehicles in previous open
                        // supplements. The query uses the current supplement's keys, not the
                        // earlier one's. If the earlier invoice also has no cart row for today and
                        // this user, IRPPAY20 is added and result turns false.
                        Boolean b = _vehicleSupplementDao.isAnyVehicleFoundInPreviousOpenSupp(acctNo, fltNo, fltYear,
                                fltMnth, suppNo);
                        if (b)
                        {
                            var mvCartInvPayDto = _mvCartInvPayDao.getMvCartInvPayDtobyInvIdUserIdcartDt(tampt.InvoiceNbrInd, ((BaseSessionContext)irpSessionContext).UserId, DateTime.Today);
                            if (mvCartInvPayDto == null)
                            {
                                AppError appError = new AppError("payment", String.Format(AppConstants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY20), tampt.SuppNbr, tampt.SuppTypeInd), "00030");
                                appErrors.addAppError(appError);
                                result = false;
                            }
                            else
                            {
                                depInvoicId = mvCartInvPayDto.InvId;
                            }
                        }
                    }
                    else if (action != null && action.equalsIgnoreCase("X"))
                    {
                        result = true;
                    }
                    // Only the V branch sets result to false, so the first V failure ends the
                    // scan, while P errors keep accumulating across all earlier supplements.
                    if (!result)
                        break;
                }

                #region MatrixFTFValidation

                // Fleet-transfer supplements (exactly "XFF", case-sensitive) get a second pass
                // over the fleets their vehicles came from, and its errors are merged into the
                // same list.
                if (currSuppType == "XFF")
                {
                    appErrors.addAppErrors(editMatrixForFTF(irpSessionContext, baseJuris, path));
                }
                #endregion
            }
			catch(Exception e) 
			{
                // The wrapped exception keeps the original as InnerException, so callers see both
                // the method name and the root cause.
                logger.fatal("Entering at PaymentQueryService.editMatrix()" + e.Message);
                throw new Exception("PaymentQueryService:editMatrix() " + e.Message, e);
			}
			finally 
			{
			}
            return appErrors;
		}

        /// <summary>
        /// Matrix condition for ftf page.
        /// Checks the open supplements of the fleets and supplements the vehicles are transferred from.
        /// </summary>
        /// <param name="irpSessionContext"></param>
        /// <param name="path"></param>
        /// <param name="baseJuris"></param>
        /// <returns></returns>
        private AppErrors editMatrixForFTF(SessionContext irpSessionContext, string baseJuris, string path)
        {
            // Same session key as editMatrix. The function check below makes this method return no
            // errors for anything but XFF, even when it is called directly.
            int acctNo = Convert.ToInt32(irpSessionContext.getAccountNumber());
            short fltNo = irpSessionContext.getFleetNumber();
            short fltYear = irpSessionContext.getFleetExpCcYy();
            short fltMnth = irpSessionContext.getFleetExpMm();
            short suppNo = irpSessionContext.getSupplementNbr();
            AppErrors appErrors = new AppErrors();
            if (irpSessionContext.getIrpFunction() != "XFF")
                return appErrors;

            // Uses the same payment matrix as editMatrix, but every lookup below passes XFF as the
            // current type.
            EditParser param = new EditParser("payment", baseJuris.ToUpper(), path);
            // Each entry is a pair {source fleet number, source supplement number} taken from the
            // current supplement's vehicle rows.
            List<Int16[]> transferSuppNbr = new List<Int16[]>();
            // Fetched outside the try, so a DAO exception here propagates without the method-name
            // wrapper.
            VehicleSupplementDto[] listVehSupp = _vehicleSupplementDao.fetchVehicleSuppDetails(acctNo, fltNo, fltYear, fltMnth, suppNo);
            try
            {
                foreach (VehicleSupplementDto vehSupp in listVehSupp)
                {
                    // Only vehicle rows with service type AFT carry a transfer source; all others
                    // are ignored.
                    if (vehSupp.getSrvcTypeInd() == "AFT")
                    {
                        if (!transferSuppNbr.Contains(new Int16[] { vehSupp.getTfrFrmFleetNbr(), vehSupp.getTfrFrmSupNbr() }))
                        {
                            transferSuppNbr.Add(new Int16[] { vehSupp.getTfrFrmFleetNbr(), vehSupp.getTfrFrmSupNbr() });
                        }
                    }

                }

                foreach (Int16[] suppFltNbr in transferSuppNbr)
                {
                    // Source supplements are searched with the current fleet's expiry year and
                    // month, so only sources in the same expiry period are compared.
                    SupplementDto[] sdto = _supplementDao.searchPreviousSupplements(acctNo, suppFltNbr[0], fltYear, fltMnth, suppFltNbr[1]);

                    ArrayList prevOpenSupps = new ArrayList();
                    int i = 0;
                    while (sdto != null && i < sdto.Length)
                    {
                        SupplementDto ttt = sdto[i];

                        if (ttt == null)
                        {
                            i++;
                            continue;
                        }

                        // Unlike editMatrix, state D is not excluded here, so supplements in state
                        // D still count as open on the source fleet.
                        if (StringUtil.equalsIgnoreCaseOr(StringUtil.trim(ttt.getSuppStateInd()), new string[] { "P", "C", "R" }))
                        {
                            i++;
                            continue;
                        }
                        prevOpenSupps.Add(ttt);
                        i++;
                    }

                    string type = "";
                    string state = "";
                    for (int k = 0; prevOpenSupps != null && k < prevOpenSupps.Count; k++)
                    {
                        String action = null;
                        Boolean result = true;
                        SupplementDto tampt = (SupplementDto)prevOpenSupps[k];
                        if (tampt != null)
                        {
                            type = tampt.getSuppTypeInd();
                            state = tampt.getSuppStateInd();
                            action = param.getMatrixAction("XFF", type);
                        }
                        // On this pass, P is itself an error (GEN1142), with no cart-row
                        // exemption. The message is formatted with the supplement type, its number
                        // and the source fleet number, and it ends the scan of this source.
                        if (action != null && action.equalsIgnoreCase("P"))
                        {
                            string messageArgs = string.Format(AppConstants.UtilSettings.ErrorMessages(ErrorMessages.GEN1142), type, tampt.getSuppNbr(), suppFltNbr[0]);
                            AppError appError = new AppError(messageArgs);
                            appErrors.addAppError(appError);
                            result = false;
                        }
                        else if (action != null && action.equalsIgnoreCase("V"))
                        {
                            // V adds GEN1143 and ends the scan when the DAO reports vehicles in
                            // previous open supplements, queried with the source fleet and source
                            // supplement numbers.
                            Boolean b = _vehicleSupplementDao.isAnyVehicleFoundInPreviousOpenSupp(acctNo, suppFltNbr[0], fltYear,
                                    fltMnth, suppFltNbr[1]);
                            if (b)
                            {
                                string messageArgs = string.Format(AppConstants.UtilSettings.ErrorMessages(ErrorMessages.GEN1143), type, tampt.getSuppNbr(), suppFltNbr[0]);
                                AppError appError = new AppError(messageArgs);
                                appErrors.addAppError(appError);
                                result = false;
                            }
                        }
                        else if (action != null && action.equalsIgnoreCase("X"))
                        {
                            result = true;
                        }
                        if (!result)
                            break;
                    }
                    // Once extractErrors returns non-null for the accumulated list, the remaining
                    // source pairs are not examined.
                    if (AppConstants.AppUtil.extractErrors(appErrors) != null)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Entering at PaymentQueryService.editMatrixForFTF()" + e.Message);
                throw new Exception("PaymentQueryService:editMatrixForFTF() " + e.Message, e);
            }
            return appErrors;
        }
        /// <summary>
        /// Query to Get
        /// </summary>
        /// <returns></returns>
        public string getTvrNo(VehicleSupplementDto vehicleSupplementDto)
        {
            logger.debug("Entering the method PaymentQueryService.getTvrNo()");
            string tvrNo = "";
            try
            {
                // The number is the last two digits of the fleet expiry year followed by the
                // sequence value padded to six digits. An expiry year ending in 31 with sequence
                // 123 gives "31000123". Substring(2, 2) needs a year of at least four digits, and
                // a sequence above 999999 yields more than six digits.
                int temp = _registrantDao.getTEARNbrSeq();
                tvrNo = vehicleSupplementDto.getFltExpCcYy().ToString().Substring(2, 2) + temp.ToString("000000");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getTvrNo():" + e.Message);
                throw new Exception("Exception in PaymentQueryService.getTvrNo():" + e.Message, e);
            }
            finally 
            {
            
            }
            return tvrNo;

        }
        /// <summary>
        /// Query for getting getSuppFeeFor
        /// </summary>
        /// <returns></returns>
        public SuppFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering in  PaymentQueryService.getSuppFeeFor()");
            SuppFeeDao dao = _suppFeeDao;
            List<SuppFeeDto> returnVal = new List<SuppFeeDto>();
            try
            {
                // Pass-through to the DAO; the list is converted to an array after the try block,
                // so a failure there is not wrapped.
                returnVal = dao.getSuppFeeFor(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching PaymentQueryService.getSuppFeeFor() from database." + e.Message, e);
                throw new Exception("Exception at PaymentQueryService.getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo)  : " + e.Message, e);
            }
            logger.debug("Ending PaymentQueryService.getSuppFeeFor()");
            return returnVal.ToArray();
        }

        private double DateToJulian(int y, int m, int d)
        {
            return 1461 * (y + 4800 + (m - 14) / 12) / 4
            + 367 * (m - 2 - 12 * ((m - 14) / 12)) / 12
            - 3 * ((y + 4900 + (m - 14) / 12) / 100) / 4 + d - 32075 - 0.5;
        }
       

        /// <summary>
        /// Query to Validate
        /// </summary>
        /// <returns></returns>
		public AppErrors validate(PaymentDto paymentDto,decimal difference,decimal creditAvlbl,string fromProgram,string prepayId)
        {
            logger.debug("Entering in  PaymentQueryService.validate()");
            AppErrors appErrors = new AppErrors();
            try
            {
				// The total tendered is the sum of the cash, check, escrow, wire transfer and
				// credit card amounts.
				decimal payment=paymentDto.getPayCashM()+paymentDto.getPayCheckM()+paymentDto.getPayEscrowM()+paymentDto.getPayWireTfrM()+paymentDto.getPayCreditCardM();
                // Both sides are rounded to two places with decimal.Round's default banker's
                // rounding before they are compared: 75.005 becomes 75.00 and 75.015 becomes
                // 75.02.
                decimal totAmt = decimal.Round((Convert.ToDecimal(payment)), 2);
                decimal diff = decimal.Round((Convert.ToDecimal(difference)), 2);

                // Rule 1: a positive amount due with nothing tendered adds IRPPAY07. For TaxReturn
                // this applies only when prepayId equals the empty string; a null prepayId skips
                // it.
                if (fromProgram != "TaxReturn")
                {
                    if (diff > 0 && totAmt <= 0)
                    {

                        AppError appError = new AppError("totPay", "errors.required",
                            UtilSettings.ErrorMessages(ErrorMessages.IRPPAY07), "IRPVH:00001");
                        appErrors.addAppError(appError);
                    }
                }
                else if (fromProgram == "TaxReturn")
                {
                    if (prepayId == "")
                    {
                        if (diff > 0 && totAmt <= 0)
                        {

                            AppError appError = new AppError("totPay", "errors.required",
                                UtilSettings.ErrorMessages(ErrorMessages.IRPPAY07), "IRPVH:00001");
                            appErrors.addAppError(appError);
                        }
                    }
                }
                // Rule 2: underpayment adds IRPPAY08, except for EscrowDeposit and TaxReturn.
                // Outside those programs, a due of 80 with a total of 0 adds both IRPPAY07 and
                // IRPPAY08.
                if (totAmt < diff && fromProgram != "EscrowDeposit" && fromProgram != "TaxReturn")
                {
                    AppError appError = new AppError("usdotNo", "global.error.msg",
                        UtilSettings.ErrorMessages(ErrorMessages.IRPPAY08), "IRP:00010", false);
                    appErrors.addAppError(appError);
                }
                // Rule 3: overpayment adds IRPPAY09 for every program but EscrowDeposit, so
                // TaxReturn may pay less than the difference but not more.
                if (totAmt > diff && fromProgram != "EscrowDeposit")
                {
                    AppError appError = new AppError("usdotNo", "global.error.msg",
                        UtilSettings.ErrorMessages(ErrorMessages.IRPPAY09), "IRP:00010", false);
                    appErrors.addAppError(appError);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching PaymentQueryService.validate() from database." + e.Message, e);
                throw new Exception("Exception occured at PaymentQueryService.validate() : " + e.Message, e);
            }
            logger.debug("Ending PaymentQueryService.validate()");
            return appErrors;
        }
        /// <summary>
        /// Query for to Check PayType
        /// </summary>
        /// <returns></returns>
        public bool CheckPayType(SessionContext irpSessionContext)
        {
			// Returns true only when all of these hold: the supplement type is AAC, AFL, RWC or
			// AVE; a vehicle whose service type is not DEV has a base fee of 400 or more; the
			// supplement effective date plus six months is not after the fleet expiry date; and
			// the account's NoSplitYear is not Y.
			int acctNo		= Convert.ToInt32(irpSessionContext.getAccountNumber());
			short fltNo		= irpSessionContext.getFleetNumber();
			short fltMnth	= irpSessionContext.getFleetExpMm();
			short fltYear	= irpSessionContext.getFleetExpCcYy();
			short suppNo	= irpSessionContext.getSupplementNbr();

			bool flag = false;
			bool flag2 = false;

            logger.debug("Entering in  PaymentQueryService.CheckPayType()");

			SupplementDto sup;
			VehicleSupplementDto builder;
            FleetDto fleetDto;
			AccountDto dto3;
			  
		try
		{

		// A null supplement from the DAO throws on the next line and is rethrown wrapped.
		sup=_supplementDao.getSupplement(acctNo, fltNo, fltYear, fltMnth, suppNo);

		if(!StringUtil.equalsIgnoreCaseOr(sup.getSuppTypeInd(), new string[] { "AAC", "AFL", "RWC", "AVE" }))
		{
			flag=false;
		}
		else
		{

		// Base fee amounts are keyed by vehicle id, and each key is used to fetch that vehicle's
		// supplement row for its service type.
		Dictionary<int, Decimal> dict=_vehicleFeeDao.getBaseFeeAmtByVehId(acctNo, fltNo, fltYear, fltMnth, suppNo);
			
		foreach (KeyValuePair<int, Decimal> pair in dict)
		{
		 builder=_vehicleSupplementDao.getVehicleSupplementDetails(acctNo, fltNo, fltYear, fltMnth, suppNo, pair.Key);

		 if(!StringUtil.equalsIgnoreCaseOr(builder.getSrvcTypeInd(), new string[] { "DEV" }))
		 {
			flag2=true;
			// The first qualifying vehicle at or above the threshold ends the scan; DEV vehicles
			// never qualify, whatever their fee.
			if(pair.Value>= 400m)
			{
				flag=true;
				break;
			}
		 }
		}
		if(!flag2)
		{
		 	flag=false;
		}

		if(flag)
		{
		fleetDto=_fleetDao.fetchFleet(acctNo, fltNo, fltYear, fltMnth);
		DateTime dt=new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay());
		// For example, an effective date in mid-January plus six months falls in mid-July, which
		// is after a fleet expiry at the end of June, so the result is false. A sum equal to the
		// expiry date keeps the check passing.
		if(sup.getSuppEffDate().AddMonths(6) > dt)
		{
			flag=false;
		}
		else
		{
			dto3=_accountDao.fetchAccount(acctNo);
			// Case-insensitive: y or Y on the account turns the result off.
			if(StringUtil.equalsIgnoreCase(dto3.NoSplitYear,"Y"))
			{
				flag=false;
			}
			else
			{
				flag=true;
			}
		}
		}
		}

		}
		catch (Exception e)
		{
			logger.fatal("Exception in PaymentQueryService.CheckPayType():" + e.Message,e);
			throw new Exception("Exception in PaymentQueryService.CheckPayType():" + e.Message,e);
		}
		finally 
		{
		}

        return flag;
        
        }

        /// <summary>
        /// Query for to Get Late Payment Penalty
        /// </summary>
        /// <returns></returns>
		public Decimal getLatePaymentPenalty(SessionContext irpSessionContext,DateTime payReceiptDate)
		{
			// The penalty is a late fee per vehicle times a vehicle count, with fee rates read for
			// today rather than for the receipt date; it stays 0 when no branch below applies.
			int acctNbr	= Convert.ToInt32(irpSessionContext.getAccountNumber());
			short fltNbr	= irpSessionContext.getFleetNumber();
			short fltExpYr	= irpSessionContext.getFleetExpCcYy();
			short fltMth	= irpSessionContext.getFleetExpMm();
			short supNbr	= irpSessionContext.getSupplementNbr();

			Decimal returnVal = 0.0m;
		
		logger.debug("Entering PaymentQueryService.getLatePaymentPenalty()");
		try
		{
			SupplementDto dto=_supplementDao.getSupplement(acctNbr, fltNbr, fltExpYr, fltMth, supNbr);
			FleetDto dto2=_fleetDao.fetchFleet(acctNbr, fltNbr, fltExpYr, fltMth);

			// SHP supplements are measured against a half-year cutoff instead of the invoice-based
			// grace period in the else branch.
			if(StringUtil.equalsIgnoreCase(dto.getSuppTypeInd(),"SHP"))
			{
				DateTime twoHalfDate = DateTime.MinValue;
				int fixYearForHalf = 0;
				int fixMonthForHalf = 0;
				// The cutoff is the last day of the month six months before the fleet expiry
				// month. Expiry month 3 gives 3 − 6 = −3, which wraps to month 9 of the previous
				// year, so the cutoff is the 30th of September of that year.
				fixMonthForHalf = dto2.getFltExpMonth()-6;
				fixYearForHalf= (dto2.getFltExpYear());
				if (fixMonthForHalf <1)
				{
					fixMonthForHalf +=12;
					fixYearForHalf--;
				}
				twoHalfDate = new DateTime(fixYearForHalf,fixMonthForHalf,AppConstants.AppUtil.getNoOfDaysForMonth(fixMonthForHalf, fixYearForHalf));
				// TimeSpan.Days counts whole days and drops the remainder, so a receipt at any
				// time on the cutoff day gives 0 and no penalty.
				int halfYeardays =(payReceiptDate - twoHalfDate).Days;
				if (halfYeardays >0)
				{
				// The vehicles counted are the second-half rows of the cross-referenced
				// supplement, and each is charged the LP5 fee.
				List<VehicleSupplementDto> veh = _vehicleSupplementDao.fetchVehSuppDtoForSecondHalfSupplement(acctNbr,fltNbr,fltExpYr,fltMth,dto.getSuppNbrXref());
				int totVehCnt  = veh.Count;
				returnVal = totVehCnt * _vehicleFeeDao.getServiceFee(AppConstants.UtilSettings.BaseJuris, "LP5", DateTime.Today);
				}
			}
            else
            {
                // The grace end is the previous invoice date plus the configured day offset,
                // capped at the fleet expiry date.
                DateTime lastNcmailPrintDate = dto.getPrevInvDate().AddDays(AppConstants.IrpSettings.DaysDiffForDelinqRepGenTEAR);
                DateTime expDt = new DateTime(dto2.getFltExpYear(), dto2.getFltExpMonth(), dto2.getFltExpDay());
                if (lastNcmailPrintDate > expDt)
                    lastNcmailPrintDate = expDt;
                int diff = (payReceiptDate - lastNcmailPrintDate).Days;
                // DEV supplements never incur this penalty, and a diff of zero or less means no
                // penalty.
                if (diff > 0 && !StringUtil.equalsIgnoreCaseOr(dto.getSuppTypeInd(), new string[] { "DEV" }))
                {
                    int tempVehCnt = 0;
                    VehicleSupplementDto[] vehSuppDtoArr = _vehicleSupplementDao.fetchVehicleSuppDetails(acctNbr, fltNbr, fltExpYr, fltMth, supNbr);
                    foreach (VehicleSupplementDto vehSuppDto in vehSuppDtoArr)
                    {
                        // A vehicle counts only if its service type is not DEV, AXF, AFF or VCF
                        // and either the vehicle or the supplement has temporary authority exactly
                        // "Y"; both flags are compared case-sensitively.
                        if (!StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), new string[] { "DEV", "AXF", "AFF", "VCF" }))
                        {
                            if (vehSuppDto.getTmpAuthF() == "Y" || dto.getTempAuthF() == "Y")
                            {
                                tempVehCnt++;
                            }
                        }
                    }
                    // Tiers by days late: 1–14 uses LP1, 15–30 LP2, 31–90 LP3 and over 90 LP4.
                    // Example: 20 days late with 3 counted vehicles gives 3 times the LP2 fee.
                    if (diff <= 14)
                    {
                        returnVal = (decimal)tempVehCnt * _vehicleFeeDao.getServiceFee(AppConstants.UtilSettings.BaseJuris, "LP1", DateTime.Today);
                    }
                    else if (diff <= 30)
                    {
                        returnVal = (decimal)tempVehCnt * _vehicleFeeDao.getServiceFee(AppConstants.UtilSettings.BaseJuris, "LP2", DateTime.Today);
                    }
                    else if (diff <= 90)
                    {
                        returnVal = (decimal)tempVehCnt * _vehicleFeeDao.getServiceFee(AppConstants.UtilSettings.BaseJuris, "LP3", DateTime.Today);
                    }
                    else
                    {
                        returnVal = (decimal)tempVehCnt * _vehicleFeeDao.getServiceFee(AppConstants.UtilSettings.BaseJuris, "LP4", DateTime.Today);
                    }

                }
            }
		}
		catch (Exception e)
		{
			logger.fatal("Exception in PaymentQueryService.getLatePaymentPenalty():" + e.Message,e);
			throw new Exception("Exception in PaymentQueryService.getLatePaymentPenalty():" + e.Message,e);
		}
		finally 
		{
		}
        logger.debug("Exiting PaymentQueryService.getLatePaymentPenalty()");
		return returnVal;
	}

        /// <summary>
        /// Query for to Get Half Year Date
        /// </summary>
        /// <returns></returns>
        public DateTime gethalfyeardate(short fltExpYear)
        {

            // HalfPayment maps a year string to a "month,day" string. The entry for the current
            // calendar year is used when present; otherwise the entry with the highest numeric key
            // is used.
            Dictionary<string, string> HalfYear = AppConstants.IrpSettings.HalfPayment;

            var val = DateTime.Now.Year.ToString();
            var split = "";
            if (HalfYear.ContainsKey(val))
            {
                split = HalfYear[val];
            }
            else
            {
                // With an empty map this loop leaves 0, and the lookup of "0" then throws
                // KeyNotFoundException; a non-numeric key throws FormatException.
                var findlastyear = 0;
                foreach (string year in HalfYear.Keys)
                {
                    if (findlastyear < Convert.ToInt32(year))
                        findlastyear = Convert.ToInt32(year);
                }

                split = HalfYear[findlastyear.ToString()];
            }


            string[] arr = split.Split(',');

            // Only the month and day come from configuration, and the year is the fltExpYear
            // argument. Example: entries "2023"→"6,30" and "2024"→"7,1", with the current year
            // missing from the map, pick "7,1" and give July 1 of fltExpYear.
            var dateTime = new DateTime(fltExpYear, Convert.ToInt32(arr[0]), Convert.ToInt32(arr[1]));

            return dateTime;


        }
        public PaymentDto getPaymentByRefId(int refId)
        {
            logger.debug("Entering PaymentQueryService.getPaymentByRefId()");
            PaymentDto retVal = new PaymentDto(); 
            try
            {
                retVal = null;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getPaymentByRefId()" + e.Message, e);
                throw new Exception("Exceptioni in PaymentQueryService.getPaymentByRefId()" + e.Message, e);
            }
           
            logger.debug("Ending PaymentQueryService.getPaymentByRefId()");
            return retVal;
        }

        /// <summary>
        /// get second half payment dto
        /// </summary>
        /// <returns></returns>
        public SecondHalfPaymentDto searchSecondHalfPaymentDto(Int32 accountNbr, Int16 fltNbr, Int16 fltYear, Int16 fltMnth, Int16 suppNbr, string suppType)
        {
            logger.debug("Entering in  PaymentQueryService.searchSecondHalfPaymentDto()");


            SecondHalfPaymentDto sPayDto = new SecondHalfPaymentDto();

            try
            {
                sPayDto =null;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching PaymentQueryService.searchSecondHalfPaymentDto() from database." + e.Message, e);
                throw new Exception("Exception at PaymentQueryService.searchSecondHalfPaymentDto(int accountNbr, short fltNbr, short fltYear, short fltMnth, short suppNbr): " + e.Message, e);
            }
            logger.debug("Ending PaymentQueryService.searchSecondHalfPaymentDto()");
            return sPayDto;
        }

        /// <summary>
        /// Fetch 2nd half Notice To register Report
        /// </summary>
        /// <param name="context"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        public BatchResponse fetchNoticeReportBatch(SessionContext context, short year, short month)
        {
            // Progress and errors go into response.Info rather than the logger; the finally block
            // appends the exit line on every path, the early return included.
            BatchResponse response = new BatchResponse();
            response.Info.Append("Entering PaymentQueryService.fetchNoticeReportBatch():");
            string inputData = "";
            SecondHalfPaymentDto[] hafPayDtoList = null;
            // Resolved from the container on each call, before any records are read.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

            try
            {
                short curYear = Convert.ToInt16(DateTime.Now.Year);

                hafPayDtoList = null;
                // When there are no records, the response carries GEN1000 with SuccessFlag false
                // and is returned at once.
                if (hafPayDtoList == null || hafPayDtoList.Length == 0)
                {
                    response.Info.Append(AppConstants.UtilSettings.ErrorMessages(ErrorMessages.GEN1000));
                    response.SuccessFlag = false;
                    return response;
                }

                response.TotalRecords = hafPayDtoList.Length;
                List<List<string>> list2 = new List<List<string>>();
                for (int i = 0; hafPayDtoList != null && i < hafPayDtoList.Length; i++)
                {
                    try
                    {
                        // SuccessRecords is incremented before the report is generated, so a
                        // record whose report throws is still counted.
                        response.SuccessRecords++;
                        // Serialized first so the catch below can report which record was being
                        // processed.
                        inputData = SerializationUtil.InvokeMethods(hafPayDtoList[i]);

                        // The caller's context is overwritten with each record's key so
                        // generateInvoiceReport builds that record's invoice; after the loop the
                        // context holds the last record's values.
                        context.setAccountNumber(hafPayDtoList[i].getAccountNbr());
                        context.setFleetNumber(hafPayDtoList[i].getFltNbr());
                        context.setFleetExpCcYy(hafPayDtoList[i].getFltExpCcYy());
                        context.setFleetExpMm(hafPayDtoList[i].getFltExpMm());
                        context.setSupplementNbr(hafPayDtoList[i].getSuppNbr());
                        List<string> list = new List<string>();
                        int pageCountReportTemp = 0;
                        list.Add(generateReport.generateInvoiceReport(context, ref pageCountReportTemp, true, 0, 0, null,true));
                        list2.Add(list);
                    }
                    catch (Exception e)
                    {
                        // A failing record is noted in the response and the loop moves on to the
                        // next one.
                        response.Info.AppendLine("Data before error:" + inputData);
                        response.Info.Append("Exception occured at(2nd half report) PaymentQueryService.fetchNoticeReportBatch() : " + e.Message);
                        response.InsertException(e);
                    }
                }

                if (list2.Count > 0)
                {
                    // All generated reports are merged into one PDF in a per-day folder named
                    // MM-dd-yyyy under the configured path. The file name joins the year and month
                    // arguments with the current timestamp, split into chunks by the configured
                    // merge size.
                    string destFolder = AppConstants.IrpSettings.SecondHalfNoticePdfPath + DateTime.Now.ToString("MM-dd-yyyy") + "\\";
                    string destFile = "SecondHalfPaymentNotice_" + year.ToString() + "." + month.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy_HH.mm.ss") + ".pdf";
                    AppConstants.AppUtil.mergeMultiplePdfFiles(list2, destFolder, destFile, AppConstants.IrpSettings.MargeFileSize);
                }
                // SuccessFlag is true once the loop finishes, even if some records failed.
                response.SuccessFlag = true;
                if (response.SuccessRecords > 0)
                {
                    response.Info.AppendLine();
                    response.Info.AppendLine("Path of report is " + AppConstants.IrpSettings.SecondHalfNoticePdfPath);
                }
                response.Info.Append(AppConstants.UtilSettings.ErrorMessages(ErrorMessages.IRPBATCH06));
            }
            catch (Exception e)
            {
                response.Info.AppendLine("Data before error:" + inputData);
                response.Info.Append("Exception occured at PaymentQueryService.fetchNoticeReportBatch() : " + e.Message);
                response.InsertException(e);
                // An outer failure is recorded in the response and then rethrown, so the caller
                // never receives this response.
                throw new Exception("Expeption in PaymentQueryService.fetchNoticeReportBatch():" + e.Message, e);
            }
            finally
            {
                response.Info.Append("Exiting PaymentQueryService.fetchNoticeReportBatch():");
            }
            return response;
        }
        public string getOpenCartGivenCanUserId(Int32 can, string userId)
        {
            MvCartDto mvCartDto = null;
            // Three outcomes: no open cart for the user, an open cart whose payer CAN matches, or
            // one whose payer CAN differs. Only the single cart the DAO returns for this user is
            // compared.
            string cartStatusTemp = CartStatusTemp.NO_OPEN_CART_FOUND;
            try
            {
                mvCartDto = _mvCartDao.getOpenNotExpMaxCartByUserId(userId);

                if (mvCartDto != null)
                {
                    if (mvCartDto.PayerCan == can)
                    {
                        cartStatusTemp = CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND;
                    }
                    else
                    {
                        cartStatusTemp = CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND;
                    }
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching PaymentQueryService.getOpenCartGivenCanUserId() from database.", e);
                throw new Exception("Exception while fetching PaymentQueryService.getOpenCartGivenCanUserId() from database." + e.Message, e);
            }
            return cartStatusTemp;
        }
        public int initPayment(PayButton payButton, ref bool showDialogFor, int invoiceNbr, int depInvId, SessionContext context)
        {
			logger.debug("Entering PaymentQueryService.initPayment()");

			int cartId = 0;

			try 
			{
				// Only OK and OTS create a cart; any other button returns 0 and leaves
				// context.CartId untouched.
				if (payButton == PayButton.OK || payButton == PayButton.OTS) 
				{
                    // The request starts with the session's CAN and location; plate, password,
                    // transaction type and VIN are sent as empty strings.
                    var maintainCartRequest = new MaintainCartRequest
                     { 
                        AppType = "IRP",
                        Can = context.AccountNumber,
                        PlateNbr = string.Empty,
                        LocId = context.LocId
                    };

                    maintainCartRequest.Password = string.Empty;
                    maintainCartRequest.SessionNbr = context.getSessionNbr();
                    maintainCartRequest.InvoiceNbr = invoiceNbr;
                    maintainCartRequest.SrvcTransType = string.Empty;
                    maintainCartRequest.UserId = context.getUserId();
                    maintainCartRequest.UserType = context.UserType;
                    maintainCartRequest.VinOrDlNo = string.Empty;
                    maintainCartRequest.WorkStationId = context.WorkstationId;
                    maintainCartRequest.OfficeId = context.OfficeId;
                    maintainCartRequest.DepInvId = depInvId;
                    maintainCartRequest.ProcessUserId = context.getUserId();
                    MaintainCartResponse maintainCartResponse;
                    // addCartRequest refers to the same object as maintainCartRequest, so fields
                    // set through either name are sent.
                    var addCartRequest = maintainCartRequest;

                    // With the CMVS application present, the cart is created remotely through the
                    // UIC connector; otherwise it is created locally through the add-to-cart
                    // service.
                    if (AppConstants.IsCMVSAppPresent)
                    {

                        // Invoice, supplement and service fees are all read by invoice number; the
                        // supplement type becomes the cart Function.
                        var entInvDto = _entInvoiceDao.fetchInvDtls(invoiceNbr, "");
                        var supDto = _supplementDao.getSupplement(invoiceNbr);
                        var mvSrcTrnFeeList = _MvSrvcTransFeeDao.getMvSrvcTransFeeDtoByInvId(invoiceNbr);
                        var srvcFeeLst = new List<MvSrvcTransFeeDto>();
                        foreach (var it in mvSrcTrnFeeList)
                        {
                            // Fee DTOs from the DAO are changed in place: the type takes the fee
                            // name, and for Canadian jurisdictions a JRF fee's amount moves to
                            // SrvcFeeAmtCur2 while SrvcFeeAmt becomes 0.
                            it.SrvcTransFeeType = it.SrvcTransFeeNm;
                            if (AppConstants.IsCanadianJurisdiction && it.SrvcTransFeeNm.equalsIgnoreCase("JRF"))
                            {
                                it.SrvcFeeAmtCur2 = it.SrvcFeeAmt;
                                it.SrvcFeeAmt = 0;
                            }
                            srvcFeeLst.Add(it);
                        }

                        addCartRequest.FinTransData = entInvDto.Description;
                        addCartRequest.Function = supDto.SuppTypeInd;
                        // The function description comes from the SUPPTYPE code table in the
                        // user's language.
                        addCartRequest.FunctionDesc= _ICodeTableQueryService.getCodeTableDesc("SUPPTYPE", supDto.SuppTypeInd, context.UserLanguagePref);
                        addCartRequest.MvSrvcTransFeeDtos = srvcFeeLst;
                        UICInput uicInput = new UICInput { ParameterDto = addCartRequest,InterfaceName=  "CMVSPaymentService",OperationName= "AddToCartRequest",UNAME= context.getUserId(), Enitity= Entity.PAYMENT };

                        // The response is cast to MaintainCartResponse; a different response type
                        // throws InvalidCastException, which the catch wraps.
                        UICOutput uicOutput = _IUICConnector.execute(uicInput, context);
                        maintainCartResponse = (MaintainCartResponse)uicOutput.ResponseDto;
                        DateTime paymentProcessTimeStamp;

                        // When the response is null, no status row is written and cartId stays 0.
                        if (maintainCartResponse != null)
                        {
                            paymentProcessTimeStamp = DateTime.Now;
                            cartId = maintainCartResponse.CartId;
                            string paymentProcessStatus = maintainCartResponse.SuccessFlag.equalsIgnoreCase("Y") ? "I" : "F" ;
                            string sessionNbr = String.IsNullOrWhiteSpace(maintainCartResponse.SessionNbr)?string.Empty:maintainCartResponse.SessionNbr;
                            // The existing row is looked up with the raw SessionNbr from the
                            // response, while the value stored is the normalized one.
                            var mcsCommonPayDto = _IMcsCommonPayQueryService.getMcsCommonPayDto(context.AccountNumber,entInvDto.InvoiceNo,true, maintainCartResponse.SessionNbr);
                            if (mcsCommonPayDto == null)
                            {
                                // No row yet: one is inserted with create and update stamps set to
                                // the same moment, and the inserted image is then logged as an I/A
                                // transaction.
                                McsCommonPayDto newMcsCommonPayDto = new McsCommonPayDto
                                {
                                    Can = context.AccountNumber,
                                    InvoiceNbr = entInvDto.InvoiceNo,
                                    SessionRefNbr= sessionNbr,
                                    PayStatusInd = paymentProcessStatus,
                                    CreateTs = paymentProcessTimeStamp,
                                    CreateUserid = context.getUserId(),
                                    LastUpdTs = paymentProcessTimeStamp,
                                    LastUpdUserid = context.getUserId(),
                                    WorkstationId = context.WorkstationId,
                                    OfficeId = context.OfficeId
                                };
                                _IMcsCommonPayCommandService.insertMcsCommonPayDto(newMcsCommonPayDto);
                                _irpTransLog.insertTransLog(context,context.TransectionId,DBTablesNames.MCS_COMMON_PAY,"I","A",TransLog.MICRO_PAYMENT_PROCESS, newMcsCommonPayDto.getString());
                            }
                            else
                            {
                                // Existing row: its image is logged before the change (U/B), then
                                // updated and logged again (U/A), so the two log calls must stay
                                // on either side of the update.
                                _irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_COMMON_PAY, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, mcsCommonPayDto.getString());
                                mcsCommonPayDto.SessionRefNbr = sessionNbr;
                                mcsCommonPayDto.PayStatusInd = paymentProcessStatus;
                                mcsCommonPayDto.LastUpdTs = paymentProcessTimeStamp;
                                mcsCommonPayDto.LastUpdUserid = context.getUserId();
                                mcsCommonPayDto.WorkstationId = context.WorkstationId;
                                mcsCommonPayDto.OfficeId = context.OfficeId;
                                _IMcsCommonPayCommandService.updateMcsCommonPayDto(mcsCommonPayDto);
                                _irpTransLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_COMMON_PAY, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, mcsCommonPayDto.getString());
                            }
                            // Connector errors are handed back through context.AppErrors rather
                            // than the return value.
                            if (AppConstants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                            {
                                context.AppErrors = uicOutput.AppErrors;
                            }
                        }
                    }
                    else
                    {
                        // Cart choice: no open cart, or an open cart for another CAN, both create
                        // a new cart; only a cart for the same CAN is reused.
                        var openCartStatus = getOpenCartGivenCanUserId(context.AccountNumber,context.getUserId());
                        if (openCartStatus.equalsIgnoreCase(CartStatusTemp.NO_OPEN_CART_FOUND))
                        {
                            addCartRequest.CartStatus = "CREATE_NEW_AND_USE";
                        }
                        else if (openCartStatus.equalsIgnoreCase(CartStatusTemp.OPEN_CART_WITH_SAME_CAN_FOUND))
                        {
                            addCartRequest.CartStatus = "USE_EXISTING";
                        }
                        else if (openCartStatus.equalsIgnoreCase(CartStatusTemp.OPEN_CART_WITH_DIFF_CAN_FOUND))
                        {
                            addCartRequest.CartStatus = "CREATE_NEW_AND_USE";
                        }
                        // The local service returns the cart id directly; a null response throws
                        // on the next line and is wrapped.
                        maintainCartResponse = _iAddToCartQueryService.addToCart(addCartRequest);
                        cartId = maintainCartResponse.CartId;
                    }
                    // The cart id is stored on the session for later payment steps, including 0
                    // from the CMVS path when no response came back.
                    context.CartId = cartId;
				}

			}
			catch (Exception e) 
			{
				logger.fatal("Exception in PaymentQueryService.initPayment()-Data[" + SerializationUtil.InvokeMethods(context) + "]" + e.Message, e);
                throw new Exception("Exception in PaymentQueryService.initPayment():" + e.Message, e);
			}
			finally 
			{
			
			}
		
			logger.debug("Exiting DlPaymentQueryService.initPayment()");


			return cartId;
		}
        /// <summary>
		/// Query to check if the documents are collected or not.
		/// Checks whether Fed Veh and Effective Date of change field has CFR entered or not
		/// </summary>
		/// <param name="temp"></param>
		/// <returns></returns>
		public  Boolean isDocumentCollected(VehicleSupplementDto temp)
		{
			// True only when both the federal vehicle use tax flag and the
			// change-of-effective-date flag are C, S or N in any case; null input gives false.
			Boolean isCollected = false;
			if (temp == null)
				return false;
			if (StringUtil.equalsIgnoreCaseOr(temp.getFedVehUseTaxF(), new string[] { "C", "S", "N" }))
				if (StringUtil.equalsIgnoreCaseOr(temp.getChngSupEffDTF(), new string[] { "C", "S", "N" }))
					isCollected = true;
			return isCollected;
		}

        public void InsertInPhxRegFail(PhxRegFailDto phxRegFailDto, SessionContext irpSessionContext)
			{
				try
				{
					// The transaction log entry is written only after the insert returns, so a
					// failed insert leaves no log record.
					_phxRegFailDao.insert(phxRegFailDto);
                    _transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_PHX_REG_FAIL, "I", "A", TransLog.MICRO_PAYMENT_PROCESS, phxRegFailDto.getString());
				}
				catch (Exception e)
				{
					logger.fatal("Exception occured in PaymentQueryService.InsertInPhxRegFail()-" + e);
					throw new Exception("Exception @ PaymentQueryService.InsertInPhxRegFail() @ " + e.Message, e);
				}
				finally
				{
				}
			}
        public bool IsCartInsertedIntoRMS(int financialTransId)
        {
            logger.debug("Entering PaymentQueryService.IsCartInsertedIntoRMS()");
            bool cartInsertedIntoRMS = false;
            try
            {
                // The financial transaction is first mapped to its cart, and that cart is then
                // checked for an RMS request of the SUPPLEMENT type.
                int cartId=_ICartQueryService.getCartIdbyFinTran(financialTransId);
                cartInsertedIntoRMS = _mvCartDao.IsCartInsertedIntoRMS(cartId, AppConstants.RMSRequestTypes.SUPPLEMENT);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.IsCartInsertedIntoRMS():" + e);
                throw new Exception("Exception in PaymentQueryService.IsCartInsertedIntoRMS():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.IsCartInsertedIntoRMS()");
            return cartInsertedIntoRMS;
        }

        public EntInvoiceDto getEntInvoicDto(int invoiceNbr)
        {
            logger.debug("Entering PaymentQueryService.getEntInvoicDto()");
            EntInvoiceDto entInvoiceDto = null;
            try
            {
                var mvEntInvoiceDao = _entInvoiceDao;
                // Thin wrapper over the invoice DAO lookup; whatever the DAO returns is passed
                // back unchanged.
                entInvoiceDto = mvEntInvoiceDao.fetchInvDtls(invoiceNbr,"");
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getEntInvoicDto():" + e);
                throw new Exception("Exception in PaymentQueryService.getEntInvoicDto():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.getEntInvoicDto()");
            return entInvoiceDto;
        }


       /// <summary>
        /// create PhxRegFailDto based on vehicleSupplementDto.
        /// </summary>
        /// <param name="vehSuppDto"></param>
        public PhxRegFailDto convertToPhxRegFailDto(VehicleSupplementDto vehSuppDto, RegistrantDto registrantDto, SessionContext irpSessionContext, MvInvPayDto mvInvPayDto)
			{
				// Builds the record in memory only, and InsertInPhxRegFail persists it. Keys come
				// from the vehicle supplement and USDOT and TIN from the registrant; the error,
				// PHX and status codes start as empty strings.
				PhxRegFailDto phxRegFailDto = new PhxRegFailDto();
				try
				{
					phxRegFailDto.AccountNo = vehSuppDto.AccountNo;
					phxRegFailDto.FleetNo = vehSuppDto.FleetNo;
					phxRegFailDto.FltExpYr = vehSuppDto.FltExpYr;
					phxRegFailDto.FltExpM =  vehSuppDto.FltExpM;
					phxRegFailDto.SuppNo = vehSuppDto.SuppNo;
					phxRegFailDto.VehID =  vehSuppDto.VehID;
					phxRegFailDto.UsdotNo = registrantDto.UsdotNo;
					phxRegFailDto.TIN =  registrantDto.TIN;
					phxRegFailDto.EntryDt = DateTime.Today;
					phxRegFailDto.LastUpdTs = DateTime.Now;
					phxRegFailDto.LastUpdUserid =  irpSessionContext.getUserId();
					// The UId is taken from the failure DAO while the record is built, before any
					// insert happens.
					phxRegFailDto.UId = _phxRegFailDao.getUid();
					phxRegFailDto.RgErrorCode = "";
					phxRegFailDto.PhxRegCode = "";
					phxRegFailDto.RegStatus="";
                    // PayRefNbr is 0 when no payment record is given.
                    phxRegFailDto.PayRefNbr= mvInvPayDto == null ? 0 : mvInvPayDto.PayRefId;
					// The VIN comes from the vehicle row matching the vehicle id and sequence
					// number; a null row throws on the next line.
					VehicleDto dto10 = _vehicleDao.fetchVehicleDetails(vehSuppDto.getVehId(), vehSuppDto.getSeqNo());
					phxRegFailDto.VinId = dto10.VIN;
					phxRegFailDto.OfficeId = irpSessionContext.getOfficeId();
					phxRegFailDto.OperationType = "UPDATE";
					phxRegFailDto.WorkStationId = irpSessionContext.WorkstationId;

				}
				catch (Exception e)
				{
					logger.fatal("Exception in PaymentQueryService.convertToPhxRegFailDto(). Exception :" + e);
					// Unlike most methods here, the rethrown exception carries the original only
					// as text in its message, not as InnerException.
					throw new Exception("Exception in PaymentQueryService.convertToPhxRegFailDto(). Exception :" + e);
				}
				finally
				{
				
				}
				return phxRegFailDto;
		}
        public PhxRegFailDto getPhxRegFailDto(int accountNbr, Int16 fltNbr, Int16 fltExpYr, Int16 fltExpMn, Int16 suppNo, int vehId)
        {
            logger.debug("Entering PaymentQueryService.getPhxRegFailDto()");
            PhxRegFailDto phxRegFailDto = new PhxRegFailDto();
            try
            {
                // The DAO result replaces the instance created above, so callers get exactly what
                // the DAO returns.
                phxRegFailDto = _phxRegFailDao.getPhxRegFailDto(accountNbr, fltNbr, fltExpYr, fltExpMn, suppNo, vehId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getPhxRegFailDto():" + e);
                throw new Exception("Exception in PaymentQueryService.getPhxRegFailDto():" + e.Message, e);
            }
            return phxRegFailDto;

        }
        
        public List<PhxRegFailDto> getPhxRegFailDtoListForVehicleCountOnCredetial(int accountNbr, Int16 fltNbr, Int16 fltExpYr, Int16 fltExpMn, int suppNbr)
        {
            List<PhxRegFailDto> phxRegFailDto = new List<PhxRegFailDto>();
            logger.debug("Entering PaymentQueryService.getPhxRegFailDtoListForVehicleCountOnCredetial()");
            try
            {
                // Pass-through to the failure DAO's list query for this fleet and supplement.
                phxRegFailDto = _phxRegFailDao.getPhxRegFailDtoList(accountNbr, fltNbr, fltExpYr, fltExpMn, suppNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getPhxRegFailDtoListForVehicleCountOnCredetial():" + e);
                throw new Exception("Exception in PaymentQueryService.getPhxRegFailDtoListForVehicleCountOnCredetial():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.getPhxRegFailDtoListForVehicleCountOnCredetial()");
            return phxRegFailDto;

        }
        public PhxRegFailDto getFirstFailPhxRegFailDto(int accountNbr, Int16 fltNbr, Int16 fltExpYr, Int16 fltExpMn, int suppNbr)           
        {
            logger.debug("Entering PaymentQueryService.getFirstFailPhxRegFailDto()");
            PhxRegFailDto phxRegFailDto = null;
            try
            {
                // Pass-through to the failure DAO's first-failure query for this fleet and
                // supplement.
                phxRegFailDto = _phxRegFailDao.getFirstFailPhxRegFailDto(accountNbr, fltNbr, fltExpYr, fltExpMn, suppNbr);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getFirstFailPhxRegFailDto():" + e);
                throw new Exception("Exception in PaymentQueryService.getFirstFailPhxRegFailDto():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.getFirstFailPhxRegFailDto()");
            return phxRegFailDto;

        }
        public decimal getDenialInfofromIRP(int invoiceNo, ref int fleetRin)
        {
            logger.debug("Entering PaymentQueryService.getDenialInfofromIRP()");
            // Sums the admin fees, on the supplement behind the invoice, whose AdmFeeType is NSF,
            // NSA, NSC, NSP, DFC or TLL in any case, and reports the fleet's RIN through fleetRin.
            decimal admAmt = 0;
            try
            {
                //get supplement dto using invoice no
                
                SupplementDto supDto = _iSupplementQueryService.getSupplement(invoiceNo);
                // When the invoice has no supplement, the method returns 0 and leaves fleetRin as
                // the caller passed it.
                if (supDto != null)
                {
                    SuppFeeDto[] suppFeeDto = _iBillingQueryService.getSuppFeeFor(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr);

                    for (int i = 0; i < suppFeeDto.Length; i++)
                    {
                        // Example: fees NSF 30, DFC 10 and one fee of another type at 5 give 40.
                        if (StringUtil.equalsIgnoreCaseOr(suppFeeDto[i].AdmFeeType, new string[] { "NSF", "NSA", "NSC", "NSP", "DFC", "TLL" }))
                        {
                            admAmt += suppFeeDto[i].getAdmFeeM();
                        }
                    }
                    FleetDto fleetDto = _fleetDao.fetchFleet(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm);
                    fleetRin = fleetDto.FlFleetRin;
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getDenialInfofromIRP():" + e);
                throw new Exception("Exception in PaymentQueryService.getDenialInfofromIRP():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.getDenialInfofromIRP()");
            return admAmt;
        }
        public AppErrors CheckStoredCreditForBackOut(int accountNbr, int invoiceNbr,string role)
        {
            logger.debug("Entering PaymentQueryService.CheckStoredCreditForBackOut()");
            // Every finding is returned as an error. The refund and credit checks and the setting
            // and role check below are independent, so both kinds can appear together.
            AppErrors appError = new AppErrors();
            try
            {
                // Single-item filter lists: ledger IRP and escrow reasons CIISC and UIISC.
                List<string> ledger = new List<string>();
                List<string> reasonIrp = new List<string>();
                List<string> reasonUiIrp = new List<string>();
                List<int> invNbr = new List<int>();
                ledger.Add("IRP");
                reasonIrp.Add("CIISC");
                reasonUiIrp.Add("UIISC");
                invNbr.Add(invoiceNbr);
                EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(invoiceNbr,"");
                SupplementDto supplementDto= _supplementDao.getSupplement(invoiceNbr);
                var custCrEscrowDtos = _mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNbr, ledger, new List<int>(),
                    reasonIrp, paymentStatusInd.AVIALABLE, true, false);
                // debAmt below is the total current amount of the account's available, processed
                // escrow entries with reason UIISC.
                var custCrEscrowDtosUsedInIrp=_mvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(accountNbr, ledger, new List<int>(),
                   reasonUiIrp, paymentStatusInd.AVIALABLE, true, false);
                decimal credAmt = custCrEscrowDtos.Sum(a => a.CrAmtCur);
                decimal debAmt = custCrEscrowDtosUsedInIrp.Sum(a => a.CrAmtCur);
                McsRefundTransDto[]  mcsRefundTransDtos=_mcsRefundTransDao.getRefundDetailForInquiry(supplementDto.FinancialTrans);
               // The role list comes from a comma-separated setting, and its entries are not
               // trimmed.
               string[] superRoles = AppConstants.IrpSettings.SuperRoles.Split(',');
               // When refunds exist for the supplement's financial transaction, only refunds whose
               // status is not exactly PEN or DEN (case-sensitive) are examined, and the first
               // blocking one ends the loop.
               if (mcsRefundTransDtos.Length != 0)
                {
                    foreach (McsRefundTransDto refundDto in mcsRefundTransDtos)
                    {
                        if (!refundDto.RefundStatusInd.Equals("PEN") && !refundDto.RefundStatusInd.Equals("DEN"))
                        {
                            McsIrVehCreditDto mcsIrVehCreditDto = _mcsIrVehCreditDao.getMcsIrVehCreditDtoByRefundTransId(refundDto.RefundTrans);
                            // A linked vehicle credit in status CON blocks with ENTPAY112.
                            if (mcsIrVehCreditDto != null && mcsIrVehCreditDto.CrdtStatusInd == "CON")
                            {


                                    appError.addAppError(AppConstants.UtilSettings.ApplicationMessages("ENTPAY112"));
                                break;
                            }
                            // Otherwise the refund blocks with ENTPAY84, naming its status from
                            // the RFNDSTS code table, when there is no linked credit or the credit
                            // is not PEN and belongs to this supplement, fleet and expiry year.
                            if (mcsIrVehCreditDto == null ||(mcsIrVehCreditDto != null && mcsIrVehCreditDto.CrdtStatusInd != "PEN" && mcsIrVehCreditDto.SupNbr == supplementDto.SuppNbr && mcsIrVehCreditDto.FlNbr == supplementDto.FltNbr && mcsIrVehCreditDto.FlExpCcyy == supplementDto.FltExpCcYy))
                            {
                                string refndsts = _iCodeTableQueryService.getCodeTableDesc("RFNDSTS", refundDto.RefundStatusInd, LanguagePreferences.ENGLISH);
                                appError.addAppError(AppConstants.UtilSettings.ApplicationMessages("ENTPAY84", new string[] { refndsts }));
                                break;
                            }
                        }
                    }

                }
                else
                {
                    // Without refunds, a negative invoice balance must be covered by the UIISC
                    // escrow total, and ENTPAY78 names the UIISC pay type description.
                    if (entInvoiceDto != null)
                    {
                        string reasonCodeDesc = _iCodeTableQueryService.getCdPayTypeDto(reasonUiIrp[0]).PayTypeDesc;

                        // For DEV supplements when installment plans are allowed, the amount to
                        // cover is the net of CrAmtCur minus CrAmtPrev over this transaction's
                        // escrow rows with reason payment collection, negative payment or audit.
                        if (AppConstants.IsInstallmentPlanAllowed && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "DEV") && entInvoiceDto.InvoiceAmtDueUsd< 0)
                        {
                            List<MvCustCrEscrowDto> totalAmt = _mvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(supplementDto.FinancialTrans);
                            List<MvCustCrEscrowDto> sums = new List<MvCustCrEscrowDto>();
                            if (totalAmt.Count > 0)
                            {
                                sums = totalAmt.Where(a => (a.EscrowReason.Equals(Utility.Standard.Util.Constants.EscrowReasonCodes.PAYMENT_COLLECTION) || a.EscrowReason.Equals(Utility.Standard.Util.Constants.EscrowReasonCodes.NEGATIVE_PAYMENT))||
                                                                a.EscrowReason.Equals(Utility.Standard.Util.Constants.EscrowReasonCodes.AUDIT)
                                                            ).ToList();
                            }
                            decimal total = 0;
                            if (sums.Count > 0)
                            {
                                foreach (var it in sums)
                                {
                                    total += (it.CrAmtCur - it.CrAmtPrev);
                                }
                            }
                            // Example: a net total of −50 against a debAmt of 30 adds ENTPAY78,
                            // because 30 is less than 50.
                            if (debAmt < Math.Abs(total))
                            {
                                appError.addAppError(AppConstants.UtilSettings.ApplicationMessages("ENTPAY78", new string[] { reasonCodeDesc }));
                            }
                        }
                        else
                        {
                            // Example: an invoice due of −120 with debAmt 100 adds ENTPAY78; a
                            // debAmt of 120 or more, or a due of 0 or above, adds nothing.
                            if (debAmt < Math.Abs(entInvoiceDto.InvoiceAmtDueUsd) && entInvoiceDto.InvoiceAmtDueUsd < 0)
                            {
                                appError.addAppError(AppConstants.UtilSettings.ApplicationMessages("ENTPAY78", new string[] { reasonCodeDesc }));
                            }
                        }

                    }
                }
                // A CancelRefund setting other than exactly Y adds IRPPAY59; when it is Y, a role
                // outside SuperRoles (compared case-insensitively) adds IRPPAY58.
                if (!AppConstants.IrpSettings.CancelRefund.Equals("Y"))
                {
                    appError.addAppError(AppConstants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY59));

                }
                else if(!StringUtil.equalsIgnoreCaseOr(role,superRoles))
                {
                    appError.addAppError(AppConstants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY58));
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.CheckStoredCreditForBackOut():" + e);
                throw new Exception("Exception in PaymentQueryService.CheckStoredCreditForBackOut():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.CheckStoredCreditForBackOut()");
            return appError;
        }
        public List<PhxRegFailDto> getPhxRegFailDtoListForShipping(int accountnbr, Int16 fltNbr, Int16 fltExpYr, Int16 fltExpMn, int suppNo)
        {
            logger.debug("Entering PaymentQueryService.getPhxRegFailDtoListForShipping()");
            List<PhxRegFailDto> phxRegFailDto = new List<PhxRegFailDto>();
            try
            {

                // Pass-through to the failure DAO's shipping list query.
                phxRegFailDto = _phxRegFailDao.getPhxRegFailDtoListForShipping(accountnbr, fltNbr, fltExpYr, fltExpMn, suppNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.getPhxRegFailDtoListForShipping():" + e);
                throw new Exception("Exception in PaymentQueryService.getPhxRegFailDtoListForShipping():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.getPhxRegFailDtoListForShipping()");
            return phxRegFailDto;
        }
        public DataSet fetchOutstandingPartialPay(DateTime fromDate, DateTime toDate, string quarter)
        {
            logger.debug("Entering fetchOutstandingPartialPay()");

            DataSet dataSetObj = null;
            try
            {
                SuppFeeDao dao = _suppFeeDao;
                // Pass-through to the fee DAO, which returns the outstanding partial payments for
                // the date range and quarter as a DataSet.
                dataSetObj = dao.fetchOutstandingPartialPay(fromDate, toDate, quarter);
            }
            catch (Exception e)
            {
                logger.fatal("Exception at PaymentQueryService.fetchOutstandingPartialPay()  ",e);
                throw new Exception("Exception at PaymentQueryService.fetchOutstandingPartialPay() " + e.Message, e);
            }
            logger.debug("Exiting fetchOutstandingPartialPay()");
            return dataSetObj;
        }
        public decimal GetTrailerFeesCalculation(VehicleSupplementDto tempVehSupp)
        {
            logger.debug("Entering PaymentQueryService.GetTrailerFeesCalculation()");
            decimal basicFee = 0.0m;
            try
            {
                //Trailer fees are removed as part of BR 191
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.GetTrailerFeesCalculation():" + e);
                throw new Exception("Exception in PaymentQueryService.GetTrailerFeesCalculation():" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.GetTrailerFeesCalculation()");
            return basicFee;

        }

        private static MnFrmRegUpdateBackOutDto getMnFrmRegUpdateBackOutDto(MnFrmRegistrationUpdate mnFrmRegUpdateDto, GRRegistrationUpdate RegUpdateDto,string vin)
        {
            MnFrmRegUpdateBackOutDto mnFrmRegUpdateBackOutDto = new MnFrmRegUpdateBackOutDto();
            mnFrmRegUpdateBackOutDto.SrvcTrnsctnId = RegUpdateDto.SrvcTrnsctnId;
            mnFrmRegUpdateBackOutDto.SrvcType = mnFrmRegUpdateDto.TAGSrvc;
            mnFrmRegUpdateBackOutDto.VehID = mnFrmRegUpdateDto.RegVehicleId;
            mnFrmRegUpdateBackOutDto.RequestTs = RegUpdateDto.ResponseTS;
            mnFrmRegUpdateBackOutDto.VIN = vin;
            mnFrmRegUpdateBackOutDto.CarrierCustId = mnFrmRegUpdateDto.CarrierCustId;
            mnFrmRegUpdateBackOutDto.EmptyLbsWt = mnFrmRegUpdateDto.EmptyLbsWt;
            mnFrmRegUpdateBackOutDto.EquipNbr = mnFrmRegUpdateDto.EquipNbr;
            mnFrmRegUpdateBackOutDto.LicWt = mnFrmRegUpdateDto.LicWt;
            mnFrmRegUpdateBackOutDto.NbrOfAxles = mnFrmRegUpdateDto.NbrOfAxles;
            mnFrmRegUpdateBackOutDto.newDecalInd = mnFrmRegUpdateDto.newDecalInd;
            mnFrmRegUpdateBackOutDto.NewpltInd = mnFrmRegUpdateDto.NewpltInd;
            mnFrmRegUpdateBackOutDto.OwnrCustId = mnFrmRegUpdateDto.OwnrCustId;
            mnFrmRegUpdateBackOutDto.PhysiclPltInd = mnFrmRegUpdateDto.PhysiclPltInd;
            mnFrmRegUpdateBackOutDto.PlateNbr = mnFrmRegUpdateDto.PlateNbr;
            mnFrmRegUpdateBackOutDto.PlateCtgryCode = mnFrmRegUpdateDto.PlateCtgryCode;
            mnFrmRegUpdateBackOutDto.PlateYear = mnFrmRegUpdateDto.PlateYear;
            mnFrmRegUpdateBackOutDto.RegExprtnDate = mnFrmRegUpdateDto.RegExprtnDate;
            mnFrmRegUpdateBackOutDto.RegStatusCode = mnFrmRegUpdateDto.RegStatusCode;
            mnFrmRegUpdateBackOutDto.RegVehicleId = mnFrmRegUpdateDto.RegVehicleId;
            mnFrmRegUpdateBackOutDto.TAGSrvc = mnFrmRegUpdateDto.TAGSrvc;
            mnFrmRegUpdateBackOutDto.VndrId = mnFrmRegUpdateDto.VndrId;
            mnFrmRegUpdateBackOutDto.XFRFromVehicleId = mnFrmRegUpdateDto.XFRFromVehicleId;
            mnFrmRegUpdateBackOutDto.UserId = mnFrmRegUpdateDto.UserId;
            return mnFrmRegUpdateBackOutDto;
        }

        public AppErrors performCashOnlyValidatoin(EntClientDto clientDto,string currencyType, SessionContext context,bool isError = false)
        {
            logger.debug("Enter into PaymentQueryService.performCashOnlyValidatoin()");
            AppErrors appError = new AppErrors();
            try
            {
                // The currency label is CAD only for exactly "CAD"; any other value shows USD.
                string currency = currencyType == "CAD" ? AppResources.lblCAD : AppResources.lblUSD;
                DateTime badcheckLastDt = clientDto.getBadCheckLastDate();
                // A bad-check date of today or later, comparing dates only, produces one message;
                // an earlier date returns no errors.
                if (clientDto.getBadCheckLastDate().Date >= DateTime.Now.Date)
                {
                    var payTypeLst = _iCodeTableQueryService.getPayTypeDtos(context);
                    // The message lists the descriptions of all pay types except UIECH, UICHK and
                    // UIVDPAY, comma-separated, along with the bad-check date and the currency
                    // label; isError is passed through to the AppError.
                    var payTypeList = (from a in payTypeLst where !(StringUtil.equalsIgnoreCaseOr(a.PayType, new string[] { "UIECH", "UICHK", "UIVDPAY" })) select a).ToList().Select(a => a.PayTypeDesc).ToList();
                    appError.addAppError(new AppError(UtilSettings.ApplicationMessages("ENTPAY144", new string[] { StringUtil.DateToString(clientDto.BadCheckLastDate), currency, StringUtil.getCommaSeparatedStringFromList(payTypeList) }).getMessage(), isError));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentQueryService.performCashOnlyValidatoin()" + e.Message, e);
                throw new Exception("Exception in PaymentQueryService.performCashOnlyValidatoin()" + e.Message, e);
            }
            logger.debug("Exiting PaymentQueryService.performCashOnlyValidatoin()");
            return appError;
        }

         
	}
}
