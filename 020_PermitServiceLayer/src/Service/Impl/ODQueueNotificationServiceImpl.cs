/*
 * Reads and creates work-queue notification records. One path fetches a notification by queue id
 * through the notification DAO. Creation takes two calls in order: setQueueNotificationDto builds
 * an email notification DTO from the session context and the account's email, and
 * insertQueueNotification then stores it and writes a transaction log entry under the context's
 * transaction id. The constructor fetches six DAOs from odowDaoFactory, and the methods use them
 * as instance state.
 */
using System;
using System.Collections.Generic;

using GenServiceLayer.Util;

using GenUtil;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using GenUtil.Util.OO;

using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public class ODQueueNotificationServiceImpl : ODQueueNotificationService
    {
        private static AppLogger logger = new AppLogger(typeof(ODQueueNotificationServiceImpl));
        ODPermitDao permitDao;
        ODSupplementDao supplementDao;
        ODPermitVehDao permitVehDao;
        ODAccountDao accountDao;
        ODWorkQueueDao workQueueDao;
        ODQueueNotificationDao queueNotifDao;
        public ODQueueNotificationServiceImpl()
        {
            permitDao = odowDaoFactory.getPermitDao();
            supplementDao = odowDaoFactory.getODSupplementDao();
            permitVehDao = odowDaoFactory.getpermitVehDao();
            accountDao = odowDaoFactory.getAccountDao();
            workQueueDao = odowDaoFactory.getODWorkQueueDao();
            queueNotifDao = odowDaoFactory.getODQueueNotificationDao();
        }

        public ODQueueNotificationDto getQueueNotifDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getQueueNotifDto()");

            Dictionary<string, object> paras = new Dictionary<string, object>();
            paras.Add("queueId", queueId);
            ODQueueNotificationDto queueNotifDto = null;
            try
            {
                // Any DAO failure is logged with the queue id and rethrown as a BusinessException
                // that wraps the original.
                queueNotifDto = queueNotifDao.getQueueNotificationDto(queueId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getQueueNotifDto() " + "-Data[" + StringUtil.GiveStringOfParas(paras) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getQueueNotifDto() from database." + e.Message, e);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getQueueNotifDto()");
            return queueNotifDto;
        }

        /// <summary>
        /// Fills a new DTO without saving it; the caller must pass it to insertQueueNotification to
        /// persist it.
        /// </summary>
        public ODQueueNotificationDto setQueueNotificationDto(SessionContext context)
        {
            ODQueueNotificationDto queueNotifDto = new ODQueueNotificationDto();
            // A single timestamp is reused for the notification date, the create time and the
            // last-update time, so all three match exactly.
            DateTime currentDate = DateTime.Now;
            // Takes a new DAO from the factory rather than the queueNotifDao field, and uses the
            // GetMaxNotificationId result as the notification id unchanged.
            int maxNotificationID = odowDaoFactory.getODQueueNotificationDao().GetMaxNotificationId();
            queueNotifDto.setNotificationId(maxNotificationID);
            queueNotifDto.setQueueId(context.QueueId);
            // The context user id is upper-cased and used as both user id and user name, and below
            // as the create and update user.
            queueNotifDto.setUserId(context.getUserId().ToUpper());
            queueNotifDto.setUserName(context.getUserId().ToUpper());
            queueNotifDto.setNotificationType("E-Email");
            queueNotifDto.setNotificationDate(currentDate);
            queueNotifDto.setAlertNotificationRec("Y");
            // Loads the account by the context's permit account number only to read its
            // business-client email.
            ODAccountDto accountdto = odowDaoFactory.getAccountDao().getAccountDetailsByAccountNbr(context.getPermitAccountNo());
            // The email is trimmed first, and a blank result falls back to ODOWSettings.EmailId.
            // For example, "  " trims to "" and takes the configured address, while " a@b "
            // becomes "a@b".
            string EmailID = accountdto.getODBusClientDto().getEmailId().Trim() == "" ? ODOWSettings.EmailId : accountdto.getODBusClientDto().getEmailId().Trim();
            queueNotifDto.setEmailID(EmailID);
            queueNotifDto.setWorkStationId("CELTIC");
            queueNotifDto.setCreateTS(currentDate);
            queueNotifDto.setLastUpdTs(currentDate);
            queueNotifDto.setCreateUserId(context.getUserId().ToUpper());
            queueNotifDto.setLastUpdUserId(context.getUserId().ToUpper());
            return queueNotifDto;
        }

        /// <summary>
        /// Runs the insert first and the transaction log second; if the insert throws, no log entry
        /// is written, and if the log write throws, nothing here reverses the insert.
        /// </summary>
        public void insertQueueNotification(SessionContext context, ODQueueNotificationDto queueNotifDto)
        {
            logger.debug("Entering ODQueueNotificationServiceImpl.insertQueueNotification()");
            TransLog objTransLog = new TransLog();
            try
            {
                queueNotifDao.insertQueueNotification(queueNotifDto);

                // Logs the new row against the MCS_QUEUE_NOTIFICATION table, using the DTO's
                // getString() text as the recorded data.
                objTransLog.insertTransLog(context, context.TransectionId,
                    DBTablesNames.MCS_QUEUE_NOTIFICATION, "I", "A",
                    TransLog.BLANK, queueNotifDto.getString());
            }
            catch (Exception e)
            {
                // Writes the exception's full ToString text, but not the DTO's values.
                logger.fatal("Exception in ODQueueNotificationServiceImpl.insertQueueNotification():" + e?.ToString());
                // Rethrows a plain Exception rather than a BusinessException, so a caller that
                // catches only BusinessException will not catch failures from this method.
                throw new Exception("Exception in ODQueueNotificationServiceImpl.insertQueueNotification():" + e.Message, e);
            }
            logger.debug("Exiting ODQueueNotificationServiceImpl.insertQueueNotification()");
        }
    }
}
