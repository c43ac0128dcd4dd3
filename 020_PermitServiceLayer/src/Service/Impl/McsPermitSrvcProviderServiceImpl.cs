/*
 * Provides permit service-provider lookups and a customer lookup by user id, each passed straight
 * to the service-provider DAO from odowDaoFactory. Each method logs entry and exit and returns the
 * DAO's result unchanged. It keeps a parameter dictionary only for the fatal log entry written
 * when the DAO throws. The two provider lookups wrap failures in a BusinessException whose message
 * appends e.GetBaseException(), while the customer lookup wraps them in a plain Exception. No
 * state is held apart from the static logger.
 */
using System;
using GenUtil;
using GenUtil.Util;
using PermitDataLayer.Dao;
using GenUtil.Dto.OO;
using GenServiceLayer.service;
using System.Collections.Generic;
using PermitServiceLayer.Util;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// This class is implementation of service methods.
    /// </summary>
    public class McsPermitSrvcProviderServiceImpl : McsPermitSrvcProviderService
    {
        /// <summary>
        /// Static, so one logger is shared by every instance of this class.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(McsPermitSrvcProviderServiceImpl));

        /// <summary>
        /// Getting list of McsPermitSrvcProvider based on the AccountNNO.
        /// </summary>
        /// <returns>list of McsPermitSrvcProvider</returns>
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            logger.debug("Entering McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(McsPermitSrvcProviderFeildNames.AccountNbr, accountNbr);
            // This placeholder is replaced by the DAO's list. It is never returned on failure,
            // because the catch block always throws.
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderDtos = new List<McsPermitSrvcProviderDto>();
            try
            {
                mcsPermitSrvcProviderDtos = odowDaoFactory.getMcsPermitSrvcProviderDao().getMcsPermitSrvcProviderDtosByAccountNbr(accountNbr);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                // Concatenating GetBaseException() calls its ToString(), so the message holds the
                // innermost exception's type, message and stack trace, whereas the address service
                // appends only e.Message.
                throw new BusinessException("Exception while fetching McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbr()");
            return mcsPermitSrvcProviderDtos;
        }

        /// <summary>
        /// Getting list of McsPermitSrvcProvider based on the AccountNNO and Uid.
        /// </summary>
        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbrUid(int accountNbr, int uid)
        {
            logger.debug("Entering McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbrUid()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add(McsPermitSrvcProviderFeildNames.AccountNbr, accountNbr);
            List<McsPermitSrvcProviderDto> mcsPermitSrvcProviderDtos = new List<McsPermitSrvcProviderDto>();
            try
            {
                // Both the account number and the uid go to the DAO, which decides how they narrow
                // the result; this method adds no filtering of its own.
                mcsPermitSrvcProviderDtos = odowDaoFactory.getMcsPermitSrvcProviderDao().getMcsPermitSrvcProviderDtosByAccountNbrUid(accountNbr, uid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbrUid()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbrUid() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting McsPermitSrvcProviderServiceImpl.getMcsPermitSrvcProviderDtosByAccountNbrUid()");
            return mcsPermitSrvcProviderDtos;
        }

        /// <summary>
        /// Method to get CustomerByUserId
        /// </summary>
        public List<string> getCustomerByUserId(string UserId)
        {
            logger.debug("Entering in McsPermitSrvcProviderServiceImpl.getPermitTypes()");
            Dictionary<string, object> data = new Dictionary<string, object>();
            // The value is logged as given, and a null UserId is still added because Dictionary
            // accepts null values.
            data.Add("UserId", UserId);
            List<string> customers = new List<string>();
            try
            {
                // The result is whatever list of strings the DAO yields for this user; the empty
                // list above is only a placeholder.
                customers = odowDaoFactory.getMcsPermitSrvcProviderDao().getCustomerByUserId(UserId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsPermitSrvcProviderServiceImpl.getCustomerByUserId()-Data[" + GenUtil.Util.StringUtil.GiveStringOfParas(data) + "]" + e.Message, e);
                // This method wraps failures in System.Exception rather than BusinessException, so
                // a caller that catches only BusinessException will not catch errors from this
                // method.
                throw new Exception("Exception in McsPermitSrvcProviderServiceImpl.getCustomerByUserId()" + e.Message, e);
            }
            logger.debug("Ending of McsPermitSrvcProviderServiceImpl.getCustomerByUserId()");
            return customers;
        }
    }
}
