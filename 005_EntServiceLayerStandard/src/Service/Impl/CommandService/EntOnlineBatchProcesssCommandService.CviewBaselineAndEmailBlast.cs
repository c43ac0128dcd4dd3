/*
 * Runs two batch jobs that share the batch-row bookkeeping, the log helpers and the result mail.
 * The permit CVIEW baseline moves the previous run's output into a time-stamped archive, calls the
 * baseline generator, writes a per-run log file and appends to a shared XML log, and then ends the
 * batch and mails the result. A keep-alive task runs beside the work and is cancelled once it
 * ends. The email blast sends one message to each fleet address picked by the program flags,
 * counts total and successful sends, and records the counts, ends the batch and mails a summary
 * even after an exception. The async entry points unpack an ArrayList from an object array and
 * call the synchronous methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class EntOnlineBatchProcesssCommandService
    {
        #region Permit CVIEW Baseline
        /// <summary>
        /// Runs the permit CVIEW baseline for one operation code, in the same steps as
        /// executePermitCviewDaily: archive the previous output, generate, log to the batch row and
        /// the log files, end the batch and mail the result.
        /// </summary>
        public BatchResponse executePermitCviewBaseline(SessionContext context, string cviewoperationCode, bool isOffline)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger();
            StringBuilder sbBatchInfo = new StringBuilder();
            StringBuilder sbXmlInfo = new StringBuilder();
            // Starts as NoError and changes only when the generator returns another code or an
            // exception is caught.
            int ReturnCode = Constants.ReturnCode.NoError;
            // The same source and its token go to the keep-alive task, and the outer finally
            // cancels it through this source.
            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();
            CancellationToken cancellationToken = cancellationTokenSource.Token;

            // sbBatchInfo becomes the per-run log file; sbXmlInfo is appended to one XML log file
            // kept across runs.
            sbBatchInfo.AppendLine("Starting process for Permit baseline " + cviewoperationCode);
            sbXmlInfo.AppendLine("Starting procees for Permit baseline on Date " + DateTime.Now.ToString());
            // The operation code is passed to the start task, which returns the batch row that the
            // later detail, end and mail steps use.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE, cviewoperationCode, string.Empty);
            // The operation code is stored in EmailAddr and saved before the first detail line is
            // written.
            batchProcess.EmailAddr = cviewoperationCode;
            _batchProcessDao.updateBatchProcess(batchProcess);
            insertBatchProcessDetail(batchProcess, "Starting process for Permit baseline " + cviewoperationCode);
            // The keep-alive starts just before the try whose finally cancels it.
            Task task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE, cancellationToken, cancellationTokenSource), cancellationToken);
            try
            {
                // The inner try lets the inner finally write both log files even when archiving or
                // generation throws. Only an exception raised inside that finally reaches the
                // outer catch.
                try
                {
                    // Archiving runs first, so the previous run's files are moved out before new
                    // ones are written. If archiving throws, generation is skipped and the run is
                    // marked as an error.
                    createArchiveForPermitCview("PermitCviewBaseline");
                    ReturnCode = _permitBaselineCommandService.executePermitCVIEWBaseLine(cviewoperationCode, sbBatchInfo, sbXmlInfo, batchProcess, context, string.Empty);
                }
                catch (Exception ex)
                {
                    ReturnCode = Constants.ReturnCode.Error;
                    // The message is cut to its first 190 characters, the same cap the other
                    // handlers use.
                    insertBatchProcessDetail(batchProcess, "Error :" + (ex.Message.Length > 190 ? ex.Message.Substring(0, 190) : ex.Message));
                }
                finally
                {
                    // Any code other than NoError takes the error branch, whether the generator
                    // returned it or the catch above set it.
                    if (ReturnCode == Constants.ReturnCode.NoError)
                    {
                        sbBatchInfo.AppendLine("");
                        sbBatchInfo.AppendLine("Process completed successfully.");
                        sbXmlInfo.AppendLine("Process completed on Date " + DateTime.Now.ToString());
                        insertBatchProcessDetail(batchProcess, "Process completed successfully.");
                    }
                    else
                    {
                        // Append adds no line break, so in the XML log, which is opened in append
                        // mode, text from the next run continues on the same line.
                        sbBatchInfo.Append("Error in file generation for one or more transactions.");
                        sbXmlInfo.Append("Error in file generation for one or more transactions.");
                        insertBatchProcessDetail(batchProcess, "Error in file generation for one or more transactions.");
                    }

                    // The log folder sits under PermitCviewBaseline\ENT, which
                    // createArchiveForPermitCview empties at the start of the next run, so each
                    // run's log is moved into that run's archive.
                    String logPath = _iUtilSettings.OutPutPath + "PermitCviewBaseline\\ENT\\" + UtilSettings.LogFilesFolderName + "\\";
                    if (!Directory.Exists(logPath))
                    {
                        Directory.CreateDirectory(logPath);
                    }
                    // The yyyy.MM.dd.HH.mm.ss.fff stamp gives each run its own file name.
                    // batchLogger keeps this path and is later passed to Mailsender.
                    batchLogger.FinalPath = logPath + UtilSettings.logFileName + DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff") + Constants.FileFormats.TXT;
                    StreamWriter batchLogFile = new System.IO.StreamWriter(batchLogger.FinalPath);
                    batchLogFile.Write(sbBatchInfo.ToString());
                    batchLogFile.Close();

                    // The XML log sits at the PermitCviewBaseline root, outside ENT, so it is
                    // never archived and grows with every run.
                    StreamWriter xmlLogFile = new StreamWriter(_iUtilSettings.OutPutPath + "PermitCviewBaseline\\" + UtilSettings.LogXmlFileName, true);
                    xmlLogFile.Write(sbXmlInfo.ToString());
                    xmlLogFile.Close();
                }
                // This is reached only if the inner finally finished without throwing.
                batchResponse.SuccessFlag = (ReturnCode == Constants.ReturnCode.NoError);
            }
            catch (Exception ex)
            {
                // This runs only when writing a log file or a detail line in the inner finally
                // throws, because the inner catch has already handled errors from archiving and
                // generation.
                batchResponse.SuccessFlag = false;
                insertBatchProcessDetail(batchProcess, "Error :" + (ex.Message.Length > 190 ? ex.Message.Substring(0, 190) : ex.Message));
            }
            finally
            {
                // The keep-alive is cancelled on every path out of the try.
                cancellationTokenSource.Cancel();
            }
            // The end task and the mail run outside any try, so an exception from either goes to
            // the caller after the keep-alive has already been cancelled.
            batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE, batchProcess.BatchId);

            Mailsender("Permit CVIEW Baseline", batchLogger, batchResponse, context);

            return batchResponse;
        }
        #endregion

        /// <summary>
        /// Moves the files a previous run left in OutPutPath + processFolder + "\ENT\" (the XML
        /// and log folders) into a time-stamped Archive folder beside them, so a new run starts
        /// with empty output folders.
        /// </summary>
        private void createArchiveForPermitCview(string processFolder)
        {
            // This is the folder the previous run wrote into, with its XML and log subfolders.
            string filesPath = _iUtilSettings.OutPutPath + processFolder + "\\ENT\\";
            DirectoryInfo diFilesIn = new DirectoryInfo(filesPath);
            if (!diFilesIn.Exists)
            {
                // With no previous output there is nothing to move, and no Archive folder is
                // created.
                return;
            }
            // Archive is a sibling of ENT, so the files moved there are not found again by the
            // enumeration below. The month-first stamp with milliseconds gives each run a new
            // folder.
            DirectoryInfo diFilesArchive = new DirectoryInfo(_iUtilSettings.OutPutPath + processFolder + "\\Archive\\" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
            if (!diFilesArchive.Exists)
            {
                diFilesArchive.Create();
            }
            // AllDirectories lists the files in every subfolder. The subfolders themselves stay,
            // empty, for the new run.
            foreach (FileInfo file in diFilesIn.GetFiles("*.*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(diFilesArchive.FullName, Path.GetRelativePath(diFilesIn.FullName, file.FullName));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                // FileInfo.MoveTo throws if the target exists, and any exception here goes to the
                // caller's inner catch.
                file.MoveTo(target);
            }
        }

        #region Email Blast
        public void executeEmailBlastAsync(Object obj)
        {
            // [SessionContext, subject, body, isEnt, isIrp, isIfta], as executeEmailBlast takes them.
            ArrayList paraList = (ArrayList)((Object[])obj)[0];
            // The caller must put the SessionContext first in the list. A different type or order
            // makes these casts throw.
            SessionContext context = (SessionContext)paraList[0];
            // Convert.ToBoolean accepts bool or "True"/"False" strings. The returned BatchResponse
            // is not passed back, so a caller on this path sees only the batch row and the mail.
            BatchResponse batchResponse = executeEmailBlast(context, (string)paraList[1], (string)paraList[2],
                Convert.ToBoolean(paraList[3]), Convert.ToBoolean(paraList[4]), Convert.ToBoolean(paraList[5]));
        }

        /// <summary>
        /// Sends one mail with the given subject and body to the address of every fleet of the
        /// chosen programs. A failed address is counted and logged; the others are still sent.
        /// </summary>
        public BatchResponse executeEmailBlast(SessionContext context, string emailSubject, string emailBody, bool isEnt, bool isIrp, bool isIfta)
        {
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeEmailBlast()");
            BatchResponse batchResponse = new BatchResponse();
            // The log is named EmailBlast and collects per-address failures as well as the
            // summary.
            BatchLogger batchLogger = new BatchLogger("EmailBlast");
            batchLogger.CommonProcess("Entering executeEmailBlast().");
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, Constants.EntBatchProcessCode.EMAIL_BLAST, string.Empty, string.Empty);
            insertBatchProcessDetail(batchProcess, "Entering executeEmailBlast()");
            try
            {
                // The DAO chooses the fleets from the three program flags, and the method sends
                // nothing else.
                List<FleetDto> fleetDtos = _entClientDao.getEmailBlastFleetDtos(isEnt, isIrp, isIfta);
                foreach (FleetDto fleetDto in fleetDtos)
                {
                    // Blank addresses are skipped before counting, so they appear in neither the
                    // total nor the failure count.
                    if (StringUtil.isBlank(fleetDto.getEmailId()))
                        continue;
                    batchResponse.TotalRecords++;
                    try
                    {
                        EmailVo email = new EmailVo();
                        email.Subject = emailSubject;
                        email.Message = emailBody;
                        // Each mail goes out under the ENT application with an empty list and the
                        // EMAIL_BLAST code, and the returned AppErrors decides success.
                        AppErrors errors = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string>(), email,
                            fleetDto.getEmailId(), Constants.EntBatchProcessCode.EMAIL_BLAST, "Email", null);
                        // A null from extractErrors counts as a success. Anything else is logged
                        // as not sent, without the errors.
                        if (Constants.AppUtil.extractErrors(errors) == null)
                            batchResponse.SuccessRecords++;
                        else
                            batchLogger.CommonProcess("Mail not sent to " + fleetDto.getEmailId());
                    }
                    catch (Exception ex)
                    {
                        // Catching here keeps one bad address from stopping the loop. That address
                        // counts as a failure, since SuccessRecords was not incremented.
                        batchLogger.CommonProcess("Mail not sent to " + fleetDto.getEmailId() + ": " + ex.Message);
                    }
                }
                // This is true even when every send failed. Only an exception outside the
                // per-address try, such as from the fleet query, gives false.
                batchResponse.SuccessFlag = true;
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                // The detail is capped at 190 characters of message after the "Error:" prefix.
                insertBatchProcessDetail(batchProcess, "Error:" + (ex.Message.Length > 190 ? ex.Message.Substring(0, 190) : ex.Message));
                batchResponse.InsertException(ex);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeEmailBlast():" + ex);
            }
            finally
            {
                batchLogger.CommonProcess(batchResponse.toString());
                insertBatchProcessDetail(batchProcess, "Total No. of Records:" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(batchProcess, "Successful Records:" + batchResponse.SuccessRecords.ToString());
                // Failures are attempted minus sent. For example, 12 fleets with an address and 9
                // sends give 3.
                insertBatchProcessDetail(batchProcess, "Failure Records:" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(batchProcess, "Exiting executeEmailBlast()");
                batchLogger.CommonProcess("Exiting executeEmailBlast().");
                batchLogger.DisplayLog();
                // The finally ends the batch and mails the summary on every path. The blast's own
                // subject becomes the summary mail's title.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.EMAIL_BLAST, batchProcess.BatchId);
                Mailsender(emailSubject, batchLogger, batchResponse, context);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeEmailBlast()");
            return batchResponse;
        }
        #endregion

        #region Resubmit paid transactions
        public void executeResubmitPaidTransactionBatchProcessAsync(Object obj)
        {
            ArrayList paraList = (ArrayList)((Object[])obj)[0];
            SessionContext context = (SessionContext)paraList[0];
            // Only the SessionContext is read from the list; any other entries are ignored, and
            // the response is not passed back.
            BatchResponse batchResponse = resubmitPaidTransactionBatchProcess(context);
        }
        #endregion
    }
}
