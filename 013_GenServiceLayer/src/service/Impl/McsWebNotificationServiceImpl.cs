/*
 * Moves web notification records between callers and their DAO: insert and update write a DTO, and
 * getMcsWebNotificationDto reads the record for an office ID. Each method gets the DAO from
 * GenDaoFactory per call and logs entry and exit at debug level. On failure it logs the exception
 * object at fatal, then throws a new Exception with the original message appended and the original
 * as InnerException.
 */
using GenDataLayer.Dao;
using GenDataLayer.Dao.Sql;
using GenUtil.Dto;
using GenUtil.Util;
using System;

namespace GenServiceLayer.service.Impl
{
    public class McsWebNotificationServiceImpl : McsWebNotificationService
    {

        private static AppLogger logger = new AppLogger(typeof(McsWebNotificationServiceImpl));

        public void insertMcsWebnotification(McsWebNotificationDto mcsWebNotificationDto)
        {
            logger.debug("Entering in McsWebNotificationServiceImpl.insertMcsWebnotification()");

            try
            {


                // The DTO goes to the DAO unchanged; no fields are filled in here.
                GenDaoFactory.getMcsWebNotificationDao().insertMcsWebNotificationDto(mcsWebNotificationDto);


            }
            catch (Exception exception)
            {

                logger.fatal("Exception while Fetching McsWebNotificationServiceImpl.insertMcsWebnotification() from database.", exception);

                // Wrapping keeps the DAO exception as InnerException, so its stack trace survives
                // for callers that log it.
                throw new Exception("Exception while Fetching McsWebNotificationServiceImpl.insertMcsWebnotification() from database." + exception.Message, exception);

            }

            logger.debug("Ending of McsWebNotificationServiceImpl.insertMcsWebnotification()");

        }

        public void updateMcsWebNotificationDto(McsWebNotificationDto mcsWebNotificationDto)
        {
            logger.debug("Entering in McsWebNotificationServiceImpl.updateMcsWebNotificationDto()");

            try
            {


                // Update passes the DTO straight through, like insert, so any key it needs must
                // already be set by the caller.
                GenDaoFactory.getMcsWebNotificationDao().updateMcsWebNotificationDto(mcsWebNotificationDto);


            }
            catch (Exception exception)
            {

                logger.fatal("Exception while Fetching McsWebNotificationServiceImpl.updateMcsWebNotificationDto() from database.", exception);

                throw new Exception("Exception while Fetching McsWebNotificationServiceImpl.updateMcsWebNotificationDto() from database." + exception.Message, exception);

            }

            logger.debug("Ending of McsWebNotificationServiceImpl.updateMcsWebNotificationDto()");

        }

        /// <summary>
        /// Looks up by the office ID exactly as given, with no trimming or case change, and returns
        /// the DAO's result as is.
        /// </summary>
        public McsWebNotificationDto getMcsWebNotificationDto(String officeid)
        {
            logger.debug("Entering in McsWebNotificationServiceImpl.getMcsWebNotificationDto()");

            McsWebNotificationDto mcsWebNotificationDto = null;

            try
            {

                mcsWebNotificationDto = GenDaoFactory.getMcsWebNotificationDao().getMcsWebNotificationDto(officeid);
           

            }
            catch (Exception exception)
            {

                logger.fatal("Exception while Fetching McsWebNotificationServiceImpl.getMcsWebNotificationDto() from database.", exception);

                throw new Exception("Exception while Fetching McsWebNotificationServiceImpl.getMcsWebNotificationDto() from database." + exception.Message, exception);

            }

            logger.debug("Ending of McsWebNotificationServiceImpl.getMcsWebNotificationDto()");

            return mcsWebNotificationDto;
        }
    }
}
