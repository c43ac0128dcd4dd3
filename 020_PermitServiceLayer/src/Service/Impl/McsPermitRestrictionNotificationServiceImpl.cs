/*
 * Provides a service layer over restriction notification records keyed by a notification id and a
 * job id. It supports insert of one DTO or a list of DTOs, read, update and delete by that key
 * pair, and a call that obtains a job id. Each method gets the restriction notification DAO from
 * odowDaoFactory, makes one call, and returns the DAO's result unchanged. Every exception is
 * caught, logged at fatal level as its full ToString() text, and thrown again as a plain
 * System.Exception that wraps the original. Debug entry and exit lines mark each call.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// Keeps no DAO field; the DAO is requested from the factory on every method call.
    /// </summary>
    public class McsPermitRestrictionNotificationServiceImpl : McsPermitRestrictionNotificationService
    {
        /// <summary>
        /// An instance field, unlike the static loggers elsewhere, so each service object creates
        /// its own AppLogger.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsPermitRestrictionNotificationServiceImpl));

        /// <summary>
        ///     Insert mcs permit restriction Notification
        /// </summary>
        /// <param name="mcsPermitRestrictionNotificationDto">mcs Permit restriction Notification dto</param>
        public void insertMcsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto)
        {
            logger.debug("Entering McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto()");

            try {
                odowDaoFactory.getMcsPermitRestrictionNotificationDao().insertMcsPermitRestrictionNotificationDto(mcsPermitRestrictionNotificationDto);
            } catch (Exception exp) {
                // The exception is logged as its ToString() text, which holds type, message and
                // stack trace; only this string reaches the logger, not the exception object.
                logger.fatal("Exception in McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto():" + exp?.ToString());
                // Rethrown as a plain System.Exception with the original as inner, so a caller
                // that catches by specific type must look at InnerException to find the DAO's
                // exception.
                throw new Exception("Exception in McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto():" + exp.Message, exp);
            }
            logger.debug("Exiting McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto()");
        }
        /// <summary>
        ///     Insert mcs permit restriction Notifications
        /// </summary>
        /// <param name="mcsPermitRestrictionNotificationDtos">mcs Permit restriction Notification dto list</param>
        public void insertMcsPermitRestrictionNotificationDto(List<McsPermitRestrictionNotificationDto> mcsPermitRestrictionNotificationDtos)
        {
            // The entry line is the same text as the single-DTO overload's, so the debug log
            // cannot tell the two inserts apart.
            logger.debug("Entering McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto()");

            try {
                // The list is passed as given; how it handles an empty list or null items is up to
                // the DAO.
                odowDaoFactory.getMcsPermitRestrictionNotificationDao().insertMcsPermitRestrictionNotificationDto(mcsPermitRestrictionNotificationDtos);
            } catch (Exception exp) {
                logger.fatal("Exception in McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto():" + exp?.ToString());
                throw new Exception("Exception in McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto():" + exp.Message, exp);
            }
            logger.debug("Exiting McsPermitRestrictionNotificationServiceImpl.insertMcsPermitRestrictionNotificationDto()");
        }
        /// <summary>
        /// Get mcs permit restriction Notification Dto
        /// </summary>
        /// <param name="notificationId">notification Id</param>
        /// <param name="jobid">job id</param>
        /// <returns>mcs permit restriction Notification Dto</returns>
        public McsPermitRestrictionNotificationDto getMcsPermitRestrictionNotificationDto(int notificationId, int jobid)
        {
            logger.debug("Entering McsPermitRestrictionNotificationServiceImpl.getMcsPermitRestrictionNotificationDto()");
            // The null start value is replaced by the DAO result or the catch throws, so the
            // caller receives exactly what the DAO returned for that notification id and job id.
            McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto = null;
            try {
                mcsPermitRestrictionNotificationDto = odowDaoFactory.getMcsPermitRestrictionNotificationDao().getMcsPermitRestrictionNotificationDto(notificationId, jobid);
            } catch (Exception exp) {
                logger.fatal("Exception in McsPermitRestrictionNotificationServiceImpl.getMcsPermitRestrictionNotificationDto():" + exp?.ToString());
                throw new Exception("Exception in McsPermitRestrictionNotificationServiceImpl.getMcsPermitRestrictionNotificationDto():" + exp.Message, exp);
            }
            logger.debug("Exiting McsPermitRestrictionNotificationServiceImpl.getMcsPermitRestrictionNotificationDto()");
            return mcsPermitRestrictionNotificationDto;
        }

        /// <summary>
        ///     Update mcs permit restriction Notification
        /// </summary>
        /// <param name="mcsPermitRestrictionNotificationDto">mcs Permit restriction Notification dto</param>
        public void updateMcsPermitRestrictionNotificationDto(McsPermitRestrictionNotificationDto mcsPermitRestrictionNotificationDto)
        {
            logger.debug("Entering McsPermitRestrictionNotificationServiceImpl.updateMcsPermitRestrictionNotificationDto()");

            try {
                // The DTO is passed as given; the log records only the exception text, not the
                // DTO's values, so the failed record does not appear in the log.
                odowDaoFactory.getMcsPermitRestrictionNotificationDao().updateMcsPermitRestrictionNotificationDto(mcsPermitRestrictionNotificationDto);
            } catch (Exception exp) {
                logger.fatal("Exception in McsPermitRestrictionNotificationServiceImpl.updateMcsPermitRestrictionNotificationDto():" + exp?.ToString());
                throw new Exception("Exception in McsPermitRestrictionNotificationServiceImpl.updateMcsPermitRestrictionNotificationDto():" + exp.Message, exp);
            }
            logger.debug("Exiting McsPermitRestrictionNotificationServiceImpl.updateMcsPermitRestrictionNotificationDto()");
        }

        /// <summary>
        ///     Delete mcs permit restriction Notification
        /// </summary>
        /// <param name="notificationId">notification Id</param>
        /// <param name="jobid">job id</param>
        public void deleteMcsPermitRestrictionNotificationDto(int notificationId, int jobid)
        {
            logger.debug("Entering McsPermitRestrictionNotificationServiceImpl.deleteMcsPermitRestrictionNotificationDto()");

            try {
                // Uses the same notification id and job id pair that
                // getMcsPermitRestrictionNotificationDto reads by.
                odowDaoFactory.getMcsPermitRestrictionNotificationDao().deleteMcsPermitRestrictionNotificationDto(notificationId, jobid);
            } catch (Exception exp) {
                logger.fatal("Exception in McsPermitRestrictionNotificationServiceImpl.deleteMcsPermitRestrictionNotificationDto():" + exp?.ToString());
                throw new Exception("Exception in McsPermitRestrictionNotificationServiceImpl.deleteMcsPermitRestrictionNotificationDto():" + exp.Message, exp);
            }
            logger.debug("Exiting McsPermitRestrictionNotificationServiceImpl.deleteMcsPermitRestrictionNotificationDto()");
        }

        /// <summary>
        /// Get restriction job id 
        /// </summary>
        /// <returns>job id </returns>
        public int getRestrictionNotificationJobId()
        {
            logger.debug("Entering McsPermitRestrictionNotificationServiceImpl.getRestrictionNotificationJobId()");
            // Left unassigned here; the compiler accepts the later return because the catch always
            // throws, so jobId is set whenever the return is reached.
            int jobId;
            try {
                // The job id comes entirely from the DAO call; this method adds no range check or
                // default value.
                jobId = odowDaoFactory.getMcsPermitRestrictionNotificationDao().getRestrictionNotificationJobId();
            } catch (Exception exp) {
                logger.fatal("Exception in McsPermitRestrictionNotificationServiceImpl.getRestrictionNotificationJobId():" + exp?.ToString());
                throw new Exception("Exception in McsPermitRestrictionNotificationServiceImpl.getRestrictionNotificationJobId():" + exp.Message, exp);
            }
            logger.debug("Exiting McsPermitRestrictionNotificationServiceImpl.getRestrictionNotificationJobId()");
            return jobId;
        }

    }
}
