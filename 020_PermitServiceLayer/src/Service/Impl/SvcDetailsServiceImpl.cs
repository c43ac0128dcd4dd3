/*
 * Saves the service-details step of a permit supplement inside one ReadCommitted transaction. It
 * stamps the special field values with the permit keys from the session, writes the comments and
 * field values, and updates the supplement with before and after log entries. When the supplement
 * carries a work queue id, it also moves that queue and the parent permit to new statuses. A
 * separate method checks tow-truck weight entries against a configured limit.
 */
using GenServiceLayer.Util;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.Dto.vo;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;

namespace PermitServiceLayer.Service.Impl
{
    public class SvcDetailsServiceImpl : SvcDetailsService
    {
        #region Vars
        /// <summary>
        /// Shared by all instances; used only for the entering and ending debug lines of
        /// insertSvcDetails.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(SvcDetailsServiceImpl));
        #endregion

        /// <summary>
        /// There is no try/catch: any exception leaves the scope without Complete, so every write
        /// below rolls back and the exception reaches the caller.
        /// </summary>
        public void insertSvcDetails(SessionContext context, List<McsPermitSpecialFieldValueDto> McsPermitSpecialFieldValueDtos, List<CommentDtoVO> commentList, string programGrpInd, string remoteAddress, ODSupplementDto odSupplementDto)
        {
            logger.debug("Entering in SvcDetailsServiceImpl.insertSvcDetails()");
            TransactionOptions options = new TransactionOptions();
            options.IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted;
            // The setting is read as minutes, because TimeSpan takes hours, minutes and seconds in
            // that order.
            options.Timeout = new TimeSpan(0, ODOWSettings.TransactionTimeout, 0);
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, options))
            {
                ODSupplementDto oldOdSupplementDto;
                TransLog log;

                // The loop only stamps the DTOs with permit keys, user and time; nothing is saved
                // until the special field value service is called below.
                foreach (McsPermitSpecialFieldValueDto dto in McsPermitSpecialFieldValueDtos)
                {
                    dto.AccountNbr = context.PermitAccountNo;
                    dto.PermitCcyy = context.PermitCcYy;
                    dto.SupSeqNbr = context.PermitSupSeqNo;
                    dto.SupNbr = context.getSupplementNbr();
                    dto.LastUpdTs = DateTime.Now;
                    // The user id is upper-cased and trimmed, so UserId must not be null.
                    dto.LastUpdUserid = context.UserId.ToUpper().Trim();
                    dto.OfficeId = context.OfficeId;
                    dto.PermitMm = context.PermitMm;
                }

                GenServiceLayer.service.GenServiceFactory.getCommentService().insertupdateCommentDto(AppType.OO, context, commentList, "SVC", programGrpInd);
                // Receives the list already stamped by the loop above, together with
                // programGrpInd.
                odowServiceLocator.getPermitSpecialFieldValueService().InsertUpdateMcsPermitSpecialFieldValueDto(context, McsPermitSpecialFieldValueDtos, programGrpInd);

                odSupplementDto.LastUpdTs = DateTime.Now;
                odSupplementDto.LastUpdUserId = context.UserId;
                odSupplementDto.OfficeId = context.OfficeId;

                // Read before updatePermitSup runs, so the "B" log entry records the supplement as
                // it stood before this save.
                oldOdSupplementDto = odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                log = new TransLog();
                log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "B", programGrpInd, oldOdSupplementDto.getString());

                log.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_PERMIT_ODOW_SUP, "U", "A", programGrpInd, odSupplementDto.getString());
                // The update runs after both log entries are written, inside the same transaction.
                odowServiceLocator.getODSupplementService().updatePermitSup(odSupplementDto);

                // When this is the last supplement insert (ie, supplement is complete from agency user), advance the workflow
                if (odSupplementDto.QueueId > 0)
                {
                    // Get the parent permit (to advance the work flow)
                    ODPermitDto currentPermitSequence = odowServiceLocator.getPermitService().getPermitDto(context.getCan(),
                                    context.getPermitCd(),
                                    context.getPermitCcYy(),
                                    context.PermitSupSeqNo,
                                    context.PermitMm);

                    // Update the work flow engine
                    ODWorkQueueService workFlowSvc = odowServiceLocator.getODWorkQueueService();
                    // This queue and the parent permit read above are changed only when the
                    // supplement's QueueId is above zero.
                    ODWorkQueueDto workFlow = workFlowSvc.getWorkQueueDto(odSupplementDto.QueueId);

                    workFlow.Status = "IA";
                    workFlow.LastUpdTs = DateTime.Now;
                    workFlow.LastUpdUserId = context.getUserId().ToUpper();
                    workFlowSvc.updateWorkQueue(context, workFlow);

                    // Update the parent permit
                    log.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "B", TransLog.BLANK, currentPermitSequence.getString());
                    // Changed only after the "B" entry has captured the permit's previous state.
                    currentPermitSequence.PermitAppStatus = "NS";
                    currentPermitSequence.AppStatusDate = DateTime.Now;
                    currentPermitSequence.setLastUpdTs(DateTime.Now);
                    currentPermitSequence.setLastUpdUserId(context.getUserId().ToUpper());
                    odowDaoFactory.getPermitDao().UpdateForWorkflow(currentPermitSequence.AccountNbr, currentPermitSequence.PermitCD, currentPermitSequence.PermitCCYY, currentPermitSequence.SeqNbr, currentPermitSequence, currentPermitSequence.PermitMm);
                    log.insertTransLog(context, context.TransectionId, DBTablesNames.MCS_PERMIT_ODOW, "U", "A", TransLog.BLANK, currentPermitSequence.getString());
                }

                ActivityLog activityLog = new ActivityLog();

                // The activity entry is written inside the scope, so it rolls back with the other
                // writes if a later step fails.
                activityLog.addActivityToLog(Convert.ToChar(AppType.OO), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), remoteAddress, "SVC DETAILS", context.getPermitAccountNo(), (int)context.SupplementNbr, context.PermitCd, context.PermitCcYy, context.PermitSeqNbr, context.PermitSupSeqNo, context.ApplNbr, context.PermitNo, context.PermitCategory, "", context.PermitMm);
                scope.Complete();
            }
            logger.debug("Ending in SvcDetailsServiceImpl.insertSvcDetails()");
        }//Insert

        #region Validation
        /// <summary>
        /// validate Weight Values for Heavy Haul Tow Truck Permit
        /// Total Weight (#11) and Reduced Weight (#12) may not exceed the configured weight, and no Exceptional Weight (#13)
        /// is allowed.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="totalWeight"></param>
        /// <param name="reducedWeight"></param>
        /// <param name="exceptionalWeight"></param>
        /// <returns></returns>
        public AppErrors validateWeightVCE(SessionContext context, int totalWeight, int reducedWeight, int exceptionalWeight)
        {
            AppErrors appErrors = new AppErrors();
            // The configured limit is converted to a double first, so a non-numeric setting throws
            // here rather than adding an error.
            Double VCE = Convert.ToDouble(ODOWSettings.SVCWeightVCE);
            // Only heavy haul tow truck permits are checked, ignoring case; any other permit code
            // returns an empty AppErrors.
            if (StringUtil.equalsIgnoreCase(context.PermitCd, ODOWConstants.SVCPermitTypes.HEAVY_HAUL_TOW_TRUCK))
            {
                // The limit is rounded with Convert.ToInt32 before comparing: with a limit of
                // 80000, a total of 80001 fails, and so does any exceptional weight of 1 or more.
                if ((!VCE.Equals(string.Empty) && totalWeight > Convert.ToInt32(VCE)) ||
                                (!VCE.Equals(string.Empty) && reducedWeight > Convert.ToInt32(VCE)) ||
                                (exceptionalWeight > 0))
                {
                    // Adds one GEN4509 error with the limit as its parameter, however many of the
                    // three conditions fail.
                    appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4509", new string[] { VCE.ToString() }));
                } //if
            } //if
            // An empty AppErrors means the weights passed.
            return appErrors;
        } //ValidateWeight VCE
        #endregion
    }
}
