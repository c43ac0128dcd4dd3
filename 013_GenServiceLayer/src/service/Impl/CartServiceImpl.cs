/*
 * Thin read layer over the cart DAOs. Each method gets its DAO from GenDaoFactory on every call
 * and returns the result unchanged. Any failure becomes a logged Exception that wraps the
 * original. The local result starts as null and is only replaced by the DAO's return value, so a
 * null from the DAO reaches the caller as null. Only the per-instance logger is held as state.
 */
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using System;
using System.Web;


namespace GenServiceLayer.service.Impl
{
    public class CartServiceImpl : CartService
    {

        private AppLogger logger = new AppLogger(typeof(CartServiceImpl));
        #region CartServiceImpl

        /// <summary>
        /// Passes the user id straight through; any filtering of the carts happens in the DAO
        /// query.
        /// </summary>
        public MvCartDto getOpenNotExpMaxCartByUserId(String userId)
        {
            logger.debug("Entering CartServiceImpl.getOpenNotExpMaxCartByUserId()");

            MvCartDto mvCartDto = null;
            try
            {
                mvCartDto = GenDaoFactory.getMvCartDao().getOpenNotExpMaxCartByUserId(userId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CartServiceImpl.getOpenNotExpMaxCartByUserId() :" + e);
                throw new Exception("Exception in CartServiceImpl.getOpenNotExpMaxCartByUserId ():" + e.Message, e);
            }



            logger.debug("Exiting CartServiceImpl.getOpenNotExpMaxCartByUserId()");

            return mvCartDto;

        }
        /// <summary>
        /// Looks up the cart invoice payment record for one invoice id through the MvCartInvPay
        /// DAO.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvId(int invId)
        {
            logger.debug("Entering CartServiceImpl.getMvCartInvPayDtobyInvId()");

            MvCartInvPayDto mvCartInvPayDto = null;
            try
            {
                mvCartInvPayDto = GenDaoFactory.getMvCartInvPayDao().getMvCartInvPayDtobyInvId(invId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtobyInvId():" + e);
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtobyInvId():" + e.Message, e);
            }



            logger.debug("Exiting CartServiceImpl.getMvCartInvPayDtobyInvId()");

            return mvCartInvPayDto;

        }
        /// <summary>
        /// The caller supplies currentDt and it is passed unchanged, so the date used comes from
        /// the caller, not from the clock here.
        /// </summary>
        public MvCartInvPayDto getMvCartInvPayDtobyInvIdforCurrentDt(int invId, DateTime currentDt)
        {
            logger.debug("Entering CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt()");

            MvCartInvPayDto mvCartInvPayDto = null;
            try
            {
                mvCartInvPayDto = GenDaoFactory.getMvCartInvPayDao().getMvCartInvPayDtobyInvIdforCurrentDt(invId, currentDt);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt():" + e);
                // The message and the inner exception both carry the DAO failure, so the cause
                // stays visible after wrapping.
                throw new Exception("Exception in CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt():" + e.Message, e);
            }



            logger.debug("Exiting CartServiceImpl.getMvCartInvPayDtobyInvIdforCurrentDt()");

            return mvCartInvPayDto;

        }
        #endregion CartServiceImpl
    }
}
