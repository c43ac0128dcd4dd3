/*
 * Answers payment-screen queries: it finds a user's open cart for an account and builds invoice
 * lists, either for one cart or from search criteria. The constructor stores every injected
 * dependency in a readonly field. The three query methods here use only the cart query service,
 * the invoice, cart-invoice-payment and client DAOs, and the O/O, IRP and post-payment query
 * services. Invoices come from the invoice DAO and are changed in place: client names are added
 * from an account lookup and a rounded amount due is set. Search results are also filtered by cart
 * link and by service provider. Every method logs a failure and rethrows it wrapped in a new
 * Exception that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.ICommand;
using EntUICOutbound.Standard.Service.IQuery;
using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using GenOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.ICommand;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class PaymentQueryService : IPaymentQueryService
    {
        /// <summary>
        /// Each field is set once in the constructor and never reassigned, so the service holds no
        /// mutable state of its own apart from the logger.
        /// </summary>
        private readonly MvBusinessDayDao _mvBusinessDayDao;
        private readonly MvDepositDao _mvDepositDao;
        private readonly MvCashDrDao _mvCashDrDao;
        private readonly MvCdReconDao _mvCdReconDao;
        private readonly MvCdReconPayTypeDao _mvCdReconPayTypeDao;
        private readonly MvFinPayMethodDao _mvFinPayMethodDao;
        private readonly MvFinPayDao _mvFinPayDao;
        private readonly MvTransFeeDistDao _mvTransFeeDistDao;
        private readonly EntClientDao _entClientDao;
        private readonly IRefundTransQueryService _refundTransQueryService;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly EntInvoiceDao _EntInvoiceDao;
        private readonly MvCartInvPayDao _MvCartInvPayDao;
        private readonly MvCartDao _MvCartDao;
        private readonly MvSrvcTransFeeDao _MvSrvcTransFeeDao;
        private readonly TransLog _TransLog;
        private readonly CdSrvcFeeTypeDao _CdSrvcFeeTypeDao;
        private readonly MvCustCrEscrowDao _MvCustCrEscrowDao;
        private readonly MvInvPayDao _MvInvPayDao;
        private readonly MvWebPayDao _MvWebPayDao;
        private readonly CdLocationDao _CdLocationDao;
        private readonly PostPaymentDao _PostPaymentDao;
        private readonly McsPaymentPlanDao _McsPaymentPlanDao;
        private readonly CdGlCodeDao _CdGlCodeDao;
        private readonly CdPayTypeDao _CdPayTypeDao;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ITransLogQueryService _TransLogQueryService;
        private readonly ICartQueryService _CartQueryService;
        private readonly ICdAppQueryService _cdAppQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;
        private readonly IPermitQueryService _PermitQueryService;
        private readonly IMcsPaymentPlanQueryService _mcsPaymentPlanQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly IOOPostPaymentCommandService _ooPostPaymentCommandService;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IFTAXCommandService _iFTAXCommandService;
        private readonly IFTAXQueryService _iFTAXQueryService;
        private readonly IOOQueryService _ooQueryService;
        private readonly MvFinPayDao _finPayDao;
        private readonly MvCartSrvcFeeDao _iMvCartSrvcFeeDao;
        private readonly MvEVREVANGlDistDao _iMmvEVREVANGlDistDao;

        /// <summary>
        /// One logger per instance; the methods use it for entry and exit traces and for fatal
        /// entries just before rethrowing.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(PaymentQueryService));

        /// <summary>
        /// Each of the 49 fields is assigned from its same-typed parameter with no null check, so a
        /// null dependency only shows up when a method first uses it.
        /// </summary>
        public PaymentQueryService(MvBusinessDayDao mvBusinessDayDao, MvDepositDao mvDepositDao, MvCashDrDao mvCashDrDao, MvCdReconPayTypeDao mvCdReconPayTypeDao, MvFinPayMethodDao mvFinPayMethodDao, MvFinPayDao mvFinPayDao, MvTransFeeDistDao mvTransFeeDistDao, EntClientDao entClientDao, EntInvoiceDao entInvoiceDao, MvCartInvPayDao mvCartInvPayDao, MvCartDao mvCartDao, MvSrvcTransFeeDao mvSrvcTransFeeDao, TransLog transLog, CdSrvcFeeTypeDao cdSrvcFeeTypeDao, MvCustCrEscrowDao mvCustCrEscrowDao,MvInvPayDao mvInvPayDao, MvWebPayDao mvWebPayDao, CdLocationDao cdLocationDao, PostPaymentDao postPaymentDao, McsPaymentPlanDao mcsPaymentPlanDao, CdGlCodeDao cdGlCodeDao, CdPayTypeDao cdPayTypeDao, ICdTabQueryService cdTabQueryService, ITransLogQueryService transLogQueryService, ICartQueryService cartQueryService, ICdAppQueryService cdAppQueryService, ICodeTableQueryService codeTableQueryService, IEntInvoiceQueryService entInvoiceQueryService, IMvUserQueryService mvUserQueryService, ICdLocationQueryService cdLocationQueryService, IPermitSuppQueryService permitSuppQueryService, IPermitQueryService permitQueryService, IMcsPaymentPlanQueryService mcsPaymentPlanQueryService, ICorrespondenceCommandService correspondenceCommandService, IRefundTransQueryService refundTransQueryService, ICashDrawerQueryService cashDrawerQueryService, IIRPQueryService irpQueryService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService, IOOPostPaymentQueryService ooPostPaymentQueryService, IOOPostPaymentCommandService ooPostPaymentCommandService, IIRPPostPaymentQueryService irpPostPaymentQueryService, IIFTAQueryServices iIFTAQueryServices, IFTAXCommandService iFTAXCommandService, IFTAXQueryService iFTAXQueryService, IOOQueryService ooQueryService, MvFinPayDao finPayDao, MvCdReconDao mvCdReconDao, MvCartSrvcFeeDao mvCartSrvcFeeDao, MvEVREVANGlDistDao mvEVREVANGlDistDao)
        {
            _iFTAXQueryService = iFTAXQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iFTAXCommandService = iFTAXCommandService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _PermitQueryService = permitQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _mvBusinessDayDao = mvBusinessDayDao;
            _mvDepositDao = mvDepositDao;
            _mvCashDrDao = mvCashDrDao;
            _mvCdReconPayTypeDao = mvCdReconPayTypeDao;
            _mvFinPayMethodDao = mvFinPayMethodDao;
            _mvFinPayDao = mvFinPayDao;
            _mvTransFeeDistDao = mvTransFeeDistDao;
            _entClientDao = entClientDao;
            _refundTransQueryService = refundTransQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _EntInvoiceDao = entInvoiceDao;
            _MvCartInvPayDao = mvCartInvPayDao;
            _MvCartDao = mvCartDao;
            _TransLog = transLog;
            _CdSrvcFeeTypeDao = cdSrvcFeeTypeDao;
            _MvCustCrEscrowDao = mvCustCrEscrowDao;
            _MvInvPayDao = mvInvPayDao;
            _MvWebPayDao = mvWebPayDao;
            _CdLocationDao = cdLocationDao;
            _PostPaymentDao = postPaymentDao;
            _McsPaymentPlanDao = mcsPaymentPlanDao;
            _CdGlCodeDao = cdGlCodeDao;
            _CdPayTypeDao = cdPayTypeDao;
            _CdTabQueryService = cdTabQueryService;
            _TransLogQueryService = transLogQueryService;
            _CartQueryService = cartQueryService;
            _cdAppQueryService = cdAppQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _MvUserQueryService = mvUserQueryService;
            _mcsPaymentPlanQueryService = mcsPaymentPlanQueryService;
            _irpQueryService = irpQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _ooPostPaymentCommandService = ooPostPaymentCommandService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _finPayDao = finPayDao;
            _ooQueryService = ooQueryService;
            _mvCdReconDao = mvCdReconDao;
            _MvSrvcTransFeeDao = mvSrvcTransFeeDao;
            _iMvCartSrvcFeeDao = mvCartSrvcFeeDao;
            _iMmvEVREVANGlDistDao = mvEVREVANGlDistDao;
        }

       
        /// <summary>
        /// Delegates to the cart query for the open, unexpired cart of the account and user. The
        /// starting 0 is replaced whenever that call returns. A failure is rethrown rather than
        /// turned into 0, so a caller can't mistake an error for "no cart".
        /// </summary>
        public int getCartIdGivenCanUserId(int can, string userId)
        {
            logger.debug("Entering PaymentCommandService.getCartIdGivenCanUserId()");
            int cartId = 0;
            
            try
            {
                cartId = _CartQueryService.getOpenNotExpCartIdByCanUserId(can, userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in PaymentCommandService.getCartIdGivenCanUserId():" + e);
                // The new message appends the original message, and the original exception is
                // passed as the inner exception so its stack trace is kept.
                throw new Exception("Exception in PaymentCommandService.getCartIdGivenCanUserId():" + e.Message, e);
            }
            logger.debug("Exiting PaymentCommandService.getCartIdGivenCanUserId()");
            return cartId;
        }

        /**
         * Gets a list of invoice details for the given cart
         * 
         * @param cartId
         */
        public List<EntInvoiceDto> getMvInvoiceDtosGivenCartId(int cartId, SessionContext context)
        {
            // The list returned is the DAO's own list with each element changed in place; no
            // element is added or removed here.
            List<EntInvoiceDto> invoices = new List<EntInvoiceDto>();
            try
            {
                invoices = _EntInvoiceDao.getMvInvoiceDtosGivenCartId(cartId);

                foreach (EntInvoiceDto entInvoiceDto in invoices)
                {
                    // The client is read once per invoice and not cached, and a null result leaves
                    // the client fields unset. The search method below caches by account and skips null
                    // clients.
                    EntClientDto entClientDto = _entClientDao.getEntDetalsByCAN(entInvoiceDto.AccountNo);
                    if (entClientDto != null)
                    {
                        entInvoiceDto.LegalName = entClientDto.bussClient.BussName;
                        entInvoiceDto.LegalName2 = entClientDto.bussClient.dbaName;
                        entInvoiceDto.FirstName = entClientDto.bussClient.FirstName;
                        entInvoiceDto.MiddelName = entClientDto.bussClient.MiddleName;
                        entInvoiceDto.LastName = entClientDto.bussClient.LastName;
                        entInvoiceDto.NameSuffix = entClientDto.bussClient.NameSuffix;
                        entInvoiceDto.RegType = entClientDto.regType;
                    }
                    // A positive cart id is copied as is, and zero or a negative id such as -5 is
                    // stored as 0.
                    entInvoiceDto.CartId = cartId > 0 ? cartId : 0;
                    // Halves are rounded away from zero, so 12.5 gives 13, as in the search method
                    // below.
                    entInvoiceDto.InvoiceAmtDueRoundedUsd = Math.Round(entInvoiceDto.InvoiceAmtDueUsd, MidpointRounding.AwayFromZero);

                    // Only IRP invoices have their description looked up. Every other program area
                    // keeps the description the DAO loaded.
                    if (entInvoiceDto.ProgramArea == "IRP")
                    {
                        // The description is looked up by invoice number. A null result skips the
                        // language split and, through the blank check below, leaves the loaded
                        // description in place.
                        String invoiceDescr = _ooPostPaymentQueryService.getprogAreabyInvId(entInvoiceDto.InvoiceNo);

                        if (invoiceDescr != null)
                        {
                            // A value such as "A#B" splits into ["A", "B"], giving "B" for an "F"
                            // user and "A" for anyone else. context.UserLanguagePref must not be
                            // null, since Equals is called on it.
                            String[] bilingualInvoiceDescr = invoiceDescr.Split('#');
                            // When the language preference is "F", the part after the first '#' is
                            // used, otherwise the part before it. If the text has no '#', the whole
                            // text is used.
                            invoiceDescr = context.UserLanguagePref.Equals("F") && bilingualInvoiceDescr.Length > 1 ? bilingualInvoiceDescr[1] : bilingualInvoiceDescr[0];
                        }
                        
                        // An empty chosen part also counts as blank. For example, "#B" gives ""
                        // for a non-"F" user, so the DAO description is kept.
                        if (!StringUtil.isBlank(invoiceDescr))
                        {
                            entInvoiceDto.Description = invoiceDescr;
                        }
                        else
                        {
                            entInvoiceDto.Description = entInvoiceDto.Description;
                        }
                    }
                    else
                    {
                        entInvoiceDto.Description = entInvoiceDto.Description;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one from the client or description lookups, is logged and
                // rethrown wrapped with the original as the inner exception.
                logger.fatal(" Exception in PaymentCommandService.getMvInvoiceDtosGivenCartId(): ", e);
                throw new Exception("Exception in PaymentCommandService.getMvInvoiceDtosGivenCartId(): " + e.Message, e);
            }

            return invoices;
        }


        /**
         * Gets a list of invoice details based on search criteria passed
         */
        public List<EntInvoiceDto> getMvInvoiceDtos(
            int cartId, int can, int invoiceNo,
            DateTime invBegDt, DateTime invEndDt,
            string invStat, string userId,
            bool allTransactionFlag, string name,
            string name2, string firstName,
            string lastName, SessionContext context)
        {
            // invList holds the raw DAO rows and entInvoiceDtoList holds the filtered result. If
            // no criterion is given, no query runs and the empty entInvoiceDtoList is returned.
            var invList = new List<EntInvoiceDto>();
            var entInvoiceDtoList = new List<EntInvoiceDto>();

            try
            {
                // With allTransactionFlag set, null is passed to the DAO in place of the user id.
                // The guard below still tests userId itself, so a user id alone still starts a
                // search.
                var searchByUserId = allTransactionFlag ? null : userId;

                // A search runs only if at least one criterion is set, and a date equal to
                // DateTime.MinValue counts as unset. invStat alone does not count, so a search by
                // status only returns an empty list. name and name2 must not be null, because they
                // are trimmed before the check.
                if (can > 0 || invoiceNo > 0 || invBegDt != DateTime.MinValue || invEndDt != DateTime.MinValue || name.Trim().Length > 0 || cartId > 0 || StringUtil.isNotBlank(userId) || name2.Trim().Length > 0 || StringUtil.isNotBlank(firstName) || StringUtil.isNotBlank(lastName))
                {
                    invList = _EntInvoiceDao.getMvInvoiceDtos(can, invoiceNo, invBegDt, invEndDt, invStat, name, name2, cartId, searchByUserId, firstName, lastName);
                    // The capacity comes from the DAO row count, or 0 when the DAO returns null.
                    // In that case the null check below skips the loop and the list stays empty.
                    entInvoiceDtoList = new List<EntInvoiceDto>(invList?.Count ?? 0);

                    if (invList != null)
                    {
                        foreach (EntInvoiceDto invoiceDto in invList)
                        {
                            // An invoice is kept only if it has a cart-invoice-payment record, and
                            // its CartId is overwritten with that record's cart id. An invoice
                            // never placed in a cart is dropped, whatever cartId was passed in.
                            MvCartInvPayDto cartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvId(invoiceDto.InvoiceNo);
                            if (cartInvPayDto != null)
                            {
                                invoiceDto.CartId = cartInvPayDto.CartId;
                                entInvoiceDtoList.Add(invoiceDto);
                            }
                        }
                    }
                    // To restrict Srvc Profider to view Invoice for other Service Provider
                    if (!((BaseSessionContext)context).IsInternal && UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(((BaseSessionContext)context).Role))
                    {
                        // If any remaining invoice's program transaction contains "PRE-PAID", the
                        // O/O and IRP filtering below is skipped for every invoice in the list.
                        var preAuthLicenseInvoices = entInvoiceDtoList.Where(a => a.getProgramTxn().Contains("PRE-PAID")).ToList();

                        if (preAuthLicenseInvoices.Count == 0)
                        {
                            // Handle OOProgramArea invoice
                            List<EntInvoiceDto> ooProgramArea = entInvoiceDtoList.Where(a => a.ProgramArea == "O/O").ToList();
                            if (ooProgramArea != null && ooProgramArea.Count > 0)
                            {
                                List<int> invNos = ooProgramArea.Select(a => a.InvoiceNo).ToList();

                                // The result is indexed by invoice number and gives a bool. An O/O
                                // invoice whose entry is false is removed from the result.
                                var ooInvoices = _ooQueryService.getInvoiceNosByServiceProvider(invNos, Convert.ToInt32(context.SrvcProviderCan));

                                List<EntInvoiceDto> newInvList = new List<EntInvoiceDto>();
                                // Removal targets come from a copy, so entries are found in the
                                // copy while they are removed from entInvoiceDtoList. For each
                                // denied number, the first entry with that invoice number is
                                // removed.
                                newInvList.AddRange(entInvoiceDtoList);

                                foreach (int invNbr in invNos)
                                {
                                    if (!ooInvoices[invNbr])
                                    {
                                        EntInvoiceDto invoiceToRemove = newInvList.Find(a => (a.InvoiceNo == invNbr));
                                        entInvoiceDtoList.Remove(invoiceToRemove);
                                    }
                                }
                            }

                            // Handle IRP invoice
                            List<EntInvoiceDto> irpProgramArea = entInvoiceDtoList.Where(a => a.ProgramArea == "IRP").ToList();
                            if (irpProgramArea != null && irpProgramArea.Count > 0)
                            {
                                List<int> invNos = irpProgramArea.Select(a => a.InvoiceNo).ToList();

                                // The same rule as the O/O step, using the IRP query: an IRP
                                // invoice whose entry is false is removed. By this point the list
                                // no longer holds O/O invoices removed above, but the two steps
                                // pick disjoint program areas.
                                var irpInvoices = _irpQueryService.getInvoiceNosByServiceProvider(invNos, Convert.ToInt32(context.SrvcProviderCan));

                                List<EntInvoiceDto> newInvList = new List<EntInvoiceDto>();
                                newInvList.AddRange(entInvoiceDtoList);

                                foreach (int invNbr in invNos)
                                {
                                    if (!irpInvoices[invNbr])
                                    {
                                        EntInvoiceDto invoiceToRemove = newInvList.Find(a => (a.InvoiceNo == invNbr));
                                        entInvoiceDtoList.Remove(invoiceToRemove);
                                    }
                                }
                            }
                        }
                    }
                }
                // Client details are cached by account number for this call only. A null result is
                // cached too, so an account with no client is queried once. For example, five
                // invoices across two accounts cause two lookups.
                Dictionary<int, EntClientDto> entClients = new Dictionary<int, EntClientDto>();
                foreach (EntInvoiceDto invoiceDto in entInvoiceDtoList)
                {
                    EntClientDto entClientDto = null;
                    if (!entClients.TryGetValue(invoiceDto.AccountNo, out entClientDto))
                    {
                        entClientDto = _entClientDao.getEntDetalsByCAN(invoiceDto.AccountNo);
                        entClients[invoiceDto.AccountNo] = entClientDto;
                    }
                    if (entClientDto != null)
                    {
                        invoiceDto.LegalName2 = entClientDto.bussClient.dbaName;
                        invoiceDto.LegalName = entClientDto.bussClient.BussName;
                        invoiceDto.FirstName = entClientDto.bussClient.FirstName;
                        invoiceDto.MiddelName = entClientDto.bussClient.MiddleName;
                        invoiceDto.LastName = entClientDto.bussClient.LastName;
                        invoiceDto.NameSuffix = entClientDto.bussClient.NameSuffix;
                        invoiceDto.RegType = entClientDto.regType;
                    }
                    // Halves are rounded away from zero, so 12.5 gives 13 and -12.5 gives -13. The
                    // cart lookup above rounds the same way.
                    invoiceDto.InvoiceAmtDueRoundedUsd = Math.Round(invoiceDto.InvoiceAmtDueUsd, MidpointRounding.AwayFromZero);
                }
            }
            catch (Exception e)
            {
                // Failures from the DAOs, the provider checks or the client lookups are all logged
                // and rethrown here, wrapped with the original as the inner exception.
                logger.fatal("Exception while fetching PaymentCommandService.getMvInvoiceDtos() from database.", e);
                throw new Exception("Exception while fetching PaymentCommandService.getMvInvoiceDtos() from database." + e.Message, e);
            }

            // Returns the filtered, cart-linked list, never the raw invList.
            return entInvoiceDtoList;
        }
    }
}
