/*
 * Wraps the work queue history DAO for four reads: the history list for a queue, a DataSet of
 * last-update times for an application number, a paged and sorted inquiry DataSet with its total
 * count, and an inquiry record count. Each method builds a parameter map used only for logging,
 * delegates to the DAO and wraps failures in BusinessException. getQueueLastUpdatedDT uses the DAO
 * held in the field, while the other three ask odowDaoFactory for a DAO on every call. The count
 * method alone turns a DAO timeout into -1 instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PermitDataLayer.Dao;
using GenUtil;
using GenUtil.Util;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;

namespace PermitServiceLayer.Service.Impl
{
    public class ODWorkQueueHistServiceImpl : ODWorkQueueHistService
    {
        private static AppLogger logger = new AppLogger(typeof(ODWorkQueueHistServiceImpl));
        /// <summary>
        /// Set in the constructor but read only by getQueueLastUpdatedDT.
        /// </summary>
        private ODWorkQueueHistDao workQueueHistDao = null;

        public ODWorkQueueHistServiceImpl()
        {
            workQueueHistDao = odowDaoFactory.getODWorkQueueHistDao();
        }

        public List<ODWorkQueueHistDto> getWorkQueueHistDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueHistServiceImpl.getWorkQueueHistDto()");
            Dictionary<String, Object> parasMap = new Dictionary<string, object>();
            parasMap.Add("queueId", queueId);
            // The empty list is always replaced by the DAO result, and a failure throws, so it is
            // never returned as such.
            List<ODWorkQueueHistDto> oDworkQueueHistDtoList = new List<ODWorkQueueHistDto>();
            try
            {

                oDworkQueueHistDtoList = odowDaoFactory.getODWorkQueueHistDao().getWorkQueueHistDto(queueId);


            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODWorkQueueHistServiceImpl.getWorkQueueHistDto()-Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWorkQueueHistServiceImpl.getWorkQueueHistDto() from database." + e.Message, e);
            }
            logger.debug("Exiting ODWorkQueueHistServiceImpl.getWorkQueueHistDto()");
            return oDworkQueueHistDtoList;
        }

        public DataSet getQueueLastUpdatedDT(int applicationNo)
        {
            logger.debug("Entering ODPermitServiceImpl.getQueueLastUpdatedDT()");
            Dictionary<String, Object> parasMap = new Dictionary<string, object>();
            parasMap.Add("APPLICATION_NBR", applicationNo);
            // This DataSet is likewise replaced by the DAO's DataSet before the method returns.
            DataSet queueLastUpdateDts = new DataSet();
            try
            {
                queueLastUpdateDts = workQueueHistDao.getQueueLastUpdatedDT(applicationNo);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODPermitServiceImpl.getQueueLastUpdatedDT() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODPermitServiceImpl.getQueueLastUpdatedDT() from database." + e.Message, e);
            }
            logger.debug("Exiting ODPermitServiceImpl.getQueueLastUpdatedDT()");
            return queueLastUpdateDts;
        }

        /// <summary>
        /// totalCount is passed by ref straight through, so whatever value the DAO writes reaches
        /// the caller alongside the returned page.
        /// </summary>
        public DataSet getDsWorkQueueHistForInquiry(int pageindex, int pagesize, string sortexpression, SortDirection direction, ref int totalCount, int queueid)
        {
            logger.debug("Entering ODWorkQueueHistServiceImpl.getDsWorkQueueHistForInquiry()");
            Dictionary<String, Object> parasMap = new Dictionary<string, object>();
            parasMap.Add("pageindex", pageindex);
            parasMap.Add("pagesize", pagesize);
            parasMap.Add("sortexpression", sortexpression);
            parasMap.Add("direction", direction);
            parasMap.Add("can", queueid);
            DataSet workDs = null;
            try
            {
                workDs = odowDaoFactory.getODWorkQueueHistDao().getDsWorkQueueHistForInquiry
                    (pageindex, pagesize, sortexpression, direction, ref totalCount, queueid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODWorkQueueHistServiceImpl.getDsWorkQueueHistForInquiry() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                // Concatenating e.GetBaseException() calls its ToString, which puts the innermost
                // exception's type, message and stack trace in the message.
                throw new BusinessException("Exception while fetching ODWorkQueueHistServiceImpl.getDsWorkQueueHistForInquiry() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting ODWorkQueueHistServiceImpl.getDsWorkQueueHistForInquiry()");
            return workDs;
        }

        /// <summary>
        /// Returns the number of matching history records, or -1 when the DAO reports a timeout.
        /// </summary>
        public int getWorkQueueHistDtosCountForInquiry(int can, int permitNbr, int usdot,
            string permitStatus, short suppno,
            string clerkName, string issuedTo, string platenbr, string titlenbr, string permitDate,
           int invoiceno, Boolean viewallrecordsinQueue, List<String> availableQTypes,short permitMm)
        {
            logger.debug("Entering ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry()");
            Dictionary<String, Object> parasMap = new Dictionary<string, object>();
            parasMap.Add("can", can);
            parasMap.Add("permitNbr", permitNbr);
            parasMap.Add("usdot", usdot);
            parasMap.Add("invoiceno", invoiceno);
            parasMap.Add("permitStatus", permitStatus);
            parasMap.Add("suppno", suppno);
            parasMap.Add("clerkName", clerkName);
            parasMap.Add("issuedTo", issuedTo);
            parasMap.Add("platenbr", platenbr);
            parasMap.Add("titlenbr", titlenbr);
            parasMap.Add("permitDate", permitDate);
            parasMap.Add("viewallrecordsinQueue", viewallrecordsinQueue);
            parasMap.Add("availableQTypes", availableQTypes);
            int workCount = 0;
            try
            {
                workCount = odowDaoFactory.getODWorkQueueHistDao().getWorkQueueHistDtosCountForInquiry(can
               , permitNbr, permitStatus, usdot, platenbr, permitDate,clerkName, issuedTo);
                 

            }
            catch (DaoException e)
            {
                // A timeout is logged but not thrown. It yields -1 so callers can tell it apart
                // from a genuine count of zero, while any other DaoException is rethrown.
                if (e.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                    workCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                    throw new BusinessException("Exception at ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry() : " + e.Message, e);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(parasMap) + "]" + e.Message, e);
                throw new BusinessException("Exception while fetching ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting ODWorkQueueHistServiceImpl.getWorkQueueHistDtosCountForInquiry()");

            // The result is always either the DAO's count or the -1 timeout value.
            return workCount;
        }
    }
}
