/*
 * Serves read-only cart and invoice-payment lookups by handing each call to one of three
 * data-access objects received at construction. Cart records go through the cart DAO,
 * cart-to-invoice-payment links through the cart invoice-payment DAO, and invoice-payment records
 * through the invoice-payment DAO. Each method makes exactly one DAO call and returns its result
 * unchanged; all but one also log entry and exit at debug level. On any exception a method logs
 * the failure at fatal level and throws a new Exception whose message starts with the method name
 * and keeps the original as the inner exception. Apart from the static logger and the three DAO
 * references, nothing is shared between calls, so the methods can be called in any order.
 */
using System;
using Utility.Standard.Util;
using System.Collections.Generic;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{

    /// <summary>
    /// Implements the query interface purely by delegation and caches nothing, so every call
    /// reaches its DAO again and sees whatever the DAO returns at that moment.
    /// </summary>
    public class CartQueryService : ICartQueryService
    {
        /// <summary>
        /// Static, so every instance writes through the same logger, which is created once when the
        /// type is first used.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(CartQueryService));
        /// <summary>
        /// Target of ten of the methods: every one that returns MvCartDto values, plus the
        /// open-cart id lookup by can and user id.
        /// </summary>
        private readonly MvCartDao _MvCartDao;
        /// <summary>
        /// Target of eight methods: those returning MvCartInvPayDto values, plus the added-or-saved
        /// count.
        /// </summary>
        private readonly MvCartInvPayDao _MvCartInvPayDao;
        /// <summary>
        /// Target of seven methods: those returning MvInvPayDto values, plus getCartIdbyFinTran.
        /// </summary>
        private readonly MvInvPayDao _MvInvPayDao;

        /// <summary>
        /// Stores the DAOs without null checks, so a null argument only shows up when a method that
        /// uses that DAO runs; the NullReferenceException is then caught and wrapped like any other
        /// failure.
        /// </summary>
        public CartQueryService(MvCartDao mvCartDao, MvCartInvPayDao mvCartInvPayDao, MvInvPayDao mvInvPayDao)
        {

            _MvCartDao = mvCartDao;
            _MvCartInvPayDao = mvCartInvPayDao;
            _MvInvPayDao = mvInvPayDao;
        }

        /// <summary>
        /// The starting 0 never reaches the caller, because the method either returns the DAO's
        /// value or throws. For example, if the DAO throws with message "timeout", the caller gets
        /// an Exception whose message is the method prefix followed by "timeout", with the DAO's
        /// exception as InnerException.
        /// </summary>
        public int getOpenNotExpCartIdByCanUserId(int can, string userId)
        {
            Applogger.debug("Entering CartServiceImpl.getOpenNotExpCartIdByCanUserId()");
            int cartId = 0;
            try
            {
                cartId = _MvCartDao.getOpenNotExpCartIdByCanUserId(can, userId);
            }
            catch (Exception e)
            {
                // Concatenating e rather than e.Message writes the exception's ToString, stack
                // trace included, to the fatal log, while the rethrown message carries only
                // e.Message.
                Applogger.fatal("Exception in CartServiceImpl.getOpenNotExpCartIdByCanUserId():" + e);
                // The catch takes every Exception type and always rethrows a plain Exception, so a
                // caller that needs the original type must inspect InnerException.
                throw new Exception("Exception in CartServiceImpl.getOpenNotExpCartIdByCanUserId():" + e.Message, e);
            }
            // Reached only on success, so an entry line without a matching exit line in the debug
            // log marks a failed call.
            Applogger.debug("Exiting CartServiceImpl.getOpenNotExpCartIdByCanUserId()");
            return cartId;
        }

        /// <summary>
        /// Uses the cart DAO's generic key lookup; whatever it returns, including null, is passed
        /// through without checks.
        /// </summary>
        public MvCartDto getMvCartDto(int cartId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartDto()");
            MvCartDto mvCartDto = null;
            try
            {
                mvCartDto = _MvCartDao.getByKey(cartId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartDto():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartDto()");
            return mvCartDto;
        }

        /// <summary>
        /// The empty list assigned first is overwritten by the DAO's return value before any
        /// return, so the caller always gets the DAO's own list object and never the one built
        /// here.
        /// </summary>
        public List<MvCartDto> searchOpenSavedCartByCartIdUserId(int cartId, string userId)
        {

            Applogger.debug("Entering CartServiceImpl.searchOpenSavedCartByCartIdUserId()");
            List<MvCartDto> searchOpenSavedList = new List<MvCartDto>();
            try
            {
                searchOpenSavedList = _MvCartDao.searchOpenSavedCartByCartIdUserId(cartId, userId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.searchOpenSavedCartByCartIdUserId():" + e);
                throw new Exception("Exception in CartServiceImpl.searchOpenSavedCartByCartIdUserId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.searchOpenSavedCartByCartIdUserId()");
            return searchOpenSavedList;

        }

        /// <summary>
        /// Calls a differently named DAO method from getMaxOpenNotExpCartByUserId below, despite
        /// the similar name; keep each method mapped to its own DAO call when editing.
        /// </summary>
        public MvCartDto getOpenNotExpMaxCartByUserId(string userId)
        {
            Applogger.debug("Entering CartServiceImpl.getOpenNotExpMaxCartByUserId()");
            MvCartDto mvCartdto = null;
            try
            {
                mvCartdto = _MvCartDao.getOpenNotExpMaxCartByUserId(userId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getOpenNotExpMaxCartByUserId() :" + e);
                throw new Exception("Exception in CartServiceImpl.getOpenNotExpMaxCartByUserId ():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getOpenNotExpMaxCartByUserId()");
            return mvCartdto;
        }

        /// <summary>
        /// programeArea defaults to "" and is forwarded unchanged, so a two-argument call and one
        /// passing "" explicitly reach the DAO identically; this method does no filtering of its
        /// own.
        /// </summary>
        public List<MvCartDto> getByCashDrIdReconId(int cashDrId, int reconID, string programeArea = "")
        {
            Applogger.debug("Entering CartServiceImpl.getByCashDrIdReconId()");
            List<MvCartDto> mvCartDtoList = new List<MvCartDto>();
            try
            {
                mvCartDtoList = _MvCartDao.getByCashDrIdReconId(cashDrId, reconID, programeArea);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getByCashDrIdReconId():" + e);
                throw new Exception("Exception in CartServiceImpl.getByCashDrIdReconId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getByCashDrIdReconId()");
            return mvCartDtoList;
        }

        /// <summary>
        /// Unlike the other methods, logs nothing on entry or exit. The fatal call passes the
        /// exception as a separate argument, and the rethrown message appends e.Message straight
        /// after the final period, for example "...from database.timeout".
        /// </summary>
        public MvCartDto getMaxOpenNotExpCartByUserId(string userId)
        {
            MvCartDto mvCartdto = null;
            try
            {
                mvCartdto = _MvCartDao.getMaxOpenNotExpCartByUserId(userId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching PaymentServiceImpl.getMaxOpenNotExpCartByUserId() from database.", e);
                throw new Exception("Exception while fetching PaymentServiceImpl.getMaxOpenNotExpCartByUserId() from database." + e.Message, e);
            }
            return mvCartdto;
        }

        /// <summary>
        /// Returns one link row for an invoice id; the choice of row when several could match is
        /// made entirely in the DAO, not here.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartInvPayDtobyInvId()");
            MvCartInvPayDto mvCartInvPaydto = null;
            try
            {
                mvCartInvPaydto = _MvCartInvPayDao.getMvCartInvPayDtobyInvId(invId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtobyInvId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtobyInvId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartInvPayDtobyInvId()");
            return mvCartInvPaydto;
        }

        /// <summary>
        /// status goes to the DAO without null or empty checks. The list starts as null, but that
        /// null is never returned on failure, because a failing DAO call throws.
        /// </summary>
        public List<MvCartInvPayDto> getMvCartInvPayDtobyInvIdNotInStatus(int invId, string[] status)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartInvPayDtobyInvIdNotInStatus()");
            List<MvCartInvPayDto> cartInvPayDtoList = null;
            try
            {
                cartInvPayDtoList = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdNotInStatus(invId, status);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdNotInStatus():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdNotInStatus():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartInvPayDtobyInvIdNotInStatus()");
            return cartInvPayDtoList;
        }

        /// <summary>
        /// Forwards only the invoice id; any selection among rows by cart id happens inside the DAO
        /// call, and this method adds no logic of its own.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdAndMaxCartId(int invId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartInvPayDtobyInvIdAndMaxCartId()");
            MvCartInvPayDto mvCartInvPayDto = null;
            try
            {
                mvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdAndMaxCartId(invId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdAndMaxCartId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdAndMaxCartId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartInvPayDtobyInvIdAndMaxCartId()");
            return mvCartInvPayDto;
        }

        /// <summary>
        /// Both ids are forwarded together, and how they are combined is left to the DAO. The
        /// initial empty list is replaced by the DAO's result before it is returned.
        /// </summary>
        public List<MvCartInvPayDto> getMvCartInvPayDtosbyCartIdOrInvId(int cartId, int invoiceId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartInvPayDtosbyCartIdOrInvId()");
            List<MvCartInvPayDto> dtoList = new List<MvCartInvPayDto>();
            try
            {
                dtoList = _MvCartInvPayDao.getMvCartInvPayDtosbyCartIdOrInvId(cartId, invoiceId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtosbyCartIdOrInvId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtosbyCartIdOrInvId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartInvPayDtosbyCartIdOrInvId()");
            return dtoList;
        }

        /// <summary>
        /// cartDt is forwarded as is, including its Kind and time of day; no truncation or
        /// time-zone conversion happens here, so callers must pass the value in the form the DAO
        /// expects.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdUserIdcartDt(int invId, string userId, DateTime cartDt)
        {
            Applogger.debug("Entering CartServiceImpl. getMvCartInvPayDtobyInvIdUserIdcartDt()");
            MvCartInvPayDto mvCartInvPayDto = null;
            try
            {
                mvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdUserIdcartDt(invId, userId, cartDt);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl. getMvCartInvPayDtobyInvIdUserIdcartDt():" + e);
                throw new Exception("Exception in CartServiceImpl. getMvCartInvPayDtobyInvIdUserIdcartDt():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl. getMvCartInvPayDtobyInvIdUserIdcartDt()");
            return mvCartInvPayDto;
        }

        /// <summary>
        /// Calls its own receipt-specific DAO method rather than the key lookup used by
        /// getMvCartDto, so changing one does not affect the other.
        /// </summary>
        public MvCartDto getMvCartDtoForPaymentReceipt(int cartId)
        {
            Applogger.debug("Entering CartServiceImpl. getMvCartDtoForPaymentReceipt()");
            MvCartDto mvCartDto = null;
            try
            {
                mvCartDto = _MvCartDao.getMvCartDtoForPaymentReceipt(cartId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl. getMvCartDtoForPaymentReceipt():" + e);
                throw new Exception("Exception in CartServiceImpl. getMvCartDtoForPaymentReceipt():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartDtoForPaymentReceipt()");
            return mvCartDto;
        }

        /// <summary>
        /// finPayDt is passed through unchanged, and the DAO's list is returned directly in place
        /// of the empty list created first.
        /// </summary>
        public List<MvCartDto> getCancelledCartDtoList(DateTime finPayDt)
        {
            Applogger.debug("Entering CartServiceImpl.getCancelledCartDtoList()");
            List<MvCartDto> mvCartDtolist = new List<MvCartDto>();
            try
            {
                mvCartDtolist = _MvCartDao.getCancelledCartDtoList(finPayDt);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getCancelledCartDtoList():" + e);
                throw new Exception("Exception in CartServiceImpl.getCancelledCartDtoList():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getCancelledCartDtoList()");
            return mvCartDtolist;
        }

        /// <summary>
        /// Calls the DAO's getCancelledcartDto, whose name differs in case from this method's;
        /// search for that exact spelling when tracing.
        /// </summary>
        public MvCartDto getCancelledCartDto(int cartId)
        {
            Applogger.debug("Entering CartServiceImpl.getCancelledCartDto()");
            MvCartDto mvCartDto = null;
            try
            {
                mvCartDto = _MvCartDao.getCancelledcartDto(cartId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getCancelledCartDto():" + e);
                throw new Exception("Exception in CartServiceImpl.getCancelledCartDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getCancelledCartDto()");
            return mvCartDto;
        }

        /// <summary>
        /// Maps onto the invoice-payment DAO's getMvInvPayByInvoiceID; the service and DAO names
        /// differ, so search by the DAO name when tracing the query.
        /// </summary>
        public MvInvPayDto getMvInvPayDtoByInvId(int InvId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvInvPayDtoByInvId()");
            MvInvPayDto mvInvPayDto = null;
            try
            {
                mvInvPayDto = _MvInvPayDao.getMvInvPayByInvoiceID(InvId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvInvPayDtoByInvId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvInvPayDtoByInvId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvInvPayDtoByInvId()");
            return mvInvPayDto;
        }

        /// <summary>
        /// Same wrapper over the invoice-payment DAO's method of the same name, with the id
        /// forwarded as given.
        /// </summary>
        public MvInvPayDto getMvInvPayByInvoiceIDForMaxFinID(int InvId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvInvPayByInvoiceIDForMaxFinID()");
            MvInvPayDto mvInvPayDto = null;
            try
            {
                mvInvPayDto = _MvInvPayDao.getMvInvPayByInvoiceIDForMaxFinID(InvId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvInvPayByInvoiceIDForMaxFinID():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvInvPayByInvoiceIDForMaxFinID():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvInvPayByInvoiceIDForMaxFinID()");
            return mvInvPayDto;
        }

        public MvInvPayDto getMvInvPayDtoByCartIdInvId(int cartId, int invId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvInvPayDtoByCartIdInvId()");
            MvInvPayDto mvInvPayDto = null;
            try
            {
                // Passes the arguments in the order invId, cartId, which is the reverse of this
                // method's parameter order; keep that order when changing either signature.
                mvInvPayDto = _MvInvPayDao.getMvInvPayDtoByInvAndCartI(invId, cartId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvInvPayDtoByCartIdInvId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvInvPayDtoByCartIdInvId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvInvPayDtoByCartIdInvId()");
            return mvInvPayDto;
        }

        /// <summary>
        /// Gets a cart id from the invoice-payment DAO rather than the cart DAO. As in the other
        /// int lookup, the starting 0 is never returned on failure.
        /// </summary>
        public int getCartIdbyFinTran(int finTransId)
        {
            Applogger.debug("Entering CartServiceImpl.getCartIdbyFinTran()");
            int cartId = 0;
            try
            {
                cartId = _MvInvPayDao.getCartIdbyFinTran(finTransId);

            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getCartIdbyFinTran():" + e);
                throw new Exception("Exception in CartServiceImpl.getCartIdbyFinTran():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getCartIdbyFinTran()");
            return cartId;
        }

        public List<MvInvPayDto> getInvPayDtosGivenCartId(int CartId)
        {
            Applogger.debug("Entering CartServiceImpl.getInvPayDtosGivenCartId()");
            List<MvInvPayDto> invPayDtoList = null;
            try
            {
                // Always passes a fixed true as the DAO's second argument, so callers of this
                // method cannot choose the other setting.
                invPayDtoList = _MvInvPayDao.getInvPayDtosGivenCartId(CartId, true);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getInvPayDtosGivenCartId():" + e);
                throw new Exception("Exception in CartServiceImpl.getInvPayDtosGivenCartId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getInvPayDtosGivenCartId()");
            return invPayDtoList;
        }

        /// <summary>
        /// The date comes from the caller; this method never reads the system clock itself.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt()");
            MvCartInvPayDto MvCartInvPayDto = null;
            try
            {
                MvCartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdforCurrentDt(invId, currentDt);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt()");
            return MvCartInvPayDto;
        }

        /// <summary>
        /// The empty list created first is replaced by the DAO's result before the return, so
        /// callers get exactly what the DAO returned.
        /// </summary>
        public List<MvInvPayDto> getInvPayDtosListByInvId(int InvId)
        {
            Applogger.debug("Entering CartServiceImpl.getInvPayDtosListByInvId()");
            List<MvInvPayDto> mvInvPayDtos = new List<MvInvPayDto>();
            try
            {
                mvInvPayDtos = _MvInvPayDao.getInvPayDtosListByInvId(InvId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getInvPayDtosListByInvId():" + e);
                throw new Exception("Exception in CartServiceImpl.getInvPayDtosListByInvId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getInvPayDtosListByInvId()");
            return mvInvPayDtos;
        }

        /// <summary>
        /// Parameters arrive as userId then cartId and are forwarded in that same order; the count
        /// comes straight from the DAO.
        /// </summary>
        public int getAddedOrSavedCartCountGivenUserId(string userId, int cartId)
        {
            Applogger.debug("Entering CartServiceImpl.getAddedOrSavedCartCountGivenUserId()");
            int count = 0;
            try
            {
                count = _MvCartInvPayDao.getAddedOrSavedCartCountGivenUserId(userId, cartId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getAddedOrSavedCartCountGivenUserId():" + e);
                throw new Exception("Exception in CartServiceImpl.getAddedOrSavedCartCountGivenUserId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getAddedOrSavedCartCountGivenUserId()");
            return count;
        }

        /// <summary>
        /// payRefId is forwarded unchanged, and the DAO's list replaces the empty one before it is
        /// returned.
        /// </summary>
        public List<MvInvPayDto> getInvPayDtosGivenPayRefId(int payRefId)
        {
            Applogger.debug("Entering CartServiceImpl.getInvPayDtosGivenPayRefId()");
            List<MvInvPayDto> dtoList = new List<MvInvPayDto>();
            try
            {
                dtoList = _MvInvPayDao.getInvPayDtosGivenPayRefId(payRefId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getInvPayDtosGivenPayRefId():" + e);
                throw new Exception("Exception in CartServiceImpl.getInvPayDtosGivenPayRefId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getInvPayDtosGivenPayRefId()");
            return dtoList;
        }

        /// <summary>
        /// The fresh MvCartInvPayDto assigned first is replaced by the DAO's result, so callers
        /// never receive that default object; if the DAO returns null, the caller gets null.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDto(int cartId, int invId)
        {
            Applogger.debug("Entering MvCartInvPayDaoSql.getMvCartInvPayDto()");
            MvCartInvPayDto dto = new MvCartInvPayDto();
            try
            {
                dto = _MvCartInvPayDao.getMvCartInvPayDto(cartId, invId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartInvPayDto():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDto():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartInvPayDto()");
            return dto;
        }

        /// <summary>
        /// As above, the default MvCartDto created here is overwritten by the DAO's result and
        /// never returned.
        /// </summary>
        public MvCartDto getMvCartDtoByInvoiceId(int invoiceId)
        {
            Applogger.debug("Entering CartServiceImpl.getMvCartDtoByInvoiceId()");
            MvCartDto dto = new MvCartDto();
            try
            {
                dto = _MvCartDao.getMvCartDtoByInvoiceId(invoiceId);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in CartServiceImpl.getMvCartDtoByInvoiceId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartDtoByInvoiceId():" + e.Message, e);
            }
            Applogger.debug("Exiting CartServiceImpl.getMvCartDtoByInvoiceId()");
            return dto;
        }





    }

}
