/*
 * Fetches one user's session record by handing the user id to MvUserSessionDao. It logs entry and
 * exit at debug, and on failure it wraps the DAO exception in a System.Exception after a fatal log
 * entry.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService {
    public class MvUserSessionQueryService : IMvUserSessionQueryService {

        private readonly MvUserSessionDao _MvUserSessionDao;

        private static AppLogger logger = new AppLogger(typeof(MvUserSessionQueryService));

        public MvUserSessionQueryService(MvUserSessionDao mvUserSessionDao) {
            _MvUserSessionDao = mvUserSessionDao;
        }

        public MvUserSessionDto getMvUserSessionDto(String userId) {
            // This new DTO is overwritten by the DAO result before any return, so a null from the
            // DAO comes back as null, not as this empty object.
            MvUserSessionDto mvUserSessionDto = new MvUserSessionDto();
            logger.debug("Entering MvUserSessionServiceImpl.getMvUserSessionDto()");
            try {
                mvUserSessionDto = _MvUserSessionDao.getMvUserSessionDto(userId);
            } catch (Exception e) {
                logger.fatal("Exception in MvUserSessionServiceImpl.getMvUserSessionDto():" + e);
                throw new Exception("Exception in MvUserSessionServiceImpl.getMvUserSessionDto():" + e.Message, e);
            }
            logger.debug("Exiting MvUserSessionServiceImpl.getMvUserSessionDto()");
            return mvUserSessionDto;
        }
    }
}
