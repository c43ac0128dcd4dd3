/*
 * Records batch runs as one header row plus timestamped detail rows through the batch DAO, and
 * runs two batch jobs that use this record keeping. A run opens with batchProcessStartTask, which
 * inserts a header with status "P" and a "Start" detail row. The job then adds its own detail rows
 * against the returned batch id, and batchProcessEndTask writes an "End" detail row and closes the
 * header as "C" or "E". The internet cash drawer job hands its work to another command service;
 * the service provider job picks accounts by run date, mails reminders, sets accounts to inactive
 * and lists them in the response. A separate pair of methods loads fixed-width inventory files
 * into batch rows and later updates each row's status by uid.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        #region Methods

        /// <summary>
        /// Opens a run. The IP comes from getipAddress, then from IPAddress, then "". The user
        /// falls back to the batch-process user id when the session has none. DateTime.MinValue
        /// stands in as the end time until batchProcessEndTask sets it. The returned dto holds the
        /// new batch id, which callers must keep for every later detail row and for the end task.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(SessionContext context, String batchProcessCode,String subBatchProcess,String ProcessMode)
        {
            OnlineBatchProcessDto onlineBatchProcessDto = new OnlineBatchProcessDto();
            string ipAddress = context.getipAddress();
            if (ipAddress == null)
            {
                ipAddress = context.IPAddress ?? "";
            }
            if (context.getUserId() == null)
            {
                onlineBatchProcessDto = insertBatchProcess(context, Constants.UserId.BatchProcess, batchProcessCode, "P",
                    DateTime.MinValue, ipAddress, subBatchProcess, ProcessMode);
            }
            else
            {
                onlineBatchProcessDto = insertBatchProcess(context, context.getUserId(), batchProcessCode, "P",
                     DateTime.MinValue, ipAddress, subBatchProcess, ProcessMode);
            }
            // The "Start" row is written only after the header insert has returned, so it can
            // reference the new batch id.
            insertBatchProcessDetail(onlineBatchProcessDto, "Start");
            return onlineBatchProcessDto;
        }

        /// <summary>
        /// Adds one activity row to a run's history. The batch id, last-update user and workstation
        /// are copied from the header dto, and the office is the fixed batch office setting. DAO
        /// and other failures are both logged and rethrown as a plain Exception that wraps the
        /// original, so callers see a single exception type.
        /// </summary>
        public void insertBatchProcessDetail(OnlineBatchProcessDto batchProcessDto, String activity)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.insertBatchProcessDetail()");

            try
            {
                OnlineBatchProcessDetailDto batchProcessDetailDto = new OnlineBatchProcessDetailDto();
                // A new uid is taken for every detail row. If this call fails, the catch below
                // wraps the error and no row is inserted.
                int uid1No = _batchProcessDao.getBatchUIdNo();
                batchProcessDetailDto.setActivity(activity);
                batchProcessDetailDto.setActivityTs(DateTime.Now);
                batchProcessDetailDto.setBatchId(batchProcessDto.getBatchId());
                batchProcessDetailDto.setLastUpdUserId(batchProcessDto.getLastUpdUserId());
                batchProcessDetailDto.setOfficeId(Constants.UtilSettings.BatchOffceId);
                batchProcessDetailDto.setWorkStationId(batchProcessDto.getWorkStationId());
                batchProcessDetailDto.setUID1(uid1No);
                batchProcessDetailDto.LastUpdTs = DateTime.Now;
                _batchProcessDao.insertBatchProcessDetail(batchProcessDetailDto);
            }
            catch (DaoException e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcessDetail() from database." +
                    e.Message, e);
                throw new Exception(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcessDetail() from database." +
                    e.Message, e);
            }
            catch (System.Exception e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcessDetail() from database." +
                    e.Message, e);
                throw new Exception(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcessDetail() from database." +
                    e.Message, e);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.insertBatchProcessDetail()");
        }

        /// <summary>
        /// Closes or changes a run's header. It reads the stored row that matches batchId and
        /// batchProcessCode, stamps the new status, the end time and the last-update user and time,
        /// and writes the row back.
        /// </summary>
        public void updateBatchProcess(SessionContext context, String batchProcessCode, String status, int batchId)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.updateBatchProcess()");

            try
            {
                OnlineBatchProcessDto batchProcessDto1 = new OnlineBatchProcessDto();
                batchProcessDto1.BatchId = batchId;
                batchProcessDto1.setBatchCode(batchProcessCode);
                // Index 0 throws when no row matches the id and code. The general catch below
                // wraps that error like a DAO failure.
                OnlineBatchProcessDto batchProcessDto =
                    (_batchProcessDao.getBatchProcessDtos(batchProcessDto1))[0];
                batchProcessDto1.setStatus((status == "") ? "P" : status);
                if (context.getUserId() == null)
                {
                    batchProcessDto1.setCreateUserId(Constants.UserId.BatchProcess);
                }
                else
                {
                    batchProcessDto1.setCreateUserId(context.getUserId());
                }
                // The stored row gets the status argument exactly as passed. For "C" the header
                // ends completed and for "E" it ends in error.
                batchProcessDto.setStatus(status);
                // This replaces the DateTime.MinValue end time that batchProcessStartTask stored.
                batchProcessDto.setEndTs(DateTime.Now);
                batchProcessDto.setLastUpdTs(DateTime.Now);
                // Uses the same fallback as the start task: the batch-process user id when the
                // session carries no user.
                if (context.getUserId() == null)
                {
                    batchProcessDto.setLastUpdUserId(Constants.UserId.BatchProcess);
                }
                else
                {
                    batchProcessDto.setLastUpdUserId(context.getUserId());
                }
                _batchProcessDao.updateBatchProcess(batchProcessDto);
            }
            catch (DaoException e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProce sssServiceImpl.updateBatchProcess() from database." +
                    e.Message, e);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.updateBatchProcess() from database." +
                                    e.Message, e);
            }
            catch (System.Exception e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.updateBatchProcess() from database." +
                    e.Message, e);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.updateBatchProcess() from database." +
                                    e.Message, e);
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.updateBatchProcess()");
        }

        /// <summary>
        /// Writes the given dto through the DAO unchanged. The caller must fill every field that
        /// should be stored.
        /// </summary>
        public void updateBatchProcessStatus(SessionContext context, OnlineBatchProcessDto BatchprocessDto)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.updateBatchProcessStatus()");

            try
            {
                _batchProcessDao.updateBatchProcess(BatchprocessDto);
            }
            catch (System.Exception e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.updateBatchProcessStatus() from database." +
                    e.Message, e);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.updateBatchProcessStatus() from database." +
                                    e.Message, e);
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.updateBatchProcessStatus()");
        }

        /// <summary>
        /// Uses the dto as a filter. It returns true when at least one stored row matches and false
        /// when none do. A failed query is logged and rethrown wrapped, so a value is returned only
        /// after a query succeeds.
        /// </summary>
        public bool checkProcessIsRunning(OnlineBatchProcessDto batchProcessDto)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.checkProcessIsRunning()");
            bool Iscompleted = true;
            try
            {
                List<OnlineBatchProcessDto> batchProcessDtoList =
                    _batchProcessDao.getBatchProcessDtos(batchProcessDto);
                if (batchProcessDtoList.Count > 0)
                {
                    Iscompleted = true;
                }
                else
                {
                    Iscompleted = false;
                }
            }
            catch (DaoException e)
            {
                Iscompleted = true;
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.checkProcessIsRunning() from database." +
                    e.Message, e);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.checkProcessIsRunning() from database." +
                                    e.Message, e);
            }
            catch (System.Exception e)
            {
                Iscompleted = true;
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.checkProcessIsRunning() from database." +
                    e.Message, e);
                throw new Exception("Exception while Fetching EntOnlineBatchProcesssCommandService.checkProcessIsRunning() from database." +
                                    e.Message, e);
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.checkProcessIsRunning()");
            return Iscompleted;
        }

        /// <summary>
        /// Builds and inserts a header row. The batch id comes from getBatchIdNo, the start and
        /// last-update times are now, the e-mail address is empty, and the IP address also fills
        /// the workstation id. The dto is returned only after the insert succeeds; otherwise the
        /// wrapped exception propagates.
        /// </summary>
        public OnlineBatchProcessDto insertBatchProcess(SessionContext context, String userId,
            String batchProcessCode, String status, DateTime endTime, String ipAddress,String subBatchProcess,String ProcessMode)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.insertBatchProcess()");
            OnlineBatchProcessDto batchProcessDto = new OnlineBatchProcessDto();
            try
            {
                // The id is taken before any field is set, so it is available to return to the
                // caller and to key later detail rows.
                int batchIdNo = _batchProcessDao.getBatchIdNo();
                batchProcessDto.setBatchId(batchIdNo);
                batchProcessDto.setBatchCode(batchProcessCode);
                batchProcessDto.setCreateUserId(userId);
                batchProcessDto.EmailAddr = "";
                batchProcessDto.setEndTs(endTime);
                batchProcessDto.setIPAddress(ipAddress);
                batchProcessDto.setLastUpdTs(DateTime.Now);
                batchProcessDto.setLastUpdUserId(userId);
                batchProcessDto.setOfficeId(context.getOfficeId());
                batchProcessDto.setStartTs(DateTime.Now);
                batchProcessDto.setStatus(status);
                // The workstation id is the IP address. insertBatchProcessDetail copies it from
                // here into each detail row.
                batchProcessDto.setWorkStationId(ipAddress);
                _batchProcessDao.insertBatchProcess(batchProcessDto);
            }
            catch (DaoException e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcess() from database." +
                    e.Message, e);
                throw new Exception(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcess() from database." +
                    e.Message, e);
            }
            catch (System.Exception e)
            {
                logger.fatal(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcess() from database." +
                    e.Message, e);
                throw new Exception(
                    "Exception while Fetching EntOnlineBatchProcesssCommandService.insertBatchProcess() from database." +
                    e.Message, e);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.insertBatchProcess()");
            return batchProcessDto;
        }

        /// <summary>
        /// Closes a run. It finds the still-pending header, logs "End" against it, then sets the
        /// final status: "C" when successFlag is true and "E" when it is false.
        /// </summary>
        public void batchProcessEndTask(SessionContext context, bool successFlag, String batchProcessCode, int batchId)
        {
            OnlineBatchProcessDto BatchprocessDtoStatus = new OnlineBatchProcessDto();
            BatchprocessDtoStatus.BatchId = batchId;
            BatchprocessDtoStatus.setCreateUserId(context.getUserId());
            BatchprocessDtoStatus.setBatchCode(batchProcessCode);
            BatchprocessDtoStatus.setStatus("P");
            // The filter includes status "P", so a run that has already been closed gives an empty
            // list. Index 0 below then throws, and this method does not catch it.
            List<OnlineBatchProcessDto> batchProcessDtoList =
                _batchProcessDao.getBatchProcessDtos(BatchprocessDtoStatus);
            // The "End" row is written before updateBatchProcess changes the status. Reversing the
            // order would still work here, because the lookup above has already run.
            insertBatchProcessDetail(batchProcessDtoList[0], "End");
            if (successFlag)
            {
                updateBatchProcess(context, batchProcessCode, "C", batchId);
            }
            else
            {
                updateBatchProcess(context, batchProcessCode, "E", batchId);
            }
        }

        /// <summary>
        /// Reads a text file line by line and inserts one inventory batch row per line. The uid of
        /// each row is appended to uidNo so the caller can later change those rows' status through
        /// updateStatusOfMcsInventoryBatch.
        /// </summary>
        public void insertMcsInventoryBatch(String file, ref List<int> uidNo, SessionContext sessionContext)

        {
            logger.debug("entering EntOnlineBatchProcesssCommandService.insertMcsInventoryBatch()");
            try
            {
                StreamReader fileReader = null;
                using (fileReader = new StreamReader(file))
                {
                    // Peek returns -1 at end of stream, so the loop stops after the last line. An
                    // empty file inserts nothing and leaves uidNo unchanged.
                    while (fileReader.Peek() > -1)

                    {
                        string stringData = fileReader.ReadLine();
                        McsInventoryBatchDto McsInvBatchdata = new McsInventoryBatchDto();
                        // The uid is reserved and added to uidNo before the line is parsed. If a
                        // line fails, its uid is already in the list even though no row was
                        // inserted for it. Rows from earlier lines stay inserted.
                        int uid_1 = _batchProcessDao.getInventoryBatchUIdNo();
                        uidNo.Add(uid_1);
                        McsInvBatchdata.UID = uid_1;
                        // Fixed-width layout: the date is in columns 0-9, the order number in
                        // 10-15, begin in 16-23, end in 24-31, type in 32-34, logo in 35-36,
                        // legends in 37-39 and configuration in 40-47. A line shorter than 48
                        // characters makes Substring throw.
                        McsInvBatchdata.OrderDate = StringUtil.ConvertToDateTime(stringData.Substring(0, 10));
                        McsInvBatchdata.OrderNbr = stringData.Substring(10, 6);
                        McsInvBatchdata.Begin = stringData.Substring(16, 8);
                        McsInvBatchdata.End = stringData.Substring(24, 8);
                        McsInvBatchdata.InventoryType = stringData.Substring(32, 3);
                        McsInvBatchdata.Logo = stringData.Substring(35, 2);
                        McsInvBatchdata.Legends = stringData.Substring(37, 3);
                        McsInvBatchdata.Configuration = stringData.Substring(40, 8);
                        // New rows start with status "N". updateStatusOfMcsInventoryBatch changes
                        // it later, matching on the uid.
                        McsInvBatchdata.Status = "N";
                        McsInvBatchdata.LastUpdTs = DateTime.Now;
                        McsInvBatchdata.LstUpdUserId = sessionContext.UserId;
                        McsInvBatchdata.WorkStationId = sessionContext.WorkstationId;
                        _McsInventoryDao.insertMcsInventoryBatch(McsInvBatchdata);
                    }
                }
            }


            catch (System.Exception e)
            {
                logger.fatal(
                    "exiting EntOnlineBatchProcesssCommandService.insertMcsInventoryBatch() - Exception @ " + e, e);
                throw new Exception(
                    "Exception in  EntOnlineBatchProcesssCommandService.insertMcsInventoryBatch() " + e.Message, e);
            }
            logger.debug("Ending in EntOnlineBatchProcesssCommandService.insertMcsInventoryBatch()");
        }

        /// <summary>
        /// Builds a dto that holds only the uid, the new status and the audit fields, and passes it
        /// to the inventory command service. Failures are logged and rethrown wrapped.
        /// </summary>
        public void updateStatusOfMcsInventoryBatch(int uidNO, string status, SessionContext sessionContext)
        {
            logger.debug("entering EntOnlineBatchProcesssCommandService.updateStatusOfMcsInventoryBatch()");
            try
            {
                McsInventoryBatchDto updMciBatchdata = new McsInventoryBatchDto();
                updMciBatchdata.UID = uidNO;
                updMciBatchdata.Status = status;
                updMciBatchdata.LastUpdTs = DateTime.Now;
                updMciBatchdata.LstUpdUserId = sessionContext.UserId;
                updMciBatchdata.WorkStationId = sessionContext.WorkstationId;
                _McsInventoryCommandService.updateStatusOfMcsInventoryBatch(updMciBatchdata);
            }
            catch (System.Exception e)
            {
                logger.fatal(
                    "exiting EntOnlineBatchProcesssCommandService.updateStatusOfMcsInventoryBatch() - Exception @ " + e,
                    e);
                throw new Exception(
                    "Exception in  EntOnlineBatchProcesssCommandService.updateStatusOfMcsInventoryBatch() " +
                    e.Message, e);
            }
            logger.debug("Ending in EntOnlineBatchProcesssCommandService.updateStatusOfMcsInventoryBatch()");
        }

        /// <summary>
        /// Runs the internet cash drawer job inside a tracked batch run. The start task opens the
        /// run, the delegated service does the work and fills batchResponse, and the finally block
        /// writes the counts, closes the run and sends the summary, whether the work succeeded or
        /// threw.
        /// </summary>
        public BatchResponse executeInternetCashDrawerBatchProcess(string[] executionModeCodes,
            string[] executionModes, DateTime busDate, SessionContext context, AppErrors appErrors)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess()");
            BatchResponse batchResponse = new BatchResponse();
            // The flag starts false and becomes true only when the delegated service returns no
            // extracted errors.
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("Run Date", StringUtil.DateToString(DateTime.Today));
            batchResponse.AddPara("Execution Mode", StringUtil.getCommaSeparatedStringFromArray(executionModes));
            batchResponse.Info.AppendLine(
                "Entered in EntOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess()");
            BatchLogger batchLogger = new BatchLogger("BatchInternetCashDrawer");
            batchLogger.CommonProcess("Entering executeInternetCashDrawerBatchProcess().");
            string executionModeStr = string.Empty;
            var count = 0;
            // Joins the modes with commas. For example, ["A","B","C"] gives "A,B,C", one mode
            // gives that mode alone, and an empty array gives "".
            foreach (var executionMode in executionModes)
            {
                if (count > 0)
                {
                    executionModeStr = executionModeStr + "," + executionMode;
                    count++;
                }
                else
                {
                    executionModeStr = executionMode;
                    count++;
                }
            }
            // This start-task overload takes the process code, the joined mode string, an empty
            // string and the context. Every detail row below and the end task use the batch id it
            // returns.
            OnlineBatchProcessDto onlineBatchProcessDtoStart = batchProcessStartTask(
                Constants.EntBatchProcessCode.INTERNET_CASH_DRAWER, executionModeStr, "", context);

            insertBatchProcessDetail(onlineBatchProcessDtoStart, "Entering executeInternetCashDrawerBatchProcess()");
            try
            {
                // batchResponse is passed in, so the delegated service can set TotalRecords and
                // SuccessRecords, which the finally block reads.
                AppErrors appErrorsInt =
                    _internetCashDrawerCommandService.executeInternetCashDrawerBatchProcess(executionModeCodes, busDate,
                        batchResponse, context);
                // The returned errors are added to the caller's appErrors here and to
                // context.AppErrors below, so both hold them.
                appErrors.addAppErrors(appErrorsInt);
                if (Constants.AppUtil.extractErrors(appErrorsInt) == null)
                {
                    batchResponse.SuccessFlag = true;
                }
                else
                {
                    batchResponse.SuccessFlag = false;
                    batchResponse.ErrorMessage.AppendLine(Constants.AppUtil.extractStringWithComma(appErrorsInt));
                }
                context.AppErrors.addAppErrors(appErrorsInt);
                batchResponse.Info.AppendLine(
                    "Exited from EntOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess()");
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - executeInternetCashDrawerBatchProcess.");
                insertBatchProcessDetail(onlineBatchProcessDtoStart, "Successfully Completed.");
            }
            catch (System.Exception e)
            {
                // Keeps at most 190 characters of the message. A 250-character message is cut to
                // its first 190, giving a 197-character activity with the "Error :" prefix.
                if (e.Message.Length > 190)
                {
                    insertBatchProcessDetail(onlineBatchProcessDtoStart, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDtoStart, "Error :" + e.Message);
                }
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeInternetCashDrawerBatchProcess()");
                batchLogger.CommonProcess("Exception Message:" + e.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                batchResponse.Info.Append(
                    "Exception while EntOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess()" +
                    e.Message);
                batchResponse.InsertException(e);
                logger.fatal(
                    "Exception in EntOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess():" + e);
            }
            finally
            {
                // These rows are written on success and on failure. The failure count is derived
                // as the difference, so 10 total and 7 successful gives "Failure Record :3". If a
                // detail insert throws here, the end task and mail below are skipped.
                insertBatchProcessDetail(onlineBatchProcessDtoStart,
                    "Total number of records :" + batchResponse.TotalRecords);
                insertBatchProcessDetail(onlineBatchProcessDtoStart,
                    "Successful Records :" + batchResponse.SuccessRecords);
                insertBatchProcessDetail(onlineBatchProcessDtoStart,
                    "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));
                insertBatchProcessDetail(onlineBatchProcessDtoStart, "Exiting executeInternetCashDrawerBatchProcess()");
                batchLogger.CommonProcess("Exiting executeInternetCashDrawerBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
                // The end task runs after all detail rows. SuccessFlag decides whether the header
                // closes as "C" or "E".
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.INTERNET_CASH_DRAWER, onlineBatchProcessDtoStart.BatchId);
                string subject = "Internet Cash Drawer Batch Process";
                // The summary mail receives the logger and the response after the log has been
                // displayed and the run closed.
                Mailsender(subject, batchLogger, batchResponse, context);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeInternetCashDrawerBatchProcess()");
            return batchResponse;
        }

        /// <summary>
        /// Sends one reminder e-mail per account that has a non-empty e-mail address and returns
        /// how many sends reported success. Every account is added to the dictionary with key i + 1
        /// (1, 2, 3, ...) and value "account-email", even when the address is empty. Because of
        /// that, a dictionary passed in that already holds those keys throws on Add. Any exception
        /// stops the remaining sends and is logged and rethrown to the caller.
        /// </summary>
        public int MailSenderForServiceProvider(BatchLogger batchlogger, BatchResponse batchResponse, List<int> listOfAccount, ref Dictionary<int, string> list)
        {
            // Counts only sends that reported success. Accounts without an address, and failed
            // sends, do not increase it.
            int totalMailSent = 0;
            try
            {
                List<LetterTemplateDto> reminderNoticeNotificationDto = new List<LetterTemplateDto>();
                reminderNoticeNotificationDto = _CorrespondenceQueryService.getLetterTemplateDtos(Constants.NotificationType.SRVC_PROVIDER_REMINDER, null, "E", "");
                reminderNoticeNotificationDto.OrderByDescending(a => a.TemplateVersion);
                string feeNofitcationCode = Constants.NotificationType.SRVC_PROVIDER_REMINDER;
                // The list is read by index after the OrderByDescending call, whose result is
                // discarded, so the list keeps the order the query service returned it in. The
                // file name comes from the last entry, and an empty list throws here, which the
                // catch below logs and rethrows.
                string templateFile = reminderNoticeNotificationDto[reminderNoticeNotificationDto.Count - 1].FileName;
                string templateFileWithPath = StringUtil.resolvePath(Constants.UtilSettings.EmailTemplate + Constants.NotificationType.SRVC_PROVIDER_REMINDER + "\\" +
                                      templateFile);

                // The dictionary key is the position in listOfAccount plus one, so entries follow
                // the same order as the account list.
                for (int i = 0; i < listOfAccount.Count; i++)
                {
                    BusinessClientDto businessClientDto = _entClientDao.getBusinessClientDtoByCan(listOfAccount[i]);
                    list.Add(i + 1, listOfAccount[i] + "-" + businessClientDto.emailId);
                    //sending mails
                    if (businessClientDto.emailId != null && businessClientDto.emailId != "")
                    {
                        EmailVo emailVo = new EmailVo();
                        emailVo.Subject = "Service Provider Notification Reminder";
                        emailVo.Assignment = batchResponse.Paras;
                        emailVo.AssignedUser = listOfAccount[i].ToString();
                        // AssignedWorkGroup is empty when the response is already marked
                        // successful and "not" otherwise. Both calling branches set SuccessFlag to
                        // true before calling.
                        emailVo.AssignedWorkGroup = batchResponse.SuccessFlag?string.Empty:"not";
                        string toAddress = businessClientDto.emailId;
                        MailSender mailSender = new MailSender(string.Empty, toAddress, "", feeNofitcationCode, templateFileWithPath, true, emailVo, "");
                        // Each recipient gets a separate MailSender built from the same template
                        // path and the same parameters from batchResponse.Paras.
                        bool res = mailSender.send();
                        string messageToDisplay = string.Empty;
                        if (res)
                        {
                            totalMailSent++;
                            messageToDisplay = Constants.UtilSettings.ApplicationMessages("GEN4091", new string[]{toAddress}).getMessage();
                        }
                        else
                        {
                            messageToDisplay = Constants.UtilSettings.ApplicationMessages("ENTCLT21").getMessage();
                        }
                        // Overwritten on every send, so after the loop MessageToUser holds only
                        // the last recipient's message.
                        batchResponse.MessageToUser = messageToDisplay;
                        logger.info("from MailSenderForServiceProvider " + messageToDisplay);
                    }
                }
            }
            catch(System.Exception e)
            {
                logger.fatal("Error While Sending mail-" + e.Message, e);
                // A bare throw rethrows the original exception with its stack, unwrapped. The
                // caller's catch records it as the run's error.
                throw;
            }
            return totalMailSent;
        }

        /// <summary>
        /// Runs the service provider job inside a tracked batch run. process "RN" mails reminders,
        /// "US" sets due accounts to inactive, and any other value, including null, produces a
        /// report only ("REP") or does both. The finally block writes the counts, prints the
        /// account lists and closes the run.
        /// </summary>
        public BatchResponse executeServiceProviderBatchProcess(SessionContext context, String process,String reportMode,DateTime runDate)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeServiceProviderBatchProcess()");
            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("Run Date", StringUtil.DateToString(DateTime.Today));
            batchResponse.Info.AppendLine(
                "Entered in EntOnlineBatchProcesssCommandService.executeNotificationBatchProcess()");
            BatchLogger batchLogger = new BatchLogger("ServiceProvider");
            batchLogger.CommonProcess("Entering executeServiceProviderBatchProcess().");
            // This start-task overload takes the process code and the context. Every detail row
            // and the end task use its batch id.
            OnlineBatchProcessDto onlineBatchProcessDtoStart = batchProcessStartTask(
                Constants.EntBatchProcessCode.SERVICE_PROVIDER, "", "", context);
            string message = string.Empty;
            List<int> listOfAccForReminder = new List<int>();
            List<int> listOfAccForUpdate = new List<int>();
            Dictionary<int,string> listOfService=new Dictionary<int,string>();
            insertBatchProcessDetail(onlineBatchProcessDtoStart, "Entering executeServiceProviderBatchProcess()");
            try
            {
                bool IsSuccess = true;
                int NoOfMailSent = 0;
                // The branch is chosen by exact string comparison, so "rn" or "Rn" falls into the
                // last else branch.
                if (process == "RN")
                {
                    // The setting must be numeric; otherwise Convert throws and the catch records
                    // the error. With a setting of 15, reminders go to accounts found for the day
                    // 15 days after runDate.
                    int daysLeft = Convert.ToInt32(Constants.UtilSettings.ServiceProviderReminderKey);
                    listOfAccForReminder = _entClientDao.getServiceProviderListForReminder(runDate.AddDays(daysLeft));
                    if (listOfAccForReminder.Count > 0)
                    {
                        batchResponse.SuccessFlag = true;
                        batchResponse.TotalRecords = listOfAccForReminder.Count;
                        // The report is generated for the whole reminder list before any mail is
                        // sent.
                        message = _EntGenerateReport.serviceProviderBatch(context,listOfAccForReminder,process,reportMode);
                        NoOfMailSent=MailSenderForServiceProvider(batchLogger, batchResponse, listOfAccForReminder,ref listOfService);
                        // Total is the number of accounts found and success is the number of mails
                        // sent. An account with no e-mail address therefore shows up as a failure
                        // record.
                        batchResponse.SuccessRecords = NoOfMailSent;
                    }
                }
                else if (process == "US")
                {
                    // Accounts due for update are selected by runDate itself, with no day offset.
                    listOfAccForUpdate = _entClientDao.getServiceProviderListForUpdate(runDate);
                    if (listOfAccForUpdate.Count > 0)
                    {
                        batchResponse.SuccessFlag = true;
                        batchResponse.TotalRecords = listOfAccForUpdate.Count;
                        // Success is set to the full count before the updates run. An account
                        // whose client record is not found still counts as successful.
                        batchResponse.SuccessRecords = listOfAccForUpdate.Count;
                        message = _EntGenerateReport.serviceProviderBatch(context,listOfAccForUpdate,process,reportMode);
                        for (int i = 0; i < listOfAccForUpdate.Count; i++)
                        {
                            EntClientDto entClientDto = _entClientDao.getEntClientDto(listOfAccForUpdate[i]);
                            if (entClientDto != null)
                            {
                                // Each found account is set to status "I". It is saved with a uid
                                // one above the highest existing uid for its account, so a highest
                                // uid of 4 gives 5.
                                entClientDto.clientStatus = "I";
                                entClientDto.lastUpdTs = DateTime.Now;
                                entClientDto.setUid(_entClientDao.getMaxUID(entClientDto.getCan()) + 1);
                                _entClientDao.saveAccount(entClientDto);
                            }
                        }
                    }
                }
                else
                {
                    // Reached for any process value other than "RN" and "US", including null.
                    if (reportMode == "REP")
                    {
                        // This branch uses the same configured reminder key as the "RN" branch.
                        listOfAccForReminder = _entClientDao.getServiceProviderListForReminder(runDate.AddDays(Convert.ToInt32(Constants.UtilSettings.ServiceProviderReminderKey)));
                        if (listOfAccForReminder.Count > 0)
                        {
                            batchResponse.SuccessFlag = true;
                            batchResponse.TotalRecords = listOfAccForReminder.Count;
                            batchResponse.SuccessRecords = listOfAccForReminder.Count;
                            message = _EntGenerateReport.serviceProviderBatch(context,listOfAccForReminder, process, reportMode);
                        }
                    }
                    else
                    {
                        listOfAccForReminder = _entClientDao.getServiceProviderListForReminder(runDate.AddDays(Convert.ToInt32(Constants.UtilSettings.ServiceProviderReminderKey)));
                        if (listOfAccForReminder.Count > 0)
                        {
                            batchResponse.SuccessFlag = true;
                            batchResponse.TotalRecords = listOfAccForReminder.Count;
                            NoOfMailSent = MailSenderForServiceProvider(batchLogger, batchResponse, listOfAccForReminder,ref listOfService);
                            batchResponse.SuccessRecords = NoOfMailSent;
                        }
                        // Totals from both halves add up. For example, 8 reminder accounts with 6
                        // mails sent and then 3 updates give 11 total and 9 successful, reported
                        // as 2 failures.
                        listOfAccForUpdate = _entClientDao.getServiceProviderListForUpdate(runDate);
                        if (listOfAccForUpdate.Count > 0)
                        {
                            batchResponse.TotalRecords += listOfAccForUpdate.Count;
                            batchResponse.SuccessRecords += listOfAccForUpdate.Count;
                            for (int i = 0; i < listOfAccForUpdate.Count; i++)
                            {
                                EntClientDto entClientDto = _entClientDao.getEntClientDto(listOfAccForUpdate[i]);
                                if (entClientDto != null)
                                {
                                    entClientDto.clientStatus = "I";
                                    entClientDto.lastUpdTs = DateTime.Now;
                                    entClientDto.setUid(_entClientDao.getMaxUID(entClientDto.getCan()) + 1);
                                    _entClientDao.saveAccount(entClientDto);
                                }
                            }
                        }
                    }
                }
                // IsSuccess is still true here, so any run that reaches this line ends with
                // SuccessFlag true, including one that found no accounts. Only the catch below
                // sets it back to false.
                batchResponse.SuccessFlag = IsSuccess;
                insertBatchProcessDetail(onlineBatchProcessDtoStart, "Batch Process Completed.");
            }
            catch (System.Exception e)
            {
                // Same 190-character limit as the cash drawer job, so an error activity is at most
                // 197 characters.
                if (e.Message.Length > 190)
                {
                    insertBatchProcessDetail(onlineBatchProcessDtoStart, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDtoStart, "Error :" + e.Message);
                }
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeServiceProviderBatchProcess()");
                batchLogger.CommonProcess("Exception Message:" + e.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                batchResponse.Info.Append(
                    "Exception while EntOnlineBatchProcesssCommandService.executeServiceProviderBatchProcess()" +
                    e.Message);
                batchResponse.InsertException(e);
                logger.fatal(
                    "Exception in EntOnlineBatchProcesssCommandService.executeServiceProviderBatchProcess():" + e);
            }
            finally
            {
                // Written whether the try block finished or threw, with the failure count derived
                // as total minus successful.
                insertBatchProcessDetail(onlineBatchProcessDtoStart,
                    "Total number of records :" + batchResponse.TotalRecords);
                insertBatchProcessDetail(onlineBatchProcessDtoStart,
                    "Successful Records :" + batchResponse.SuccessRecords);
                insertBatchProcessDetail(onlineBatchProcessDtoStart,
                    "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords));
                insertBatchProcessDetail(onlineBatchProcessDtoStart, "Exiting executeServiceProviderBatchProcess()");
                batchLogger.CommonProcess("Exiting executeServiceProviderBatchProcess().");

                // Prints the reminder accounts ten to a line, each entry as "account-email" padded
                // to 50 characters. The client record is looked up again for each account.
                if (process == "RN" && listOfAccForReminder.Count > 0)
                {
                    batchResponse.Info.AppendLine("-----------------------------------------------------------");
                    batchResponse.Info.AppendLine("Reminder Notice List Of Service Provider:");
                    string sno = string.Empty;
                    for (int i = 0; i < listOfAccForReminder.Count; i++)
                    {
                        BusinessClientDto businessClientDto = _entClientDao.getBusinessClientDtoByCan(listOfAccForReminder[i]);
                        // The line is flushed at index 10, 20 and so on, and once more at the last
                        // index. For example, 23 accounts print as lines of 10, 10 and 3.
                        if (i % 10 == 0 && sno.Trim() != "")
                        {
                            batchResponse.Info.AppendLine(sno);
                            sno = string.Empty;
                        }
                        sno += (listOfAccForReminder[i] + "-" + businessClientDto.emailId).ToString().PadRight(50, ' ');
                        if (i == listOfAccForReminder.Count - 1)
                        {
                            batchResponse.Info.AppendLine(sno);
                        }
                    }
                    batchResponse.Info.AppendLine("-----------------------------------------------------------");
                }

                if (process == "US" && listOfAccForUpdate.Count > 0)
                {
                    batchResponse.Info.AppendLine("-----------------------------------------------------------");
                    batchResponse.Info.AppendLine("Update Notice List Of Service Provider:");
                    string sno = string.Empty;
                    for (int i = 0; i < listOfAccForUpdate.Count; i++)
                    {
                        if (i % 10 == 0 && sno.Trim() != "")
                        {
                            batchResponse.Info.AppendLine(sno);
                            sno = string.Empty;
                        }
                        // Update entries are only account numbers, padded to 12 characters, so no
                        // client lookup is needed.
                        sno += listOfAccForUpdate[i].ToString().PadRight(12, ' ');
                        if (i == listOfAccForUpdate.Count - 1)
                        {
                            batchResponse.Info.AppendLine(sno);
                        }
                    }
                    batchResponse.Info.AppendLine("-----------------------------------------------------------");
                }
                // Only a null process prints both lists. Other values that took the last else
                // branch print neither list.
                if (process == null)
                {
                    if (listOfAccForReminder.Count > 0)
                    {
                        batchResponse.Info.AppendLine("-----------------------------------------------------------");
                        batchResponse.Info.AppendLine("Reminder Notice List Of Service Provider:");
                        string sno = string.Empty;
                        for (int i = 0; i < listOfAccForReminder.Count; i++)
                        {
                            BusinessClientDto businessClientDto = _entClientDao.getBusinessClientDtoByCan(listOfAccForReminder[i]);
                            if (i % 10 == 0 && sno.Trim() != "")
                            {
                                batchResponse.Info.AppendLine(sno);
                                sno = string.Empty;
                            }
                            // In "REP" mode no mail was sent, so only the account number is shown;
                            // otherwise the e-mail address is appended.
                            if (reportMode == "REP")
                            {
                                sno += listOfAccForReminder[i].ToString().PadRight(12, ' ');
                            }
                            else
                            {
                                sno += (listOfAccForReminder[i] + "-" + businessClientDto.emailId).ToString().PadRight(50, ' ');
                            }
                            if (i == listOfAccForReminder.Count - 1)
                            {
                                batchResponse.Info.AppendLine(sno);
                            }
                        }
                        batchResponse.Info.AppendLine("-----------------------------------------------------------");
                    }

                    if (listOfAccForUpdate.Count > 0)
                    {
                        batchResponse.Info.AppendLine("-----------------------------------------------------------");
                        batchResponse.Info.AppendLine("Update Notice List Of Service Provider:");
                        string sno = string.Empty;
                        for (int i = 0; i < listOfAccForUpdate.Count; i++)
                        {
                            if (i % 10 == 0 && sno.Trim() != "")
                            {
                                batchResponse.Info.AppendLine(sno);
                                sno = string.Empty;
                            }
                            sno += listOfAccForUpdate[i].ToString().PadRight(12, ' ');
                            if (i == listOfAccForUpdate.Count - 1)
                            {
                                batchResponse.Info.AppendLine(sno);
                            }
                        }
                        batchResponse.Info.AppendLine("-----------------------------------------------------------");
                    }
                }
                batchLogger.CommonProcess(batchResponse.toString());
                if (batchLogger != null) batchLogger.DisplayLog();
                // The run is closed last, after the log is displayed, so every detail row for the
                // run is already written.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.SERVICE_PROVIDER, onlineBatchProcessDtoStart.BatchId);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeServiceProviderBatchProcess()");
            return batchResponse;
        }

        /// <summary>
        /// Returns zero for any input; the list is not read.
        /// </summary>
        private int emailNotificationForServiceProvider(List<int> listOfAcc)
        {
            int count=0;
            return count;
        }

        #endregion Methods
    }
}
