/*
 * Copies the vehicles that a DAO query returns for a date range into the driver table for batch
 * type T0028, stamping fixed values on each record before insert. Progress goes to batch process
 * detail rows and to the caller's log string. A failing record is logged and skipped, while a
 * failure outside the loop is logged and rethrown wrapped, so a normal return is always true.
 */
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Text;
using System.Collections.Generic;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {

        // Use case   P126 : DAILY PROCESSES :: Vehicles in GROUPING with different plate and USDOT within same IRP Account
        // Batch type T0028
        /// <summary>
    /// Fetches vehicles having different Plate and USDOT
    /// </summary>
    /// <param name="fromDate">From Date</param>
    /// <param name="toDate">To date</param>
    /// <param name="onlineBatchprocessDto">Batch process record</param>
    /// <param name="logString">Log string</param>
    /// <returns>Always true</returns>
        private bool fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028(DateTime fromDate, DateTime toDate, OnlineBatchProcessDto onlineBatchprocessDto, StringBuilder logString)
        {

            logger.debug("Enters CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028()");

            // Nothing changes this flag, so success is signalled by returning and failure only by
            // an exception.
            bool insertFlag = true;
            int vehicleCount = 0;

            try
            {

                //Insert Batch process record
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fetching vehicles having different Plate and USDOT");

                logString.AppendLine("Fetching vehicles having different Plate and USDOT.");
                // The list's Count feeds the detail row below, so every later step depends on this
                // query succeeding.
                List<McsCviewDriver28Dto> vehicleList = _mcsCviewDriver28Dao.getVehiclesForDiffPlateAndUSDOTForT0028(fromDate, toDate);

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Number of vehicles having different Plate and USDOT :" + vehicleList.Count.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Inserting records in Driver Table");

                // Each insert has its own try, so one bad row is logged and the loop goes on to
                // the next.
                foreach (McsCviewDriver28Dto mcsCviewDriver28Dto in vehicleList)
                {
                    try
                    {

                        // These assignments overwrite whatever the query returned: Uid1 becomes 0,
                        // LastUpdateDate gets today's date with no time part, CreateTs gets the
                        // current time, XmlGenTs gets DateTime.MinValue, and the status code
                        // becomes "900".
                        mcsCviewDriver28Dto.Uid1 = 0;
                        mcsCviewDriver28Dto.LastUpdateDate = DateTime.Today;
                        mcsCviewDriver28Dto.CreateTs = DateTime.Now;
                        mcsCviewDriver28Dto.XmlGenTs = DateTime.MinValue;
                        mcsCviewDriver28Dto.IrpStatusCode = "900";

                        _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(mcsCviewDriver28Dto);
                        // The count rises only after the insert returns, so it counts successful
                        // inserts only.
                        vehicleCount++;
                        // The query service receives logString as well as the record and builds
                        // the text that follows "Inserted record".
                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver28Dto, logString));


                    }
                    catch (Exception e)
                    {
                        // The fatal entry carries the account, fleet, expiry month and year, and
                        // VIN to identify the row, and the exception is not rethrown.
                        logger.fatal("Exception in CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028() for vehicle:" + mcsCviewDriver28Dto.IrpAccountNumber.ToString() + " Fleet No.: " + mcsCviewDriver28Dto.FleetNumber.ToString() + " Exp. month:" + mcsCviewDriver28Dto.FleetExpMM.ToString() + " Exp. Yr:" + mcsCviewDriver28Dto.FleetExpCCYY.ToString() + "VIN: " + mcsCviewDriver28Dto.Vin + ":" + e.Message, e);
                        logString.AppendLine("FAIL: Renewal Deleted vehicles: " + mcsCviewDriver28Dto.IrpAccountNumber.ToString() + " " + mcsCviewDriver28Dto.FleetNumber.ToString() + " " + mcsCviewDriver28Dto.FleetExpCCYY.ToString() + ". Error: " + e.Message);

                    }
                }

            }
            catch (Exception e)
            {
                // This covers the query and the batch detail writes, and wrapping the exception
                // passes the failure on to the caller.
                logger.fatal("Error in  CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028() ", e);
                throw new Exception("Error in  CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028() ", e);
            }
            logger.debug("Exits CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0028()");
            return insertFlag;

        }



    }
}
