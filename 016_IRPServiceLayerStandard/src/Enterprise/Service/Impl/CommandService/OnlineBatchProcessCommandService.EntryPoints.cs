/*
 * Runs individual batch jobs, each through the same sequence. batchProcessStartTask opens a run
 * record, and the job's inputs are written as run details. The work happens inside try,
 * batchFailed handles any exception, and batchFinished in finally writes the counts and the log.
 * batchProcessEndTask then closes the run with the response's SuccessFlag and the run's BatchId.
 * The BatchResponse carries parameters, counts, info text and the success flag through all of
 * these steps. The Async methods are thread entries: each unpacks an ArrayList from an object
 * array and calls the matching run, discarding its response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    /// <summary>
    /// Batch entry points that BatchProcessesCommandService and 019's batch screens and API call:
    /// mainframe update (MAINFRAME_UPDATE), clearing house (CLR), CVIEW daily (CDL) and baseline
    /// (CBL), permanent trailer notification (PTN, thread entry), expired fleet/vehicle time stamps
    /// (UEF) and the staged rate fee export (ESR). Each one opens a batch run, records its details
    /// and closes it with the success flag, like its siblings.
    /// </summary>
    public partial class OnlineBatchProcessCommandService
    {
        /// <summary>
        /// Runs the mainframe update for runDate through the mainframe query service.
        /// </summary>
        public BatchResponse executeMainframeBatchProcess(DateTime runDate, SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("MainframeUpdate");
            batchLogger.CommonProcess("Entering executeMainframeBatchProcess().");
            // The run must be opened first, because every later insertBatchProcessDetail call is
            // attached to batchProcess and its BatchId is what closes the run.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, IRPBatchProcessCode.MAINFRAME_UPDATE, "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Run Date: " + runDate.ToString(Constants.DateFormat));
            // The count is passed by ref to the query service, so it stays 0 if that call throws
            // before assigning it.
            int totalRecords = 0;
            try
            {
                batchResponse.AddPara("Run Date", runDate);
                // The flag is whatever the query service returns. A false return without an
                // exception fails the run, but no "Error" detail is written because batchFailed is
                // not reached.
                batchResponse.SuccessFlag = _iMainframeQueryService.generateMainframeUpdateBatchProcess(runDate, ref totalRecords, batchResponse, batchLogger);
                batchResponse.TotalRecords = totalRecords;
            }
            catch (Exception e)
            {
                batchFailed(batchProcess, batchResponse, batchLogger, e);
            }
            finally
            {
                batchFinished(batchProcess, batchResponse, batchLogger, "executeMainframeBatchProcess");
            }
            // This sits after the finally block, so it runs once batchFailed or batchFinished have
            // finished, and closes the run with false whenever batchFailed ran.
            batchProcessEndTask(context, batchResponse.SuccessFlag, IRPBatchProcessCode.MAINFRAME_UPDATE, batchProcess.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Clearing-house run. With a file (the decoded name of the selected clearing-house
        /// worksheet) the file is read and loaded through the clearing-house query service; the
        /// accounts read and the 40000-exceptions are recorded as run details. Without a file
        /// nothing is read and the run is recorded with zero records.
        /// </summary>
        public BatchResponse executeClearingHouseBatch(SessionContext context, string processMode, string operationMode, string jur,
            int month, int year, string filePath)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("ClearingHouse");
            batchLogger.CommonProcess("Entering executeClearingHouseBatch().");
            // The null-coalescing applies only to the start task. The detail line below
            // concatenates the raw values, which in C# turn a null into an empty piece of text
            // anyway.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, "CLR", operationMode ?? "", processMode ?? "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Process Mode: " + processMode + ", Operation: " + operationMode
                + ", Jurisdiction: " + jur + ", Month: " + month + ", Year: " + year);
            try
            {
                batchResponse.AddPara("Process Mode", processMode);
                batchResponse.AddPara("Month", month);
                batchResponse.AddPara("Year", year);
                if (StringUtil.isNotBlank(filePath))
                {
                    // Only the file name is recorded, not its directory.
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "File: " + Path.GetFileName(filePath));
                    List<Tuple<int, short, string, string, string, string, string>> totalDetail = new List<Tuple<int, short, string, string, string, string, string>>();
                    List<Exception_40000_Dto> exceptions = new List<Exception_40000_Dto>();
                    // The loader leaves totalDetail empty and counts in its own fields what it reads: each carrier record
                    // (WS_ACCOUNT_COUNT) and each exception it stores (LINE_COUNT). It is one instance for the app's life and
                    // never resets them, so this run's counts are their growth over the upload.
                    var loader = _iClearingHouseQueryService as IRPServiceLayer.Standard.Service.Impl.QueryService.ClearingHouseQueryService;
                    // The `as` cast gives null when the injected service is another
                    // implementation. In that case both snapshots and both later readings are 0,
                    // so the detail reports 0 and 0. Example: counters at 120 and 5 before and 150
                    // and 7 after give "Accounts read: 30, exceptions: 2".
                    int accountsBefore = loader?.WS_ACCOUNT_COUNT ?? 0, exceptionsBefore = loader?.LINE_COUNT ?? 0;
                    // The response returned by the upload replaces the local one, and
                    // batchFinished and the closing SuccessFlag read this returned object. If the
                    // upload throws, the earlier response with its three parameters is the one
                    // kept.
                    batchResponse = _iClearingHouseQueryService.uploadClearingHouseFile(filePath, context, batchLogger, batchResponse, ref totalDetail, ref exceptions);
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Accounts read: " + ((loader?.WS_ACCOUNT_COUNT ?? 0) - accountsBefore)
                        + ", exceptions: " + ((loader?.LINE_COUNT ?? 0) - exceptionsBefore));
                }
                else
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "No clearing-house file given; nothing read.");
                    // Without a file the run counts as a success with TotalRecords and
                    // SuccessRecords left at 0.
                    batchResponse.SuccessFlag = true;
                }
            }
            catch (Exception e)
            {
                batchFailed(batchProcess, batchResponse, batchLogger, e);
            }
            finally
            {
                batchFinished(batchProcess, batchResponse, batchLogger, "executeClearingHouseBatch");
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "CLR", batchProcess.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Thread entry of the CVIEW daily run.
        /// [0] - SessionContext, [1] - From date, [2] - To date, [3] - CVIEW operation code
        /// </summary>
        public void executeCviewDailyAsync(object obj)
        {
            // obj must be an object array whose first element is an ArrayList in the documented
            // order. A different shape or element type throws InvalidCastException here, before
            // any batch run is opened, so no run record exists for it.
            ArrayList _list = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)_list[0];
            DateTime fromDate = (DateTime)_list[1];
            DateTime toDate = (DateTime)_list[2];
            string operationCode = (string)_list[3];

            // The run is started as an online run (isOffline false), and its response is dropped.
            // Its outcome is visible only through the run record and the log.
            BatchResponse _tmpBufferChild = executeCviewDaily(context, fromDate, toDate, operationCode, false);
        }

        /// <summary>
        /// CVIEW/SAFER daily update for the date window; isOffline marks a run started outside the
        /// screens (scheduler or server-down manual run).
        /// </summary>
        public BatchResponse executeCviewDaily(SessionContext context, DateTime runDate, DateTime runDate1, string cviewoperationCode, bool isOffline)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("CviewDaily");
            batchLogger.CommonProcess("Entering executeCviewDaily().");
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, "CDL", cviewoperationCode ?? "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "From Date: " + runDate.ToString(Constants.DateFormat)
                + ", To Date: " + runDate1.ToString(Constants.DateFormat) + ", Operation: " + cviewoperationCode);
            // These three builders are filled by the daily service. They are then handed to
            // createBadFilesZipFiles, and logString is also copied into the response's Info.
            StringBuilder logString = new StringBuilder();
            StringBuilder logFileString = new StringBuilder();
            StringBuilder badLogString = new StringBuilder();
            try
            {
                batchResponse.AddPara("From Date", runDate);
                batchResponse.AddPara("To Date", runDate1);
                // The single count returned is used as both the total and the successful count, so
                // a completed run always reports every record as successful.
                batchResponse.TotalRecords = _iCviewDailyCommandService.executeCVIEWSAFERWDaily(runDate, runDate1, cviewoperationCode, logString, logFileString,
                    batchProcess, string.Empty, context, isOffline, badLogString);
                batchResponse.SuccessRecords = batchResponse.TotalRecords;
                // The zip step comes after the update. If it throws, the run is recorded as failed
                // even though TotalRecords was already set from the completed update.
                _iCviewDailyCommandService.createBadFilesZipFiles(logString, logFileString, "CviewDaily", badLogString);
                batchResponse.Info.Append(logString.ToString());
                // Set only after the update, the zip step and the info copy all finish without an
                // exception.
                batchResponse.SuccessFlag = true;
            }
            catch (Exception e)
            {
                batchFailed(batchProcess, batchResponse, batchLogger, e);
            }
            finally
            {
                batchFinished(batchProcess, batchResponse, batchLogger, "executeCviewDaily");
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "CDL", batchProcess.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Thread entry of the CVIEW baseline run.
        /// [0] - SessionContext, [1] - CVIEW operation code
        /// </summary>
        public void executeCviewBaselineyAsync(object obj)
        {
            // As with the daily entry, the element order is fixed, and a wrong type throws before
            // any run is opened.
            ArrayList _list = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)_list[0];
            string operationCode = (string)_list[1];

            BatchResponse _tmpBufferChild = executeCviewBaseline(context, operationCode);
        }

        /// <summary>
        /// CVIEW/SAFER baseline of all fleets.
        /// </summary>
        public BatchResponse executeCviewBaseline(SessionContext context, string cviewoperationCode)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("CviewBaseline");
            batchLogger.CommonProcess("Entering executeCviewBaseline().");
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, "CBL", cviewoperationCode ?? "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Operation: " + cviewoperationCode);
            StringBuilder logString = new StringBuilder();
            StringBuilder logFileString = new StringBuilder();
            StringBuilder badLogString = new StringBuilder();
            try
            {
                // The baseline service takes context before the empty string, the reverse of the
                // daily service's argument order.
                batchResponse.TotalRecords = _iCviewBaselineCommandService.executeCVIEWSAFERWBaseLine(cviewoperationCode, logString, logFileString,
                    batchProcess, context, string.Empty, badLogString);
                batchResponse.SuccessRecords = batchResponse.TotalRecords;
                // The daily service's zip step is reused here; only the "CviewBaseline" label
                // distinguishes the baseline output.
                _iCviewDailyCommandService.createBadFilesZipFiles(logString, logFileString, "CviewBaseline", badLogString);
                batchResponse.Info.Append(logString.ToString());
                batchResponse.SuccessFlag = true;
            }
            catch (Exception e)
            {
                batchFailed(batchProcess, batchResponse, batchLogger, e);
            }
            finally
            {
                batchFinished(batchProcess, batchResponse, batchLogger, "executeCviewBaseline");
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "CBL", batchProcess.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Thread entry of the permanent trailer notification.
        /// [0] - SessionContext, [1] - Year, [2] - Month, [3] - Operation code
        /// </summary>
        public void executeNotificationForPermenantTrialerBatchAsync(object obj)
        {
            // Unboxing requires the year and month to be boxed as short. A boxed int such as
            // (object)2 throws InvalidCastException here.
            ArrayList _list = (ArrayList)((object[])obj)[0];
            SessionContext context = (SessionContext)_list[0];
            short year = (short)_list[1];
            short month = (short)_list[2];
            string operationCode = (string)_list[3];

            // Year is passed before month, matching the element order unpacked above.
            BatchResponse _tmpBufferChild = executeNotificationForPermenantTrialerBatchProcess(context, year, month, operationCode);
        }

        /// <summary>
        /// Stamps the fleets that expired in the given month and year, and their vehicles, with the
        /// batch user and the current time, so that the expiry shows as their last change.
        /// </summary>
        public BatchResponse updateExpiredFleetsVehiclesTimeStamp(SessionContext context, short fleetExpMonth, short fleetExpYear)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("UpdateExpiredFleetsVehicles");
            batchLogger.CommonProcess("Entering updateExpiredFleetsVehiclesTimeStamp().");
            // No operation or process mode applies to this run, so both are passed as empty
            // strings.
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, "UEF", "", "");
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Fleet Expiration Month: " + fleetExpMonth + ", Year: " + fleetExpYear);
            try
            {
                // The fetch takes year then month, while the vehicle fetch below takes month then
                // year. A null result becomes an empty array, giving a successful run with 0
                // records.
                FleetDto[] fleets = _fleetDao.fetchFleetDtosExpiredLastMonth(fleetExpYear, fleetExpMonth) ?? new FleetDto[0];
                // TotalRecords counts fleets only; the vehicles updated under each fleet are not
                // counted.
                batchResponse.TotalRecords = fleets.Length;
                foreach (FleetDto fleet in fleets)
                {
                    // The time is taken once per fleet, so a fleet and all its vehicles share one
                    // timestamp, while separate fleets get their own.
                    DateTime now = DateTime.Now;
                    fleet.LastUpdTs = now;
                    fleet.UserId = context.getUserId();
                    // Each fleet is written before its vehicles, and SuccessRecords grows only
                    // after all of them are done. Example: with 3 fleets and a vehicle update
                    // throwing under the second, the result is TotalRecords 3, SuccessRecords 1,
                    // and the first two fleets already stamped.
                    _fleetDao.updateFleet(fleet);
                    foreach (FleetVehicleDto vehicle in _fleetDao.getAllExpiredFleetVehicles(fleet.AccountNbr, fleet.FleetNbr, fleetExpMonth, fleetExpYear) ?? new FleetVehicleDto[0])
                    {
                        vehicle.LastUpdTs = now;
                        vehicle.LastUpdUserId = context.getUserId();
                        _fleetVehicleDao.update(vehicle);
                    }
                    batchResponse.SuccessRecords++;
                }
                batchResponse.SuccessFlag = true;
            }
            catch (Exception e)
            {
                batchFailed(batchProcess, batchResponse, batchLogger, e);
            }
            finally
            {
                batchFinished(batchProcess, batchResponse, batchLogger, "updateExpiredFleetsVehiclesTimeStamp");
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "UEF", batchProcess.BatchId);
            return batchResponse;
        }

        /// <summary>
        /// Exports the staged rates of the latest fee change of each jurisdiction to a CSV file
        /// under ExportStagRateFeePath; the file's path is the response's message.
        /// </summary>
        public BatchResponse executeExportLatestStagRateFess(SessionContext context)
        {
            BatchResponse batchResponse = new BatchResponse();
            BatchLogger batchLogger = new BatchLogger("ExportStagRateFees");
            batchLogger.CommonProcess("Entering executeExportLatestStagRateFess().");
            OnlineBatchProcessDto batchProcess = batchProcessStartTask(context, "ESR", "", "");
            try
            {
                // Fee calculations are grouped by jurisdiction, and only the one with the latest
                // CalcClassEffDt is kept per group. Example: a jurisdiction with entries effective
                // in two different years keeps only the later one. On equal dates the stable
                // ordering keeps the one that came first in the fetched list.
                var latest = (_codeTableDao.getStagRateFeeCalcDtos() ?? new List<McsIrStagFeeCalcDto>())
                    .GroupBy(c => c.JurCd).Select(g => g.OrderByDescending(c => c.CalcClassEffDt).First()).ToList();
                List<McsIrStagRateDto> rates = new List<McsIrStagRateDto>();
                foreach (McsIrStagFeeCalcDto calc in latest)
                {
                    // Rates are fetched per kept fee change, matching both its FeeChangeId and its
                    // effective date; a null result adds nothing.
                    rates.AddRange(_codeTableDao.getStagRateDtosForFeeChangeId(calc.FeeChangeId, calc.CalcClassEffDt) ?? new List<McsIrStagRateDto>());
                }
                // Every public readable, non-indexed property becomes one CSV column, so adding a
                // property to the DTO adds a column to the export.
                var properties = typeof(McsIrStagRateDto).GetProperties().Where(p => p.CanRead && p.GetIndexParameters().Length == 0).ToArray();
                StringBuilder csv = new StringBuilder();
                // The header row holds the bare property names without quotes.
                csv.AppendLine(string.Join(",", properties.Select(p => p.Name)));
                foreach (McsIrStagRateDto rate in rates)
                {
                    // Each value is quoted and inner quotes are doubled, so He said "hi" becomes
                    // "He said ""hi""". A null value becomes "" because Convert.ToString returns
                    // an empty string for a null object. Numbers and dates follow the current
                    // culture.
                    csv.AppendLine(string.Join(",", properties.Select(p => "\"" + Convert.ToString(p.GetValue(rate))?.Replace("\"", "\"\"") + "\"")));
                }
                // The folder and file name are joined by plain concatenation, so the configured
                // path needs its trailing separator.
                string folder = ReportFolderPath.IRP.ExportStagRateFeePath;
                // CreateDirectory does nothing when the folder already exists.
                Directory.CreateDirectory(folder);
                // The timestamp runs from day down to second. File.WriteAllText replaces any
                // existing file of the same name.
                string file = folder + "StagRateFees_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss") + ".csv";
                File.WriteAllText(file, csv.ToString());
                // Counts are set only after the file is written, so a failure before this point
                // leaves both at 0 in the run details.
                batchResponse.TotalRecords = rates.Count;
                batchResponse.SuccessRecords = rates.Count;
                // Callers read the full path of the written file from MessageToUser.
                batchResponse.MessageToUser = file;
                // This detail is written only on success, and it is the only run-specific detail
                // this export records.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Fee changes: " + latest.Count + ", file: " + Path.GetFileName(file));
                batchResponse.SuccessFlag = true;
            }
            catch (Exception e)
            {
                batchFailed(batchProcess, batchResponse, batchLogger, e);
            }
            finally
            {
                batchFinished(batchProcess, batchResponse, batchLogger, "executeExportLatestStagRateFess");
            }
            batchProcessEndTask(context, batchResponse.SuccessFlag, "ESR", batchProcess.BatchId);
            return batchResponse;
        }

        /// <summary>Records a failed run the way the sibling runs do (message cut to 190 characters).</summary>
        private void batchFailed(OnlineBatchProcessDto batchProcess, BatchResponse batchResponse, BatchLogger batchLogger, Exception e)
        {
            batchResponse.SuccessFlag = false;
            batchResponse.InsertException(e);
            // Long messages are cut to their first 190 characters; for example, a 250-character
            // message keeps only characters 0 through 189.
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Error :" + (e.Message.Length > 190 ? e.Message.Substring(0, 190) : e.Message));
            batchLogger.CommonProcess("Exception Message :" + e.Message);
            batchLogger.CommonProcess("Exception StackTrace :" + e.StackTrace);
        }

        /// <summary>Records the counts of a run and writes its log.</summary>
        private void batchFinished(OnlineBatchProcessDto batchProcess, BatchResponse batchResponse, BatchLogger batchLogger, string method)
        {
            // Called from finally, so the counts are recorded on both success and failure, as they
            // stood when the run stopped.
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Record Count :" + batchResponse.TotalRecords);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Successful Records :" + batchResponse.SuccessRecords);
            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(batchProcess, "Exiting " + method + "()");
            batchLogger.CommonProcess("Exiting " + method + "().");
            // The log is displayed last, after the exit entry has been added to it.
            batchLogger.DisplayLog();
        }
    }
}
