/*
 * Thin pass-through from callers to MvUserSecurityDao, with two lookups keyed by user id and one
 * update of the SSO fields. Every method logs entry and exit at debug and forwards its arguments
 * untouched. On failure it logs the DAO exception at fatal level and rethrows it as a
 * System.Exception that carries a method prefix and keeps the original as InnerException.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService {
    public class MvUserSecurityQueryService : IMvUserSecurityQueryService {

        private readonly MvUserSecurityDao _MvUserSecurityDao;

        private static AppLogger logger = new AppLogger(typeof(MvUserSecurityQueryService));

        public MvUserSecurityQueryService(MvUserSecurityDao mvUserSecurityDao) {
            _MvUserSecurityDao = mvUserSecurityDao;
        }

        public MvUserSecurityDto getMvUserSecurityDtoByUserId(string userId) {
            logger.debug("Entering MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId()");
            // Whatever the DAO returns, null included, goes back to the caller unchanged.
            MvUserSecurityDto mvUserSecurityDto = null;
            try {
                mvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(userId);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId():" + e);
                throw new Exception("Exception in MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId():" + e.Message, e);
            }
            logger.debug("Exiting MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId()");
            return mvUserSecurityDto;
        }

        public List<MvUserSecurityDto> getMvUserSecurityDtos(string userId) {
            logger.debug("Entering MvUserSecurityServiceImpl.getMvUserSecurityDtos()");
            // Starts from null rather than an empty list, but the result is the DAO's value on
            // every path that returns.
            List<MvUserSecurityDto> mvUserSecurityDto = null;
            try {
                mvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtos(userId);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserSecurityServiceImpl.getMvUserSecurityDtos():" + e);
                throw new Exception("Exception in MvUserSecurityServiceImpl.getMvUserSecurityDtos():" + e.Message, e);
            }
            logger.debug("Exiting MvUserSecurityServiceImpl.getMvUserSecurityDtos()");
            return mvUserSecurityDto;
        }

        /// <summary>
        /// The arguments reach the DAO in the same order (user, SsoOid, SsoType). With no return
        /// value, success shows only as the absence of an exception.
        /// </summary>
        public void updateSsoOid(String user, String SsoOid, String SsoType) {
            logger.debug("Entering MvUserSecurityServiceImpl.updateSsoOid()");
            try {
                _MvUserSecurityDao.updateSsoOid(user, SsoOid, SsoType);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserSecurityServiceImpl.updateSsoOid():" + e);
                // Wrapping hides the DAO's exception type, so a caller that needs to tell failures
                // apart has to look at InnerException.
                throw new Exception("Exception in MvUserSecurityServiceImpl.updateSsoOid():" + e.Message, e);
            }
            logger.debug("Exiting MvUserSecurityServiceImpl.getMvUserSecurityDtoByUserId()");
        }

    }
}
