/*
 * Runs the permit batch jobs and records each run. Every job method hands runJob a delegate.
 * runJob opens the run through batchProcessStartTask, passes the run's dto and a fresh
 * BatchResponse to the delegate, turns any exception into an error result, and then closes the run
 * through batchProcessEndTask. The delegates count TotalRecords and SuccessRecords on the
 * response, add details through insertBatchProcessDetail, mail through sendNotice and file reports
 * through PermitReport. runNoticeJob is the shared delegate of the two notice jobs, and the
 * inquiry methods pass straight to the run DAO, wrapping failures in BusinessException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using GenDataLayer.Dao;
using GenUtil;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.vo;
using GenUtil.Dto.Routing.VO;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    /// <summary>
    /// The permit batch jobs. Each job is one batch run in MCS_BATCH_PROCESS: batchProcessStartTask
    /// writes the run with status P and a Start detail, every record handled adds a detail, and
    /// batchProcessEndTask writes End and sets the run to C (completed) or E (error). A job returns
    /// a BatchResponse with the records found and handled; a failure is logged, added to appErrors
    /// and ends the run with E.
    /// </summary>
    public class BatchProcessServiceImpl : BatchProcessService
    {
        /// <summary>
        /// One logger shared by all instances; apart from it the class keeps no state between
        /// calls.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(BatchProcessServiceImpl));

        private const string STATUS_PROCESSING = "P";
        private const string STATUS_COMPLETED = "C";
        private const string STATUS_ERROR = "E";
        /// <summary>
        /// User id written on the run and its details when the session context gives none.
        /// </summary>
        private const string BATCH_USER_ID = "BATCHPROCESS";

        #region Batch run log

        /// <summary>
        /// Takes a new batch id from the DAO, fills the run from the context and inserts it with
        /// status P. The returned dto is what the caller passes on to every later detail and to
        /// batchProcessEndTask (by its batch id).
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(SessionContext context, String batchProcessCode)
        {
            logger.debug("Entering BatchProcessServiceImpl.batchProcessStartTask()");
            OnlineBatchProcessDto batchProcessDto = new OnlineBatchProcessDto();
            try
            {
                OnlineBatchProcessDao batchProcessDao = GenDaoFactory.getOnlineBatchProcesDao();
                string userId = context.getUserId() ?? BATCH_USER_ID;
                string ipAddress = context.getipAddress() ?? "";
                batchProcessDto.setBatchId(batchProcessDao.getBatchIdNo());
                batchProcessDto.setBatchCode(batchProcessCode);
                batchProcessDto.setCreateUserId(userId);
                batchProcessDto.EmailAddr = "";
                // MinValue stands until batchProcessEndTask writes the real end time.
                batchProcessDto.setEndTs(DateTime.MinValue);
                batchProcessDto.setIPAddress(ipAddress);
                batchProcessDto.setLastUpdTs(DateTime.Now);
                batchProcessDto.setLastUpdUserId(userId);
                batchProcessDto.setOfficeId(context.getOfficeId());
                batchProcessDto.setStartTs(DateTime.Now);
                batchProcessDto.setStatus(STATUS_PROCESSING);
                // The workstation falls back to the IP address, which is itself "" when the
                // context has none.
                batchProcessDto.setWorkStationId(context.getWorkstationId() ?? ipAddress);
                batchProcessDao.insertBatchProcess(batchProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.batchProcessStartTask():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.batchProcessStartTask():" + e.Message, e);
            }
            // Written outside the try, so a failure here raises insertBatchProcessDetail's own
            // BusinessException after the run row already exists with status P.
            insertBatchProcessDetail(batchProcessDto, "Start");
            logger.debug("Exiting BatchProcessServiceImpl.batchProcessStartTask()");
            return batchProcessDto;
        }

        /// <summary>
        /// Works on the stored run, read back by id and code, not on the caller's dto. If no run
        /// matches, the [0] index throws, and the exception is wrapped in a BusinessException like
        /// any other failure.
        /// </summary>
        public void batchProcessEndTask(SessionContext context, Boolean successFlag, String batchProcessCode, int batchId)
        {
            logger.debug("Entering BatchProcessServiceImpl.batchProcessEndTask()");
            try
            {
                OnlineBatchProcessDao batchProcessDao = GenDaoFactory.getOnlineBatchProcesDao();
                OnlineBatchProcessDto criteria = new OnlineBatchProcessDto();
                criteria.setBatchId(batchId);
                criteria.setBatchCode(batchProcessCode);
                OnlineBatchProcessDto batchProcessDto = batchProcessDao.getBatchProcessDtos(criteria)[0];
                // The End detail is written before the update below, so it carries the user,
                // office and workstation already stored on the run.
                insertBatchProcessDetail(batchProcessDto, "End");
                batchProcessDto.setStatus(successFlag ? STATUS_COMPLETED : STATUS_ERROR);
                batchProcessDto.setEndTs(DateTime.Now);
                batchProcessDto.setLastUpdTs(DateTime.Now);
                // Without a user in the context the end is recorded as BATCHPROCESS, even when the
                // run was started by a named user.
                batchProcessDto.setLastUpdUserId(context.getUserId() ?? BATCH_USER_ID);
                batchProcessDao.updateBatchProcess(batchProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.batchProcessEndTask():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.batchProcessEndTask():" + e.Message, e);
            }
            logger.debug("Exiting BatchProcessServiceImpl.batchProcessEndTask()");
        }

        /// <summary>
        /// Each detail gets its own id from the DAO and copies the batch id, last update user,
        /// office and workstation from the run dto. The activity text is stored as given; only
        /// runJob cuts its error text to 200 characters.
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, String activity)
        {
            logger.debug("Entering BatchProcessServiceImpl.insertBatchProcessDetail()");
            try
            {
                OnlineBatchProcessDao batchProcessDao = GenDaoFactory.getOnlineBatchProcesDao();
                OnlineBatchProcessDetailDto batchProcessDetailDto = new OnlineBatchProcessDetailDto();
                batchProcessDetailDto.setUID1(batchProcessDao.getBatchUIdNo());
                batchProcessDetailDto.setBatchId(batchProcessDto.getBatchId());
                batchProcessDetailDto.setActivity(activity);
                batchProcessDetailDto.setActivityTs(DateTime.Now);
                batchProcessDetailDto.setLastUpdUserId(batchProcessDto.getLastUpdUserId());
                batchProcessDetailDto.setOfficeId(batchProcessDto.getOfficeId());
                batchProcessDetailDto.setWorkStationId(batchProcessDto.getWorkStationId());
                batchProcessDao.insertBatchProcessDetail(batchProcessDetailDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.insertBatchProcessDetail():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.insertBatchProcessDetail():" + e.Message, e);
            }
            logger.debug("Exiting BatchProcessServiceImpl.insertBatchProcessDetail()");
        }

        #endregion

        #region Inquiry

        public DataSet getBatchProcessDtosForInquiry(OnlineBatchProcessDto batchProcessDto, String appType,
                int currentIndex, String SortExpression, SortDirection SortDirection, int count, ref int totalcount)
        {
            logger.debug("Entering BatchProcessServiceImpl.getBatchProcessDtosForInquiry()");
            DataSet ds = null;
            try
            {
                // Paging, sort and the total count are left to the DAO, which sets totalcount
                // through the ref parameter.
                ds = GenDaoFactory.getOnlineBatchProcesDao().getBatchProcessDtosForInquiry(batchProcessDto, appType, currentIndex, SortExpression, SortDirection, count, ref totalcount);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.getBatchProcessDtosForInquiry():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.getBatchProcessDtosForInquiry():" + e.Message, e);
            }
            logger.debug("Exiting BatchProcessServiceImpl.getBatchProcessDtosForInquiry()");
            return ds;
        }

        /// <summary>
        /// Passes the criteria dto to the DAO unchanged; failures come back as BusinessException.
        /// </summary>
        public List<OnlineBatchProcessDto> getBatchProcessDtos(OnlineBatchProcessDto batchProcessDto)
        {
            try
            {
                return GenDaoFactory.getOnlineBatchProcesDao().getBatchProcessDtos(batchProcessDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.getBatchProcessDtos():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.getBatchProcessDtos():" + e.Message, e);
            }
        }

        /// <summary>
        /// Details of one run, by its batch id, as the DAO returns them.
        /// </summary>
        public List<OnlineBatchProcessDetailDto> getBatchProcessDetailDtos(int batchId)
        {
            try
            {
                return GenDaoFactory.getOnlineBatchProcesDao().getBatchProcessDetailDtos(batchId);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.getBatchProcessDetailDtos():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.getBatchProcessDetailDtos():" + e.Message, e);
            }
        }

        /// <summary>
        /// The message to show when a run of the batch code is still in the given status (the
        /// screen asks before starting another run), or an empty string when none is.
        /// </summary>
        public String getAllProcessingBatchProcessDtos(String batchCd, String processStat)
        {
            logger.debug("Entering BatchProcessServiceImpl.getAllProcessingBatchProcessDtos()");
            string errMsg = string.Empty;
            try
            {
                List<OnlineBatchProcessDto> batchProcessDtos = GenDaoFactory.getOnlineBatchProcesDao().getAllProcessingBatchProcessDtos(batchCd, processStat);
                // One or more runs of the code in the status is enough for the message; the runs
                // themselves are not returned.
                if (batchProcessDtos.Count > 0)
                {
                    errMsg = IrpSettings.ErrorMessages(IRPConstants.ErrorMessages.IRPBATCH26);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl.getAllProcessingBatchProcessDtos():" + e.Message, e);
                throw new BusinessException("Exception in BatchProcessServiceImpl.getAllProcessingBatchProcessDtos():" + e.Message, e);
            }
            logger.debug("Exiting BatchProcessServiceImpl.getAllProcessingBatchProcessDtos()");
            return errMsg;
        }

        #endregion

        #region Jobs

        /// <summary>
        /// Issued permits whose expiry date is before processDate become expired (E). Each one is
        /// named in the run's details and listed in the run's report (the batch console's reports)
        /// before the update.
        /// </summary>
        public BatchResponse UpdatePermitExpiredStatus(SessionContext context, AppErrors appErrors, String operationCode, DateTime processDate)
        {
            // operationCode is not read. The order is: read the expired permits, write one detail
            // per row, generate the report, then update.
            return runJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.EXPIRY_PERMIT, "UpdatePermitExpiredStatus", (batchDto, response) =>
            {
                ODPermitDao permitDao = odowDaoFactory.getPermitDao();
                DataSet ds = permitDao.getExpiredPermitDataSet(context, processDate);
                foreach (DataRow row in rows(ds))
                {
                    response.TotalRecords++;
                    insertBatchProcessDetail(batchDto, "Expired permit " + row["PERMIT_NBR"] + " of account " + row["ACCOUNT_NBR"]);
                }
                // The report comes before the update. If it throws, no permit is expired and the
                // run ends with E.
                new PermitServiceLayer.Util.PermitReport().generateExpiredPermitReport(context, processDate, ds);
                // The update is driven by processDate, not by the rows read. SuccessRecords is the
                // count it returns, so it can differ from TotalRecords; for example, 5 rows read
                // and 4 updated give 5 and 4.
                response.SuccessRecords = permitDao.updatePermitExpiredStatus(processDate, context);
            });
        }

        /// <summary>
        /// Applications found stale-dated on processDate get the application status ST, dated
        /// processDate, on their permit row (the status's table; the supplement has no such column).
        /// The run's report (the batch console's reports) lists them.
        /// </summary>
        public BatchResponse UpdateStaleDatedPermitApplicationStatus(SessionContext context, AppErrors appErrors, String operationCode, DateTime processDate)
        {
            return runJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.STALE_DATED_PERMIT_APPLICATIONS, "UpdateStaleDatedPermitApplicationStatus", (batchDto, response) =>
            {
                ODPermitDao permitDao = odowDaoFactory.getPermitDao();
                DataSet ds = permitDao.getStaleDatedPermitDataSet(context, processDate);
                // Here the report is generated before any row is updated, so it lists every
                // application found, including ones whose update later fails.
                new PermitServiceLayer.Util.PermitReport().generateStaleDatedPermitReport(context, processDate, ds);
                foreach (DataRow row in rows(ds))
                {
                    response.TotalRecords++;
                    // Used only in the detail text; the update is keyed by the permit columns
                    // below.
                    int applicationNbr = Convert.ToInt32(row["APPLICATION_NBR"]);
                    ODPermitDto permitDto = new ODPermitDto();
                    permitDto.PermitAppStatus = ODOWConstants.ApplicationStatus.STALED_DATED;
                    permitDto.AppStatusDate = processDate;
                    permitDto.setLastUpdTs(DateTime.Now);
                    permitDto.setLastUpdUserId(batchDto.getLastUpdUserId());
                    // The arguments are account, permit code, year, sequence number, the dto, and
                    // the month last. Year and month are converted to Int16.
                    permitDao.UpdateForWorkflow(Convert.ToInt32(row["ACCOUNT_NBR"]), Convert.ToString(row["PERMIT_CD"]), Convert.ToInt16(row["PERMIT_CCYY"]),
                        Convert.ToInt32(row["SEQ_NBR"]), permitDto, Convert.ToInt16(row["PERMIT_MM"]));
                    insertBatchProcessDetail(batchDto, "Stale-dated application " + applicationNbr);
                    // A row counts as handled only after its update and detail. An exception on
                    // any row leaves the loop and ends the run with E; rows already updated are
                    // not undone here.
                    response.SuccessRecords++;
                }
            });
        }

        /// <summary>
        /// Mails a renewal notice to the contact of each issued permit of the month and year (of
        /// one account when accountNo is positive), with appUrl as the link to renew. A permit
        /// whose contact has no e-mail address is named in the run's details. Each notice's document
        /// is filed in the run's folder (the batch console's reports), as notified by e-mail or
        /// transferred for printing; the expiration reminder run also lists its permits there.
        /// </summary>
        public BatchResponse UpdateRenewalBatchProcessStatus(SessionContext context, AppErrors appErrors, String operationCode, int month, int year, String appUrl, int accountNo)
        {
            // The notice text prefixes each detail and the template picks the letter; the rest of
            // the work is runNoticeJob's.
            return runNoticeJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.RENEWAL_NOTICE, "UpdateRenewalBatchProcessStatus", "Renewal notice", ODOWConstants.EmailTemplateTxt.RENEWAL, month, year, appUrl, accountNo);
        }

        public BatchResponse ExecuteExpirationReminderNoticeBatchProcess(SessionContext context, AppErrors appErrors, String operationCode, int month, int year, String appUrl, int accountNo)
        {
            // Same rows and steps as the renewal job. The batch code alone makes runNoticeJob file
            // the reminder documents and the extra reminder report.
            return runNoticeJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.EXPIRATION_REMINDER_NOTICE, "ExecuteExpirationReminderNoticeBatchProcess", "Expiration reminder", ODOWConstants.EmailTemplateTxt.EXPIRATION_REMINDER_NOTICE, month, year, appUrl, accountNo);
        }

        /// <summary>
        /// obj is object[] { SessionContext, AppErrors, operationCode, month, year, appUrl, accountNo }.
        /// </summary>
        public void UpdateRenewalBatchProcessStatusAsync(object obj)
        {
            // The casts follow the element order in the summary; a missing or mistyped element
            // throws here with nothing to catch it. The object parameter fits a
            // ParameterizedThreadStart or WaitCallback.
            object[] args = (object[])obj;
            UpdateRenewalBatchProcessStatus((SessionContext)args[0], (AppErrors)args[1], (string)args[2], (int)args[3], (int)args[4], (string)args[5], (int)args[6]);
        }

        /// <summary>
        /// obj is object[] { SessionContext, AppErrors, operationCode, month, year, appUrl, accountNo }.
        /// </summary>
        public void ExecuteExpirationReminderNoticeAsync(object obj)
        {
            // Same array layout and cast rules as UpdateRenewalBatchProcessStatusAsync.
            object[] args = (object[])obj;
            ExecuteExpirationReminderNoticeBatchProcess((SessionContext)args[0], (AppErrors)args[1], (string)args[2], (int)args[3], (int)args[4], (string)args[5], (int)args[6]);
        }

        /// <summary>
        /// Stores one restriction notification under jobid for each permit given, numbered from 1,
        /// with the restriction locations and reasons of the permit, and mails it to the permit
        /// contact. The run's report (the batch console's reports) lists the permits notified.
        /// </summary>
        public BatchResponse SendRestrictionNotifications(SessionContext context, AppErrors appErrors, String operationCode
             , DateTime ProcessDate, DateTime restrictionupdatedate, List<RestrictionNotificationVo> restrictionNotificationVos, int jobid)
        {
            return runJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.RESTRICTION_NOTIFICATION, "SendRestrictionNotifications", (batchDto, response) =>
            {
                McsPermitRestrictionNotificationService notificationService = odowServiceLocator.getMcsPermitRestrictionNotificationService();
                int notificationId = 0;
                // A null list is handled as empty, and the run then ends C with zero records.
                foreach (RestrictionNotificationVo vo in restrictionNotificationVos ?? new List<RestrictionNotificationVo>())
                {
                    response.TotalRecords++;
                    McsPermitRestrictionNotificationDto dto = new McsPermitRestrictionNotificationDto();
                    // Numbering restarts at 1 on every call; for example, three permits under job
                    // 12 get notification ids 1, 2 and 3 of job 12.
                    dto.NotificationId = ++notificationId;
                    dto.JobId = jobid;
                    dto.AccountNbr = vo.AccountNbr;
                    dto.ApplicationNbr = vo.ApplicationNbr;
                    dto.PermitNbr = vo.PermitNumber;
                    dto.PermitCd = vo.PermitCode;
                    dto.PermitCcyy = vo.PermitYear;
                    dto.PermitMm = vo.PermitMm;
                    dto.SeqNbr = vo.SupplimentSeqNbr;
                    dto.SupNbr = vo.SuppNbr;
                    dto.RunDate = ProcessDate;
                    // Each location is joined with its reason; for example, locations A with
                    // reason X and B with reason Y give "A X; B Y".
                    dto.Restrictions = vo.RestrictionLocations == null ? "" :
                        string.Join("; ", vo.RestrictionLocations.Select(l => l.Location + " " + l.Reason));
                    dto.OfficeId = batchDto.getOfficeId();
                    dto.WorkStationId = batchDto.getWorkStationId();
                    dto.LastUpdTs = DateTime.Now;
                    dto.LastUpdUserid = batchDto.getLastUpdUserId();
                    // The notification is stored before mailing, so a mail that is not sent still
                    // leaves it stored.
                    notificationService.insertMcsPermitRestrictionNotificationDto(dto);
                    // permitContactUid gives 0 when the permit is not found, and that 0 is passed
                    // to sendNotice as it is.
                    string unsent = sendNotice(permitContactUid(vo), restrictionEmailVo(vo), ODOWConstants.EmailTemplateTxt.RESTRICTION_NOTIFICATION);
                    insertBatchProcessDetail(batchDto, "Restriction notification " + (unsent == null ? "sent" : "stored, not sent (" + unsent + ")") + " for permit " + vo.PermitNumber);
                    // Counted as handled whether or not the mail went out, because the
                    // notification is stored either way.
                    response.SuccessRecords++;
                }
                // The report gets the whole list, including permits whose mail was not sent.
                new PermitServiceLayer.Util.PermitReport().generateRestrictionNotificationReport(context, restrictionNotificationVos ?? new List<RestrictionNotificationVo>());
            });
        }

        /// <summary>
        /// Notifies the permits in force on restrictionupdatedate, under a new notification job.
        /// </summary>
        public BatchResponse ExecuteGPRestrictionNotificationTool(SessionContext context, AppErrors appErrors, String operationCode
        , DateTime restrictionupdatedate)
        {
            // The same date is used as both bounds of the lookup, so only permits in force on that
            // one day are found.
            List<RestrictionNotificationVo> vos = odowDaoFactory.getPermitDao().GetRestrictionNotificationVo(restrictionupdatedate, restrictionupdatedate);
            int jobId = odowServiceLocator.getMcsPermitRestrictionNotificationService().getRestrictionNotificationJobId();
            // The run date of each stored notification is the moment of this call, not
            // restrictionupdatedate.
            return SendRestrictionNotifications(context, appErrors, operationCode, DateTime.Now, restrictionupdatedate, vos, jobId);
        }

        /// <summary>
        /// Mails a notice to the contact of each permit whose period meets a restriction within
        /// the next UpcomingRestrictionsExpiration days from processDate. The run's report (the
        /// batch console's reports) has a row a notice: the permit's restrictions, the permit and
        /// its period, whether it was sent and to whom.
        /// </summary>
        public BatchResponse ExecuteUpcomingRestrictionExpirations(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate)
        {
            return runJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.UPCOMING_RESTRICTION_EXPIRATION, "ExecuteUpcomingRestrictionExpirations", (batchDto, response) =>
            {
                // The setting must parse as a whole number of days; if it does not, the job fails
                // before any record and the run ends E. With 7, the window runs from processDate
                // to seven days after it.
                int days = Convert.ToInt32(ODOWSettings.UpcomingRestrictionsExpiration);
                List<TemporaryRestriconsVo> notices = new List<TemporaryRestriconsVo>();
                foreach (RestrictionNotificationVo vo in odowDaoFactory.getPermitDao().GetRestrictionNotificationVo(processDate, processDate.AddDays(days)))
                {
                    response.TotalRecords++;
                    int contactUid = permitContactUid(vo);
                    string unsent = sendNotice(contactUid, restrictionEmailVo(vo), ODOWConstants.EmailTemplateTxt.UpcRestrictionExp);
                    insertBatchProcessDetail(batchDto, "Upcoming restriction notice " + (unsent == null ? "sent" : "not sent (" + unsent + ")") + " for permit " + vo.PermitNumber + " of account " + vo.AccountNbr);
                    // Unlike restriction notifications, a permit counts as handled here only when
                    // its mail was sent.
                    if (unsent == null)
                    {
                        response.SuccessRecords++;
                    }
                    // The contact is read again for the report's e-mail column; it comes back
                    // empty when there is no contact or no address.
                    McsPermitContactsDto contact = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(contactUid);
                    TemporaryRestriconsVo notice = new TemporaryRestriconsVo();
                    // Locations and reasons are joined separately in the same order, so the nth
                    // highway name matches the nth reason.
                    notice.HighwayName = vo.RestrictionLocations == null ? "" : string.Join("; ", vo.RestrictionLocations.Select(l => l.Location));
                    notice.Reason = vo.RestrictionLocations == null ? "" : string.Join("; ", vo.RestrictionLocations.Select(l => l.Reason));
                    notice.Description = "Permit " + vo.PermitNumber + " of account " + vo.AccountNbr;
                    notice.Restriction_Eff_Dt = vo.PermitStartDate;
                    notice.Restriction_Exp_Dt = vo.PermitEndDate;
                    notice.Status = unsent == null ? "Sent" : "Not sent (" + unsent + ")";
                    notice.UserEmailId = contact == null || contact.EmailId == null ? "" : contact.EmailId;
                    notices.Add(notice);
                }
                new PermitServiceLayer.Util.PermitReport().generateUpcomingRestrictionExpirationReport(context, processDate, notices, ODOWSettings.RestrictionAdminMailId);
            });
        }

        /// <summary>
        /// Work queue entries on hold (HL) whose hold days have run out as of ValidateDate leave
        /// the hold: an entry held for the hold alone goes to approved (A), any other goes back to
        /// submitted (S). The run's report (the batch console's reports) lists the entries released.
        /// </summary>
        public BatchResponse ExecuteQueueHoldBatchJob(SessionContext context, AppErrors appErrors, String operationCode, DateTime ValidateDate, DateTime processdate)
        {
            return runJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.HOLD_QUEUE_BATCH, "ExecuteQueueHoldBatchJob", (batchDto, response) =>
            {
                ODWorkQueueService workQueueService = odowServiceLocator.getODWorkQueueService();
                List<int> forApproval = workQueueService.getHoldedQueueIdForApproval(ValidateDate);
                // The approval list is read first because it is passed into the lookup of the
                // entries to submit.
                List<int> forSubmit = workQueueService.getHoldedQueueIdForSubmit(ValidateDate, forApproval);
                releaseHeldQueues(context, appErrors, batchDto, response, forApproval, ODOWConstants.ApplicationStatus.APPROVED);
                releaseHeldQueues(context, appErrors, batchDto, response, forSubmit, ODOWConstants.ApplicationStatus.SUBMITTED);
                // The report covers both id lists, including entries whose update came back with
                // errors.
                new PermitServiceLayer.Util.PermitReport().generateHoldQueueBatchReport(context, odowDaoFactory.getODSupplementDao().getPermitVosByQueueId(forApproval.Concat(forSubmit).ToList()));
            });
        }

        /// <summary>
        /// Starts and ends a PRISM incremental data run (PRI); the permit layer holds no PRISM
        /// source of its own, so the run handles no records.
        /// </summary>
        public BatchResponse UpdatePRIncrementalData(SessionContext context, AppErrors appErrors, string operationCode, DateTime processDate)
        {
            // The empty delegate still writes Start and End details and ends the run C with zero
            // records.
            return runJob(context, appErrors, ODOWConstants.ODOWBatchProcessCode.PRIncrementalData, "UpdatePRIncrementalData", (batchDto, response) => { });
        }

        #endregion

        #region Helpers

        /// <summary>
        /// The start is outside the try, so a failure to open the run goes to the caller with no
        /// response and no End. A job failure is logged, marks the response failed, keeps the
        /// exception in it, adds the message to appErrors and writes it as a detail. Counts made
        /// before the failure stay in the response.
        /// </summary>
        private BatchResponse runJob(SessionContext context, AppErrors appErrors, string batchCode, string method, Action<OnlineBatchProcessDto, BatchResponse> job)
        {
            logger.debug("Entering BatchProcessServiceImpl." + method + "()");
            BatchResponse response = new BatchResponse();
            OnlineBatchProcessDto batchDto = batchProcessStartTask(context, batchCode);
            try
            {
                job(batchDto, response);
                response.SuccessFlag = true;
            }
            catch (Exception e)
            {
                logger.fatal("Exception in BatchProcessServiceImpl." + method + "():" + e.Message, e);
                response.SuccessFlag = false;
                response.InsertException(e);
                appErrors.addAppError(e.Message);
                // A 350-character message is stored as its first 200 characters.
                insertBatchProcessDetail(batchDto, e.Message.Length > 200 ? e.Message.Substring(0, 200) : e.Message);
            }
            // Runs after both success and a caught failure, setting the run to C or E from the
            // flag.
            batchProcessEndTask(context, response.SuccessFlag, batchCode, batchDto.getBatchId());
            logger.debug("Exiting BatchProcessServiceImpl." + method + "()");
            return response;
        }

        /// <summary>
        /// Both notice jobs read the same renewal notice rows for the month, year and account; they
        /// differ by batch code, detail prefix and mail template. One PermitReport serves every
        /// row.
        /// </summary>
        private BatchResponse runNoticeJob(SessionContext context, AppErrors appErrors, string batchCode, string method, string notice, string template, int month, int year, string appUrl, int accountNo)
        {
            return runJob(context, appErrors, batchCode, method, (batchDto, response) =>
            {
                DataSet ds = odowServiceLocator.getPermitService().getRenewalNoticeDataSet(context, month, year, accountNo);
                PermitServiceLayer.Util.PermitReport report = new PermitServiceLayer.Util.PermitReport();
                foreach (DataRow row in rows(ds))
                {
                    response.TotalRecords++;
                    EmailVo emailVo = new EmailVo();
                    emailVo.AccountNbr = Convert.ToInt32(row["ACCOUNT_NBR"]);
                    emailVo.ApplicationNbr = Convert.ToInt32(row["APPLICATION_NBR"]);
                    emailVo.LegalName = Convert.ToString(row["BUS_NAME"]);
                    emailVo.PermitNumber = Convert.ToString(row["PERMIT_NBR"]);
                    emailVo.PermitCd = Convert.ToString(row["PERMIT_CD"]);
                    // Shown in the mail as the full month name, a two-digit day and a four-digit
                    // year.
                    emailVo.ExpiryDt = Convert.ToDateTime(row["PERMIT_EXP_DT"]).ToString("MMMM dd, yyyy");
                    emailVo.ApplUrl = appUrl;
                    // The contact comes straight from the row's CONTACT_UID.
                    string unsent = sendNotice(Convert.ToInt32(row["CONTACT_UID"]), emailVo, template);
                    insertBatchProcessDetail(batchDto, notice + (unsent == null ? " sent" : " not sent (" + unsent + ")") + " for permit " + emailVo.PermitNumber + " of account " + emailVo.AccountNbr);
                    if (unsent == null)
                    {
                        response.SuccessRecords++;
                    }
                    // The notice's document, filed as notified by e-mail or transferred for printing.
                    context.PermitAccountNo = emailVo.AccountNbr;
                    context.PermitCd = emailVo.PermitCd;
                    // These context fields are overwritten on each row, so after the job the
                    // caller's context holds the last row's permit.
                    context.PermitSeqNbr = Convert.ToInt32(row["PERMIT_SEQ_NBR"]);
                    // The filed document covers this one permit, loaded by its account, code,
                    // year, sequence number and month.
                    List<ODPermitDto> permits = new List<ODPermitDto> { odowServiceLocator.getPermitService().getPermitDto(emailVo.AccountNbr, emailVo.PermitCd,
                        Convert.ToInt16(row["PERMIT_CCYY"]), Convert.ToInt32(row["SEQ_NBR"]), Convert.ToInt16(row["PERMIT_MM"])) };
                    // The delivery is E when the mail was sent and P when the notice goes to print
                    // instead.
                    string delivery = unsent == null ? "E" : "P";
                    // The batch code picks the document: a renewal notice for the renewal job, a
                    // reminder notice for any other.
                    if (batchCode == ODOWConstants.ODOWBatchProcessCode.RENEWAL_NOTICE)
                    {
                        report.generateRenewalNotice(context, permits, unsent == null, false, month, year, delivery, string.Empty);
                    }
                    else
                    {
                        report.generateExpirationReminderNoticeReport(context, permits, DateTime.Now, unsent == null, month, year, delivery, string.Empty);
                    }
                }
                // Generated after the loop from the whole data set, so the reminder run files its
                // list even when no rows were found.
                if (batchCode == ODOWConstants.ODOWBatchProcessCode.EXPIRATION_REMINDER_NOTICE)
                {
                    report.generateExpirationReminderReport(context, DateTime.Now, ds);
                }
            });
        }

        /// <summary>
        /// Mails the letter of the template to the permit contact; null when sent, else why not: the
        /// contact has no e-mail address, or the mail was not sent (refused or failed).
        /// </summary>
        private string sendNotice(int contactUid, EmailVo emailVo, string template)
        {
            // With no contact or a blank address the reason is returned at once, before any
            // template is read.
            McsPermitContactsDto contact = odowServiceLocator.getMcsPermitContactsService().getMcsPermitContactsDtoByContactUid(contactUid);
            if (contact == null || StringUtil.isBlank(contact.EmailId))
            {
                return "no e-mail address";
            }
            GenDataLayer.Dao.LetterTemplateDao letterTemplateDao = GenDaoFactory.getLetterTemplateDao();
            // The template text gives the template id, and the id gives the letter's file name.
            string letterName = letterTemplateDao.getLetterTemplateFileName(letterTemplateDao.getLetterTemplateId(template));
            // The mail goes to the trimmed address, with the two other address arguments left
            // empty. A false result from the send becomes "the mail not sent".
            return new MailSender(contact.EmailId.Trim(), string.Empty, string.Empty).SendEmailFromTemplate(letterName, emailVo, "ENT", null) ? null : "the mail not sent";
        }

        /// <summary>
        /// The restriction locations are carried into the mail; ApplUrl is not set, unlike in the
        /// notice job.
        /// </summary>
        private EmailVo restrictionEmailVo(RestrictionNotificationVo vo)
        {
            EmailVo emailVo = new EmailVo();
            emailVo.AccountNbr = vo.AccountNbr;
            emailVo.ApplicationNbr = vo.ApplicationNbr;
            emailVo.LegalName = vo.LegalName;
            emailVo.PermitNumber = vo.PermitNumber;
            emailVo.PermitCd = vo.PermitCode;
            emailVo.ExpiryDt = vo.PermitEndDate.ToString("MMMM dd, yyyy");
            emailVo.RestrictionLocations = vo.RestrictionLocations;
            return emailVo;
        }

        private int permitContactUid(RestrictionNotificationVo vo)
        {
            // The permit is looked up by SupplimentSeqNbr as its sequence number. A missing permit
            // gives contact 0.
            ODPermitDto permitDto = odowServiceLocator.getPermitService().getPermitDto(vo.AccountNbr, vo.PermitCode, vo.PermitYear, vo.SupplimentSeqNbr, vo.PermitMm);
            return permitDto == null ? 0 : permitDto.ContactUid;
        }

        private void releaseHeldQueues(SessionContext context, AppErrors appErrors, OnlineBatchProcessDto batchDto, BatchResponse response, List<int> queueIds, string status)
        {
            ODWorkQueueService workQueueService = odowServiceLocator.getODWorkQueueService();
            // A null list releases nothing. Each entry is loaded, given the status and updated in
            // turn.
            foreach (int queueId in queueIds ?? new List<int>())
            {
                response.TotalRecords++;
                ODWorkQueueDto workQueueDto = workQueueService.getWorkQueueDto(queueId);
                workQueueDto.Status = status;
                workQueueDto.LastUpdTs = DateTime.Now;
                workQueueDto.LastUpdUserId = batchDto.getLastUpdUserId();
                AppErrors errors = workQueueService.updateWorkQueue(context, workQueueDto);
                // Errors returned by the update go into appErrors, and the entry is neither
                // counted nor given a detail, while the loop goes on. A thrown exception ends the
                // whole job instead.
                if (errors == null || !errors.isErrorFound())
                {
                    response.SuccessRecords++;
                    insertBatchProcessDetail(batchDto, "Queue " + queueId + " released as " + status);
                }
                else
                {
                    appErrors.addAppErrors(errors);
                }
            }
        }

        private static IEnumerable<DataRow> rows(DataSet ds)
        {
            // A null data set or one without tables yields no rows; only the first table is ever
            // read.
            if (ds == null || ds.Tables.Count == 0)
            {
                return new DataRow[0];
            }
            return ds.Tables[0].Rows.Cast<DataRow>();
        }

        #endregion
    }
}
