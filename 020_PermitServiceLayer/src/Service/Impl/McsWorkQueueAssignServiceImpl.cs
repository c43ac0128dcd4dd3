/*
 * Service layer for work-queue assignment records. Read methods pass straight to the assignment
 * DAO and, on failure, log the inputs and rethrow as DaoException, BusinessException or Exception.
 * The two methods that change existing rows, updateWorkQueueAssign and deleteWorkQueueAssign, run
 * inside a ReadCommitted TransactionScope. Both follow one order: read the stored row, copy it
 * into a history row through convertHistDto, write before and after transaction-log entries, then
 * apply the change. The count and dashboard reads report a DAO timeout as a -1 count or an
 * isTimeOut flag instead of throwing.
 */
using GenUtil;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.vo;
using GenServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;
using System.Linq;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// The only instance state is the DAO reference set in the constructor; the session context is
    /// read on each call, either as a parameter or from ODOWSettings.SessionContext.
    /// </summary>
    public class McsWorkQueueAssignServiceImpl : McsWorkQueueAssignService
    {
        #region Vars
        /// <summary>
        /// Shared by all instances; most methods write an entering and an exiting debug line, and a
        /// fatal line before rethrowing.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsWorkQueueAssignServiceImpl));

        /// <summary>
        /// Used by the paged and single-row reads, the counts, the dashboard and the lookups in
        /// deleteWorkQueueAssign; other methods ask odowDaoFactory for a DAO on each call instead.
        /// </summary>
        McsWorkQueueAssignDao mcsworkQueueAssignDao;

        /// <summary>
        /// create instance for McsWorkQueueAssignServiceImpl
        /// </summary>
        #endregion
        #region Constructor
        public McsWorkQueueAssignServiceImpl()
        {
            // Resolved once, so every method that uses the field shares this DAO for the life of
            // the instance.
            mcsworkQueueAssignDao = odowDaoFactory.getMcsWorkQueueAssignDao();

        }
        #endregion

        #region Methods
        /// <summary>
        /// Get maximum assignid
        /// </summary>
        /// <returns></returns>
        public int getMaxAssignId()
        {
            logger.debug("Entering in McsWorkQueueAssignServiceImpl.getMaxAssignId()");
            // Returned only when the DAO call succeeds; any failure throws, so a 0 here never
            // stands for an error.
            int ctn = 0;
            try
            {
                // Gets a DAO from the factory rather than the cached field.
                ctn = odowDaoFactory.getMcsWorkQueueAssignDao().getMaxAssignId();
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in McsWorkQueueAssignServiceImpl.getMaxAssignId()-" + ex.Message, ex);
                // Any failure, not only data-access ones, is wrapped in DaoException with the
                // original kept as the inner exception and its message appended.
                throw new DaoException("Exception in McsWorkQueueAssignServiceImpl.getMaxAssignId()-" + ex.Message, ex);
            }
            logger.debug("Exiting from McsWorkQueueAssignServiceImpl.getMaxAssignId()");
            return ctn;
        }

        /// <summary>
        /// Insert  a new record  in MCS_WORK_QUEUE_ASSIGN  table
        /// </summary>
        /// <param name="mcsWorkQueueAssignDto"></param>
        public void insertinMcsWorkQueueAssign(SessionContext context, McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.insertinMcsWorkQueueAssign()");
            // TransLog writes the audit entry once the row has been inserted.
            TransLog log = new TransLog();
            try
            {
                // The insert runs first, so the log entry at the next line is written only if the
                // insert did not throw.
                odowDaoFactory.getMcsWorkQueueAssignDao().insertWorkQueueAssign(mcsWorkQueueAssignDto);
                // No TransactionScope is opened here, so the insert and its log entry are atomic
                // only if the caller already holds an ambient transaction; the DTO's getString
                // output is what the log stores.
                log.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_WORK_QUEUE_ASSIGN, "I", "A", TransLog.BLANK, mcsWorkQueueAssignDto.getString());
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in McsWorkQueueAssignServiceImpl.insertinMcsWorkQueueAssign()-" + ex.Message, ex);
                throw new DaoException("Exception in McsWorkQueueAssignServiceImpl.insertinMcsWorkQueueAssign()-" + ex.Message, ex);
            }
            logger.debug("Ending McsWorkQueueAssignServiceImpl.insertinMcsWorkQueueAssign()");
        }

        /// <summary>
        /// Gets the McsWorkQueueAssignDtos from McsWorkQueue tabel usinf queuid pagesize, SortExpression, sortDirection
        /// </summary>
        /// <param name="pageIndex"></param>
        /// <param name="pagesize"></param>
        /// <param name="sortExpression"></param>
        /// <param name="direction"></param>
        /// <param name="totalCount"></param>
        /// <param name="queueId"></param>
        /// <returns></returns>
        public DataSet getWorkQueueAssignDtos(int pageIndex, int pagesize, string sortExpression, SortDirection direction, ref int totalCount, int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.getWorkQueueAssignDtos()");
            // This dictionary only feeds the fatal log text through GiveStringOfParas; it is not
            // sent to the DAO.
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("queueId", queueId);

            DataSet workQueueAssigns = null;
            try
            {
                // Paging and sort arguments pass through unchanged, and totalCount is passed by
                // ref so the DAO's total reaches the caller.
                workQueueAssigns = mcsworkQueueAssignDao.getWorkQueueAssignDtos(pageIndex, pagesize, sortExpression, direction, ref totalCount, queueId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueAssignServiceImpl.getWorkQueueAssignDtos() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                // Read failures surface as BusinessException, unlike the DaoException used by
                // getMaxAssignId and insertinMcsWorkQueueAssign.
                throw new BusinessException("Exception while fetching McsWorkQueueAssignServiceImpl.getWorkQueueAssignDtos() from database." + ex.Message, ex);
            }
            logger.debug("Exiting McsWorkQueueAssignServiceImpl.getWorkQueueAssignDtos()");
            return workQueueAssigns;
        }

        /// <summary>
        /// get McsWorkQueueAssigns
        /// </summary>
        /// <param name="queueId"></param>
        /// <returns></returns>
        public List<McsWorkQueueAssignDto> getWorkQueueAssignDtos(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getWorkQueueDto()");
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("queueId", queueId);
            // The empty list is only a starting value; the caller receives whatever list the DAO
            // returns.
            List<McsWorkQueueAssignDto> workQueueAssigns = new List<McsWorkQueueAssignDto>();

            try
            {
                // Calls getWorkAdditionalQueueAssignDtos, whereas the overload
                // getWorkQueueAssignDto(int) below calls the DAO's getWorkQueueAssignDto; the two
                // return lists from different DAO queries.
                workQueueAssigns = mcsworkQueueAssignDao.getWorkAdditionalQueueAssignDtos(queueId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDto() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDto() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getWorkQueueDto()");
            return workQueueAssigns;
        }

        /// <summary>
        /// get McsWorkQueueAssigns
        /// </summary>
        /// <param name="queueId"></param>
        /// <returns></returns>
        public List<McsWorkQueueAssignDto> getWorkQueueAssignDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getWorkQueueDto()");
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("queueId", queueId);
            // Left unassigned on purpose: the catch always throws, so the return is reached only
            // after the DAO call has set it.
            List<McsWorkQueueAssignDto> workQueueAssigns;

            try
            {
                workQueueAssigns = mcsworkQueueAssignDao.getWorkQueueAssignDto(queueId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDto() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getWorkQueueDto() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getWorkQueueDto()");
            return workQueueAssigns;
        }


        /// <summary>
        /// get McsWorkQueueAssigns
        /// </summary>
        /// <param name="queueId"></param>
        /// <returns></returns>
        public McsWorkQueueAssignDto getPrimaryWorkQueueAssignDto(int queueId)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getPrimaryWorkQueueAssignDto()");
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("queueId", queueId);
            // This instance is discarded once the DAO call returns; the object returned is the one
            // the DAO produced.
            McsWorkQueueAssignDto workQueueAssigns = new McsWorkQueueAssignDto(); ;

            try
            {
                workQueueAssigns = mcsworkQueueAssignDao.getPrimaryWorkQueueAssignDto(queueId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ODWorkQueueServiceImpl.getPrimaryWorkQueueAssignDto() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching ODWorkQueueServiceImpl.getPrimaryWorkQueueAssignDto() from database." + ex.Message, ex);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getPrimaryWorkQueueAssignDto()");
            return workQueueAssigns;
        }

        /// <summary>
        /// Update WorkQueueAssign 
        /// </summary>
        /// <param name="mcsWorkQueueAssignDto">ODWorkQueueDto with new values</param>
        public void updateWorkQueueAssign(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.updateWorkQueueAssign()");
            // The session comes from ODOWSettings rather than a parameter; only its transaction id
            // is used, to tag every log entry written below.
            SessionContext context = ODOWSettings.SessionContext;
            TransLog log = new TransLog();
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // TimeSpan(hours, minutes, seconds), so the setting is read as minutes: a value of 10
            // gives a ten-minute limit, after which the transaction aborts.
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            // Placeholder only; replaced by convertHistDto when the row has changed.
            McsWorkQueueAssignHistDto mcsWorkQueueHistAssignDto = new McsWorkQueueAssignHistDto();
            DateTime currDate = DateTime.Now;

            McsWorkQueueAssignDto oldMcsWorkQueueAssignDto = null;
            // Required joins a caller's ambient transaction if there is one, so the read, history
            // insert, log entries and update commit or roll back as one unit.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                try
                {
                    // Reads the stored row by queue and assign id before anything is written, so
                    // the history row and the before-image log hold the values being replaced.
                    oldMcsWorkQueueAssignDto = odowDaoFactory.getMcsWorkQueueAssignDao().getWorkQueueAssignDto(mcsWorkQueueAssignDto.QUEUE_ID, mcsWorkQueueAssignDto.ASSIGN_ID);

                    // equalsForHistory decides whether anything is written; when it reports the
                    // rows equal, no history, log or update happens, yet the scope still
                    // completes.
                    if (!(mcsWorkQueueAssignDto.equalsForHistory(oldMcsWorkQueueAssignDto)))
                    {
                        mcsWorkQueueHistAssignDto = convertHistDto(oldMcsWorkQueueAssignDto);
                        odowDaoFactory.getMcsWorkQueueAssignHistDao().insertinMcsWorkQueueAssignHist(mcsWorkQueueHistAssignDto);
                        log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_WORK_QUEUE_ASSIGN_HIST, "I", "A", TransLog.BLANK, mcsWorkQueueHistAssignDto.getString());
                        // The "B" entry carries the old row and the "A" entry after the update
                        // carries the new DTO, giving a before and after pair under one
                        // transaction id.
                        log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_WORK_QUEUE_ASSIGN, "U", "B", TransLog.BLANK, oldMcsWorkQueueAssignDto.getString());
                        odowDaoFactory.getMcsWorkQueueAssignDao().updateWorkQueueAssign(mcsWorkQueueAssignDto);
                        log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_WORK_QUEUE_ASSIGN, "U", "A", TransLog.BLANK, mcsWorkQueueAssignDto.getString());
                    }
                    // Reached only after every write succeeds; if any step throws, the scope is
                    // disposed without Complete and all writes in it roll back.
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    // The exception leaves the using block, which disposes the scope and rolls
                    // back before the caller sees it; nothing is logged here.
                    throw ex;
                }
            }
            logger.debug("Ending McsWorkQueueAssignServiceImpl.updateWorkQueueAssign()");
        }

        /// <summary>
        /// Get WorkQueueAssigns CountForInquiry
        /// </summary>
        /// 
        /// <param name="assignId"></param>
        /// <returns></returns>
        public int getWorkQueueDtosCountForInquiry(int assignId)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry()");
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            inputs.Add("assignId", assignId);
            // Stays 0 only if the DAO returns 0; a timeout sets it to -1.
            int count = 0;
            try
            {
                count = mcsworkQueueAssignDao.getWorkQueueDtosCountForInquiry(assignId);
            }
            catch (DaoException dex)
            {
                // A timeout is not rethrown: the method returns -1 so callers can tell a timed-out
                // query from a true count of zero.
                if (dex.isTimedOut())
                {
                    logger.fatal("Time out Exception at McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + dex.Message, dex);
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + dex.Message, dex);
                    // Thrown from inside a catch clause, so the following catch (Exception) does
                    // not intercept it.
                    throw new BusinessException("Exception at McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry() : " + dex.Message, dex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                // Concatenating GetBaseException() appends the innermost exception's ToString
                // text, including its type and stack trace, to the message.
                throw new BusinessException("Exception while fetching McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueAssignServiceImpl.getWorkQueueDtosCountForInquiry()");
            return count;
        }

        /// <summary>
        /// Delete a record from the table mcsWorkQueueService table for logically deletioon.
        /// </summary>
        /// <param name="deleteList">mcsWorkQueueAssignAssignDto</param>
        public void deleteWorkQueueAssign(List<McsWorkQueueAssignDto> deleteList)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.deleteWorkQueueAssign()");
            // Supplies the office id and user id stamped onto each deleted row and the transaction
            // id for the log entries.
            SessionContext context = ODOWSettings.SessionContext;
            TransLog log = new TransLog();
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            // One scope covers the whole list, so a failure on the third item also rolls back the
            // first two.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                try
                {
                    McsWorkQueueAssignHistDto mcsWorkQueueHistDto = null;
                    McsWorkQueueAssignDto oldMcsWorkQueueAssignDto = null;
                    // An empty list writes nothing and the scope completes with no changes.
                    foreach (McsWorkQueueAssignDto deleteAssignDto in deleteList)
                    {
                        // Each item is looked up again by queue and assign id, so the history and
                        // before-image come from the stored row, not from the caller's DTO.
                        oldMcsWorkQueueAssignDto = mcsworkQueueAssignDao.getWorkQueueAssignDto(deleteAssignDto.QUEUE_ID, deleteAssignDto.ASSIGN_ID);
                        // Items with no stored row are skipped without error or log entry.
                        if (oldMcsWorkQueueAssignDto != null)
                        {
                            mcsWorkQueueHistDto = convertHistDto(oldMcsWorkQueueAssignDto);
                            odowDaoFactory.getMcsWorkQueueAssignHistDao().insertinMcsWorkQueueAssignHist(mcsWorkQueueHistDto);
                            log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_WORK_QUEUE_ASSIGN_HIST, "I", "A", TransLog.BLANK, mcsWorkQueueHistDto.getString());
                            log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_WORK_QUEUE_ASSIGN, "U", "B", TransLog.BLANK, oldMcsWorkQueueAssignDto.getString());
                            // These assignments change the caller's DTOs, so after the method
                            // returns every item that was found carries status "DL" and the new
                            // stamps.
                            deleteAssignDto.OFFICE_ID = context.OfficeId;
                            deleteAssignDto.LAST_UPD_TS = DateTime.Now;
                            deleteAssignDto.LAST_UPD_USERID = context.UserId;
                            deleteAssignDto.STATUS = "DL";
                            // The row is not removed; the stamped DTO with status "DL" goes to
                            // deleteWorkQueueAssignLogically.
                            odowDaoFactory.getMcsWorkQueueAssignDao().deleteWorkQueueAssignLogically(deleteAssignDto);
                            log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_WORK_QUEUE_ASSIGN, "U", "A", TransLog.BLANK, deleteAssignDto.getString());
                        }
                    } //foreach
                    scope.Complete();
                }
                catch (Exception ex)
                {
                    // The inputs dictionary is built only on failure, where it renders the whole
                    // list into the log text.
                    Dictionary<string, Object> inputs = new Dictionary<string, Object>();
                    inputs.Add("deleteList", deleteList);
                    logger.fatal("Exception while fetching McsWorkQueueAssignServiceImpl.deleteWorkQueueAssign() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                    throw new BusinessException("Exception while fetching McsWorkQueueAssignServiceImpl.deleteWorkQueueAssign() from database." + ex.GetBaseException(), ex);
                }
            } //scope
            logger.debug("Ending McsWorkQueueAssignServiceImpl.deleteWorkQueueAssign()");
        }

        /// <summary>
        /// Builds the history row from a stored assignment: every field is copied across and a
        /// HistUid is added. It is called inside the transactions of updateWorkQueueAssign and
        /// deleteWorkQueueAssign.
        /// </summary>
        private McsWorkQueueAssignHistDto convertHistDto(McsWorkQueueAssignDto mcsWorkQueueAssignDto)
        {
            
            McsWorkQueueAssignHistDto historyDto = new McsWorkQueueAssignHistDto();
            // The value is used exactly as GetMaxHistUId returns it; each call queries again, so
            // in the delete loop every item makes its own call within the same transaction.
            int histUId = odowDaoFactory.getMcsWorkQueueAssignHistDao().GetMaxHistUId();

            historyDto.setQueueId(mcsWorkQueueAssignDto.getQueueId());
            historyDto.setAssignId(mcsWorkQueueAssignDto.getAssignId());
            historyDto.setHistUid(histUId);
            historyDto.setAssigntoUser(mcsWorkQueueAssignDto.getAssigntoUser());
            historyDto.setAssigntoGroup(mcsWorkQueueAssignDto.getAssigntoGroup());
            historyDto.setSrvcLocId(mcsWorkQueueAssignDto.getSrvcLocId());
            historyDto.setStatus(mcsWorkQueueAssignDto.getStatus());
            historyDto.setCommentNbr(mcsWorkQueueAssignDto.getCommentNbr());
            historyDto.setApprovalOrder(mcsWorkQueueAssignDto.getApprovalOrder());
            // Timestamps and user ids are copied from the stored row, so the history keeps the old
            // last-update time rather than the time of this change.
            historyDto.setLastUpdTs(mcsWorkQueueAssignDto.LAST_UPD_TS);
            historyDto.setLastUpdUserId(mcsWorkQueueAssignDto.getLastUpdUserId());
            historyDto.setCreateUserId(mcsWorkQueueAssignDto.getCreateUserId());
            historyDto.setCreateTS(mcsWorkQueueAssignDto.CREATE_TS);
            historyDto.setOfficeId(mcsWorkQueueAssignDto.getOfficeId());
            return historyDto;
        }

        /// <summary>
        /// get the count of records meeting the inquiry criteria
        /// </summary>
        /// <returns>count of records meeting the criteria</returns>
        public int getDashBoardCount()
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.getDashBoardCount()");
            // Left empty, so the Data[] section of the log lines shows no parameters.
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            int count = 0;
            try
            {
                count = mcsworkQueueAssignDao.getDashBoardCount();
            }
            catch (DaoException dex)
            {
                if (dex.isTimedOut())
                {
                    logger.fatal("Time out Exception at McsWorkQueueAssignServiceImpl.getDashBoardCount()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + dex.Message, dex);
                    // Same sentinel as getWorkQueueDtosCountForInquiry: -1 means the count query
                    // timed out.
                    count = -1;
                }
                else
                {
                    logger.fatal("Exception at McsWorkQueueAssignServiceImpl.getDashBoardCount() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + dex.Message, dex);
                    throw new BusinessException("Exception at McsWorkQueueAssignServiceImpl.getDashBoardCount() : " + dex.Message, dex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueAssignServiceImpl.getDashBoardCount() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching McsWorkQueueAssignServiceImpl.getDashBoardCount() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueAssignServiceImpl.getDashBoardCount()");
            return count;
        } //getDashBoardCount


        /// <summary>
        /// Gets the Dashboard AssignDtos from WorkQueueAssign table LIKE the inputs provided of PageIndex, PageSize, SortExpression, sortDirection, total count of results.
        /// </summary>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="pagesize">Number of records to be displayed</param>
        /// <param name="sortExpression">Sort Expression</param>
        /// <param name="direction">Sort Direction</param>
        /// <param name="totalCount">Out total number of records found meeting this criteria</param>
        /// <param name="isTimeOut">True/False</param>
        /// <returns>System.Data.DataSet containing the drive execution having certain critera.</returns>
        public DataSet getDashBoardAssignDtos(int pageindex, int pagesize, String sortexpression, SortDirection direction, ref int TotalRecordCount, out bool isTimeOut)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos()");
            Dictionary<string, Object> inputs = new Dictionary<string, Object>();
            // An out parameter must be assigned on every path; it is set false first so that only
            // the timeout branch turns it true.
            isTimeOut = false;
            DataSet dashBoardAssignDtos = null;
            try
            {
                dashBoardAssignDtos = mcsworkQueueAssignDao.getDashBoardAssignDtos(pageindex, pagesize, sortexpression, direction, ref TotalRecordCount);
            }
            catch (DaoException ex)
            {
                if (ex.isTimedOut())
                {
                    logger.fatal("Time out Exception at McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos() -Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                    // The method then returns a null DataSet, so callers must check isTimeOut
                    // before using the result.
                    isTimeOut = true;
                }
                else
                {
                    logger.fatal("Exception at McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                    throw new BusinessException("Exception at McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos() from database : " + ex.Message, ex);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos()-Data[" + StringUtil.GiveStringOfParas(inputs) + "]" + ex.Message, ex);
                throw new BusinessException("Exception while fetching McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos() from database." + ex.GetBaseException(), ex);
            }
            logger.debug("Exiting McsWorkQueueAssignServiceImpl.getDashBoardAssignDtos()");
            return dashBoardAssignDtos;
        } //getDashBoardAssignDtos


        /// <summary>
        /// Insert a  comment dto
        /// </summary>
        /// <param name="commentList"></param>
        public void insertCommentList(List<CommentDtoVO> commentList)
        {
            logger.debug("Entering in McsWorkQueueAssignServiceImpl.getMaxAssignId()");
            // The session is read from ODOWSettings and passed to the comment service with the
            // list.
            SessionContext sContext = ODOWSettings.SessionContext;
            try
            {
                // Passes the comment list with AppType.OO, the category "WRKFL" and
                // TransLog.BLANK; no transaction scope is opened here.
                GenServiceLayer.service.GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, sContext, commentList, "WRKFL", TransLog.BLANK);
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in McsWorkQueueAssignServiceImpl.getMaxAssignId()-" + ex.Message, ex);
                // Any failure from the comment service is rethrown as DaoException with the
                // original as the inner exception.
                throw new DaoException("Exception in McsWorkQueueAssignServiceImpl.getMaxAssignId()-" + ex.Message, ex);
            }
            logger.debug("Exiting from McsWorkQueueAssignServiceImpl.getMaxAssignId()");
        }


        /// <summary>
        /// Get comment number
        /// </summary>
        public int getcommentNbr()
        {
            logger.debug("Entering in McsWorkQueueAssignServiceImpl.getMaxAssignId()");
            int ctn = 0;
            try
            {
                ctn = 0;
            }
            catch (Exception ex)
            {
                logger.fatal("Excepton in McsWorkQueueAssignServiceImpl.getMaxAssignId()-" + ex.Message, ex);
                throw new DaoException("Exception in McsWorkQueueAssignServiceImpl.getMaxAssignId()-" + ex.Message, ex);
            }
            logger.debug("Exiting from McsWorkQueueAssignServiceImpl.getMaxAssignId()");
            return ctn;
        }

        /// <summary>
        /// Get Users In Queue
        /// </summary>
        /// <param name="queueId"></param>
        /// <returns></returns>
        public List<String> getUsersInQueue(int queueId)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.getUsersInQueue()");
            List<String> assignedUsers = new List<String>();

            try
            {

                // Uses a DAO from the factory; the returned list replaces the empty one created
                // above.
                assignedUsers = odowDaoFactory.getMcsWorkQueueAssignDao().getUsersInQueue(queueId);
            }
            catch (Exception ex)
            {
                // Failures propagate to the caller without a fatal log entry.
                throw ex;
            }
            logger.debug("Ending McsWorkQueueAssignServiceImpl.getUsersInQueue()");
            return assignedUsers;
        }

        /// <summary>
        /// Paged read of the assignment history rows for one queue, sorted as requested; totalCount
        /// is passed by ref so the DAO's total reaches the caller.
        /// </summary>
        public DataSet GetMscWorkQueueAssignHistoryDs(int pageindex, int pagesize, String sortexpression, SortDirection direction, ref int totalCount, int queueid)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.GetMscWorkQueueAssignHistoryDs()");
            DataSet WorkQueAssignHistoryDs = null;
            try
            {
                WorkQueAssignHistoryDs = odowDaoFactory.getMcsWorkQueueAssignHistDao().GetMscWorkQueueAssignHistoryDs(pageindex, pagesize, sortexpression, direction, ref totalCount, queueid);
            }
            catch (Exception ex)
            {
                // ex?.ToString() logs the full exception text, including the stack trace, in the
                // message itself.
                logger.fatal("Exception in McsWorkQueueAssignServiceImpl.GetMscWorkQueueAssignHistoryDs():" + ex?.ToString());
                // Wrapped in a plain Exception rather than DaoException or BusinessException, so
                // callers catching those types will not catch this.
                throw new Exception("Exception in McsWorkQueueAssignServiceImpl.GetMscWorkQueueAssignHistoryDs():" + ex.Message, ex);
            }
            logger.debug("Exiting McsWorkQueueAssignServiceImpl.GetMscWorkQueueAssignHistoryDs()");
            return WorkQueAssignHistoryDs;
        }


        /// <summary>
        /// Gets the DataSet an instance of WorkQueue Assign table that is identified by the queueid AND assignid
        /// </summary>
        /// <param name="queueId">Unique Id of the submitted application</param>
        /// <param name="assignid">Unique Id of the Assigned id</param>
        /// <returns></returns>
        public McsWorkQueueAssignDto getWorkQueueAssignDto(int queueId, int assignId)
        {
            logger.debug("Entering McsWorkQueueAssignServiceImpl.getWorkQueueAssignDto()");
            McsWorkQueueAssignDto assignDto = null;
            try
            {
                // The same DAO lookup that deleteWorkQueueAssign uses; it is made outside any
                // transaction scope opened here.
                assignDto = mcsworkQueueAssignDao.getWorkQueueAssignDto(queueId, assignId);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsWorkQueueAssignServiceImpl.getWorkQueueAssignDto():" + ex?.ToString());
                throw new Exception("Exception in McsWorkQueueAssignServiceImpl.getWorkQueueAssignDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsWorkQueueAssignServiceImpl.getWorkQueueAssignDto()");
            return assignDto;
        }
        #endregion
    }
}
