/*
 * Deletes old files under the configured output folder as a tracked batch run. The run opens a
 * batch header and starts a keep-alive task, then removes each file whose last write time is
 * before a computed cutoff; in mode "V" it only counts them. It then writes the counts, closes the
 * batch and mails a summary. The keep-alive task and the closing steps share one cancellation
 * token source, which is cancelled last. An overload of batchProcessStartTask takes the session
 * context as its last argument.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// batchProcessStartTask in the form some jobs call it, with the session context last.
        /// </summary>
        public OnlineBatchProcessDto batchProcessStartTask(String batchProcessCode, String subBatchProcess, String ProcessMode, SessionContext context)
        {
            // The values are forwarded unchanged; only their order differs from the main overload.
            return batchProcessStartTask(context, batchProcessCode, subBatchProcess, ProcessMode);
        }

        #region Execute Purge Customer Batch Process
        /// <summary>
        /// Purges the batch output (reports, XML and log files under OutPutPath) older than the run
        /// limit, in the steps of the other batch jobs: start row, detail rows, log, end row, mail.
        /// runYearOrDate is a number of months back from today or a date; the limit may not come
        /// closer to today than MonthRangeSafetyForPurgeReports months. Nothing is purged unless
        /// IsPurgeAllow is "Y". Operation mode "V" only counts the files that would go.
        /// </summary>
        public BatchResponse executePurgeBatchProcess(string runYearOrDate, string operationMode, SessionContext sessionContext, string applicationType = "ALL")
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executePurgeBatchProcess()");

            BatchResponse batchResponse = new BatchResponse();
            batchResponse.SuccessFlag = true;
            batchResponse.AddPara("Run Year Or Date", runYearOrDate);
            batchResponse.AddPara("Operation Mode", operationMode);
            batchResponse.AddPara("Application Type", applicationType);
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executePurgeBatchProcess()");

            BatchLogger batchLogger = new BatchLogger("Purge");
            batchLogger.CommonProcess("Entering executePurgeBatchProcess().");
            // The header is created before the try block because the catch and finally blocks
            // write details against it. If this call throws, no keep-alive task starts and no end
            // task is recorded.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(sessionContext, Constants.EntBatchProcessCode.PURGE, applicationType, operationMode);
            insertBatchProcessDetail(batchProcess, "Entering executePurgeBatchProcess().");

            CancellationTokenSource tokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = tokenSource.Token;
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PURGE, cancellationToken, tokenSource), cancellationToken);

            try
            {
                // The check sits inside the try block, so a refusal is recorded as a failed run
                // with zero counts, and the end task and mail still run.
                if (!StringUtil.equalsIgnoreCase(UtilSettings.IsPurgeAllow, "Y"))
                {
                    throw new Exception("Purge is not allowed (IsPurgeAllow).");
                }
                DateTime purgeBefore;
                int months;
                // A whole number is taken as months back from midnight today. For example, "6"
                // gives today minus six months. A negative number gives a cutoff after today,
                // which the safety check rejects when its setting parses.
                if (int.TryParse(runYearOrDate, out months))
                {
                    purgeBefore = DateTime.Today.AddMonths(-months);
                }
                else if (!DateTime.TryParse(runYearOrDate, out purgeBefore))
                {
                    throw new Exception("Run year or date is not a number of months or a date: " + runYearOrDate);
                }
                int safetyMonths;
                // If the setting does not parse as an integer, no safety limit applies. With a
                // setting of 12, a value of "6" is rejected because that cutoff is later than
                // twelve months back, while "13" passes.
                if (int.TryParse(UtilSettings.MonthRangeSafetyForPurgeReports, out safetyMonths) && purgeBefore > DateTime.Today.AddMonths(-safetyMonths))
                {
                    throw new Exception("Purge date " + StringUtil.DateToString(purgeBefore) + " is within the last " + safetyMonths + " months.");
                }
                insertBatchProcessDetail(batchProcess, "Purging files older than " + StringUtil.DateToString(purgeBefore));
                batchLogger.CommonProcess("Start - Purge batch process, files older than " + StringUtil.DateToString(purgeBefore));

                DirectoryInfo outputFolder = new DirectoryInfo(_iUtilSettings.OutPutPath);
                // A missing folder is not an error, and the run completes with zero records.
                if (outputFolder.Exists)
                {
                    // Subfolders are searched too. Only files are removed, and directories are
                    // left in place.
                    foreach (FileInfo file in outputFolder.GetFiles("*.*", SearchOption.AllDirectories))
                    {
                        // The comparison is strict, so a file written exactly at the cutoff is
                        // kept.
                        if (file.LastWriteTime >= purgeBefore)
                        {
                            continue;
                        }
                        // TotalRecords counts every file older than the cutoff. SuccessRecords
                        // counts those deleted, or all of them in mode "V". A failed deletion is
                        // logged and the loop goes on, so the difference between the two counts is
                        // the failures.
                        batchResponse.TotalRecords++;
                        try
                        {
                            // The comparison is case-sensitive, so any value other than exactly
                            // "V", including "v", deletes files.
                            if (operationMode != "V")
                            {
                                file.Delete();
                            }
                            batchResponse.SuccessRecords++;
                        }
                        catch (Exception ex)
                        {
                            batchLogger.CommonProcess("Could not purge " + file.FullName + ": " + ex.Message);
                        }
                    }
                }
                insertBatchProcessDetail(batchProcess, "Successfully Completed.");
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                // Error text is capped at 190 characters of the message. For example, a
                // 300-character message is stored as "Error :" plus its first 190 characters.
                if (ex.Message.Length > 190)
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message.Substring(0, 190));
                else
                    insertBatchProcessDetail(batchProcess, "Error :" + ex.Message);
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executePurgeBatchProcess(): " + ex);
            }
            finally
            {
                batchResponse.Info.AppendLine("Exit from EntOnlineBatchProcesssCommandService.executePurgeBatchProcess()");
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - Purge batch process.");
                insertBatchProcessDetail(batchProcess, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executePurgeBatchProcess()");
                batchLogger.CommonProcess("Exiting executePurgeBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
                try
                {
                    // The end task is recorded before the mail is sent, so a mail failure cannot
                    // leave the batch open.
                    batchProcessEndTask(sessionContext, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PURGE, batchProcess.BatchId);

                    Mailsender("Purge Batch Process", batchLogger, batchResponse, sessionContext);
                }
                finally
                {
                    // Cancelling in this inner finally stops the keep-alive task even when the end
                    // task or the mail throws.
                    tokenSource.Cancel();
                }
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executePurgeBatchProcess()");
            return batchResponse;
        }
        #endregion
    }
}
