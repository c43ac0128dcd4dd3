/*
 * Serves the work queue reason records of a given queue: reading all of them, reading the latest
 * ones, finding the highest reason sequence, and inserting a new reason together with a
 * transaction log entry. The constructor fetches seven DAOs from odowDaoFactory, and these methods
 * use only the reasons DAO. Each method logs on entry and exit and rethrows failures as Exception
 * with the cause attached. The methods differ in which exception types they catch and in how much
 * of the error they log.
 */
using GenDataLayer.Dao;
using GenServiceLayer;
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.dto;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWorkQueueServiceReasonImpl : ODWorkQueueReasonService
    {
        private static AppLogger logger = new AppLogger(typeof(ODWorkQueueServiceImpl));

        private ODPermitDao permitDao;
        private ODSupplementDao supplementDao;
        private ODPermitVehDao permitVehDao;
        private ODAccountDao accountDao;
        private ODWorkQueueDao workQueueDao;
        private ODWorkQueueHistDao workqueueHistDao;
        private McsWorkQueueReasonsDao mcsWorkQueueReasonsDao;

        public ODWorkQueueServiceReasonImpl()
        {
            permitDao = odowDaoFactory.getPermitDao();
            supplementDao = odowDaoFactory.getODSupplementDao();
            permitVehDao = odowDaoFactory.getpermitVehDao();
            accountDao = odowDaoFactory.getAccountDao();
            workQueueDao = odowDaoFactory.getODWorkQueueDao();
            workqueueHistDao = odowDaoFactory.getODWorkQueueHistDao();
            mcsWorkQueueReasonsDao = odowDaoFactory.getMcsWorkQueueReasonDao();
        }

        public List<McsWorkQueueReasonsDto> getMcsWorkQueueReasonsDtos(int queueId)
        {
           logger.debug("Entering McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos()");
            // Holds the queue id only so the catch block can print it in the fatal log message.
            Dictionary<String, Object> criterias = new Dictionary<String, object>();
            criterias.Add("queueId", queueId);

            // Starts as null, and the DAO's result is returned unchanged, whatever it is.
            List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos = null;
            try
            {
                mcsWorkQueueReasonsDtos = mcsWorkQueueReasonsDao.getMcsWorkQueueReasonsDto(queueId);
            }
            catch (DbException e)
            {
                // Only DbException is caught here, so other exception types leave the method
                // without this log entry or wrapping; this entry also keeps just the message, not
                // the exception object.
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos()-Data[" + StringUtil.GiveStringOfParas(criterias) + "]:" + e.Message);
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos():" + e.Message, e);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos()");
            return mcsWorkQueueReasonsDtos;
        }

        public List<McsWorkQueueReasonsDto> getLatestMcsWorkQueueReasonsDtos(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceReasonImpl.getLatestMcsWorkQueueReasonsDtos()");

            List<McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos = new List<McsWorkQueueReasonsDto>();
            try
            {

                mcsWorkQueueReasonsDtos = mcsWorkQueueReasonsDao.getLatestMcsWorkQueueReasonsDtos(queueId);
            }
            catch (Exception e)
            {
                // Unlike getMcsWorkQueueReasonsDtos, this catches every exception type and logs
                // the full ToString text, which includes the stack trace.
                logger.fatal("Exception in ODWorkQueueServiceReasonImpl.getLatestMcsWorkQueueReasonsDtos():" + e?.ToString());
                throw new Exception("Exception in ODWorkQueueServiceReasonImpl.getLatestMcsWorkQueueReasonsDtos():" + e.Message, e);
            }

            logger.debug("Exiting ODWorkQueueServiceReasonImpl.getLatestMcsWorkQueueReasonsDtos()");
            return mcsWorkQueueReasonsDtos;
        }

        public void insertMcsWorkQueueReasonsDtos(SessionContext context, McsWorkQueueReasonsDto mcsWorkQueueReasonsDtos)
        {
            logger.debug("Entering McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos()");

             // A new TransLog for each call records the insert in the transaction log once the DAO
             // write has returned.
             TransLog transLog = new TransLog();
            try
            {
                // The reason row is written first, so a failing insert throws before any log entry
                // is made; if the log write then fails, nothing in this method removes the row
                // already written.
                mcsWorkQueueReasonsDao.insertMcsWorkQueueReasonsDto(mcsWorkQueueReasonsDtos);
                // Logs against MCS_WORK_QUEUE_REASONS under the context's TransectionId with the
                // codes "I" and "A", TransLog.BLANK and the DTO's getString() text; a null context
                // throws NullReferenceException here, after the insert, and the DbException
                // handler does not catch it.
                transLog.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_WORK_QUEUE_REASONS, "I", "A", TransLog.BLANK, mcsWorkQueueReasonsDtos.getString());

            }
            catch (DbException e)
            {
                logger.fatal("Exception in McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos()");
                throw new Exception("Exception in McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos():" + e.Message, e);
            }

            logger.debug("Exiting McsPermitLoadChartServiceImpl.getMcsWorkQueueReasonsDtos()");
        }

        public int  GetMaxReasonSeq(int queueid)
        {
            logger.debug("Entering ODWorkQueueServiceReasonImpl.GetMaxReasonSeq()");
            // Declared without a value; the compiler accepts it because the catch always throws,
            // so the return is reached only after the DAO has assigned it.
            int maxReasonSeq;
            try
            {

                // The value is passed through as it comes, so the result for a queue with no
                // reasons depends on the DAO.
                maxReasonSeq = mcsWorkQueueReasonsDao.GetMaxReasonSeq(queueid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ODWorkQueueServiceReasonImpl.GetMaxReasonSeq():" + e?.ToString());
                throw new Exception("Exception in ODWorkQueueServiceReasonImpl.GetMaxReasonSeq():" + e.Message, e);
            }

            logger.debug("Exiting ODWorkQueueServiceReasonImpl.GetMaxReasonSeq()");
            return maxReasonSeq;
        }
    }
}
