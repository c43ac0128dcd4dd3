/*
 * Rebuilds the CVIEW baseline staging tables for transaction types T0019, T0020, T0021, T0022 and
 * T0028, then writes those tables out as batches of XML files. Each execute method first copies
 * the current staging rows to history and truncates them. It then pulls source records, either in
 * one list or page by page, turns each into a driver DTO through the baseline query service and
 * inserts it, counting successes and writing failures to the caller's StringBuilder and to
 * batch-process detail rows. The T0022 run also derives fleet (T0021) and account (T0020) rows
 * from the vehicles it inserted. generateXML reads a staging table in windows of XmlFileSize rows
 * and writes one file per window; it stamps each written row, then validates, lists, edits and
 * zips the file as settings direct, so population has to run before XML generation for the same
 * type.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Linq;
using System.IO;

using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;

using IRPDataLayer.Standard.Dao;

using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;

using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Interface;


namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no state between calls apart from the injected collaborators: every counter, page
    /// window and status tally is a local, so one instance can run the transaction types one after
    /// another. The logString and onlineBatchProcessDto arguments belong to the caller; the methods
    /// only append to the first and add detail rows against the second.
    /// </summary>
    public class CViewDriverBaseLineCommandService : ICviewDriverBaseLineCommandService
    {

        #region Variable Declaration
        /// <summary>
        /// Static, so every instance writes through the same logger. Fatal entries pass the
        /// exception along with the message text built in each catch.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CViewDriverBaseLineCommandService));
        /// <summary>
        /// Data-access objects for the staging, history and source tables. Each is assigned only in
        /// the constructor, and the methods below call them without null checks; a missing one
        /// fails inside the surrounding try block and is handled by that block's catch.
        /// </summary>
        private CviewDailyDao _cviewDailyDao;
        private CViewXMLBaseLineDao _cViewXMLBaseLineDao = null;
        private FleetDao _fleetDao = null;
        private AccountDao _accountDao = null;
        private CVIEWDriverHistDao _cVIEWDriverHistDao = null;
        private McsCviewDriver19Dao _mcsCviewDriver19Dao = null;
        private McsCviewDriver20Dao _mcsCviewDriver20Dao = null;
        private McsCviewDriver21Dao _mcsCviewDriver21Dao = null;
        private McsCviewDriver22Dao _mcsCviewDriver22Dao = null;
        private McsCviewDriver28Dao _mcsCviewDriver28Dao = null;
        private McsCviewDriver28CarrierDao _mcsCviewDriver28CarrierDao = null;
        private FleetVehicleDao _fleetVehicleDao = null;
        private RegistrantDao _registrantDao = null;
        private SupplementDao _supplementDao = null;
        private VehicleDao _vehicleDao = null;
        private VehicleSupplementDao _vehicleSupplementDao = null;

        #region service variables
        /// <summary>
        /// The query service builds each driver DTO from source data and keeps the status tallies.
        /// The customer service supplies EntClientDto records through getEntClientDtoByCan. The
        /// daily command service validates finished XML files, and the batch utility service
        /// records progress rows against onlineBatchProcessDto.
        /// </summary>
        private ICviewDriverBaseLineQueryService _iCviewDriverBaseLineQueryService=null;
        private ICustomerQueryService _iCustomerQueryService = null;
        private ICviewDriverDailyCommandService _iCviewDriverDailyCommandService = null;
        private IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService = null;
        private IConfigManager _ConfigManager;
        #endregion
        #endregion

        #region Constructor
        /// <summary>
        /// Plain constructor injection: each collaborator is stored without a null check, so a
        /// missing dependency only surfaces when a method first uses that field.
        /// </summary>
        public CViewDriverBaseLineCommandService(IRPDataLayer.Standard.Dao.CviewDailyDao cviewDailyDao, IRPDataLayer.Standard.Dao.AccountDao accountDao, IRPDataLayer.Standard.Dao.FleetDao fleetDao, IRPDataLayer.Standard.Dao.CVIEWDriverHistDao cVIEWDriverHistDao, IRPDataLayer.Standard.Dao.CViewXMLBaseLineDao cViewXMLBaseLineDao, IRPDataLayer.Standard.Dao.FleetVehicleDao fleetVehicleDao, IRPDataLayer.Standard.Dao.McsCviewDriver19Dao mcsCviewDriver19Dao, IRPDataLayer.Standard.Dao.McsCviewDriver20Dao mcsCviewDriver20Dao, IRPDataLayer.Standard.Dao.McsCviewDriver21Dao mcsCviewDriver21Dao, IRPDataLayer.Standard.Dao.McsCviewDriver22Dao mcsCviewDriver22Dao, IRPDataLayer.Standard.Dao.McsCviewDriver28Dao mcsCviewDriver28Dao, IRPDataLayer.Standard.Dao.McsCviewDriver28CarrierDao mcsCviewDriver28CarrierDao, IRPDataLayer.Standard.Dao.RegistrantDao registrantDao, IRPDataLayer.Standard.Dao.SupplementDao supplementDao, IRPDataLayer.Standard.Dao.VehicleDao vehicleDao, IRPDataLayer.Standard.Dao.VehicleSupplementDao vehicleSupplementDao, IRPServiceLayer.Standard.Service.ICommand.ICviewDriverDailyCommandService iCviewDriverDailyCommandService, IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService, IRPServiceLayer.Standard.Service.IQuery.ICviewDriverBaseLineQueryService iCviewDriverBaseLineQueryService, IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService, IConfigManager configManager)
        {
            this._iCviewDriverDailyCommandService = iCviewDriverDailyCommandService;
            this._iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iCviewDriverBaseLineQueryService = iCviewDriverBaseLineQueryService;
            this._cviewDailyDao = cviewDailyDao;
            this._registrantDao = registrantDao;
            this._supplementDao = supplementDao;
            this._fleetVehicleDao = fleetVehicleDao;
            this._mcsCviewDriver19Dao = mcsCviewDriver19Dao;
            this._cVIEWDriverHistDao = cVIEWDriverHistDao;
            this._mcsCviewDriver20Dao = mcsCviewDriver20Dao;
            _mcsCviewDriver21Dao = mcsCviewDriver21Dao;
            _mcsCviewDriver22Dao = mcsCviewDriver22Dao;
            _mcsCviewDriver28Dao = mcsCviewDriver28Dao;
            _mcsCviewDriver28CarrierDao = mcsCviewDriver28CarrierDao;
            _fleetDao = fleetDao;
            _accountDao = accountDao;
            _cViewXMLBaseLineDao = cViewXMLBaseLineDao;
            _vehicleDao = vehicleDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _ConfigManager = configManager;
        }
        #endregion

        #region private methods
        /// <summary>
        /// Empties one staging table after copying its rows to the matching history table.
        /// batchName selects the pair, matched without regard to case. A name other than T0019,
        /// T0020, T0021, T0022 or T0028 writes only the two opening log lines and touches no table.
        /// In every branch the copy comes before the truncate, so a copy that throws leaves the
        /// staging rows in place. Any exception is logged and rethrown wrapped, with the original
        /// kept as the inner exception.
        /// </summary>
        private void moveCviewDriverRecordsToHistory(string batchName, OnlineBatchProcessDto onlineBatchProcessDto, System.Text.StringBuilder logString)
        {
            int result = 0;
            int resultHist = 0;
            try
            {
                logString.AppendLine("Moving All " + batchName + " Driver Records to History.");
                logString.AppendLine("");
                // The T0019 test is a separate if rather than the head of the else-if chain below.
                // batchName can equal only one of the names, so at most one branch runs either
                // way.
                if (StringUtil.equalsIgnoreCase(batchName, "T0019"))
                {
                    this._iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "inside T0019 : Moving T0019 Driver records to history");
                    // History copy first, then truncate; reversing the two would discard the rows
                    // before they reach history.
                    resultHist = this._cVIEWDriverHistDao.insertCviewT0019Hist();
                    result = this._mcsCviewDriver19Dao.truncateMcsCviewDriver19();
					// The progress row gives the number of rows that reached history, so an
					// operator can compare it with the insert counts reported later in the same
					// run.
					_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No. of Records moved to history for T0019: " + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records copied to History:" + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records deleted:" + resultHist.ToString());
                    logString.AppendLine("");
                }
                if (StringUtil.equalsIgnoreCase(batchName, "T0020"))
                {
                    this._iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "inside T0020 : Moving T0020 Driver records to history");
                    resultHist = this._cVIEWDriverHistDao.insertCviewT0020Hist();
                    result = this._mcsCviewDriver20Dao.truncateMcsCviewDriver20();
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No. of Records moved to history for T0020: " + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records copied to History:" + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records deleted:" + resultHist.ToString());
                    logString.AppendLine("");
                }
                else if (StringUtil.equalsIgnoreCase(batchName, "T0021"))
                {
                    this._iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "inside T0021 : Moving T0021 Driver records to history");
                    resultHist = this._cVIEWDriverHistDao.insertCviewT0021Hist();
                        result = this._mcsCviewDriver21Dao.truncateMcsCviewDriver21(); 
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No. of Records moved to history for T0021: " + resultHist.ToString());
                        logString.AppendLine("Total " + batchName + " Records copied to History:" + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records deleted:" + resultHist.ToString());
                    logString.AppendLine("");
                }
                else if (StringUtil.equalsIgnoreCase(batchName, "T0022"))
                {
                    this._iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "inside T0022 : Moving T0022 Driver records to history");
                        resultHist = this._cVIEWDriverHistDao.insertCviewT0022Hist();
                        result = this._mcsCviewDriver22Dao.truncateMcsCviewDriver22(); 
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No. of Records moved to history for T0022: " + resultHist.ToString());
                        logString.AppendLine("Total " + batchName + " Records copied to History:" + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records deleted:" + resultHist.ToString());
                    logString.AppendLine("");
                }
                else if (StringUtil.equalsIgnoreCase(batchName, "T0028"))
                {
                    // The T0028 branch also handles the carrier table. The carrier counts are kept
                    // apart in these locals so the main and carrier totals can be logged
                    // separately.
                    int resultHistIntra = 0;
                    int resultIntra = 0;
                        this._iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "inside T0028 : Moving T0028 Driver records to history");
                        resultHist = this._cVIEWDriverHistDao.insertCviewT0028Hist();
                        result = this._mcsCviewDriver28Dao.truncateMcsCviewDriver28(); 
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No. of Records moved to history for T0028: " + resultHist.ToString());
                        // The carrier table is copied and truncated only when
                        // CreateT0028FileForCviewIntrastate is on. With the flag off the carrier
                        // rows stay where they are.
                        if (Constants.CreateT0028FileForCviewIntrastate)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "inside T0028 : Moving T0028 Carrier Driver records to history");
                            resultHistIntra = this._cVIEWDriverHistDao.insertCviewT0028CarrierHist();
                            resultIntra = this._mcsCviewDriver28CarrierDao.truncateMcsCviewDriver28Carrier(); 
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "No. of carrier Records moved to history for T0028: " + resultHistIntra.ToString());
                        }
                        logString.AppendLine("Total " + batchName + " Records copied to History:" + resultHist.ToString());
                    logString.AppendLine("Total " + batchName + " Records deleted:" + resultHist.ToString());
                    // Checked again so that the carrier lines appear in the log only when the
                    // carrier step actually ran.
                    if (Constants.CreateT0028FileForCviewIntrastate)
                    {
                        logString.AppendLine("Total " + batchName + " Carrier Records copied to History:" + resultHistIntra.ToString());
                        logString.AppendLine("Total " + batchName + " Carrier Records deleted:" + resultHistIntra.ToString());
                    }
                    logString.AppendLine("");
                }
            }
            catch (Exception exp)
            {
                // Logged here, then wrapped and rethrown; each caller's own catch logs it again
                // along with its own method name.
                logger.fatal("Error in CViewDriverBaseLineQueryService.moveCviewDriverRecordsToHistory" + exp.Message, exp);
                throw new Exception("Error in CViewDriverBaseLineQueryService.moveCviewDriverRecordsToHistory" + exp.Message, exp);
            }
        }
        #endregion

        #region ICviewDriverBaseLineCommandService Member
        /// <summary>
        /// Rebuilds the T0019 staging table: moves existing rows to history, loads every source row
        /// in one list, converts each row through the query service and inserts the result. Unlike
        /// the T0020 and T0021 loaders, a failure on any single record is rethrown. The run stops
        /// at that record, and the rows already inserted stay in the table. The method returns true
        /// whenever it returns at all; failures reach the caller only as exceptions.
        /// </summary>
        public bool executeT0019DriverProcessForBaseLine(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.executeT0019DriverProcessForBaseLine()");
            bool isSuccess = true;
            int totalRecords = 0;
            DateTime startTime = DateTime.MinValue;
            CViewXMLBaseLineDto cViewXMLBaseLineDto = null;
            McsCviewDriver19Dto mcsCviewDriver19Dto = null;
            try
            {
                // Timing starts before the history move, so the reported seconds cover the move,
                // the fetch and the inserts together.
                startTime = DateTime.Now;

                this.moveCviewDriverRecordsToHistory("T0019", onlineBatchProcessDto, logString);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Starting fetching Data for T0019 Driver");
                // Single fetch with no paging: the whole T0019 source set is held in memory at
                // once, unlike the T0022 and T0028 loaders, which page by XmlFileSize.
                List<CViewXMLBaseLineDto> cViewXMLBaseLineDtotList = this._cViewXMLBaseLineDao.getT0019Records();
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for T0019 Driver");

                // totalRecords is the basis of the failure figure below, which is fetched minus
                // inserted.
                totalRecords = cViewXMLBaseLineDtotList.Count;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for T0019 :" + totalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " Inserting records in T0019 Driver Table" );
                
                int successCount = 0;
                // Seeded with keys 1, 4, 6, 5 and 9 at zero, the same five keys that
                // updateIFTAStatusCodeCount in this class increments (there a status of C is
                // counted under key 5). The dictionary is handed to the query service's
                // updateStatusCodeCount for each inserted record.
                Dictionary<int, int> iFTAStatusCount = new Dictionary<int, int>();
                iFTAStatusCount.Clear();
                iFTAStatusCount.Add(1, 0);
                iFTAStatusCount.Add(4, 0);
                iFTAStatusCount.Add(6, 0);
                iFTAStatusCount.Add(5, 0);
                iFTAStatusCount.Add(9, 0);

                logString.AppendLine("");
                for (int i = 0; i < totalRecords; i++)
                {
                    try
                    {                        
                        cViewXMLBaseLineDto = cViewXMLBaseLineDtotList[i];
                        mcsCviewDriver19Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0019Dto(cViewXMLBaseLineDto, logString);
                        // A null DTO means the query service produced nothing for this row. It is
                        // neither inserted nor counted, so it shows up only in the failure figure,
                        // totalRecords minus successCount. Exceptions abort the loop, so on a
                        // completed run that figure counts only null results: with 500 fetched and
                        // 3 nulls the log reports 497 successes and 3 failures.
                        if (mcsCviewDriver19Dto != null)
                        {
                            this._mcsCviewDriver19Dao.insertMcsCviewDriver19Dto(mcsCviewDriver19Dto);
                            // The tally is updated only after the insert returns, so a record
                            // whose insert throws is never counted.
                            this._iCviewDriverBaseLineQueryService.updateStatusCodeCount(mcsCviewDriver19Dto.IftaStatusCode, iFTAStatusCount);
                            successCount++;
                        }
                    }
                    catch (Exception exp)
                    {
                        // Logs the DTO when one was built and the source account number to
                        // logString, then rethrows. The outer catch logs the error again and wraps
                        // it once more.
                        logger.fatal("Error in  CViewDriverBaseLineCommandService.executeT0019DriverProcessForBaseLine() while Inserting record :" + (mcsCviewDriver19Dto != null ? mcsCviewDriver19Dto.ToString() : string.Empty) + " Error:" + exp.Message, exp);
                        logString.AppendLine("Error while Inserting record for account :" + cViewXMLBaseLineDto.CarrierAccountNo + " : " + exp.Message);
                        throw new Exception("Exception CViewDriverBaseLineCommandService.executeT0019DriverProcessForBaseLine while generating XML : " + exp.Message, exp);
                    }
                }
                // Reached only when every record was processed without an exception.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in T0019 Driver table completed.");
                // Elapsed wall-clock time since startTime; a run lasting two and a half minutes
                // reports 150 sec.
                TimeSpan timeSpan = DateTime.Now - startTime;
                double totalSeconds = timeSpan.TotalSeconds;
                logString.AppendLine("Total Success records for T0019: " + successCount.ToString());
                logString.AppendLine("Failure records for T0019: " + (totalRecords - successCount).ToString());
                logString.AppendLine("Total time consumed for T0019 " + totalSeconds.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Success records for T0019: " + successCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure records for T0019: " + (totalRecords - successCount).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconds.ToString() + " sec");
            }
            catch (Exception exp)
            {
                // Failure reaches the caller through the rethrown exception; the method returns
                // only on success, and then with true.
                isSuccess = false;
                logger.fatal("Exception in CViewXMLServiceImpl.executeT0019DriverProcessForBaseLine()", exp);
                logString.AppendLine("Exception :" + exp);
                throw new Exception("Exception CViewDriverBaseLineCommandService.executeT0019DriverProcessForBaseLine while generating XML : " + exp.Message, exp);
            }
            return isSuccess;
        }

        /// <summary>
        /// Rebuilds the T0020 staging table in the same way as T0019 but tolerates failures on
        /// single records. An exception on one record is logged with its account number and the
        /// loop moves on, so the failure count includes both exceptions and null DTOs. Only errors
        /// outside the loop, such as in the history move or the fetch, are rethrown.
        /// </summary>
        public bool executeT0020DriverProcessForBaseLine(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.executeT0020DriverProcessForBaseLine()");
            bool isSuccess = true;
            int totalRecords = 0;
            DateTime startTime = DateTime.MinValue;
            CViewXMLBaseLineDto cViewXMLBaseLineDto = null;
            McsCviewDriver20Dto mcsCviewDriver20Dto = null;
            try
            {
                startTime = DateTime.Now;
                this.moveCviewDriverRecordsToHistory("T0020", onlineBatchProcessDto, logString);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Starting fetching Data for T0020 Driver");
                List<CViewXMLBaseLineDto> cViewXMLBaseLineDtotList = this._cViewXMLBaseLineDao.getT0020Records();
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for T0020 Driver");

                // Fetched count; the failure line later is this minus successCount, covering
                // exceptions and nulls alike.
                totalRecords = cViewXMLBaseLineDtotList.Count;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for T0020 :" + totalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " Inserting records in T0020 Driver Table");

             
                int successCount = 0;
             
                logString.AppendLine("");
                for (int i = 0; i < totalRecords; i++)
                {
                    try
                    {
                        // Set first in the try, so any later step that throws is reported under
                        // this record's account number.
                        cViewXMLBaseLineDto = cViewXMLBaseLineDtotList[i];
                        mcsCviewDriver20Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0020Dto(cViewXMLBaseLineDto, logString);
                        if (mcsCviewDriver20Dto != null)
                        {
                            this._mcsCviewDriver20Dao.insertMcsCviewDriver20Dto(mcsCviewDriver20Dto);
                            successCount++;
                        }
                    }
                    catch (Exception exp)
                    {
                        // The record is logged and skipped; no status tally is kept for T0020 in
                        // this loader.
                        logger.fatal("Error in  CViewDriverBaseLineCommandService.executeT0020DriverProcessForBaseLine() while Inserting record :" + (mcsCviewDriver20Dto != null ? mcsCviewDriver20Dto.ToString() : string.Empty) + " Error:" + exp.Message, exp);
                        logString.AppendLine("Error while Inserting record for account :" + cViewXMLBaseLineDto.CarrierAccountNo + " : " + exp.Message);
                    }
                }
                // Summary rows follow the same layout as T0019: success count, failures and
                // elapsed seconds.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in T0020 Driver table completed.");
                TimeSpan timeSpan = DateTime.Now - startTime;
                double totalSeconds = timeSpan.TotalSeconds;
                logString.AppendLine("Total Success records for T0020: " + successCount.ToString());
                logString.AppendLine("Failure records for T0020: " + (totalRecords - successCount).ToString());
                logString.AppendLine("Total time consumed for T0020 " + totalSeconds.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Success records for T0020: " + successCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure records for T0020 :" + (totalRecords - successCount).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconds.ToString() + " sec");
            }
            catch (Exception exp)
            {
                isSuccess = false;
                logger.fatal("Exception in CViewXMLServiceImpl.executeT0020DriverProcessForBaseLine()", exp);
                logString.AppendLine("Exception :" + exp);
                throw new Exception("Exception CViewDriverBaseLineCommandService.executeT0020DriverProcessForBaseLine() while generating XML : " + exp.Message, exp);
            }
            logger.debug("Exits from CViewDriverBaseLineCommandService.executeT0020DriverProcessForBaseLine()");
            return isSuccess;
        }

        /// <summary>
        /// Rebuilds T0021 from two sources after a single history move: current fleet records
        /// first, then fleets that were deleted or not renewed. The second step runs only if the
        /// first returned true. The first step returns true or throws, so the second always runs
        /// when the first completes. Exceptions from either step are logged and rethrown, and the
        /// elapsed time covers both steps.
        /// </summary>
        public bool executeT0021DriverProcessForBaseLine(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineQueryService.executeT0021DriverProcessForBaseLine()");
            bool isSuccess = true;
            DateTime startTime = DateTime.MinValue;

            try
            {
                startTime = DateTime.Now;
                this.moveCviewDriverRecordsToHistory("T0021", onlineBatchProcessDto, logString);
                logString.AppendLine("");

                // Both steps insert into the same staging table. The second step compares against
                // rows the first step has just inserted, so the order matters.
                isSuccess = this.fetchAndInsertRecordsForT0021(logString, onlineBatchProcessDto);
                if (isSuccess) isSuccess = this.fetchAndInsertRecordsForT0021RWCDEV(logString, onlineBatchProcessDto);

                TimeSpan timeSpan = DateTime.Now - startTime;
                double totalSeconds = timeSpan.TotalSeconds;
                logString.AppendLine("Total time consumed for T0021 " + totalSeconds.ToString() + "sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconds.ToString() + "sec");
            }
            catch (Exception exp)
            {
                isSuccess = false;
                logger.fatal("Exception in CViewXMLServiceImpl.executeT0021DriverProcessForBaseLine()", exp);
                logString.AppendLine("Exception :" + exp);
                throw new Exception("Exception CViewDriverBaseLineQueryService.executeT0021DriverProcessForBaseLine while generating XML : " + exp.Message, exp);
            }
            logger.debug("Exits CViewDriverBaseLineQueryService.executeT0021DriverProcessForBaseLine()");
            return isSuccess;
        }

        /// <summary>
        /// Loads the current fleet baseline rows and inserts a T0021 DTO for each one the query
        /// service builds. Errors on single records are logged with account, fleet number and
        /// expiry year, and the record is skipped. Only a failure in the fetch or in the final
        /// reporting escapes, wrapped. The method returns true or throws.
        /// </summary>
        private bool fetchAndInsertRecordsForT0021(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021()");
            bool isSuccess = true;
            int totalRecords = 0;
            int successCount = 0;
            McsCviewDriver21Dto mcsCviewDriver21Dto = null;
            List<CViewXMLBaseLineDto> cViewBaseLineDtoList = new List<CViewXMLBaseLineDto>();
            // Fleet status tally with keys 100, 900, 961 and 950 seeded at zero; these are the
            // same four codes the XML step prints in its summaries.
            Dictionary<int, int> iFLTStatusCount = new Dictionary<int, int>();
            iFLTStatusCount.Add(100, 0);
            iFLTStatusCount.Add(900, 0);
            iFLTStatusCount.Add(961, 0);
            iFLTStatusCount.Add(950, 0);
            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start fetching fleet records for T0021 Driver");
                // The whole result set is copied into the local list at once; there is no paging
                // here.
                cViewBaseLineDtoList.AddRange(this._cViewXMLBaseLineDao.getT0021Records());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching fleet records for T0021 Driver");
                totalRecords = cViewBaseLineDtoList.Count;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for T0021:" + totalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " Inserting records in T0021 Driver Table");
                foreach (CViewXMLBaseLineDto cViewBaseLineDto in cViewBaseLineDtoList)
                {
                    try
                    {
                        mcsCviewDriver21Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0021Dto(cViewBaseLineDto, logString);
                        if (mcsCviewDriver21Dto != null)
                        {
                            this._mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                            successCount++;
                            // Status is tallied after successCount, and only for records whose
                            // insert returned.
                            this._iCviewDriverBaseLineQueryService.updateStatusCodeCount(mcsCviewDriver21Dto.FleetStatusCode ,iFLTStatusCount);
                        }
                    }
                    catch (Exception exp)
                    {
                        // Account, fleet number and expiry year identify the failed source row in
                        // both the fatal log and logString.
                        logger.fatal("Error in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021() for record :" + cViewBaseLineDto.CarrierAccountNo + " " + cViewBaseLineDto.FleetNumber.ToString() + " " + cViewBaseLineDto.FleetExpCCYY.ToString() + " Error:" + exp.Message, exp);
                        string str = "Error occured account :" + cViewBaseLineDto.CarrierAccountNo + " " + cViewBaseLineDto.FleetNumber.ToString() + " " + cViewBaseLineDto.FleetExpCCYY.ToString() + " : " + exp.Message;
                        logString.AppendLine(str);
                    }
                }
				// The summary lines report fetched, inserted and fetched-minus-inserted; null DTOs
				// and exceptions both fall in the last figure.
				_iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
                logString.AppendLine("Total records for T0021: " + totalRecords.ToString());
                logString.AppendLine("Total Success records for T0021: " + successCount.ToString());
                logString.AppendLine("Failure records for T0021: " + (totalRecords - successCount).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Success records for T0021: " + successCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure records for T0021 " + (totalRecords - successCount).ToString());
            }
            catch (Exception exp)
            {
                isSuccess = false;
                logger.fatal("Error in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021()- " + exp.Message, exp);
                throw new Exception("Error in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021()- " + exp.Message, exp);
            }
            logger.debug("Exits CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021()");
            return isSuccess;
        }

        /// <summary>
        /// Adds T0021 rows for fleets that were deleted or not renewed, which the current baseline
        /// does not include. Each fleet is rebuilt into a CViewXMLBaseLineDto from its fleet,
        /// account and client records and passed through the same query service as current fleets.
        /// It is inserted only if no row exists yet for that account and fleet, or if it expires
        /// later than the row already there. Each record ends as a success, a skip (an equal or
        /// later row exists) or a failure (an exception or a null DTO).
        /// </summary>
        private bool fetchAndInsertRecordsForT0021RWCDEV(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021RWCDEV()");
            int totalRecords = 0;
            int successCount = 0;
            int skipCount = 0;
            bool isSuccess = true;
            CViewXMLBaseLineDto cViewXMLBaseLineDto = null;
            McsCviewDriver21Dto mcsCviewDriver21Dto = null;

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Fetching Renewal Deleted/Not Renewed Fleet records for T0021 Driver");
                List<FleetDto> fleetDtoList = _fleetDao.fetchNonRenewedFleetVehiclesFleetForCVWBL().ToList();
                // Keeps one fleet per account and fleet number: the one with the highest
                // FltExpYear. Example: if account A fleet 1 appears with expiry years Y and Y+1,
                // only the Y+1 row is kept, while fleets of the same account with different
                // numbers stay separate. OrderByDescending is a stable sort, so on equal years the
                // row that came first from the DAO is kept.
                fleetDtoList = fleetDtoList.GroupBy(p => new {p.AccountNbr, p.FleetNbr})
                        .Select(grp => grp.OrderByDescending(g => g.FltExpYear).First()).ToList();

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for T0021 Driver");
                // Counts fleets after grouping, so the totals and the failure figure refer to the
                // reduced list.
                totalRecords = fleetDtoList.Count;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for T0021 :" + totalRecords.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in T0021 Driver Table:" + totalRecords.ToString());

                for (int i = 0; i < totalRecords; i++)
                {
                    try
                    {
                        FleetDto fleetDto = fleetDtoList[i];
                        // Account and client lookups. A missing account leaves the client null and
                        // the account fields below unset.
                        AccountDto accountDto = this._accountDao.fetchAccount(fleetDtoList[i].AccountNbr);
                        EntClientDto entClientDto = accountDto != null ? this._iCustomerQueryService.getEntClientDtoByCan(accountDto.Can) : null;
                       
                        // Maps the fleet onto the same DTO shape the current-fleet path passes to
                        // getCViewDriverT0021Dto, so both sources go through one conversion.
                        cViewXMLBaseLineDto = new CViewXMLBaseLineDto();
                        cViewXMLBaseLineDto.CarrierAccountNo = fleetDto.AccountNbr.ToString();
                        cViewXMLBaseLineDto.AccountUsdotNo = fleetDto.getUsdotNbr();
                        cViewXMLBaseLineDto.FleetNumber = (int)fleetDto.getFleetNbr();
                        cViewXMLBaseLineDto.FleetExpCCYY = fleetDto.getFltExpYear();
                        cViewXMLBaseLineDto.FleetExpMM = fleetDto.getFltExpMonth();
                        cViewXMLBaseLineDto.FleetExpDay= fleetDto.getFltExpDay();
                        cViewXMLBaseLineDto.AccountName = fleetDto.getRegistrationName();
                        cViewXMLBaseLineDto.FleetDBA= fleetDto.getDba();
                        cViewXMLBaseLineDto.FleetStatusEffDt = fleetDto.getFltStEffDate();
                        cViewXMLBaseLineDto.FleetUpdateDate = fleetDto.LastUpdTs;
                        cViewXMLBaseLineDto.FleetStatus = fleetDto.getFltStatus();
                        cViewXMLBaseLineDto.FleetEffDate = fleetDto.getFltEffDate();
                        cViewXMLBaseLineDto.FleetType = fleetDto.getFltType();
                        // Account status and client fields are filled only when the account lookup
                        // returned a row.
                        if (accountDto != null)
                        {
                            cViewXMLBaseLineDto.IrpAccountStatus = accountDto.AcStatusInd;
                            cViewXMLBaseLineDto.AccountStatusEffDt = accountDto.AcStatEffDt;
                            cViewXMLBaseLineDto.ClientStatus = entClientDto.clientStatus;
                            cViewXMLBaseLineDto.ClientLastUpdts = entClientDto.lastUpdTs;
                        }
                        mcsCviewDriver21Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0021Dto(cViewXMLBaseLineDto, logString);
                        if (mcsCviewDriver21Dto != null)
                        {
                            // Fetches the row with the latest fleet expiry already in the table
                            // for this account and fleet. That row may come from the current-fleet
                            // step that has just run.
                            McsCviewDriver21Dto mcsCviewDriver = this._mcsCviewDriver21Dao.getMcsCviewDriver21DtobyMaxExpYear(StringUtil.ConvertToInt(cViewXMLBaseLineDto.CarrierAccountNo), (short)cViewXMLBaseLineDto.FleetNumber);
                            // Three outcomes. An existing row with an earlier FleetExpireDate gets
                            // this newer row inserted alongside it. An existing row with the same
                            // or a later date leaves this record skipped. No existing row means
                            // this record is inserted as the first entry. Example: the table holds
                            // an expiry in year Y and this record expires in Y+1, so it is
                            // inserted and counted as a success.
                            if (mcsCviewDriver != null && mcsCviewDriver.FleetExpireDate < mcsCviewDriver21Dto.FleetExpireDate)
                            {
                                this._mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                                successCount++;
                            }
                            else if (mcsCviewDriver != null)
                            {
                                skipCount++;
                            }
                            if (mcsCviewDriver == null)
                            {
                                this._mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                                successCount++;
                            }   
                        }
                    }
                    catch (Exception exp)
                    {
                        // The values are read from fleetDtoList[i] rather than from the built DTO,
                        // so the log identifies the record even when the mapping failed partway.
                        logger.fatal("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021RWCDEV() for account: " + fleetDtoList[i].getAccountNbr().ToString() + " " + fleetDtoList[i].getFleetNbr().ToString() + " " + fleetDtoList[i].getFltExpYear().ToString()
                            + " Error: " + exp.Message, exp);
                        logString.AppendLine("Failed record:" + fleetDtoList[i].getAccountNbr().ToString() + " " + fleetDtoList[i].getFleetNbr().ToString() + " "
                            + fleetDtoList[i].getFltExpYear().ToString() + ". Error: " + exp.Message);
                    }
                }
                this._iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
                logString.AppendLine("Total records for T0021 RWC-DEV: " + totalRecords.ToString());
                logString.AppendLine("Total Success records for T0021 RWC-DEV: " + successCount.ToString());
                logString.AppendLine("Total Skip records for T0021 RWC-DEV: " + skipCount.ToString());
                // Failures are whatever is neither a success nor a skip, that is exceptions plus
                // null DTOs. Example: 40 fleets with 30 inserted and 6 skipped gives 4 failures.
                logString.AppendLine("Failure records for T0021 RWC-DEV : " + (totalRecords - successCount - skipCount).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Success records for T0021 RWC-DEV : " + successCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Failure records for T0021 RWC-DEV :" + (totalRecords - successCount - skipCount).ToString());
            }
            catch(Exception exp)
            {
                isSuccess = false;
                logger.fatal("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021RWCDEV() " + exp.Message, exp);
                throw new Exception("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021RWCDEV() " + exp.Message, exp);
            }
            logger.debug("Exits CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0021RWCDEV()");
            return isSuccess;
        }

        /// <summary>
        /// Rebuilds T0022 and, from the vehicles it inserts, the T0021 and T0020 tables as well,
        /// which is why all three are moved to history first. Any exception, including one from a
        /// history move, is caught, written to logString and turned into a false return. The T0019
        /// to T0021 entry points rethrow instead.
        /// </summary>
        public bool executeT0022DriverProcessForBaseLine(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.executeT0022DriverProcessForBaseLine()");
            bool isSuccess = true;
            DateTime startTime = DateTime.MinValue;

            try
            {
                startTime = DateTime.Now;
                // Order is T0022, then T0021, then T0020. Each copy-and-truncate is separate, so a
                // failure in a later move leaves the earlier tables already emptied and the later
                // ones untouched.
                this.moveCviewDriverRecordsToHistory("T0022", onlineBatchProcessDto, logString);
                this.moveCviewDriverRecordsToHistory("T0021", onlineBatchProcessDto, logString);
                this.moveCviewDriverRecordsToHistory("T0020", onlineBatchProcessDto, logString);

                // This single call also fills T0021 and T0020, through
                // insertCorrespondingAccoutAndFleetRecords at its end.
                isSuccess = this.fetchAndInsertRecordsForT0022(logString, onlineBatchProcessDto);
               
                TimeSpan timeSpan = DateTime.Now - startTime;
                double totalSeconds = timeSpan.TotalSeconds;
                logString.AppendLine("Total time consumed for T0022 " + totalSeconds.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconds.ToString() + " sec");
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CViewXMLServiceImpl.executeT0022DriverProcessForBaseLine()", exp);
                logString.AppendLine("Exception :" + exp);
                isSuccess = false;
            }
            logger.debug("Exits CViewDriverBaseLineCommandService.executeT0022DriverProcessForBaseLine()");
            return isSuccess;
        }

        /// <summary>
        /// Rebuilds T0028: the history move, then current records page by page, then vehicles in
        /// deleted or not-renewed fleets. The last step runs only if the paged step returned true.
        /// Exceptions are caught and reported as false, as in the T0022 process. Both insert steps
        /// also fill the carrier table when CreateT0028FileForCviewIntrastate is on.
        /// </summary>
        public bool executeT0028DriverProcessForBaseLine(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.executeT0028DriverProcessForBaseLine()");
            bool isSuccess = true;
            DateTime startTime = DateTime.MinValue;

            try
            {
                startTime = DateTime.Now;

                this.moveCviewDriverRecordsToHistory("T0028", onlineBatchProcessDto, logString);
                // fetchAndInsertRecordsForT0028 returns true or throws, so after a failure it is
                // the catch below, not the flag, that stops the second step.
                isSuccess = this.fetchAndInsertRecordsForT0028(logString, onlineBatchProcessDto);
                if(isSuccess)
                    isSuccess = this.fetchAndInsertRecordsForT0028RWCDEV(onlineBatchProcessDto, logString);
                TimeSpan timeSpan = DateTime.Now - startTime;
                double totalSeconds = timeSpan.TotalSeconds;
                logString.AppendLine("Total time consumed for T0028 " + totalSeconds.ToString() + " sec");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total time consumed " + totalSeconds.ToString() + " sec");
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CViewXMLServiceImpl.executeT0028DriverProcessForBaseLine()", exp);
                logString.AppendLine("Exception :" + exp);
                isSuccess = false;
            }
            logger.debug("Exits CViewDriverBaseLineCommandService.executeT0028DriverProcessForBaseLine()");
            return isSuccess;
        }

        /// <summary>
        /// Pages through T0022 baseline rows, XmlFileSize at a time. A driver DTO is inserted for
        /// each row that passes two filters: the registration has not been expired longer than
        /// BaseLineSuspendedVehicleYear years, and IrpStatusCode is not 900. For every inserted
        /// vehicle it records the account and a fleet key. After the last page it passes both lists
        /// to insertCorrespondingAccoutAndFleetRecords, so T0021 and T0020 get matching fleet and
        /// account rows. Errors on single records are logged and skipped; anything else is wrapped
        /// and rethrown.
        /// </summary>
        public bool fetchAndInsertRecordsForT0022(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022()");
            bool isSuccess = true;
            string tableName = "";
            int totalRecords = 0;
            int totalRecordsCount = 0;
            McsCviewDriver22Dto mcsCviewDriver22Dto = null;
            List<CViewXMLBaseLineDto> cViewXMLBaseLineDtoList = new List<CViewXMLBaseLineDto>();
            // Page size comes from settings. With XmlFileSize 500, getT0022Records receives 1 and
            // 500, then 501 and 1000, and so on.
            int iBatchSize = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
            int start = 1;
            int end = iBatchSize;
            int successCount = 0;
            int failureCount = 0;
            int suspendedCount= 0;
            bool iConvertSuccess = true;
            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start fetching Data for T0022 vehicles");
                // Declared outside the page loop so they collect entries across all pages. Repeats
                // are expected, since several vehicles share an account or a fleet, and are
                // removed later with Distinct.
                List<string> accSet = new List<string>();
                List<string> fleetvehset = new List<string>();
            // iConvertSuccess is never changed, so the loop ends only through the break on an
            // empty page or through an exception.
            while (iConvertSuccess)
                {
                    cViewXMLBaseLineDtoList = this._cViewXMLBaseLineDao.getT0022Records(start, end);
                // An empty page is the only normal exit from paging.
                if (cViewXMLBaseLineDtoList.Count <= 0)
                    {
                        break;
                    }

                // The next window starts right after this one: with end 500 and size 500 it
                // becomes 501 to 1000.
                start = end+1;
                    end += iBatchSize;

                    totalRecords = cViewXMLBaseLineDtoList.Count;
                    // Running total of fetched rows. It is reduced later by the status-900 and
                    // suspended counts to give the reported total.
                    totalRecordsCount += totalRecords;
                    logString.AppendLine("");
                    logString.AppendLine("Starting inserting vehicle records in T0022 Driver Table");
                    logString.AppendLine("Total vehicle records: " + totalRecords.ToString());

                // Insert count for this page only, used in the page summary; successCount keeps
                // the total for the whole run.
                int count = 0;
             
                foreach (CViewXMLBaseLineDto cViewXMLBaseLineDto in cViewXMLBaseLineDtoList)
                    {
                        try
                        {
                            mcsCviewDriver22Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0022Dto(cViewXMLBaseLineDto, logString);
                            if (mcsCviewDriver22Dto != null)
                            {
                                // The cut-off is now minus BaseLineSuspendedVehicleYear whole
                                // years, compared by date only. Example: with a setting of 2, a
                                // registration that expired three years ago is counted as
                                // suspended and not inserted, while one that expired a year ago
                                // goes on to the status check.
                                DateTime regExpDate = mcsCviewDriver22Dto.RegistrationExpireDate;
                                DateTime suspendDate = DateTime.Now;
                                suspendDate = suspendDate.AddYears(-StringUtil.ConvertToInt(Constants.UtilSettings.BaseLineSuspendedVehicleYear));
                                if (regExpDate < suspendDate.Date)
                                {
                                    suspendedCount += 1;
                                }
                                else
                                {
                                    // object.Equals on two strings compares their values, so this
                                    // matches exactly "900". Such vehicles are counted in
                                    // failureCount and not inserted.
                                    if (object.Equals(mcsCviewDriver22Dto.IrpStatusCode, "900"))
                                    {
                                        failureCount++;
                                    }
                                    else
                                    {
                                        this._mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(mcsCviewDriver22Dto);
                                        successCount++;
                                        count += 1;
                                        // collect acc & fleet
                                        accSet.Add(cViewXMLBaseLineDto.IrpAccountNumber.ToString());
                                        // The fleet key joins account, fleet number, expiry year
                                        // and expiry month with colons.
                                        // insertCorrespondingAccoutAndFleetRecords splits it on
                                        // the same separator.
                                        fleetvehset.Add(cViewXMLBaseLineDto.IrpAccountNumber.ToString() + ":" + cViewXMLBaseLineDto.FleetNumber.ToString() + ":" + cViewXMLBaseLineDto.FleetExpCCYY.ToString() + ":" + cViewXMLBaseLineDto.FleetExpMM.ToString());
                                    }
                                }                                    
                            }
                        }
                        catch (Exception exp)
                        {
                            // The DTO is logged only when it is non-null; the account, fleet and
                            // year from the source row always go to logString.
                            if (mcsCviewDriver22Dto != null) logger.fatal("Error in  CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022() while Inserting record :" + mcsCviewDriver22Dto.ToString() + " Error:" + exp.Message, exp);
                            string str = "Error while Inserting record for account :" + cViewXMLBaseLineDto.CarrierAccountNo + " " + cViewXMLBaseLineDto.FleetNumber.ToString() + " " + cViewXMLBaseLineDto.FleetExpCCYY.ToString() + " : " + exp.Message;
                            logString.AppendLine(str);
                        }
                    }
                    logString.AppendLine("");
                    logString.AppendLine("Total success records of vehicle: " + count.ToString());
                    logString.AppendLine("Finished inserting vehicle records in T0022 Driver Tables");
                }

                // tableName is never assigned a value in this method, so it adds nothing to the
                // progress text.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End Fetching " + tableName + " Data for T0022");
              
                // Suspended and status-900 vehicles are removed from the reported total, so the
                // failure line counts only exceptions and null DTOs. Example: 1000 fetched, 30
                // suspended, 20 with status 900 and 940 inserted gives a total of 950 and 10
                // failures.
                totalRecordsCount = totalRecordsCount - failureCount-suspendedCount;
                logString.AppendLine("");
                logString.AppendLine("Total records for T0022: " + totalRecordsCount.ToString());
                logString.AppendLine("Total Success records for T0022: " + successCount.ToString());
                logString.AppendLine("Failure records for T0022: " + (totalRecordsCount - successCount).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records inserted for T0022 : " + totalRecordsCount.ToString());

            // Runs once, after the last page, with both run dates set to the current time. A
            // failure inside it that escapes is wrapped by the catch below.
            this.insertCorrespondingAccoutAndFleetRecords(accSet, fleetvehset, DateTime.Now, DateTime.Now, logString, onlineBatchProcessDto);
        }
        catch (Exception exp)
        {
            logger.fatal("Error in  CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022() Error:" + exp.Message, exp);
            throw new Exception("Error in  CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022()  Error:" + exp.Message, exp);
        }
            logger.debug("Exits CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022()");
            return isSuccess;
        }

        /// <summary>
        /// Pages through T0028 baseline rows as the T0022 loader does, but with no expiry or status
        /// filter: every built DTO is inserted. When CreateT0028FileForCviewIntrastate is on it
        /// also builds a carrier DTO for each record. The carrier row is inserted only if none
        /// exists yet for the same account, fleet and expiry date, so a fleet with many vehicles
        /// yields one carrier row. Errors on single records are logged and skipped.
        /// </summary>
        public bool fetchAndInsertRecordsForT0028(StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028()");
            bool isSuccess = true;
            string tableName = "";
            int totalRecords = 0;
            int totalRecordsCount = 0;
            McsCviewDriver28Dto mcsCviewDriver28Dto = null;
            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = null;
            List<CViewXMLBaseLineDto> cViewXMLBaseLineDtoList = new List<CViewXMLBaseLineDto>();
            int iBatchSize = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
            int start = 1;
            int end = iBatchSize;
            int successCount = 0;
            int successCountCarrier = 0;
            bool iConvertSuccess = true;
            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start fetching Data for T0028 vehicles");
                while (iConvertSuccess)
                {
                    // Same window scheme as T0022: start and end move by XmlFileSize until a page
                    // comes back empty.
                    cViewXMLBaseLineDtoList = this._cViewXMLBaseLineDao.getT0028Records(start, end);
                    if (cViewXMLBaseLineDtoList.Count <= 0)
                    {
                        break;
                    }

                    start = end + 1;
                    end += iBatchSize;

                    totalRecords = cViewXMLBaseLineDtoList.Count;
                    totalRecordsCount += totalRecords;
                    logString.AppendLine("");
                    List<string> accSet = new List<string>();
                    List<string> fleetvehset = new List<string>();
                    foreach (CViewXMLBaseLineDto cViewXMLBaseLineDto in cViewXMLBaseLineDtoList)
                    {
                        try
                        {
                            mcsCviewDriver28Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0028Dto(cViewXMLBaseLineDto, logString);
                            if (mcsCviewDriver28Dto != null)
                            {
                                // The driver row is inserted before the carrier lookup. If the
                                // carrier step throws, the record is logged as an error and left
                                // out of successCount, although its driver row already exists.
                                this._mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(mcsCviewDriver28Dto);

                                if (Constants.CreateT0028FileForCviewIntrastate)
                                {
                                    mcsCviewDriver28CarrierDto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0028CarrierDto(cViewXMLBaseLineDto, logString);
                                    if (mcsCviewDriver28CarrierDto != null)
                                    {
                                        // The existence check is keyed on account, fleet number
                                        // and FleetExpireDate, the same three values the carrier
                                        // insert would use.
                                        McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto1 = this._mcsCviewDriver28CarrierDao.getMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto.IrpAccountNumber, (int)mcsCviewDriver28CarrierDto.FleetNumber, mcsCviewDriver28CarrierDto.FleetExpireDate);
                                        if (mcsCviewDriver28CarrierDto1 == null)
                                        {
                                            this._mcsCviewDriver28CarrierDao.insertMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto);
                                            successCountCarrier += 1;
                                        }
                                    }
                                }

                                successCount += 1;
                                if (cViewXMLBaseLineDto.RegStatusCode == "SUS" && cViewXMLBaseLineDto.FleetExpCCYY < DateTime.Now.Year - 1)
                                {
                                    accSet.Add(cViewXMLBaseLineDto.IrpAccountNumber.ToString());
                                    fleetvehset.Add(cViewXMLBaseLineDto.IrpAccountNumber.ToString() + ":" + cViewXMLBaseLineDto.FleetNumber.ToString() + ":" + cViewXMLBaseLineDto.FleetExpCCYY.ToString() + ":" + cViewXMLBaseLineDto.FleetExpMM.ToString());
                                }
                                if (cViewXMLBaseLineDto.RegStatusCode == "SUS" && cViewXMLBaseLineDto.FleetExpCCYY < DateTime.Now.Year - 1)
                                {
                                    accSet.Add(cViewXMLBaseLineDto.IrpAccountNumber.ToString());
                                    fleetvehset.Add(cViewXMLBaseLineDto.IrpAccountNumber.ToString() + ":" + cViewXMLBaseLineDto.FleetNumber.ToString() + ":" + cViewXMLBaseLineDto.FleetExpCCYY.ToString() + ":" + cViewXMLBaseLineDto.FleetExpMM.ToString());
                                }
                            }
                        }
                        catch (Exception exp)
                        {
                            if (mcsCviewDriver28Dto != null) logger.fatal("Error in  CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028() while Inserting record :" + mcsCviewDriver28Dto.ToString() + " Error:" + exp.Message, exp);
                            string str = "Error while Inserting record for account :" + cViewXMLBaseLineDto.CarrierAccountNo + " " + cViewXMLBaseLineDto.FleetNumber.ToString() + " " + cViewXMLBaseLineDto.FleetExpCCYY.ToString() + " : " + exp.Message;
                            logString.AppendLine(str);
                        }
                    }
                }
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End Fetching " + tableName + " Data for T0028");

                // Failures here are exceptions and null DTOs. Carrier inserts are reported
                // separately, and only when the flag is on.
                logString.AppendLine("Total records for T0028: " + totalRecordsCount.ToString());
                logString.AppendLine("Total Success records for T0028: " + successCount.ToString());
                logString.AppendLine("Failure records for T0028: " + (totalRecordsCount - successCount).ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records inserted for T0028 : " + totalRecordsCount.ToString());
                if (Constants.CreateT0028FileForCviewIntrastate)
                {
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total Carrier records inserted for T0028 : " + successCountCarrier.ToString());
                }
            }
            catch (Exception exp)
            {
                logger.fatal("Error in  CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028() Error:" + exp.Message, exp);
                throw new Exception("Error in  CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028()  Error:" + exp.Message, exp);
            }
            logger.debug("Exits CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028()");
            return isSuccess;
        }

        /// <summary>
        /// Adds T0022 rows for vehicles in fleets that were deleted or not renewed. For each
        /// vehicle it loads the registrant and, through it, the supplement, vehicle supplement and
        /// vehicle records. All of these go to the query service's multi-argument
        /// getCViewDriverT0022Dto. A vehicle without a registrant is written to logString as
        /// tab-separated fields and skipped. Errors on single vehicles are logged; anything else
        /// becomes a false return.
        /// </summary>
        private bool fetchAndInsertRecordsForT0022RWCDEV(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022RWCDEV()");
            bool isSuccess = true;
            int successCount = 0;
            McsCviewDriver22Dto mcsCviewDriver22Dto = null;

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Fetching Renewal Deleted/Not Renewed Fleet vehicles for T0022 Driver");
                // Loads the whole vehicle list in one call rather than paging.
                List<FleetVehicleDto> fleetVehicleDtoList = this._fleetVehicleDao.fetchNonRenewedFleetVehiclesForCVW(-1, -1, true);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " End Fetching Renewal Deleted/Not Renewed Fleet vehicles for T0022 Driver");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of vehicles Deleted/Not Renewwed :" + fleetVehicleDtoList.Count.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting Renewal Deleted/Not Renewed Fleet vehicles");

                logString.AppendLine("");
                // Each vehicle makes several lookups of its own, so the cost grows with the list
                // length times the number of DAO calls.
                foreach (FleetVehicleDto fleetVehicleDto in fleetVehicleDtoList)
                {
                    try
                    {
                        RegistrantDto registrantDto = this._registrantDao.fetchRegistrantDetails(fleetVehicleDto.getRegId());
                        if (registrantDto != null)
                        {
                            SupplementDto supplementDto = this._supplementDao.getSupplement(fleetVehicleDto.getAccountNo(), fleetVehicleDto.getFltNbr(), fleetVehicleDto.getFltExpCcYy(), fleetVehicleDto.getFltExpMm(), registrantDto.getSupNo());
                            VehicleSupplementDto vehicleSupplementDto = this._vehicleSupplementDao.getVehicleSupplementDetails(fleetVehicleDto.getAccountNo(), fleetVehicleDto.getFltNbr(), fleetVehicleDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo(), fleetVehicleDto.getVehId());
                            VehicleDto vehicleDto = this._vehicleDao.fetchVehicleDetails(fleetVehicleDto.getVehId(), fleetVehicleDto.getSeqNo());
                            mcsCviewDriver22Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0022Dto(fleetVehicleDto, registrantDto, vehicleSupplementDto, supplementDto,vehicleDto, logString);
                            if (mcsCviewDriver22Dto != null)
                            {
                                this._mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(mcsCviewDriver22Dto);
                                successCount++;
                            }
                        }
                        else
                        {
                            string source = "Registration record not found";
                            // The missing-registrant line carries account, fleet, expiry year and
                            // vehicle id separated by tabs.
                            logString.AppendLine("\t" + fleetVehicleDto.getAccountNo().ToString() + "\t\t" + fleetVehicleDto.getFltNbr().ToString() + "\t\t :" + fleetVehicleDto.getFltExpCcYy().ToString() + "\t\t" + fleetVehicleDto.getVehId().ToString() + "\t\t Error: " + source);
                        }
                    }
                    catch(Exception exp)
                    {
                        logger.fatal("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022RWCDEV() for vehicle:" + fleetVehicleDto.getAccountNo().ToString() + " Fleet No.: "
                            + fleetVehicleDto.getFltNbr().ToString() + " Exp. month:" + fleetVehicleDto.getFltExpMm().ToString()
                            + " Exp. Yr:" + fleetVehicleDto.getFltExpCcYy().ToString() + "veh id: " + fleetVehicleDto.getVehId().ToString() +exp.Message, exp);
                        logString.AppendLine("Renewal Deleted vehicles: " + fleetVehicleDto.getAccountNo().ToString() + " " + fleetVehicleDto.getFltNbr().ToString()
                            + " " + fleetVehicleDto.getFltExpCcYy().ToString() + ". Error: " + exp.Message);
                    }
                }

                // Failures are everything not inserted: missing registrants, null DTOs and
                // exceptions alike. Example: 120 vehicles with 110 inserted reports 10 failures.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for vehicles Deleted/Not Renewed:" + successCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for vehicles Deleted/Not Renewed:" + (fleetVehicleDtoList.Count-successCount).ToString());
                logString.AppendLine("Total No. of success records for vehicles Deleted/Not Renewed: " + successCount.ToString());
                logString.AppendLine("Total No. of failure records for vehicles Deleted/Not Renewed:" + (fleetVehicleDtoList.Count - successCount).ToString());
            }
            catch(Exception exp)
            {
                logger.fatal("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022RWCDEV()", exp);
                logString.AppendLine("Exception :" + exp);
                isSuccess = false;
            }
            logger.debug("Exiting CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0022RWCDEV()");
            return isSuccess;
        }

        /// <summary>
        /// Works like the T0022 version, for T0028. It loads intrastate vehicles in deleted or
        /// not-renewed fleets and builds a driver DTO from the registrant, supplement, vehicle
        /// supplement and vehicle records, then inserts it. When CreateT0028FileForCviewIntrastate
        /// is on, it also adds a carrier row unless one already exists for that account, fleet and
        /// expiry date. An outer failure returns false instead of throwing.
        /// </summary>
        private bool fetchAndInsertRecordsForT0028RWCDEV(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString)
        {
            logger.debug("Enters CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028RWCDEV()");
            bool isSuccess = true;
            int successCount = 0;
            int successCountCarrier = 0;
            McsCviewDriver28Dto mcsCviewDriver28Dto = null;
            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = null;

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Fetching Renewal Deleted/Not Renewed Fleet vehicles for T0028 Driver");
                List<FleetVehicleDto> fleetVehicleDtoList = this._fleetVehicleDao.fetchNonRenewedFleetVehiclesForCVWIntrastate(-1, -1, true);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, " End Fetching Renewal Deleted/Not Renewed Fleet vehicles for T0028 Driver");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of vehicles Deleted/Not Renewwed :" + fleetVehicleDtoList.Count.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting Renewal Deleted/Not Renewed Fleet vehicles");

                logString.AppendLine("");
                foreach (FleetVehicleDto fleetVehicleDto in fleetVehicleDtoList)
                {
                    try
                    {
                        RegistrantDto registrantDto = this._registrantDao.fetchRegistrantDetails(fleetVehicleDto.getRegId());
                        if (registrantDto != null)
                        {
                            SupplementDto supplementDto = this._supplementDao.getSupplement(fleetVehicleDto.getAccountNo(), fleetVehicleDto.getFltNbr(), fleetVehicleDto.getFltExpCcYy(), fleetVehicleDto.getFltExpMm(), registrantDto.getSupNo());
                            VehicleSupplementDto vehicleSupplementDto = this._vehicleSupplementDao.getVehicleSupplementDetails(fleetVehicleDto.getAccountNo(), fleetVehicleDto.getFltNbr(), fleetVehicleDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo(), fleetVehicleDto.getVehId());
                            VehicleDto vehicleDto = this._vehicleDao.fetchVehicleDetails(fleetVehicleDto.getVehId(), fleetVehicleDto.getSeqNo());
                            mcsCviewDriver28Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0028Dto(fleetVehicleDto, registrantDto, vehicleSupplementDto, supplementDto,vehicleDto, logString);
                            if (mcsCviewDriver28Dto != null)
                            {
                                // As in the paged loader, a carrier failure after this insert
                                // leaves the driver row in place and the vehicle out of
                                // successCount.
                                this._mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(mcsCviewDriver28Dto);
                                if (Constants.CreateT0028FileForCviewIntrastate)
                                {
                                    mcsCviewDriver28CarrierDto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0028CarrierDto(fleetVehicleDto, registrantDto, vehicleSupplementDto, supplementDto, vehicleDto, logString);
                                    if (mcsCviewDriver28CarrierDto != null)
                                    {
                                        // This lookup also sees carrier rows inserted by the paged
                                        // step just before, so a fleet already covered there gets
                                        // no second carrier row.
                                        McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto1 = this._mcsCviewDriver28CarrierDao.getMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto.IrpAccountNumber, (int)mcsCviewDriver28CarrierDto.FleetNumber, mcsCviewDriver28CarrierDto.FleetExpireDate);
                                        if (mcsCviewDriver28CarrierDto1 == null)
                                        {
                                            this._mcsCviewDriver28CarrierDao.insertMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto);
                                            successCountCarrier += 1;
                                        }
                                    }
                                }

                                successCount++;
                            }
                        }
                        else
                        {
                            string source = "Registration record not found";
                            logString.AppendLine("\t" + fleetVehicleDto.getAccountNo().ToString() + "\t\t" + fleetVehicleDto.getFltNbr().ToString() + "\t\t :" + fleetVehicleDto.getFltExpCcYy().ToString() + "\t\t" + fleetVehicleDto.getVehId().ToString() + "\t\t Error: " + source);
                        }
                    }
                    catch (Exception exp)
                    {
                        logger.fatal("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028RWCDEV() for vehicle:" + fleetVehicleDto.getAccountNo().ToString() + " Fleet No.: "
                            + fleetVehicleDto.getFltNbr().ToString() + " Exp. month:" + fleetVehicleDto.getFltExpMm().ToString()
                            + " Exp. Yr:" + fleetVehicleDto.getFltExpCcYy().ToString() + "veh id: " + fleetVehicleDto.getVehId().ToString() + exp.Message, exp);
                        logString.AppendLine("Renewal Deleted vehicles: " + fleetVehicleDto.getAccountNo().ToString() + " " + fleetVehicleDto.getFltNbr().ToString()
                            + " " + fleetVehicleDto.getFltExpCcYy().ToString() + ". Error: " + exp.Message);
                    }
                }

                // Only the driver counts are reported. The failure figure is the list size minus
                // the inserts, so missing registrants, null DTOs and exceptions all count toward
                // it.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for vehicles Deleted/Not Renewed:" + successCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for vehicles Deleted/Not Renewed:" + (fleetVehicleDtoList.Count - successCount).ToString());
                logString.AppendLine("Total No. of success records for vehicles Deleted/Not Renewed: " + successCount.ToString());
                logString.AppendLine("Total No. of failure records for vehicles Deleted/Not Renewed:" + (fleetVehicleDtoList.Count - successCount).ToString());
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028RWCDEV()", exp);
                logString.AppendLine("Exception :" + exp);
                isSuccess = false;
            }
            logger.debug("Exiting CViewDriverBaseLineCommandService.fetchAndInsertRecordsForT0028RWCDEV()");
            return isSuccess;
        }

        /// <summary>
        /// Derives T0021 fleet rows and then T0020 account rows from the keys collected while T0022
        /// vehicles were inserted. Each list is made distinct first, so an account with many
        /// vehicles yields one T0020 row and each distinct fleet key one T0021 row. Failures on
        /// single entries are logged and skipped. A key whose fleet or account is not found is
        /// skipped silently and not counted.
        /// </summary>
        private void insertCorrespondingAccoutAndFleetRecords(List<string> accSet, List<string> fleetSet, DateTime runDateFrom, DateTime runDateTo, StringBuilder logString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            try
            {
                CViewXMLDailyDto cViewBaseLineDto = null;
                McsCviewDriver20Dto mcsCviewDriver20Dto = null;
                McsCviewDriver21Dto mcsCviewDriver21Dto = null;
                // Counters for the two summaries. They stay 0 when a list is null or empty, and
                // the progress rows then report 0.
                int fleetCount = 0;
                int accCount = 0;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Fetching Data for T0021.");
                int accNo = 0;
                short fleetNo = 0;
                short fleetExpYear = 0;
                short fleetExpMonth = 0;
                // A null or empty fleet list skips the T0021 part, but its progress rows are still
                // written.
                if (fleetSet != null && fleetSet.Count > 0)
                {
                    logString.AppendLine("Starting inserting fleet account corresponding records in T0021 Driver Tables");
                    // Distinct applies to the whole key string: two vehicles with the same fleet
                    // and expiry give one entry, while the same fleet number with a different
                    // expiry stays separate.
                    List<string> distinctFleets = fleetSet.Distinct().ToList();
                    logString.AppendLine("Total records for fleet accounts:" + distinctFleets.Count.ToString());
                    foreach (string strFleet in distinctFleets)
                    {
                        try
                        {
                            // Each key is split on colons into four parts. A key with fewer than
                            // four parts throws here, and the per-key catch logs it.
                            accNo = StringUtil.ConvertToInt(strFleet.Split(':')[0].ToString());
                            fleetNo = StringUtil.ConvertToShort(strFleet.Split(':')[1].ToString());
                fleetExpMonth = StringUtil.ConvertToShort(strFleet.Split(':')[2].ToString());
                            fleetExpYear = StringUtil.ConvertToShort(strFleet.Split(':')[3].ToString());
                            // Fleet, account and client lookups. Only the fleet is required; the
                            // account and client supply status fields only.
                            FleetDto fleetDto = this._fleetDao.fetchFleet(accNo, fleetNo, fleetExpMonth, fleetExpYear);
                            AccountDto accountDto = this._accountDao.fetchAccount(accNo);
                            EntClientDto entClientDto = accountDto != null ? this._iCustomerQueryService.getEntClientDtoByCan(accountDto.Can) : null;
                            // A new DTO per key, of the daily type that this
                            // getCViewDriverT0021Dto overload takes together with the run dates.
                            cViewBaseLineDto = new CViewXMLDailyDto();
                    if (fleetDto != null)
                    {
                        cViewBaseLineDto.CarrierAccountNumber = fleetDto.AccountNbr.ToString();
                        cViewBaseLineDto.AccountUsDotNumber = fleetDto.UsdotNbr;
                        cViewBaseLineDto.FleetNumber = fleetDto.getFleetNbr();
                        cViewBaseLineDto.FleetExpireYear = fleetDto.getFltExpYear();
                        cViewBaseLineDto.FleetExpireMonth = fleetDto.getFltExpMonth();
                        cViewBaseLineDto.FleetExpireDay = fleetDto.getFltExpDay();
                        cViewBaseLineDto.AccountName= fleetDto.getRegistrationName();
                        cViewBaseLineDto.FleetDBAName= fleetDto.getDba();
                        cViewBaseLineDto.FleetStatusDate= fleetDto.getFltStEffDate();
                        cViewBaseLineDto.FleetUpdateDate= fleetDto.LastUpdTs;
                        cViewBaseLineDto.FleetStatus= fleetDto.getFltStatus();
                        cViewBaseLineDto.FleetEffDate= fleetDto.getFltEffDate();
                        cViewBaseLineDto.FleetDBAName= fleetDto.DBA;
                        cViewBaseLineDto.FleetType = fleetDto.FltType;    
                        // Account status and client fields are copied only when the account lookup
                        // returned a row.
                        if (accountDto != null)
                        {
                            cViewBaseLineDto.IrpAccountStatus = accountDto.AcStatusInd;
                            cViewBaseLineDto.IrpAccountStatusDate = accountDto.AcStatEffDt;
                            cViewBaseLineDto.ClientStatus = entClientDto.clientStatus;
                            cViewBaseLineDto.ClientLastUpdts = entClientDto.lastUpdTs;
                        }
                        // runDateFrom and runDateTo are both the time at which the T0022 loader
                        // called this method.
                        mcsCviewDriver21Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0021Dto(cViewBaseLineDto, runDateFrom, runDateTo, logString);
                        this._mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                        fleetCount++;
                    }
                }
                        catch(Exception exp)
                        {
                            logger.fatal("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation account: " + accNo.ToString() + " " + fleetNo.ToString()+ " " + fleetExpMonth.ToString() 
                                + " Error: " + exp.Message, exp);
                            logString.AppendLine("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation account: " + accNo.ToString() + " " + fleetNo.ToString() + " " + fleetExpMonth.ToString() 
                                + " Error: " + exp.Message);
                        }
                    }
                     logString.AppendLine("Finished inserting records of fleet account  for T0021");
                    logString.AppendLine("Total success records of fleet account  for T0021:" + fleetCount.ToString());
                     logString.AppendLine("Finished inserting fleet account corresponding records in T0021 Driver Tables");
                }

                // These progress rows are written whether or not the fleet part ran.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End Fetching Data for T0021.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records inserted for T0021: " + fleetCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Fetching Data for T0020.");
                // Accounts are handled after fleets. A null or empty list skips this part as well.
                if (accSet != null && accSet.Count > 0)
                {
                    logString.AppendLine("");
                    logString.AppendLine("Starting inserting Client account corresponding records in T0020 Driver Tables");
                    // Distinct removes the repeats added once per inserted vehicle. Example: three
                    // vehicles of account 100 and one of account 200 give four entries and two
                    // T0020 rows.
                    List<string> distinctAccountList = accSet.Distinct().ToList();
                    logString.AppendLine("Total records of client account: " + distinctAccountList.Count.ToString());
                    foreach (string strAcc in distinctAccountList)
                    {
                        try
                        {
                            AccountDto accountDto = this._accountDao.fetchAccount(StringUtil.ConvertToInt(strAcc));
                            EntClientDto entClientDto = accountDto != null ? this._iCustomerQueryService.getEntClientDtoByCan(accountDto.AccountNbr) : null;
                            // Only accounts that were found produce a row. A missing client leaves
                            // the USDOT, client status and name fields unset rather than failing.
                            if (accountDto != null)
                            {
                                cViewBaseLineDto = new CViewXMLDailyDto();
                                cViewBaseLineDto.CarrierAccountNumber = accountDto.AccountNbr.ToString();
                                cViewBaseLineDto.IrpAccLastUpdatdDate = accountDto.LastUpdTs;
                                cViewBaseLineDto.IrpAccountStatus = accountDto.AcStatusInd;
                                cViewBaseLineDto.AccountStatusEffDate = accountDto.AcStatEffDt;
                                if (entClientDto != null)
                                {
                                    cViewBaseLineDto.AccountUsDotNumber = entClientDto.usdotNo;
                                    cViewBaseLineDto.ClientStatus = entClientDto.clientStatus;
                                    cViewBaseLineDto.ClientLastUpdts = entClientDto.lastUpdTs;
                                    cViewBaseLineDto.AccountName = entClientDto.bussClient.BussName;
                                    cViewBaseLineDto.DBAName = entClientDto.bussClient.dbaName;
                                }
                                // Same overload pattern as the fleet part, taking the run dates
                                // along with the DTO.
                                mcsCviewDriver20Dto = this._iCviewDriverBaseLineQueryService.getCViewDriverT0020Dto(cViewBaseLineDto, runDateFrom, runDateTo, logString);
                                this._mcsCviewDriver20Dao.insertMcsCviewDriver20Dto(mcsCviewDriver20Dto);
                                accCount++;
                            }
                        }
                        catch (Exception exp)
                        {
                            logger.fatal("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation account: " + strAcc + " Error: "
                                        + exp.Message, exp);
                            logString.AppendLine("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation account: " + strAcc
                                + " Error: " + exp.Message);
                        }
                    }
                    logString.AppendLine("Finished inserting records of Client account for T0020");
                    logString.AppendLine("Total success records of Client account for T0020: " + accCount.ToString());
                    logString.AppendLine("Finished inserting Client account corresponding records in T0020 Driver Tables");
                }
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End Fetching Data for T0020.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records inserted for T0020: " + accCount.ToString());
            }
            catch(Exception exp)
            {
                logger.fatal("Error in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords():" + exp.Message, exp);
                throw new Exception("Error in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords():" + exp.Message, exp);
            }
        }

        /// <summary>
        /// Writes one staging table out as XML files, one file per window of XmlFileSize rows, and
        /// stamps each written row with the generation time. transType selects the table (T0019 to
        /// T0022). isForIDR switches to the IDR layout: different element names, UTC timestamps,
        /// the IDR output folder and transaction names IDR1 to IDR3. A failure inside a branch is
        /// logged, rethrown to the outer catch and returned as false. A transType that matches no
        /// branch writes nothing and returns true.
        /// </summary>
        public bool generateXML(string transType, StringBuilder logString, StringBuilder logFilesString, OnlineBatchProcessDto onlineBatchProcessDto, string fleetType, bool isForIDR, StringBuilder badLogString)
        {
            bool isXmlSuccess = true;
            logString.AppendLine("");
            logString.AppendLine("Start writing to xml.");
            string fileDirectory = string.Empty;
            string irpFolder = "IRP";
            string idrFolder = "IDR";
            // IDR files go to CviewBaseline\IDR. IRP files go to the XmlFileFolderName subfolder
            // of CviewBaseline\IRP, which is where createZipFiles looks when the fleet type is not
            // CMV.
            if (isForIDR)
                fileDirectory = Constants.UtilSettings.OutPutPath + "CviewBaseline\\"+idrFolder+"\\";
            else
                fileDirectory = Constants.UtilSettings.OutPutPath + "CviewBaseline\\"+irpFolder+"\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
            // Paging and numbering used by the branches: iStart and iEnd bound the window,
            // iSequenceCounter numbers the files from 1, and iRecordsCount counts written records.
            // The file count reported is iSequenceCounter minus 1; three windows with data leave
            // it at 4 and report 3.
            int iStart = 1;
            int iBatchSize = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
            int iEnd = iBatchSize;
            int iTotalFetchRecordsCount = 0;
            int iSequenceCounter = 1;
            int iRecordsCount = 0;
            string fileName = string.Empty;
            // Identity of the record being written, kept outside the loops so that a branch's
            // catch can report where writing stopped.
            int accno=0;
            int irpexpyear=0;
            int irpexpmon=0;
            string irpvin = string.Empty;
            string idrTransType = string.Empty;
            // IDR mode renames the transaction: T0020 becomes IDR1, T0021 becomes IDR2 and T0022
            // becomes IDR3. That name is used in file names, in the message header and in the
            // namespace edit. Otherwise idrTransType is simply transType.
            if (isForIDR) {
                if (StringUtil.equalsIgnoreCase("T0020", transType))
                {
                    idrTransType = "IDR1";
                }
                else if (StringUtil.equalsIgnoreCase("T0021", transType)) {
                    idrTransType = "IDR2";
                }
                else if (StringUtil.equalsIgnoreCase("T0022", transType)) {
                    idrTransType = "IDR3";
                }   
            } else {
                idrTransType=transType;
            }
            try
            {
                // The T0019 branch never switches its file name to the IDR pattern, and it skips
                // validation when isForIDR is set.
                if (StringUtil.equalsIgnoreCase(transType, "T0019"))
                {
                    try
                    {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Xml generation for T0019.");
                        bool iFetchSuccess = true;
                        Dictionary<int, int> iFTAStatusCount = new Dictionary<int, int>();
                        iFTAStatusCount.Add(1, 0);
                        iFTAStatusCount.Add(4, 0);
                        iFTAStatusCount.Add(6, 0);
                        iFTAStatusCount.Add(5, 0);
                        iFTAStatusCount.Add(9, 0);
                        // Loops until a window comes back empty; iFetchSuccess is never set to
                        // false.
                        while (iFetchSuccess)
                        {
                            // Fetches rows iStart to iEnd, then moves the window before the empty
                            // check. With a size of 500 the calls ask for 1 to 500, then 501 to
                            // 1000, and so on.
                            List<McsCviewDriver19Dto> dt19 = this._mcsCviewDriver19Dao.getT0019DriverDtos(DateTime.MinValue, DateTime.MinValue, iStart, iEnd, false,"");
                            iStart = iEnd + 1;
                            iEnd = iEnd + iBatchSize;

                            var result1 = dt19.Count;
                            // An empty window adds 0, so the total is still correct when the loop
                            // stops.
                            iTotalFetchRecordsCount = iTotalFetchRecordsCount + result1;

                            if (result1 == 0)
                            {
                                break;
                            }

                            // Two naming schemes. With SAFERSCHEMA other than Y: transType,
                            // commonPrefix, a timestamp to the second and the sequence number.
                            // With Y: CVIEW plus transType, the date only and the sequence number.
                            // Example: the second file of a Y run is CVIEWT0019_, then the
                            // yyyyMMdd date, then _2 and the XML extension.
                            if (Constants.UtilSettings.SAFERSCHEMA != "Y")
                            {
                                fileName = transType + "_" + Constants.UtilSettings.commonPrefix + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            else
                            {
                                fileName = "CVIEW" + transType + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }

                            // Opens the file writer. The XmlMessageNew constructor receives it,
                            // with the transaction details, before any record is written; that
                            // object is not referenced again.
                            XmlWriter xtw = XmlUtility.getXmlWriter(fileDirectory + "\\\\", fileName);
                            XmlMessageNew t0019Writer = new XmlMessageNew(transType, DateTime.Now, xtw,isForIDR);
                            StringBuilder builder = new StringBuilder();
                            // Incremented as soon as a file is opened, so a window that fails
                            // later still uses up a number.
                            iSequenceCounter++;

                            logString.AppendLine("");
                            logString.AppendLine("Number of records to write for T0019:" + result1.ToString());
                            foreach (McsCviewDriver19Dto dto in dt19)
                            {
                                // accno is set first so that the catch can name the account being
                                // written when a failure occurs.
                                accno = dto.IftaAccountNumber;
                                xtw.WriteStartElement("IFTA_ACCOUNT");
                                // The carrier id is written only when positive; zero or a negative
                                // value leaves the element out.
                                if (dto.CarrierIdNumber > 0)
                                    xtw.WriteElementString("IFTA_CARRIER_ID_NUMBER", dto.CarrierIdNumber.ToString());
                                xtw.WriteElementString("IFTA_BASE_COUNTRY", dto.IftaBaseCountry);
                                xtw.WriteElementString("IFTA_BASE_STATE", dto.IftaBaseState);
                                xtw.WriteElementString("SENDING_STATE", dto.SendingState);
                                // The license number is BaseJuris followed by the number padded to
                                // nine digits; 12345 becomes 000012345 after the base jurisdiction
                                // code.
                                xtw.WriteElementString("IFTA_LICENSE_NUMBER", Constants.UtilSettings.BaseJuris + (dto.IftaLicenseNumber.ToString("000000000")));
                                xtw.WriteElementString("IFTA_STATUS_CODE", dto.IftaStatusCode);
                                //According to xml sceham the name should be IFTA_STATUS_DATE
                                xtw.WriteElementString("IFTA_STATUS_DATE", StringUtil.ConvertToDateTime(dto.IftaStatusDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                //According to xml sceham the name should be IFTA_ISSUE_DATE
                                xtw.WriteElementString("IFTA_ISSUE_DATE", dto.IftaIssueDt.ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                xtw.WriteElementString("IFTA_EXPIRE_DATE", dto.IftaExpireDt.ToString(Constants.BasicFormats.DateFormat1).Trim());
                                xtw.WriteElementString("IFTA_UPDATE_DATE", StringUtil.ConvertToDateTime(dto.IftaUpdateDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));

                                // When a DBA name exists, a DBA-typed name block is written first,
                                // with its own copies of the physical and mailing addresses; the
                                // legal name block below is always written. Each address is
                                // written only when its type code is not blank, and COUNTY only
                                // when it has a value.
                                if (StringUtil.isNotBlank(dto.DBAName))
                                {
                                    xtw.WriteStartElement("IFTA_NAME");
                                    xtw.WriteElementString("NAME_TYPE", Constants.FleetNameType.DB.Trim());
                                    xtw.WriteElementString("NAME", dto.DBAName);

                                    if (StringUtil.isNotBlank(dto.AddrTypePhyCd))
                                    {
                                        xtw.WriteStartElement("IFTA_ADDRESS");
                                        xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypePhyCd);
                                        xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2);
                                        xtw.WriteElementString("CITY", dto.PhyCity);
                                        xtw.WriteElementString("STATE", dto.PhyState);
                                        xtw.WriteElementString("ZIP_CODE", dto.PhyZipCode);
                                        if (StringUtil.isNotBlank(dto.PhyCounty))
                                            xtw.WriteElementString("COUNTY", dto.PhyCounty);
                                        xtw.WriteElementString("COUNTRY", dto.PhyCountry);
                                        xtw.WriteEndElement();
                                    }

                                    if (StringUtil.isNotBlank(dto.AddrTypeMailCd))
                                    {
                                        xtw.WriteStartElement("IFTA_ADDRESS");
                                        xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypeMailCd);
                                        xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2);
                                        xtw.WriteElementString("CITY", dto.MailCity);
                                        xtw.WriteElementString("STATE", dto.MailState);
                                        xtw.WriteElementString("ZIP_CODE", dto.MailZipCode);
                                        if (StringUtil.isNotBlank(dto.MailCounty))
                                            xtw.WriteElementString("COUNTY", dto.MailCounty);
                                        xtw.WriteElementString("COUNTRY", dto.MailCountry);
                                        xtw.WriteEndElement();
                                    }
                                    xtw.WriteEndElement();
                                }

                                // Legal name block, using the record's own NameType rather than a
                                // constant.
                                xtw.WriteStartElement("IFTA_NAME");
                                xtw.WriteElementString("NAME_TYPE", dto.NameType);
                                xtw.WriteElementString("NAME", dto.IftaName);

                                if (StringUtil.isNotBlank(dto.AddrTypePhyCd))
                                {
                                    xtw.WriteStartElement("IFTA_ADDRESS");
                                    xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypePhyCd);
                                    xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1);
                                    xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2);
                                    xtw.WriteElementString("CITY", dto.PhyCity);
                                    xtw.WriteElementString("STATE", dto.PhyState);
                                    xtw.WriteElementString("ZIP_CODE", dto.PhyZipCode);
                                    if (StringUtil.isNotBlank(dto.PhyCounty))
                                        xtw.WriteElementString("COUNTY", dto.PhyCounty);
                                    xtw.WriteElementString("COUNTRY", dto.PhyCountry);
                                    xtw.WriteEndElement();
                                }

                                if (StringUtil.isNotBlank(dto.AddrTypeMailCd))
                                {
                                    xtw.WriteStartElement("IFTA_ADDRESS");
                                    xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypeMailCd);
                                    xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1);
                                    xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2);
                                    xtw.WriteElementString("CITY", dto.MailCity);
                                    xtw.WriteElementString("STATE", dto.MailState);
                                    xtw.WriteElementString("ZIP_CODE", dto.MailZipCode);
                                    if (StringUtil.isNotBlank(dto.MailCounty))
                                        xtw.WriteElementString("COUNTY", dto.MailCounty);
                                    xtw.WriteElementString("COUNTRY", dto.MailCountry);
                                    xtw.WriteEndElement();
                                }

                                // The first end closes the legal IFTA_NAME, the second closes
                                // IFTA_ACCOUNT.
                                xtw.WriteEndElement();
                                xtw.WriteEndElement();
                                iRecordsCount++;
                                // Counted only after the record's elements are complete; status C
                                // is tallied under key 5.
                                this.updateIFTAStatusCodeCount(dto.IftaStatusCode, iFTAStatusCount);
                                // The generation time is stamped and saved as each record is
                                // written, so rows written before a failure keep their stamp.
                                dto.XmlGenTs = DateTime.Now;
                                _mcsCviewDriver19Dao.updateMcsCviewDriver19Dto(dto);
                            }

                            // Closes the element still open above the records, then the file; each
                            // record closed its own elements inside the loop.
                            if (xtw != null)
                            {
                                xtw.WriteEndElement();
                                xtw.Close();
                            }
                            // For T0019, validation runs here, before editXMLfile adds the
                            // namespace attributes, and only for non-IDR output. With the flag
                            // off, a notice goes to logString instead.
                            if (Constants.UtilSettings.XMLValidation)
                            {
                                if (!isForIDR)
                                {
                                    _iCviewDriverDailyCommandService.ValidateXMLCview(onlineBatchProcessDto, fileDirectory, fileName, transType, logString, isForIDR,badLogString, false);
                                }
                            }
                            else
                            {
                                logString.AppendLine(string.Empty);
                                logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                            }

                            // The file name is appended to the trT0019 list file under
                            // CviewBaseline. StreamWriter with append set adds to the end of the
                            // file and creates it if it is missing.
                            builder.AppendLine(fileName);

                            string trT0019FilePath = Constants.UtilSettings.OutPutPath + "CviewBaseline\\" + Constants.UtilSettings.trT0019FileName;
                            StreamWriter sw = new StreamWriter(trT0019FilePath, true);
                            sw.Write(builder.ToString());
                            sw.Close();

                            // Rewrites the root tag with namespace attributes. This runs after the
                            // writer is closed, so the whole file is on disk.
                            this.editXMLfile(new FileInfo(fileDirectory + "\\\\" + fileName), idrTransType, fileDirectory + "\\\\" + fileName, isForIDR);
                            
                            // Zips only when ZipFiles is exactly Y. T0019 passes an empty fleet
                            // type, which selects the IRP folder.
                            if (Constants.UtilSettings.ZipFiles == "Y")
                            {
                                this.createZipFiles(fileName, logString, logFilesString, string.Empty, isForIDR);
                            }
                        }
                        // Failures are fetched minus written. In this branch any write error
                        // leaves through the catch, so on this path the figure is 0.
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));
                        Console.WriteLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Total Records Count:" + iTotalFetchRecordsCount.ToString());
                        logString.AppendLine("Success Records Count:" + iRecordsCount.ToString());
                        logString.AppendLine("Failure Records Count:" + Convert.ToString(iTotalFetchRecordsCount - iRecordsCount));
                        // Status lines use the labels shown here; the count printed as C comes
                        // from key 5.
                        logString.AppendLine("Total 1(Active) Count:" + iFTAStatusCount[1].ToString());
                        logString.AppendLine("Total 4(Closed) Count:" + iFTAStatusCount[4].ToString());
                        logString.AppendLine("Total 6(Suspended) Count:" + iFTAStatusCount[6].ToString());
                        logString.AppendLine("Total 9(Inactive) Count:" + iFTAStatusCount[9].ToString());
                        logString.AppendLine("Total C(Revoked) Count:" + iFTAStatusCount[5].ToString());
                        logString.AppendLine("All xml Files generation  for Transaction - T0019 completed successfully.");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of records written successfully. - " + iRecordsCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated. - " + (iSequenceCounter - 1).ToString());
                        Console.WriteLine("Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));
                        Console.WriteLine("T0019 Xml generation completed successfully.");
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Xml generation completed successfully for T0019.");
                    }
                    catch (Exception exp)
                    {
                        // Logs the last account started, the count written so far and the file in
                        // progress, then rethrows to the outer catch, which returns false. Rows
                        // already stamped keep their stamp.
                        logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED T0019 for Account No.:" + accno.ToString());
                        logString.AppendLine(exp.Message);
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Process terminated.");
                        logFilesString.AppendLine("");
                        logFilesString.AppendLine("Error occured : File Name : " + fileDirectory + fileName);
                        throw exp;
                    }
                }
                // T0020 branch: IRP account records from the T0020 table, in the IRP layout or the
                // IDR1 layout.
                if (StringUtil.equalsIgnoreCase(transType, "T0020"))
                {
                    try
                    {
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Starting to Generate XML for IDR1");
                        }
                        else
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Xml generation for T0020.");
                        }
                        bool iFetchSuccess = true;
                        // Fleet status tally seeded with the four codes printed in the summary.
                        Dictionary<int, int> iFLTStatusCount = new Dictionary<int, int>();
                        iFLTStatusCount.Add(100, 0);
                        iFLTStatusCount.Add(900, 0);
                        iFLTStatusCount.Add(961, 0);
                        iFLTStatusCount.Add(950, 0);
                        while (iFetchSuccess)
                        {
                            // isForIDR is passed on to the DAO query along with the window.
                            List<McsCviewDriver20Dto> dt20 = this._mcsCviewDriver20Dao.getT0020DriverDtos(DateTime.MinValue, DateTime.MinValue, iStart, iEnd, false, "", isForIDR);

                            iStart = iEnd + 1;
                            iEnd = iEnd + iBatchSize;

                            var result1 = dt20.Count;
                            iTotalFetchRecordsCount = iTotalFetchRecordsCount + result1;

                            if (result1 == 0)
                            {
                                break;
                            }
                            if (Constants.UtilSettings.SAFERSCHEMA != "Y")
                            {
                                fileName = transType + "_" + Constants.UtilSettings.commonPrefix + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            else
                            {
                                fileName = "CVIEW" + transType + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            // The IDR name replaces either scheme: idrTransType, BaseJuris, a
                            // timestamp to the second and a three-digit sequence, so sequence 7 is
                            // written as 007.
                            if (isForIDR) {
                                fileName = idrTransType + "_" + Constants.UtilSettings.BaseJuris + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter.ToString("000") + Constants.FileFormats.XML;
                            }

                            XmlWriter xtw = XmlUtility.getXmlWriter(fileDirectory + "\\\\", fileName);
                            // The header writer gets idrTransType, so IDR files carry IDR1 rather
                            // than T0020.
                            XmlMessageNew t0020Writer = new XmlMessageNew(idrTransType, DateTime.Now, xtw, isForIDR);
                            StringBuilder builder = new StringBuilder();
                            iSequenceCounter++;

                            logString.AppendLine("");
                                if (isForIDR)
                                {
                                    logString.AppendLine("Number of records to write for IDR1:" + result1.ToString());
                                }
                                else
                                {
                                    logString.AppendLine("Number of records to write for T0020:" + result1.ToString());
                                }
                            foreach (McsCviewDriver20Dto dto in dt20)
                            {
                                accno = dto.IrpAccountNumber;
                                xtw.WriteStartElement("IRP_ACCOUNT");
                                if (dto.IrpCarrierIdNumber > 0)
                                    xtw.WriteElementString("IRP_CARRIER_ID_NUMBER", dto.IrpCarrierIdNumber.ToString());
                                // Base country, base state and sending state come from settings,
                                // not from the record.
                                xtw.WriteElementString("IRP_BASE_COUNTRY", Constants.BaseConstants.BaseCountry);
                                xtw.WriteElementString("IRP_BASE_STATE", Constants.UtilSettings.BaseJuris);
                                xtw.WriteElementString("SENDING_STATE", Constants.UtilSettings.BaseJuris);
                                xtw.WriteElementString("IRP_ACCOUNT_NUMBER", dto.IrpAccountNumber.ToString());
                                xtw.WriteElementString("IRP_ACCOUNT_TYPE", Constants.GlobalIRPAccountTypeValues.IRPAccount);
                                xtw.WriteElementString("IRP_STATUS_CODE", dto.IrpStatusCode);
                                // IDR dates are converted to UTC and written as
                                // yyyy-MM-ddTHH:mm:ssZ, while IRP dates use DateFormat1. In both
                                // layouts IRP_UPDATE_DATE is the time of writing, not a stored
                                // value.
                                if (isForIDR) {
                                    xtw.WriteElementString("IRP_STATUS_DATE", StringUtil.ConvertToDateTime(dto.IrpStatusDate).ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
                                    xtw.WriteElementString("IRP_UPDATE_DATE", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));    
                                } else {
                                    xtw.WriteElementString("IRP_STATUS_DATE", StringUtil.ConvertToDateTime(dto.IrpStatusDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    xtw.WriteElementString("IRP_UPDATE_DATE", DateTime.Now.ToString(Constants.BasicFormats.DateFormat1).Trim());
                                }

                                // As in T0019, an optional DBA name block comes first and the
                                // legal name block is always written.
                                if (StringUtil.isNotBlank(dto.DBAName))
                                {
                                    xtw.WriteStartElement("IRP_NAME");
                                    xtw.WriteElementString("NAME_TYPE", Constants.FleetNameType.DB.Trim());
                                    xtw.WriteElementString("NAME", dto.DBAName);

                                    if (StringUtil.isNotBlank(dto.AddrTypePhyCd))
                                    {
                                        xtw.WriteStartElement("IRP_ADDRESS");
                                        xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypePhyCd);

                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1.Length > 34 ? dto.PhyStreetLine1.Substring(0, 35) : dto.PhyStreetLine1);
                                            xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2.Trim().Length > 34 ? dto.PhyStreetLine2.Trim().Substring(0, 35) : dto.PhyStreetLine2.Trim());
                                        }
                                        else {
                                                xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1);
                                                xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2.Trim());
                                        }

                                        xtw.WriteElementString("CITY", dto.PhyCity);
                                        xtw.WriteElementString("STATE", dto.PhyState);
                                        xtw.WriteElementString("ZIP_CODE", dto.PhyZipCode);
                                        if (StringUtil.isNotBlank(dto.PhyCounty))
                                            xtw.WriteElementString("COUNTY", dto.PhyCounty);
                                        xtw.WriteElementString("COUNTRY", dto.PhyCountry);
                                        xtw.WriteEndElement();
                                    }
                                    if (StringUtil.isNotBlank(dto.AddrTypeMailCd))
                                    {
                                        xtw.WriteStartElement("IRP_ADDRESS");
                                        xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypeMailCd);

                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1.Length > 34 ? dto.MailStreetLine1.Substring(0, 35) : dto.MailStreetLine1);
                                            xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2.Trim().Length > 34 ? dto.MailStreetLine2.Trim().Substring(0, 35) : dto.MailStreetLine2.Trim());
                                        }
                                        else{
                                                xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1);
                                                xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2.Trim());
                                        }

                                        xtw.WriteElementString("CITY", dto.MailCity);
                                        xtw.WriteElementString("STATE", dto.MailState);
                                        xtw.WriteElementString("ZIP_CODE", dto.MailZipCode);
                                        if (StringUtil.isNotBlank(dto.MailCounty))
                                            xtw.WriteElementString("COUNTY", dto.MailCounty);
                                        xtw.WriteElementString("COUNTRY", dto.MailCountry);
                                        xtw.WriteEndElement();
                                    }
                                    xtw.WriteEndElement();
                                }
                                // Legal name block with NAME_TYPE taken from FleetNameType.LG,
                                // always written.
                                xtw.WriteStartElement("IRP_NAME");
                                xtw.WriteElementString("NAME_TYPE", Constants.FleetNameType.LG.Trim());
                                xtw.WriteElementString("NAME", dto.LegalName);
                                if (StringUtil.isNotBlank(dto.AddrTypePhyCd))
                                {
                                    xtw.WriteStartElement("IRP_ADDRESS");
                                    xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypePhyCd);

                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1.Length > 34 ? dto.PhyStreetLine1.Substring(0, 35) : dto.PhyStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2.Trim().Length > 34 ? dto.PhyStreetLine2.Trim().Substring(0, 35) : dto.PhyStreetLine2.Trim());
                                    }
                                    else
                                    {
                                    xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1);
                                    xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2);
                                    }

                                    xtw.WriteElementString("CITY", dto.PhyCity);
                                    xtw.WriteElementString("STATE", dto.PhyState);
                                    xtw.WriteElementString("ZIP_CODE", dto.PhyZipCode);
                                    if (StringUtil.isNotBlank(dto.PhyCounty))
                                        xtw.WriteElementString("COUNTY", dto.PhyCounty);
                                    xtw.WriteElementString("COUNTRY", dto.PhyCountry);
                                    xtw.WriteEndElement();
                                }

                                if (StringUtil.isNotBlank(dto.AddrTypeMailCd))
                                {
                                    xtw.WriteStartElement("IRP_ADDRESS");
                                    xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypeMailCd);
                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1.Length > 34 ? dto.MailStreetLine1.Substring(0, 35) : dto.MailStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2.Trim().Length > 34 ? dto.MailStreetLine2.Trim().Substring(0, 35) : dto.MailStreetLine2.Trim());
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2);
                                    }
                                    xtw.WriteElementString("CITY", dto.MailCity);
                                    xtw.WriteElementString("STATE", dto.MailState);
                                    xtw.WriteElementString("ZIP_CODE", dto.MailZipCode);
                                    if (StringUtil.isNotBlank(dto.MailCounty))
                                        xtw.WriteElementString("COUNTY", dto.MailCounty);
                                    xtw.WriteElementString("COUNTRY", dto.MailCountry);
                                    xtw.WriteEndElement();
                                }
                                xtw.WriteEndElement();
                                xtw.WriteEndElement();
                                iRecordsCount++;

                                // The tally goes through the query service's
                                // updateStatusCodeCount, unlike T0019, which uses the local IFTA
                                // mapper.
                                this._iCviewDriverBaseLineQueryService.updateStatusCodeCount(dto.IrpStatusCode, iFLTStatusCount);

                                // IDR and IRP runs keep separate stamps, IDRXmlGenTs and XmlGenTs,
                                // so producing one kind of output leaves the other's stamp alone.
                                if (isForIDR)
                                {
                                    dto.IDRXmlGenTs = DateTime.Now;
                                    this._mcsCviewDriver20Dao.updateMcsCviewDriver20Dto(dto);
                                }
                                else
                                {
                                dto.XmlGenTs = DateTime.Now;
                                this._mcsCviewDriver20Dao.updateMcsCviewDriver20Dto(dto);
                            }
                            }

                            if (xtw != null)
                            {
                                xtw.WriteEndElement();
                                xtw.Close();
                            }
                            // The trT0020 list file is updated only for IRP output.
                            if (!isForIDR)
                            {
                                builder.AppendLine(fileName);

                                string trT0020FilePath = Constants.UtilSettings.OutPutPath + "CviewBaseline\\" + Constants.UtilSettings.trT0020FileName;
                                StreamWriter sw = new StreamWriter(trT0020FilePath, true);
                                sw.Write(builder.ToString());
                                sw.Close();
                            }

                            // The namespace edit comes first, then validation for IDR output. For
                            // T0020 IRP output no validation call is made; only the notice is
                            // logged when the flag is off.
                            this.editXMLfile(new FileInfo(fileDirectory + "\\\\" + fileName), idrTransType, fileDirectory + "\\\\" + fileName, isForIDR);
                            
                            if (Constants.UtilSettings.XMLValidation)
                            {
                                if (isForIDR)
                                {
                                    _iCviewDriverDailyCommandService.ValidateXMLCview(onlineBatchProcessDto, fileDirectory, fileName, transType, logString, isForIDR, badLogString, false);
                                }
                            }
                            else
                            {
                                logString.AppendLine(string.Empty);
                                logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                            }

                            if (Constants.UtilSettings.ZipFiles == "Y")
                            {
                                this.createZipFiles(fileName, logString, logFilesString, fleetType, isForIDR);
                            }
                        }
                        // As in T0019, failures are fetched minus written, and any write error
                        // leaves through the catch.
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));

                        logString.AppendLine("Total Records Count:" + iTotalFetchRecordsCount.ToString());
                        logString.AppendLine("Success Records Count:" + iRecordsCount.ToString());
                        logString.AppendLine("Failure Records Count:" + Convert.ToString(iTotalFetchRecordsCount - iRecordsCount));
                        logString.AppendLine("Total 100(Active) Count:" + iFLTStatusCount[100].ToString());
                        logString.AppendLine("Total 900(Closed or Inactive) Count:" + iFLTStatusCount[900].ToString());
                        logString.AppendLine("Total 961(Suspended NonPayment Or Other) Count:" + iFLTStatusCount[961].ToString());
                        logString.AppendLine("Total 950(Out Of Service Order) Count:" + iFLTStatusCount[950].ToString());

                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of records written successfully. - " + iRecordsCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));

                        // The completion text and the file-count row name IDR1 or T0020 according
                        // to the mode.
                        if (isForIDR)
                        {
                            logString.AppendLine("All xml Files generation  for IDR1 completed successfully.");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for IDR1. - " + (iSequenceCounter - 1).ToString());
                        }
                        else
                        {
                            logString.AppendLine("All xml Files generation  for Transaction - T0020 completed successfully.");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for T0020. - " + (iSequenceCounter - 1).ToString());
                        }
                        logString.AppendLine("Xml generation completed successfully.");
                        logFilesString.AppendLine("");
                        // Only the last file's name is logged here, after all windows are done.
                        logFilesString.AppendLine("File Name : " + fileDirectory + "\\" + fileName + " generated successfully.");
                    }

                    catch (Exception exp)
                    {
                        // Reports the last account started and the count written so far, then
                        // rethrows to the outer catch, which returns false.
                        if (isForIDR)
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED IDR1 for Account No.:" + accno.ToString());
                        }
                        else
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED T0020 for Account No.:" + accno.ToString());
                        }
                        logString.AppendLine(exp.Message);
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Process terminated.");
                        logFilesString.AppendLine("");
                        logFilesString.AppendLine("Error occured : File Name : " + fileDirectory + fileName);
                        throw exp;
                    }
                }
                // Exact, case-sensitive match on T0021, unlike the case-insensitive checks used
                // for T0019 and T0020.
                if (transType == "T0021")
                {
                    try
                    {
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Starting to Generate XML for IDR2");
                        }
                        else
                        {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Xml generation for T0021.");
                        }
                        // The window and the fetched total restart from the first row for this
                        // branch.
                        iStart = 1;
                        iBatchSize = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
                        iEnd = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
                        bool iFetchSuccess = true;
                        iTotalFetchRecordsCount = 0;
                        Dictionary<int, int> iFLTStatusCount = new Dictionary<int, int>();
                        iFLTStatusCount.Add(100, 0);
                        iFLTStatusCount.Add(900, 0);
                        iFLTStatusCount.Add(961, 0);
                        iFLTStatusCount.Add(950, 0);
                        while (iFetchSuccess)
                        {
                            List<McsCviewDriver21Dto> dt21 = this._mcsCviewDriver21Dao.getT0021DriverDtos(DateTime.MinValue, DateTime.MinValue, iStart, iEnd, false, "", isForIDR);

                            var result1 = dt21.Count;

                            // The empty check comes before the window moves here, the reverse of
                            // the T0019 and T0020 loops; in both, the next call asks for the
                            // following window.
                            if (result1 == 0)
                            {
                                break;
                            }

                            iStart = iEnd + 1;
                            iEnd = iEnd + iBatchSize;

                            iTotalFetchRecordsCount = iTotalFetchRecordsCount + result1;

                            logString.AppendLine("");
                            logString.AppendLine("Proceeding for XML File: " + iSequenceCounter.ToString() + " generation.");
                            // Same naming rules as T0020, including the IDR override just below.
                            if (Constants.UtilSettings.SAFERSCHEMA != "Y")
                            {
                                fileName = transType + "_" + Constants.UtilSettings.commonPrefix + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            else
                            {
                                fileName = "CVIEW" + transType + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            if (isForIDR) {
                                fileName = idrTransType + "_" + Constants.UtilSettings.BaseJuris + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter.ToString("000") + Constants.FileFormats.XML;
                            }

                            // The writer opens the file before the header object is built. The
                            // sequence number is taken first, so a failure later still uses it up.
                            XmlWriter xtw = XmlUtility.getXmlWriter(fileDirectory + "\\\\", fileName);
                            iSequenceCounter++;
                            StringBuilder builder = new StringBuilder();
                            XmlMessageNew t0021Writer = new XmlMessageNew(idrTransType, DateTime.Now, xtw, isForIDR);
                            if (isForIDR)
                            {
                                logString.AppendLine("");
                                logString.AppendLine("Number of records to write for IDR2:" + result1.ToString());
                            }
                            else
                            {
                                logString.AppendLine("");
                                logString.AppendLine("Number of records to write for T0021:" + result1.ToString());
                            }


                            foreach (McsCviewDriver21Dto dto in dt21)
                            {
                                // Account and expiry year and month are kept for the catch's
                                // message; FleetExpireDate is converted separately for each part.
                                accno = StringUtil.ConvertToInt(dto.IrpAccountNumber.ToString());
                                irpexpyear = StringUtil.ConvertToDateTime(dto.FleetExpireDate).Year;
                                irpexpmon = StringUtil.ConvertToDateTime(dto.FleetExpireDate).Month;
                                // One FLEET_ACCOUNT element per row, with base and sending state
                                // taken from settings.
                                xtw.WriteStartElement("FLEET_ACCOUNT");
                                xtw.WriteElementString("IRP_ACCOUNT_NUMBER", dto.IrpAccountNumber.ToString());
                                xtw.WriteElementString("IRP_BASE_COUNTRY", Constants.BaseConstants.BaseCountry);
                                xtw.WriteElementString("IRP_BASE_STATE", Constants.UtilSettings.BaseJuris);
                                xtw.WriteElementString("SENDING_STATE", Constants.UtilSettings.BaseJuris);
                                xtw.WriteElementString("FLEET_NUMBER", dto.FleetNumber.ToString());
                                xtw.WriteElementString("FLEET_STATUS_CODE", dto.FleetStatusCode);
                                if (isForIDR) {
                                    // In IDR output the status and update dates are UTC ISO
                                    // values; the expire date uses DateFormat1 in both layouts.
                                    xtw.WriteElementString("FLEET_STATUS_DATE", StringUtil.ConvertToDateTime(dto.FleetStatusDate).ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));  
                                    xtw.WriteElementString("FLEET_EXPIRE_DATE", StringUtil.ConvertToDateTime(dto.FleetExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    xtw.WriteElementString("FLEET_UPDATE_DATE", DateTime.Now.ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'"));
                                } else {
                                    xtw.WriteElementString("FLEET_STATUS_DATE", StringUtil.ConvertToDateTime(dto.FleetStatusDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    xtw.WriteElementString("FLEET_EXPIRE_DATE", StringUtil.ConvertToDateTime(dto.FleetExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    xtw.WriteElementString("FLEET_UPDATE_DATE", DateTime.Now.ToString(Constants.BasicFormats.DateFormat1).Trim());
                                }

                                // Optional DBA block followed by the legal name block, with the
                                // same 35-character cap on IDR street lines.
                                if (StringUtil.isNotBlank(dto.DBAName))
                                {
                                    xtw.WriteStartElement("FLEET_NAME");
                                    xtw.WriteElementString("NAME_TYPE", Constants.FleetNameType.DB.Trim());
                                    xtw.WriteElementString("NAME", dto.DBAName);

                                    if (StringUtil.isNotBlank(dto.AddrTypePhyCd))
                                    {
                                        xtw.WriteStartElement("FLEET_ADDRESS");
                                        xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypePhyCd);

                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1.Length > 34 ? dto.PhyStreetLine1.Substring(0, 35) : dto.PhyStreetLine1);
                                            xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2.Trim().Length > 34 ? dto.PhyStreetLine2.Trim().Substring(0, 35) : dto.PhyStreetLine2.Trim());
                                        }
                                        else
                                        {
                                            xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1);
                                            xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2.Trim());
                                        }

                                        xtw.WriteElementString("CITY", dto.PhyCity);
                                        xtw.WriteElementString("STATE", dto.PhyState);
                                        xtw.WriteElementString("ZIP_CODE", dto.PhyZipCode);
                                        if (StringUtil.isNotBlank(dto.PhyCounty))
                                            xtw.WriteElementString("COUNTY", dto.PhyCounty);
                                        xtw.WriteElementString("COUNTRY", dto.PhyCountry);
                                        xtw.WriteEndElement();
                                    }
                                    if (StringUtil.isNotBlank(dto.AddrTypeMailCd))
                                    {
                                        xtw.WriteStartElement("FLEET_ADDRESS");
                                        xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypeMailCd);

                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1.Length > 34 ? dto.MailStreetLine1.Substring(0, 35) : dto.MailStreetLine1);
                                            xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2.Trim().Length > 34 ? dto.MailStreetLine2.Trim().Substring(0, 35) : dto.MailStreetLine2.Trim());
                                        }
                                        else
                                        {
                                            xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1);
                                            xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2.Trim());
                                        }

                                        xtw.WriteElementString("CITY", dto.MailCity);
                                        xtw.WriteElementString("STATE", dto.MailState);
                                        xtw.WriteElementString("ZIP_CODE", dto.MailZipCode);
                                        if (StringUtil.isNotBlank(dto.MailCounty))
                                            xtw.WriteElementString("COUNTY", dto.MailCounty);
                                        xtw.WriteElementString("COUNTRY", dto.MailCountry);
                                        xtw.WriteEndElement();
                                    }
                                    xtw.WriteEndElement();
                                }
                                xtw.WriteStartElement("FLEET_NAME");
                                xtw.WriteElementString("NAME_TYPE", Constants.FleetNameType.LG.Trim());
                                xtw.WriteElementString("NAME", dto.LegalName);
                                if (StringUtil.isNotBlank(dto.AddrTypePhyCd))
                                {
                                    xtw.WriteStartElement("FLEET_ADDRESS");
                                    xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypePhyCd);

                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1.Length > 34 ? dto.PhyStreetLine1.Substring(0, 35) : dto.PhyStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2.Trim().Length > 34 ? dto.PhyStreetLine2.Trim().Substring(0, 35) : dto.PhyStreetLine2.Trim());
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.PhyStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.PhyStreetLine2);
                                    }

                                    xtw.WriteElementString("CITY", dto.PhyCity);
                                    xtw.WriteElementString("STATE", dto.PhyState);
                                    xtw.WriteElementString("ZIP_CODE", dto.PhyZipCode);
                                    if (StringUtil.isNotBlank(dto.PhyCounty))
                                        xtw.WriteElementString("COUNTY", dto.PhyCounty);
                                    xtw.WriteElementString("COUNTRY", dto.PhyCountry);
                                    xtw.WriteEndElement();
                                }
                                if (StringUtil.isNotBlank(dto.AddrTypeMailCd))
                                {
                                    xtw.WriteStartElement("FLEET_ADDRESS");
                                    xtw.WriteElementString("ADDRESS_TYPE", dto.AddrTypeMailCd);

                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1.Length > 34 ? dto.MailStreetLine1.Substring(0, 35) : dto.MailStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2.Trim().Length > 34 ? dto.MailStreetLine2.Trim().Substring(0, 35) : dto.MailStreetLine2.Trim());
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("STREET_LINE_1", dto.MailStreetLine1);
                                        xtw.WriteElementString("STREET_LINE_2", dto.MailStreetLine2);
                                    }

                                    xtw.WriteElementString("CITY", dto.MailCity);
                                    xtw.WriteElementString("STATE", dto.MailState);
                                    xtw.WriteElementString("ZIP_CODE", dto.MailZipCode);
                                    if (StringUtil.isNotBlank(dto.MailCounty))
                                        xtw.WriteElementString("COUNTY", dto.MailCounty);
                                    xtw.WriteElementString("COUNTRY", dto.MailCountry);
                                    xtw.WriteEndElement();
                                }
                                xtw.WriteEndElement();
                                xtw.WriteEndElement();
                                iRecordsCount++;
                                // Counted only after the element is complete, then the stamp
                                // matching the mode is saved.
                                this._iCviewDriverBaseLineQueryService.updateStatusCodeCount(dto.FleetStatusCode, iFLTStatusCount);

                                if (isForIDR)
                                {
                                    dto.IDRXmlGenTs = DateTime.Now;
                                    this._mcsCviewDriver21Dao.updateMcsCviewDriver21Dto(dto);
                                }
                                else
                                {
                                    dto.XmlGenTs = DateTime.Now;
                                    this._mcsCviewDriver21Dao.updateMcsCviewDriver21Dto(dto);
                                }
                            }

                            // This success line for the file is written before the writer closes
                            // and before validation.
                            logFilesString.AppendLine("");
                            logFilesString.AppendLine("File Name : " + fileDirectory + "\\" + fileName + " generated successfully.");

                            if (xtw != null)
                            {
                                xtw.WriteEndElement();
                                xtw.Close();
                            }
                            // IRP output is validated before the namespace edit, and IDR output
                            // after it, further down.
                            if (Constants.UtilSettings.XMLValidation)
                            {
                                if (!isForIDR)
                                {
                                    _iCviewDriverDailyCommandService.ValidateXMLCview(onlineBatchProcessDto, fileDirectory, fileName, transType, logString, isForIDR, badLogString, false);
                                }
                            }
                            else
                            {
                                logString.AppendLine(string.Empty);
                                logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                            }

                            // The trT0021 list file is updated only for IRP output.
                            if (!isForIDR)
                            {
                                builder.AppendLine(fileName);

                                string trT0021FilePath = Constants.UtilSettings.OutPutPath + "CviewBaseline\\" + Constants.UtilSettings.trT0021FileName;
                                StreamWriter sw = new StreamWriter(trT0021FilePath, true);
                                sw.Write(builder.ToString());
                                sw.Close();
                            }
                            this.editXMLfile(new FileInfo(fileDirectory + "\\\\" + fileName), idrTransType, fileDirectory + "\\\\" + fileName, isForIDR);
                            
                            if (Constants.UtilSettings.XMLValidation)
                            {
                                if (isForIDR)
                                {
                                    _iCviewDriverDailyCommandService.ValidateXMLCview(onlineBatchProcessDto, fileDirectory, fileName, transType, logString, isForIDR, badLogString, false);
                                }
                            }
                            else
                            {
                                logString.AppendLine(string.Empty);
                                logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                            }

                            if (Constants.UtilSettings.ZipFiles == "Y")
                            {
                                this.createZipFiles(fileName, logString, logFilesString, fleetType, isForIDR);
                            }
                        }
                        // Failures are fetched minus written; as in the other branches, a write
                        // error ends the branch through the catch.
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));
                        if (isForIDR)
                        {
                            logString.AppendLine("Number of files generated for IDR2. - " + (iSequenceCounter - 1).ToString());
                        }
                        else
                        {
                            logString.AppendLine("Number of files generated for T0021. - " + (iSequenceCounter - 1).ToString());
                        }

                        logString.AppendLine("Total Records Count:" + iTotalFetchRecordsCount.ToString());
                        logString.AppendLine("Success Records Count:" + iRecordsCount.ToString());
                        logString.AppendLine("Failure Records Count:" + Convert.ToString(iTotalFetchRecordsCount - iRecordsCount));
                        logString.AppendLine("Total 100(Active) Count:" + iFLTStatusCount[100].ToString());
                        logString.AppendLine("Total 900(Closed or Inactive) Count:" + iFLTStatusCount[900].ToString());
                        logString.AppendLine("Total 961(Suspended NonPayment Or Other) Count:" + iFLTStatusCount[961].ToString());
                        logString.AppendLine("Total 950(Out Of Service Order) Count:" + iFLTStatusCount[950].ToString());

                        if (isForIDR)
                        {
                            logString.AppendLine("All xml Files generation  for IDR2 completed successfully.");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for IDR2. - " + (iSequenceCounter - 1).ToString());
                        }
                        else
                        {
                            logString.AppendLine("All xml Files generation  for Transaction - T0021 completed successfully.");
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for T0021. - " + (iSequenceCounter - 1).ToString());
                    }
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of records written successfully. - " + iRecordsCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));
                    }
                    catch (Exception exp)
                    {
                        if (isForIDR)
                        {
                            // The failure line adds the expiry year and month of the last fleet
                            // started to the account number.
                            logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED IDR2 for Account No.:" + accno.ToString() + "-" + irpexpyear.ToString() + "-" + irpexpmon.ToString());
                        }
                        else
                        {
                        logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED T0021 for Account No.:" + accno.ToString() + "-" + irpexpyear.ToString() + "-" + irpexpmon.ToString());
                        }
                        logString.AppendLine(exp.Message);
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Process terminated.");
                        logFilesString.AppendLine("");
                        logFilesString.AppendLine("Error occured : File Name : " + fileDirectory + fileName);
                        throw exp;
                    }
                }

                // T0022 branch: one IRP_REGISTRATION element per vehicle, with one proration
                // element per mileage jurisdiction. A vehicle is skipped without an exception when
                // it has no mileage rows, when its weight group has no rows, or when its only
                // mileage jurisdiction equals its title jurisdiction and its body type is not a
                // trailer type. Skipped vehicles show up in the failure figure.
                if (transType == "T0022")
                {
                    try
                    {
                        // The window restarts at the first row with the configured size.
                        iStart = 1;
                        iBatchSize = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
                        iEnd = StringUtil.ConvertToInt(Constants.UtilSettings.XmlFileSize);
                        if (isForIDR)
                        {
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Xml generation for IDR3.");
                        }
                        else
                        {
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start Xml generation for T0022.");
                        }
                        bool iFetchSuccess = true;
                        iTotalFetchRecordsCount = 0;
                        Dictionary<int, int> iFLTStatusCount = new Dictionary<int, int>();
                        iFLTStatusCount.Add(100, 0);
                        iFLTStatusCount.Add(900, 0);
                        iFLTStatusCount.Add(961, 0);
                        iFLTStatusCount.Add(950, 0);
                        while (iFetchSuccess)
                        {
                            // Only the window is passed here; the call is the same for IRP and IDR
                            // runs.
                            List<McsCviewDriver22Dto> dt22 = this._mcsCviewDriver22Dao.getT0022DriverDtos(iStart, iEnd);
                            var result1 = dt22.Count();
                            iTotalFetchRecordsCount = iTotalFetchRecordsCount + result1;

                            if (result1 <= 0)
                            {
                                break;
                            }

                            iStart = iEnd + 1;
                            iEnd = iEnd + iBatchSize;
                            if (Constants.UtilSettings.SAFERSCHEMA != "Y")
                            {
                                fileName = transType + "_" + Constants.UtilSettings.commonPrefix + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            else
                            {
                                fileName = "CVIEW" + transType + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + iSequenceCounter + Constants.FileFormats.XML;
                            }
                            if (isForIDR) {
                                fileName = idrTransType + "_" + Constants.UtilSettings.BaseJuris + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + iSequenceCounter.ToString("000") + Constants.FileFormats.XML;
                            }

                            StringBuilder builder = new StringBuilder();
                            iSequenceCounter++;

                            XmlWriter xtw = XmlUtility.getXmlWriter(fileDirectory + "\\\\", fileName);
                            // Uses XmlMessageUpdVer with version V3 instead of XmlMessageNew.
                            XmlMessageUpdVer t0022Writer = new XmlMessageUpdVer(idrTransType, DateTime.Now, xtw, "V3", isForIDR, false);
                            logString.AppendLine("");


                            if (isForIDR)
                            {
                                logString.AppendLine("Number of records to write for IDR3:" + result1.ToString());
                            }
                            else
                            {
                                logString.AppendLine("Number of records to write for T0022:" + result1.ToString());
                            }

                            if (dt22.Count > 0)
                            {

                                foreach (McsCviewDriver22Dto dto in dt22)
                                {
                                    accno = dto.IrpAccountNumber;
                                    // irpexpyear and irpexpmon are reused to hold the fleet number
                                    // and the expiry year for the catch, whose message labels them
                                    // that way.
                                    irpexpyear = dto.FleetNumber;
                                    irpexpmon = dto.FleetExpCCYY;
                                    irpvin = dto.Vin;
                                    // Mileage rows for the vehicle's fleet and expiry; only the
                                    // first table of the DataSet is read, and each of its rows
                                    // becomes one IRP_PRORATION element below.
                                    DataSet dsMile = _cviewDailyDao.getTrT0022_Milage(dto.IrpAccountNumber, (int)dto.FleetNumber, Convert.ToInt32(dto.FleetExpCCYY), Convert.ToInt32(dto.FleetExpMM));
                                    if (dsMile.Tables[0].Rows.Count <= 0)
                                    {
                                        logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED: No data found in Mileage for Account#" + dto.IrpAccountNumber.ToString() + "Fleet# " + dto.FleetNumber.ToString() + "FleetExpYear#" + dto.FleetExpCCYY.ToString() + "FleetExpMonth#" + dto.FleetExpMM.ToString());
                                        continue;
                                    }
                                    // A single mileage row in the title jurisdiction skips the
                                    // vehicle unless its Type is one of TrailerFleetBodyTypes;
                                    // trailers are written anyway.
                                    if (dsMile.Tables[0].Rows.Count == 1 && !StringUtil.equalsIgnoreCaseOr(dto.Type, Constants.TrailerFleetBodyTypes.ToArray())
                                        && dsMile.Tables[0].Rows[0]["IRP_JURISDICTION"].Equals(dto.TitleJurisdiction))
                                    {
                                        logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED: Mileage Jurisdiction is same as Title Jurisdiction for Account#" + dto.IrpAccountNumber.ToString() + "Fleet# " + dto.FleetNumber.ToString() + "FleetExpYear#" + dto.FleetExpCCYY.ToString() + "FleetExpMonth#" + dto.FleetExpMM.ToString());
                                        continue;
                                    }
                                    // Weight-group rows for the vehicle's group; an empty result
                                    // skips the vehicle.
                                    DataSet dsWGrp = _cviewDailyDao.getTrT0022_WeightGrp(dto.IrpAccountNumber, (int)dto.FleetNumber, (int)dto.WgtGroupNbr);
                                    if (dsWGrp.Tables[0].Rows.Count == 0)
                                    {
                                        logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED: No data found in Weight group for Account#" + dto.IrpAccountNumber.ToString() + "Fleet# " + dto.FleetNumber.ToString() + "WeightGroup#" + dto.WgtGroupNbr.ToString() + " ");
                                        continue;
                                    }
                                    // The vehicle element opens only after all three checks pass,
                                    // so a skipped vehicle leaves nothing half-written in the
                                    // file.
                                    xtw.WriteStartElement("IRP_REGISTRATION");
                                    if (isForIDR)
                                    {
                                        // The text form of TransactionID is tested for blankness;
                                        // a blank value still produces an empty TRANSACTION_ID
                                        // element.
                                        if (StringUtil.isNotBlank(dto.TransactionID.ToString()))
                                        {
                                            xtw.WriteElementString( "TRANSACTION_ID", dto.TransactionID.ToString());
                                        }
                                        else
                                        {
                                            xtw.WriteElementString( "TRANSACTION_ID", string.Empty);
                                        }
                                    }
                                    xtw.WriteElementString("VIN", dto.Vin);
                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("VEHICLE_TITLE_NUMBER", dto.TitleNumber);
                                    }
                                    else
                                    {
                                    xtw.WriteElementString("TITLE_NUMBER", dto.TitleNumber);
                                    }

                                    if (StringUtil.isBlank(dto.TitleJurisdiction))
                                        xtw.WriteElementString("TITLE_JURISDICTION", string.Empty);
                                    else
                                        xtw.WriteElementString("TITLE_JURISDICTION", dto.TitleJurisdiction);

                                    if (isForIDR)
                                    {
                                        // When the record has no owner name, the IDR layout falls
                                        // back to the business name of the client found by
                                        // IrpAccountNumber. If no client is found, the blank value
                                        // is written.
                                        if (!StringUtil.isBlank(dto.OwnerName))
                                        {
                                            xtw.WriteElementString("OWNER_NAME", dto.OwnerName);
                                        }
                                        else
                                        {
                                            var webClientDto = _iCustomerQueryService.getEntClientDtoByCan(dto.IrpAccountNumber);
                                            if (webClientDto != null)
                                            {
                                                xtw.WriteElementString("OWNER_NAME", webClientDto.bussClient.BussName);
                                            }
                                            else
                                            {
                                                xtw.WriteElementString("OWNER_NAME", dto.OwnerName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                    xtw.WriteElementString("OWNER_NAME", dto.OwnerName);
                                    }
                                    xtw.WriteElementString("MODEL_YEAR", dto.ModelYear);
                                    xtw.WriteElementString("MAKE", dto.Make);

                                    if (isForIDR)
                                    {
                                        // Body type is mapped through CHBodyStyle for IDR or
                                        // BodyStyle for IRP; a type missing from the map is
                                        // written as TK.
                                        xtw.WriteElementString("TYPE", Constants.CHBodyStyle.ContainsKey(dto.Type) ? Constants.CHBodyStyle[dto.Type] : "TK");
                                    }
                                    else
                                    {
                                    xtw.WriteElementString("TYPE", Constants.BodyStyle.ContainsKey(dto.Type) ? Constants.BodyStyle[dto.Type] : "TK");
                                    }

                                    xtw.WriteElementString("MODEL", string.Empty);

                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("FUEL", Constants.AppUtil.getSaferCodesForFuelTypeForIDR(dto.Fuel));
                                    }
                                    else
                                    {
                                    xtw.WriteElementString("FUEL", dto.Fuel);
                                    }

                                    // Unladen weight and axle count are written as stored, in both
                                    // layouts.
                                    xtw.WriteElementString("UNLADEN_WEIGHT", dto.UnladenWeight.ToString());
                                    xtw.WriteElementString("NUMBER_OF_AXLES", dto.NumberOfAxles.ToString());

                                    // IRP always writes LICENSE_PLATE_NUMBER, using the temporary
                                    // registration id when there is no plate. IDR writes it only
                                    // when a plate exists and adds TEMP_REG_ID further down
                                    // instead.
                                    if (!isForIDR)
                                    {
                                        if (StringUtil.isNotBlank(dto.LicensePlateNumber))
                                        {
                                            xtw.WriteElementString("LICENSE_PLATE_NUMBER", dto.LicensePlateNumber);
                                        }
                                        else
                                        {
                                            xtw.WriteElementString("LICENSE_PLATE_NUMBER", dto.TempRegID);
                                        }
                                    }
                                    else
                                    {
                                        if (StringUtil.isNotBlank(dto.LicensePlateNumber))
                                        {
                                            xtw.WriteElementString("LICENSE_PLATE_NUMBER", dto.LicensePlateNumber);
                                        }
                                    }

                                    // Base country, base state and sending state again come from
                                    // settings, and the verification source is the fixed text IRP.
                                    xtw.WriteElementString("IRP_BASE_COUNTRY", Constants.BaseConstants.BaseCountry);
                                    xtw.WriteElementString("IRP_BASE_STATE", Constants.UtilSettings.BaseJuris);
                                    xtw.WriteElementString("SENDING_STATE", Constants.UtilSettings.BaseJuris);
                                    xtw.WriteElementString("VERIFICATION_SOURCE", "IRP");
                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("VERIFICATION_DATE", StringUtil.ConvertToDateTime(dto.RegistrationStartDate).ToString(Constants.BasicFormats.DateFormat1).Trim());
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("VERIFICATION_DATE", StringUtil.ConvertToDateTime(dto.RegistrationStartDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    }

                                    // Unit number is written as stored; LAST_UPDATE_DATE below is
                                    // the time of writing.
                                    xtw.WriteElementString("UNIT_NUMBER", dto.UnitNumber);

                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("LAST_UPDATE_DATE", StringUtil.ConvertToDateTime(DateTime.Now).ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'").Trim());
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("LAST_UPDATE_DATE", DateTime.Now.ToString(Constants.BasicFormats.DateFormat1).Trim());
                                    }

                                    // INTERSTATE_FLAG is always 1 in this method.
                                    xtw.WriteElementString("INTERSTATE_FLAG", "1");
                                    xtw.WriteElementString("IRP_STATUS_CODE", dto.IrpStatusCode);

                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("IRP_STATUS_DATE", StringUtil.ConvertToDateTime(dto.IrpStatusDate).ToUniversalTime().ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'").Trim());
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("IRP_STATUS_DATE", StringUtil.ConvertToDateTime(dto.IrpStatusDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    }

                                    // Account and fleet numbers are written in both layouts; the
                                    // registration dates that follow differ by mode.
                                    xtw.WriteElementString("IRP_ACCOUNT_NUMBER", dto.IrpAccountNumber.ToString());
                                    xtw.WriteElementString("IRP_FLEET_NUMBER", dto.FleetNumber.ToString());

                                    // IDR names the registration period EFFECTIVE_DATE and
                                    // EXPIRE_DATE and takes the end from FleetExpireDate. IRP uses
                                    // REGISTRATION_START_DATE and REGISTRATION_EXPIRE_DATE from
                                    // the registration dates.
                                    if (isForIDR)
                                    {
                                        xtw.WriteElementString("EFFECTIVE_DATE", StringUtil.ConvertToDateTime(dto.RegistrationStartDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                        xtw.WriteElementString("EXPIRE_DATE", StringUtil.ConvertToDateTime(dto.FleetExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("REGISTRATION_START_DATE", StringUtil.ConvertToDateTime(dto.RegistrationStartDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                        xtw.WriteElementString("REGISTRATION_EXPIRE_DATE", StringUtil.ConvertToDateTime(dto.RegistrationExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    }
                                    // Operator name uses the same client business-name fallback as
                                    // the owner name, in IDR output only.
                                    if (isForIDR)
                                    {
                                        if (!StringUtil.isBlank(dto.OperatorName))
                                        {
                                            xtw.WriteElementString("OPERATOR_NAME", dto.OperatorName);
                                        }
                                        else
                                        {
                                            var webClientDto = _iCustomerQueryService.getEntClientDtoByCan(dto.IrpAccountNumber);
                                            if (webClientDto != null)
                                            {
                                                xtw.WriteElementString("OPERATOR_NAME", webClientDto.bussClient.BussName);
                                            }
                                            else
                                            {
                                                xtw.WriteElementString("OPERATOR_NAME", dto.OperatorName);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        xtw.WriteElementString("OPERATOR_NAME", dto.OperatorName);
                                    }
                                    // Carrier ids are written only when positive, under the IDR or
                                    // IRP element names.
                                    if (dto.SafetyCarrier > 0)
                                    {
                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("SAFETY_USDOT", dto.SafetyCarrier.ToString());
                                        }
                                        else
                                        {
                                        xtw.WriteElementString("SAFETY_CARRIER", dto.SafetyCarrier.ToString());
                                    }
                                    }
                                    if (dto.IrpCarrierIdNumber > 0)
                                    {
                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("CARRIER_USDOT", dto.IrpCarrierIdNumber.ToString());
                                        }
                                        else
                                        {
                                        xtw.WriteElementString("IRP_CARRIER_ID_NUMBER", dto.IrpCarrierIdNumber.ToString());
                                    }
                                    }
                                    // IRP only: the IFTA license is left-padded with '0' to width
                                    // 9 when it converts to a positive number, otherwise an empty
                                    // element is written. GVW follows in the same block.
                                    if (!isForIDR)
                                    {
                                        if (StringUtil.ConvertToInt(dto.IftaLicenseNumber) > 0)
                                        {
                                        xtw.WriteElementString("IFTA_LICENSE_NUMBER", StringUtil.leftPad(dto.IftaLicenseNumber, 9, '0'));
                                    }
                                    else
                                    {
                                            xtw.WriteElementString("IFTA_LICENSE_NUMBER", string.Empty);
                                        }
                                    xtw.WriteElementString("GVW", dto.Gvw.ToString());
                                    }
                                    xtw.WriteElementString("GVW_EXPIRE_DATE", StringUtil.ConvertToDateTime(dto.GvwExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    if (isForIDR)
                                    {
                                        // ENFORCEMENT_DATE reuses the registration expiry date.
                                        xtw.WriteElementString("ENFORCEMENT_DATE", StringUtil.ConvertToDateTime(dto.RegistrationExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                        if (StringUtil.isBlank(dto.LicensePlateNumber) && StringUtil.isNotBlank(dto.TempRegID))
                                        {
                                            xtw.WriteElementString("TEMP_REG_ID", dto.TempRegID);
                                        }
                                    }
                                        
                                    // One IRP_PRORATION element per mileage row, in the order the
                                    // DAO returned them.
                                    for (int i = 0; i < dsMile.Tables[0].Rows.Count; i++)
                                    {
                                        string jur = dsMile.Tables[0].Rows[i]["IRP_JURISDICTION"].ToString();
                                        xtw.WriteStartElement("IRP_PRORATION");
                                        // Two-letter codes are prefixed by group. NL becomes CANF.
                                        // Codes in the first list are prefixed with CA, so ON
                                        // becomes CAON. Codes in the second list are prefixed with
                                        // MX. Anything else is prefixed with US, except that -- or
                                        // an empty code is written as USKS.
                                        switch(jur)
                                        {
                                            case "NL":
                                                xtw.WriteElementString("IRP_JURISDICTION", "CANF");
                                                break;
                                            case "AB":
                                            case "BC":
                                            case "MB":
                                            case "NB":
                                            case "NT":
                                            case "NS":
                                            case "NU":
                                            case "ON":
                                            case "PE":
                                            case "QC":
                                            case "PQ":
                                            case "SN":
                                            case "SK":
                                            case "YT":
                                                xtw.WriteElementString("IRP_JURISDICTION", "CA" + jur.Trim());
                                                break;
                                            case "AG":
                                            case "BN":
                                            case "BS":
                                            case "CH":
                                            case "CI":
                                            case "CL":
                                            case "CP":
                                            case "CS":
                                            case "DF":
                                            case "DG":
                                            case "GE":
                                            case "GJ":
                                            case "HD":
                                            case "JA":
                                            case "MC":
                                            case "MR":
                                            case "MX":
                                            case "NA":
                                            case "OA":
                                            case "PU":
                                            case "QE":
                                            case "QI":
                                            case "SI":
                                            case "SL":
                                            case "SO":
                                            case "TA":
                                            case "TB":
                                            case "TL":
                                            case "VC":
                                            case "YU":
                                            case "ZA":
                                                xtw.WriteElementString("IRP_JURISDICTION", "MX" + jur.Trim());
                                                break;
                                            default:
                                                if (jur == "--" || jur == string.Empty)
                                                {
                                                    xtw.WriteElementString("IRP_JURISDICTION", "USKS");
                                                }
                                                else
                                                {
                                                    xtw.WriteElementString("IRP_JURISDICTION", "US" + jur.Trim());
                                                }
                                                break;
                                        }

                                        // mgwStr resolves the weight for this jurisdiction:
                                        // weight-group rows first, then a single exact weight row
                                        // overrides them, and a result that converts to zero falls
                                        // back to the vehicle's GVW.
                                        string mgwStr = string.Empty;

                                        if (dsWGrp.Tables[0].Rows.Count > 0)
                                        {
                                            // Each weight-group row overwrites mgwStr, so the last
                                            // row wins.
                                            for (int k = 0; k < dsWGrp.Tables[0].Rows.Count; k++)
                                            {
                                                // QC takes CombinedAxles from the record. When that
                                                // is zero, it reads the vehicle found through the
                                                // vehicle supplement, and leaves mgwStr as it was if
                                                // no supplement is found.
                                                if (jur == "QC"){
                                                    if (dto.CombinedAxles > 0)
                                                    {
                                                        mgwStr = dto.CombinedAxles.ToString();
                                                    }
                                                    else
                                                    {
                                                        VehicleSupplementDto vsupDto = _vehicleSupplementDao.getVehicleSuppByVinId(dto.IrpAccountNumber, dto.FleetNumber, dto.FleetExpCCYY, dto.FleetExpMM, dto.SupNbr, dto.Vin);
                                                        if (vsupDto != null)
                                                        {
                                                            VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vsupDto.VehID, vsupDto.SeqNo);
                                                            mgwStr = vDto.CombinedAxles.ToString();
                                                        }
                                                    }
                                                }else{
                                                    // For jurisdictions whose country code is CA,
                                                    // kilograms are converted to pounds and rounded:
                                                    // 10000 kg times 2.20462262 is 22046.2262, written
                                                    // as 22046. Other jurisdictions use the pound column
                                                    // as stored.
                                                    if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(jur),"CA")){
                                                        if (dsWGrp.Tables[0].Rows.Count > 0 && StringUtil.isNotBlank(dsWGrp.Tables[0].Rows[k]["MAX_GROSS_WGT_KGS"].ToString()))
                                                        {
                                                            mgwStr = Math.Round((StringUtil.ConvertToInt(dsWGrp.Tables[0].Rows[k]["MAX_GROSS_WGT_KGS"].ToString()) * (Decimal)2.20462262)).ToString();
                                                        }
                                                    }else{
                                                        mgwStr = dsWGrp.Tables[0].Rows[k]["MAX_GROSS_WGT_LBS"].ToString();
                                                    }
                                                }
                                            }
                                        }
                                        // Weight row for this jurisdiction. Exactly one row
                                        // overrides the weight-group value, using the same QC, CA
                                        // and pound rules; no rows keeps the weight-group value.
                                        DataSet dsWeight = _cviewDailyDao.getTrT0022_Weight(dto.IrpAccountNumber, (int)dto.FleetNumber, (int)dto.WgtGroupNbr, jur);
                                        if (dsWeight.Tables[0].Rows.Count == 1)
                                        {
                                            for (int j = 0; j < dsWeight.Tables[0].Rows.Count; j++)
                                            {
                                                if (jur == "QC")
                                                {
                                                    if (dto.CombinedAxles > 0)
                                                    {
                                                        mgwStr = dto.CombinedAxles.ToString();
                                                    }
                                                    else
                                                    {
                                                        VehicleSupplementDto vsupDto = _vehicleSupplementDao.getVehicleSuppByVinId(dto.IrpAccountNumber, dto.FleetNumber, dto.FleetExpCCYY, dto.FleetExpMM, dto.SupNbr, dto.Vin);
                                                        if (vsupDto != null)
                                                        {
                                                            VehicleDto vDto = _vehicleDao.fetchVehicleDetails(vsupDto.VehID, vsupDto.SeqNo);
                                                            mgwStr = vDto.CombinedAxles.ToString();
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (StringUtil.equalsIgnoreCase(Constants.AppUtil.getCountryCode(jur), "CA"))
                                                    {
                                                        if (dsWeight.Tables[0].Rows.Count > 0 && !StringUtil.isBlank(dsWeight.Tables[0].Rows[j]["WGT_KGS"].ToString()))
                                                        {
                                                            mgwStr = Math.Round((StringUtil.ConvertToInt(dsWeight.Tables[0].Rows[j]["WGT_KGS"].ToString()) * (Decimal)2.20462262)).ToString();
                                                        }
                                                    }
                                                    else
                                                        mgwStr = dsWeight.Tables[0].Rows[j]["WGT_LBS"].ToString();
                                                }
                                            }
                                        }
                                        else if (dsWeight.Tables[0].Rows.Count > 1)
                                        {
                                            // More than one weight row is an error for this
                                            // jurisdiction only. Its proration element is closed
                                            // at once and the loop moves on to the next
                                            // jurisdiction, so the vehicle is still written and
                                            // counted.
                                            logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED: Too Many Records for Weight for Account#" + dto.IrpAccountNumber.ToString()
                                                 + "Fleet# " + dto.FleetNumber.ToString() + "WeightGroup#" + dto.WgtGroupNbr.ToString() + "Jur#" + jur);
                                            xtw.WriteEndElement();
                                            continue;
                                        }
                                        // A weight that converts to 0, such as a blank string, is
                                        // replaced by the vehicle's GVW.
                                        if (StringUtil.ConvertToLongInt(mgwStr) == 0)
                                        {
                                            mgwStr = dto.Gvw.ToString();
                                        }
                                        // IDR writes the resolved weight as both CGVW and GVW. IRP
                                        // writes it as IRP_WEIGHT_CARRIED, with the vehicle GVW
                                        // beside it and an expiry from FleetExpireDate.
                                        if (isForIDR)
                                        {
                                            xtw.WriteElementString("CGVW", mgwStr.Trim());
                                            xtw.WriteElementString("GVW", mgwStr.Trim());
                                        }
                                        else
                                        {
                                        xtw.WriteElementString("IRP_WEIGHT_CARRIED", mgwStr.Trim());
                                        xtw.WriteElementString("GVW", dto.Gvw.ToString());
                                        }
                                        if (!isForIDR)
                                        {
                                        xtw.WriteElementString("IRP_WEIGHT_EXPIRE_DATE", StringUtil.ConvertToDateTime(dto.FleetExpireDate).ToString(Constants.BasicFormats.DateFormat1.Trim()));
                                    }
                                        xtw.WriteEndElement();
                                    }
                                    xtw.WriteEndElement();
                                    iRecordsCount++;

                                    // Counted and stamped only after the vehicle element is
                                    // closed; skipped vehicles get no stamp.
                                    this._iCviewDriverBaseLineQueryService.updateStatusCodeCount(dto.IrpStatusCode, iFLTStatusCount);

                                    if (isForIDR)
                                    {
                                        dto.IDRXmlGenTs = DateTime.Now;
                                        this._mcsCviewDriver22Dao.updateMcsCviewDriver22Dto(dto);
                                    }
                                    else
                                    {
                                        dto.XmlGenTs = DateTime.Now;
                                        this._mcsCviewDriver22Dao.updateMcsCviewDriver22Dto(dto);
                                    }
                                }

                                logFilesString.AppendLine("");
                                logFilesString.AppendLine("File Name : " + fileDirectory + "\\" + fileName + " generated successfully.");

                                builder.AppendLine(fileName);

                                // The writer is closed here without the extra end element the
                                // other branches write first.
                                if (xtw != null)
                                {
                                    xtw.Close();
                                }
                                if (Constants.UtilSettings.XMLValidation)
                                {
                                    if (!isForIDR)
                                    {
                                        _iCviewDriverDailyCommandService.ValidateXMLCview(onlineBatchProcessDto, fileDirectory, fileName, transType, logString, isForIDR, badLogString, false);
                                    }
                                }
                                else
                                {
                                    logString.AppendLine(string.Empty);
                                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                                }

                                // The trT0022 list file is updated only for IRP output.
                                if (!isForIDR)
                                {
                                    string trT0022FilePath = Constants.UtilSettings.OutPutPath + "CviewBaseline\\" + Constants.UtilSettings.trT0022FileName;
                                    StreamWriter sw = new StreamWriter(trT0022FilePath, true);
                                    sw.Write(builder.ToString());
                                    sw.Close();
                                }

                                // Same order as T0021: namespace edit, validation for IDR output,
                                // then zipping.
                                string path = fileDirectory + "\\\\" + fileName;
                                FileInfo fileInfo = new FileInfo(fileDirectory + "\\\\" + fileName);
                                this.editXMLfile(fileInfo, idrTransType, path, isForIDR);

                                if (Constants.UtilSettings.XMLValidation)
                                {
                                    if (isForIDR)
                                    {
                                        _iCviewDriverDailyCommandService.ValidateXMLCview(onlineBatchProcessDto, fileDirectory, fileName, transType, logString, isForIDR, badLogString, false);
                                    }
                                }
                                else
                                {
                                    logString.AppendLine(string.Empty);
                                    logString.AppendLine("[" + DateTime.Now.ToString() + "] XML Validation flag is off.");
                                }
                                if (Constants.UtilSettings.ZipFiles == "Y")
                                {
                                    this.createZipFiles(fileName, logString, logFilesString, fleetType, isForIDR);
                                }
                            }
                        }

                        // Failures are fetched minus written, so they include vehicles skipped by
                        // the mileage and weight-group checks.
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));

                        logString.AppendLine("Total Records Count:" + iTotalFetchRecordsCount.ToString());
                        logString.AppendLine("Success Records Count:" + iRecordsCount.ToString());
                        logString.AppendLine("Failure Records Count:" + Convert.ToString(iTotalFetchRecordsCount - iRecordsCount));
                        logString.AppendLine("Total 100(Active) Count:" + iFLTStatusCount[100].ToString());
                        logString.AppendLine("Total 900(Closed or Inactive) Count:" + iFLTStatusCount[900].ToString());
                        logString.AppendLine("Total 961(Suspended NonPayment Or Other) Count:" + iFLTStatusCount[961].ToString());
                        logString.AppendLine("Total 950(Out Of Service Order) Count:" + iFLTStatusCount[950].ToString());

                        if (isForIDR)
                        {
                            logString.AppendLine("All xml Files generation  for Transaction - IDR3 completed successfully.");
                        }
                        else
                        {
                            logString.AppendLine("All xml Files generation  for Transaction - T0022 completed successfully.");
                        }
                        logFilesString.AppendLine("");

                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of records written successfully. - " + iRecordsCount.ToString());
                        _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of failures. - " + Convert.ToString((iTotalFetchRecordsCount - iRecordsCount)));
                        
                        if (isForIDR)
                        {
                            logString.AppendLine("Number of files generated for IDR3. - " + (iSequenceCounter - 1).ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for IDR3. - " + (iSequenceCounter - 1).ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Xml generation completed successfully for IDR3.");
                        }
                        else
                        {
                            logString.AppendLine("Number of files generated for T0022. - " + (iSequenceCounter - 1).ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of files generated for T0022. - " + (iSequenceCounter - 1).ToString());
                            _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Xml generation completed successfully for T0022.");
                        }
                    }
                    catch (Exception exp)
                    {
                        // The failure line reports account, fleet number, expiry year and VIN of
                        // the last vehicle started.
                        if (isForIDR)
                        {
                            logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED IDR3 for Account No:" + accno.ToString() + ",fleet No.:" + irpexpyear.ToString() + " ,fleetExpiryyear: " + irpexpmon.ToString() + ", VIN: " + irpvin);
                        }
                        else
                        {
                        logString.AppendLine("[" + DateTime.Now.ToString() + "]FAILED T0022 for Account No:" + accno.ToString() + ",fleet No.:" + irpexpyear.ToString() + " ,fleetExpiryyear: " + irpexpmon.ToString() + ", VIN: " + irpvin);
                        }
                        logString.AppendLine(exp.Message);
                        logString.AppendLine("Number of records written successfully. - " + iRecordsCount.ToString());
                        logString.AppendLine("Process terminated.");
                        logFilesString.AppendLine("");
                        logFilesString.AppendLine("Error occured : File Name : " + fileDirectory + fileName);
                        throw exp;
                    }
                }
            }
            catch (Exception)
            {
                // Every branch failure ends here. The inner catches have already logged the
                // details, and the method reports false instead of throwing.
                isXmlSuccess = false;
            }
            GC.Collect();
            return isXmlSuccess;
        }

        /// <summary>
        /// Increments the tally for IFTA status 1, 4, 6, 9 or C, with C stored under key 5. Any
        /// other status, including null, falls to the default and is ignored. The dictionary must
        /// already contain the five keys, because += through the indexer reads the key first and
        /// throws if it is absent.
        /// </summary>
        private void updateIFTAStatusCodeCount(string status, Dictionary<int, int> statusCount)
        {
            switch (status)
            {
                case "1":
                    statusCount[1] += 1;
                    break;
                case "4":
                    statusCount[4] += 1;
                    break;
                case "6":
                    statusCount[6] += 1;
                    break;
                case "C":
                    statusCount[5] += 1;
                    break;
                case "9":
                    statusCount[9] += 1;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Adds namespace attributes to the root tag by plain text replacement. It reads the whole
        /// file, replaces every occurrence of the bare opening tag for transType with a tag that
        /// carries the attributes, and writes the result back over the same path. Nothing happens
        /// if the file does not exist. If the bare tag is not found, the file is rewritten
        /// unchanged.
        /// </summary>
        private void editXMLfile(FileInfo fileInfo, string transType, string path, bool isForIDR)
        {
            if (fileInfo.Exists)
            {
                StreamReader sr = new StreamReader(path);
                string righttxt = sr.ReadToEnd();
                string result = "";
                if (isForIDR)
                {
                    // IDR output: the bare tag gains only a default namespace built from transType
                    // with a V1 suffix.
                    result = righttxt.Replace("<" + transType + ">", "<" + transType + " xmlns=\"http://www.irpdata.org/namespaces/" + transType + "V1\">");
                }
                else
                {
                    // With SAFERSCHEMA Y, T0022 gets a V3 schema location, T0028 uses the
                    // SaferVersion.T0028 constant, and every other type gets V1.
                    if (Constants.UtilSettings.SAFERSCHEMA == "Y")
                    {
                        if (StringUtil.equalsIgnoreCaseOr(transType, new string[] { "T0022" }))
                            result = righttxt.Replace("<" + transType + ">", "<" + transType + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"  xsi:schemaLocation=\"http://www.safersys.org/namespaces/" + transType + "V3 " + transType + "V3.xsd\"  xmlns=\"http://www.safersys.org/namespaces/" + transType + "V1\">");
                        else if (StringUtil.equalsIgnoreCaseOr(transType, new string[] { "T0028" }))
                            result = righttxt.Replace("<" + transType + ">", "<" + transType + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"  xsi:schemaLocation=\"http://www.safersys.org/namespaces/" + transType + Constants.SaferVersion.T0028 + " " + transType + Constants.SaferVersion.T0028 + ".xsd\"  xmlns=\"http://www.safersys.org/namespaces/" + transType + Constants.SaferVersion.T0028 + "\">");
                        else
                            result = righttxt.Replace("<" + transType + ">", "<" + transType + " xmlns=\"http://www.safersys.org/namespaces/" + transType + "V1\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.safersys.org/namespaces/" + transType + "V1 " + transType + "V1.xsd\">");
                    }
                    else
                    {
                        // Without SAFERSCHEMA, only the xsi prefix and a schema location naming
                        // transType V1.xsd are added.
                        result = righttxt.Replace("<" + transType + ">", "<" + transType + " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xsi:schemaLocation=\"http://www.vendorschemas.example/namespaces/ " + transType + "V1.xsd\">");
                    }
                }
                // The reader is closed before the writer opens the same path, because the file
                // cannot be opened for writing while the reader still holds it.
                sr.Close();
                sr.Dispose();
                StreamWriter streamWriter = new StreamWriter(path);
                streamWriter.Write(result);
                streamWriter.Flush();
                streamWriter.Close();
                streamWriter.Dispose();

            }
        }

        /// <summary>
        /// Zips one generated XML file into the zip folder next to its source folder; IDR output is
        /// never zipped. The source folder is CVIEW_INTRASTATE when isT0028ForCview is set,
        /// INTRASTATE when fleetType equals the CMV constant, and IRP otherwise, each with
        /// XmlFileFolderName below it. A missing source file does nothing and logs nothing; an
        /// exception is logged and swallowed.
        /// </summary>
        private void createZipFiles(string filename, StringBuilder logString, StringBuilder logFilesString, string fleetType, bool isForIDR, bool isT0028ForCview = false)
        {
            bool fileFoundInSourceAndCompresed = false;
            string zipFileName = string.Empty;
            if (!isForIDR)
            {
                try
                {
                    // generateXML never passes isT0028ForCview, so from there the choice is
                    // between INTRASTATE and IRP only.
                    string irpFolder = isT0028ForCview ? "CVIEW_INTRASTATE" : StringUtil.equalsIgnoreCase(fleetType, Constants.CMV_FLEET_TYPES.CMV) ? "INTRASTATE" : "IRP";
                    string dPath = Constants.UtilSettings.OutPutPath + "CviewBaseline\\" + irpFolder + "\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                    FileInfo dFileInfo = new FileInfo(dPath + "\\\\" + filename);
                    // Only an existing file is compressed. The flag set here is what decides
                    // whether the success lines are written.
                    if (dFileInfo.Exists)
                    {
                        fileFoundInSourceAndCompresed = true;
                        logString.AppendLine("");
                        logString.AppendLine("Proceeding for Compressing file: " + filename);
                        DirectoryInfo dirInfo = new DirectoryInfo(dPath);
                        if (dirInfo.Exists)
                        {
                            // The zip folder sits beside the XML folder under the same irpFolder
                            // and is created if it is missing.
                            string zipFilePath = Constants.UtilSettings.OutPutPath + "CviewBaseline\\" + irpFolder + "\\" + Constants.UtilSettings.ZipFilesFolderName + "\\";
                            DirectoryInfo zipdirInfo = new DirectoryInfo(zipFilePath);
                            if (!zipdirInfo.Exists)
                                zipdirInfo.Create();
                            // The zip name is the XML name with .xml removed plus the ZIP
                            // extension constant; the removal is case-sensitive and applies to
                            // every occurrence.
                            zipFileName = filename.Replace(".xml", string.Empty) + Constants.FileFormats.ZIP;

                            // Adds the file to the archive at that path through AddFileToZip.
                            Constants.AppUtil.AddFileToZip(zipFilePath + zipFileName, dFileInfo.FullName);

                        }
                    }
                }
                catch (Exception exp)
                {
                    logString.AppendLine("Exception while compressing file: " + filename + ". Exception: " + exp.Message);
                    fileFoundInSourceAndCompresed = false;
                }

                // Success lines are written only when the file was found and AddFileToZip
                // returned; a caught exception has reset the flag.
                if (fileFoundInSourceAndCompresed)
                {
                    logString.AppendLine("Compressing file: " + filename + " successfully completed.");
                    logFilesString.AppendLine(filename + " file compressed and added to archive : " + zipFileName);
                    logString.AppendLine(string.Empty);
                }
            }
        }

        #endregion

        #region ICViewDriverJob Member
        /// <summary>
        /// Job entry point for T0019 baseline data; it delegates to
        /// executeT0019DriverProcessForBaseLine. A failure is logged and rethrown as a new
        /// exception carrying the same message text.
        /// </summary>
        public bool InitializeDataforCviewBaselineT0019(StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            bool isSuccess = true;
            logger.debug("Entering CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineT0019()");
            try
            {
                isSuccess = this.executeT0019DriverProcessForBaseLine(logString, onlineBatchProcessDto);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineT0019(). Exception: " + exp.Message);
                throw new Exception("Exception in CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineT0019(). Exception: " + exp.Message);
             }
            logger.debug("Exiting CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineT0019()");
            return isSuccess;
        }

        /// <summary>
        /// Job entry point for the rest of the baseline data. It runs only the T0022 process, which
        /// also rebuilds T0020 and T0021 from the vehicles it inserts; T0028 is not run here. That
        /// process already reports its own failures as false, so this catch sees only what escapes
        /// it.
        /// </summary>
        public bool InitializeDataforCviewBaselineOtherThanT0019(StringBuilder logString, StringBuilder logFileString, OnlineBatchProcessDto onlineBatchProcessDto)
        {
            bool isSuccess = true;
            logger.debug("Entering CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineOtherThanT0019()");
            try
            {
                isSuccess = this.executeT0022DriverProcessForBaseLine(logString, onlineBatchProcessDto);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineOtherThanT0019(). Exception: " + exp.Message);
                throw new Exception("Exception in CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineOtherThanT0019(). Exception: " + exp.Message);
            }
            logger.debug("Exiting CviewDriverDailyServiceImpl.InitializeDataforCviewBaselineOtherThanT0019()");
            return isSuccess;
        }
        #endregion
    }
}
