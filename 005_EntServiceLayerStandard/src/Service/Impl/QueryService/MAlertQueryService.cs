/*
 * Reads mobile alerts through MAlertDao. It can return every alert, the alerts for one user id, or
 * the messages of one alert id. Each method logs at info level when it enters and exits, makes
 * exactly one DAO call and returns that call's list unchanged. Any failure is logged as fatal and
 * rethrown as a plain Exception with the original as inner exception. The only state is the
 * injected DAO, so the three calls are independent and can run in any order.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenCommand = GenServiceLayer.Standard.Service.ICommand;
using GenQueryService = GenServiceLayer.Standard.Service.IQuery;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Mobile;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Util;
using System;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class MAlertQueryService : IMAlertQueryService
    {
        private AppLogger logger = new AppLogger(typeof(MAlertQueryService));
        /// <summary>
        /// Injected DAO that serves every query in this class.
        /// </summary>
        private readonly MAlertDao _mAlertDao;

        public MAlertQueryService(MAlertDao mAlertDao)
        {
            this._mAlertDao = mAlertDao;
        }

        /// <summary>
        /// Returns all alerts from the DAO with no filtering at this layer.
        /// </summary>
        public List<MAlertsDto> getMAlertsDto()
        {
            logger.info("Entering into MAlertQueryService.getMAlertsDto()");
            // The empty list is overwritten by the DAO result or discarded by the rethrow, so
            // callers get the DAO's list, null included.
            List<MAlertsDto> mAlertsDtos = new List<Utility.Standard.Dto.Mobile.MAlertsDto>();
            AppErrors appErrors = new AppErrors();
            try
            {
                mAlertsDtos = _mAlertDao.getMAlertDto();
            }
            catch (Exception ex)
            {
                // Concatenating the exception logs its full ToString, stack trace included. The
                // rethrown text carries only ex.Message.
                logger.fatal("Exception in MAlertQueryService.getMAlertsDto():" + ex);
                throw new Exception("Exception in MAlertQueryService.getMAlertsDto():" + ex.Message, ex);
            }
            logger.info("Exiting from MAlertQueryService.getMAlertsDto()");
            return mAlertsDtos;
        }

        /// <summary>
        /// Alerts for one user. USER_ID is passed on as given, with no trimming or null check here.
        /// </summary>
        public List<MAlertsDto> getAlertsDtoWithUserID(string USER_ID)
        {
            logger.info("Entering into MAlertCommandService.getAlertsDtoWithUserID()");
            List<MAlertsDto> mAlertsDtos = new List<Utility.Standard.Dto.Mobile.MAlertsDto>();
            AppErrors appErrors = new AppErrors();
            try
            {
                mAlertsDtos = _mAlertDao.getAlertsDtoWithUserID(USER_ID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MAlertCommandService.getAlertsDtoWithUserID():" + ex);
                throw new Exception("Exception in MAlertCommandService.getAlertsDtoWithUserID():" + ex.Message, ex);
            }
            logger.info("Exiting from MAlertCommandService.getAlertsDtoWithUserID()");
            return mAlertsDtos;
        }

        /// <summary>
        /// Messages for one alert id, returned in whatever order the DAO gives them.
        /// </summary>
        public List<MAlertMessageDto> getMAlertMessagesDto(Int32 Alert_ID)
        {
            logger.info("Entering into MAlertCommandService.getMAlertMessagesDto()");
            List<MAlertMessageDto> mAlertMessageDto = new List<Utility.Standard.Dto.Mobile.MAlertMessageDto>();
            AppErrors appErrors = new AppErrors();
            try
            {
                mAlertMessageDto = _mAlertDao.getMAlertMessagesDto(Alert_ID);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MAlertCommandService.getMAlertMessagesDto():" + ex);
                throw new Exception("Exception in MAlertCommandService.getMAlertMessagesDto():" + ex.Message, ex);
            }
            logger.info("Exiting from MAlertCommandService.getMAlertMessagesDto()");
            return mAlertMessageDto;

        }

    }
}
