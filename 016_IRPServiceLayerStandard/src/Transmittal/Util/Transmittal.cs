/*
 * Runs one transmittal batch for a date range and returns a BatchResponse describing the run.
 * fetchTransmittalBatch picks a sequence of steps by opCode. The steps are the transmittal command
 * service's initialise and report steps, the summary report, and the clearing house text and JSON
 * outputs, each switched on by its own UtilSettings flag; most branches then end with the
 * distinct-account listing. Two Query objects travel through these calls: one holds only the date
 * range and goes to the command service and summary report, and the other also holds the base
 * jurisdiction and goes to the clearing house outputs. A failure is recorded in the response,
 * triggers a notification email through the correspondence service and is then rethrown wrapped.
 * generateLoggerFile writes a small text log of a report response under the transmittals folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Transmittal.Util
{
    /// <summary>
    /// Keeps no state between calls apart from its constructor-injected read-only collaborators, so
    /// each fetchTransmittalBatch call builds its own queries, counters and response.
    /// </summary>
    public class Transmittal
    {
        #region Variables & Services

        /// <summary>
        /// Produces the clearing house text and JSON outputs; used by opCode 3, 4, 5 and the
        /// default branch, each output guarded by its own UtilSettings flag.
        /// </summary>
        private readonly ClearingHouseTxtFile _clearingHouseTxtFile;

        /// <summary>
        /// Only getFromToDate is called here, to supply the database date range that replaces the
        /// caller's dates in opCode 5 and the default branch.
        /// </summary>
        private readonly IRPDataLayer.Standard.Dao.TransmittalDao _transmittalDao;

        /// <summary>
        /// Used only by opCode 2, to print the summary report after initialisation.
        /// </summary>
        private readonly SummaryReport _summaryReport;

        private readonly IRPServiceLayer.Standard.Transmittal.Service.IQuery.ITransmittalQueryService _iTransmittalQueryService;
        private readonly IRPServiceLayer.Standard.Transmittal.Service.ICommand.ITransmittalCommandService _iTransmittalCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService _iCdJurQueryService;
        /// <summary>
        /// Sends the failure notification from the finally block when the batch did not succeed.
        /// </summary>
        private readonly GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService _iCorrespondenceQueryService;
        #endregion Variables & Services

        #region Constructor

        public Transmittal(
            IRPDataLayer.Standard.Dao.TransmittalDao transmittalDao,
            ClearingHouseTxtFile clearingHouseTxtFile,
            SummaryReport summaryReport,
            IRPServiceLayer.Standard.Transmittal.Service.IQuery.ITransmittalQueryService iTransmittalQueryService,
            IRPServiceLayer.Standard.Transmittal.Service.ICommand.ITransmittalCommandService iTransmittalCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService iCdJurQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService iCorrespondenceQueryService)
        {
            this._transmittalDao = transmittalDao;
            this._clearingHouseTxtFile = clearingHouseTxtFile;
            this._summaryReport = summaryReport;
            this._iTransmittalQueryService = iTransmittalQueryService;
            this._iTransmittalCommandService = iTransmittalCommandService;
            this._iCdJurQueryService = iCdJurQueryService;
            this._iCorrespondenceQueryService = iCorrespondenceQueryService;
        }
        #endregion Constructor

        /// <summary>
        /// fromDate, toDate and opCode are recorded as response parameters before any work starts,
        /// so they appear in the response even when the batch fails; on failure the method
        /// rethrows, so a caller gets the wrapped exception and not the response.
        /// </summary>
        public BatchResponse fetchTransmittalBatch(DateTime fromDate, DateTime toDate, int opCode, string jurStr, string processMode, BatchLogger batchLogger, OnlineBatchProcessDto onlineBatchDto)
        {
            BatchResponse response = new BatchResponse();
            response.AddPara("fromDate", fromDate.ToString());
            response.AddPara("toDate", toDate.ToString());
            response.AddPara("opCode", opCode);
            response.Info.AppendLine("Entering Transmittal.fetchTransmittalBatch()");
            response.Info.AppendLine("Path of generated files is " + ReportFolderPath.IRP.TransmittalsPath);
            // Passed by ref into every report step so each step can leave a snapshot of the data
            // it was handling; on failure that snapshot is written into the response before the
            // rethrow.
            string exceptDataFromMethods = "";
            try
            {
                // query carries the base jurisdiction plus the dates; queryDateCheck carries only
                // the dates. In opCode 3 and 4 both keep the caller's dates, while in opCode 5 and
                // the default branch the database dates are copied into both so the two stay in
                // step.
                Query query = new Query();
                SummaryReport reportSummary = null;
                query.Juris = UtilSettings.BaseJuris;
                Query queryDateCheck = new Query();
                queryDateCheck.FromDate = fromDate;
                queryDateCheck.ToDate = toDate;

                query.FromDate = fromDate;
                query.ToDate = toDate;
                // Empty list handed to the summary and report steps; it is not read again in this
                // method.
                List<string> t = new List<string>();

                IRPServiceLayer.Standard.Transmittal.Service.ICommand.ITransmittalCommandService objTransmittal = _iTransmittalCommandService;

                var Services = _iTransmittalQueryService;
                // Both counters are passed by ref through initialiseTransmittal and
                // generateReport, which can update them before they are copied into the response.
                int totalRecords = 0;
                int successRecords = 0;
                //db date - default date
                Dictionary<string, DateTime> dictDate = _transmittalDao.getFromToDate();
                switch (opCode)
                {
                    // Initialisation only; no report or output file is produced in this branch.
                    case 1:
                        objTransmittal.initialiseTransmittal(queryDateCheck, batchLogger, ref response, ref successRecords, ref totalRecords, onlineBatchDto);

                        break;
                    case 2: //Summary report
                        objTransmittal.initialiseTransmittal(queryDateCheck, batchLogger, ref response, ref successRecords, ref totalRecords, onlineBatchDto);
                        reportSummary = this._summaryReport;
                        reportSummary.printSummaryReport(queryDateCheck, t, ref exceptDataFromMethods);

                        break;
                    case 3: // user has selected remmitted batch after pressing 'Continue' cicked. in this case, this action will be triggered 
                            //use the same date what was provided by user, this time instead of fetching default date
                            //and go ahead pint final report. and print clearing house report file.

                        objTransmittal.initialiseTransmittal(queryDateCheck, batchLogger, ref response, ref successRecords, ref totalRecords, onlineBatchDto);
                        if (UtilSettings.ClearingHouseTextFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseTxtReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }
                        if (UtilSettings.ClearingHouseZipFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseJSONReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }

                        objTransmittal.printDistinctAccountsForRemittedBatch(queryDateCheck, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        break;
                    // initialiseTransmittal runs first with the same queryDateCheck and the same
                    // ref counters that generateReport then receives.
                    case 4: // user is running transmittal fee bill process. and pressed 'next' button produce summary and final reports.

                        objTransmittal.initialiseTransmittal(queryDateCheck, batchLogger, ref response, ref successRecords, ref totalRecords, onlineBatchDto);

                        objTransmittal.generateReport(queryDateCheck, t, ref exceptDataFromMethods, ref successRecords, ref totalRecords, batchLogger, onlineBatchDto);
                        if (UtilSettings.ClearingHouseTextFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseTxtReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }
                        if (UtilSettings.ClearingHouseZipFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseJSONReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }

                        objTransmittal.printDistinctAccountsForRemittedBatch(queryDateCheck, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        break;
                    // Skips initialiseTransmittal and goes straight to generateReport with the
                    // database range; if only FROM_DATE is present, the range runs from the
                    // database start date to the caller's toDate.
                    case 5: //if both batch and summary is somehow triggered for system, the code shud reject the request and instead do transmittal and clearing house txt report.

                        //consider Fromdate & todate from database for BANNER GENERATION.
                        if (dictDate != null)
                        {
                            if (dictDate.ContainsKey("FROM_DATE"))
                            {
                                queryDateCheck.FromDate = dictDate["FROM_DATE"];
                            }
                            if (dictDate.ContainsKey("TO_DATE"))
                            {
                                queryDateCheck.ToDate = dictDate["TO_DATE"];
                            }
                        }
                        // Copies the possibly replaced dates into query so the clearing house
                        // outputs cover the same range as generateReport.
                        query.FromDate = queryDateCheck.FromDate;
                        query.ToDate = queryDateCheck.ToDate;
                        objTransmittal.generateReport(queryDateCheck, t, ref exceptDataFromMethods, ref successRecords, ref totalRecords, batchLogger, onlineBatchDto);
                        if (UtilSettings.ClearingHouseTextFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseTxtReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }
                        if (UtilSettings.ClearingHouseZipFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseJSONReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }
                        objTransmittal.printDistinctAccountsForRemittedBatch(queryDateCheck, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        break;
                    // Any other opCode, including 0 or negative values, runs neither
                    // initialisation nor generateReport; it only applies the database dates and
                    // produces the clearing house outputs and the distinct-account listing.
                    default:
                        //consider Fromdate & todate from database for BANNER GENERATION.
                        if (dictDate != null)
                        {
                            if (dictDate.ContainsKey("FROM_DATE"))
                            {
                                queryDateCheck.FromDate = dictDate["FROM_DATE"];
                            }
                            if (dictDate.ContainsKey("TO_DATE"))
                            {
                                queryDateCheck.ToDate = dictDate["TO_DATE"];
                            }
                        }
                        query.FromDate = queryDateCheck.FromDate;
                        query.ToDate = queryDateCheck.ToDate;
                        if (UtilSettings.ClearingHouseTextFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseTxtReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }
                        if (UtilSettings.ClearingHouseZipFile)
                        {
                            _clearingHouseTxtFile.printClearingHouseJSONReport(query, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        }
                        objTransmittal.printDistinctAccountsForRemittedBatch(queryDateCheck, ref exceptDataFromMethods, batchLogger, onlineBatchDto);
                        break;
                }
                response.SuccessFlag = true;
                response.SuccessRecords = totalRecords;
                response.TotalRecords = successRecords;
            }
            catch (Exception ex)
            {
                // The finally block still runs before the wrapped exception leaves the method, so
                // the failure email is sent on this path.
                response.SuccessFlag = false;
                response.Info.AppendLine("Data before error:" + exceptDataFromMethods);
                response.Info.AppendLine("Exception in Transmittal.fetchTransmittalBatch():" + ex.Message);
                response.InsertException(ex);
                throw new Exception("Exception in Transmittal.fetchTransmittalBatch() " + ex.Message, ex);
            }
            finally
            {
                response.Info.Append("Exiting Transmittal.fetchTransmittalBatch()");
                // SuccessFlag is set true only after the switch completes, so the email goes out
                // only when an exception occurred.
                if (!response.SuccessFlag)
                {
                    EmailVo vo = new EmailVo();
                    vo.Subject = "Transmittal Process Failed";
                    //Send Failure Email
                    AppErrors appErr = _iCorrespondenceQueryService.sendEmail(NotificationType.Transmittal,
                        "IRP", null, vo, "");
                    // Errors returned by sendEmail are appended to the response text rather than
                    // thrown.
                    if (AppUtil.extractErrors(appErr) != null) response.Info.Append(AppUtil.extractString(appErr));
                }
            }

            return response;
        }

        /// <summary>
        /// Writes the response's success flag, run date and failure reason, one line each, to a
        /// timestamped text file in a per-day TransmittalLogs folder, and returns that file's full
        /// path.
        /// </summary>
        private string generateLoggerFile(TransmittalReportResponse response)
        {
            string mimeFilePath = ReportFolderPath.IRP.TransmittalsPath + DateTime.Now.ToString("MM-dd-yyyy") + "/TransmittalLogs/";
            string mimeFileName = "Logger_" + DateTime.Now.ToString("MM.dd.yyyy.hh.mm.ss") + ".txt";
            try
            {
                // Created on demand so the first log of a day does not fail on a missing folder.
                if (!Directory.Exists(mimeFilePath))
                {
                    Directory.CreateDirectory(mimeFilePath);
                }
                // StreamWriter with a path creates the file or overwrites an existing one of the
                // same name; the using block disposes the writer after the explicit Close.
                using (TextWriter tw = new StreamWriter(mimeFilePath + mimeFileName))
                {
                    tw.WriteLine("SUCCESS FLAG:" + response.SuccessFlag);
                    tw.WriteLine("RUN DATETIME:" + response.RunDate);
                    tw.WriteLine("FAILURE REASON:" + response.FailureReason);

                    tw.Close();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return mimeFilePath + mimeFileName;
        }
    }
}
