using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Data;
using GenUtil.Util;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.Enterprise;
using PermitDataLayer.Dao;
using GenUtil.Dto.OO.Vo;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using GenUtil;
using GenServiceLayer.Util;
using Newtonsoft.Json;
using PermitServiceLayer.Service.Impl;
using Newtonsoft.Json.Linq;
using GenServiceLayer.service;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {

        private ODPermitDao permitDao;
        private ODSupplementDao supplementDao;
        private ODPermitVehDao permitVehDao;
        private ODAccountDao accountDao;
        private ODWorkQueueDao workQueueDao;
        private ODWorkQueueHistDao workqueueHistDao;
        private McsWorkQueueAssignDao mcsWorkQueueAssignDao;
        private static List<PermitLoadChartValDtoVo> permitLoadChartValDtoVos;
        private McsWorkQueueAssignService mcsWorkQueueAssignService;

        public ODWorkQueueServiceImpl()
        {
            permitDao = odowDaoFactory.getPermitDao();
            supplementDao = odowDaoFactory.getODSupplementDao();
            permitVehDao = odowDaoFactory.getpermitVehDao();
            accountDao = odowDaoFactory.getAccountDao();
            workQueueDao = odowDaoFactory.getODWorkQueueDao();
            workqueueHistDao = odowDaoFactory.getODWorkQueueHistDao();
            mcsWorkQueueAssignDao = odowDaoFactory.getMcsWorkQueueAssignDao();
            mcsWorkQueueAssignService = odowServiceLocator.getMcsWorkQueueAssignService();
        }

        /// <summary>
        /// This method gets List of all workQueue depending on search criterias.
        /// Pageindex specifies The Current page to be displayed in the WorkQueue Grid.
        /// Pagesize specifies the records to displayed in the WorkQueue Grid.
        /// Sortexpression specifies the column name on which needs to be sorted.
        /// Direction specifies the sorting order i.e. Ascending or Descending.
        /// totalCount Specifies the total number of records statisfying the Search citeria.
        /// permitNbr Specifies the No to be searched for in the Alt Index No field.
        /// lastName Specifies the last name of the permittee
        /// firstName Specifies the firstname of the permittee
        /// viewallrecordsinQueue it is for admin user and will able to view all records available in the work queue
        /// </summary>
        /// <returns>The List of WorkQueue Grid Dtos</returns>
        public DataSet getDsForWorkQueue(int pageindex, int pagesize, String sortexpression, SortDirection direction, ref int totalCount,
        int accNo, int cvor, String NSCNo, String legalName, String dbaName, int appNo, DateTime appSubmitFromDate, DateTime appSubmitToDate,
        String permitVCENbr, DateTime permitFromEffDate, DateTime permitToEffDate, String createUser, String userType, String srvcloc,
        String PermitType, String applStatus, String WorkGroup, String PrimaryUser, String Approvalchk, String queuePriority,
        String queueType, bool viewallrecordsinQueue, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem, string tagUids,
        out bool isTimeOut)
        {
            logger.info("Entering ODWorkQueueServiceImpl.getDsForWorkQueue()");

            // DebugDetail holds the paging and filter inputs so failure logs can show what was
            // requested. totalCount is captured at its incoming value, not the value the DAO
            // returns.
            Dictionary<string, object> DebugDetail = new Dictionary<string, object>();
            DebugDetail.Add("pageindex", pageindex);
            DebugDetail.Add("pagesize", pagesize);
            DebugDetail.Add("sortexpression", sortexpression);
            DebugDetail.Add("direction", direction);
            DebugDetail.Add("totalCount", totalCount);
            DebugDetail.Add("viewallrecordsinQueue", viewallrecordsinQueue);
            DebugDetail.Add("tagUids", tagUids);

            DataSet ds = null;
            isTimeOut = false;
            List<MvRoleDto> userroles = new List<MvRoleDto>();

            try
            {
                ds = workQueueDao.getDsForWorkQueue(pageindex, pagesize, sortexpression, direction,
                          ref totalCount, accNo, cvor, NSCNo, legalName,
                         dbaName, appNo, appSubmitFromDate, appSubmitToDate, permitVCENbr, permitFromEffDate,
                                 permitToEffDate, createUser, userType, srvcloc, PermitType, applStatus,
                WorkGroup, PrimaryUser, Approvalchk, queuePriority, queueType, userroles, viewallrecordsinQueue,
                ViewRecordsAssignedtoTheirWorkgrp, ViewRecordsAssignedtoThem, tagUids);

                // Only the first result table, named "Table", is post-processed. This throws if
                // the DAO returns no such table.
                DataTable dt = ds.Tables["Table"];

                if (dt.Rows.Count > 0)
                {
                    // The status code table is loaded once per page, not once per row, and only
                    // when the page has rows.
                    List<CodeTableDto> permitstsList = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getAllCodeTable("OOPMTSTS");
                    foreach (DataRow row in dt.Rows)
                    {
                        // Status codes are matched without regard to case. A code with no entry in
                        // OOPMTSTS is shown as a single space rather than the raw code, so the
                        // grid never shows an unmapped code.
                        CodeTableDto permitStsdto = permitstsList.FirstOrDefault(a => StringUtil.equalsIgnoreCase(a.TableCode, row["PERMIT_STATUS"].ToString()));
                        row["PERMIT_STATUS"] = permitStsdto?.TableE.ToString() ?? " ";
                        // Only rows where more than one identical permit exists get their permit
                        // number rebuilt from the application number. Each such row costs one more
                        // service call.
                        if (StringUtil.ConvertToInt(row["NBR_OF_IDENTICAL_PERMIT"].ToString()) > 1)
                        {
                            row["PERMIT_NBR"] = odowServiceLocator.getPermitService().getPermitNbrByApplicationNbr(StringUtil.ConvertToInt(row["APPLICATION_NBR"].ToString()), row["PERMIT_NBR"].ToString(), true);
                        }

                    }
                }
            }
            catch (DaoException daoExp)
            {
                // A timeout is not rethrown. The caller gets isTimeOut = true and a null or
                // partially processed DataSet, and totalCount keeps whatever the DAO set before
                // timing out.
                if (daoExp.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODWorkQueueServiceImpl.getDsForWorkQueue() -Data[" +
                     StringUtil.GiveStringOfParas(DebugDetail) + "]" + daoExp.Message, daoExp);

                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at ODWorkQueueServiceImpl.getDsForWorkQueue()-Data[" +
                    StringUtil.GiveStringOfParas(DebugDetail) + "]" + daoExp.Message, daoExp);
                    throw new BusinessException("Exception at ODWorkQueueServiceImpl.getDsForWorkQueue() from database : " + daoExp.Message, daoExp);
                }


            }
            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getDsForWorkQueue()-Data[" +
                StringUtil.GiveStringOfParas(DebugDetail) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getDsForWorkQueue() from database." + exp.GetBaseException(), exp);
            }

            logger.info("Exiting ODWorkQueueServiceImpl.getDsForWorkQueue()");
            return ds;

        }

        /// <summary>
        /// This method get the total count of records for a specified search criterias.
        /// Pageindex specifies The Current page to be displayed in the WorkQueue Grid.
        /// Pagesize specifies the records to displayed in the WorkQueue Grid.
        /// Sortexpression specifies the column name on which needs to be sorted.
        /// Direction specifies the sorting order i.e. Ascending or Descending.
        /// totalCount Specifies the total number of records statisfying the Search citeria.
        /// permitNbr Specifies the No to be searched for in the Alt Index No field.
        /// lastName Specifies the last name of the permittee
        /// firstName Specifies the firstname of the permittee
        /// viewallrecordsinQueue it is for admin user and will able to view all records available in the work queue
        /// </summary>
        /// <returns>The List of WorkQueue Grid Dtos</returns>
        public int getWorkQueueDtosCountForInquiry(int accno, int applno, int cvor, String legalName, String srvcLoc, DateTime applDate,
        String applStatus, String qPriority, String qtype, String permitType, String primWrkgrp, String primUser, String createUser,
        string NscNo, string Approvalchk, bool viewallrecordsinQueue, List<string> availableQTypes,
        List<string> defaultwrkgrp, bool ViewRecordsAssignedtoTheirWorkgrp, bool ViewRecordsAssignedtoThem)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry()");
            Dictionary<string, object> DebugDetail = new Dictionary<string, object>();
            DebugDetail.Add("qtype", qtype);
            DebugDetail.Add("viewallRecordsinQueue", viewallrecordsinQueue);
            DebugDetail.Add("availableQTypes", availableQTypes);
            int totalCount = 0;
            List<MvRoleDto> userroles = new List<MvRoleDto>();

            try
            {
                // Roles are fetched with empty filters and passed to the DAO, which can use them
                // to limit what is counted.
                userroles = GenServiceLayer.service.GenServiceFactory.getMvRoleService().getMvRoleDtoListForInquiry("", "");
                totalCount = workQueueDao.getWorkQueueDtosCountForInquiry(accno, applno, cvor, legalName, srvcLoc, applDate, applStatus, qPriority, qtype,
                permitType, primWrkgrp, primUser, createUser, NscNo, Approvalchk, userroles, viewallrecordsinQueue, availableQTypes, defaultwrkgrp,
                ViewRecordsAssignedtoTheirWorkgrp, ViewRecordsAssignedtoThem);


            }
            catch (DaoException daoExp)
            {
                if (daoExp.isTimedOut())
                {
                    logger.fatal("Time out Exception at ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry()-Data[" +
                StringUtil.GiveStringOfParas(DebugDetail) + "]" + daoExp.Message, daoExp);

                    // A timeout is reported as a count of -1 instead of an exception. Callers must
                    // treat a negative count as "unknown", not as zero matches.
                    totalCount = -1;
                }
                else
                {
                    logger.fatal("Exception at ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry() -Data[" +
               StringUtil.GiveStringOfParas(DebugDetail) + "]" + daoExp.Message, daoExp);

                    throw new BusinessException("Exception at ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry() : " + daoExp.Message, daoExp);
                }



            }
            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry() -Data[" +
                StringUtil.GiveStringOfParas(DebugDetail) + "]" + exp.Message, exp);

                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry() from database." + exp.GetBaseException(), exp);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getWorkQueueDtosCountForInquiry()");

            return totalCount;
        }

        /// <summary>
        /// This method fetches record from OD WorkQueue table for queue id 
        /// </summary>	
        /// <param name="queueId">a integer type of Queue Id having description of work queue inside the specified criteria to match</param>
        /// <returns>return OD Work Queue DTO</returns>		
        public ODWorkQueueDto getWorkQueueDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getWorkQueueDto()");

            Dictionary<string, object> DebugDetail = new Dictionary<string, object>();
            DebugDetail.Add("queueId", queueId);

            ODWorkQueueDto workQueueDto = null;

            try
            {
                workQueueDto = workQueueDao.getWorkQueueDto(queueId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDto() -Data[" +
                 StringUtil.GiveStringOfParas(DebugDetail) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDto() from database." + exp.Message, exp);
            }

            logger.debug("Exiting ODWorkQueueServiceImpl.getWorkQueueDto()");
            return workQueueDto;
        }

        /// <summary>
        /// This methods populates list of users who are active within one queue cycle
        /// </summary>
        /// <param name="queueId">Queue id of the work queue record</param>
        /// <returns>A list of users</returns>
        public List<string> getUsersInQueue(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getUsersInQueue()");

            Dictionary<string, object> DebugDetail = new Dictionary<string, object>();
            DebugDetail.Add("queueId", queueId);
            List<string> usersList = new List<string>();

            try
            {
                // The list returned here comes from the history table, not the live queue row.
                usersList = workqueueHistDao.getUsersInQueue(queueId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getUsersInQueue()-Data[" +
                StringUtil.GiveStringOfParas(DebugDetail) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getUsersInQueue() from database." + exp.Message, exp);
            }

            logger.debug("Exiting ODWorkQueueServiceImpl.getUsersInQueue()");

            return usersList;
        }

        /// <summary>
        /// This methods gives the new cycle of the work queue record 
        /// </summary>
        public int getNewWorkQueueCycle(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getNewWorkQueueCycle()");

            Dictionary<string, object> DebugDetail = new Dictionary<string, object>();
            DebugDetail.Add("queueId", queueId);

            int queueCycle = 0;

            try
            {
                // This fetches a fresh DAO from the factory instead of the workQueueDao field. The
                // same call pattern is used in setWorkQueueDto.
                queueCycle = odowDaoFactory.getODWorkQueueDao().getNewWorkQueueCycle(queueId);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getNewWorkQueueCycle()-Data[" +
                StringUtil.GiveStringOfParas(DebugDetail) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getNewWorkQueueCycle() from database." + exp.Message, exp);
            }

            logger.debug("Exiting ODWorkQueueServiceImpl.getNewWorkQueueCycle()");
            return queueCycle;
        }

        private CommentDto getCommentDto(ODQueueCommentDto queueDto)
        {
            return new CommentDto();
        }

        /// <summary>
        /// This copies the queue row field by field into a history DTO. A field added to
        /// ODWorkQueueDto is not kept in history unless it is copied here. HistoryId and HistoryTS
        /// are left for the caller to set.
        /// </summary>
        private ODWorkQueueHistDto convertWorkQueueToHistDto(ODWorkQueueDto workQueueDto)
        {
            return new ODWorkQueueHistDto()
            {
                QueueId = workQueueDto.QueueId,
                QueueCycle = workQueueDto.QueueCycle,
                AccountNbr = workQueueDto.AccountNbr,
                QueueType = workQueueDto.QueueType,
                Status = workQueueDto.Status,
                AltIndexType = workQueueDto.AltIndexType,
                AlternativeIndex = workQueueDto.AlternativeIndex,
                QueueAgent = workQueueDto.QueueAgent,
                QueuePriority = workQueueDto.QueuePriority,
                DueDate = workQueueDto.DueDate,
                QueueRecipientAck = workQueueDto.QueueRecipientAck,
                WorkStationId = workQueueDto.WorkStationId,
                CreateUserId = workQueueDto.CreateUserId.ToUpper(),
                CreateTS = workQueueDto.CreateTS,
                LastUpdTs = workQueueDto.LastUpdTs,
                LastUpdUserId = workQueueDto.LastUpdUserId,
                OfficeId = workQueueDto.OfficeId,
                ApplicationNo = workQueueDto.ApplicationNo,
                PermitNo = workQueueDto.PermitNo,
                VceFileNo = workQueueDto.VceFileNo,
                ServiceLocationId = Convert.ToString(workQueueDto.getServiceLocationId()),
                FinalDispositionTime = workQueueDto.FinalDispositionTime,
                FrInternalUserF = workQueueDto.FrInternalUserF,
                QueueHoldDays = workQueueDto.QueueHoldDays,
                JSonDataUid = workQueueDto.JSonDataUid,
                IsModified = workQueueDto.IsModified
            };
        }

        /// <summary>
        /// This method updates the work queue record and saves its previous state in the history
        /// </summary>
        public AppErrors updateWorkQueue(SessionContext context, ODWorkQueueDto workQueueDto)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.updateWorkQueue()");
            AppErrors errors = new AppErrors();

            try
            {
                // One timestamp is taken up front so the history row's HistoryTS carries a single
                // instant for this whole update.
                DateTime currentTime = DateTime.Now;
                TransLog insertTranslogDto = new TransLog();
                // The stored row is re-read before anything is written, so the history copy and
                // the "B" (before) trans-log entry show the state as it was in the database, not
                // the caller's edited DTO.
                ODWorkQueueDto queueDto = getWorkQueueDto(workQueueDto.QueueId);
                // The history id is read as a value before the insert. Two concurrent updates can
                // therefore read the same value, and the two steps are not wrapped in a shared
                // transaction here.
                int historyId = odowDaoFactory.getODWorkQueueHistDao().GetMaxHistoryId();
                // This throws if the stored row's CreateUserId is null, because the copy
                // upper-cases it. That exception is then rethrown as a BusinessException, and
                // nothing has been written at that point.
                ODWorkQueueHistDto histDto = convertWorkQueueToHistDto(queueDto);
                histDto.HistoryId = historyId;
                histDto.HistoryTS = currentTime;
                // Order matters: the history row is written first, then the before-image is
                // logged, then the update runs, then the after-image is logged. If the update
                // fails, the history row and the "B" log entry already exist.
                odowDaoFactory.getODWorkQueueHistDao().insertWorkQueueHist(histDto);
                // The trans-log entries share context.TransectionId, so the history insert and
                // both images of the queue row can be matched as one operation.
                insertTranslogDto.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_WORK_QUEUE_HISTORY, "I", "A",
                TransLog.BLANK, histDto.getString());
                insertTranslogDto.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_WORK_QUEUE, "U", "B",
                TransLog.BLANK, queueDto.getString());
                // The caller's DTO is written as given. Fields it leaves unset overwrite the
                // stored values, because nothing is merged from queueDto.
                odowDaoFactory.getODWorkQueueDao().updateWorkQueue(workQueueDto);
                insertTranslogDto.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_WORK_QUEUE, "U", "A",
                TransLog.BLANK, workQueueDto.getString());
            }
            catch (Exception exp)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.updateWorkQueue()-Data[" +
                StringUtil.InvokeMethods(workQueueDto) + "]" + exp.Message, exp);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.updateWorkQueue() from database." + exp.GetBaseException(), exp);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.updateWorkQueue()");
            // On success this always returns an empty AppErrors. Any failure surfaces as a
            // BusinessException, never as entries in this list.
            return errors;
        }

        /// <summary>
        /// This method sets up Work Queue Data Transfer Object
        /// </summary>
        /// <param name="context">a SessionContext type of parameter containing Queue Id, Account Number, Permit Type, Permit Number, User Id </param>
        /// <returns>A ODWorkQueueDto containing new  Queue ID, Queue Cycle, Queue Type, Alt Index Type, Queue Agent and Queue Priority</returns>
        public ODWorkQueueDto setWorkQueueDto(SessionContext context)
        {
            ODWorkQueueDto workQueueDto = new ODWorkQueueDto();
            DateTime currentTime = DateTime.Now;
            // The new queue id comes from a max-id read, not from the database on insert. The
            // value is also pushed into the session context so later steps in the same session
            // refer to this entry.
            int queueId = odowDaoFactory.getODWorkQueueDao().GetMaxQueueId();

            workQueueDto.setQueueId(queueId);
            // This changes the caller's context even though nothing is saved here. The entry
            // itself is only persisted when the caller inserts the returned DTO.
            context.QueueId = queueId;
            workQueueDto.setAccountNbr(context.getPermitAccountNo());
            //Work_Queue_type OSOW Y Permit Originate Single payment Over width 
            workQueueDto.setQueueType("OSOW");
            workQueueDto.setStatus("P");
            workQueueDto.setAltIndexType(context.getPermitType());
            workQueueDto.setAlternativeIndex(context.getPermitNo());
            workQueueDto.setQueueAgent(context.getUserId());
            workQueueDto.setQueuePriority(1);
            workQueueDto.setDueDate(currentTime);
            // DueTime holds the time of day of the same instant as DueDate, kept to whole seconds.
            // For example, 14:05:09.734 becomes the TimeSpan 14:05:09.
            workQueueDto.setDueTime(TimeSpan.Parse(currentTime.ToString("HH:mm:ss")));
            workQueueDto.setQueueRecipientAck("");
            workQueueDto.setWorkStationId("CELTIC");
            workQueueDto.setCreateTS(currentTime);
            workQueueDto.setLastUpdTs(currentTime);
            // User ids are stored upper-cased, matching how convertWorkQueueToHistDto upper-cases
            // CreateUserId. This throws if the context has no user id.
            workQueueDto.setCreateUserId(context.getUserId().ToUpper());
            workQueueDto.setLastUpdUserId(context.getUserId().ToUpper());
            // The cycle is looked up after the queue id is set, because it is keyed on that id.
            int queueCycle = odowDaoFactory.getODWorkQueueDao().getNewWorkQueueCycle(workQueueDto.QueueId);
            workQueueDto.setQueueCycle(queueCycle);

            return workQueueDto;
        }

    }
}
