/*
 * Fetches permit records for an account number or for a single permit number by delegating to a
 * DAO, logging entry and exit around each call. Both methods follow the same pattern: they build a
 * parameter map used only in the failure log, call the DAO resolved once in the constructor, and
 * return its result unchanged. Any exception is logged as fatal with the inputs and rethrown as a
 * BusinessException that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using PermitDataLayer.Dao;
using GenUtil;
using GenUtil.Util;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWebServiceImpl : ODWebService
    {
        /// <summary>
        /// Set once by the constructor and shared by both methods, so every call goes through the
        /// same DAO instance.
        /// </summary>
        private ODWebSerivceDao odWebServiceDao = null;
        private static AppLogger logger = new AppLogger(typeof(ODWebServiceImpl));
        public ODWebServiceImpl()
        {
            odWebServiceDao = odowDaoFactory.getODWebSerivceDao();
        }
        public List<ODWebServiceDto> getPermitsForCan(int accountNumber)
        {
            logger.debug("Entering in  ODWebServiceImpl.getPermitsForCan()");
            // The map is never sent to the DAO; it only renders the input into the fatal log line
            // when the call fails.
            Dictionary<string, object> parasMap = new Dictionary<string, object>();
            parasMap.Add("accountNumber", accountNumber);
            // A failed DAO call always throws, so the value returned is exactly what the DAO gave
            // back.
            List<ODWebServiceDto> odWebServiceDtoList = null;
            try
            {
                odWebServiceDtoList = odWebServiceDao.getPermitsForCan(accountNumber);

            }
            catch (DaoException e)
            {
                // This branch does the same as the general one below; C# requires the specific
                // DaoException catch to come before the catch for Exception.
                logger.fatal("Exception in fetching ODWebServiceImpl().getPermitsForCan() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWebServiceImpl.getPermitsForCan() from database." + e.Message, e);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODWebServiceImpl().getPermitsForCan() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWebServiceImpl.getPermitsForCan() from database." + e.Message, e);
            }
            logger.debug("Ending ODWebServiceImpl().getPermitsForCan() ");
            return odWebServiceDtoList;
        }


        /// <summary>
        /// Returns a single DTO for one permit number, even though the local variable is named as a
        /// list.
        /// </summary>
        public ODWebServiceDto getPermitsForPermitNumber(String permitNumber)
        {
            logger.debug("Entering in  ODWebServiceImpl.getPermitsForPermitNumber()");
            Dictionary<string, object> parasMap = new Dictionary<string, object>();
            parasMap.Add("permitNumber", permitNumber);
            ODWebServiceDto odWebServiceDtoList = null;
            try
            {
                odWebServiceDtoList = odWebServiceDao.getPermitsForPermitNumber(permitNumber);

            }
            catch (DaoException e)
            {
                logger.fatal("Exception in fetching ODWebServiceImpl().getPermitsForPermitNumber() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWebServiceImpl.getPermitsForPermitNumber() from database." + e.Message, e);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in fetching ODWebServiceImpl().getPermitsForPermitNumber() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWebServiceImpl.getPermitsForPermitNumber() from database." + e.Message, e);
            }
            logger.debug("Ending ODWebServiceImpl().getPermitsForPermitNumber() ");
            return odWebServiceDtoList;
        }
    }
}
