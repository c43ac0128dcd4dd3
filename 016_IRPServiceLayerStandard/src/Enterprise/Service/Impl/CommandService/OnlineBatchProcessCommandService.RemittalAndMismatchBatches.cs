/*
 * Runs the online batch jobs (remittal, carrier and title mismatch checks, transmittal, RMS,
 * second half payment notice and delinquency letters) and formats the text reports some of them
 * produce. Each job first calls batchProcessStartTask to get an OnlineBatchProcessDto, writes
 * progress lines against it through insertBatchProcessDetail, hands the real work to an injected
 * service and closes with batchProcessEndTask and a success flag. Every catch block stores the
 * exception message cut to 190 characters; some jobs then rethrow and others return a failed
 * response. The transmittal and RMS jobs also run a KeepAliveIIS task that is cancelled in their
 * finally blocks.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Utility.Standard.Dto.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Transmittal.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService;
using Unity;
using Unity.Strategies;
using Unity.Resolution;
using Utility.Standard.Resources;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Utility.Standard.Interface;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using System.Runtime.InteropServices.ComTypes;
namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class OnlineBatchProcessCommandService : IOnlineBatchProcessCommandService
    {
        /// <summary>
        /// Runs the remittal import for sourceFile and always returns a BatchResponse instead of
        /// throwing. The file work happens in _remitted.executeremitted, and this method only
        /// registers, logs and closes the batch run around it.
        /// </summary>
        public BatchResponse executeRemittedBatchProcess(SessionContext sessionContext, string sourceFile, DateTime remittedDate)
        {
            BatchLogger logger = new BatchLogger("RemittedBatch");
            logger.CommonProcess("Entering in executeRemittedBatchProcess():");            
            // The batch run must be started before any detail line is written, because every later
            // insertBatchProcessDetail call is keyed on the returned dto.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(sessionContext, IRPBatchProcessCode.REMITTAL_BATCH_PROCESS, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeRemittedBatchProcess()");
            // ToShortDateString follows the current culture, so the stored date text depends on
            // the server's regional settings.
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Remitted Date :" + remittedDate.ToShortDateString());

            //Declaration
            BatchResponse batchResponse = new BatchResponse();
            try
            {
                //Remit File
                logger.CommonProcess("Start - Remittal BatchProcess");
                // The whole response object is replaced here, so the counts and flag reported in
                // finally come from the remittal service when it returns normally.
                batchResponse = _remitted.executeremitted(sourceFile, remittedDate);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("End - Remittal BatchProcess");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successfully Completed");
            }
            catch (Exception ex)
            {
                // Error text is limited to 190 characters after the "Error :" prefix, so a
                // 250-character message is stored as "Error :" plus its first 190 characters, 197
                // characters in all; a message of 190 or fewer is stored whole.
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));

                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);

                }
                // When executeremitted throws, batchResponse is still the object created above, so
                // this flag and the counts logged in finally belong to that empty response.
                batchResponse.SuccessFlag = false;
                logger.CommonProcess("Exception in RemittedBatch:");
                logger.CommonProcess("Exception Message :" + ex.Message);
                logger.CommonProcess("Exception StackTrace :" + ex.StackTrace);

            }
            finally
            {
                //Start - Deactivating BatchProcess
                batchProcessEndTask(sessionContext, batchResponse.SuccessFlag, IRPBatchProcessCode.REMITTAL_BATCH_PROCESS, onlineBatchProcessDto.BatchId);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total number of records :" + batchResponse.TotalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Successful Records :" + batchResponse.SuccessRecords.ToString());
                // Failures are derived rather than counted: with TotalRecords 10 and
                // SuccessRecords 7 the line reads "Failure Record :3".
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Record :" + (batchResponse.TotalRecords - batchResponse.SuccessRecords).ToString());
                logger.CommonProcess("Exiting from executeRemittedBatchProcess():");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeRemittedBatchProcess()");
                logger.DisplayLog();
            }
            // Reached on both paths because the catch block does not rethrow; callers tell failure
            // apart only through SuccessFlag.
            return batchResponse;
        }

        /// <summary>
        /// Writes the installment plan payment notice list as a fixed-width text file under a dated
        /// output folder, one row per tuple in fullDetailDtos. Item1 to Item6 fill the first six
        /// columns, Item7 picks the result text and Rest.Item1 is the email error column.
        /// </summary>
        public void generateTableInTextInstallmentNotice(BatchResponse batchResponse, List<Tuple<string, string, string, string, string, string, string, Tuple<string>>> fullDetailDtos)
        {
            // The 164-dash rule frames the title, and the title is centered across the same 164
            // columns.
            var line = StringUtil.repeat("-", 164);
            var fileOutPutLocation = new StringBuilder();
            string date = DateTime.Now.ToString("MM-dd-yyyy");
            string filePath = string.Empty;
            string filename = string.Empty;
            FileStream fileStream = null;
            try
            {
                // Folder layout is outPutPath, then the resource label, then a MM-dd-yyyy folder,
                // so each day's reports go into their own folder.
                filePath = irpSettings.outPutPath + AppResources.lblInstallmentNoticeDetails + "\\" +date+"\\";
                // The file name carries a timestamp down to the second, so two runs in the same
                // second produce the same name and meet the archive branch below.
                filename = "Installment_Plan_Payment_Notice_Details " + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss") + ".txt";
                filename = filePath + filename;
                // Despite its name this FileInfo points at the report file; its Exists check
                // decides whether an older file is archived.
                FileInfo directoryInfo = new FileInfo(filename);
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }
                // When the report file already exists, it is moved into Archive under a
                // millisecond timestamp and the dated folder is created again.
                if (directoryInfo.Exists)
                {
                    // Archive sits inside the dated folder; the doubled separator from filePath's
                    // trailing backslash still resolves to the same folder on Windows.
                    DirectoryInfo Archivedir = new DirectoryInfo(filePath + @"\Archive");
                    if (!Archivedir.Exists)
                    {
                        Archivedir.Create();
                    }
                    // The archived copy is renamed to a MM.dd.yyyy.HH.mm.ss.fff timestamp with no
                    // .txt extension.
                    directoryInfo.MoveTo(Archivedir.FullName + "\\" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff"));
                    // Creating a folder that already exists does nothing, so this call leaves the
                    // dated folder as it is.
                    new DirectoryInfo(filePath).Create();
                }
                int recordCount = 0;
                // After the archive move the name is free, so this check passes on the normal path
                // and on the archive path.
                if (!File.Exists(filename))
                {
                    // The empty using block only creates the file and closes the handle before the
                    // StreamWriter below opens the same path.
                    using (fileStream = File.Create(filename))
                    {
                    }
                    // The whole report is built in the StringBuilder and written in one WriteLine,
                    // so nothing reaches the file until every row is formatted.
                    using (StreamWriter sw = new StreamWriter(filename))
                    {
                        fileOutPutLocation.AppendLine();
                        fileOutPutLocation.AppendLine(line);
                        fileOutPutLocation.AppendLine(StringUtil.center("Notification Summary",164));
                        fileOutPutLocation.AppendLine(line);
                        fileOutPutLocation.AppendLine();
                        // Header widths add up to 148 columns: five 13-wide columns, a 20-wide due
                        // date, a 13-wide result and a 52-wide email error column.
                        fileOutPutLocation.AppendLine(StringUtil.center(AppResources.lblAccountNo, 13) + StringUtil.center(AppResources.lblFleetNo, 13) + StringUtil.center(AppResources.lblflexpmm, 13) + StringUtil.center(AppResources.lblflexpyy, 13) + StringUtil.center(AppResources.lblInstallment, 13) + StringUtil.center(AppResources.lblDueDt, 20) + StringUtil.center(AppResources.lblres, 13) + StringUtil.center(AppResources.lblemailerror, 52));
                        // Each underline is two characters shorter than its column (11 in 13, 18
                        // in 20, 50 in 52), so centering leaves one space on each side.
                        fileOutPutLocation.AppendLine(StringUtil.center(StringUtil.repeat("_", 11), 13)+StringUtil.center(StringUtil.repeat("_", 11), 13)+ StringUtil.center(StringUtil.repeat("_", 11), 13)+ StringUtil.center(StringUtil.repeat("_", 11), 13)+ StringUtil.center(StringUtil.repeat("_", 11), 13)+ StringUtil.center(StringUtil.repeat("_", 18), 20)+ StringUtil.center(StringUtil.repeat("_", 11), 13)+ StringUtil.center(StringUtil.repeat("_", 50), 52));
                        foreach (var item in fullDetailDtos)
                        {
                            string s = string.Empty;
                            // Rows start with one space and put three spaces after the first
                            // value, so data starts one column further along than the centered
                            // headers. An Item7 of "M" or "m" prints MAIL, and any other value
                            // prints NOTICE. A blank Rest.Item1 prints an empty 30-character email
                            // cell.
                            s = StringUtil.leftPad(string.Empty, 1) + StringUtil.rightPad(item.Item1.ToString(), 13) + StringUtil.leftPad(string.Empty, 3) + StringUtil.rightPad(item.Item2.ToString(), 13) + StringUtil.rightPad(item.Item3.ToString(), 13) + StringUtil.rightPad(item.Item4.ToString(), 13) + StringUtil.rightPad(item.Item5.ToString(), 13) + StringUtil.rightPad(item.Item6.ToString(), 20) + StringUtil.rightPad(StringUtil.equalsIgnoreCase(item.Item7.ToString(), "M") ? "MAIL" : "NOTICE", 13) + StringUtil.rightPad(StringUtil.isNotBlank(item.Rest.Item1) ? item.Rest.Item1.ToString() : string.Empty, 30);
                            fileOutPutLocation.AppendLine(s);
                            recordCount++;
                        }
                        fileOutPutLocation.AppendLine();
                        // WriteLine adds one more line break after the trailing blank line already
                        // appended, so the file ends with two empty lines.
                        sw.WriteLine(fileOutPutLocation.ToString());
                        sw.Close();
                    }
                }
                return ;
            }            
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Adds a titled banner for processed records to batchResponse.Info and then appends the
        /// remittal table for totalDetail below it.
        /// </summary>
        public void generateRemittalTextFileWithDetails(List<Tuple<string, string, string, string, string,string>> totalDetail, BatchResponse batchResponse)
        {
            var fileOutPutLocation = new StringBuilder();
            int countOfdashSeperator = 91;
            // Append returns the builder itself, so line holds exactly 91 dashes, which is the
            // total width of the remittal table columns.
            var line = fileOutPutLocation.Append('-', countOfdashSeperator).ToString();
            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine(line);
            batchResponse.Info.AppendLine(StringUtil.center("Following records has been processed ", 91));
            batchResponse.Info.AppendLine(line);
            // isErrorDetails is passed as true here, but the table method shown formats rows the
            // same way whatever its value.
            generateTableInTextRemittalFile(batchResponse, totalDetail, true);
        }
        /// <summary>
        /// Appends a fixed-width remittal table to batchResponse.Info instead of writing a file;
        /// the caller decides where Info ends up.
        /// </summary>
        public void generateTableInTextRemittalFile(BatchResponse batchResponse, List<Tuple<string, string, string, string, string, string>> fullDetailDtos, bool isErrorDetails = false)
        {
            batchResponse.Info.AppendLine();
            // Header widths are 14, 12, 14, 15 and 17 centered and 19 left-aligned, 91 columns in
            // all, which matches the banner rule above.
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("FLEET NO.", 12) + StringUtil.center("FL EXP YEAR", 14) + StringUtil.center("FL EXP MONTH", 15) + StringUtil.center("SUPPLEMENT NO.", 17) + StringUtil.left("COMMENT", 19));
            int recordCount = 0;
            // The underline row uses the same column widths as the header so the dashes sit under
            // each title.
            batchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("_________", 12) + StringUtil.center("___________", 14) + StringUtil.center("____________", 15) + StringUtil.center("______________", 17 )+ StringUtil.left("______________", 19));
            foreach (var item in fullDetailDtos)
            {
                string s = string.Empty;
                // Fleet, month and supplement values are zero-padded before layout, so "7" becomes
                // "007", a month of "3" becomes "03" and a supplement of "12" becomes "012".
                // Values already longer than the pad width are left as they are.
                s = StringUtil.leftPad(item.Item1.ToString(), 10) + StringUtil.leftPad(string.Empty, 2) + StringUtil.leftPad(item.Item2.ToString().PadLeft(3, '0'), 10) + StringUtil.leftPad(string.Empty, 11) + StringUtil.leftPad(item.Item3.ToString(), 4) + StringUtil.leftPad(string.Empty, 6) + StringUtil.leftPad(item.Item4.ToString().PadLeft(2, '0'), 2) + StringUtil.leftPad(string.Empty, 5) + StringUtil.leftPad(item.Item5.ToString().PadLeft(3, '0'), 14) + StringUtil.leftPad(string.Empty, 7) + StringUtil.left(item.Item6.ToString(), 17) + StringUtil.left(string.Empty, 7);
                  batchResponse.Info.AppendLine(s);
                recordCount++;
            }
            batchResponse.Info.AppendLine();
            // This total counts the rows in fullDetailDtos, while the fail count below comes from
            // the response counters, so the two figures need not agree.
            batchResponse.Info.AppendLine("Total Records :" + recordCount.ToString());
            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine();
            batchResponse.Info.AppendLine();
            // The fail count is TotalRecords minus SuccessRecords; for 12 and 9 it prints "Total
            // Fail Records: 3". Append adds no line break after it.
            int failRecordCount = batchResponse.TotalRecords - batchResponse.SuccessRecords;
            batchResponse.Info.Append("Total Fail Records: " + failRecordCount.ToString());
        }
        /// <summary>
        /// Runs the carrier status check report batch and returns the response built in this
        /// method; errors are logged, wrapped and rethrown.
        /// </summary>
        public BatchResponse executeCheckMisMatchCarrier(SessionContext context, DateTime date)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger logger = new BatchLogger("IRPCarrierStatusCheckReport");
            logger.CommonProcess("Entering in executeCheckMisMatchCarrier()");
            bool successFlag = false;

            // The carrier status check code is used both here and in the closing
            // batchProcessEndTask, so the start and end entries refer to the same job type.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, IRPBatchProcessCode.CARRIER_STATUS_CHECK_REPORT, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeCheckMisMatchCarrier()");

            // The GenerateReport instance is resolved from the Unity container before the try
            // block, so a resolution failure is not caught or written as an error detail here.
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
           
            try
            {
                logger.CommonProcess("Start - Carrier Status Check Report Batch Process.");
                // The run date is stored with DateTime.ToString, so it includes the time part in
                // the current culture's format.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Date :" + date.ToString());

                logger.CommonProcess(batchResponse.toString());
                // The flag is copied from the response created at the top of the method.
                successFlag = batchResponse.SuccessFlag;
                logger.CommonProcess("End - Carrier Status Check Report Batch Process.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));

                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);

                }
                successFlag = false;
                logger.CommonProcess("Exception in generateReport.generateBatchMisMatchReport()");
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                // The wrapper keeps the original exception as InnerException and puts its message
                // after the method name.
                throw new Exception("Exception in  OnlineBatchProcessSevice.executeCheckMisMatchCarrier() " + ex.Message, ex);
            }
            finally
            {
                // The finally lines run on both paths, but batchProcessEndTask sits after the
                // finally block, so it runs only when the try completed and a rethrown exception
                // leaves before reaching it.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeCheckMisMatchCarrier()");
                logger.CommonProcess("Exiting from executeCheckMisMatchCarrier()");
                logger.DisplayLog();
            }
            //Start - Deactivating BatchProcess
            batchProcessEndTask(context, batchResponse.SuccessFlag, IRPBatchProcessCode.CARRIER_STATUS_CHECK_REPORT, onlineBatchProcessDto.BatchId);
            return batchResponse;
        }
        /// <summary>
        /// Runs the title status check report batch with the same start, detail, rethrow and end
        /// pattern as the carrier check, under its own batch code and log name.
        /// </summary>
        public BatchResponse executeCheckMisMatchTitle(SessionContext context, DateTime date)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger logger = new BatchLogger("MisMatchTitle");
            logger.CommonProcess("Entering in executeCheckMisMatchTitle().");

            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, IRPBatchProcessCode.TITLE_STATUS_CHECK_REPORT, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeCheckMisMatchTitle()");

            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();

            try
            {
                logger.CommonProcess("Start - MisMatch Report for Title BatchProcess.");
                // The count stored here is TotalRecords of the response created at the top of this
                // method.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of TitleStatus MisMatch Data :" + batchResponse.TotalRecords.ToString());
                
                logger.CommonProcess("End - MisMatch Report for Title BatchProcess.");
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));

                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);
                }
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                // As in the other rethrowing jobs, control leaves here without reaching the
                // batchProcessEndTask call after the finally block.
                throw new Exception("Exception in  OnlineBatchProcessSevice.executeCheckMisMatchTitle() " + ex.Message, ex);
            }
            finally
            {
                // Runs before the wrapped exception reaches the caller, so the exit detail and log
                // flush happen on the error path too.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeCheckMisMatchTitle()");
                logger.CommonProcess("Exiting from executeCheckMisMatchTitle().");
                logger.DisplayLog();
            }
            //Start - Deactivating BatchProcess
            batchProcessEndTask(context, batchResponse.SuccessFlag, IRPBatchProcessCode.TITLE_STATUS_CHECK_REPORT, onlineBatchProcessDto.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Runs the transmittal batch in the mode picked by opCode and jurStr, keeps the IIS pool
        /// alive while it runs, and mails the result afterwards. Exceptions are caught and not
        /// rethrown, so the mail step is reached after a failure too.
        /// </summary>
        public BatchResponse executeTransmittalBatchProcess(SessionContext context, DateTime fromDt, DateTime toDt, Int32 opCode , String jurStr) {

            BatchResponse batchResponse = new BatchResponse();
            bool successFlag = false;
            BatchLogger logger = new BatchLogger("IRPTransmittal");
            logger.CommonProcess("Entering in executeTransmittalBatchProcess().");

            //Start-Keep alive control for IIS pool
            var cancellationTokenSource = new CancellationTokenSource();
            // The same token is handed to the keep-alive task and to StartNew, and the source is
            // passed in as well, so both this method and the task can cancel it.
            var ctToken = cancellationTokenSource.Token;
            // The task is started before the long transmittal call and is stopped only by the
            // Cancel call in finally.
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, IRPBatchProcessCode.TRANSMITTAL, ctToken, cancellationTokenSource), ctToken);
            //End-Keep alive control for IIS pool
            
            string opModeVerb = string.Empty;

            // Only codes 1 to 6 have a label; any other code leaves opModeVerb empty and still
            // goes on to the transmittal service.
            switch (opCode){
                case 1: opModeVerb = "Initialize Data";break;
                case 2: opModeVerb = "Summary Report"; break;
                case 3: opModeVerb = "Clearing House & Records to be Remitted"; break;
                case 4: opModeVerb = "All"; break;
                case 5: opModeVerb = "Reports & CH & Remittal File"; break;
                case 6: opModeVerb = "CH & Remittal File";break;
            }

            // For opCode 3 the description is "3 -Clearing House & Records to be Remitted"; for an
            // unmapped code such as 7 it is just "7 -".
            String opModeDesp = opCode.ToString() + " -" + opModeVerb;

            // The mode description goes into the start-task slot that the other jobs leave empty,
            // so the run record shows which mode was chosen.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, IRPBatchProcessCode.TRANSMITTAL, opModeDesp, string.Empty);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeTransmittalBatchProcess()");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Process Mode :" + opModeVerb);

                try{
                    logger.CommonProcess("Start - Transmittal Batch Process.");
                    // The logger and dto are passed in so the transmittal service can add its own
                    // log lines and detail rows to this same run.
                    batchResponse = _transmittal.fetchTransmittalBatch(fromDt, toDt, opCode, jurStr, opModeVerb, logger, onlineBatchProcessDto);
                    logger.CommonProcess("End - Transmittal Batch Process.");
                    // The method's success flag follows the service's own flag and is set to false
                    // only by the catch block.
                    successFlag = batchResponse.SuccessFlag;
                }
                catch (Exception ex){
                    if (ex.Message.Length > 190)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));

                    }
                    else
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);

                    }
                    // When fetchTransmittalBatch throws, batchResponse is still the empty object
                    // created above, and that is what gets logged, mailed and returned.
                    successFlag = false;
                    logger.CommonProcess("Exception Message: " + ex.Message);
                    logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                }
                finally{
                    //Start - Deactivating BatchProcess
                    batchProcessEndTask(context, successFlag, IRPBatchProcessCode.TRANSMITTAL, onlineBatchProcessDto.BatchId);
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeTransmittalBatchProcess()");
                    logger.CommonProcess(batchResponse.toString());
                    logger.CommonProcess("Exiting from executeTransmittalBatchProcess().");
                    logger.DisplayLog();
                    // Cancel runs last in finally, so the keep-alive task runs until the end task
                    // and log flush are done, and it is stopped on the error path too.
                    cancellationTokenSource.Cancel();
                }
            // Mailsender is called after finally on both paths and gets the same response object
            // that is returned.
            string subject = "IRP Transmittal";
            Mailsender(subject, logger, batchResponse, context);
            return batchResponse;
        }

        /// <summary>
        /// Runs the RMS transfer for runDate. The counts are filled by reference into five-slot
        /// lists, and every outcome is turned into the returned BatchResponse instead of an
        /// exception.
        /// </summary>
        public BatchResponse executeRMSBatchProcess(DateTime runDate, SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger logger = new BatchLogger("RmsBatchProcessDetails");
            logger.CommonProcess("Entering OnlineBatchProcessSeviceImpl.insertDetailsintoRMS().");
            OnlineBatchProcessDto onlineBatchProcessDto = null;

            // batchResponseValue is the object returned to the caller; batchResponse above is not
            // used for the result.
            BatchResponse batchResponseValue = new BatchResponse();
            // The slots are, in order, deposit, cancel payment, refund, audit and payment, as the
            // detail lines in finally label them; both lists start at zero so the totals make
            // sense even if the RMS call fails early.
            List<int> totalrecords = new List<int> { 0 ,0,0,0,0 };
            List<int> successrecords = new List<int> { 0,0,0,0,0 };

            //Start-Keep alive control for IIS pool
            var cancellationTokenSource = new CancellationTokenSource();
            var ctToken = cancellationTokenSource.Token;
            // The keep-alive task starts before the try block, and the finally block cancels it
            // whether or not the run started.
            var task = Task.Factory.StartNew(() => KeepAliveIIS(DateTime.Now, IRPBatchProcessCode.RMS_BATCH_PROCESS, ctToken, cancellationTokenSource), ctToken);
            //End-Keep alive control for IIS pool

            try 
            {

                // Unlike the other jobs, the batch run is started inside the try, so a failure
                // here leaves onlineBatchProcessDto null and skips the detail and end-task steps.
                onlineBatchProcessDto = batchProcessStartTask(context, IRPBatchProcessCode.RMS_BATCH_PROCESS,"","");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering insertDetailsintoRMS()");

                // The lists go in by ref, so the RMS service can replace them or fill their slots,
                // and the finally block reads whatever they hold afterwards.
                AppErrors storedValues = _rmsAgentCommandService.insertDetailsintoRMS(runDate,ref totalrecords,ref successrecords);

                // Errors are checked first and set the flag to false. When messages came back too,
                // some steps went through, and the message branch sets the flag to true again.
                if (AppUtil.extractErrors(storedValues) != null)
                {
                    batchResponseValue.SuccessFlag = false;
                    batchResponseValue.ErrorMessage.Append(AppUtil.extractString(AppUtil.extractErrors(storedValues)));
                }

                if (AppUtil.extractMessages(storedValues) != null)
                {
                    batchResponseValue.SuccessFlag = true;
                    batchResponseValue.MessageToUser = AppUtil.extractString(AppUtil.extractMessages(storedValues));
                }
                else
                {
                    // Outcomes: messages present gives true whether or not errors came back; no
                    // messages and errors present gives false; neither gives true.
                    batchResponseValue.SuccessFlag = AppUtil.extractErrors(storedValues) == null;
                }
            }
            catch (Exception Ex)
            {
                batchResponseValue.InsertException(Ex);
                // The null check covers a failure inside batchProcessStartTask, when there is no
                // run to attach the error to.
                if (onlineBatchProcessDto != null)
                {
                    if (Ex.Message.Length > 190)
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + Ex.Message.Substring(0, 190));

                    }
                    else
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + Ex.Message);

                    }
                }
                logger.CommonProcess("Exception in OnlineBatchProcessSeviceImpl.insertDetailsintoRMS():" + Ex);

            }
            finally
            {
                // Summary lines and batchProcessEndTask need a started run, so they are skipped
                // when the start itself failed.
                if (onlineBatchProcessDto != null)
                {
                    // Each failure count is total minus success for the same slot; 20 deposits
                    // with 18 successes is recorded as 2 failures.
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of records for Deposit :" + totalrecords[0].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Records for Deposit :" + successrecords[0].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Records for Deposit:" + (totalrecords[0] - successrecords[0]).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of records for Cancel Payment :" + totalrecords[1].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Records for Cancel Payment :" + successrecords[1].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Records for Cancel Payment:" + (totalrecords[1] - successrecords[1]).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of records for Refund :" + totalrecords[2].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Records for Refund :" + successrecords[2].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Records for Refund:" + (totalrecords[2] - successrecords[2]).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of records for Audit :" + totalrecords[3].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Records for Audit :" + successrecords[3].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Records for Audit:" + (totalrecords[3] - successrecords[3]).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of records for Payment :" + totalrecords[4].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Success Records for Payment :" + successrecords[4].ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure Records for Payment:" + (totalrecords[4] - successrecords[4]).ToString());
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting insertDetailsintoRMS()");
                    //Deactivate batch process and SesionInfo
                    batchProcessEndTask(context, batchResponseValue.SuccessFlag, IRPBatchProcessCode.RMS_BATCH_PROCESS, onlineBatchProcessDto.BatchId);
                }
                //Close Ping server for IIS pool
                cancellationTokenSource.Cancel(); 
            }           
            logger.CommonProcess("Exiting OnlineBatchProcessSeviceImpl.insertDetailsintoRMS()");
            return batchResponseValue;
        }

        /// <summary>
        /// Builds the second half payment notice report for the given year and month, recording the
        /// run and rethrowing wrapped errors.
        /// </summary>
        public BatchResponse executeSecondHalfPaymentNotice(SessionContext context, short year, short month)
        {
            BatchResponse batchResponse = new BatchResponse();
            bool successFlag = false;
            BatchLogger logger = new BatchLogger("SecondHalfPaymentNotice");
            logger.CommonProcess("Entering in executeSecondHalfPaymentNotice().");

            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, IRPBatchProcessCode.SECOND_HALF_NOTICE, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering executeSecondHalfPaymentNotice()");

            try
            {
                logger.CommonProcess("Start - Second Half Payment Notice.");
                // The query service supplies the whole response, including its counts and text.
                batchResponse = _iPaymentQueryService.fetchNoticeReportBatch(context, year, month);
                logger.CommonProcess(batchResponse.toString());
                logger.CommonProcess("End - Second Half Payment Notice.");
                // Success means only that the query call returned; the flag the service put on the
                // response is overwritten below.
                successFlag = true;
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));

                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);

                }
                successFlag = false;
                logger.CommonProcess("Exception in executeSecondHalfPaymentNotice().");
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                // The wrapped exception carries the original as InnerException, and the end task
                // and flag assignment after finally are not reached on this path.
                throw new Exception("Exception in  OnlineBatchProcessSevice.executeSecondHalfPaymentNotice() " + ex.Message, ex);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting executeSecondHalfPaymentNotice()");
                logger.CommonProcess("Exiting from executeSecondHalfPaymentNotice().");
                logger.DisplayLog();
            }
            //Start - Deactivating BatchProcess
            batchProcessEndTask(context, successFlag, IRPBatchProcessCode.SECOND_HALF_NOTICE, onlineBatchProcessDto.BatchId);
            // Sets the caller-visible flag from the local flag, so any flag from
            // fetchNoticeReportBatch is replaced by true at this point.
            batchResponse.SuccessFlag = successFlag;
            return batchResponse;
        }

        /// <summary>
        /// Generates delinquency letters for runDate through the suspension command service and
        /// records the run under the delinquency batch code.
        /// </summary>
        public BatchResponse generateDeliquencyReport(DateTime runDate, string modeType, string delinquencyType, SessionContext context)
        {
            string Mailadd = context.getUserId();
            BatchResponse response = new BatchResponse();
            bool successFlag = false;
            BatchLogger logger = new BatchLogger("DelinquencyLetters");
            logger.CommonProcess("Entering in generateDeliquencyReport().");
            // delinquencyType goes into the start task's description slot, so runs of different
            // delinquency types can be told apart in the batch record.
            OnlineBatchProcessDto onlineBatchProcessDto = batchProcessStartTask(context, IRPBatchProcessCode.DELINQUENCY, delinquencyType, "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Entering generateDeliquencyReport()");
            
            try
            {
                logger.CommonProcess("Start - Generate Delinquency Letters.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start - Generate Delinquency Letters.");
                // The response from the suspension service replaces the empty one, and the detail
                // row after it is written only if this call returns.
                response = _iSuspensionCommandService.GenerateDeliquencyReport(runDate, modeType, delinquencyType);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Delinquency Letter Successfully Generated.");
                logger.CommonProcess(response.toString());
                logger.CommonProcess("End - Generate Delinquency Letters.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End - Generate Delinquency Letters.");
                successFlag = true;
            }
            catch (Exception ex)
            {
                if (ex.Message.Length > 190)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message.Substring(0, 190));

                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Error :" + ex.Message);

                }
                successFlag = false;
                logger.CommonProcess("Exception Message: " + ex.Message);
                logger.CommonProcess("Exception StackTrace: " + ex.StackTrace);
                // Control leaves with the wrapped exception before the flag assignment and end
                // task below, so those lines run only on success.
                throw new Exception("Exception in  OnlineBatchProcessSevice.generateDeliquencyReport() " + ex.Message, ex);
            }
            finally
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Exiting generateDeliquencyReport()");
                logger.CommonProcess("Exiting from generateDeliquencyReport().");
                logger.DisplayLog();
            }
            // The flag is set on the response before the run is closed, so callers always see true
            // on a normal return.
            response.SuccessFlag = successFlag;
            // This batchProcessEndTask overload takes the flag first and the context last, unlike
            // the calls in the other jobs.
            batchProcessEndTask (successFlag,IRPBatchProcessCode.DELINQUENCY, onlineBatchProcessDto.BatchId,context);
            return response;
		}
	}
}
