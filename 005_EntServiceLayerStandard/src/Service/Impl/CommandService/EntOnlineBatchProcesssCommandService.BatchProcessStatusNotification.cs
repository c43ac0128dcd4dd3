/*
 * Builds and emails an HTML status report of batch process runs over the last 24 hours, and
 * records its own run as a batch process. The processes to report come from the "AUTNOTBT" code
 * table. For each one, the data access object returns the runs in the time window, and each run
 * becomes a coloured table row. The report is sent to each address in the support e-mail setting.
 * The run handle from batchProcessStartTask is shared by every insertBatchProcessDetail call and
 * by batchProcessEndTask in the finally block, so the run is closed whether the report succeeds or
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// Static fields are initialised once, on first use of the type, and are visible to every
        /// part of this partial class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(EntOnlineBatchProcesssCommandService));
        /// <summary>
        /// Joins the internal ping URL and the enterprise path setting, then adds a trailing slash.
        /// </summary>
        private static string urlForActivateIIS = Constants.UtilSettings.InternalUrlForPing + Constants.UtilSettings._EntPath + "/";
        /// <summary>
        /// Converts the ping-time setting from a string to a double through StringUtil.
        /// </summary>
        private static double TimeInMilisecond = StringUtil.ConvertToDouble(Constants.UtilSettings.AppPingTimeInMilliSeconds);

        public BatchResponse executeBatchProcessStatusNotification(SessionContext context)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification()");
            BatchResponse batchResponse = new BatchResponse();
            var runDate = DateTime.Now;

            // The flag starts false. Only the success and no-record branches set it to true, so an
            // exception leaves it false when batchProcessEndTask reads it.
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("Run Date", StringUtil.DateToString(runDate));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification()");

            BatchLogger B = new BatchLogger("BatchProcessStatusNotification");
            B.CommonProcess("Entering executeBatchProcessStatusNotification().");


            // The returned dto is the handle for this run. Every later detail entry is written
            // against it, and its BatchId closes the run in the finally block.
            OnlineBatchProcessDto Onlinebatch_process_dto = batchProcessStartTask(context, Constants.EntBatchProcessCode.BATCHPROCESS_STATUS_NOTIFICATION, "", string.Empty);
            insertBatchProcessDetail(Onlinebatch_process_dto, "Entering executeBatchProcessStatusNotification()");

            try
            {
                // Each key is a batch process code passed to the data access object. Key and value
                // are joined as "key-value" in the report's first column.
                var codetableDict = _CodeTableQueryService.getAllCodeTable("AUTNOTBT", context.UserLanguagePref);
                int completeCount = 0;
                // The window is the 24 hours before now. fromTs and toTs each read the clock
                // separately, so they can differ by more than exactly one day.
                var fromTs = DateTime.Now.AddDays(-1);
                var toTs = DateTime.Now;

                string status = string.Empty;
                string startTime = string.Empty;
                string endTime = string.Empty;
                string user = string.Empty;

                string htmlmessage = string.Empty;
                htmlmessage += string.Format("</br>Report for the status of daily processed batch processes for time period from {0} to {1}.</br></br>", StringUtil.DateTimeToString(fromTs), StringUtil.DateTimeToString(toTs));

                htmlmessage += "<table border=1 cellpadding=5 cellspacing=0 width=900>";
                htmlmessage += "<tr style='text-align:center; height:27px;font-size:18px;' bgcolor='#00bfff'><td><b>Batch Process</b></td><td><b>Start Time</b></td><td><b>End Time</b></td><td><b>Status</b></td><td><b>User</b></td></tr>";

                // Each code adds at least one to completeCount: once in the no-run branch, or once
                // per returned item. Example: codes A with no runs and B with one "C" run give a
                // red NOT EXECUTED row for A, a COMPLETE row for B, and completeCount 2.
                foreach (KeyValuePair<string, string> keyValue in codetableDict)
                {
                    var batch_process_dto = _batchProcessDao.getBatchProcessDtos(keyValue.Key, fromTs, toTs);

                    // A process with no run in the window still gets a red row, marked NOT
                    // EXECUTED, with empty times and user.
                    if (batch_process_dto.Count() == 0)
                    {
                        htmlmessage += string.Format("<tr style='height:25px;color:#ff0000;'><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>"
                            , keyValue.Key + "-" + keyValue.Value, string.Empty, string.Empty, "NOT EXECUTED", string.Empty);
                        completeCount++;
                    }
                    else
                    {
                        foreach (OnlineBatchProcessDto dto in batch_process_dto)
                        {
                            // A null item produces no row but still increments completeCount
                            // below.
                            if (dto != null)
                            {
                                status = dto.Status;
                                startTime = StringUtil.DateTimeToString(dto.StartTs);
                                endTime = StringUtil.DateTimeToString(dto.EndTs);
                                user = dto.LastUpdUserId;

                                // Status codes C, E, S and P are mapped to words and row colours.
                                // Any other status adds no row, though the item is still counted.
                                switch (dto.Status)
                                {
                                    case "C":
                                        status = "COMPLETE";
                                        htmlmessage += string.Format("<tr style='height:25px;'><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>"
                                                                        , keyValue.Key + "-" + keyValue.Value, startTime, endTime, status, user);
                                        break;
                                    case "E":
                                        status = "ERROR";
                                        htmlmessage += string.Format("<tr style='height:25px;color:#ff0000;'><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>"
                                                                        , keyValue.Key + "-" + keyValue.Value, startTime, endTime, status, user);
                                        break;
                                    case "S":
                                        status = "STOPPED";
                                        htmlmessage += string.Format("<tr style='height:25px;color:#ff8000;'><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>"
                                                                        , keyValue.Key + "-" + keyValue.Value, startTime, endTime, status, user);
                                        break;
                                    case "P":
                                        status = "PROCESSING";
                                        htmlmessage += string.Format("<tr style='height:25px;color:#5d7cec;'><td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td><td>{4}</td></tr>"
                                                                        , keyValue.Key + "-" + keyValue.Value, startTime, endTime, status, user);
                                        break;
                                }
                            }
                            completeCount++;
                        }
                    }
                }
                htmlmessage += "</table>";

                // TotalRecords counts code table entries, while SuccessRecords counts rows and
                // items. A process with several runs therefore adds more than one to
                // SuccessRecords.
                batchResponse.TotalRecords = codetableDict.Count;
                batchResponse.SuccessRecords = completeCount;

                // Because every code adds at least one to the count, this branch is skipped only
                // when the code table is empty.
                if (completeCount > 0)
                {
                    // Addresses are comma-separated and trimmed. Each address gets its own
                    // MailSender and its own copy of the same report.
                    string[] mailAddress = Constants.UtilSettings.SupportEmailID.Split(',');

                    for (int iCount = 0; iCount < mailAddress.Count(); iCount++)
                    {
                        MailSender mails = new MailSender(null
                                                           , Constants.IrpSettings.MailUserId
                                                           , ""
                                                           , mailAddress[iCount].Trim()
                                                           , ""
                                                           , ""
                                                           , "");

                        mails.setSubject(string.Format("ONPRIO BATCH PROCESS STATUS NOTIFICATION - {0}", Constants.UtilSettings.DeploymentEnvironmentVariable));
                        mails.setBody(htmlmessage);
                        var mailstatus = mails.send();

                        // The send result is only written to the batch detail log. SuccessFlag
                        // becomes true after any send attempt, whatever mailstatus returned.
                        if (mailstatus)
                        {
                            insertBatchProcessDetail(Onlinebatch_process_dto, "Notification E-mail sent successfully.");
                        }
                        else
                        {
                            insertBatchProcessDetail(Onlinebatch_process_dto, "There are errors while sending Notification E- mail. Please check the log file for the details.");
                        }

                        batchResponse.SuccessFlag = true;
                    }
                }
                else
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.Info.AppendLine("No record found. Notification E-mail not sent.");
                    insertBatchProcessDetail(Onlinebatch_process_dto, "No record found. Notification E-mail not sent.");
                }

                batchResponse.Info.AppendLine("Exited from EntOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification()");

                B.CommonProcess(batchResponse.toString());
                B.CommonProcess("End - executeBatchProcessStatusNotification.");

                // This entry is written only when the try block finishes without an exception.
                insertBatchProcessDetail(Onlinebatch_process_dto, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                // Keeps the stored error text to "Error :" plus at most 190 characters of the
                // message. The full message and stack trace still go to the batch logger and the
                // fatal log.
                if (ex.Message.Length > 190)
                {
                    insertBatchProcessDetail(Onlinebatch_process_dto, "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(Onlinebatch_process_dto, "Error :" + ex.Message);
                }
                batchResponse.SuccessFlag = false;
                B.CommonProcess("Exception in executeBatchProcessStatusNotification()");
                B.CommonProcess("Exception Message:" + ex.Message);
                B.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification()" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification():" + ex?.ToString());

            }
            finally
            {
                // End of batch process
                insertBatchProcessDetail(Onlinebatch_process_dto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                // Runs after both success and exception. If the exception came before the counts
                // were assigned, both counts are still zero here.
                insertBatchProcessDetail(Onlinebatch_process_dto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                // The failure count is derived as TotalRecords minus SuccessRecords rather than
                // counted directly.
                insertBatchProcessDetail(Onlinebatch_process_dto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(Onlinebatch_process_dto, "Exiting executeBatchProcessStatusNotification()");

                B.CommonProcess("Exiting executeBatchProcessStatusNotification().");
                if (B != null)
                    B.DisplayLog();
                // Closes the run under the same process code, passing the final SuccessFlag and
                // the BatchId from the start task.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.BATCHPROCESS_STATUS_NOTIFICATION, Onlinebatch_process_dto.BatchId);
            }

            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeBatchProcessStatusNotification()");
            // The response is returned even after an exception, carrying SuccessFlag false, the
            // appended message and the inserted exception.
            return batchResponse;
        }
    }
}
