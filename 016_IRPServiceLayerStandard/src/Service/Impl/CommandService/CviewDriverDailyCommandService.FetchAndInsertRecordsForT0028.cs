/*
 * Copies daily registration records into the CVIEW driver tables T0022 and T0028, plus a T0028
 * carrier table when Constants.CreateT0028FileForCviewIntrastate is set. Each private method
 * follows one pattern: fetch source rows through a DAO, turn each row into a driver DTO with
 * _iCviewDriverDailyQueryService, insert it through a driver DAO, and append progress to the
 * caller's logString and to batch detail rows for onlineBatchProcessDto. Each record is handled
 * inside its own try/catch, so a failing record is logged and the loop goes on, while a failure
 * outside the loop is logged and rethrown wrapped in a new Exception. Several methods collect
 * account and account:fleet:year:month keys of the rows they insert and pass them to
 * insertCorrespondingAccoutAndFleetRecords once their loop has finished.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Unity;
using System;
using System.Collections.Generic;
using System.Text;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;


namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class CviewDriverDailyCommandService : ICviewDriverDailyCommandService
    {
        #region private methods

        /// <summary>
        ///     Fetch Inserted records of T0028 to McsCviewT0028Ifta Driver Table
        /// </summary>
        /// <returns></returns>
        private bool fetchAndInsertRecordsForT0028(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchProcessDto, StringBuilder logString)
        {
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertRecordsForT0028()");
            // returnValue is never changed, so the method returns true whenever it returns at all;
            // any failure the caller must see arrives as the exception rethrown at the end.
            bool returnValue = true;
            int intSelectCount = 0;
            // Both DTO variables are reassigned on every record before use, so these initial
            // instances only matter if the list is empty.
            McsCviewDriver28Dto McsCviewDriver28Dto = new McsCviewDriver28Dto();
            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = new McsCviewDriver28CarrierDto();
            CViewXMLDailyDto[] t0028Data = null;
            int intCounter = 0;
            int intCarrierInserted = 0;
            try
            {
                // The batch detail rows written before and after the DAO call bracket the fetch,
                // so the time spent in getT0028ForCview can be read from the batch process log.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Before fetching Data for T0028");
                // ToArray materialises the DAO result once, so Length and the index-based loop
                // below work on a fixed snapshot of the rows for the given run date range.
                t0028Data = _cviewDailyDao.getT0028ForCview(runDateFrom, runDateTo).ToArray(); 
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "End fetching Data for T0028");
                intSelectCount = t0028Data.Length;
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total records fetched for  T0028:" + intSelectCount);
                logString.AppendLine("");
                logString.AppendLine("Starting inserting records of T0028 in Driver Table:" + intSelectCount);

                // Each record gets its own try/catch, so an exception on one row is logged with
                // its account, fleet and expiry year and the loop moves on to the next index.
                for (int i = 0; i < intSelectCount; i++)
                {
                    try
                    {
                        // Resetting the DTO to null keeps the catch block below from logging the
                        // previous record's DTO when this record fails before a new one is built.
                        McsCviewDriver28Dto = null;
                        // A row is skipped when SupStatusInd equals
                        // Constants.SessionStatus.INVOICED (ignoring case) and either SuppTypeInd
                        // is "DEV" or both TearIssueDt and CabCardIssueDt are DateTime.MinValue;
                        // for example an invoiced row with type "DEV" is skipped even with issue
                        // dates set, while a row not marked invoiced is never skipped here.
                        if (StringUtil.equalsIgnoreCase(t0028Data[i].SupStatusInd, Constants.SessionStatus.INVOICED)
                            && (StringUtil.equalsIgnoreCaseOr(t0028Data[i].SuppTypeInd, new string[] { "DEV" })
                            || (t0028Data[i].TearIssueDt == DateTime.MinValue && t0028Data[i].CabCardIssueDt == DateTime.MinValue)))
                        {
                            logString.AppendLine("Not inserted record (SupStatusInd = Invoiced and (SupTypeInd = " + t0028Data[i].SuppTypeInd + " Or TearIssueDt = null)): " + t0028Data[i].IrpAccountNumber.ToString() + "-" + t0028Data[i].FleetExpireYear.ToString() + "-" + t0028Data[i].FleetExpireMonth.ToString() + "-" + t0028Data[i].VIN);
                            continue;
                        }
                        // The query service may return null; such a row is neither inserted nor
                        // counted as a success, and no log line is written for it.
                        McsCviewDriver28Dto = _iCviewDriverDailyQueryService.getCViewDriverT0028Dto(t0028Data[i], logString);
                        if (McsCviewDriver28Dto is not null)
                        {
                            _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(McsCviewDriver28Dto);
                            // Carrier rows are handled only when the
                            // Constants.CreateT0028FileForCviewIntrastate flag is set; otherwise
                            // only the driver row is written.
                            if (Constants.CreateT0028FileForCviewIntrastate)
                            {
                                mcsCviewDriver28CarrierDto = _iCviewDriverDailyQueryService.getCViewDriverT0028CarrierDto(t0028Data[i], logString);
                                if (mcsCviewDriver28CarrierDto is not null)
                                {
                                    // The stored carrier row is looked up by account number, fleet
                                    // number and fleet expiry date, so at most one carrier row per
                                    // account, fleet and expiry is maintained by this branch.
                                    McsCviewDriver28CarrierDto currentMcsCviewDriver28CarrierDto = _mcsCviewDriver28CarrierDao.getMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto.IrpAccountNumber, (int)mcsCviewDriver28CarrierDto.FleetNumber, mcsCviewDriver28CarrierDto.FleetExpireDate);
                                    if (currentMcsCviewDriver28CarrierDto is null)
                                    {
                                        // No stored carrier row means the new one is inserted as
                                        // is.
                                        _mcsCviewDriver28CarrierDao.insertMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto);
                                        intCarrierInserted++;
                                    }
                                    else
                                    {
                                        // A stored row is rewritten only when
                                        // CompareWithCurrentCarrier reports a difference in
                                        // status, name or address fields; an identical row causes
                                        // no database write.
                                        bool differenceFound = CompareWithCurrentCarrier(mcsCviewDriver28CarrierDto, currentMcsCviewDriver28CarrierDto);
                                        if (differenceFound)
                                        {
                                            // The new DTO takes over the stored row's Uid1 before
                                            // the update, so the update call is issued with the
                                            // stored record's Uid1 value rather than the one built
                                            // from the source row.
                                            mcsCviewDriver28CarrierDto.Uid1 = currentMcsCviewDriver28CarrierDto.Uid1;
                                            _mcsCviewDriver28CarrierDao.updateMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto);
                                            // intCarrierInserted counts updates as well as
                                            // inserts, so the total reported for carrier records
                                            // covers both.
                                            intCarrierInserted++;
                                        }
                                    }
                                }
                            }
                            // The success count grows only after the driver insert and any carrier
                            // work have all finished; if the carrier step throws, the driver row
                            // already inserted is not counted as a success.
                            intCounter++;
                            logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(McsCviewDriver28Dto, logString));
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0028() while Inserting record :" + McsCviewDriver28Dto?.ToString() + " Error:" + ex.Message, ex);
                        string str = "Error while Inserting record for account :" + t0028Data[i].IrpAccountNumber.ToString()
                        + " " + t0028Data[i].FleetNumber.ToString()
                        + " " + t0028Data[i].FleetExpireYear.ToString()
                        + " Error: " + ex.Message;
                        logString.AppendLine(str);
                    }
                }
                logString.AppendLine("Finished inserting records of T0028 in Driver Table");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Inserting records in Driver Table completed.");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of success records for T0028 :" + intCounter);
                // The failure figure is the fetched count minus successes, so it includes rows
                // skipped by the invoiced filter and rows for which the query service returned
                // null, not only rows that threw; with 10 fetched, 2 skipped and 7 inserted it
                // reports 3.
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of failure records for T0028 :" + (intSelectCount - intCounter));
                if (Constants.CreateT0028FileForCviewIntrastate)
                {
                    // The carrier total is reported only when the carrier flag is on, matching the
                    // only branch that increments it.
                    _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchProcessDto, "Total No. of Carrier records inserted for T0028 :" + intCarrierInserted);
                }
                logString.AppendLine("Total No. of success records for T0028 :" + intCounter);
                logString.AppendLine("Total No. of failure records for T0028 :" + (intSelectCount - intCounter));
            }
            catch (Exception ex)
            {
                logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0028() Error:" + ex.Message, ex);
                // Failures outside the per-record loop, such as in the fetch itself, are logged
                // and rethrown wrapped with this method's name so the caller can stop the run.
                throw new Exception("Error in  CViewDriverServiceImpl.fetchAndInsertRecordsForT0028(). Error:" + ex.Message, ex);
            }
            logger.debug("Exits CViewDriverServiceImpl.fetchAndInsertRecordsForT0028()");
            return returnValue;
        }

        /// <summary>
        /// Function to create carrier xml by comparing the records we are going to insert that into T0028 carrier driver and existing. If nothing found as a difference then we are going to send
        /// existing record and we don't create any xml on the basis of this one
        /// </summary>
        /// <param name="cviewT0028CarrierDriverDto"></param>
        /// <param name="Existing28CarrierInDb"></param>
        /// <returns></returns>
        private static bool CompareWithCurrentCarrier(McsCviewDriver28CarrierDto cviewT0028CarrierDriverDto, McsCviewDriver28CarrierDto Existing28CarrierInDb)
        {
            bool differenceFound = false;
            //Current status is different
            if (!(StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.AccountStatus, Existing28CarrierInDb.AccountStatus) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.ClientStatus, Existing28CarrierInDb.ClientStatus)) ||
                !StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.FleetStatus, Existing28CarrierInDb.FleetStatus))
            {
                differenceFound = true;
            }
            //Account name is different by any chance
            else if (!StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.DbaName, Existing28CarrierInDb.DbaName) ||
                     !StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.LegalName, Existing28CarrierInDb.LegalName))
            {
                differenceFound = true;
            }//Any Address change of any type
            else if (!(StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.MailCity, Existing28CarrierInDb.MailCity) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.MailCountry, Existing28CarrierInDb.MailCountry) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.MailCounty, Existing28CarrierInDb.MailCounty) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.MailState, Existing28CarrierInDb.MailState) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.MailStreetLine1, Existing28CarrierInDb.MailStreetLine1)) ||
                    !StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.MailZipCode, Existing28CarrierInDb.MailZipCode))
            {
                differenceFound = true;
            }
            else if (!(StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.PhyCity, Existing28CarrierInDb.PhyCity) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.PhyCountry, Existing28CarrierInDb.PhyCountry) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.PhyCounty, Existing28CarrierInDb.PhyCounty) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.PhyState, Existing28CarrierInDb.PhyState) &&
                    StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.PhyStreetLine1, Existing28CarrierInDb.PhyStreetLine1)) ||
                    !StringUtil.equalsIgnoreCase(cviewT0028CarrierDriverDto.PhyZipCode, Existing28CarrierInDb.PhyZipCode))
            {
                differenceFound = true;
            }

            return differenceFound;
        }

        /// <summary>
        /// Creates new T0022 driver rows for IRP fleets returned by getTearExpiredRegistrantDto for
        /// the run date range, by copying the latest stored T0022 row of each registrant vehicle
        /// with status "100" and no license plate and inserting it again with status "900", then
        /// adds the matching T0020 and T0021 rows through insertCorrespondingAccoutAndFleetRecords.
        /// </summary>
        private bool fetchAndInsertTAExpiredForT0022(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchprocessDto, StringBuilder logString)
        {
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0022()");
            bool returnValue = true;
            int intInsertCount = 0;
            DateTime expiryDate = DateTime.Now;
            List<McsCviewDriver22Dto> McsCviewDriver22DtoList = null;
            try
            {
                // Both ends of the run range and the current time are truncated to dates with
                // .Date, so the time of day of the inputs does not affect which registrants are
                // returned; the IRP fleet type picks the T0022 set, while the T0028 method passes
                // CMV.
                RegistrantDto[] registrantDto = _registrantDao.getTearExpiredRegistrantDto(runDateFrom.Date, runDateTo.Date, DateTime.Now.Date, Constants.CMV_FLEET_TYPES.IRP);
                List<string> accountNumbers = new List<string>();
                List<string> accountNumberFleetNumberDates = new List<string>();
                logString.AppendLine("");
                logString.AppendLine("Starting inserting records of T0022 in Driver Table (Expired TA):" + registrantDto.Length.ToString());
                for (int i = 0; i < registrantDto.Length; i++)
                {
                    try
                    {

                        // The expiry date is the last day of the registrant's fleet expiry month,
                        // taken from DateTime.DaysInMonth; for month 2 of a leap year the day is
                        // 29, for month 4 it is 30. A month outside 1 to 12 throws here and is
                        // caught as a failure for this registrant.
                        expiryDate = new DateTime((int)registrantDto[i].getFltExpCcYy(), (int)registrantDto[i].FltExpMm, DateTime.DaysInMonth((int)registrantDto[i].getFltExpCcYy(), (int)registrantDto[i].FltExpMm));
                        // The lookup combines account, fleet number, supplement number, the
                        // computed expiry date and VIN, so each registrant can yield several
                        // stored T0022 rows, and every one of them is checked below.
                        McsCviewDriver22DtoList = _mcsCviewDriver22Dao.getLatestT0022RecordsByRegInfo(registrantDto[i].getAccountNo(), (int)registrantDto[i].getFleetNo(), registrantDto[i].getSupNo(), expiryDate, registrantDto[i].VIN, DateTime.Now, false);
                        foreach (McsCviewDriver22Dto insertedMcsCviewDriver22Dto in McsCviewDriver22DtoList)
                        {
                            // Only rows whose IrpStatusCode is "100" and whose LicensePlateNumber
                            // is blank are copied; every other row just gets a "Not inserted" log
                            // line keyed by the registrant's fields.
                            if (StringUtil.equalsIgnoreCase(insertedMcsCviewDriver22Dto.IrpStatusCode, "100") && StringUtil.isBlank(insertedMcsCviewDriver22Dto.LicensePlateNumber))
                            {
                                // The fetched row is reused as a new record: Uid1 is set to 0, the
                                // status becomes "900", XmlGenTs is cleared to DateTime.MinValue
                                // and CreateTs is stamped with now before it is inserted again, so
                                // the stored row it came from is left as it was.
                                insertedMcsCviewDriver22Dto.Uid1 = 0;
                                insertedMcsCviewDriver22Dto.IrpStatusCode = "900";
                                insertedMcsCviewDriver22Dto.XmlGenTs = DateTime.MinValue;
                                insertedMcsCviewDriver22Dto.CreateTs = DateTime.Now;
                                _mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(insertedMcsCviewDriver22Dto);
                                // Called right after each inserted copy with that row's account,
                                // fleet, expiry year and month, supplement number and VIN.
                                checkPrevRegistrationAndInsertT22Driver(insertedMcsCviewDriver22Dto.IrpAccountNumber, insertedMcsCviewDriver22Dto.FleetNumber, insertedMcsCviewDriver22Dto.FleetExpCCYY, insertedMcsCviewDriver22Dto.FleetExpMM, insertedMcsCviewDriver22Dto.SupNbr, insertedMcsCviewDriver22Dto.Vin, logString);
                                // One entry is added per inserted row, so the same account number
                                // can appear several times in accountNumbers.
                                accountNumbers.Add(insertedMcsCviewDriver22Dto.IrpAccountNumber.ToString());
                                // Keys are joined with colons as account:fleet:expiry year:expiry
                                // month; account 501 with fleet 2 gives "501:2:" followed by the
                                // year and month.
                                accountNumberFleetNumberDates.Add(insertedMcsCviewDriver22Dto.IrpAccountNumber.ToString() + ":" + insertedMcsCviewDriver22Dto.FleetNumber.ToString() + ":" + insertedMcsCviewDriver22Dto.FleetExpCCYY.ToString() + ":" + insertedMcsCviewDriver22Dto.FleetExpMM.ToString());
                                intInsertCount++;
                                logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(insertedMcsCviewDriver22Dto, logString));
                            }
                            else
                            {
                                logString.AppendLine("Not inserted record (IrpStatusCode != 100): " + registrantDto[i].AccountNo.ToString() + "-" + registrantDto[i].FleetNo.ToString() + "-" + registrantDto[i].FlExpCcYy.ToString() + "-" + registrantDto[i].FltExpMm.ToString() + "-" + registrantDto[i].VIN);
                            }
                        }
                    }
                    catch (Exception ex1)
                    {
                        logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0022() for vehicle:" + registrantDto[i].getAccountNo().ToString() + " Fleet No.: " + registrantDto[i].getFleetNo().ToString() + " Exp. month:" + registrantDto[i].getFltExpMm().ToString() + " Exp. Yr:" + registrantDto[i].getFltExpCcYy().ToString() + "veh id: " + registrantDto[i].VIN + ex1.Message, ex1);
                        // The failure line goes to logString as well as the fatal log, so the
                        // batch summary shows which registrant failed and why.
                        logString.AppendLine("FAIL: Fail: TA Expired vehicles: " + registrantDto[i].getAccountNo().ToString() + " Fleet No.: " + registrantDto[i].getFleetNo().ToString() + " Exp. month:" + registrantDto[i].getFltExpMm().ToString() + " Exp. Yr:" + registrantDto[i].getFltExpCcYy().ToString() + "veh id: " + registrantDto[i].VIN + ". Error: " + ex1.Message);
                    }
                }
                logString.AppendLine("Finished inserting records of T0022 in Driver Table (Expired TA)");
                logString.AppendLine("Starting inserting TA expired vehicle corresponding records in T0020 and T0021 Driver Tables");
                // Runs once after the loop with every key gathered, including when the lists are
                // empty because nothing was inserted.
                insertCorrespondingAccoutAndFleetRecords(accountNumbers, accountNumberFleetNumberDates, runDateFrom, runDateTo, logString);
                logString.AppendLine("Finished inserting TA expired vehicle corresponding records in T0020 and T0021 Driver Tables");
            }
            catch (Exception ex)
            {
                logger.fatal("Error in CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0022()", ex);
                throw new Exception("Error in CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0022()", ex);
            }
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0022()");
            return returnValue;
        }


        /// <summary>
        /// Same flow as the T0022 variant but for CMV fleets and the T0028 driver table: the latest
        /// stored T0028 rows of each tear-expired registrant with status "100" are inserted again
        /// with status "900". Unlike the T0022 variant, this one has no license plate test, writes
        /// no carrier rows and makes no call for T0020 or T0021 rows.
        /// </summary>
        private bool fetchAndInsertTAExpiredForT0028(DateTime runDateFrom, DateTime runDateTo, OnlineBatchProcessDto onlineBatchprocessDto, StringBuilder logString)
        {
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0028()");
            bool returnValue = true;
            int intInsertCount = 0;
            DateTime expiryDate = DateTime.Now;
            List<McsCviewDriver28Dto> McsCviewDriver28DtoList = null;
            try
            {
                RegistrantDto[] registrantDto = _registrantDao.getTearExpiredRegistrantDto(runDateFrom.Date, runDateTo.Date, DateTime.Now.Date, Constants.CMV_FLEET_TYPES.CMV);
                List<string> accountNumbers = new List<string>();
                List<string> accountNumberFleetNumberDates = new List<string>();
                logString.AppendLine("");
                logString.AppendLine("Starting inserting records of T0028 in Driver Table (Expired TA):" + registrantDto.Length.ToString());
                for (int i = 0; i < registrantDto.Length; i++)
                {
                    try
                    {
                        // Last day of the fleet expiry month, computed the same way as in the
                        // T0022 variant; an invalid year or month throws and is logged for this
                        // registrant alone.
                        expiryDate = new DateTime((int)registrantDto[i].getFltExpCcYy(), (int)registrantDto[i].FltExpMm, DateTime.DaysInMonth((int)registrantDto[i].getFltExpCcYy(), (int)registrantDto[i].FltExpMm));
                        McsCviewDriver28DtoList = _mcsCviewDriver28Dao.getLatestT0028RecordsByRegInfo(registrantDto[i].getAccountNo(), (int)registrantDto[i].getFleetNo(), registrantDto[i].getSupNo(), expiryDate, registrantDto[i].VIN, DateTime.Now, false);
                        foreach (McsCviewDriver28Dto insertedMcsCviewDriver28Dto in McsCviewDriver28DtoList)
                        {
                            // Any row with status "100" is copied, whatever its license plate
                            // value.
                            if (StringUtil.equalsIgnoreCase(insertedMcsCviewDriver28Dto.IrpStatusCode, "100"))
                            {
                                // As in the T0022 variant, the fetched row is turned into a new
                                // record with Uid1 0, status "900", cleared XmlGenTs and a new
                                // CreateTs before it is inserted again.
                                insertedMcsCviewDriver28Dto.Uid1 = 0;
                                insertedMcsCviewDriver28Dto.IrpStatusCode = "900";
                                insertedMcsCviewDriver28Dto.XmlGenTs = DateTime.MinValue;
                                insertedMcsCviewDriver28Dto.CreateTs = DateTime.Now;
                                _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(insertedMcsCviewDriver28Dto);
                                // Called after each inserted copy with that row's key fields,
                                // mirroring checkPrevRegistrationAndInsertT22Driver in the T0022
                                // variant.
                                checkPrevRegistrationAndInsertT28Driver(insertedMcsCviewDriver28Dto.IrpAccountNumber, insertedMcsCviewDriver28Dto.FleetNumber, insertedMcsCviewDriver28Dto.FleetExpCCYY, insertedMcsCviewDriver28Dto.FleetExpMM, insertedMcsCviewDriver28Dto.SupNbr, insertedMcsCviewDriver28Dto.Vin, logString);
                                accountNumbers.Add(insertedMcsCviewDriver28Dto.IrpAccountNumber.ToString());
                                accountNumberFleetNumberDates.Add(insertedMcsCviewDriver28Dto.IrpAccountNumber.ToString() + ":" + insertedMcsCviewDriver28Dto.FleetNumber.ToString() + ":" + insertedMcsCviewDriver28Dto.FleetExpCCYY.ToString() + ":" + insertedMcsCviewDriver28Dto.FleetExpMM.ToString());
                                intInsertCount++;
                                logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(insertedMcsCviewDriver28Dto, logString));
                            }
                            else
                            {
                                logString.AppendLine("Not inserted record (IrpStatusCode != 100): " + registrantDto[i].AccountNo.ToString() + "-" + registrantDto[i].FleetNo.ToString() + "-" + registrantDto[i].FlExpCcYy.ToString() + "-" + registrantDto[i].FltExpMm.ToString() + "-" + registrantDto[i].VIN);
                            }
                        }
                    }
                    catch (Exception ex1)
                    {
                        logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0028() for vehicle:" + registrantDto[i].getAccountNo().ToString() + " Fleet No.: " + registrantDto[i].getFleetNo().ToString() + " Exp. month:" + registrantDto[i].getFltExpMm().ToString() + " Exp. Yr:" + registrantDto[i].getFltExpCcYy().ToString() + "veh id: " + registrantDto[i].VIN + ex1.Message, ex1);
                        logString.AppendLine("FAIL: Fail: TA Expired vehicles: " + registrantDto[i].getAccountNo().ToString() + " Fleet No.: " + registrantDto[i].getFleetNo().ToString() + " Exp. month:" + registrantDto[i].getFltExpMm().ToString() + " Exp. Yr:" + registrantDto[i].getFltExpCcYy().ToString() + "veh id: " + registrantDto[i].VIN + ". Error: " + ex1.Message);
                    }
                }
                logString.AppendLine("Finished inserting records of T0028 in Driver Table (Expired TA)");
            }
            catch (Exception ex)
            {
                logger.fatal("Error in CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0028()", ex);
                throw new Exception("Error in CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0028()", ex);
            }
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertTAExpiredForT0028()");
            return returnValue;
        }

        /// <summary>
        /// Fetch NON - RENEWED vehicles and corresponding fleets to insert in Driver tables T0020, T0021 and T0022
        /// </summary>
        /// <param name="onlineBatchprocessDto"></param>
        /// <param name="logString"></param>
        /// <returns></returns>
        private bool fetchAndInsertNonRenOrRenDelForT0022(DateTime fromDate, DateTime toDate, OnlineBatchProcessDto onlineBatchprocessDto, StringBuilder logString)
        {
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0022()");
            bool returnValue = true;
            int intInsertCount = 0;
            McsCviewDriver22Dto McsCviewDriver22Dto = null;
            // The target expiry period starts at the previous month of the current year: the month
            // is decremented, then reduced by the configured grace period. With a current month of
            // 5 and a grace period of 1 the target is month 3 of this year; with month 3 and grace
            // 2 it reaches 0, and setYearMonth is asked to adjust both year and month.
            short fleetExpirationYear = (short)System.DateTime.Now.Year;
            short fleetExpirationMonth = (short)System.DateTime.Now.Month;
            fleetExpirationMonth--;

            int gracePeriodMonth = 0;
            // A null or empty GracePeriodMonth setting leaves the grace period at 0, so only the
            // one-month step back applies.
            if (Constants.UtilSettings.GracePeriodMonth != null && Constants.UtilSettings.GracePeriodMonth != string.Empty)

                gracePeriodMonth = StringUtil.ConvertToInt(Constants.UtilSettings.GracePeriodMonth);

            if (gracePeriodMonth != 0)
            {
                fleetExpirationMonth = (short)(fleetExpirationMonth - gracePeriodMonth);
            }

            // Month values of zero or below are passed by reference to setYearMonth, which may
            // rewrite both fleetExpirationYear and fleetExpirationMonth before they are logged and
            // used in the fetch.
            if (fleetExpirationMonth == 0 || fleetExpirationMonth < 0)
            {
                _iCviewDriverDailyQueryService.setYearMonth(ref fleetExpirationYear, ref fleetExpirationMonth);
            }

            // The period calculation above sits outside this try, so an exception there reaches
            // the caller without the wrapping done by the catch below.
            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fetching NON - RENEWED Fleets");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Grace Period in month(s): " + gracePeriodMonth.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration Year:" + fleetExpirationYear.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration month :" + fleetExpirationMonth.ToString());
                logString.AppendLine("Fetching Renewal Deleted Vehicle records.");
                // Fetches the vehicles whose fleets expired in the computed year and month and
                // were not renewed; each vehicle is then resolved to its registrant and T0022
                // source row.
                List<FleetVehicleDto> FleetVehicleDtoList = _fleetVehicleDao.fetchNonRenewedFleetVehiclesForCVW(fleetExpirationYear, fleetExpirationMonth, false);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Number of NON - RENEWED Vehicles fetched :" + FleetVehicleDtoList.Count.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Inserting records in Driver Table");
                List<string> accountNumbers = new List<string>();
                List<string> accountNumberFleetNumberDates = new List<string>();
                foreach (FleetVehicleDto vehicleDto in FleetVehicleDtoList)
                {
                    try
                    {
                        // Registrant details are loaded by the vehicle's registration id, and the
                        // registrant's own account, fleet, expiry, supplement, vehicle and
                        // registration ids select the source row.
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleDto.getRegId());
                        CViewXMLDailyDto t0022Data = _cviewDailyDao.getT0022ByRegInfo(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo(), registrantDto.getVehId(), registrantDto.getRegId());
                        // A vehicle without a T0022 source row is skipped without a log line and
                        // adds nothing to the key lists.
                        if (t0022Data == null)
                        {
                            continue;
                        }

                        // The DTO is used without a null test, so a null result throws on the next
                        // line and is logged by the per-vehicle catch like any other failure.
                        McsCviewDriver22Dto = _iCviewDriverDailyQueryService.getCViewDriverT0022Dto(t0022Data, logString);
                        // Status "100" becomes "900"; any other status is kept unchanged.
                        if (StringUtil.equalsIgnoreCaseOr(McsCviewDriver22Dto.IrpStatusCode, new string[] { "100" }))
                        {
                            McsCviewDriver22Dto.IrpStatusCode = "900";
                        }
                        // The status date is set to the fleet expiry date instead of the run time,
                        // so the inserted row carries the fleet's expiry as its status date.
                        McsCviewDriver22Dto.IrpStatusDate = McsCviewDriver22Dto.FleetExpireDate;
                        McsCviewDriver22Dto.CreateTs = DateTime.Now;
                        // XmlGenTs is cleared to DateTime.MinValue and CreateTs stamped with now,
                        // the same values the other paths here set on newly inserted driver rows.
                        McsCviewDriver22Dto.XmlGenTs = DateTime.MinValue;
                        _mcsCviewDriver22Dao.insertMcsCviewDriver22Dto(McsCviewDriver22Dto);
                        accountNumbers.Add(McsCviewDriver22Dto.IrpAccountNumber.ToString());
                        // Same account:fleet:year:month key format used by the TA-expired T0022
                        // method, so insertCorrespondingAccoutAndFleetRecords receives keys built
                        // the same way from both paths.
                        accountNumberFleetNumberDates.Add(McsCviewDriver22Dto.IrpAccountNumber.ToString() + ":" + McsCviewDriver22Dto.FleetNumber.ToString() + ":" + McsCviewDriver22Dto.FleetExpCCYY.ToString() + ":" + McsCviewDriver22Dto.FleetExpMM.ToString());
                        intInsertCount++;
                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(McsCviewDriver22Dto, logString));
                    }
                    catch (Exception ex1)
                    {
                        logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0022() for vehicle:" + vehicleDto.getAccountNo().ToString() + " Fleet No.: " + vehicleDto.getFltNbr().ToString() + " Exp. month:" + vehicleDto.getFltExpMm().ToString() + " Exp. Yr:" + vehicleDto.getFltExpCcYy().ToString() + "veh id: " + vehicleDto.getVehId().ToString() + ":" + ex1.Message, ex1);
                        // The failure line names the vehicle by account, fleet number and expiry
                        // year taken from the fleet vehicle DTO, since the registrant lookup
                        // itself may be the step that failed.
                        logString.AppendLine("FAIL: Renewal Deleted vehicles: " + vehicleDto.getAccountNo().ToString() + " " + vehicleDto.getFltNbr().ToString() + " " + vehicleDto.getFltExpCcYy().ToString() + ". Error: " + ex1.Message);
                    }
                }

                logString.AppendLine("Starting inserting renewal deleted vehicle corresponding records in T0020 and T0021 Driver Tables");
                // Runs once after every vehicle has been handled, with the date range received by
                // this method and all keys collected.
                insertCorrespondingAccoutAndFleetRecords(accountNumbers, accountNumberFleetNumberDates, fromDate, toDate, logString);
                logString.AppendLine("Finished inserting renewal deleted vehicle corresponding records in T0020 and T0021 Driver Tables");

            }
            catch (Exception ex)
            {
                logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0022() ", ex);
                throw new Exception("Error in  CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0022() ", ex);
            }
            logger.debug("Exits CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0022()");
            return returnValue;
        }

        /// <summary>
        /// Fetch NON - RENEWED vehicles and corresponding fleets to insert in Driver table T0028
        /// </summary>
        /// <param name="onlineBatchprocessDto"></param>
        /// <param name="logString"></param>
        /// <returns></returns>
        private bool fetchAndInsertNonRenOrRenDelForT0028(DateTime fromDate, DateTime toDate, OnlineBatchProcessDto onlineBatchprocessDto, StringBuilder logString)
        {
            // Builds T0028 driver rows for non-renewed vehicles using the same expiry period
            // calculation as the T0022 variant, with the intrastate vehicle query and optional
            // carrier rows.
            logger.debug("Enters CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0028()");
            bool returnValue = true;
            int intInsertCount = 0;
            McsCviewDriver28Dto McsCviewDriver28Dto = null;
            McsCviewDriver28CarrierDto mcsCviewDriver28CarrierDto = null;
            short fleetExpirationYear = (short)System.DateTime.Now.Year;
            short fleetExpirationMonth = (short)System.DateTime.Now.Month;
            fleetExpirationMonth--;

            int gracePeriodMonth = 0;
            if (Constants.UtilSettings.GracePeriodMonth != null && Constants.UtilSettings.GracePeriodMonth != string.Empty)

                gracePeriodMonth = StringUtil.ConvertToInt(Constants.UtilSettings.GracePeriodMonth);

            if (gracePeriodMonth != 0)
            {
                fleetExpirationMonth = (short)(fleetExpirationMonth - gracePeriodMonth);
            }

            // Same adjustment as in the T0022 variant: zero or negative months are handed to
            // setYearMonth by reference.
            if (fleetExpirationMonth == 0 || fleetExpirationMonth < 0)
            {
                _iCviewDriverDailyQueryService.setYearMonth(ref fleetExpirationYear, ref fleetExpirationMonth);
            }

            try
            {
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fetching NON - RENEWED Fleets");
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Grace Period in month(s): " + gracePeriodMonth.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration Year:" + fleetExpirationYear.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Fleet Expiration month :" + fleetExpirationMonth.ToString());
                logString.AppendLine("Fetching Renewal Deleted Vehicle records.");
                // Uses the intrastate variant of the non-renewed vehicle query, while the T0022
                // method uses fetchNonRenewedFleetVehiclesForCVW with the same year, month and
                // flag.
                List<FleetVehicleDto> FleetVehicleDtoList = _fleetVehicleDao.fetchNonRenewedFleetVehiclesForCVWIntrastate(fleetExpirationYear, fleetExpirationMonth, false);
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Number of NON - RENEWED Vehicles fetched :" + FleetVehicleDtoList.Count.ToString());
                _iBatchProcessUtiltiyCommandService.insertBatchProcessDetail(onlineBatchprocessDto, "Inserting records in Driver Table");
                List<string> accountNumbers = new List<string>();
                List<string> accountNumberFleetNumberDates = new List<string>();
                foreach (FleetVehicleDto vehicleDto in FleetVehicleDtoList)
                {
                    try
                    {
                        RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(vehicleDto.getRegId());
                        // The T0028 row is built from T0022 source data fetched by the same
                        // registrant fields as in the T0022 variant; a vehicle without source data
                        // is skipped without a log line.
                        CViewXMLDailyDto t0022Data = _cviewDailyDao.getT0022ByRegInfo(registrantDto.getAccountNo(), registrantDto.getFleetNo(), registrantDto.getFltExpCcYy(), registrantDto.getFltExpMm(), registrantDto.getSupNo(), registrantDto.getVehId(), registrantDto.getRegId());
                        if (t0022Data == null)
                        {
                            continue;
                        }

                        // The DTO is not tested for null before use, so a null result raises in
                        // the next line and is handled as a failed vehicle by the catch below.
                        McsCviewDriver28Dto = _iCviewDriverDailyQueryService.getCViewDriverT0028Dto(t0022Data, logString);
                        // Status "100" becomes "900" and the status date becomes the fleet expiry
                        // date, as in the T0022 variant.
                        if (StringUtil.equalsIgnoreCaseOr(McsCviewDriver28Dto.IrpStatusCode, new string[] { "100" }))
                        {
                            McsCviewDriver28Dto.IrpStatusCode = "900";
                        }
                        McsCviewDriver28Dto.IrpStatusDate = McsCviewDriver28Dto.FleetExpireDate;
                        McsCviewDriver28Dto.CreateTs = DateTime.Now;
                        McsCviewDriver28Dto.XmlGenTs = DateTime.MinValue;
                        _mcsCviewDriver28Dao.insertMcsCviewDriver28Dto(McsCviewDriver28Dto);
                        // When the carrier flag is on, a carrier row is written only if none is
                        // stored for the same account, fleet number and expiry date; an existing
                        // row is not compared or updated here, unlike in
                        // fetchAndInsertRecordsForT0028.
                        if (Constants.CreateT0028FileForCviewIntrastate)
                        {
                            mcsCviewDriver28CarrierDto = _iCviewDriverDailyQueryService.getCViewDriverT0028CarrierDto(t0022Data, logString);
                            if (mcsCviewDriver28CarrierDto is not null)
                            {
                                McsCviewDriver28CarrierDto currentMcsCviewDriver28CarrierDto = _mcsCviewDriver28CarrierDao.getMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto.IrpAccountNumber, (int)mcsCviewDriver28CarrierDto.FleetNumber, mcsCviewDriver28CarrierDto.FleetExpireDate);
                                if (currentMcsCviewDriver28CarrierDto is null)
                                {
                                    _mcsCviewDriver28CarrierDao.insertMcsCviewDriver28CarrierDto(mcsCviewDriver28CarrierDto);
                                }
                            }
                        }
                        // The key lists are filled in the same account:fleet:year:month format as
                        // the other methods, one entry per inserted driver row.
                        accountNumbers.Add(McsCviewDriver28Dto.IrpAccountNumber.ToString());
                        accountNumberFleetNumberDates.Add(McsCviewDriver28Dto.IrpAccountNumber.ToString() + ":" + McsCviewDriver28Dto.FleetNumber.ToString() + ":" + McsCviewDriver28Dto.FleetExpCCYY.ToString() + ":" + McsCviewDriver28Dto.FleetExpMM.ToString());
                        intInsertCount++;
                        logString.AppendLine("Inserted record: " + _iCviewDriverDailyQueryService.getRecordDetailForLog(McsCviewDriver28Dto, logString));
                    }
                    catch (Exception ex1)
                    {
                        // Failures are logged per vehicle in both the fatal log and logString, and
                        // the loop continues with the next vehicle.
                        logger.fatal("Exception in CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0028() for vehicle:" + vehicleDto.getAccountNo().ToString() + " Fleet No.: " + vehicleDto.getFltNbr().ToString() + " Exp. month:" + vehicleDto.getFltExpMm().ToString() + " Exp. Yr:" + vehicleDto.getFltExpCcYy().ToString() + "veh id: " + vehicleDto.getVehId().ToString() + ":" + ex1.Message, ex1);
                        logString.AppendLine("FAIL: Renewal Deleted vehicles: " + vehicleDto.getAccountNo().ToString() + " " + vehicleDto.getFltNbr().ToString() + " " + vehicleDto.getFltExpCcYy().ToString() + ". Error: " + ex1.Message);
                    }
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Error in  CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0028() ", ex);
                // Errors outside the per-vehicle loop, such as in the vehicle fetch, are logged
                // and rethrown wrapped with this method's name.
                throw new Exception("Error in  CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0028() ", ex);
            }
            logger.debug("Exits CViewDriverServiceImpl.fetchAndInsertNonRenOrRenDelForT0028()");
            return returnValue;
        }
        #endregion 
    }
}
