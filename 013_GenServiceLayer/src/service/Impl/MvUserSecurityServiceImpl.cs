using System;
using System.Collections.Generic;
using System.Web;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;
using GenServiceLayer.service;
using GenDataLayer.Dao;
using GenUtil.Dto.vo;

namespace GenServiceLayer.service.Impl
{
    /// <summary>
    /// This service reads MV_USER_SECURITY data for a single user by delegating to the security
    /// DAO.
    /// </summary>
    public class MvUserSecurityServiceImpl : MvUserSecurityService
    {

        private AppLogger logger = new AppLogger(
                typeof(MvUserSecurityServiceImpl));

        #region Get methods

        /// <summary>
        /// This method gets all the MV_USER_SECURITY for the given user in a List.
        /// </summary>
        /// <param name="userId"> The user id whose securityInfo are being obtained.</param>
        /// <returns> MvUserSecurityDto object, which contains the userSecurity info for
        /// the given user.</returns>
        public MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId)
        {

            logger.debug(
                    "Entering MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId()");
            // This stays null until the DAO returns. Whatever the DAO gives back, including null,
            // is passed straight to the caller.
            MvUserSecurityDto mvUserSecurityDto = null;

            try
            {
                mvUserSecurityDto = GenDaoFactory.getMvUserSecurityDao().getMvUserSecurityDtoByUserId(userId);

            }
            catch (Exception e)
            {
                // The whole exception text is logged, stack trace included. The rethrown message
                // carries only e.Message.
                logger.fatal("Exception in MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId():" + e);
                throw new Exception("Exception in MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId():" + e.Message, e);
            }
            logger.debug("Exiting MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId()");
            return mvUserSecurityDto;
        }
        #endregion
    }
}
