/*
 * Copies daily CVIEW driver rows into the T0021 driver table and writes cancellation rows into the
 * driver tables for several CVIEW namespaces. fetchAndInsertRecordsForT0021 reads source rows for
 * a run-date range through _cviewDailyDao. It maps each row with _iCviewDriverDailyQueryService
 * and inserts each non-null result through _mcsCviewDriver21Dao, reporting progress both to the
 * batch process detail and to the caller's logString. fetchAndInsertCancelledRecords reads
 * cancellation activity logs for the same range and picks a branch by the namespace string. For
 * each driver row that qualifies, it inserts a copy carrying a cancelled status code with reset
 * timestamps, then hands the collected account and fleet keys to
 * insertCorrespondingAccoutAndFleetRecords unless the namespace is T0028 or T0019. A failure on
 * one record is logged and skipped, while a failure outside the per-record handlers is logged and
 * rethrown wrapped in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Text;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IBatchProcessUtiltiyCommandService = IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchProcessUtiltiyCommandService;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using System.Linq;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {

        /// <summary>
        /// Callers see either true or an exception, because the outer catch rethrows after setting
        /// returnValue. A row whose mapping returns null is skipped without being counted as a
        /// success, and the failure total is recordsCount minus recordsSuccessCount, so skipped
        /// rows are reported as failures. Example: 10 source rows, 7 inserted, 2 mapped to null and
        /// 1 throwing gives a success count of 7 and a failure count of 3.
        /// </summary>
        public bool fetchAndInsertRecordsForT0021(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto,
            StringBuilder logString)
        {

            logger.debug($"Entering in CViewDriverServiceImpl.fetchAndInsertRecordsForT0021()");
            // Both are declared outside the loop so the per-record catch block can put the current
            // source row and mapped DTO into its error text.
            McsCviewDriver21Dto mcsCviewDriver21Dto = null;
            CViewXMLDailyDto cViewXmlDaily = null;
            bool returnValue = true;
            // Holds -1 only until the fetch finishes; if the fetch throws, the outer catch
            // rethrows before any count is reported.
            int recordsCount = -1;
            int recordsSuccessCount = 0;

            try
            {
                // Progress lines go to the batch process detail for onlineBatchProcessDto before
                // and after the DAO fetch.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Start fetching Data for Daily T0021");
                // The result is copied to an array so that its Length gives the total used both as
                // the loop bound and in the failure count.
                CViewXMLDailyDto[] listCViewRecords = _cviewDailyDao.getTrT0021givenRunDateFromTo(runDateFrom, runDateTo).ToArray();
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for Daily T0021");

                recordsCount = listCViewRecords.Length;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records for Daily T0021:" + recordsCount.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in T0021 Driver Table");
                // The empty line separates this section from earlier content already in the shared
                // logString.
                logString.AppendLine("");
                logString.AppendLine("Starting inserting records of T0021 in Driver Table:" + recordsCount.ToString());

                int i = 0;
                // Rows are processed one at a time in source order, each inside its own try block.
                while (i < recordsCount)
                {
                    // Catching here means one bad row is logged and the loop carries on with the
                    // next index instead of aborting the batch.
                    try
                    {
                        cViewXmlDaily = listCViewRecords[i];
                        // The mapping receives the run-date range and logString as well as the
                        // row; a null result means nothing is inserted for this row.
                        mcsCviewDriver21Dto = _iCviewDriverDailyQueryService.getCViewDriverT0021Dto(cViewXmlDaily, runDateFrom, runDateTo, logString);
                        if (mcsCviewDriver21Dto != null)
                        {
                            _mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                            recordsSuccessCount++;
                            // The success line is written only after the insert returns, so a
                            // failing insert produces an error line instead.
                            logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver21Dto, logString));
                        }

                    }
                    catch (Exception e)
                    {
                        logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0021() while Inserting record :" + mcsCviewDriver21Dto?.ToString() + " Error:" + e.Message, e);
                        // The error text uses the source row's CarrierAccountNumber, FleetNumber
                        // and FleetExpireYear, because a mapped DTO may not exist for the failing
                        // row.
                        String erroInInsert = "Error occured account :" + cViewXmlDaily.CarrierAccountNumber + " " + cViewXmlDaily.FleetNumber.ToString() +
                            " " + cViewXmlDaily.FleetExpireYear.ToString() + " : " + e.Message;
                        logString.AppendLine(erroInInsert);
                    }

                    // The index advances after the try/catch, so a failed row still moves the loop
                    // forward.
                    i++;
                }

                logString.AppendLine("Finished inserting records of T0021 in Driver Table");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for T0021 :" + recordsSuccessCount.ToString());
                // The failure count is derived rather than counted. Example: 12 rows with 9
                // successes reports 3 failures.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for T0021 :" + (recordsCount - recordsSuccessCount).ToString());
                logString.AppendLine("Total No. of success records for T0021 :" + recordsSuccessCount.ToString());
                logString.AppendLine("Total No. of failure records for T0021 :" + (recordsCount - recordsSuccessCount).ToString());

            }
            catch (Exception ex)
            {
                // Reached for failures outside the per-record handler, such as the fetch itself or
                // a batch-detail write. The failure is logged, appended to logString and then
                // rethrown.
                logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertRecordsForT0021():" + ex.Message, ex);
                logString.AppendLine("Exception :" + ex?.ToString());
                returnValue = false;
                // The original exception is kept as the inner exception so the caller still has
                // its stack trace.
                throw new Exception("Exception in CViewDriverServiceImpl.fetchAndInsertRecordsForT0021():" + ex.Message, ex);
            }

            logger.debug($"Exits CViewDriverServiceImpl.fetchAndInsertRecordsForT0021()");
            return returnValue;
        }

        /// <summary>
        /// Returns true or throws. Activity codes are chosen by namespace: T0022 asks for CAN_PAY
        /// and CAN_TEAR, and every other namespace asks for BACKOUT_SUP. The logs are then split by
        /// AppType, where IFTA feeds T0019, CMV feeds T0028, and IRP feeds T0022, T0020, T0021 and
        /// any other namespace. recordsSuccessCount, accountList and t022prevList are written by
        /// the branch that runs and read at the end.
        /// </summary>
        private bool fetchAndInsertCancelledRecords(DateTime runDateFrom, DateTime runDateTo, string cviewNameSpace
            , StringBuilder logString)
        {

            logger.debug($"Enters CViewDriverServiceImpl.fetchAndInsertCancelledRecords()");
            bool returnValue = true;
            // Set for each activity log in the T0022 and T0028 branches from whether its activity
            // code is CAN_PAY, then passed to the latest-records DAO lookup.
            bool isPayable = false;
            int previousDriverCount = 0;
            string[] activitycodes = null;
            // accountList collects account numbers, and t022prevList collects keys shaped
            // "account:fleet:expiryYear:expiryMonth". Both go to
            // insertCorrespondingAccoutAndFleetRecords at the end, and the same account can be
            // added more than once for one driver row.
            List<string> accountList = new List<string>();
            List<string> t022prevList = new List<string>();
            int recordsSuccessCount = 0;

            try
            {
                // equalsIgnoreCaseOr is given a single value here, so only the T0022 namespace
                // gets the two-code list.
                if (StringUtil.equalsIgnoreCaseOr(cviewNameSpace, "T0022"))
                {
                    activitycodes = new string[2];
                    activitycodes[0] = "CAN_PAY";
                    activitycodes[1] = "CAN_TEAR";
                }
                else
                {
                    activitycodes = new string[1];
                    activitycodes[0] = "BACKOUT_SUP";
                }

                // One query covers all app types for the run-date range; the three filtered lists
                // below let each branch use only its own app type.
                List<ActivityLogDto> activityLogs = _iActivityLogQueryService.getCancellationActForCview(runDateFrom, runDateTo, activitycodes);
                List<ActivityLogDto> activityLogsIrp = activityLogs.Where(a => a.AppType.Equals(AppType.IRP)).ToList();
                List<ActivityLogDto> activityLogsIfta = activityLogs.Where(a => a.AppType.Equals(AppType.IFTA)).ToList();
                List<ActivityLogDto> activityLogsCmv = activityLogs.Where(a => a.AppType.Equals(AppType.CMV)).ToList();

                // When there are no IFTA logs, this branch writes nothing to logString, not even
                // its header lines.
                if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0019"))
                {
                    if(activityLogsIfta.Count > 0)
                    {
                        logString.AppendLine("");
                        logString.AppendLine("Total records of cancellation for T0019:" + activityLogsIfta.Count.ToString());
                        logString.AppendLine("Starting inserting records of cancellation for T0019");

                        foreach (ActivityLogDto actLog in activityLogsIfta)
                        {
                            try
                            {
                                // ActivityDetails is split on '#', and any segment containing
                                // USDOT or TIN yields the trimmed text after its first ':'.
                                // Example: "USDOT:123#TIN:456" gives usdot 123 and tin 456. A
                                // later matching segment overwrites an earlier one, and a value
                                // that is not found stays 0.
                                string[] appAmendminDetails = actLog.ActivityDetails.Split('#');
                                int usdot = 0;
                                int tin = 0;
                                for (int j = 0; j < appAmendminDetails.Length; j++)
                                {
                                    if (StringUtil.containsIgnoreCase(appAmendminDetails[j], "USDOT"))
                                        usdot = StringUtil.ConvertToInt(appAmendminDetails[j].Split(':')[1].Trim());
                                    if (StringUtil.containsIgnoreCase(appAmendminDetails[j], "TIN"))
                                    {
                                        // Only the TIN parse has its own try, so a bad TIN falls
                                        // back to 0 and the lookup still runs with that value.
                                        try
                                        {
                                            tin = StringUtil.ConvertToInt(appAmendminDetails[j].Split(':')[1].Trim());
                                        }
                                        catch (Exception)
                                        {
                                            tin = 0;
                                        }
                                    }
                                }

                                // Looks up the T0019 driver row by account, USDOT and TIN, using 0
                                // for any value that was not found in the details.
                                McsCviewDriver19Dto mcsCviewDriver19Dto = _mcsCviewDriver19Dao.getT0019DriverDtosByAccUsdot(actLog.AccountNo, usdot, tin);
                                // A copy is written only when a row exists, its IftaStatusCode is
                                // "1", and the cancellation's user timestamp is later than that
                                // row's CreateTs.
                                if (mcsCviewDriver19Dto != null
                                        && StringUtil.equalsIgnoreCase(mcsCviewDriver19Dto.IftaStatusCode, "1")
                                        && actLog.UserTimeStamp > mcsCviewDriver19Dto.CreateTs)
                                {
                                    // The fetched DTO is changed in place and passed to the insert
                                    // method, with Uid1 set to 0, status "9", CreateTs set to now
                                    // and XmlGenTs set to DateTime.MinValue.
                                    mcsCviewDriver19Dto.Uid1 = 0;
                                    mcsCviewDriver19Dto.IftaStatusCode = "9";
                                    mcsCviewDriver19Dto.CreateTs = DateTime.Now;
                                    mcsCviewDriver19Dto.XmlGenTs = DateTime.MinValue;
                                    _mcsCviewDriver19Dao.insertMcsCviewDriver19Dto(mcsCviewDriver19Dto);
                                    recordsSuccessCount++;
                                    logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver19Dto, logString));
                                }
                                else
                                {
                                    // This else also covers the case where no T0019 row was found.
                                    logString.AppendLine("Not inserted record (IftaStatusCode != 1 or Cancel User Timestamp <= T0019 Driver Create Timestamp): " + actLog.AccountNo.ToString());
                                }

                            }
                            catch (Exception e)
                            {
                                logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertCancelledRecords() for " + cviewNameSpace + " cancellation record:" + actLog.getAccountNbr().ToString() + "Error: " + e.Message, e);
                                logString.AppendLine("FAIL: Failed cancellation record:" + actLog.getAccountNbr().ToString() + " Error: " + e.Message);
                            }

                        }

                        logString.AppendLine("Finished inserting records of cancellation for T0019");
                        logString.AppendLine("Total success records of cancellation for T0019:" + recordsSuccessCount.ToString());
                        // Failures are the IFTA log count minus successes, so rejected and failed
                        // logs are both counted here.
                        logString.AppendLine("Total failure records of cancellation for T0019:" + (activityLogsIfta.Count - recordsSuccessCount).ToString());
                    }


                }
                else if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0022"))
                {
                    // This branch always writes its header, even when there are no IRP logs.
                    logString.AppendLine("");
                    logString.AppendLine("Total records of cancellation for " + cviewNameSpace + ": " + activityLogsIrp.Count.ToString());
                    logString.AppendLine("Starting fetching records of cancellation for T0022");

                    foreach (ActivityLogDto actLog in activityLogsIrp)
                    {
                        try
                        {
                            // The fleet expiry date is the last day of the expiry month. Example:
                            // month 2 of a non-leap year gives day 28. An out-of-range year or
                            // month throws, and the per-log catch below reports it.
                            DateTime fleetExpriryDate = new DateTime(actLog.FleetExpCcYy, actLog.FltExpMm,
                                DateTime.DaysInMonth(actLog.FleetExpCcYy, actLog.FltExpMm));

                            // CAN_PAY sets the flag; CAN_TEAR or any other code clears it.
                            if (StringUtil.equalsIgnoreCase(actLog.getActivityCode(), "CAN_PAY"))
                            {
                                isPayable = true;
                            }
                            else
                            {
                                isPayable = false;
                            }

                            // Fleet and supplement numbers are cast to Int16, so values outside
                            // that range are not representable. The DAO gets the expiry date, a
                            // null argument, the cancellation's user timestamp and the payable
                            // flag.
                            List<McsCviewDriver22Dto> mcsCviewDriver22Dtoss = _mcsCviewDriver22Dao.getLatestT0022RecordsByRegInfo(actLog.getAccountNbr(),
                                (Int16)actLog.getFltNbr(), (Int16)actLog.getSuppNbr(), fleetExpriryDate, null, actLog.getUserTimeStamp(), isPayable);

                            // Each returned row has its own try block, so a failure on one row
                            // does not skip the rest for the same log.
                            foreach (McsCviewDriver22Dto mcsCviewDriver22Dtos in mcsCviewDriver22Dtoss)
                            {
                                try
                                {

                                    // Only rows with IrpStatusCode "100" get a cancelled copy. The
                                    // copy has status "900", Uid1 set to 0, both XML generation
                                    // timestamps set to DateTime.MinValue, and CreateTs and
                                    // LastUpdateDate set to now.
                                    if (StringUtil.equalsIgnoreCase(mcsCviewDriver22Dtos.IrpStatusCode, "100"))
                                    {
                                        mcsCviewDriver22Dtos.Uid1 = 0;
                                        mcsCviewDriver22Dtos.IrpStatusCode = "900";
                                        mcsCviewDriver22Dtos.XmlGenTs = DateTime.MinValue;
                                        mcsCviewDriver22Dtos.CreateTs = DateTime.Now;
                                        mcsCviewDriver22Dtos.IDRXmlGenTs = DateTime.MinValue;
                                        mcsCviewDriver22Dtos.LastUpdateDate = DateTime.Now;

                                        _mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(mcsCviewDriver22Dtos);
                                        recordsSuccessCount++;
                                        // The account and the account:fleet:CCYY:MM key are
                                        // collected so matching account and fleet records are
                                        // handled at the end.
                                        accountList.Add(mcsCviewDriver22Dtos.IrpAccountNumber.ToString());
                                        t022prevList.Add(mcsCviewDriver22Dtos.IrpAccountNumber.ToString() + ":" + mcsCviewDriver22Dtos.FleetNumber.ToString()
                                            + ":" + mcsCviewDriver22Dtos.FleetExpCCYY.ToString() + ":" + mcsCviewDriver22Dtos.FleetExpMM.ToString());
                                    }

                                    // The previous-registration check runs for every returned row
                                    // whatever its status, after the cancelled copy has been
                                    // inserted.
                                    previousDriverCount = checkPrevRegistrationAndInsertT22Driver(mcsCviewDriver22Dtos.IrpAccountNumber,
                                        mcsCviewDriver22Dtos.FleetNumber, mcsCviewDriver22Dtos.FleetExpCCYY, mcsCviewDriver22Dtos.FleetExpMM, mcsCviewDriver22Dtos.SupNbr, mcsCviewDriver22Dtos.Vin, logString);

                                    // A positive count adds the same keys again and increments the
                                    // success count a second time. One row that both had status
                                    // "100" and found a previous registration therefore adds 2 to
                                    // the total.
                                    if (previousDriverCount > 0)
                                    {
                                        accountList.Add(mcsCviewDriver22Dtos.IrpAccountNumber.ToString());
                                        t022prevList.Add(mcsCviewDriver22Dtos.IrpAccountNumber.ToString() + ":" + mcsCviewDriver22Dtos.FleetNumber.ToString()
                                            + ":" + mcsCviewDriver22Dtos.FleetExpCCYY.ToString() + ":" + mcsCviewDriver22Dtos.FleetExpMM.ToString());
                                        logString.AppendLine("Fetched record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver22Dtos, logString));
                                        recordsSuccessCount++;
                                    }
                                    else
                                    {
                                        logString.AppendLine("Not fetched record (Previous T022 Reg information not found): " + mcsCviewDriver22Dtos.IrpAccountNumber.ToString() + "-" + mcsCviewDriver22Dtos.FleetNumber.ToString()
                                            + "-" + mcsCviewDriver22Dtos.FleetExpCCYY.ToString() + "-" + mcsCviewDriver22Dtos.FleetExpMM.ToString() + "-" + mcsCviewDriver22Dtos.Vin);
                                    }

                                }
                                catch (Exception e)
                                {
                                    // Failure text is built from the activity log fields, not the
                                    // driver row, so it identifies the cancellation being
                                    // processed.
                                    logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertCancelledRecords() for " + cviewNameSpace + " cancellation record:" + actLog.getAccountNbr().ToString() + " " +
                                        actLog.getFltNbr().ToString() + " " + actLog.getFltExpCcYy().ToString() + " " + actLog.getFltExpMm().ToString() + " Error: " + e.Message, e);
                                    logString.AppendLine("FAIL: Failed cancellation record:" + actLog.getAccountNbr().ToString() + " " + actLog.getFltNbr().ToString() + " " +
                                        actLog.getFltExpCcYy().ToString() + " " + actLog.getFltExpMm().ToString() + " Error: " + e.Message);
                                }
                            }

                            // An empty lookup result is logged separately so it can be told apart
                            // from rows that were found but not used.
                            if (mcsCviewDriver22Dtoss.Count == 0)
                            {
                                logString.AppendLine("Not fetched record (Record not found in T022 Driver Table): " + actLog.getAccountNbr().ToString() + "-" + actLog.getFltNbr().ToString()
                                           + "-" + actLog.getFltExpCcYy().ToString() + "-" + actLog.getFltExpMm().ToString() + "-" + actLog.getVin());
                            }



                        }
                        catch (Exception e)
                        {
                            // Catches failures before or around the row loop, such as building the
                            // expiry date or the DAO lookup. The supplement number is included in
                            // this failure text.
                            logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertCancelledRecords() for cancellation record:" + actLog.getAccountNbr().ToString() +
                                " " + actLog.getFltNbr().ToString() + " " + actLog.getFltExpCcYy().ToString() + " " + actLog.getFltExpMm().ToString() + " " + actLog.getSuppNbr().ToString() + " Error: " + e.Message, e);
                            logString.AppendLine("FAIL: Failed cancellation record:" + actLog.getAccountNbr().ToString() + " " + actLog.getFltNbr().ToString() + " " +
                                actLog.getFltExpCcYy().ToString() + " " + actLog.getFltExpMm().ToString() + " " + actLog.getSuppNbr().ToString() + " Error: " + e.Message);
                        }

                    }

                    logString.AppendLine("Finished fetching records of cancellation for T0022");
                    // T0022 reports only a fetched total, with no failure count.
                    logString.AppendLine("Total fetched records of cancellation for T0022:" + recordsSuccessCount.ToString());
                }
                else if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0028"))
                {
                    logString.AppendLine("");
                    logString.AppendLine("Total records of cancellation for " + cviewNameSpace + ": " + activityLogsCmv.Count.ToString());
                    logString.AppendLine("Starting fetching records of cancellation for T0028");

                    foreach (ActivityLogDto cvActLog in activityLogsCmv)
                    {
                        try
                        {
                            // The T0028 steps match the T0022 ones, but use CMV logs and the T0028
                            // DAO and previous-registration check. Its keys are collected but
                            // never passed on, because the final call is skipped for T0028.
                            DateTime cvfleetExpriryDate = new DateTime(cvActLog.FleetExpCcYy, cvActLog.FltExpMm,
                                DateTime.DaysInMonth(cvActLog.FleetExpCcYy, cvActLog.FltExpMm));

                            if (StringUtil.equalsIgnoreCase(cvActLog.getActivityCode(), "CAN_PAY"))
                            {
                                isPayable = true;
                            }
                            else
                            {
                                isPayable = false;
                            }

                            List<McsCviewDriver28Dto> mcsCviewDriver28Dtoss = _mcsCviewDriver28Dao.getLatestT0028RecordsByRegInfo(cvActLog.getAccountNbr(),
                                (Int16)cvActLog.getFltNbr(), (Int16)cvActLog.getSuppNbr(), cvfleetExpriryDate, null, cvActLog.getUserTimeStamp(), isPayable);

                            foreach (McsCviewDriver28Dto mcsCviewDriver28Dtos in mcsCviewDriver28Dtoss)
                            {
                                try
                                {

                                    // Unlike T0022, the T0028 cancelled copy does not reset
                                    // IDRXmlGenTs.
                                    if (StringUtil.equalsIgnoreCase(mcsCviewDriver28Dtos.IrpStatusCode, "100"))
                                    {
                                        mcsCviewDriver28Dtos.Uid1 = 0;
                                        mcsCviewDriver28Dtos.IrpStatusCode = "900";
                                        mcsCviewDriver28Dtos.XmlGenTs = DateTime.MinValue;
                                        mcsCviewDriver28Dtos.CreateTs = DateTime.Now;
                                        mcsCviewDriver28Dtos.LastUpdateDate = DateTime.Now;

                                        _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(mcsCviewDriver28Dtos);
                                        recordsSuccessCount++;
                                        accountList.Add(mcsCviewDriver28Dtos.IrpAccountNumber.ToString());
                                        t022prevList.Add(mcsCviewDriver28Dtos.IrpAccountNumber.ToString() + ":" + mcsCviewDriver28Dtos.FleetNumber.ToString()
                                            + ":" + mcsCviewDriver28Dtos.FleetExpCCYY.ToString() + ":" + mcsCviewDriver28Dtos.FleetExpMM.ToString());
                                    }

                                    previousDriverCount = checkPrevRegistrationAndInsertT28Driver(mcsCviewDriver28Dtos.IrpAccountNumber,
                                        mcsCviewDriver28Dtos.FleetNumber, mcsCviewDriver28Dtos.FleetExpCCYY, mcsCviewDriver28Dtos.FleetExpMM, mcsCviewDriver28Dtos.SupNbr, mcsCviewDriver28Dtos.Vin, logString);

                                    if (previousDriverCount > 0)
                                    {
                                        accountList.Add(mcsCviewDriver28Dtos.IrpAccountNumber.ToString());
                                        t022prevList.Add(mcsCviewDriver28Dtos.IrpAccountNumber.ToString() + ":" + mcsCviewDriver28Dtos.FleetNumber.ToString()
                                            + ":" + mcsCviewDriver28Dtos.FleetExpCCYY.ToString() + ":" + mcsCviewDriver28Dtos.FleetExpMM.ToString());
                                        logString.AppendLine("Fetched record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver28Dtos, logString));
                                        recordsSuccessCount++;
                                    }
                                    else
                                    {
                                        logString.AppendLine("Not fetched record (Previous T0028 Reg information not found): " + mcsCviewDriver28Dtos.IrpAccountNumber.ToString() + "-" + mcsCviewDriver28Dtos.FleetNumber.ToString()
                                            + "-" + mcsCviewDriver28Dtos.FleetExpCCYY.ToString() + "-" + mcsCviewDriver28Dtos.FleetExpMM.ToString() + "-" + mcsCviewDriver28Dtos.Vin);
                                    }

                                }
                                catch (Exception e)
                                {
                                    logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertCancelledRecords() for " + cviewNameSpace + " cancellation record:" + cvActLog.getAccountNbr().ToString() + " " +
                                        cvActLog.getFltNbr().ToString() + " " + cvActLog.getFltExpCcYy().ToString() + " " + cvActLog.getFltExpMm().ToString() + " Error: " + e.Message, e);
                                    logString.AppendLine("FAIL: Failed cancellation record:" + cvActLog.getAccountNbr().ToString() + " " + cvActLog.getFltNbr().ToString() + " " +
                                        cvActLog.getFltExpCcYy().ToString() + " " + cvActLog.getFltExpMm().ToString() + " Error: " + e.Message);
                                }
                            }

                            if (mcsCviewDriver28Dtoss.Count == 0)
                            {
                                logString.AppendLine("Not fetched record (Record not found in T0028 Driver Table): " + cvActLog.getAccountNbr().ToString() + "-" + cvActLog.getFltNbr().ToString()
                                           + "-" + cvActLog.getFltExpCcYy().ToString() + "-" + cvActLog.getFltExpMm().ToString() + "-" + cvActLog.getVin());
                            }



                        }
                        catch (Exception e)
                        {
                            logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertCancelledRecords() for cancellation record:" + cvActLog.getAccountNbr().ToString() +
                                " " + cvActLog.getFltNbr().ToString() + " " + cvActLog.getFltExpCcYy().ToString() + " " + cvActLog.getFltExpMm().ToString() + " " + cvActLog.getSuppNbr().ToString() + " Error: " + e.Message, e);
                            logString.AppendLine("FAIL: Failed cancellation record:" + cvActLog.getAccountNbr().ToString() + " " + cvActLog.getFltNbr().ToString() + " " +
                                cvActLog.getFltExpCcYy().ToString() + " " + cvActLog.getFltExpMm().ToString() + " " + cvActLog.getSuppNbr().ToString() + " Error: " + e.Message);
                        }

                    }

                    logString.AppendLine("Finished fetching records of cancellation for T0028");
                    logString.AppendLine("Total fetched records of cancellation for T0028:" + recordsSuccessCount.ToString());
                }
                else
                {
                    // Handles T0020, T0021 and any other namespace, all driven by the IRP activity
                    // logs.
                    logString.AppendLine("");
                    logString.AppendLine("Total records of cancellation for " + cviewNameSpace + ": " + activityLogsIrp.Count.ToString());
                    // Declared outside the loop and reassigned by each lookup, so every log starts
                    // from a fresh DAO result.
                    McsCviewDriver20Dto mcsCviewDriver20Dto = null;
                    McsCviewDriver21Dto mcsCviewDriver21Dto = null;

                    // The header wording differs by namespace: T0020 reports inserting, and the
                    // others report fetching.
                    if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0020"))
                    {
                        logString.AppendLine("Starting inserting records of cancellation for " + cviewNameSpace);
                    }
                    else
                    {
                        logString.AppendLine("Starting fetching records of cancellation for " + cviewNameSpace);
                    }



                    foreach (ActivityLogDto actLog in activityLogsIrp)
                    {
                        try
                        {
                            // The expiry date is computed for every namespace in this branch,
                            // though only T0021 uses it. A bad year or month sends the log to the
                            // catch below.
                            DateTime fleetExpriryDate = new DateTime(actLog.getFltExpCcYy(), actLog.getFltExpMm(),
                                DateTime.DaysInMonth(actLog.getFltExpCcYy(), actLog.getFltExpMm()));

                            if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0020"))
                            {
                                // T0020 handles only logs whose ActivityDetails contain "AAC". The
                                // USDOT value is extracted the same way as for T0019, without a
                                // TIN.
                                if (StringUtil.containsIgnoreCase(actLog.ActivityDetails, "AAC"))
                                {
                                    string[] appAmendminDetails = actLog.ActivityDetails.Split('#');
                                    int usdot = 0;
                                    for (int j = 0; j < appAmendminDetails.Length; j++)
                                    {
                                        if (StringUtil.containsIgnoreCase(appAmendminDetails[j], "USDOT"))
                                            usdot = StringUtil.ConvertToInt(appAmendminDetails[j].Split(':')[1].Trim());
                                    }

                                    mcsCviewDriver20Dto = _mcsCviewDriver20Dao.getT0020DriverDtosByAccUsdot(actLog.getAccountNbr(), usdot);
                                    // A copy is written only when the row exists, its
                                    // IrpStatusCode is "100", and the cancellation's user
                                    // timestamp is later than the row's CreateTs.
                                    if (mcsCviewDriver20Dto != null && StringUtil.equalsIgnoreCase(mcsCviewDriver20Dto.IrpStatusCode, "100")
                                                && actLog.UserTimeStamp > mcsCviewDriver20Dto.CreateTs)
                                    {
                                        // Unlike T0022, LastUpdateDate is not set on this copy.
                                        mcsCviewDriver20Dto.Uid1 = 0;
                                        mcsCviewDriver20Dto.IrpStatusCode = "900";
                                        mcsCviewDriver20Dto.CreateTs = DateTime.Now;
                                        mcsCviewDriver20Dto.XmlGenTs = DateTime.MinValue;
                                        mcsCviewDriver20Dto.IDRXmlGenTs = DateTime.MinValue;

                                        _mcsCviewDriver20Dao.insertMcsCviewDriver20Dto(mcsCviewDriver20Dto);
                                        recordsSuccessCount++;
                                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver20Dto, logString));
                                    }
                                    else
                                    {
                                        // This else also covers the case where no T0020 row was
                                        // found for the account and USDOT.
                                        logString.AppendLine("Not inserted record (IrpStatusCode != 100 or Cancel User Timestamp > T0020 Driver Create Timestamp): " + actLog.AccountNo.ToString());
                                    }

                                }
                                else
                                {
                                    logString.AppendLine("Not inserted record (Activity != New Account): " + actLog.AccountNo.ToString());
                                }

                            }

                            // This is a separate if, not an else, but a namespace can match only
                            // one of the two tests. T0021 looks up the row by account, fleet
                            // number and fleet expiry date.
                            if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0021"))
                            {
                                mcsCviewDriver21Dto = _mcsCviewDriver21Dao.getT0021DriverDtosByFltDetails(actLog.getAccountNbr(),
                                    (Int16)actLog.getFltNbr(), fleetExpriryDate);

                                // Only a row with FleetStatusCode "100" gets a cancelled copy with
                                // status "900".
                                if (mcsCviewDriver21Dto != null && StringUtil.equalsIgnoreCase(mcsCviewDriver21Dto.FleetStatusCode, "100"))
                                {
                                    mcsCviewDriver21Dto.Uid1 = 0;
                                    mcsCviewDriver21Dto.FleetStatusCode = "900";
                                    mcsCviewDriver21Dto.CreateTs = DateTime.Now;
                                    mcsCviewDriver21Dto.XmlGenTs = DateTime.MinValue;
                                    mcsCviewDriver21Dto.IDRXmlGenTs = DateTime.MinValue;

                                    _mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(mcsCviewDriver21Dto);
                                    recordsSuccessCount++;

                                    // The cancelled copy is inserted either way, but only
                                    // non-"AAC" activity adds the account to accountList. No fleet
                                    // key is added to t022prevList for T0021.
                                    if (!StringUtil.containsIgnoreCase(actLog.ActivityDetails, "AAC"))
                                    {
                                        accountList.Add(mcsCviewDriver21Dto.IrpAccountNumber.ToString());
                                        logString.AppendLine("Fetched record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(mcsCviewDriver21Dto, logString));
                                    }

                                    else
                                    {
                                        logString.AppendLine("Not fetched record (Activity = New Account): " + actLog.AccountNo.ToString());
                                    }
                                }
                                else
                                {
                                    // This message is logged both when no row was found and when
                                    // the status is not "100".
                                    logString.AppendLine("Not fetched record (FleetStatusCode != 100): " + actLog.AccountNo.ToString());
                                }

                            }


                        }
                        catch (Exception e)
                        {
                            // Any failure for one log, including the date build or a lookup, is
                            // logged here and the loop moves on to the next log.
                            logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertCancelledRecords() for " + cviewNameSpace + " cancellation record:" + actLog.getAccountNbr().ToString() + " " +
                                actLog.getFltNbr().ToString() + " " + actLog.getFltExpCcYy().ToString() + " " + actLog.getFltExpMm().ToString() + " Error: " + e.Message, e);
                            logString.AppendLine("FAIL: Failed cancellation record:" + actLog.getAccountNbr().ToString() + " " + actLog.getFltNbr().ToString() + " " +
                                actLog.getFltExpCcYy().ToString() + " " + actLog.getFltExpMm().ToString() + " Error: " + e.Message);
                        }

                    }

                    // Only T0020 reports a failure count, computed as the IRP log count minus
                    // successes. A namespace other than T0020 or T0021 goes through the loop
                    // without inserting anything and reports 0 fetched.
                    if (StringUtil.equalsIgnoreCase(cviewNameSpace, "T0020"))
                    {
                        logString.AppendLine("Finished inserting records of cancellation for " + cviewNameSpace);
                        logString.AppendLine("Total success records of cancellation for " + cviewNameSpace + ":" + recordsSuccessCount.ToString());
                        logString.AppendLine("Total failure records of cancellation for " + cviewNameSpace + ":" + (activityLogsIrp.Count - recordsSuccessCount).ToString());
                    }
                    else
                    {
                        logString.AppendLine("Finished fetching records of cancellation for " + cviewNameSpace);
                        logString.AppendLine("Total fetched records of cancellation for " + cviewNameSpace + ":" + recordsSuccessCount.ToString());
                    }
                }

                // The collected keys are passed on for every namespace except T0028 and T0019. For
                // T0020, accountList and t022prevList are empty at this point.
                if (!StringUtil.equalsIgnoreCaseOr(cviewNameSpace, "T0028", "T0019"))
                {
                    insertCorrespondingAccoutAndFleetRecords(accountList, t022prevList, runDateFrom, runDateTo, logString);
                }
                

            }
            catch (Exception ex)
            {
                // Unlike the T0021 method, this catch does not append to logString; it logs and
                // rethrows with the original exception kept as the inner exception.
                logger.fatal("Error in CViewDriverServiceImpl.fetchAndInsertCancelledRecords()", ex);
                throw new Exception("Error in CViewDriverServiceImpl.fetchAndInsertCancelledRecords()", ex);
            }

            logger.debug($"Exits CViewDriverServiceImpl.fetchAndInsertCancelledRecords()");
            return returnValue;
        }
    }
}
