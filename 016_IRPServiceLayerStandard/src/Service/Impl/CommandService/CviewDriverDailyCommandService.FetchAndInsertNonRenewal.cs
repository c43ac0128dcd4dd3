/*
 * Copies CVIEW driver rows into the T0020, T0021, T0022 and T0028 driver tables for fleets and
 * vehicles that were not renewed, and for vehicles with a different plate and USDOT, reading
 * through data access objects and building each row with the daily query service. Each
 * fetch-and-insert method first fixes a target expiry year and month, or takes a date range, then
 * inserts one row per fetched item, catching each item's error so the batch carries on. The T0021
 * and T0022 paths gather account numbers and fleet keys from the rows they inserted and hand them
 * to insertCorrespondingAccoutAndFleetRecords, which adds the matching account (T0020) and fleet
 * (T0021) rows. Progress goes to the batch process detail log and to the shared StringBuilder
 * report.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Text;
using Ionic.Zip;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using File = System.IO.File;
using Constants = Utility.Standard.Util.Constants;
using System.Linq;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : Service.ICommand.ICviewDriverDailyCommandService
    {
        #region Insert T002021 recrods if corresponding Account's T0022/T00028 records are inserted
        /// <summary>
        /// Takes account numbers and colon-separated fleet keys gathered by the callers and removes
        /// duplicates. It then inserts one T0020 row per account found and one T0021 row per fleet
        /// found, both built for the runDateFrom–runDateTo range. Either list may be null or empty,
        /// which skips that part. Errors on a single account or fleet are logged and skipped.
        /// Anything else is logged and rethrown wrapped in a new Exception.
        /// </summary>
        private void insertCorrespondingAccoutAndFleetRecords(List<string> accSet, List<string> fleetSet, DateTime runDateFrom, DateTime runDateTo, StringBuilder logString)
        {
            try
            {
                // Reused across iterations, but each account and each fleet gets a fresh instance
                // before it is filled, so no fields carry over between records.
                CViewXMLDailyDto driverCViewXmldto = null;
                McsCviewDriver20Dto accountDriverDto = null;
                McsCviewDriver21Dto fleetDriverDto = null;
                // Counts successful inserts. It is reset before the fleet part so the T0021 totals
                // do not include T0020 inserts.
                var totalPass = 0;
                // These hold the parsed parts of the current fleet key and live outside the loop
                // so the catch block can still log them.
                int fltNbr = 0;
                short fltExpMM = 0;
                short fltExpCC = 0;
                short fltExpYY = 0;
                //Insert accounts for T0020
                if (accSet != null && accSet.Count > 0)
                {
                    logString.AppendLine("Starting inserting cancelled vehicle/cancelled fleet corresponding records in T0020 Driver Tables");

                    //remove any duplicate number
                    var distAccount = accSet.Distinct().ToList();
                    logString.AppendLine("Starting inserting records of cancellation for:" + distAccount.Count.ToString() + " records");

                    foreach (var acc in distAccount)
                    {
                        try
                        {
                            // The string is converted back to the account number. An account that
                            // is not found produces no row and counts as a failure in the totals
                            // below.
                            AccountDto accountDto = _accountDao.fetchAccount(StringUtil.ConvertToInt(acc));
                            // The enterprise client is looked up by the account's Can only when
                            // the account exists.
                            EntClientDto entClientDto = accountDto != null ? _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can) : null;
                            if (accountDto != null)
                            {
                                driverCViewXmldto = new CViewXMLDailyDto();
                                driverCViewXmldto.CarrierAccountNumber = accountDto.AccountNbr.ToString();
                                driverCViewXmldto.IrpAccLastUpdatdDate = accountDto.LastUpdTs;
                                driverCViewXmldto.IrpAccountStatus = accountDto.AcStatusInd;
                                driverCViewXmldto.AccountStatusEffDate = accountDto.AcStatEffDt;

                                //Fill client data
                                if (entClientDto != null)
                                {
                                    driverCViewXmldto.AccountUsDotNumber = entClientDto.usdotNo;
                                    driverCViewXmldto.ClientStatus = entClientDto.clientStatus;
                                    driverCViewXmldto.ClientLastUpdts = entClientDto.lastUpdTs;
                                    // If bussClient is null this throws a NullReferenceException;
                                    // the per-account catch logs it, and that account gets no
                                    // T0020 row.
                                    driverCViewXmldto.AccountName = entClientDto.bussClient.BussName;
                                    driverCViewXmldto.DBAName = entClientDto.bussClient.dbaName;
                                }

                                // The query service turns the filled daily DTO and the run date
                                // range into the T0020 row, and the insert follows only if
                                // building it threw nothing.
                                accountDriverDto = _iCviewDriverDailyQueryService.getCViewDriverT0020Dto(driverCViewXmldto,
                                        runDateFrom, runDateTo, logString);
                                _mcsCviewDriver20Dao.insertMcsCviewDriver20Dto(accountDriverDto);
                                totalPass++;
                                logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(accountDriverDto, logString));
                            }
                        }
                        catch (Exception e)
                        {
                            // Per-account failures go to both the logger and the report text and
                            // are then swallowed, so the loop moves on to the next account.
                            logger.fatal("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation" +
                                " account: " + acc + " Error: " + e.Message, e);

                            logString.AppendLine("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation" +
                                " account: " + acc + " Error: " + e.Message);
                        }
                    }

                    logString.AppendLine("Finished inserting records of cancellation for T0020");
                    logString.AppendLine("Total success records of cancellation for T0020:" + totalPass.ToString());
                    // Failures are derived, not counted: distinct accounts minus successes, so
                    // missing accounts and thrown errors both land here. With 3 distinct accounts,
                    // 1 not found and 1 throwing, success is 1 and failure is 2.
                    logString.AppendLine("Total failure records of cancellation for T0020:" + (distAccount.Count - totalPass).ToString());
                    logString.AppendLine("Finished inserting cancelled vehicle/cancelled fleet corresponding records in T0020 Driver Tables");

                }

                //Now Insert fleets in T0021
                fltNbr = 0;
                // The key parts are reset to zero before the fleet loop, so a failure on the very
                // first key logs zeros rather than values from the account part.
                fltExpMM = 0;
                fltExpCC = 0;
                fltExpYY = 0;
                // Callers that have only accounts pass null here, which skips the T0021 part
                // entirely.
                if (fleetSet != null && fleetSet.Count > 0)
                {
                    logString.AppendLine("Starting inserting cancelled vehicle/cancelled fleet corresponding records in T0021 Driver Tables");

                    //remove any duplicate number
                    var distFleets = fleetSet.Distinct().ToList();
                    totalPass = 0;
                    logString.AppendLine("");
                    logString.AppendLine("Starting inserting records of cancellation for T0021:" + distFleets.Count.ToString());
                    foreach (var flKey in distFleets)
                    {
                        try
                        {
                            // Each key is split on ':' and its four segments go, in order, to
                            // fltNbr, fltExpCC, fltExpMM and fltExpYY, which fetchFleet takes in
                            // that same order. The first segment is also the number given to
                            // fetchAccount. Callers build the key as
                            // IrpAccountNumber:FleetNumber:FleetExpCCYY:FleetExpMM. A key with
                            // fewer than four segments throws IndexOutOfRangeException, which the
                            // per-fleet catch handles.
                            fltNbr = StringUtil.ConvertToInt(flKey.Split(':')[0].ToString());
                            fltExpCC = StringUtil.ConvertToShort(flKey.Split(':')[1].ToString());
                            fltExpMM = StringUtil.ConvertToShort(flKey.Split(':')[2].ToString());
                            fltExpYY = StringUtil.ConvertToShort(flKey.Split(':')[3].ToString());
                            FleetDto fleetDto = _fleetDao.fetchFleet(fltNbr, fltExpCC, fltExpMM, fltExpYY);
                            AccountDto accountDto = _accountDao.fetchAccount(fltNbr);
                            EntClientDto entClientDto = accountDto != null ? _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can) : null;

                            // A fresh DTO is made for each key. When the fleet is not found
                            // nothing is inserted, and the key counts toward the failure total.
                            driverCViewXmldto = new CViewXMLDailyDto();
                            if (fleetDto != null)
                            {
                                driverCViewXmldto.CarrierAccountNumber = fleetDto.AccountNbr.ToString();
                                driverCViewXmldto.AccountUsDotNumber = fleetDto.UsdotNbr;
                                driverCViewXmldto.FleetNumber = fleetDto.getFleetNbr();
                                driverCViewXmldto.FleetExpireYear = fleetDto.getFltExpYear();
                                driverCViewXmldto.FleetExpireMonth = fleetDto.getFltExpMonth();
                                driverCViewXmldto.FleetExpireDay = fleetDto.getFltExpDay();

                                driverCViewXmldto.AccountName = fleetDto.getRegistrationName();
                                // FleetDBAName is assigned again further down from fleetDto.DBA,
                                // and that later value is the one that reaches the T0021 row.
                                driverCViewXmldto.FleetDBAName = fleetDto.getDba();
                                driverCViewXmldto.FleetStatusDate = fleetDto.getFltStEffDate();
                                driverCViewXmldto.FleetUpdateDate = fleetDto.LastUpdTs;
                                driverCViewXmldto.FleetStatus = fleetDto.getFltStatus();
                                driverCViewXmldto.FleetEffDate = fleetDto.getFltEffDate();
                                driverCViewXmldto.FleetDBAName = fleetDto.DBA;
                                driverCViewXmldto.FleetType = fleetDto.FltType;

                                //filde account data
                                if (accountDto != null)
                                {
                                    // Account status fields are filled only when the account
                                    // exists, and client fields only when both the account and the
                                    // client exist. Otherwise they keep the defaults of a new
                                    // CViewXMLDailyDto.
                                    driverCViewXmldto.IrpAccountStatus = accountDto.AcStatusInd;
                                    driverCViewXmldto.IrpAccountStatusDate = accountDto.AcStatEffDt;

                                    //Fill client data
                                    if (entClientDto != null)
                                    {
                                        driverCViewXmldto.ClientStatus = entClientDto.clientStatus;
                                        driverCViewXmldto.ClientLastUpdts = entClientDto.lastUpdTs;
                                    }
                                }

                                // Built by the same query service as the T0020 rows, here
                                // producing a T0021 row for the same run date range.
                                fleetDriverDto = _iCviewDriverDailyQueryService.getCViewDriverT0021Dto(driverCViewXmldto,
                                    runDateFrom, runDateTo, logString);
                                _mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(fleetDriverDto);
                                totalPass++;
                                logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(fleetDriverDto, logString));
                            }
                        }
                        catch (Exception e)
                        {
                            // The logged key parts are whatever was last assigned. If parsing
                            // fails partway, the later parts still hold the previous key's values,
                            // or zero for the first key.
                            logger.fatal("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation" +
                                " account: " + fltNbr.ToString() + " " + fltExpCC.ToString() + " " + fltExpMM.ToString() + " Error: " + e.Message, e);

                            logString.AppendLine("Exception in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords() for cancellation" +
                                " account: " + fltNbr.ToString() + " " + fltExpCC.ToString() + " " + fltExpMM.ToString() + " Error: " + e.Message);
                        }
                    }

                    logString.AppendLine("Finished inserting records of cancellation for T0021");
                    logString.AppendLine("Total success records of cancellation for T0021:" + totalPass.ToString());
                    logString.AppendLine("Total failure records of cancellation for T0021:" + (distFleets.Count - totalPass).ToString());

                    logString.AppendLine("Finished inserting cancelled vehicle/cancelled fleet corresponding records in T0021 Driver Tables");
                }
            }
            catch (Exception e)
            {
                // Only errors outside the per-record try blocks reach here, such as a failure
                // while deduplicating. They are logged and rethrown with the original as the inner
                // exception.
                logger.fatal("Error in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords():" + e.Message, e);
                throw new Exception("Error in CViewDriverServiceImpl.insertCorrespondingAccoutAndFleetRecords():" + e.Message, e);
            }
        }
        #endregion

        #region fetchAndInsertNonRenewdFleetsForT0021
        /// <summary>
        /// Inserts a T0021 row for every fleet that expired in the target month without renewal,
        /// then adds T0020 rows for the accounts of the fleets it inserted. It returns true when it
        /// finishes. Errors outside a single fleet are written to the report and rethrown wrapped.
        /// </summary>
        public bool fetchAndInsertNonRenewdFleetsForT0021(OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString)
        {
            logger.debug("Entering in CViewDriverServiceImpl.fetchAndInsertNonRenewdFleetsForT0021()");
            var retVal = true;
            List<FleetDto> nonRenFleetlist = null;
            McsCviewDriver21Dto fltDriverDto = null;

            // The target starts as the previous calendar month of the current local time. Year and
            // month are shorts because the fleet query takes shorts.
            var fltExpYr = (short)DateTime.Now.Year;
            var fltExpMonth = (short)DateTime.Now.Month;
            // In January this yields 0, which the adjustment below handles.
            fltExpMonth--;

            int gracePeriodMonth = 0;
            var totalPass = 0;
            //Get the grace period from shared settings
            if (UtilSettings.GracePeriodMonth != null && UtilSettings.GracePeriodMonth != string.Empty)
            {
                gracePeriodMonth = StringUtil.ConvertToInt(UtilSettings.GracePeriodMonth);
            }

            //Grace period exist only when we see the expiration month, not current month
            if (gracePeriodMonth != 0)
            {
                //default fltExpMonth is last month. So only need to subtract whatever more months if provided
                fltExpMonth = (short)(fltExpMonth - gracePeriodMonth);
            }

            //Set the year and month (in case of January, the previous month will be December of previous year) 
            if (fltExpMonth == 0 || fltExpMonth < 0)
            {
                // Called when the month has fallen to zero or below, so the year and month are
                // adjusted through the query service before use. For example, running in March
                // with a grace period of 2 gives 3 - 1 - 2 = 0 and takes this path. Running in May
                // with a grace period of 1 gives 3, March of the current year, and skips it. The
                // result later feeds the DateTime constructor, which accepts only months 1 to 12.
                _iCviewDriverDailyQueryService.setYearMonth(ref fltExpYr, ref fltExpMonth);
            }

            try
            {
                // These detail rows record the inputs of the run, the grace period and the target
                // year and month, before any fetching, so the chosen month can be checked in the
                // batch log.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Fetching NON - RENEWED Fleets");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Grace Period in month(s): " + gracePeriodMonth.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Fleet Expiration Year:" + fltExpYr.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Fleet Expiration month :" + fltExpMonth.ToString());

                //fetch the non-renewed fleets of last month
                nonRenFleetlist = _fleetDao.fetchFleetDtosExpiredLastMonth(fltExpYr, fltExpMonth).ToList();

                // The fetched count is also the base for the failure total below.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Number of NON - RENEWED Fleets fetched :" + nonRenFleetlist.Count.ToString());

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in T0021 Driver Table ");

                // Collects the account number of each fleet inserted, once per fleet. Duplicates
                // are expected and are removed by the called method.
                List<string> accSet = new List<string>();

                logString.AppendLine("");
                logString.AppendLine("Starting inserting records of T0021 in Driver Table (NON - RENEWED Fleets):" + nonRenFleetlist.Count.ToString());
                foreach (var fleetDto in nonRenFleetlist)
                {
                    try
                    {
                        // This overload builds the T0021 row straight from the FleetDto. A null
                        // result means no row for this fleet, and it then counts toward the
                        // failure total.
                        fltDriverDto = _iCviewDriverDailyQueryService.getCViewDriverT0021Dto(fleetDto, logString);
                        if (fltDriverDto != null)
                        {
                            _mcsCviewDriver21Dao.insertMcsCviewDriver21Dto(fltDriverDto);
                            totalPass++;
                            logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(fltDriverDto, logString));
                            // The account is added only after the insert succeeds, so an account
                            // whose fleets all failed gets no T0020 row from this run.
                            accSet.Add(fltDriverDto.IrpAccountNumber.ToString());
                        }
                    }
                    catch (Exception e)
                    {
                        logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertNonRenewdFleetsForT0021() while Inserting record :" +
                            fltDriverDto?.ToString() + " Error:" + e.Message, e);

                        // The message reads from the FleetDto of the current iteration, so it
                        // names the fleet even when no driver row was built.
                        var errMsg = "Error while Inserting record for account :" + fleetDto.getAccountNbr().ToString() + " Fleet No.: " + fleetDto.getFleetNbr().ToString() + " Exp. month:" + fleetDto.getFltExpMonth().ToString() + " Exp. Yr:" + fleetDto.getFltExpYear().ToString() + " : " + e.Message;
                        logString.AppendLine(errMsg);
                    }
                }

                logString.AppendLine("Finished inserting records of T0021 in Driver Table (NON - RENEWED Fleets)");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting NON - RENEWED Fleets in Driver Table completed.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for NON - RENEWED Fleets T0021 :" + totalPass.ToString());
                // Failures are again the fetched count minus successes. With 10 fleets fetched and
                // 8 inserted, the total shown is 2.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for NON - RENEWED Fleets T0021 :" + (nonRenFleetlist.Count - totalPass).ToString());
                logString.AppendLine("Total No. of success records for NON - RENEWED Fleets T0021 :" + totalPass.ToString());
                logString.AppendLine("Total No. of failure records for NON - RENEWED Fleets T0021 :" + (nonRenFleetlist.Count - totalPass).ToString());

                logString.AppendLine("Starting inserting non-renewed vehicles corresponding records in T0020 and T0021 Driver Tables");
                // The run range covers the whole target month, from day 1 to the last day given by
                // DateTime.DaysInMonth. A February target in a leap year ends on day 29.
                var runFromDate = new DateTime(fltExpYr, fltExpMonth, 1);
                var runToDate = new DateTime(fltExpYr, fltExpMonth, DateTime.DaysInMonth(fltExpYr, fltExpMonth));
                // Only accounts are passed, and the fleet list is null. The T0021 rows were
                // already inserted above, so only T0020 rows are added here.
                insertCorrespondingAccoutAndFleetRecords(accSet, null, runFromDate, runToDate, logString);
                logString.AppendLine("Finished inserting non-renewed vehicles corresponding records in T0020 and T0021 Driver Tables");
            }
            catch (Exception e)
            {
                // The error is logged, added to the report with the full exception text and
                // rethrown wrapped, so the caller receives the exception rather than a return
                // value.
                logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertNonRenewdFleetsForT0021():" + e.Message, e);
                logString.AppendLine("Exception :" + e?.ToString());
                retVal = false;
                throw new Exception("Exception in CViewDriverServiceImpl.fetchAndInsertNonRenewdFleetsForT0021():" + e.Message, e);
            }
            logger.debug("Exits CViewDriverServiceImpl.fetchAndInsertNonRenewdFleetsForT0021()");
            return retVal;
        }
        #endregion

        #region checkPrevRegistrationAndInsertT22Driver
        /// <summary>
        /// Looks up the registration before the given one and, if a daily CVIEW record exists for
        /// it, inserts a T0022 row built from that record. It returns 1 when a row was inserted. It
        /// returns 0 when there is no previous registration, no daily record, or the builder
        /// returned null. Any exception is written to the report with the key values and rethrown
        /// wrapped.
        /// </summary>
        private int checkPrevRegistrationAndInsertT22Driver(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr, string vinId,
                StringBuilder logString)
        {
            int retVal = 0;
            McsCviewDriver22Dto mcsCviewDriver22Dto = null;

            RegistrantDto prevRegistrantDto = null;

            logger.debug("Enters CViewDriverServiceImpl.checkPrevRegistrationAndInsertT22Driver()");
            try
            {
                //Get the prev registration
                prevRegistrantDto = _registrantDao.getPreviousRegistrantDto(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr, vinId);
                // Each step needs the previous one to find data. A miss at any level ends quietly
                // with the return value 0.
                if (prevRegistrantDto != null)
                {
                    //Get the CviewXmlDaily record of prev reg
                    CViewXMLDailyDto prevCViewXMLDailyDto = _cviewDailyDao.getT0022ByRegInfo(prevRegistrantDto.getAccountNo(), prevRegistrantDto.getFleetNo(), prevRegistrantDto.getFltExpCcYy(), prevRegistrantDto.getFltExpMm(),
                        prevRegistrantDto.getSupNo(), prevRegistrantDto.getVehId(), prevRegistrantDto.getRegId());

                    if (prevCViewXMLDailyDto != null)
                    {
                        //Get and populate the T0022 record
                        mcsCviewDriver22Dto = _iCviewDriverDailyQueryService.getCViewDriverT0022Dto(prevCViewXMLDailyDto, logString);
                        if (mcsCviewDriver22Dto != null)
                        {
                            //Insert into T0022
                            _mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(mcsCviewDriver22Dto);
                            retVal = 1;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                logString.AppendLine("FAIL: Prev. Registration of account: " + accountNbr.ToString() + " " + flNbr.ToString() + " " + flExpCcYy.ToString()
                    + " " + flExpMm.ToString() + " " + supNbr.ToString() + " " + vinId);
                logger.fatal("Error in CViewDriverServiceImpl.checkPrevRegistrationAndInsertT22Driver()", e);
                throw new Exception("Error in CViewDriverServiceImpl.checkPrevRegistrationAndInsertT22Driver()", e);
            }

            logger.debug("Exits CViewDriverServiceImpl.checkPrevRegistrationAndInsertT22Driver()");
            return retVal;
        }
        #endregion

        #region checkPrevRegistrationAndInsertT28Driver
        /// <summary>
        /// Uses the same lookup chain as the T0022 variant, reading the previous registration's
        /// daily record through getT0022ByRegInfo. Here it inserts a T0028 row and, when the
        /// intrastate setting is on, a carrier row. It returns 1 once the T0028 row is inserted and
        /// 0 otherwise. Exceptions are written to the report and rethrown wrapped.
        /// </summary>
        private int checkPrevRegistrationAndInsertT28Driver(int accountNbr, short flNbr, short flExpCcYy, short flExpMm, short supNbr, string vinId,
                StringBuilder logString)
        {
            int retVal = 0;
            McsCviewDriver28Dto mcsCviewDriver28Dto = null;
            McsCviewDriver28CarrierDto driver28CarrierDto = null;

            RegistrantDto prevRegistrantDto = null;

            logger.debug("Enters CViewDriverServiceImpl.checkPrevRegistrationAndInsertT28Driver()");
            try
            {
                //Get the prev registration
                prevRegistrantDto = _registrantDao.getPreviousRegistrantDto(accountNbr, flNbr, flExpCcYy, flExpMm, supNbr, vinId);
                if (prevRegistrantDto != null)
                {
                    //Get the CviewXmlDaily record of prev reg
                    CViewXMLDailyDto prevCViewXMLDailyDto = _cviewDailyDao.getT0022ByRegInfo(prevRegistrantDto.getAccountNo(), prevRegistrantDto.getFleetNo(), prevRegistrantDto.getFltExpCcYy(), prevRegistrantDto.getFltExpMm(),
                        prevRegistrantDto.getSupNo(), prevRegistrantDto.getVehId(), prevRegistrantDto.getRegId());

                    if (prevCViewXMLDailyDto != null)
                    {
                        //Get and populate the T0028 record
                        mcsCviewDriver28Dto = _iCviewDriverDailyQueryService.getCViewDriverT0028Dto(prevCViewXMLDailyDto, logString);
                        if (mcsCviewDriver28Dto != null)
                        {
                            //Insert T028_Carrier record
                            if (Constants.CreateT0028FileForCviewIntrastate)
                            {
                                // The carrier row is built from the same previous daily record as
                                // the T0028 row.
                                driver28CarrierDto = _iCviewDriverDailyQueryService.getCViewDriverT0028CarrierDto(prevCViewXMLDailyDto, logString);
                                if (driver28CarrierDto != null)
                                {
                                    // Existing carrier rows are looked up by account number, fleet
                                    // number and fleet expiry date. A new one is inserted only
                                    // when none exists, so several vehicles of one fleet lead to a
                                    // single carrier row.
                                    McsCviewDriver28CarrierDto driver28Car = _mcsCviewDriver28CarrierDao.getMcsCviewDriver28CarrierDto
                                       (driver28CarrierDto.IrpAccountNumber, (int)driver28CarrierDto.FleetNumber, driver28CarrierDto.FleetExpireDate);
                                    if (driver28Car == null)
                                    {
                                        _mcsCviewDriver28CarrierDao.insertMcsCviewDriver28CarrierDto(driver28CarrierDto);
                                    }
                                }
                            }

                            //Insert into T0028
                            _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(mcsCviewDriver28Dto);
                            // The return value becomes 1 only after the T0028 insert completes.
                            // The earlier carrier insert does not count on its own.
                            retVal = 1;

                        }
                    }
                }
            }
            catch (Exception e)
            {
                logString.AppendLine("FAIL: Prev. Registration of account: " + accountNbr.ToString() + " " + flNbr.ToString() + " " + flExpCcYy.ToString()
                    + " " + flExpMm.ToString() + " " + supNbr.ToString() + " " + vinId);
                logger.fatal("Error in CViewDriverServiceImpl.checkPrevRegistrationAndInsertT28Driver()", e);
                throw new Exception("Error in CViewDriverServiceImpl.checkPrevRegistrationAndInsertT28Driver()", e);
            }

            logger.debug("Exits CViewDriverServiceImpl.checkPrevRegistrationAndInsertT28Driver()");
            return retVal;
        }
        #endregion

        #region fetchAndInsertNonRenInvoicedForT0022
        /// <summary>
        /// Inserts T0022 rows for invoiced vehicles not renewed in the target expiry month, then
        /// the matching T0020 and T0021 rows. The expiry year and month come from the current date
        /// and grace period, as for non-renewed fleets. fromDate and toDate are not used for the
        /// fetch; they only set the run range of the account and fleet rows.
        /// </summary>
        private bool fetchAndInsertNonRenInvoicedForT0022(DateTime fromDate, DateTime toDate, OnlineBatchProcessDto onlineBatchprocessDto,
                StringBuilder logString)
        {
            logger.debug("Enters CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0022()");
            // Stays true whenever the method completes, because failures surface as exceptions
            // instead.
            var retVal = true;
            var totalPass = 0;

            // Uses the same previous-month and grace-period calculation as the fleet method,
            // including the adjustment when the month reaches zero or below.
            var fltExpYr = (short)DateTime.Now.Year;
            var fltExpMonth = (short)DateTime.Now.Month;
            fltExpMonth--;

            int gracePeriodMonth = 0;
            //Get the grace period from shared settings
            if (UtilSettings.GracePeriodMonth != null && UtilSettings.GracePeriodMonth != string.Empty)
            {
                gracePeriodMonth = StringUtil.ConvertToInt(UtilSettings.GracePeriodMonth);
            }

            //Grace period exist only when we see the expiration month, not current month
            if (gracePeriodMonth != 0)
            {
                //default fltExpMonth is last month. So only need to subtract whatever more months if provided
                fltExpMonth = (short)(fltExpMonth - gracePeriodMonth);
            }

            //Set the year and month (in case of January, the previous month will be December of previous year) 
            if (fltExpMonth == 0 || fltExpMonth < 0)
            {
                // For example, running in January with no grace period gives month 0 and reaches
                // this call.
                _iCviewDriverDailyQueryService.setYearMonth(ref fltExpYr, ref fltExpMonth);
            }

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fetching NON - RENEWED Invoice Vehicles");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Grace Period in month(s): " + gracePeriodMonth.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration Year:" + fltExpYr.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration month :" + fltExpMonth.ToString());

                logString.AppendLine("Fetching NON - RENEWED Invoice Vehicles records.");
                // Returns ready T0022 DTOs, whose bookkeeping fields are overwritten below before
                // each insert.
                var renInvList = _mcsCviewDriver22Dao.getNonRenewedInvoicedVehiclesForT0022(fltExpYr, fltExpMonth);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Number of NON - RENEWED Invoiced Vehicles fetched :" + renInvList.Count.ToString());

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Inserting records in Driver Table");

                List<string> accSet = new List<string>();
                List<string> fleetSet = new List<string>();

                //insert the data in Driver tables
                foreach (var renInfDto in renInvList)
                {
                    try
                    {
                        //Get and populate the T0022 record
                        renInfDto.Uid1 = 0;
                        // Before the insert, Uid1 is set to 0 and the dates are reset. Last update
                        // becomes today, creation becomes now, and both XML generation timestamps
                        // become DateTime.MinValue, so the row does not keep the fetched values.
                        // The status code is set to the fixed "900".
                        renInfDto.LastUpdateDate = DateTime.Today;
                        renInfDto.CreateTs = DateTime.Now;
                        renInfDto.XmlGenTs = DateTime.MinValue;
                        renInfDto.IDRXmlGenTs = DateTime.MinValue;
                        renInfDto.IrpStatusCode = "900";

                        //Insert into T0022
                        _mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(renInfDto);
                        totalPass++;
                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(renInfDto, logString));
                        // Account and fleet key are recorded only after a successful insert, one
                        // entry per vehicle, and are deduplicated by
                        // insertCorrespondingAccoutAndFleetRecords.
                        accSet.Add(renInfDto.IrpAccountNumber.ToString());
                        // The key joins IrpAccountNumber, FleetNumber, FleetExpCCYY and FleetExpMM
                        // with ':'. The receiving method splits it back into these four segments.
                        fleetSet.Add(renInfDto.IrpAccountNumber.ToString() + ":" + renInfDto.FleetNumber.ToString() + ":" + renInfDto.FleetExpCCYY.ToString() + ":" + renInfDto.FleetExpMM.ToString());
                       
                    }
                    catch (Exception e)
                    {
                        // Per-vehicle failures are logged and swallowed, so the remaining vehicles
                        // are still inserted. The failed vehicle stays out of the account and
                        // fleet lists.
                        logger.fatal("Exception in CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0022() for vehicle:" +
                            renInfDto.IrpAccountNumber.ToString() + " Fleet No.: " + renInfDto.FleetNumber.ToString() + " Exp. month:" + renInfDto.FleetExpMM.ToString() + " Exp. Yr:" + renInfDto.FleetExpCCYY.ToString() +
                            "VIN: " + renInfDto.Vin + ":" + e.Message, e);
                        logString.AppendLine("FAIL: CViewDriverDailyServiceImpl Deleted vehicles: " + renInfDto.IrpAccountNumber.ToString() + " "
                            + renInfDto.FleetNumber.ToString() + " " + renInfDto.FleetExpCCYY.ToString() + ". Error: " + e.Message);
                    }
                }
                logString.AppendLine("Starting inserting renewal deleted vehicle corresponding records in T0020 and T0021 Driver Tables");
                // This runs even when every insert failed. With empty lists the called method
                // inserts nothing.
                insertCorrespondingAccoutAndFleetRecords(accSet, fleetSet, fromDate, toDate, logString);
                logString.AppendLine("Finished inserting renewal deleted vehicle corresponding records in T0020 and T0021 Driver Tables");

            }
            catch (Exception e)
            {
                logger.fatal("Error in  CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0022() ", e);
                throw new Exception("Error in  CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0022() ", e);
            }
            logger.debug("Exits CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0022()");
            return retVal;
        }
        #endregion

        #region fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022
        /// <summary>
        /// Inserts T0022 rows for vehicles whose plate and USDOT differ, fetched for the
        /// fromDate–toDate range with no grace period calculation. It then adds the matching T0020
        /// and T0021 rows for the same range.
        /// </summary>
        private bool fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022(DateTime fromDate, DateTime toDate, OnlineBatchProcessDto onlineBatchprocessDto,
                StringBuilder logString)
        {
            logger.debug("Enters CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022()");
            var retVal = true;
            var totalPass = 0;

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fetching vehicles having different Plate and USDOT");
                logString.AppendLine("Fetching vehicles having different Plate and USDOT.");                
                // Unlike the non-renewal methods, the fetch uses the range passed in, not a
                // computed expiry month.
                var ventip = _mcsCviewDriver22Dao.getVehiclesForDiffPlateAndUSDOTForT0022(fromDate, toDate);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Number of vehicles having different Plate and USDOT :" + ventip.Count.ToString());

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Inserting records in Driver Table");

                List<string> accSet = new List<string>();
                List<string> fleetSet = new List<string>();

                //insert the data in Driver tables
                foreach (var renInfDto in ventip)
                {
                    try
                    {
                        //Get and populate the T0022 record
                        renInfDto.Uid1 = 0;
                        // The same fields are reset here as in the non-renewed invoiced T0022
                        // path, status "900" included, before the insert.
                        renInfDto.LastUpdateDate = DateTime.Today;
                        renInfDto.CreateTs = DateTime.Now;
                        renInfDto.XmlGenTs = DateTime.MinValue;
                        renInfDto.IDRXmlGenTs = DateTime.MinValue;
                        renInfDto.IrpStatusCode = "900";

                        //Insert into T0022
                        _mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(renInfDto);
                        totalPass++;
                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(renInfDto, logString));
                        // Recorded only after a successful insert, then deduplicated by the called
                        // method.
                        accSet.Add(renInfDto.IrpAccountNumber.ToString());
                        fleetSet.Add(renInfDto.IrpAccountNumber.ToString() + ":" + renInfDto.FleetNumber.ToString() + ":" + renInfDto.FleetExpCCYY.ToString() + ":" + renInfDto.FleetExpMM.ToString());

                    }
                    catch (Exception e)
                    {
                        logger.fatal("Exception in CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022() for vehicle:" +
                            renInfDto.IrpAccountNumber.ToString() + " Fleet No.: " + renInfDto.FleetNumber.ToString() + " Exp. month:" + renInfDto.FleetExpMM.ToString() + " Exp. Yr:" + renInfDto.FleetExpCCYY.ToString() +
                            "VIN: " + renInfDto.Vin + ":" + e.Message, e);
                        logString.AppendLine("FAIL: Renewal Deleted vehicles: " + renInfDto.IrpAccountNumber.ToString() + " "
                            + renInfDto.FleetNumber.ToString() + " " + renInfDto.FleetExpCCYY.ToString() + ". Error: " + e.Message);
                    }
                }
                logString.AppendLine("Starting inserting renewal deleted vehicle corresponding records in T0020 and T0021 Driver Tables");
                // The same fromDate and toDate that selected the vehicles become the run range of
                // the account and fleet rows.
                insertCorrespondingAccoutAndFleetRecords(accSet, fleetSet, fromDate, toDate, logString);
                logString.AppendLine("Finished inserting renewal deleted vehicle corresponding records in T0020 and T0021 Driver Tables");

            }
            catch (Exception e)
            {
                logger.fatal("Error in  CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022() ", e);
                throw new Exception("Error in  CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022() ", e);
            }
            logger.debug("Exits CViewDriverDailyServiceImpl.fetchAndInsertVehiclesForDiffPlateAndUSDOTT0022()");
            return retVal;
        }
        #endregion

        #region fetchAndInsertNonRenInvoicedForT0028
        /// <summary>
        /// Inserts T0028 rows for invoiced vehicles not renewed in the target expiry month,
        /// computed from the current date and grace period as in the T0022 variant. Unlike that
        /// variant it fills no account or fleet lists, so no T0020 or T0021 rows follow, and
        /// fromDate and toDate go unused.
        /// </summary>
        private bool fetchAndInsertNonRenInvoicedForT0028(DateTime fromDate, DateTime toDate, OnlineBatchProcessDto onlineBatchprocessDto,
                StringBuilder logString)
        {
            logger.debug("Enters CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0028()");
            var retVal = true;
            var totalPass = 0;

            var fltExpYr = (short)DateTime.Now.Year;
            var fltExpMonth = (short)DateTime.Now.Month;
            fltExpMonth--;

            int gracePeriodMonth = 0;
            //Get the grace period from shared settings
            if (UtilSettings.GracePeriodMonth != null && UtilSettings.GracePeriodMonth != string.Empty)
            {
                gracePeriodMonth = StringUtil.ConvertToInt(UtilSettings.GracePeriodMonth);
            }

            //Grace period exist only when we see the expiration month, not current month
            if (gracePeriodMonth != 0)
            {
                //default fltExpMonth is last month. So only need to subtract whatever more months if provided
                fltExpMonth = (short)(fltExpMonth - gracePeriodMonth);
            }

            //Set the year and month (in case of January, the previous month will be December of previous year) 
            if (fltExpMonth == 0 || fltExpMonth < 0)
            {
                // Reached when the month is zero or below, for example when running in January
                // with no grace period.
                _iCviewDriverDailyQueryService.setYearMonth(ref fltExpYr, ref fltExpMonth);
            }

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fetching NON - RENEWED Invoice Vehicles");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Grace Period in month(s): " + gracePeriodMonth.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration Year:" + fltExpYr.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration month :" + fltExpMonth.ToString());

                logString.AppendLine("Fetching NON - RENEWED Invoice Vehicles records.");
                // Returns T0028 DTOs. Only Uid1, the dates, XmlGenTs and the status code are
                // overwritten before the insert; IDRXmlGenTs is not reset here.
                var renInvList = _mcsCviewDriver28Dao.getNonRenewedInvoicedVehiclesForT0028(fltExpYr, fltExpMonth);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Number of NON - RENEWED Invoiced Vehicles fetched :" + renInvList.Count.ToString());

                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Inserting records in Driver Table");

                List<string> accSet = new List<string>();
                List<string> fleetSet = new List<string>();

                //insert the data in Driver tables
                foreach (var renInfDto in renInvList)
                {
                    try
                    {
                        //Get and populate the T0028 record
                        renInfDto.Uid1 = 0;
                        renInfDto.LastUpdateDate = DateTime.Today;
                        renInfDto.CreateTs = DateTime.Now;
                        renInfDto.XmlGenTs = DateTime.MinValue;
                        renInfDto.IrpStatusCode = "900";

                        //Insert into T0028
                        _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(renInfDto);
                        totalPass++;
                        // Successes are counted here, but this method writes no success or failure
                        // totals to the report.
                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(renInfDto, logString));
                        
                    }
                    catch (Exception e)
                    {
                        // Failures are logged and swallowed per vehicle, so one bad row does not
                        // stop the rest.
                        logger.fatal("Exception in CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0028() for vehicle:" +
                            renInfDto.IrpAccountNumber.ToString() + " Fleet No.: " + renInfDto.FleetNumber.ToString() + " Exp. month:" + renInfDto.FleetExpMM.ToString() + " Exp. Yr:" + renInfDto.FleetExpCCYY.ToString() +
                            "VIN: " + renInfDto.Vin + ":" + e.Message, e);
                        logString.AppendLine("FAIL: CViewDriverDailyServiceImpl Deleted vehicles: " + renInfDto.IrpAccountNumber.ToString() + " "
                            + renInfDto.FleetNumber.ToString() + " " + renInfDto.FleetExpCCYY.ToString() + ". Error: " + e.Message);
                    }
                }                
            }
            catch (Exception e)
            {
                // Only errors outside the per-vehicle block reach here. They are logged and
                // rethrown wrapped.
                logger.fatal("Error in  CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0028() ", e);
                throw new Exception("Error in  CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0022() ", e);
            }
            logger.debug("Exits CViewDriverDailyServiceImpl.fetchAndInsertNonRenInvoicedForT0028()");
            return retVal;
        }
        #endregion
    }
}
