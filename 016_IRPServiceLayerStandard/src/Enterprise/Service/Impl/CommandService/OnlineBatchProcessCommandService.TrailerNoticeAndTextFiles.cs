/*
 * Runs two batch jobs and formats fixed-width text reports. The permanent-trailer notification
 * batch and the audit detail-file batch follow the same pattern: batchProcessStartTask opens a
 * batch record, insertBatchProcessDetail writes progress and count lines to it, an injected
 * service does the work, and batchProcessEndTask closes the record. The report helpers write
 * renewal reminder or renewal notice account rows to a dated text file on disk, or append IFTA
 * distance record tables to a BatchResponse's Info text. The audit batch runs KeepAliveIIS on a
 * separate task for as long as the batch runs.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using iTextSharp.text;
using iTextSharp.text.pdf;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Unity;
using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {
        /// <summary>
        /// Static, so every instance writes through this one logger.
        /// </summary>
        private static AppLogger applogger = new AppLogger(typeof(OnlineBatchProcessCommandService));
        /// <summary>
        /// Built once, when the type is initialised, by joining the internal ping URL, the
        /// application path and a trailing slash.
        /// </summary>
        private static string urlForActivateIIS = UtilSettings.InternalUrlForPing + UtilSettings._IRPPath + "/";
        /// <summary>
        /// Read once from settings and converted to a double.
        /// </summary>
        private static double TimeInMilisecond = StringUtil.ConvertToDouble(UtilSettings.AppPingTimeInMilliSeconds);

        /// <summary>
        /// Runs the permanent trailer notification batch under process code "PTN". The batch
        /// description is the "PTNOPR" code-table text for the operation code. Exceptions are
        /// caught and logged rather than rethrown, so callers find out about a failure only through
        /// SuccessFlag being false on the returned response.
        /// </summary>
        public BatchResponse executeNotificationForPermenantTrialerBatchProcess(SessionContext context, Int16 Year, Int16 month, string OprationCode)
        {        
            var batchResponse = new BatchResponse();
            var batchLogger = new BatchLogger("VehicleVetificationNotification");
            // Passed to the fleet service. This method does not read it after the call.
            List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> fullDetailDtos
               = new List<Tuple<string, string, string, string, string, string, string, Tuple<string>>>();
            batchLogger.CommonProcess("Entering executeNotificationForPermenantTrialerBatchProcess().");
            OnlineBatchProcessDto onlineBatchProcessDto = null;
            try
            {
                // Runs inside the try, so a failure here leaves onlineBatchProcessDto null. The
                // null checks below then skip every batch-detail write and the end task.
                onlineBatchProcessDto = batchProcessStartTask(context, "PTN", "",
                 _iCodeTableQueryService.getCodeTableDesc("PTNOPR", OprationCode, Constants.LanguagePreferences.ENGLISH));
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
              "Entering executeNotificationForPermenantTrialerBatchProcess()");
                // The year and month lines are recorded only for operations other than the
                // incomplete-verification report.
                if (!StringUtil.equalsIgnoreCaseOr(OprationCode, PermanentVehicleNotificationOperations.INCOMPLETE_VERIFICATION_REPORT))
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                    "For Year: " + Year.ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                    "For Month: " + month.ToString());
                    batchResponse.AddPara("For Year", Year.ToString());
                    batchResponse.AddPara("For Month", month.ToString());
                }
                batchLogger.CommonProcess("Start - Notification to Permanent Trailers.");
                batchResponse.Info.AppendLine("Started - Notification to Permanent Trailers");

                // The fleet service's response replaces the local one. The success flag, the
                // completion line and the counts written in finally all come from the returned
                // object.
                batchResponse = _iFleetCommandService.fetchNotificationForPermanentVehicleVerificationBatch(context, Year, month, OprationCode, fullDetailDtos);
                batchResponse.SuccessFlag = true;
                batchResponse.Info.AppendLine("Completed - Notification to Permanent Trailers");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
               "Successfully Completed.");
            }
            catch (Exception ex)
            {
                if (onlineBatchProcessDto != null)
                {
                    // Batch detail messages are capped at 190 characters of the exception text.
                    // For example, a 250-character message is stored as "Error :" followed by its
                    // first 190 characters.
                    if (ex.Message.Length > 190)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                        "Error :" + ex.Message.Substring(0, 190));
                    }
                    else
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                       "Error :" + ex.Message);
                    }
                }
                // If the fleet service itself threw, batchResponse is still the locally created
                // object, so this flag lands on that object.
                batchResponse.SuccessFlag = false;
                batchLogger.CommonProcess("Exception in executeNotificationForPermenantTrialerBatch:");
                batchLogger.CommonProcess("Exception Message :" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace :" + ex.StackTrace);
            }
            finally
            {
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - Notification to Permanent Trailers.");               
                // The counts are written whether the batch succeeded or failed. Failures are
                // derived rather than tracked: 10 total and 7 successful records give a failure
                // count of 3.
                if (onlineBatchProcessDto != null)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                    "Record Count :" + batchResponse.TotalRecords.ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                    "Successful Records :" + batchResponse.SuccessRecords.ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                    "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                       "Exiting executeNotificationForPermenantTrialerBatchProcess()");
                }
                batchLogger.CommonProcess("Exiting executeNotificationForPermenantTrialerBatchProcess().");
                if (batchLogger != null) batchLogger.DisplayLog();
           

            }
            // The end task runs after finally and outside the try. It is skipped when the start
            // task never produced a batch record.
            if (onlineBatchProcessDto != null)
                batchProcessEndTask(context, batchResponse.SuccessFlag, "PTN",
               onlineBatchProcessDto.BatchId);

            return batchResponse;
        }
        /// <summary>
        /// Writes one fixed-width text file listing the account rows in fullDetailDtos. The
        /// reminder flag picks the folder, title and file name. The file goes under
        /// irpSettings.outPutPath, in a folder named after the application type, then a subfolder
        /// for today's date. The batchResponse argument is not used.
        /// </summary>
        public void generateTableInTextRenewalReminderNoticeFile(BatchResponse batchResponse, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> fullDetailDtos, bool reminder, string applicationType)
        {
            // The 164-character rule matches the data row width: 1 + 13 + 3 + 13×4 + 52 + 13 + 30
            // = 164.
            string headerLine = StringUtil.repeat("-", 164);
            StringBuilder sb = new StringBuilder();
            string formattedDate = DateTime.Now.ToString("MM-dd-yyyy");
            string directoryPath = "";
            string completePath = "";
            FileStream fileEntry = null;
            try
            {

                if (reminder)
                {
                    // An IRP application type (compared ignoring case) selects the IRP folder. Any
                    // other value selects the intrastate folder.
                    directoryPath = irpSettings.outPutPath + (StringUtil.equalsIgnoreCase(applicationType, CMVFleetTypesDesc.IRP)
                    ? "IRPRenewalReminderLetterAccountDetails" : "IntrastateRenewalReminderLetterAccountDetails") + "\\" + formattedDate + "\\";
                    // The file name carries a timestamp to the second, so two calls in the same
                    // second build the same path.
                    string fileName = "Renewal_Reminder_Accounts_Details " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".txt";
                    completePath = directoryPath + fileName;
                    sb.AppendLine();
                    sb.AppendLine(headerLine);
                    sb.AppendLine(StringUtil.center("Renewal Reminder Accounts Details", 164));
                    sb.AppendLine(headerLine);
                    sb.AppendLine();
                }
                else
                {
                    directoryPath = irpSettings.outPutPath + (StringUtil.equalsIgnoreCase(applicationType, CMVFleetTypesDesc.IRP)
                      ? "IRPRenewalNoticeAccountDetails" : "IntrastateRenewalReminderLetterAccountDetails") + "\\" + formattedDate + "\\";
                    string fileName = "Renewal_Notice_Accounts_Details " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".txt";
                    completePath = directoryPath + fileName;
                    sb.AppendLine();
                    sb.AppendLine(headerLine);
                    sb.AppendLine(StringUtil.center("Renewal Notice Accounts Details", 164));
                    sb.AppendLine(headerLine);
                    sb.AppendLine();
                }
                //This logic will Archive Today's File
                FileInfo FScheck = new FileInfo(completePath);
                // The dated directory must exist before FileInfo.Exists and the file creation
                // below can succeed.
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }
                // A file already at this exact path is moved into an Archive subfolder. There it
                // is renamed to a millisecond timestamp with no extension, so a new file can be
                // written under the same name.
                if (FScheck.Exists)
                {
                    DirectoryInfo archiveDirectory = new DirectoryInfo(directoryPath + "\\Archive");
                    if (!archiveDirectory.Exists)
                    {
                        archiveDirectory.Create();
                    }
                    FScheck.MoveTo(archiveDirectory.FullName + "\\" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
                    // Re-creates the dated directory after the move. Directory creation succeeds
                    // when the directory already exists.
                    new DirectoryInfo(directoryPath).Create();
                }

                int recordCount = 0;
                // This is normally true after the archive step. It guards against writing over a
                // file that reappeared in between.
                if (!File.Exists(completePath))
                {
                    // Create a file to write to.
                    using (fileEntry = File.Create(completePath))
                    { }
                    using (StreamWriter sw = new StreamWriter(completePath))
                    {
                        // Column titles come from AppResources. They are centred into six 13-wide
                        // columns and two 52-wide columns, for the legal name and the email error.
                        sb.AppendLine(
                                 StringUtil.center(AppResources.lblAccountNo, 13)
                                + StringUtil.center(AppResources.lblFleetNo, 13)
                                + StringUtil.center(AppResources.lblflexpmm, 13)
                                + StringUtil.center(AppResources.lblflexpyy, 13)
                                + StringUtil.center(AppResources.lblFleetType, 13)
                                + StringUtil.center(AppResources.lblLegalName, 52)
                                + StringUtil.center(AppResources.lblres, 13)
                                + StringUtil.center(AppResources.lblemailerror, 52));
                        sb.AppendLine(StringUtil.center(StringUtil.repeat("_", 11), 13)
                                + StringUtil.center(StringUtil.repeat("_", 11), 13)
                               + StringUtil.center(StringUtil.repeat("_", 11), 13)
                               + StringUtil.center(StringUtil.repeat("_", 11), 13)
                               + StringUtil.center(StringUtil.repeat("_", 11), 13)
                               + StringUtil.center(StringUtil.repeat("_", 50), 52)
                               + StringUtil.center(StringUtil.repeat("_", 11), 13)
                               + StringUtil.center(StringUtil.repeat("_", 50), 52));
                        // Each tuple becomes one row. The first seven items are padded as account
                        // number, fleet number, expiry month, expiry year, fleet type, legal name
                        // and the res column. Calling ToString on a null item among these throws a
                        // NullReferenceException. Only the extra item in Rest is checked for
                        // blank; a blank value becomes an empty 30-wide column.
                        foreach (var fullDetailDto in fullDetailDtos)
                        {
                            string formattedLine = string.Empty;



                            formattedLine = StringUtil.leftPad(string.Empty, 1)
                                    + StringUtil.rightPad(fullDetailDto.Item1.ToString(), 13)
                                    + StringUtil.leftPad(string.Empty, 3)
                                    + StringUtil.rightPad(fullDetailDto.Item2.ToString(), 13)
                                    + StringUtil.rightPad(fullDetailDto.Item3.ToString(), 13)
                                    + StringUtil.rightPad(fullDetailDto.Item4.ToString(), 13)
                                    + StringUtil.rightPad(fullDetailDto.Item5.ToString(), 13)
                                    + StringUtil.rightPad(fullDetailDto.Item6.ToString(), 52)
                                    + StringUtil.rightPad(fullDetailDto.Item7.ToString(), 13)
                                    + StringUtil.rightPad((StringUtil.isNotBlank(fullDetailDto.Rest.Item1) ? fullDetailDto.Rest.Item1.ToString() : string.Empty), 30);


                            sb.AppendLine(formattedLine);
                            recordCount++;
                        }
                        sb.AppendLine();
                        // The title, headers and rows are all built in sb first, then written in
                        // one call. An exception before this point leaves an empty file on disk.
                        sw.WriteLine(sb);
                        sw.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any I/O or formatting error is passed to the caller. No partial result is
                // reported through batchResponse.
                throw ex;
            }

        }

        /// <summary>
        /// Splits IFTA distance records by their flag items and appends up to three titled tables
        /// to batchResponse.Info. The records are grouped as inserted, updated and erroneous.
        /// Nothing is written to disk here.
        /// </summary>
        public void generateTextFileWithDetails(List<Tuple<int, short, string, string, string, string, string>> totalDetail,
     BatchResponse batchResponse)
        {
            StringBuilder sb = new StringBuilder();
            int numberOfCharacters = 91;
            // Appending 91 dashes to the empty builder gives the divider line.
            string headerLine = sb.Append('-', numberOfCharacters).ToString();

            // Item4 exactly equal to "Y" marks an inserted record. Item5 exactly equal to "Y"
            // marks an updated one. A record with both flags set appears in both tables.
            List<Tuple<int, short, string, string, string, string, string>> insertDetails = totalDetail
         .Where(x => x.Item4 == "Y").Select(y => y).ToList();
            List<Tuple<int, short, string, string, string, string, string>> modifiedDetails = totalDetail
        .Where(x => x.Item5 == "Y").Select(y => y).ToList();
            // Records that fail the "Y" check on both Item5 and Item4 are treated as erroneous.
            List<Tuple<int, short, string, string, string, string, string>> errorDetail = totalDetail
        .Where(x => !StringUtil.equalsIgnoreCaseOr("Y", x.Item5, x.Item4)).Select(y => y).ToList();

            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine(headerLine);
            batchResponse.Info.AppendLine(StringUtil.center("Inserted IFTA Distance Records", 91));
            batchResponse.Info.AppendLine(headerLine);
            // The inserted and updated sections are always written. With no records, they show
            // headers and "Total Records :0".
            generateTableInTextFile(batchResponse, insertDetails);

            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine(headerLine);
            batchResponse.Info.AppendLine(StringUtil.center("Updated IFTA Distance Records", 91));
            batchResponse.Info.AppendLine(headerLine);
            generateTableInTextFile(batchResponse, modifiedDetails);

            // The error section, which adds the error line-number column, appears only when at
            // least one erroneous record exists.
            if (errorDetail.Count > 0)
            {
                batchResponse.Info.AppendLine();
                batchResponse.Info.AppendLine(headerLine);
                batchResponse.Info.AppendLine(StringUtil.center("Erroneous IFTA Distance Records", 91));
                batchResponse.Info.AppendLine(headerLine);
                generateTableInTextFile(batchResponse, errorDetail, true);

            }

        }

        /// <summary>
        /// Appends one fixed-width table of IFTA records to batchResponse.Info, followed by a total
        /// row. Each row holds Item1 (TIN), Item2 (registration year), Item3 (jurisdiction code)
        /// and Item6 (corrupted data). Item4 and Item5 are flags and are not printed.
        /// </summary>
        public void generateTableInTextFile(BatchResponse batchResponse,
      List<Tuple<int, short, string, string, string, string, string>> fullDetailDtos, bool isErrorDetails = false)
        {
            batchResponse.Info.AppendLine();
            int recordCount = 0;
            if (isErrorDetails)
            {
                // The error header adds a fifth column, 19 wide, for the line number held in
                // Item7.
                batchResponse.Info.AppendLine(
                            StringUtil.center("TIN", 9)
                           + StringUtil.center("REGISTRATION YEAR", 20)
                           + StringUtil.center("JURISDICTION CODE", 17)
                           + StringUtil.center("CORRUPTED DATA", 16)
                           + StringUtil.center("ERROR IN LINE NO.", 19));
                batchResponse.Info.AppendLine(StringUtil.center("_________", 6)
                           + StringUtil.center("_________________", 20)
                          + StringUtil.center("_________________", 17)
                          + StringUtil.center("______________", 16)
                          + StringUtil.center("_________________", 19));
            }
            else
            {
                batchResponse.Info.AppendLine(
                        StringUtil.center("TIN", 9)
                       + StringUtil.center("REGISTRATION YEAR", 20)
                       + StringUtil.center("JURISDICTION CODE", 17)
                       + StringUtil.center("CORRUPTED DATA", 16));
                batchResponse.Info.AppendLine(StringUtil.center("_________", 6)
                        + StringUtil.center("_________________", 20)
                       + StringUtil.center("_________________", 17)
                       + StringUtil.center("______________", 16));
            }
            foreach (var fullDetailDto in fullDetailDtos)
            {
                string formattedLine = string.Empty;

                // Each value is left-padded to width 9 or 8, and fixed runs of spaces sit between
                // the values. That gives a row width of 9+2+9+11+9+6+8+7 = 61 characters.
                formattedLine = StringUtil.leftPad(fullDetailDto.Item1.ToString(), 9)
                        + StringUtil.leftPad(string.Empty, 2)
                        + StringUtil.leftPad(fullDetailDto.Item2.ToString(), 9)
                        + StringUtil.leftPad(string.Empty, 11)
                        + StringUtil.leftPad(fullDetailDto.Item3.ToString(), 9)
                        + StringUtil.leftPad(string.Empty, 6)
                        + StringUtil.leftPad(fullDetailDto.Item6.ToString(), 8)
                        + StringUtil.leftPad(string.Empty, 7);
                // Error rows gain Item7 left-padded to width 10, which makes them 71 characters
                // wide.
                if (isErrorDetails)
                {
                    formattedLine += StringUtil.leftPad(fullDetailDto.Item7.ToString(), 10);
                }

                batchResponse.Info.AppendLine(formattedLine);
                recordCount++;
            }
            batchResponse.Info.AppendLine();
            // The total counts the rows printed for this table only, so each section reports its
            // own figure.
            batchResponse.Info.AppendLine("Total Records :" + recordCount.ToString());
            batchResponse.Info.AppendLine();
        }

        /// <summary>
        /// The switch has only a default branch, so any code, null included, is returned unchanged
        /// as its own description.
        /// </summary>
        public string getSuspensionLetterDesc(string lettetTypeCD)
        {
            switch (lettetTypeCD)
            {
                default:
                    return lettetTypeCD;
            }
        }

        /// <summary>
        /// Unpacks the arguments from a single object: an object array whose first element is an
        /// ArrayList holding a SessionContext at index 0 and a DateTime at index 1. A different
        /// shape throws InvalidCastException. The response from AuditGenerateDetailFile is
        /// discarded.
        /// </summary>
        public void AuditGenerateDetailFileAsync(object obj)
        {
            ArrayList arrayList = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)arrayList[0];
            DateTime rundate = (DateTime)arrayList[1];

            BatchResponse batchResponse = AuditGenerateDetailFile(context, rundate);
        }

        /// <summary>
        /// Runs the audit detail-file batch under the Audit_Generate_Detail code. KeepAliveIIS runs
        /// on a separate task while the batch runs. Unlike the trailer batch, failures are
        /// rethrown, wrapped with the original as the inner exception, after the batch record has
        /// been closed. The rundate argument is not used.
        /// </summary>
        public BatchResponse AuditGenerateDetailFile(SessionContext context, DateTime rundate)
        {
            applogger.debug("Entering OnlineBatchProcessSeviceImpl.AuditGenerateDetailFile()");
            OnlineBatchProcessDto onlineBatchProcessDto = null;
            // Task Definition for keep alive IIS
            CancellationTokenSource wTokenSource = new CancellationTokenSource();
            CancellationToken wToken = wTokenSource.Token;
            // The task gets the token and its source. The Cancel call in finally stops it whether
            // the audit succeeds or throws.
            Task wTask = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, AuditBatchProcessCode.Audit_Generate_Detail, wToken, wTokenSource), wToken);
            //End
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("AuditDetailFile");
            AppErrors errorList = new AppErrors();

            // The batch record is opened before the try, so the finally block can always reference
            // onlineBatchProcessDto.BatchId.
            onlineBatchProcessDto = batchProcessStartTask(context, AuditBatchProcessCode.Audit_Generate_Detail, "", "");
            batchLogger.CommonProcess("Entering AuditGenerateDetailFile()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
            "Entering AuditGenerateDetailFile()");

            try
            {
                // The audit service fills errorList as it works. Its errors and messages are read
                // back afterwards.
                batchResponse = _IIRPAuditCommandService.AuditGenerateDetailFile(context,errorList);
                // When errors were collected, the whole errorList is rendered as text into Info.
                // The success flag is left as the service set it.
                if (AppUtil.extractErrors(errorList) != null)
                {
                    batchResponse.Info.AppendLine(AppUtil.extractString(errorList));
                }
                // Collected messages mark the batch successful and become the message shown to the
                // user. Without messages, SuccessFlag stays as the service returned it.
                if (AppUtil.extractMessages(errorList) != null)
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.MessageToUser = AppUtil.extractString(AppUtil.extractMessages(errorList));
                }
                else
                {
                }
                batchLogger.CommonProcess(batchResponse.toString());
                batchLogger.CommonProcess("End - AuditGenerateDetailFile().");

            }
            catch (Exception ex)
            {
                // If the service threw, batchResponse is still the fresh local object. The
                // exception and the false flag are recorded on it before the message is truncated
                // to 190 characters.
                batchResponse.InsertException(ex);
                batchResponse.SuccessFlag = false;
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                    "Error :" + ex.Message.Substring(0, 190));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                     "Error :" + ex.Message);
                }
                batchLogger.CommonProcess("Exception in AuditSchedulingServiceImpl.AuditGenerateDetailFile()");
                batchLogger.CommonProcess("Exception Message:" + ex.Message);
                batchLogger.CommonProcess("Exception StackTrace:" + ex.StackTrace);
                applogger.fatal("Exception in OnlineBatchProcessSeviceImpl.AuditGenerateDetailFile():" + ex);
                // Rethrowing here still lets finally run first, so the counts, the end task and
                // the keep-alive cancellation all happen before the caller sees the exception.
                throw new Exception("Exception in OnlineBatchProcessSeviceImpl.AuditGenerateDetailFile():" + ex.Message, ex);

            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
              "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                "Succesful Records :" + batchResponse.SuccessRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto,
                "Exiting AuditGenerateDetailFile()");
                // Closes the batch record with the final success flag: false after an exception,
                // otherwise whatever the response carries.
                batchProcessEndTask(context, batchResponse.SuccessFlag, AuditBatchProcessCode.Audit_Generate_Detail, onlineBatchProcessDto.BatchId);
                batchLogger.CommonProcess("Exiting AuditGenerateDetailFile().");
                if (batchLogger != null) batchLogger.DisplayLog();
                wTokenSource.Cancel();

            }
            applogger.debug("Exiting OnlineBatchProcessSeviceImpl.AuditGenerateDetailFile()");
            return batchResponse;
        }



    }
}
