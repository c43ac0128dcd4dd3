/*
 * Runs several enterprise batch jobs and wraps each in the same lifecycle: a start record from
 * batchProcessStartTask, progress lines through insertBatchProcessDetail, a BatchLogger trace, a
 * closing batchProcessEndTask and a notification email from Mailsender. The jobs are business
 * period opening, external user creation, and census and carrier/vehicle file uploads. The actual
 * work is delegated to injected services, which return AppErrors or a BatchResponse that this code
 * turns into the success flag and record counts. The Async variants unpack an object array holding
 * an ArrayList of arguments and discard the result, so their outcome shows only in batch records,
 * logs and mail. The two file uploads also keep a background keep-alive task running and, on
 * success, archive and then delete the source file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using Unity;
using Newtonsoft.Json;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json.Linq;
using static NPOI.HSSF.UserModel.HeaderFooter;
using File = System.IO.File;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Enterprise Online Batch Process Command Service Implementation Class
    /// </summary>
    public partial class EntOnlineBatchProcesssCommandService : IEntOnlineBatchProcesssCommandService
    {
        /// <summary>
        /// To generate the table in notification file
        /// </summary>
        /// <param name="batchResponse">parameter1</param>
        /// <param name="totalRecord">parameter2</param>
        /// <param name="recordType">parameter3</param>
        private void generateTableInNotificationFile(BatchResponse batchResponse, List<Tuple<string, string, string, string, string, string, string>> totalRecord, Boolean recordType)
        {
            // Appends a fixed-width text table to batchResponse.Info: a header, an underline row,
            // one line per tuple and a total count. recordType true gives the five-column layout,
            // and false adds old and new VIN columns taken from Item5. Item1 to Item4 and Item7
            // must be non-null, because ToString is called on each of them.
            batchResponse.Info.AppendLine();
            // count is incremented once per tuple in either branch, so the printed total equals
            // totalRecord.Count. An empty list still prints both header rows and "Total Records
            // :0".
            int count = 0;
            if (recordType == true)
            {
                // Header cells are centred within fixed widths of 14, 12, 14, 15 and 9. The data
                // rows below build their columns with StringUtil.leftPad and empty spacer cells
                // instead.
                batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) +
                                            StringUtil.center("FLEET NO.", 12) +
                                            StringUtil.center("FL EXP YEAR", 14) +
                                            StringUtil.center("FL EXP MONTH", 15) +
                                            StringUtil.center("STATUS", 9));
                batchResponse.Info.AppendLine(StringUtil.center("___________", 14) +
                                            StringUtil.center("_________", 12) +
                                            StringUtil.center("___________", 14) +
                                            StringUtil.center("____________", 15) +
                                            StringUtil.center("______", 9));
                foreach (var Error in totalRecord)
                {
                    string error = string.Empty;
                    // Each row is account (Item1) at width 10, fleet (Item2) at 10, expiry year
                    // (Item3) at 4, expiry month (Item4) at 8 and status (Item7) at 4. Empty
                    // spacer cells of widths 2, 11, 6, 5 and 5 sit between and after them. Item5
                    // is not printed in this layout.
                    error = StringUtil.leftPad(Error.Item1.ToString(), 10) +
                            StringUtil.leftPad(string.Empty, 2) +
                            StringUtil.leftPad(Error.Item2.ToString(), 10) +
                            StringUtil.leftPad(string.Empty, 11) +
                            StringUtil.leftPad(Error.Item3.ToString(), 4) +
                            StringUtil.leftPad(string.Empty, 6) +
                            StringUtil.leftPad(Error.Item4.ToString(), 8) +
                            StringUtil.leftPad(string.Empty, 5) +
                            StringUtil.leftPad(Error.Item7.ToString(), 4) +
                            StringUtil.leftPad(string.Empty, 5);
                    batchResponse.Info.AppendLine(error);
                    count++;
                }
            }
            else
            {
                batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) +
                                            StringUtil.center("FLEET NO.", 12) +
                                            StringUtil.center("FL EXP YEAR", 14) +
                                            StringUtil.center("FL EXP MONTH", 15) +
                                            StringUtil.center("OLD VIN", 20) +
                                            StringUtil.center("NEW VIN", 20) +
                                            StringUtil.center("STATUS", 9));
                batchResponse.Info.AppendLine(StringUtil.center("___________", 14) +
                                            StringUtil.center("_________", 12) +
                                            StringUtil.center("___________", 14) +
                                            StringUtil.center("____________", 15) +
                                            StringUtil.center("_________________", 20) +
                                            StringUtil.center("_________________", 20) +
                                            StringUtil.center("_________", 12));
                foreach (var Error in totalRecord)
                {
                    string error = string.Empty;
                    // records defaults to two empty strings so the VIN columns stay blank, rather
                    // than indexing out of range, when Item5 is null, empty or has no comma.
                    string[] records = new string[] { "", "" };
                    if (!string.IsNullOrEmpty(Error.Item5) && Error.Item5.Contains(","))
                    {
                        // Item5 is read as "oldVin,newVin", so "A1,B2" gives records ["A1","B2"].
                        // A string that contains a comma always splits into at least two parts,
                        // and any parts after the second are ignored.
                        records = Error.Item5.Split(',');
                    }
                    // Same first four columns as the short layout, then the old VIN at width 18,
                    // the new VIN at 21 and status (Item7) at 13.
                    error = StringUtil.leftPad(Error.Item1.ToString(), 10) +
                           StringUtil.leftPad(string.Empty, 2) +
                           StringUtil.leftPad(Error.Item2.ToString(), 10) +
                           StringUtil.leftPad(string.Empty, 11) +
                           StringUtil.leftPad(Error.Item3.ToString(), 4) +
                           StringUtil.leftPad(string.Empty, 6) +
                           StringUtil.leftPad(Error.Item4.ToString(), 8) +
                           StringUtil.leftPad(string.Empty, 5) +
                           StringUtil.leftPad(records[0].ToString(), 18) +
                           StringUtil.leftPad(records[1].ToString(), 21) +
                           StringUtil.leftPad(Error.Item7.ToString(), 13) +
                           StringUtil.leftPad(string.Empty, 5);
                    batchResponse.Info.AppendLine(error);
                    count++;
                }
            }
            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine("Total Records :" + count.ToString());
            batchResponse.Info.AppendLine();
        }

        /// <summary>
        /// To mail sender after the batch process completed.
        /// </summary>
        /// <param name="AssignedUser">parameter1</param>
        /// <param name="batchlogger">parameter2</param>
        /// <param name="batchResponse">parameter3</param>
        /// <param name="sessionContext">parameter4</param>
        private void Mailsender(String AssignedUser, BatchLogger batchlogger, BatchResponse batchResponse, SessionContext sessionContext)
        {
            try
            {
                // A missing UserId is filled with the configured batch user before sending. This
                // writes to the caller's SessionContext, so the change remains after the method
                // returns.
                if (sessionContext.UserId == null)
                {
                    sessionContext.UserId = UtilSettings.BatchLastUpdUserId;
                }
                // The general EmailVo fields carry batch data. AssignedUser holds the batch job
                // title, Assignment the run parameters from batchResponse.Paras, PermitCategory
                // and PermitType the upper-cased success or failure wording chosen by SuccessFlag,
                // and AssignedWorkGroup today's date as text.
                EmailVo email = new EmailVo();
                email.Subject = AppResources.lblcartCleanBatch;
                email.MtUrl = UtilSettings.AppUrlPathForEmailNotification;
                email.AssignedUser = AssignedUser;
                email.Assignment = batchResponse.Paras;
                email.PermitCategory = batchResponse.SuccessFlag ? AppResources.lblsuccessfull.ToUpper() : AppResources.lblfailed.ToUpper();
                email.PermitType = batchResponse.SuccessFlag ? AppResources.lblsuccess.ToUpper() + "!" : AppResources.lblfailed.ToUpper() + "!";
                DateTime dt = DateTime.Now.Date;
                email.AssignedWorkGroup = StringUtil.DateToString(dt);
                String messageType = NotificationType.BATCH_NOTIFICATION;
                String response = string.Empty;
                // The batch log at batchlogger.FinalPath is the only attachment. Each caller in
                // this class calls DisplayLog on that logger before it calls Mailsender.
                response = _CorrespondenceCommandService.sendEmailForAllApp(
                            sessionContext,
                            "ENT",
                            new List<string>() { batchlogger.FinalPath },
                            email,
                            "",
                            messageType,
                            "Email",
                            null).ToString();
            }
            catch (Exception e)
            {
                // Send failures are logged and rethrown, so the exception leaves the calling batch
                // method and its return statement is skipped. In every caller here,
                // batchProcessEndTask has already closed the batch by then.
                logger.info("Error While Sending mail-" + e?.ToString());
                throw;
            }
        }

        #region OpenBusinessPeriodbatchProcess
        public BatchResponse executeOpenBusinessPeriodbatchProcess(string[] locations, string[] executionModeCodes, string[] executionModes, DateTime busDate, SessionContext context)
        {
            // Opens a business period for the given locations by delegating to the internet cash
            // drawer service, framed by the standard start, detail and end batch records and a
            // closing email. Exceptions from the delegated call are caught and stored in the
            // response, not rethrown, so the caller gets a BatchResponse unless the closing email
            // fails.
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess()");
            BatchResponse batchResponse = new BatchResponse();
            DateTime StartDate = DateTime.Today;
            batchResponse.SuccessFlag = false;
            // These parameters are kept in batchResponse.Paras and later become the email's
            // Assignment field in Mailsender.
            batchResponse.AddPara("Run Date", StringUtil.DateToString(DateTime.Today));
            batchResponse.AddPara("Service Location", StringUtil.getCommaSeparatedStringFromArray(locations));
            batchResponse.AddPara("Execution Mode", StringUtil.getCommaSeparatedStringFromArray(executionModes));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess()");
            BatchLogger batchlogger = new BatchLogger("OpenBusinessPeriod");
            batchlogger.CommonProcess("Entering executeOpenBusinessPeriodbatchProcess().");
            string transDetail = string.Empty;
            // Joins the execution mode names with commas for the batch start record, so ["A","B"]
            // gives "A,B" and an empty array leaves transDetail empty. tac only records whether
            // the first mode has already been written.
            int tac = 0;
            foreach (var execmode in executionModes)
            {
                if (tac > 0)
                {
                    transDetail = transDetail + ',' + execmode;
                    tac++;
                }
                else
                {
                    transDetail = execmode;
                    tac++;
                }
            }
            // This start call uses the overload that takes the process code first and the context
            // last, unlike the other methods here. The returned DTO supplies the BatchId that
            // every detail record and batchProcessEndTask rely on.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(Constants.EntBatchProcessCode.OPEN_BUSINESS_PERIOD, transDetail, "", context);
            insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeOpenBusinessPeriodbatchProcess()");

            try
            {
                AppErrors appErrors = new AppErrors();
                appErrors = _internetCashDrawerCommandService.executeOpenBusinessPeriodbatchProcess(locations, executionModeCodes, busDate, batchResponse, context);
                // Success depends only on whether extractErrors finds any errors. The collected
                // AppErrors are then copied into context.AppErrors in both cases, so the caller
                // sees them on its session.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    batchResponse.SuccessFlag = true;
                }
                else
                {
                    batchResponse.SuccessFlag = false;
                    batchResponse.ErrorMessage.AppendLine(Constants.AppUtil.extractStringWithComma(appErrors));
                }
                context.AppErrors.addAppErrors(appErrors);
                batchResponse.Info.AppendLine("Exited from EntOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess()");
                batchlogger.CommonProcess(batchResponse.toString());
                batchlogger.CommonProcess("End - executeOpenBusinessPeriodbatchProcess.");
                insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                // Error text in the detail record is cut to its first 190 characters. For example,
                // a 250-character message is stored as "Error :" followed by characters 0 to 189.
                if (e.Message.Length > 190)
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                }
                batchResponse.SuccessFlag = false;
                batchlogger.CommonProcess("Exception in executeInternetCashDrawerBatchProcess()");
                batchlogger.CommonProcess("Exception Message:" + e.Message);
                batchlogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess()" + e.Message);
                // The exception is kept on the response instead of being rethrown, so the finally
                // block still writes the counts, closes the batch and sends mail.
                batchResponse.InsertException(e);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess():" + e?.ToString());
            }
            finally
            {
                // The failure count is derived as TotalRecords minus SuccessRecords, so 120 total
                // and 115 successful gives 5. Both values come from whatever the delegated service
                // set on batchResponse, and they keep their defaults if it threw first.
                insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeOpenBusinessPeriodbatchProcess()");
                batchlogger.CommonProcess("Exiting executeOpenBusinessPeriodbatchProcess().");
                if (batchlogger != null)
                    batchlogger.DisplayLog();
                // The batch is marked ended with the final SuccessFlag before the email goes out,
                // so the stored outcome matches the one reported in the mail.
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.OPEN_BUSINESS_PERIOD, onlineBatchProcessDto.BatchId);
                String AssignedUser = "Open Business Period Batch Process";
                Mailsender(AssignedUser, batchlogger, batchResponse, context);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeOpenBusinessPeriodbatchProcess()");
            return batchResponse;
        }
        #endregion
        #region ExecuteCreateExternalUserbatchProcess

        /// <summary>
        /// ExecuteCreateExternalUserbatchProcess Async
        /// </summary>
        /// <param name="obj">parameter1</param>
        public void executeCreateExternalUserbatchProcessAsync(Object obj)
        {
            // obj must be an object array whose first element is an ArrayList of [SessionContext,
            // int]. Any other shape fails with a cast exception before the batch starts. The
            // returned response is discarded.
            ArrayList paramValue = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)paramValue[0];
            int MaxCount = (int)paramValue[1];
            BatchResponse batchResponse = executeCreateExternalUserbatchProcess(context, MaxCount);
        }

        /// <summary>
        /// ExecuteCreateExternalUserbatchProcess
        /// </summary>
        /// <param name="context">The Context</param>
        /// <returns>The Batch Response</returns>
        public BatchResponse executeCreateExternalUserbatchProcess(SessionContext context, int MaxCount)
        {
            // Creates external users in one batch run and passes MaxCount to the client command
            // service. It uses the same start, detail, end and email steps as the business period
            // batch.
            logger.debug("Entering EntOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess()");
            BatchResponse batchResponse = new BatchResponse();
            DateTime StartDate = DateTime.Today;
            batchResponse.SuccessFlag = false;
            batchResponse.AddPara("Run Date", StringUtil.DateToString(DateTime.Today));
            batchResponse.Info.AppendLine("Entered in EntOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess()");

            BatchLogger batchlogger = new BatchLogger("CreateExternalUser");
            batchlogger.CommonProcess("Entering executeCreateExternalUserbatchProcess().");
            // No transaction detail is recorded for this job, so the start record gets empty
            // strings for both text arguments.
            string transDetail = string.Empty;          
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, Constants.EntBatchProcessCode.CREATE_EXTERNAL_USER, transDetail, "");           
            insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeCreateExternalUserbatchProcess()");
            try
            {
                AppErrors appErrors = new AppErrors();
                // MaxCount is passed on unchanged; the client command service decides how it
                // limits the run.
                appErrors = _entClientCommandService.executeCreateExternalUserbatchProcess( MaxCount, batchResponse, context);
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    batchResponse.SuccessFlag = true;
                    // Even on success, informational messages found in appErrors are appended line
                    // by line to batchResponse.Info, which then goes into the logged response
                    // text.
                    if (Constants.AppUtil.extractMessages(appErrors) != null)
                    {
                        foreach (var message in appErrors.getIrpError())
                        {
                            batchResponse.Info.AppendLine(message.getMessage());
                        }
                    }
                }
                else
                {
                    batchResponse.SuccessFlag = false;
                    batchResponse.ErrorMessage.AppendLine(Constants.AppUtil.extractStringWithComma(appErrors));
                }
                context.AppErrors.addAppErrors(appErrors);
                batchResponse.Info.AppendLine("Exited from EntOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess()");
                batchlogger.CommonProcess(batchResponse.toString());
                batchlogger.CommonProcess("End - executeCreateExternalUserbatchProcess.");
                insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed.");
            }
            catch (Exception e)
            {
                // Uses the same 190-character limit on the stored error text as the business
                // period batch.
                if (e.Message.Length > 190)
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                }
                batchResponse.SuccessFlag = false;
                batchlogger.CommonProcess("Exception in executeCreateExternalUserbatchProcess()");
                batchlogger.CommonProcess("Exception Message:" + e.Message);
                batchlogger.CommonProcess("Exception StackTrace:" + e.StackTrace);
                batchResponse.Info.Append("Exception while EntOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess()" + e.Message);
                batchResponse.InsertException(e);
                logger.fatal("Exception in EntOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess():" + e?.ToString());
            }
            finally
            {
                insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeCreateExternalUserbatchProcess()");
                batchlogger.CommonProcess("Exiting executeCreateExternalUserbatchProcess().");
                if (batchlogger != null)
                    batchlogger.DisplayLog();
                batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.CREATE_EXTERNAL_USER, onlineBatchProcessDto.BatchId);
                String AssignedUser = "Create External User Batch Process";
                Mailsender(AssignedUser, batchlogger, batchResponse, context);
            }
            logger.debug("Exiting EntOnlineBatchProcesssCommandService.executeCreateExternalUserbatchProcess()");
            return batchResponse;
        }        
        #endregion

        #region ExecuteDumpCensusFileDetails
        /// <summary>
        /// ExecuteDumpCensusFileDetails Async
        /// </summary>
        /// <param name="obj">parameter1</param>
        public void executeDumpCensusFileDetailsAsync(Object obj)
        {
            // Expects an object array whose first element is an ArrayList of [SessionContext,
            // string source path, bool mode]. isOffline is fixed to false, so the given path is
            // used as is.
            ArrayList paramValue = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)paramValue[0];
            string SourceFile = (string)paramValue[1];
            bool mode = (bool)paramValue[2];
            BatchResponse batchResponse = executeDumpCensusFileDetails(context, SourceFile, mode, false);
        }
        /// <summary>
        /// Loads a census file through the census query service and, on success, copies it into the
        /// archive folder under a timestamped name and deletes the original. When isOffline is
        /// true, the newest file in the upload folder is taken instead of SourceFile where one
        /// exists. The batch end record and the email run after the try/finally, so they are
        /// skipped only if the finally block itself throws.
        /// </summary>
        public BatchResponse executeDumpCensusFileDetails(SessionContext context, string SourceFile, bool mode, bool isOffline = false)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchlogger = new BatchLogger("CensusFileDetails");
            batchlogger.FilePrefix = "Census_";
            batchlogger.CommonProcess("\r\n Entering executeDumpCensusFileDetails().");
            // mode true means Refresh (code "R") and false means Update ("U"). The code table
            // description for that code is stored with the batch start record.
            string model = mode ? "Refresh" : "Update";
            string strProcessMode = mode ? "R" : "U";
            string transDetail = _CodeTableQueryService.getCodeTableDescWithHyphen("PROCESSMODE", strProcessMode , context.UserLanguagePref);
            // Here the process-mode description goes in the fourth argument and the third is
            // empty, unlike the two methods above, which put their transaction detail third.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, Constants.EntBatchProcessCode.UPLOAD_CENSUS_FILE, "", transDetail);
            string fileName = string.Empty;
            var source = new CancellationTokenSource();
            CancellationToken token = source.Token;
            // Starts KeepAliveIIS in the background with a token taken from source. The finally
            // block cancels source, which is how this method signals that token on every exit
            // path.
            Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.UPLOAD_CENSUS_FILE, token, source), token); //Task to keep connection with IIS
            try
            {
                // Offline runs replace SourceFile with the most recently created file in the
                // upload folder. If the folder is missing or empty, the SourceFile passed in is
                // kept as it is.
                if (isOffline)
                {
                    var path = Constants.ReportFolderPath.Enterprise.UploadCensusFilePath;
                    var dir = new DirectoryInfo(path);
                    if (dir.Exists)
                    {
                        var files = dir.GetFiles();
                        if (files != null && files.Count() > 0)
                        {
                            // Sorting by CreationTime in descending order puts the newest file at
                            // index 0. For example, of files created at 09:00 and 10:00, the 10:00
                            // one is chosen.
                            files = files.OrderByDescending(x => x.CreationTime).ToArray();
                            SourceFile = files[0].FullName;
                        }
                    }
                }

                // fileName is only the last path segment and is used just for the detail record;
                // processing uses the full SourceFile path.
                fileName = Path.GetFileName(SourceFile);

                insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeDumpCensusFileDetails()");
                insertBatchProcessDetail(onlineBatchProcessDto, "File Name :" + fileName);
                insertBatchProcessDetail(onlineBatchProcessDto, "Process Mode :" + model.ToString());
                batchlogger.CommonProcess("Start - Uploading CensusFile Details:");
                // batchResponse is replaced by the query service's response, so the SuccessFlag
                // and record counts written later come from it. If this call throws, the empty
                // response created at the top remains.
                batchResponse = _PrismCensusQueryService.DumpCensusFileDetails(SourceFile, mode, context);
                batchlogger.CommonProcess(batchResponse.toString());
                batchlogger.CommonProcess("End - Uploading CensusFile Details:");

                if (batchResponse.SuccessFlag)
                {
                    FileInfo originalFileInfo = null;
                    originalFileInfo = new FileInfo(SourceFile);
                    var currentDateandTime = DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
                    // The archive name strips the upload folder prefix and the extension, appends
                    // "_Archive_" and a timestamp down to milliseconds, then adds the extension
                    // back. For example, <upload folder>census.csv becomes
                    // census_Archive_<yyyy.MM.dd.HH.mm.ss.fff>.csv, so repeated uploads of one
                    // name get distinct archive files.
                    string archivedFileName = SourceFile.Replace(Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCensusFilePath, string.Empty).Replace(originalFileInfo.Extension, string.Empty) + "_Archive_" + currentDateandTime + originalFileInfo.Extension;
                    string archiveFolderPath = Constants.ReportFolderPath.Enterprise.UploadCensusFileArchivePath;

                    if (!Directory.Exists(archiveFolderPath))
                    {
                        Directory.CreateDirectory(archiveFolderPath);
                    }
                    // The file is copied as text and deleted only afterwards, so if reading or
                    // writing throws, the original stays in the upload folder.
                    string fullFilePath = archiveFolderPath + "/" + archivedFileName;
                    string fileContents = File.ReadAllText(SourceFile);
                    File.WriteAllText(fullFilePath, fileContents);

                    // Removing the original means a later offline run will not pick this same file
                    // again as the newest one.
                    originalFileInfo.Delete();
                    insertBatchProcessDetail(onlineBatchProcessDto, "Successfully completed");
                }
                else
                {
                    // A false SuccessFlag leaves the source file in place and records one generic
                    // message that covers both a missing file and an empty one.
                    insertBatchProcessDetail(onlineBatchProcessDto, "File Not Found or No data found in file.");
                }
            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                }
                // Unlike the first two methods, the exception is not added to the response; it is
                // only logged and written as a detail line.
                batchResponse.SuccessFlag = false;
                batchlogger.CommonProcess("Exception in executeDumpCensusFileDetails():");
                batchlogger.CommonProcess("Exception Message :" + e.Message);
                batchlogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
            }
            finally
            {
                insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Succesful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeDumpCensusFileDetails()");
                batchlogger.CommonProcess("Exiting executeDumpCensusFileDetails().");
                if (batchlogger != null)
                    batchlogger.DisplayLog();
                // Cancelling here signals the keep-alive token whether the upload succeeded,
                // failed or threw.
                source.Cancel();
            }
            // The end record and the email use the response's final SuccessFlag, including a false
            // value set by the catch block.
            batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.UPLOAD_CENSUS_FILE, onlineBatchProcessDto.BatchId);
            string AssignedUser = "Upload Census File Batch Process";
            Mailsender(AssignedUser, batchlogger, batchResponse, context);
            return batchResponse;
        }
        #endregion

        #region ExecuteDumpCarrierNVehicleFileDetails
        /// <summary>
        /// ExecuteDumpCarrierNVehicleFileDetails Async
        /// </summary>
        /// <param name="obj">parameter1</param>
        public void executeDumpCarrierNVehicleFileDetailsAsync(Object obj)
        {
            // Uses the same argument layout as the census async wrapper: [SessionContext, string
            // path, bool mode] inside the first array element, with isOffline fixed to false.
            ArrayList paramValue = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)paramValue[0];
            string SourceFile = (string)paramValue[1];
            bool mode = (bool)paramValue[2];
            BatchResponse batchResponse = executeDumpCarrierNVehicleFileDetails(context, SourceFile , mode, false);
        }
        /// <summary>
        /// Loads a carrier and vehicle file with the same offline file selection, keep-alive,
        /// archive-and-delete and closing steps as the census upload, but uses the carrier and
        /// vehicle folders and process code. The query service here is called without the session
        /// context.
        /// </summary>
        public BatchResponse executeDumpCarrierNVehicleFileDetails(SessionContext context, string SourceFile , bool mode, bool isOffline = false)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchlogger = new BatchLogger("CarrierNVehicleFileDetails");
            batchlogger.FilePrefix = "CarrierNVehicle_";
            batchlogger.CommonProcess("\r\nEntering in executeDumpCarrierNVehicleFileDetails().");
            string model = mode ? "Refresh" : "Update";
            string transDetail = _CodeTableQueryService.getCodeTableDescWithHyphen("PROCESSMODE", mode ? "R" : "U", context.UserLanguagePref);
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, Constants.EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE, "", transDetail);
            var source = new CancellationTokenSource();
            CancellationToken token = source.Token;
            Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, Constants.EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE, token, source), token); //Task to keep connection with IIS
            try
            {
                if (isOffline)
                {
                    var path = Constants.ReportFolderPath.Enterprise.UploadCarrierNVehiclePath;
                    var dir = new DirectoryInfo(path);
                    if (dir.Exists)
                    {
                        var files = dir.GetFiles();
                        if (files != null && files.Count() > 0)
                        {
                            files = files.OrderByDescending(x => x.CreationTime).ToArray();
                            SourceFile = files[0].FullName;
                        }
                    }
                }
                string fileName = Path.GetFileName(SourceFile);
                insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeDumpCarrierNVehicleFileDetails()");
                insertBatchProcessDetail(onlineBatchProcessDto, "File Name :" + fileName);
                insertBatchProcessDetail(onlineBatchProcessDto, "Process Mode :" + model.ToString());
                batchlogger.CommonProcess("Start - Uploading Carrier and Vehicle Details");
                batchResponse = _PrismCensusQueryService.DumpCarrierNVehicleFileDetails(SourceFile , mode);
                batchlogger.CommonProcess(batchResponse.toString());
                batchlogger.CommonProcess("End - Uploading Carrier and Vehicle Details");

                if (batchResponse.SuccessFlag)
                {
                    FileInfo originalFileInfo = null;
                    originalFileInfo = new FileInfo(SourceFile);
                    var currentDateandTime = DateTime.Now.ToString("yyyy.MM.dd.HH.mm.ss.fff");
                    // Archive naming works as in the census upload, but strips the carrier and
                    // vehicle upload folder prefix.
                    string archivedFileName = SourceFile.Replace(Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCarrierNVehiclePath, string.Empty).Replace(originalFileInfo.Extension, string.Empty) + "_Archive_" + currentDateandTime + originalFileInfo.Extension;

                    string archiveFolderPath = Constants.ReportFolderPath.Enterprise.UploadCarrierNVehicleFileArchivePath;
                    if (!Directory.Exists(archiveFolderPath))
                    {
                        Directory.CreateDirectory(archiveFolderPath);
                    }
                    string fullFilePath = archiveFolderPath + "/" + archivedFileName;

                    string fileContents = File.ReadAllText(SourceFile);
                    File.WriteAllText(fullFilePath, fileContents);

                    originalFileInfo.Delete();
                    insertBatchProcessDetail(onlineBatchProcessDto, "Successfully completed");
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "File Not Found or No data found in file.");
                }
            }
            catch (Exception e)
            {
                if (e.Message.Length > 190)
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message.Substring(0, 190));
                }
                else
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + e.Message);
                }
                batchResponse.SuccessFlag = false;
                // A long path is flagged after an error. "File Path :" is 11 characters, so a
                // SourceFile longer than 189 characters adds the extra detail line and a log hint
                // to shorten the name.
                if (("File Path :" + SourceFile.ToString()).Length > 200)
                {
                    insertBatchProcessDetail(onlineBatchProcessDto, "File Path exceeded more than 200:");
                    batchlogger.CommonProcess("File Path exceeded more than 200: path :File Path :" + SourceFile.ToString() + " .Please shorten the file name.");
                }

                batchlogger.CommonProcess("Exception in executeDumpCarrierNVehicleFileDetails():");
                batchlogger.CommonProcess("Exception Message :" + e.Message);
                batchlogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
            }
            finally
            {
                // Counts are written even after an exception. If the failure happened before the
                // query service returned, they show the defaults of a new BatchResponse.
                insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Succesful Records :" + batchResponse.SuccessRecords.ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeDumpCarrierNVehicleFileDetails()");
                batchlogger.CommonProcess("Exiting executeDumpCarrierNVehicleFileDetails().");
                if (batchlogger != null)
                    batchlogger.DisplayLog();
                // Signals the keep-alive token on every exit path, as in the census upload.
                source.Cancel();
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, Constants.EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE, onlineBatchProcessDto.BatchId);
            string AssignedUser = "Upload Carrier and Vehicle File Batch Process";
            Mailsender(AssignedUser, batchlogger, batchResponse, context);
            return batchResponse;
        }
        #endregion

        #region SendAllAlertsListOfRunDate
        /// <summary>
        /// Sending List Of All Alerts in particular run Date Async
        /// </summary>
        /// <param name="obj">parameter1</param>
        public void sendAllAlertsListOfRunDateAsync(Object obj)
        {
            // Expects [SessionContext, DateTime run date] inside the first array element and
            // passes them to sendAllAlertsListOfRunDate. The returned response is discarded.
            ArrayList paramValue = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)paramValue[0];
            DateTime Date = (DateTime)paramValue[1];
            BatchResponse batchResponse = sendAllAlertsListOfRunDate(context, Date);
        }
        #endregion


    }
}
