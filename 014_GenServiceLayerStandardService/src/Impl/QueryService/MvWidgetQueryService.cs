/*
 * Widget lookups for roles and users, split across three injected DAOs. Role-keyed methods use
 * MvRoleWidgetDao, user-keyed methods and the full widget list use MvUserWidgetDao, and the single
 * lookup by widget type uses CdWidgetDao. Each method logs entry and exit at debug, forwards its
 * arguments untouched and returns the DAO result as it is. Any DAO exception is logged at fatal
 * level and rethrown as a System.Exception with a method prefix and the original as
 * InnerException. Apart from the DAOs and a static logger, nothing is kept between calls.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.QueryService {
    public class MvWidgetQueryService : IMvWidgetQueryService {

        private readonly CdWidgetDao _CdWidgetDao;

        private readonly MvUserWidgetDao _MvUserWidgetDao;

        private readonly MvRoleWidgetDao _MvRoleWidgetDao;

        private static AppLogger logger = new AppLogger(typeof(MvWidgetQueryService));

        /// <summary>
        /// The parameter order (user, cd, role) differs from the field declaration order, so
        /// positional construction must follow this signature. Each DAO is stored without a null
        /// check.
        /// </summary>
        public MvWidgetQueryService(MvUserWidgetDao mvUserWidgetDao, CdWidgetDao cdWidgetDao,
                                        MvRoleWidgetDao mvRoleWidgetDao) {
            _MvUserWidgetDao = mvUserWidgetDao;
            _CdWidgetDao = cdWidgetDao;
            _MvRoleWidgetDao = mvRoleWidgetDao;
        }

        /// <summary>
        /// The placeholder DTO is discarded once the DAO returns, so a null result passes through
        /// to the caller.
        /// </summary>
        public MvRoleWidgetDto getMvRoleWidgetDto(int roleId) {
            MvRoleWidgetDto mvRoleWidgetDto = new MvRoleWidgetDto();
            logger.debug("Entering MvWidgetServiceImpl.getMvRoleWidgetDto()");
            try {
                mvRoleWidgetDto = _MvRoleWidgetDao.getMvRoleWidgetDto(roleId);
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getMvRoleWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getMvRoleWidgetDto():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getMvRoleWidgetDto()");
            return mvRoleWidgetDto;
        }
        /// <summary>
        /// Takes the same roleId and returns the same type as getWidgetsGivenRoleId, but calls a
        /// different DAO method, so MvRoleWidgetDao decides which rows each one yields.
        /// </summary>
        public List<MvRoleWidgetDto> getMvRoleWidgetDtoList(int roleId) {
            List<MvRoleWidgetDto> mvRoleWidgetDtoList = new List<MvRoleWidgetDto>();
            logger.debug("Entering MvWidgetServiceImpl.getMvRoleWidgetDtoList()");
            try {
                mvRoleWidgetDtoList = _MvRoleWidgetDao.getMvRoleWidgetDtoList(roleId);
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getMvRoleWidgetDtoList():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getMvRoleWidgetDtoList():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getMvRoleWidgetDtoList()");
            return mvRoleWidgetDtoList;
        }
        public List<MvRoleWidgetDto> getWidgetsGivenRoleId(int roleId) {
            List<MvRoleWidgetDto> mvRoleWidgetDtoList = new List<MvRoleWidgetDto>();
            logger.debug("Entering MvWidgetServiceImpl.getWidgetsGivenRoleId()");
            try {
                mvRoleWidgetDtoList = _MvRoleWidgetDao.getWidgetsGivenRoleId(roleId);
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getWidgetsGivenRoleId():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getWidgetsGivenRoleId():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getWidgetsGivenRoleId()");
            return mvRoleWidgetDtoList;
        }
        /// <summary>
        /// Reads the widget list through _MvUserWidgetDao, while getcdWidgetDto below uses
        /// _CdWidgetDao, so a change to widget storage has to check both DAOs.
        /// </summary>
        public List<CdWidgetDto> getCdWidgetDto() {
            List<CdWidgetDto> cdWidgetDto = new List<CdWidgetDto>();
            logger.debug("Entering MvWidgetServiceImpl.getCdWidgetDto()");
            try {
                cdWidgetDto = _MvUserWidgetDao.getCdWidgetDto();
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getCdWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getCdWidgetDto():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getCdWidgetDto()");
            return cdWidgetDto;
        }

        /// <summary>
        /// Starts from null and returns the DAO's record for the user and widget type pair, null
        /// included.
        /// </summary>
        public MvUserWidgetDto getuserWidgetDto(String userId, String widgetType) {
            MvUserWidgetDto userWidgetDto = null;
            logger.debug("Entering MvWidgetServiceImpl.getuserWidgetDto()");
            try {
                userWidgetDto = _MvUserWidgetDao.getuserWidgetDto(userId, widgetType);
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getuserWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getuserWidgetDto():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getuserWidgetDto()");
            return userWidgetDto;
        }

        public List<MvUserWidgetDto> getuserWidgetDtoListByUser(string userId) {
            List<MvUserWidgetDto> userWidgetDtoList = new List<MvUserWidgetDto>();
            logger.debug("Entering MvWidgetServiceImpl.getuserWidgetDtoListByUser()");
            try {
                userWidgetDtoList = _MvUserWidgetDao.getuserWidgetDtoListByUser(userId);
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getuserWidgetDtoListByUser():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getuserWidgetDtoListByUser():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getuserWidgetDtoListByUser()");
            return userWidgetDtoList;
        }

        /// <summary>
        /// Differs from getCdWidgetDto only in letter case and its widgetType parameter. C# treats
        /// the two as separate methods, and a call with no argument binds to the list version.
        /// </summary>
        public CdWidgetDto getcdWidgetDto(String widgetType) {
            CdWidgetDto cdWidgetDto = new CdWidgetDto();
            logger.debug("Entering MvWidgetServiceImpl.getcdWidgetDto()");
            try {
                // Replaces the empty CdWidgetDto created above, so that object never serves as a
                // default result.
                cdWidgetDto = _CdWidgetDao.getCdWidgetDto(widgetType);
            } catch (Exception e) {
                logger.fatal("Exception in MvWidgetServiceImpl.getcdWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.getcdWidgetDto():" + e.Message, e);
            }
            logger.debug("Exiting MvWidgetServiceImpl.getcdWidgetDto()");
            return cdWidgetDto;
        }
    }
}
