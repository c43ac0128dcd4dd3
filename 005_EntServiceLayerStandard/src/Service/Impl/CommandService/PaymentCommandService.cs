/*
 * Creates payment carts and moves invoices into them. createNewCart inserts an open cart for a
 * payer and returns the id the DAO assigns. The payer account can be swapped for a service
 * provider account resolved from the session or from the user's role. addInvoiceToCart runs in a
 * single ReadCommitted TransactionScope. It detaches each incoming invoice from its other cart
 * links, links it to the target cart, writes TransLog audit rows for every delete and insert, lets
 * the previous cart be closed, and finally marks the target cart open. Both methods log any
 * failure as fatal and rethrow it wrapped, with the original as the inner exception.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

using Utility.Standard.Dto.Enterprise;
using System.Linq;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Transactions;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto;
using Newtonsoft.Json;
using EntServiceLayer.Standard.Util;
using EntDataLayer.Standard.dao;
using NPOI.SS.Util;
using Utility.Standard;
using NPOI.SS.Formula.Functions;
using System.Dynamic;
using Unity;
using System.Security;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {


        private readonly IUserActivityLogQueryService _userActivityLogQueryService;

        private readonly IUserActivityLogCommandService _userActivityLogCommandService;

        private readonly MvBusinessDayDao _mvBusinessDayDao;

        private readonly MvCashDrDao _mvCashDrDao;

        private readonly MvFinPayMethodDao _mvFinPayMethodDao;

        private readonly MvFinPayDao _mvFinPayDao;

        private readonly MvTransFeeDistDao _mvTransFeeDistDao;

        private readonly MvEVREVANGlDistDao _mvEVREVANGlDistDao;

        private readonly IEntClientQueryService _entClientQueryService;

        private readonly IWebPaymentQueryService _webPaymentQueryService;

        private readonly IPaymentQueryService _paymentQueryService;

        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;

        private readonly EntInvoiceDao _EntInvoiceDao;

        private readonly MvCartDao _MvCartDao;
        /// <summary>
        /// Writes the audit rows that addInvoiceToCart records for each cart-invoice link it
        /// deletes or inserts.
        /// </summary>
        private readonly TransLog _TransLog;
        /// <summary>
        /// Holds the invoice-to-cart link rows that addInvoiceToCart looks up, deletes and inserts
        /// when it moves an invoice between carts.
        /// </summary>
        private readonly MvCartInvPayDao _MvCartInvPayDao;

        /// <summary>
        /// Supplies the next service transaction id that tags the audit rows for deleted
        /// cart-invoice links.
        /// </summary>
        private readonly ServiceTransDao _ServiceTransDao;

        private readonly MvInvPayDao _MvInvPayDao;

        private readonly McsMiscellaneousFeeDao _McsMiscellaneousFeeDao;

        private readonly MvWebPayDao _MvWebPayDao;

        private readonly McsRefundTransDao _McsRefundTransDao;

        /// <summary>
        /// The null initializer has no lasting effect, because the constructor always assigns this
        /// readonly field from its transLogDao argument.
        /// </summary>
        private readonly GenDataLayer.Standard.Dao.TransLogDao _transLogDao = null;


        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// Each instance creates its own logger, which the catch blocks use to record failures at
        /// fatal level before rethrowing.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(PaymentCommandService));
        private readonly McsMiscellaneousDao _McsMiscellaneousDao;
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly CdLocationDao _CdLocationDao;
        private readonly McsPaymentPlanDao _McsPaymentPlanDao;
        private readonly CdPayTypeDao _CdPayTypeDao;
        private readonly CdGlCodeSrvcTypeDao _CdGlCodeSrvcTypeDao;
        private readonly MvCartSrvcFeeDao _MvCartSrvcFeeDao;
        private readonly IMcsBondCommandService _mcsBondCommandService;
        private readonly IMcsBondQueryService _mcsBondQueryService;
        private readonly IMvCartSrvcFeeCommandService _mvCartSrvcFeeCommandService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ITransLogQueryService _TransLogQueryService;
        private readonly ITransLogCommandService _TransLogCommandService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICartCommandService _CartCommandService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly IPermitSuppCommandService _PermitSuppCommandService;
        private readonly IPermitQueryService _PermitQueryService;
        private readonly IPermitCommandService _PermitCommandService;
        private readonly IMcsPaymentPlanQueryService _mcsPaymentPlanQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IIRPCommandService _irpCommandService;
        private readonly IOOPostPaymentCommandService _ooPostPaymentCommandService;
        private readonly ILicenseCommandService _licenseCommandService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly IOOQueryService _ooQueryService;
        private readonly ITitleCancelPaymentCommandService _titleCancelPaymentCommandService;
        private readonly ITitlePostPaymentCommandService _titlePostPaymentCommandService;
        private readonly IOOCommandService _ooCommandService;
        private readonly IIRPPostPaymentCommandService _irpPostPaymentCommandService;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IRefundTransQueryService _refundTransQueryService;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly IRefundTransCommandService _refundTransCommandService;
        private readonly IIRPCancelPaymentCommandService _irpCancelPaymentCommandService;
        private readonly IMcsIrRemanufacturedPlateCommandService _mcsIrRemanufacturedPlateCommandService;
        private readonly IMcsIrRemanufacturedPlateQueryService _mcsIrRemanufacturedPlateQueryService;
        private readonly IMcsIrVehCreditQueryService _mcsIrVehCreditQueryService;
        private readonly PermitSuppDao _PermitSuppDao;
        private readonly PermitDao _PermitDao;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IIFTACommandServices _iIFTACommandServices;
        private readonly IFTAXQueryService _iFTAXQueryService;
        private readonly IFTAXCommandService _iFTAXCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly MvSrvcTransDistDao _mvSrvcTransDistDao;
        private readonly McsOnMpgResponseDao _mcsOnMpgResponseDao;
        private readonly IWebUserCardPaymentCommandService _webUserCardPaymentCommandService;
        private readonly IWebUserCardPaymentQueryService _webUserCardPaymentQueryService;
        /// <summary>
        /// Used together with _iMvRoleQueryService and _iMvUserQueryService by createNewCart to
        /// work out a service provider account when the session does not carry one.
        /// </summary>
        private readonly MvUserRoleDao _mvUserRoleDao;
        private readonly IMvRoleQueryService _iMvRoleQueryService;
        /// <summary>
        /// Kept apart from _MvUserQueryService even though both have the same interface type;
        /// createNewCart reads the user's account number through this one.
        /// </summary>
        private readonly IMvUserQueryService _iMvUserQueryService;


        /// <summary>
        /// Only copies each injected dependency into its field and does no validation, so a null
        /// argument is stored as is and fails only when a method first uses it. The two
        /// IMvUserQueryService parameters land in separate fields, and mvRoleQueryService and
        /// imcsSessionActivityQueryService are stored under differently prefixed field names.
        /// </summary>
        public PaymentCommandService(MvBusinessDayDao mvBusinessDayDao, MvCashDrDao mvCashDrDao, MvFinPayMethodDao mvFinPayMethodDao, MvFinPayDao mvFinPayDao,
            MvTransFeeDistDao mvTransFeeDistDao, MvSrvcTransDistDao mvSrvcTransDistDao, MvEVREVANGlDistDao mvEVREVANGlDistDao, IEntClientQueryService iEntClientQueryService,
            IWebPaymentQueryService webPaymentQueryService, IPaymentQueryService paymentQueryService, IUserActivityLogQueryService userActivityLogQueryService, IUserActivityLogCommandService userActivityLogCommandService
            , MvCustCrEscrowDao mvCustCrEscrowDao, EntInvoiceDao entInvoiceDao, MvCartDao mvCartDao, TransLog transLog, MvCartInvPayDao mvCartInvPayDao, ServiceTransDao serviceTransDao
            , MvInvPayDao mvInvPayDao, McsMiscellaneousFeeDao mcsMiscellaneousFeeDao, MvWebPayDao mvWebPayDao, McsRefundTransDao mcsRefundTransDao, ActivityLog activityLog,
            McsMiscellaneousDao mcsMiscellaneousDao, CdSrvcFeeTypeDao cdSrvcFeeTypeDao, MvSrvcTransFeeDao mvSrvcTransFeeDao, EntGenerateReport entGenerateReport, CdLocationDao cdLocationDao
            , McsPaymentPlanDao mcsPaymentPlanDao, CdPayTypeDao cdPayTypeDao, CdGlCodeSrvcTypeDao cdGlCodeSrvcTypeDao, MvCartSrvcFeeDao mvCartSrvcFeeDao
            , IMcsBondCommandService mcsBondCommandService, IMcsBondQueryService mcsBondQueryService, IMvCartSrvcFeeCommandService mvCartSrvcFeeCommandService
            , ICdTabQueryService cdTabQueryService, ITransLogQueryService transLogQueryService, ITransLogCommandService transLogCommandService, ICartQueryService cartQueryService
            , ICartCommandService cartCommandService, ICodeTableQueryService codeTableQueryService, IEntInvoiceQueryService entInvoiceQueryService
            , IMvUserQueryService mvUserQueryService, ICdLocationQueryService cdLocationQueryService
            , IPermitSuppQueryService permitSuppQueryService, IPermitSuppCommandService permitSuppCommandService, IPermitQueryService permitQueryService, ILicenseCommandService licenseCommandService
            , IPermitCommandService permitCommandService, IMcsPaymentPlanQueryService mcsPaymentPlanQueryService
            , ICorrespondenceCommandService correspondenceCommandService, ICorrespondenceQueryService correspondenceQueryService
            , IIRPQueryService irpQueryService, IIRPCommandService irpCommandService, IOOPostPaymentCommandService ooPostPaymentCommandService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService
            , IOOPostPaymentQueryService ooPostPaymentQueryService, IOOQueryService ooQueryService
            , ITitleCancelPaymentCommandService titleCancelPaymentCommandService, ITitlePostPaymentCommandService titlePostPaymentCommandService
            , IOOCommandService ooCommandService, IIRPPostPaymentQueryService irpPostPaymentQueryService, IIRPPostPaymentCommandService irpPostPaymentCommandService
            , IRefundTransQueryService refundTransQueryService, ICashDrawerQueryService cashDrawerQueryService
            , IRefundTransCommandService refundTransCommandService, IIRPCancelPaymentCommandService irpCancelPaymentCommandService
            , IMcsIrRemanufacturedPlateCommandService mcsIrRemanufacturedPlateCommandService, IMcsIrRemanufacturedPlateQueryService mcsIrRemanufacturedPlateQueryService
            , IMcsIrVehCreditQueryService mcsIrVehCreditQueryService, PermitSuppDao permitSuppDao, PermitDao permitDao, IIFTAQueryServices iIFTAQueryServices,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService, IIFTACommandServices iIFTACommandServices, IFTAXQueryService iFTAXQueryService,
            IFTAXCommandService iFTAXCommandService, IUICConnectorQueryService iUICConnectorQueryService, IMcsSessionActivityQueryService imcsSessionActivityQueryService, GenDataLayer.Standard.Dao.TransLogDao transLogDao
            , IWebUserCardPaymentCommandService webUserCardPaymentCommandService, IWebUserCardPaymentQueryService webUserCardPaymentQueryService, McsOnMpgResponseDao mcsOnMpgResponseDao
            , MvUserRoleDao mvUserRoleDao, IMvRoleQueryService mvRoleQueryService, IMvUserQueryService iMvUserQueryService
            )
        {

            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._iFTAXCommandService = iFTAXCommandService;
            this._iFTAXQueryService = iFTAXQueryService;
            this._iIFTACommandServices = iIFTACommandServices;
            this._iIFTAQueryServices = iIFTAQueryServices;

            this._CorrespondenceCommandService = correspondenceCommandService;
            this._CorrespondenceQueryService = correspondenceQueryService;
            this._PermitCommandService = permitCommandService;
            this._PermitQueryService = permitQueryService;

            this._PermitSuppQueryService = permitSuppQueryService;
            this._CdLocationQueryService = cdLocationQueryService;
            this._MvUserQueryService = mvUserQueryService;

            this._CartCommandService = cartCommandService;
            this._CartQueryService = cartQueryService;

            this._mvBusinessDayDao = mvBusinessDayDao;
            this._mvCashDrDao = mvCashDrDao;
            this._mvFinPayMethodDao = mvFinPayMethodDao;
            this._mvFinPayDao = mvFinPayDao;
            this._mvTransFeeDistDao = mvTransFeeDistDao;
            this._mvSrvcTransDistDao = mvSrvcTransDistDao;
            this._mvEVREVANGlDistDao = mvEVREVANGlDistDao;

            this._entClientQueryService = iEntClientQueryService;
            this._licenseCommandService = licenseCommandService;

            this._webPaymentQueryService = webPaymentQueryService;

            this._paymentQueryService = paymentQueryService;

            this._userActivityLogQueryService = userActivityLogQueryService;

            this._userActivityLogCommandService = userActivityLogCommandService;

            this._MvCustCrEscrowDao = mvCustCrEscrowDao;
            this._EntInvoiceDao = entInvoiceDao;
            this._MvCartDao = mvCartDao;
            this._TransLog = transLog;
            this._MvCartInvPayDao = mvCartInvPayDao;
            this._ServiceTransDao = serviceTransDao;
            this._MvInvPayDao = mvInvPayDao;
            this._McsMiscellaneousFeeDao = mcsMiscellaneousFeeDao;
            this._MvWebPayDao = mvWebPayDao;
            this._McsRefundTransDao = mcsRefundTransDao;
            this._ActivityLog = activityLog;
            this._McsMiscellaneousDao = mcsMiscellaneousDao;
            this._CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            this._MvSrvcTransFeeDao = mvSrvcTransFeeDao;
            this._EntGenerateReport = entGenerateReport;
            this._CdLocationDao = cdLocationDao;
            this._McsPaymentPlanDao = mcsPaymentPlanDao;
            this._CdPayTypeDao = cdPayTypeDao;
            this._CdGlCodeSrvcTypeDao = cdGlCodeSrvcTypeDao;
            this._MvCartSrvcFeeDao = mvCartSrvcFeeDao;
            this._mcsBondCommandService = mcsBondCommandService;
            this._mcsBondQueryService = mcsBondQueryService;
            this._mvCartSrvcFeeCommandService = mvCartSrvcFeeCommandService;
            this._CdTabQueryService = cdTabQueryService;
            this._TransLogQueryService = transLogQueryService;
            this._TransLogCommandService = transLogCommandService;
            this._CodeTableQueryService = codeTableQueryService;
            this._EntInvoiceQueryService = entInvoiceQueryService;

            this._PermitSuppCommandService = permitSuppCommandService;

            this._mcsPaymentPlanQueryService = mcsPaymentPlanQueryService;

            this._irpQueryService = irpQueryService;
            this._ooPostPaymentCommandService = ooPostPaymentCommandService;
            this._irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            this._ooPostPaymentQueryService = ooPostPaymentQueryService;
            this._ooQueryService = ooQueryService;
            this._titleCancelPaymentCommandService = titleCancelPaymentCommandService;
            this._titlePostPaymentCommandService = titlePostPaymentCommandService;
            this._ooCommandService = ooCommandService;
            this._irpPostPaymentCommandService = irpPostPaymentCommandService;
            this._irpPostPaymentQueryService = irpPostPaymentQueryService;
            this._irpCommandService = irpCommandService;
            this._refundTransQueryService = refundTransQueryService;
            this._cashDrawerQueryService = cashDrawerQueryService;
            this._refundTransCommandService = refundTransCommandService;
            this._irpCancelPaymentCommandService = irpCancelPaymentCommandService;
            this._mcsIrRemanufacturedPlateCommandService = mcsIrRemanufacturedPlateCommandService;
            this._mcsIrRemanufacturedPlateQueryService = mcsIrRemanufacturedPlateQueryService;
            this._mcsIrVehCreditQueryService = mcsIrVehCreditQueryService;
            this._PermitSuppDao = permitSuppDao;
            this._PermitDao = permitDao;
            this._mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            this._mcsSessionActivityQueryService = imcsSessionActivityQueryService;

            _transLogDao = transLogDao;
            this._webUserCardPaymentCommandService = webUserCardPaymentCommandService;
            this._webUserCardPaymentQueryService = webUserCardPaymentQueryService;
            this._mcsOnMpgResponseDao = mcsOnMpgResponseDao;
            this._mvUserRoleDao = mvUserRoleDao;
            this._iMvRoleQueryService = mvRoleQueryService;
            this._iMvUserQueryService = iMvUserQueryService;

        }

        /// <summary>
        /// Returns the CartId read back from the DTO after insertMvCartDto, so the DAO is expected
        /// to fill in the generated key. Any failure surfaces as a wrapped exception rather than as
        /// a return value. entInvoiceDto must be non-null, because its amounts decide whether the
        /// cart allows multiple invoices.
        /// </summary>
        public int createNewCart(SessionContext context, EntInvoiceDto entInvoiceDto, List<MvInvPayDto> mvInvPayDtos, String userId, String locId, String workstationId, int payerCan, string userType, string officeId)
        {
            int retVal = 0;
            DateTime localDate = DateTime.Now;
            try
            {
                // The configured setting is read as a number of days and added to the current time
                // further down to set the cart expiry date.
                double cartExpDays = StringUtil.ConvertToDouble(UtilSettings.CartExpDays);
                MvCartDto mvCartDto = new MvCartDto();
                mvCartDto.UserId = userId;
                mvCartDto.LocId = locId;
                mvCartDto.CartTs = localDate;

                int srvcProviderAccountNo = 0;
                // When the session carries no service provider account (SrvcProviderCan is 0), the
                // code falls back to the user's role. If that role's name appears in the
                // comma-separated ServiceProviderRole setting, the user's own AccountNo is used;
                // otherwise the value stays 0 and the payer is not substituted.
                if (context.SrvcProviderCan == 0)
                {
                    MvUserRoleDto userRoledto = _mvUserRoleDao.getUserRoleByUserId(context.UserId);
                    if (userRoledto != null)
                    {
                        MvRoleDto roleDto = _iMvRoleQueryService.getMvRoleDto(userRoledto.RoleId);
                        // Only the whole setting string is trimmed before splitting, so entries
                        // after a comma keep any leading spaces, and Contains needs an exact,
                        // case-sensitive match with the role name.
                        string[] serviceProviderRoles = UtilSettings.ServiceProviderRole.ToString().Trim().Split(',');
                        if (serviceProviderRoles.Contains(roleDto.RoleName))
                        {
                            MvUserDto userDto = _iMvUserQueryService.getMvUserDto(context.UserId);
                            srvcProviderAccountNo = userDto.AccountNo;
                        }
                    }
                }
                else
                {
                    srvcProviderAccountNo = context.SrvcProviderCan;
                }
                // Only web users ("W") with a resolved provider account get it as the paying
                // account, while Can below always stays the caller's payerCan. For example,
                // userType "W", provider 500 and payerCan 123 give PayerCan 500 and Can 123; any
                // other userType, or provider 0, gives 123 for both.
                if (userType.Equals("W") && srvcProviderAccountNo > 0)
                {
                    mvCartDto.PayerCan = srvcProviderAccountNo;
                }
                else
                {
                    mvCartDto.PayerCan = payerCan;
                }
                mvCartDto.Can = payerCan;
                mvCartDto.CartStatInd = "O";
                mvCartDto.CreateTs = localDate;
                mvCartDto.CreateUserid = userId;
                mvCartDto.LastUpdTs = localDate;
                mvCartDto.WorkstationId = workstationId;
                mvCartDto.LastUpdUserid = userId;
                mvCartDto.OfficeId = officeId;
                // A negative amount due in either currency restricts the cart to a single invoice.
                // For example, an invoice owing -10.00 CAD and 0 USD yields "N", while 0 CAD and
                // 25.00 USD yields "Y".
                if (entInvoiceDto.InvoiceAmtDueCad < 0 || entInvoiceDto.InvoiceAmtDueUsd < 0)
                {
                    mvCartDto.MultipleInvAllowedF = "N";
                }
                else
                {
                    mvCartDto.MultipleInvAllowedF = "Y";
                }
                // The expiry is taken from a fresh DateTime.Now rather than localDate, so it can
                // be a few milliseconds later than CartTs plus the configured days.
                DateTime ccExpDt = DateTime.Now.AddDays(cartExpDays);
                mvCartDto.CartExpDt = ccExpDt;
                _MvCartDao.insertMvCartDto(mvCartDto);
                retVal = mvCartDto.CartId;
                // The activity row is written after the insert and outside any transaction, so if
                // logging throws, the cart already exists but the caller receives an exception
                // instead of its id.
                _userActivityLogCommandService.insertUserActivity(userId, 0, 0, "Create Cart", "Cart", userType, workstationId, null, userId);
            }
            catch (Exception ex)
            {
                // Every failure in the try block, including the insert and the activity log, is
                // logged and rethrown as a plain Exception whose message carries the inner message
                // and whose inner exception is the original.
                this.logger.fatal("Exception while fetching PaymentCommandService.createNewCart() from database.", ex);

                throw new Exception("Exception while fetching PaymentCommandService.createNewCart() from database." + ex.Message, ex);
            }
            finally
            {
            }
            return retVal;
        }

        /// <summary>
        /// Moves every invoice in cartInvoiceDtos that is not already in cartId into that cart,
        /// then marks the cart open. All the work shares one TransactionScope, so enlisted database
        /// work is rolled back unless the whole loop and the final cart update succeed. The method
        /// mutates the caller's context by zeroing SessionNbr and TransectionId.
        /// </summary>
        public void addInvoiceToCart(List<EntInvoiceDto> cartInvoiceDtos, int cartId, SessionContext context)
        {
            DateTime localDate = DateTime.Now;
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The TransactionTimeout setting is read as minutes, since it fills the minutes slot
            // of the TimeSpan. For example, a value of 5 gives a 5-minute timeout for the whole
            // scope.
            options.Timeout = new TimeSpan(0, UtilSettings.TransactionTimeout, 0);
            try
            {
                // Required joins an ambient transaction if the caller already has one, so the
                // rollback boundary may then be the caller's rather than this method's.
                using (TransactionScope scope = new
                    TransactionScope(TransactionScopeOption.Required, options))
                {
                    MvCartDto mvCartDto;
                    foreach (EntInvoiceDto entInvoiceDto in cartInvoiceDtos)
                    {
                        int oldCartId = 0;
                        // The old cart id is captured before any changes, so closeIfRequiredCart
                        // below receives the cart the invoice came from. The value is 0 for an
                        // invoice that was in no cart.
                        oldCartId = entInvoiceDto.CartId;
                        // Invoices whose DTO already names the target cart are skipped entirely:
                        // no links are deleted, nothing is logged, and no cart is closed for them.
                        if (!(entInvoiceDto.CartId == cartId))
                        {
                            // Collects every existing cart link for this invoice whose status is
                            // neither "P" nor "D", regardless of which cart it belongs to, so that
                            // the invoice ends up linked to the target cart alone among those
                            // links.
                            List<MvCartInvPayDto>? mvCartInvPayDtos = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdNotInStatus(entInvoiceDto.InvoiceNo, new string[] { "P", "D" });
                            // Both context ids are reset before each moved invoice, so the max
                            // service transaction id is always looked up for session 0, and the
                            // same reset context flows into the audit calls below.
                            context.SessionNbr = 0;
                            context.TransectionId = 0;
                            int nextTransId = _ServiceTransDao.getMaxServiceTransId(context.getSessionNbr());
                            if (mvCartInvPayDtos != null)
                            {
                                // A null result from the lookup is treated as no existing links,
                                // and the loop is skipped.
                                foreach (MvCartInvPayDto mvCartInvPayDto in mvCartInvPayDtos)
                                {
                                    // Each link is deleted by its own CartId and the invoice
                                    // number, so an invoice linked to several carts loses every
                                    // such link. Each deletion is audited with the link's string
                                    // form under nextTransId.
                                    _MvCartInvPayDao.deleteMvCartInvPayDto(mvCartInvPayDto.CartId, entInvoiceDto.InvoiceNo);
                                    _TransLog.insertTransLog(context, nextTransId, DBTablesNames.MV_CART_INVOICE_PAY, "D", "B", ProgArea.INV, mvCartInvPayDto.getString());
                                }
                            }
                            // Builds the new link for the target cart with the session's
                            // workstation, user and office and the shared timestamp. The casts
                            // throw InvalidCastException at run time if context is not a
                            // BaseSessionContext.
                            MvCartInvPayDto mvCartInvPayDto1 = setCartInvPayDto(entInvoiceDto, cartId, ((BaseSessionContext)context).WorkstationId, ((BaseSessionContext)context).getUserId(), localDate, context.OfficeId, context, "");
                            _MvCartInvPayDao.insertMvCartInvPayDto(mvCartInvPayDto1);
                            // The insert is audited with context.getTransectionId(), not with
                            // nextTransId, so it carries whatever transaction id the context holds
                            // after the reset and the calls above.
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MV_CART_INVOICE_PAY, "I", "A", ProgArea.INV, mvCartInvPayDto1.getString());
                            // Runs inside the same scope after the invoice has left oldCartId, so
                            // any close decision sees the old cart without this invoice, and it is
                            // rolled back along with the move if a later step fails.
                            closeIfRequiredCart(oldCartId, context);
                        }
                    }
                    // The target cart is re-read after the loop and always set back to open with
                    // the session's workstation and user. If the cart is not found, the update is
                    // skipped, but the scope still completes and the inserted links are kept.
                    mvCartDto = _MvCartDao.getMvCartDto(cartId);
                    if (mvCartDto != null)
                    {
                        mvCartDto.CartStatInd = "O";
                        mvCartDto.LastUpdTs = localDate;
                        mvCartDto.WorkstationId = ((BaseSessionContext)context).WorkstationId;
                        mvCartDto.LastUpdUserid = ((BaseSessionContext)context).UserId;
                        _MvCartDao.updateMvCartDto(mvCartDto);
                    }
                    // Complete is the last step in the scope; an exception before it leaves the
                    // scope to dispose uncompleted, which rolls back every delete, insert and cart
                    // update made above.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // Failures, including a transaction timeout or rollback raised when the scope is
                // disposed, are logged as fatal and rethrown wrapped with the original as the
                // inner exception.
                this.logger.fatal(" Exception in PaymentCommandService.addInvoiceToCart(): ", ex);

                throw new Exception("Exception in PaymentCommandService.addInvoiceToCart(): " + ex.Message, ex);
            }
            finally
            {
            }
        }
    }
}
