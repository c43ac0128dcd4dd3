/*
 * Read-only lookup of user-role records. Each public method writes a debug entry line, passes its
 * arguments unchanged to the injected MvUserRoleDao, and returns that DAO's result as it is. Any
 * exception from the DAO is logged at fatal level and rethrown as a plain System.Exception whose
 * message has a method prefix and whose InnerException is the original. Besides the DAO and a
 * shared logger the class holds no state, so the calls can be made in any order.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService {
    public class MvUserRoleQueryService : IMvUserRoleQueryService {

        /// <summary>
        /// Set once by the constructor and used by every method. It is not checked for null, so a
        /// null DAO surfaces on the first call as a wrapped NullReferenceException.
        /// </summary>
        private readonly MvUserRoleDao _MvUserRoleDao;

        /// <summary>
        /// Static, so all instances share one logger. Its messages name MvUserRoleServiceImpl
        /// rather than this class, which matters when searching the logs.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvUserRoleQueryService));

        public MvUserRoleQueryService(MvUserRoleDao mvUserRoleDao) {
            _MvUserRoleDao = mvUserRoleDao;
        }

        /// <summary>
        /// The empty list is replaced by the DAO result before any return, so a null from the DAO
        /// reaches the caller as null.
        /// </summary>
        public List<MvUserRoleDto> getMvUserRoleDtoListByUserId(string userId) {
            logger.debug("Entering MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId()");
            List<MvUserRoleDto> mvUserRoleDtoList = new List<MvUserRoleDto>();
            try {
                mvUserRoleDtoList = _MvUserRoleDao.getMvUserRoleDtoListByUserId(userId);
            } catch (Exception e) {
                // Concatenating the exception calls its ToString, so the log gets the type,
                // message and stack trace, while the rethrown message below appends only
                // e.Message.
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId():" + e);
                // Callers see System.Exception rather than the DAO's exception type, so they must
                // inspect InnerException to learn the cause.
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getMvUserRoleDtoListByUserId()");
            return mvUserRoleDtoList;
        }

        /// <summary>
        /// The three keys go through untouched, with no trimming or date adjustment here, so the
        /// DAO alone decides how cdEffDt is matched.
        /// </summary>
        public MvUserRoleDto getUserRoleByUserIdLocIdEffDt(string userId, string locId, DateTime cdEffDt) {
            logger.debug("Entering MvUserRoleServiceImpl.getUserRoleByUserIdLocIdEffDt()");
            MvUserRoleDto mvUserRoleDto = null;
            try {
                mvUserRoleDto = _MvUserRoleDao.getUserRoleByUserIdLocIdEffDt(userId, locId, cdEffDt);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserRoleServiceImpl.getUserRoleByUserIdLocIdEffDt():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getUserRoleByUserIdLocIdEffDt():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getUserRoleByUserIdLocIdEffDt()");
            return mvUserRoleDto;
        }

        public MvUserRoleDto getUserRoleByUserId(string userId) {
            logger.debug("Entering MvUserRoleServiceImpl.getUserRoleByUserId()");
            MvUserRoleDto mvUserRoleDto = null;
            try {
                mvUserRoleDto = _MvUserRoleDao.getUserRoleByUserId(userId);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserRoleServiceImpl.getUserRoleByUserId():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getUserRoleByUserId():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getUserRoleByUserId()");
            return mvUserRoleDto;
        }

        public List<String> getMvUsersInRole(String roleName) {
            logger.debug("Entering MvUserRoleServiceImpl.getMvUsersInRole()");
            List<String> userIds = new List<String>();
            try {
                userIds = _MvUserRoleDao.getMvUsersInRole(roleName);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvUsersInRole():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvUsersInRole():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getMvUsersInRole()");
            return userIds;
        }

        public List<MvUserRoleHistDto> getMvUserRoleHistDtoList(string userId) {
            logger.debug("Entering MvUserRoleServiceImpl.getMvUserRoleHistDtoList()");
            List<MvUserRoleHistDto> mvUserRoleHistDtoList = new List<MvUserRoleHistDto>();
            try {
                // The DAO method is spelled getMvUserRoleHistDtoLIst, and C# names are
                // case-sensitive, so keep that spelling in step on both sides.
                mvUserRoleHistDtoList = _MvUserRoleDao.getMvUserRoleHistDtoLIst(userId);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserRoleServiceImpl.getMvUserRoleHistDtoList():" + e);
                throw new Exception("Exception in MvUserRoleServiceImpl.getMvUserRoleHistDtoList():" + e.Message, e);
            }
            logger.debug("Exiting MvUserRoleServiceImpl.getMvUserRoleHistDtoList()");
            return mvUserRoleHistDtoList;
        }


    }
}
