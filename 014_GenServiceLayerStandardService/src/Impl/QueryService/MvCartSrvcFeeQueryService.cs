/*
 * A read-only service over one DAO for cart service fees. It maps a cart to its service
 * transaction ids, fetches a single transaction id for an invoice and a single cart id for a
 * transaction, and loads fee DTOs for arrays of ids. Each method logs entry and exit, passes its
 * argument unchanged to the matching DAO method, and turns any failure into a plain Exception that
 * wraps the original. Only getSrvcTransIdByCartId copies the DAO's result; the other methods
 * return exactly what the DAO gives.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    public class MvCartSrvcFeeQueryService : IMvCartSrvcFeeQueryService
    {
        /// <summary>
        /// Static, so all instances share one logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvCartSrvcFeeQueryService));

        /// <summary>
        /// The only dependency; every method reads through it.
        /// </summary>
        private readonly MvCartSrvcFeeDao _MvCartSrvcFeeDao;

        public MvCartSrvcFeeQueryService(MvCartSrvcFeeDao mvCartSrvcFeeDao)
        {
            _MvCartSrvcFeeDao = mvCartSrvcFeeDao;
        }

        public List<Int32> getSrvcTransIdByCartId(int cartId)
        {
            logger.debug("Entering MvCartSrvcFeeServiceImpl.getSrvcTransIdByCartId()");
            List<Int32> srvcTransIds = new List<Int32>();

            try
            {
                // AddRange copies the DAO's ids into this new list, so the caller owns a list
                // separate from the one the DAO built. If the DAO returns null, AddRange throws
                // ArgumentNullException, which the catch wraps like any database error.
                srvcTransIds.AddRange(_MvCartSrvcFeeDao.getSrvcTransIdByCartId(cartId));
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvCartSrvcFeeServiceImpl.getSrvcTransIdByCartId():" + ex.Message);
                // The rethrown Exception keeps ex as InnerException, so callers that catch
                // specific exception types will not see them directly.
                throw new Exception("Exception in MvCartSrvcFeeServiceImpl.getSrvcTransIdByCartId():" + ex.Message, ex);
            }

            logger.debug("Exiting MvCartSrvcFeeServiceImpl.getSrvcTransIdByCartId()");
            return srvcTransIds;
        }

        public int getMaxSrvcTransIdByInvId(int invId)
        {
            logger.debug("Entering MvCartSrvcFeeServiceImpl.getMaxSrvcTransIdByInvId()");
            // The 0 start value is never returned on failure, because the catch rethrows, so a 0
            // result can only come from the DAO itself.
            int maxSrvcTransId = 0;

            try
            {
                maxSrvcTransId = _MvCartSrvcFeeDao.getMaxSrvcTransIdByInvId(invId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvCartSrvcFeeServiceImpl.getMaxSrvcTransIdByInvId():" + ex.Message);
                throw new Exception("Exception in MvCartSrvcFeeServiceImpl.getMaxSrvcTransIdByInvId():" + ex.Message, ex);
            }

            logger.debug("Exiting MvCartSrvcFeeServiceImpl.getMaxSrvcTransIdByInvId()");
            return maxSrvcTransId;
        }

        public int getMaxCartIdBySrvcTransId(int transId)
        {
            logger.debug("Entering MvCartSrvcFeeServiceImpl.getMaxCartIdBySrvcTransId()");
            // As above, the returned id is always the DAO's value, never a fallback set by this
            // method.
            int cartId = 0;

            try
            {
                cartId = _MvCartSrvcFeeDao.getMaxCartIdBySrvcTransId(transId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvCartSrvcFeeServiceImpl.getMaxCartIdBySrvcTransId():" + ex.Message);
                throw new Exception("Exception in MvCartSrvcFeeServiceImpl.getMaxCartIdBySrvcTransId():" + ex.Message, ex);
            }

            logger.debug("Exiting MvCartSrvcFeeServiceImpl.getMaxCartIdBySrvcTransId()");
            return cartId;
        }

        /// <summary>
        /// This method is to fetch all the CartSrvcFee by the maxservicetransinvid
        /// </summary>
        /// <param name="invIds"></param>
        /// <returns>List<MvCartSrvcFeeDto></returns>
        /// 
        public List<MvCartSrvcFeeDto> getMvCartSrvcFeesByMaxSrvcTransId(int[] invIds)
        {
            logger.debug("Entering MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesByMaxSrvcTransId()");
            List<MvCartSrvcFeeDto> transactionFees = null;

            try
            {
                // The array is handed over as the same object, not a copy, so a null or empty
                // invIds reaches the DAO unchanged and the DAO decides the result.
                transactionFees = _MvCartSrvcFeeDao.getMvCartSrvcFeesByMaxSrvcTransId(invIds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesByMaxSrvcTransId():" + ex.Message);
                throw new Exception("Exception in MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesByMaxSrvcTransId():" + ex.Message, ex);
            }

            logger.debug("Exiting MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesByMaxSrvcTransId()");
            return transactionFees;
        }

        /// <summary>
        /// This method is to fetch all the Service Fee by the cartId
        /// </summary>
        /// <param name="cartIds">int[]</param>
        /// <returns>List<MvCartSrvcFeeDto></returns>
        /// 
        public List<MvCartSrvcFeeDto> getMvCartSrvcFeesBycartIds(int[] cartIds)
        {
            logger.debug("Entering MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesBycartIds()");
            List<MvCartSrvcFeeDto> transactionFees = null;

            try
            {
                // Same pass-through as above; a null list from the DAO comes back to the caller as
                // null.
                transactionFees = _MvCartSrvcFeeDao.getMvCartSrvcFeesBycartIds(cartIds);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesBycartIds():" + ex.Message);
                throw new Exception("Exception in MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesBycartIds():" + ex.Message, ex);
            }

            logger.debug("Exiting MvCartSrvcFeeServiceImpl.getMvCartSrvcFeesBycartIds()");
            return transactionFees;
        }
    }
}
