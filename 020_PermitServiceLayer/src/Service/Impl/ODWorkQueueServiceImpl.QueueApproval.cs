/*
 * Records changes to a permit's approval queue in one database transaction and then sends approval
 * notifications; two further methods look up held queue ids through workQueueDao.
 * InserQueueAppoval inserts assignment rows flagged "A", updates rows flagged "U" and deletes the
 * rows in deleteList. It then updates the primary assignment, the work queue and the comments,
 * writes a permit history row with transaction log entries, and copies the approval status onto
 * the stored permit. While doing so it gathers pairs of assignment row and user record into three
 * lists, which reach sendApprovalNotification only after the scope has completed. Each method logs
 * entry and exit and rethrows any failure as a new Exception that keeps the original as its inner
 * exception.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.vo;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Dto.Enterprise;
using PermitDataLayer.Dao;
using PermitGenUtil;
using GenUtil.Util.OO;
using GenServiceLayer.Util;
using GenServiceLayer.service;
using System.Transactions;
using PermitGenUtil.Util;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODWorkQueueServiceImpl : ODWorkQueueService
    {
        /// <summary>
        /// The permit that gets updated is found through the supplement for the session's account
        /// and queue, not through permitDto's keys. permitDto only supplies the status, date and
        /// last-update values that are copied onto it.
        /// </summary>
        public void InserQueueAppoval(ODWorkQueueDto workQueueDto,
            McsWorkQueueAssignDto primaryMcsWorkQueueAssignDto, ODPermitDto permitDto,
            List<CommentDtoVO> commentList, List<McsWorkQueueAssignDto> mcsWorkQueueAssignDtos,
            List<McsWorkQueueAssignDto> deleteList, String primaryEmailid)


        {
            logger.debug("Entering ODWorkQueueServiceImpl.InserQueueAppovel()");
            try
            {
                // TimeSpan(0, m, 0) reads as hours, minutes, seconds, so the setting is taken in
                // minutes: a TransactionTimeout of 5 gives a five-minute limit.
                TransactionOptions transactionOptions = new TransactionOptions();
                transactionOptions.IsolationLevel = IsolationLevel.ReadCommitted;
                transactionOptions.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
                TransLog transLog = new TransLog();
                // These are declared outside the using block because the notification call after
                // the scope still needs the supplement and the three lists.
                ODSupplementDto oDSupplementDto = new ODSupplementDto();
                List<Tuple<McsWorkQueueAssignDto, MvUserDto>> assignedList = new List<Tuple<McsWorkQueueAssignDto, MvUserDto>>();
                List<Tuple<McsWorkQueueAssignDto, MvUserDto>> statusChangedList = new List<Tuple<McsWorkQueueAssignDto, MvUserDto>>();
                List<Tuple<McsWorkQueueAssignDto, MvUserDto>> primaryAssignedList = new List<Tuple<McsWorkQueueAssignDto, MvUserDto>>();
                // Required joins an ambient transaction if one exists and otherwise starts a new
                // one. If Complete is not reached, disposing the scope rolls back every write made
                // below.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, transactionOptions))
                {
                    SessionContext sessionContext = ODOWSettings.SessionContext;
                    // Convert.ToInt32 turns the session account number into the int key, and the
                    // supplement's account, code, year, sequence and month later select the
                    // permit.
                    oDSupplementDto = odowDaoFactory.getODSupplementDao().getSupplemetDetailsByQueueId(Convert.ToInt32(sessionContext.getAccountNumber()), sessionContext.QueueId);
                    new PermitWorkFlowEditMatrix();
                    // Every row is stamped with APPROVAL_ORDER 1 and the last-update fields, but
                    // rows flagged neither "A" nor "U" are only stamped in memory and never
                    // written.
                    foreach (McsWorkQueueAssignDto mcsWorkQueueAssignDto in mcsWorkQueueAssignDtos)
                    {
                        mcsWorkQueueAssignDto.APPROVAL_ORDER = 1;
                        mcsWorkQueueAssignDto.LAST_UPD_TS = DateTime.Now;
                        mcsWorkQueueAssignDto.LAST_UPD_USERID = sessionContext.UserId.ToUpper().Trim();
                        mcsWorkQueueAssignDto.OFFICE_ID = sessionContext.OfficeId;
                        // "A" is tested first, so a row flagged both "A" and "U" is inserted and
                        // never reaches the update path.
                        if (mcsWorkQueueAssignDto.ChkAdd == "A")
                        {
                            // The id comes from getMaxAssignId and is applied as returned. The
                            // query runs again before each insert, so it sees the rows already
                            // inserted in this transaction.
                            int maxAssignId = odowServiceLocator.getMcsWorkQueueAssignService().getMaxAssignId();
                            mcsWorkQueueAssignDto.setAssignId(maxAssignId);
                            mcsWorkQueueAssignDto.CREATE_TS = DateTime.Now;
                            mcsWorkQueueAssignDto.CREATE_USERID = sessionContext.UserId.ToUpper().Trim();
                            mcsWorkQueueAssignDto.OFFICE_ID = sessionContext.OfficeId;
                            odowServiceLocator.getMcsWorkQueueAssignService().insertinMcsWorkQueueAssign(sessionContext, mcsWorkQueueAssignDto);
                            // A blank user still adds the row, paired with a null user record, so
                            // the notification step receives group-only assignments too.
                            if (!StringUtil.isBlank(mcsWorkQueueAssignDto.ASSIGN_TO_USER))
                            {
                                MvUserDto item = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(mcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());
                                assignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, item));
                            }
                            else
                            {
                                assignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, null));
                            }
                        }
                        else
                        {
                            if (!"U".Equals(mcsWorkQueueAssignDto.ChkUpdate))
                            {
                                continue;
                            }
                            // The stored row is read before the update below, so the comparisons
                            // that follow test the old values against the new ones. Its creation
                            // stamps are copied over so the update keeps them.
                            McsWorkQueueAssignDto workQueueAssignDto = odowDaoFactory.getMcsWorkQueueAssignDao().getWorkQueueAssignDto(mcsWorkQueueAssignDto.QUEUE_ID, mcsWorkQueueAssignDto.ASSIGN_ID);
                            mcsWorkQueueAssignDto.CREATE_TS = workQueueAssignDto.CREATE_TS;
                            mcsWorkQueueAssignDto.CREATE_USERID = workQueueAssignDto.CREATE_USERID;
                            mcsWorkQueueAssignDto.OFFICE_ID = sessionContext.OfficeId;
                            mcsWorkQueueAssignDto.LAST_UPD_TS = DateTime.Now;
                            mcsWorkQueueAssignDto.LAST_UPD_USERID = sessionContext.UserId;
                            odowServiceLocator.getMcsWorkQueueAssignService().updateWorkQueueAssign(mcsWorkQueueAssignDto);
                            // A group change with the same status notifies the new assignee. A
                            // user change within the same group, checked next, does the same, so
                            // at most one of these two adds the row to assignedList.
                            if (workQueueAssignDto.ASSIGN_TO_GROUP.ToUpper().Trim() != mcsWorkQueueAssignDto.ASSIGN_TO_GROUP.ToUpper().Trim() && workQueueAssignDto.STATUS.Trim() == mcsWorkQueueAssignDto.STATUS.Trim())
                            {
                                if (!StringUtil.isBlank(mcsWorkQueueAssignDto.ASSIGN_TO_USER))
                                {
                                    MvUserDto item2 = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(mcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());
                                    assignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, item2));
                                }
                                else
                                {
                                    assignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, null));
                                }
                            }
                            // Example: the stored row has group "G1", status "P" and user "U1",
                            // and the new row has "g1 ", "P" and "U2". The groups match after
                            // upper-casing and trimming and the statuses match, but the users
                            // differ, so the row goes to assignedList. The user test trims but is
                            // case-sensitive.
                            if (workQueueAssignDto.ASSIGN_TO_GROUP.ToUpper().Trim() == mcsWorkQueueAssignDto.ASSIGN_TO_GROUP.ToUpper().Trim() && workQueueAssignDto.STATUS.Trim() == mcsWorkQueueAssignDto.STATUS.Trim() && workQueueAssignDto.ASSIGN_TO_USER.Trim() != mcsWorkQueueAssignDto.ASSIGN_TO_USER.Trim())
                            {
                                if (!StringUtil.isBlank(mcsWorkQueueAssignDto.ASSIGN_TO_USER))
                                {
                                    MvUserDto item3 = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(mcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());
                                    assignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, item3));
                                }
                                else
                                {
                                    assignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, null));
                                }
                            }
                            // A status change goes to statusChangedList whatever happened to group or user. A
                            // row whose group or user also changed can therefore appear in both
                            // assignedList and statusChangedList.
                            if (workQueueAssignDto.STATUS.Trim() != mcsWorkQueueAssignDto.STATUS.Trim())
                            {
                                if (!StringUtil.isBlank(mcsWorkQueueAssignDto.ASSIGN_TO_USER))
                                {
                                    MvUserDto item4 = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(mcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());
                                    statusChangedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, item4));
                                }
                                else
                                {
                                    statusChangedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(mcsWorkQueueAssignDto, null));
                                }
                            }
                        }
                    }
                    // Deletion runs after all inserts and updates and inside the same transaction,
                    // so it is rolled back with them on failure.
                    if (deleteList.Count > 0)
                    {
                        odowServiceLocator.getMcsWorkQueueAssignService().deleteWorkQueueAssign(deleteList);
                    }
                    // The stored primary row is read before the update further down. The test
                    // below compares raw strings with no trimming or case folding, so "G1" against
                    // "G1 " counts as a change.
                    McsWorkQueueAssignDto workQueueAssignDto2 = odowDaoFactory.getMcsWorkQueueAssignDao().getWorkQueueAssignDto(primaryMcsWorkQueueAssignDto.QUEUE_ID, primaryMcsWorkQueueAssignDto.ASSIGN_ID);
                    if (workQueueAssignDto2.ASSIGN_TO_GROUP != primaryMcsWorkQueueAssignDto.ASSIGN_TO_GROUP || workQueueAssignDto2.ASSIGN_TO_USER != primaryMcsWorkQueueAssignDto.ASSIGN_TO_USER)
                    {
                        if (!StringUtil.isBlank(primaryMcsWorkQueueAssignDto.ASSIGN_TO_USER))
                        {
                            MvUserDto item5 = GenServiceFactory.getMvUserService().getMvUserDto(Convert.ToString(primaryMcsWorkQueueAssignDto.ASSIGN_TO_USER).Trim());
                            primaryAssignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(primaryMcsWorkQueueAssignDto, item5));
                        }
                        else
                        {
                            primaryAssignedList.Add(new Tuple<McsWorkQueueAssignDto, MvUserDto>(primaryMcsWorkQueueAssignDto, null));
                        }
                    }
                    // The primary assignment is written whether or not its group or user changed.
                    // Only the notification list depends on the comparison.
                    mcsWorkQueueAssignService.updateWorkQueueAssign(primaryMcsWorkQueueAssignDto);
                    // The queue is re-read. A stored status of "IA", in any case or padding such
                    // as " ia ", overrides whatever status the caller set. If no stored queue is
                    // found, the queue update is skipped.
                    ODWorkQueueDto odworkQueueDto = getWorkQueueDto(workQueueDto.QueueId);
                    if (odworkQueueDto != null)
                    {
                        if (odworkQueueDto.Status.Trim().ToUpper() == "IA")
                        {
                            workQueueDto.Status = "IA";
                        }
                        updateWorkQueue(sessionContext, workQueueDto);
                    }
                    // The comments are saved inside the transaction under the type "WRKFLAPROVAL",
                    // so they roll back with the assignment changes.
                    GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, sessionContext, commentList, "WRKFLAPROVAL", TransLog.BLANK);
                    ODPermitDto permitDto2 = odowServiceLocator.getPermitService().getPermitDto(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.PermitMm);
                    // The history row is built from the permit as stored, before any field is
                    // copied from the caller, so it preserves the pre-change state.
                    ODPermitHistDto dto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitDto2);
                    odowDaoFactory.getPermitDao().insertPermitODOWHist(dto);
                    transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW_HIST, "I", "A", TransLog.BLANK, dto.getString());
                    // This entry logs permitDto2 before the copy below and the entry after
                    // UpdateForWorkflow logs it afterwards, giving both images of the permit row.
                    transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, permitDto2.getString());
                    // Only these five fields come from the caller's permitDto, and every other
                    // column keeps its stored value.
                    permitDto2.PermitAppStatus = permitDto.PermitAppStatus;
                    permitDto2.AppStatusDate = permitDto.AppStatusDate;
                    permitDto2.LastUpdTs = permitDto.LastUpdTs;
                    permitDto2.LastUpdUserId = permitDto.LastUpdUserId;
                    permitDto2.OfficeId = permitDto.OfficeId;
                    odowDaoFactory.getPermitDao().UpdateForWorkflow(permitDto2.AccountNbr, permitDto2.PermitCD, permitDto2.PermitCCYY, permitDto2.SeqNbr, permitDto2, permitDto2.PermitMm);
                    transLog.insertTransLog(sessionContext, sessionContext.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, permitDto2.getString());
                    // Complete only marks the transaction for commit. The commit itself happens
                    // when the using block disposes the scope, and only if no enclosing scope
                    // vetoes it.
                    transactionScope.Complete();
                }
                // Reached only when the scope completed without throwing. statusChangedList holds status
                // changes, assignedList holds new or reassigned approvers, and primaryAssignedList holds a changed
                // primary assignment.
                sendApprovalNotification(oDSupplementDto, workQueueDto, commentList, primaryMcsWorkQueueAssignDto, statusChangedList, assignedList, primaryAssignedList, primaryEmailid);
            }
            catch (Exception ex)
            {
                // The catch covers the notification call too. A failure while notifying is still
                // rethrown, even though the database changes were already committed.
                logger.fatal("Exception in ODWorkQueueServiceImpl.InserQueueAppovel():" + ex);
                throw new Exception("Exception in ODWorkQueueServiceImpl.InserQueueAppovel():" + ex.Message, ex);
            }
            // This exit line is logged only on success, because the catch block always rethrows.
            logger.debug("Exiting ODWorkQueueServiceImpl.InserQueueAppovel()");
        }

        /// <summary>
        /// Returns the DAO's list for the given date unchanged and adds only logging and exception
        /// wrapping.
        /// </summary>
        public List<int> getHoldedQueueIdForApproval(DateTime date)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getHoldedQueueIdForApproval()");
            List<int> result = null;
            try
            {
                result = workQueueDao.getHoldedQueueIdForApproval(date);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODWorkQueueServiceImpl.getHoldedQueueIdForApproval():" + ex);
                throw new Exception("Exception in ODWorkQueueServiceImpl.getHoldedQueueIdForApproval():" + ex.Message, ex);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getHoldedQueueIdForApproval()");
            return result;
        }

        /// <summary>
        /// ExcludeQueueids is passed straight to the DAO, which does the filtering, and the DAO's
        /// list is returned as it comes.
        /// </summary>
        public List<int> getHoldedQueueIdForSubmit(DateTime date, List<int> ExcludeQueueids)
        {
            logger.debug("Entering ODWorkQueueServiceImpl.getHoldedQueueIdForSubmit()");
            List<int> result = null;
            try
            {
                result = workQueueDao.getHoldedQueueIdForSubmit(date, ExcludeQueueids);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in ODWorkQueueServiceImpl.getHoldedQueueIdForSubmit():" + ex);
                throw new Exception("Exception in ODWorkQueueServiceImpl.getHoldedQueueIdForSubmit():" + ex.Message, ex);
            }
            logger.debug("Exiting ODWorkQueueServiceImpl.getHoldedQueueIdForSubmit()");
            return result;
        }
    }
}
