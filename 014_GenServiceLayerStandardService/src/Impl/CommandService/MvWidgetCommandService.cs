/*
 * Writes widget assignments for users and for roles through two data-access objects: the user
 * widget object handles per-user rows and the role widget object handles per-role rows. Every
 * method logs entry and exit at debug level. Any exception from a method's body is logged as fatal
 * and rethrown as a base Exception that names the method and keeps the original as its inner
 * exception. Only the role-widget insert changes the data before saving it, filling audit and
 * location fields from the caller's session context.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using System;
using System.Data.SqlClient;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class MvWidgetCommandService : IMvWidgetCommandService
    {
        /// <summary>
        /// The logger is static, so all instances of this service write through the same logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(MvWidgetCommandService));
        private readonly MvUserWidgetDao _MvUserWidgetDao;
        private readonly MvRoleWidgetDao _MvRoleWidgetDao;
        private readonly IUtilSettings utilSettings;

        public MvWidgetCommandService(MvUserWidgetDao mvUserWidgetDao, MvRoleWidgetDao mvRoleWidgetDao, IUtilSettings utilSettings)
        {
            _MvUserWidgetDao = mvUserWidgetDao;
            _MvRoleWidgetDao = mvRoleWidgetDao;
            this.utilSettings = utilSettings;
        }

        public void insertUserWidgetDto(MvUserWidgetDto mvUserWidgetDto)
        {
            logger.debug("Entering MvWidgetServiceImpl.insertUserWidgetDto()");

            try
            {
                _MvUserWidgetDao.insertUserWidgetDto(mvUserWidgetDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.insertUserWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.insertUserWidgetDto():" + e.Message, e);
            }

            logger.debug("Exiting MvWidgetServiceImpl.insertUserWidgetDto()");
        }

        /// <summary>
        /// Only the UserId of the passed object reaches the data-access call, and its other fields
        /// are ignored. A null object throws inside the try block, so it surfaces as the same
        /// wrapped exception.
        /// </summary>
        public void deleteUserWidgetDto(MvUserWidgetDto mvUserWidgetDto)
        {
            logger.debug("Entering MvWidgetServiceImpl.deleteUserWidgetDto()");

            try
            {
                _MvUserWidgetDao.deleteUserWidgetDto(mvUserWidgetDto.UserId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.deleteUserWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.deleteUserWidgetDto():" + e.Message, e);
            }

            logger.debug("Exiting MvWidgetServiceImpl.deleteUserWidgetDto()");
        }

        /// <summary>
        /// Passes both the user id and the widget type to the data-access call without checking
        /// them, rather than only the user id as the method above does.
        /// </summary>
        public void deleteUserWidgetDtoByWidgetType(string userid, string widgetType)
        {
            logger.debug("Entering MvWidgetServiceImpl.deleteUserWidgetDtoByWidgetType()");

            try
            {
                _MvUserWidgetDao.deleteUserWidgetDtoByWidgetType(userid, widgetType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.deleteUserWidgetDtoByWidgetType():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.deleteUserWidgetDtoByWidgetType():" + e.Message, e);
            }

            logger.debug("Exiting MvWidgetServiceImpl.deleteUserWidgetDtoByWidgetType()");
        }

        public void updateUserWidgetDto(MvUserWidgetDto mvUserWidgetDto)
        {
            logger.debug("Entering MvWidgetServiceImpl.updateUserWidgetDto()");

            try
            {
                _MvUserWidgetDao.updateUserWidgetDto(mvUserWidgetDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.updateUserWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.updateUserWidgetDto():" + e.Message, e);
            }

            logger.debug("Exiting MvWidgetServiceImpl.updateUserWidgetDto()");
        }

        public void insertMvRoleWidgetDto(MvRoleWidgetDto dto, SessionContext context)
        {
            logger.debug("Entering MvWidgetServiceImpl.insertMvRoleWidgetDto()");

            try
            {
                // The two timestamps come from separate DateTime.Now calls, so CreateTs and
                // LastUpdTs can differ by a few ticks. Both are local time, not UTC.
                dto.CreateTs = DateTime.Now;
                // A new row records the same user as creator and last updater. A null context
                // fails here, before anything is written, and is reported as a wrapped exception.
                dto.CreateUserid = context.getUserId();
                dto.LastUpdTs = DateTime.Now;
                dto.LastUpdUserid = context.getUserId();
                dto.WorkstationId = context.WorkstationId;
                dto.OfficeId = context.OfficeId;
                // The insert runs only after all six audit and location fields are set, so a
                // stored row always carries them.
                _MvRoleWidgetDao.insertMvRoleWidgetDto(dto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.insertMvRoleWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.insertMvRoleWidgetDto():" + e.Message, e);
            }
            finally
            {
                // Because this sits in finally, the exit message is logged even when the insert
                // fails. In the other methods, the exit log runs only on success.
                logger.debug("Exiting MvWidgetServiceImpl.insertMvRoleWidgetDto()");
            }
        }

        public void updateMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto)
        {
            logger.debug("Entering MvWidgetServiceImpl.updateMvRoleWidgetDto()");

            try
            {
                _MvRoleWidgetDao.updateMvRoleWidgetDto(mvRoleWidgetDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.updateMvRoleWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.updateMvRoleWidgetDto():" + e.Message, e);
            }

            logger.debug("Exiting MvWidgetServiceImpl.updateMvRoleWidgetDto()");
        }

        public void deleteMvRoleWidgetDto(MvRoleWidgetDto mvRoleWidgetDto)
        {
            logger.debug("Entering MvWidgetServiceImpl.deleteMvRoleWidgetDto()");

            try
            {
                // Role widgets are deleted by the pair of RoleId and WidgetType taken from the
                // object, and its other fields are not used.
                _MvRoleWidgetDao.deleteMvRoleWidgetDto(mvRoleWidgetDto.RoleId, mvRoleWidgetDto.WidgetType);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in MvWidgetServiceImpl.deleteMvRoleWidgetDto():" + e);
                throw new Exception("Exception in MvWidgetServiceImpl.deleteMvRoleWidgetDto():" + e.Message, e);
            }

            logger.debug("Exiting MvWidgetServiceImpl.deleteMvRoleWidgetDto()");
        }
    }
}
