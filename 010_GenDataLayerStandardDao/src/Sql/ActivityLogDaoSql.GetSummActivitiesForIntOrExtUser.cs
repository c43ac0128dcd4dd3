/*
 * Builds a per-user activity summary for a date range and returns it as an array of ActivityLogDto
 * rows. A first query over the connection lists user and office pairs, optionally filtered by
 * office and application type, and the flag decides which users are kept: SEU keeps users of the
 * web-user office, SIU keeps users of every other office, DLS keeps all users with their offices,
 * and any other value keeps all users without offices. A second loop then runs count queries and
 * countForExtIntUser calls for each kept user and fills one DTO per user. The many total variables
 * live outside that loop, so each mode must reassign the ones it uses for every user. The
 * connection, commands and readers are released in the finally block, and any failure is logged
 * with the call's arguments and rethrown as DaoException.
 */
using System;
using System.Data;
using System.Data.Common;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class ActivityLogDaoSql : BasicDao, ActivityLogDao
    {
        /// <summary>
        /// Returns one summary row per counted user. A locId or appType that is blank or "ALL" (any
        /// case) adds no filter to the first query. flag is compared case-sensitively against
        /// "SEU", "SIU" and "DLS". Any other value, including "dls", still collects users in the
        /// first loop, but no branch in the second loop counts them and the shared block never adds
        /// a row, so the result is an empty array.
        /// </summary>
        public ActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDate, DateTime toDate, string locId, string appType, string flag)
        {
            logger.debug("entering ActivityLogDaoSql.getSummActivitiesForIntOrExtUser()");
            // Starts as null and is replaced by a fresh DTO before the try and again in each
            // branch, so every row added to the list is a separate object.
            ActivityLogDto actLogDto = null;
            // Collects the finished rows. Its ToArray result is what the method returns, and it is
            // empty when nothing was counted.
            var activitiesLog = new System.Collections.Generic.List<ActivityLogDto>();

            // Only the two catch blocks read this dictionary. They serialize it into the fatal log
            // so a failure records the exact arguments of the call.
            var data = new System.Collections.Generic.Dictionary<string, dynamic>();
            data.Add("fromDate", fromDate);
            data.Add("toDate", toDate);
            data.Add("locId", locId);
            data.Add("appType", appType);
            data.Add("flag", flag);
            // Declared outside the try so the finally block can close whatever was opened before
            // an exception. Each one stays null until assigned.
            IDbConnection connection = null;
            IDbCommand statement = null;
            IDbCommand stmntCount = null;
            IDbCommand stmntTemp = null;
            IDbCommand stmntTotalCnt = null;
            IDataReader dbResultSet = null;
            IDataReader dbResultSetCount = null;
            IDataReader dbResultSetTemp = null;
            // Running totals shared by every iteration of the per-user loop. They are not reset
            // per user, so a branch must reassign each total it reports, or the previous user's
            // value would be carried into the next row. A total that the current mode never
            // assigns stays 0 for every row: SIU, for example, never sets totIrpAccounts.
            int totActivities = 0;
            int totClients = 0;
            int totlExectvClients = 0;
            int totAccounts = 0;
            int totalFtaxAccounts = 0;
            int totalPermitsAccounts = 0;
            int totIftaAccounts = 0;
            int totalFtaxLicenses = 0;
            int totClientsV = 0;
            int totFleets = 0;
            int totLicenses = 0;
            int totPermits = 0;
            int totAmendments = 0;
            int totalFtaxAmendments = 0;
            int totSupplements = 0;
            int totIftaSupplements = 0;
            int totalPermitSupplements = 0;
            int totTaxReturns = 0;
            int totalFtaxTaxReturns = 0;
            int totCorrections = 0;
            int totalFtaxCorrections = 0;
            int totAudits = 0;
            int totUsers = 0;
            int totSignons = 0;
            int totInvoices = 0;
            int totIftaInvoices = 0;
            int totPermitInvoices = 0;
            int totFtaxInvoices = 0;
            int totPayments = 0;
            int totVehicles = 0;
            int totPostPayments = 0;
            int totalFtaxPostPayments = 0;
            int totIftaPostPayments = 0;
            int totalPermitsPostPayments = 0;
            int totCancelPayments = 0;
            int totPermitVehicles = 0;
            int totIrpAccounts = 0, totlExectvIrpAccounts = 0;
            int totIrpInvoices = 0;
            int totlExectvIftaAccounts = 0;
            int totlExectvFtaxAccounts = 0;
            int totlExectvPermitAccounts = 0;

            // Totals for the "C" application type, filled by the calls that pass appTypeLD "C" and
            // copied into the DTO's CMV properties.
            int TotalCMVActivities = 0;
            int TotalCMVAccounts = 0;
            int TotalCMVFleets = 0;
            int TotalCMVSupplements = 0;
            int TotalCMVInvoices = 0;
            int TotalCMVVehicles = 0;
            int TotalCMVPostPaymnets = 0;

            // Totals for the "H" application type, copied into the DTO's EntPmt properties.
            int TotalEntPmtPostPaymnets = 0;
            int TotalEntPmtAccounts = 0, totlExectvEntPmtAccounts = 0;
            int TotalEntPmtVehicles = 0;
            int TotalEntPmtSupplements = 0;
            int TotalEntPmtInvoices = 0;
            // summaryLogCreated is cleared for each SIU user and set to true once that user is
            // counted. isDailyLtUpdate is set to true by the first SEU user and never set back to
            // false. Either one lets the shared block near the end of the loop add a row.
            bool summaryLogCreated = false;
            bool isDailyLtUpdate = false;
            // Placeholder DTO. Each branch of the per-user loop creates its own instance before
            // filling it, so this one is never added as it stands.
            actLogDto = new ActivityLogDto();
            try
            {
                // Collects the optional WHERE conditions for the first query. The parameters
                // filled further down must follow the same order and the same conditions.
                String condCmnt = String.Empty;
                // One connection serves the first query and every per-user query built in this
                // method. It is closed only in the finally block.
                connection = _daoImpl.getDatabaseConnection();
                // Counts the optional filters actually appended, so the parameter array can be
                // sized to match. With locId "12" and appType "ALL", only the office filter is
                // added, locCnt is 1 and three parameters are created.
                int locCnt = 0;
                if (StringUtil.isNotBlank(locId))
                {
                    // "ALL" is matched without regard to case and means no office filter, exactly
                    // like a blank locId.
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                    {
                        condCmnt += "AND OFFICE_ID=@OFFICE_ID";
                        locCnt++;
                    }
                }
                if (StringUtil.isNotBlank(appType))
                {
                    // Same rule for the application type: blank or "ALL" leaves the query
                    // unfiltered by type.
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        condCmnt += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        locCnt++;
                    }
                }

                // The base query comes from a class constant. The optional conditions are appended
                // before GROUP BY, because SQL requires WHERE conditions to come before the
                // grouping clause.
                String sqlCmnt = SQL_GET_ALL_USERS_FOR_SUMMARY_DAILY;
                sqlCmnt += condCmnt;
                // Grouping by both user and office means a user who worked in two offices appears
                // as two rows. The collection loop below depends on that.
                sqlCmnt += " GROUP BY USER_ID, OFFICE_ID ";

                statement = _daoImpl.CreateIDbCommand(connection, sqlCmnt);
                IDbDataParameter[] cmntParameters = null;
                // Two fixed parameters, for the from and to timestamps, plus one per optional
                // filter, so the array length always equals the number of placeholders the query
                // uses.
                int cmntParamCnt = 2 + locCnt;

                cmntParameters = _daoImpl.CreateIDbDataParameter(statement, cmntParamCnt);
                // t walks the parameter array in the same order in which the conditions were
                // appended. It reaches cmntParamCnt exactly, because it uses the same two checks
                // that incremented locCnt.
                int t = 0;
                _daoImpl.PopulateIDbDataParameter(cmntParameters[t++], "FROM_TS", fromDate);
                // TO_TS is one day past toDate while FROM_TS is fromDate unchanged. A toDate at
                // midnight of day D is sent as midnight of day D+1.
                _daoImpl.PopulateIDbDataParameter(cmntParameters[t++], "TO_TS", toDate.AddDays(1));
                if (StringUtil.isNotBlank(locId))
                {
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                    {
                        // Filled only under the same condition that appended @OFFICE_ID to
                        // condCmnt, so no unused parameter is bound.
                        _daoImpl.PopulateIDbDataParameter(cmntParameters[t++], "OFFICE_ID", locId);
                    }
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(cmntParameters[t++], "APPLICATION_TYPE", appType);
                    }
                }

                // The filled parameters are attached first. setStatementForInternalUser is then
                // given the same command and array with an empty user id, unlike the DLS queries
                // further down, which pass the user being counted.
                _daoImpl.AddRange(statement, cmntParameters);
                setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, locId, appType, "");
                // The reader yields one row per user and office pair. Only USER_ID and OFFICE_ID
                // are read from it.
                dbResultSet = statement.ExecuteReader();

                // cntLocId and offId are reused: here for each row read, and later for the user
                // and office being counted.
                String cntLocId = "";
                String offId = "";
                // cntMgrArray and offArray are parallel lists: offArray[i] is the office of
                // cntMgrArray[i]. Both are appended per row only in SIU and DLS mode, the two
                // modes that later index offArray by i.
                var cntMgrArray = new System.Collections.Generic.List<string>();
                var offArray = new System.Collections.Generic.List<string>();
                while (dbResultSet.Read())
                {
                    cntLocId = "";
                    offId = "";
                    // A null flag throws at this call, but only when the first query returned
                    // rows. The general catch then turns it into a DaoException. With no rows the
                    // loops never touch flag and an empty array is returned.
                    if (flag.Equals("SEU"))
                    {
                        // SEU keeps only rows of the web-user office. The Contains check keeps
                        // each user id once, and the office is not stored because the SEU branch
                        // later always uses WebUserLocation.
                        if (Convert.ToString(dbResultSet["OFFICE_ID"]) == Constants.UtilSettings.WebUserLocation)
                        {
                            cntLocId = Convert.ToString(dbResultSet["USER_ID"]);
                            if (!cntMgrArray.Contains(cntLocId)) cntMgrArray.Add(cntLocId);
                        }
                    }
                    else if (flag.Equals("SIU"))
                    {
                        // SIU keeps every row of any office other than the web-user office, with
                        // no duplicate check. A user who worked in offices 3 and 7 yields two
                        // entries, each paired with its own office.
                        if (Convert.ToString(dbResultSet["OFFICE_ID"]) != Constants.UtilSettings.WebUserLocation)
                        {
                            cntLocId = Convert.ToString(dbResultSet["USER_ID"]);
                            cntMgrArray.Add(cntLocId);
                            offId = Convert.ToString(dbResultSet["OFFICE_ID"]);
                            offArray.Add(offId);
                        }
                    }
                    else
                    {
                        // DLS and any unrecognised flag fall here, so every returned row
                        // contributes its user id.
                        cntLocId = Convert.ToString(dbResultSet["USER_ID"]);
                        cntMgrArray.Add(cntLocId);
                    }
                    // DLS passes through the else branch above first and then stores the office
                    // here, so both lists grow together and stay aligned by index.
                    if (flag.Equals("DLS"))
                    {
                        offId = Convert.ToString(dbResultSet["OFFICE_ID"]);
                        offArray.Add(offId);
                    }
                }
                // Closed before the per-user loop, because the commands run later on the same
                // connection open readers of their own.
                dbResultSet.Close();
                // One pass per collected entry. In SIU and DLS a user listed under two offices is
                // processed twice, once per office.
                for (int i = 0; i < cntMgrArray.Count; i++)
                {
                    // Holds the activity codes for the current countForExtIntUser call. It is
                    // replaced before every call, so no codes carry over from one count to the
                    // next.
                    string[] activId = null;

                    cntLocId = "";
                    cntLocId = cntMgrArray[i].ToString();
                    // Passed to every countForExtIntUser call. It starts false for each user, and
                    // the branches switch it to true only for specific counts, such as SRV and
                    // CANCEL PAYMENT, then set it back.
                    bool isLtUpdt = false;
                    if (flag.Equals("SIU"))
                    {
                        actLogDto = new ActivityLogDto();
                        summaryLogCreated = false;
                        // Reads the office paired with this user by index. This relies on offArray
                        // having been filled for every SIU entry in the first loop.
                        offId = offArray[i];
                        // Counts collected SIU entries, not distinct users, and every SIU row gets
                        // the same value. One user in two offices plus another user in one office
                        // gives 3.
                        totUsers = cntMgrArray.Count;
                        // Numeric user ids are skipped in SIU, so no counts are run for them. The
                        // shared block below sees summaryLogCreated cleared, so no row is added
                        // for them.
                        if (!StringUtil.isNumeric(cntLocId))
                        {
                            String appTypeLD = string.Empty;
                            string query = string.Empty;
                            query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                            // The office filter is added only when the paired office is non-blank,
                            // and setStatementForDailyReport receives that same offId.
                            if (StringUtil.isNotBlank(offId)) query = query + (" AND OFFICE_ID=@OFFICE_ID");
                            query = query + (" GROUP BY USER_ID");
                            // The previous per-user command is disposed before it is replaced.
                            // Only the last one remains for the finally block to dispose.
                            if (stmntTemp != null) stmntTemp.Dispose();
                            stmntTemp = _daoImpl.CreateIDbCommand(connection, query);
                            // The shared parameter array is cleared, so setStatementForDailyReport
                            // receives null instead of the summary query's parameters.
                            cmntParameters = null;
                            setStatementForDailyReport(stmntTemp, cmntParameters, cntLocId, fromDate, toDate, offId);

                            dbResultSetTemp = stmntTemp.ExecuteReader();
                            totActivities = 0;
                            // Only the first row is read: the query is grouped by USER_ID and
                            // filtered to this user's activities. No row leaves the total at 0.
                            if (dbResultSetTemp.Read())
                            {
                                totActivities = totActivities + _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                            }
                            // Closed before the countForExtIntUser calls below start.
                            dbResultSetTemp.Close();

                            activId = new string[] { "NEW ACCOUNT",  "NEW ACCOUNT", "NEW INTRASTATE ACCOUNT", "NEW ACCOUNT", "NEW ACCOUNT", "NEW ACCOUNT", "UPDATE ACCOUNT" };
                            // Uses the caller's appType. The fleet, supplement, invoice and
                            // tax-return counts that follow pass a fixed letter in appTypeLD
                            // instead.
                            totAccounts = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "NEW CLIENT", "UPDATE CLIENT", "NEW CLIENT", "UPDATE CLIENT" };
                            totClients = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
                            // A fixed "I" replaces the caller's appType for this count. The next
                            // call repeats the same codes with "C", so the two totals are split by
                            // application type.
                            appTypeLD = "I";
                            totFleets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
                            appTypeLD = "C";
                            TotalCMVFleets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);


                            activId = new string[] { "ADD LOCATION" };
                            // The location count uses the caller's appType unchanged.
                            totalFtaxLicenses = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "NEW FLEET", "SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST","SUP_EOU","SUP_AVE","SUP_DEV","SUP_AJU","SUP_VCV","SUP_XFF","SUP_CMB","SUP_CVF","SUP_CVN","SUP_CFF","SUP_CFN","SUP_CWT","NEW ACCOUNT", "ADD DECALS","FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION", "AUDIT", "ADD VEHICLE", "REPLACE VEHICLE FROM", "REPLACE VEHICLE TO", "REPLACE VEHICLE", "CHANGE CARRIER TYPE", "CHANGE OPERATING AS", "CHANGE FLEET", "CHANGE TAXPAYER PROFILE", "COMBINED VEHICLE", 
                        "CONVERTED SUPPLEMENT", "AMEND VEHICLE WITH FEE", "AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE", "DELETE VEHICLE", "DUPLICATE LICENSE", "ERROR CORRECTION DO", "ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT", "RENEWAL", "STRAIGHT RENEWAL", "REPLACE VALIDATION STICKER", "REPLACE PLATE", "REPRINT TAX RETURN", "RENEWAL", "BUSINESS NAME CHANGE", "SECOND HALF PAYMENT", 
                        "VIN CORRECTION FROM", "VIN CORRECTION TO", "VIN CORRECTION", "VEHICLE REINSTATEMENT", "FLEET TO FLEET TRANSFER" };
                            appTypeLD = "I";
                            // Supplements are counted twice with the same code list: once under
                            // "I" into totSupplements and once under "C" into TotalCMVSupplements.
                            totSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "NEW FLEET", "SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST","SUP_EOU","SUP_AVE","SUP_DEV","SUP_AJU","SUP_VCV","SUP_XFF","SUP_CMB","SUP_CVF","SUP_CVN","SUP_CFF","SUP_CFN","SUP_CWT","NEW ACCOUNT", "ADD DECALS","FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION", "AUDIT", "ADD VEHICLE", "REPLACE VEHICLE FROM", "REPLACE VEHICLE TO", "REPLACE VEHICLE", "CHANGE CARRIER TYPE", "CHANGE OPERATING AS", "CHANGE FLEET", "CHANGE TAXPAYER PROFILE", "COMBINED VEHICLE", 
                        "CONVERTED SUPPLEMENT", "AMEND VEHICLE WITH FEE", "AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE", "DELETE VEHICLE", "DUPLICATE LICENSE", "ERROR CORRECTION DO", "ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT", "RENEWAL", "STRAIGHT RENEWAL", "REPLACE VALIDATION STICKER", "REPLACE PLATE", "REPRINT TAX RETURN", "RENEWAL", "BUSINESS NAME CHANGE", "SECOND HALF PAYMENT", 
                        "VIN CORRECTION FROM", "VIN CORRECTION TO", "VIN CORRECTION", "VEHICLE REINSTATEMENT", "FLEET TO FLEET TRANSFER" };
                            appTypeLD = "C";
                            TotalCMVSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "SUP_FTP", "SUP_FTP_U", "SUP_FTP_D", "SUP_CVT", "SUP_CVT_U", "SUP_CVT_D",
                    "SUP_CFT", "SUP_CFT_U", "SUP_CFT_D","SUP_SFT", "SUP_SFT_U", "SUP_SFT_D","SUP_SVT", "SUP_SVT_U", "SUP_SVT_D","SUP_WIP", "SUP_WIP_U", 
                    "SUP_WIP_D","SUP_UWT", "SUP_UWT_U", "SUP_UWT_D","SUP_WTP", "SUP_WTP_U", "SUP_WTP_D","SUP_TTP", "SUP_TTP_U", "SUP_TTP_D","SUP_DLT", 
                    "SUP_DLT_U", "SUP_DLT_D","SUP_W30", "SUP_W30_U", "SUP_W30_D","SUP_OTA", "SUP_OTA_U", "SUP_OTA_D","SUP_HSP", "SUP_HSP_U", "SUP_HSP_D","SUP_HAP", 
                    "SUP_HAP_U", "SUP_HAP_D","SUP_HAP_RWC", "SUP_HAP_BRWC","SUP_HMP", "SUP_HMP_U", "SUP_HMP_D","SUP_HMP_RWC", "SUP_HMP_BRWC" };
                            appTypeLD = "H";
                            // The SUP_* codes in this list are counted only under application type
                            // "H".
                            TotalEntPmtSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);


                            activId = new string[] { "RENEW LICENSE", "ADDITIONAL DECALS", "CHANGE NAME", "DUPLICATE LICENSE", "REINSTATEMENT" };
                            // The IFTA supplement codes are counted with the caller's appType, not
                            // a fixed letter.
                            totIftaSupplements = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            appTypeLD = "F";
                            activId = new string[] { "AMENDMENT RETURN", "AUDIT RETURN", "AUDIT PAYMENT", "CORRECTION RETURN", "ORIGINAL RETURN" };
                            // The same return codes are counted under "F" here and under "T" in
                            // the next call, giving two separate totals.
                            totTaxReturns = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "T";
                            activId = new string[] { "AMENDMENT RETURN", "AUDIT RETURN", "AUDIT PAYMENT", "CORRECTION RETURN", "ORIGINAL RETURN" };
                            totalFtaxTaxReturns = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "SIGN ON" };
                            // Sign-ons use the caller's appType, so with appType "ALL" or blank
                            // they are not split by application.
                            totSignons = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            appTypeLD = "H";
                            activId = new string[] { "INVOICE" };
                            // INVOICE is counted five times, under "H", "I", "C", "F" and "T",
                            // each into its own total.
                            TotalEntPmtInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "I";
                            activId = new string[] { "INVOICE" };
                            totInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "C";
                            activId = new string[] { "INVOICE" };
                            TotalCMVInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "F";
                            activId = new string[] { "INVOICE" };
                            totIftaInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "T";
                            activId = new string[] { "INVOICE" };
                            totFtaxInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "I";
                            activId = new string[] { "SRV" };
                            // isLtUpdt is switched on for both SRV vehicle counts and switched off
                            // again before the permit-vehicle count.
                            isLtUpdt = true;
                            totVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            appTypeLD = "C";
                            activId = new string[] { "SRV" };
                            isLtUpdt = true;
                            TotalCMVVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            isLtUpdt = false;
                            // Permit vehicles use a fixed "O" in their own variable, so appTypeLD
                            // keeps its previous value.
                            String appTypeDV = "O";
                            activId = new string[] { "ADD VEHICLE", "UPDATE VEHICLE" };
                            totPermitVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeDV, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "NEW PERMIT" };
                            // Permits are counted with the caller's appType.
                            totPermits = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            isLtUpdt = false;
                            activId = new string[] { "PAYMENT" };
                            totPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            // CANCEL PAYMENT is counted with isLtUpdt true, unlike PAYMENT just
                            // above. The next call resets the flag to false.
                            isLtUpdt = true;
                            activId = new string[] { "CANCEL PAYMENT" };
                            totCancelPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "IRP-POST PAYMENT" };
                            isLtUpdt = false;
                            appTypeLD = "I";
                            // IRP-POST PAYMENT is split under "I" and "C". IFTA, FTAX and PERMITS
                            // post payments use the caller's appType.
                            totPostPayments = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "IRP-POST PAYMENT" };
                            isLtUpdt = false;
                            appTypeLD = "C";
                            TotalCMVPostPaymnets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "PMT-POST PAYMENT" };
                            isLtUpdt = false;
                            appTypeLD = "H";
                            TotalEntPmtPostPaymnets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "IFTA-POST PAYMENT" };
                            isLtUpdt = false;
                            totIftaPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "FTAX-POST PAYMENT" };
                            isLtUpdt = false;
                            totalFtaxPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            activId = new string[] { "PERMITS-POST PAYMENT" };
                            isLtUpdt = false;
                            totalPermitsPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                            // This marks that the current SIU user has been counted, so the
                            // shared block adds its row.
                            summaryLogCreated = true;
                        }
                    }
                    else if (flag.Equals("SEU"))
                    {
                        // SEU runs the same kind of counts as SIU but does no numeric-id check and
                        // always uses the web-user office as offId.
                        String appTypeLD = string.Empty;
                        actLogDto = new ActivityLogDto();
                        // Every SEU user is counted against WebUserLocation, the office the first
                        // loop required for SEU.
                        offId = Constants.UtilSettings.WebUserLocation;
                        string query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        // offId is the web-user office here, so the office filter is added
                        // whenever that setting is non-blank.
                        if (StringUtil.isNotBlank(offId)) query = query + (" AND OFFICE_ID=@OFFICE_ID");
                        query = query + (" GROUP BY USER_ID");
                        if (stmntTemp != null) stmntTemp.Dispose();
                        stmntTemp = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        // Passes the current user and the fixed web-user office. The parameter
                        // array is null, as in SIU.
                        setStatementForDailyReport(stmntTemp, cmntParameters, cntLocId, fromDate, toDate, offId);
                        dbResultSetTemp = stmntTemp.ExecuteReader();
                        totActivities = 0;
                        // Reads only the first grouped row. totActivities stays 0 when the user
                        // has no matching rows.
                        if (dbResultSetTemp.Read())
                        {
                            totActivities = totActivities + _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                        }
                        dbResultSetTemp.Close();

                        activId = new string[] { "NEW CLIENT", "UPDATE CLIENT", "NEW CLIENT", "UPDATE CLIENT" };
                        // The SEU order differs from SIU (clients before accounts), but each total
                        // is a separate variable, so the order does not change the row.
                        totClients = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "NEW ACCOUNT", "NEW ACCOUNT", "NEW INTRASTATE ACCOUNT", "NEW ACCOUNT", "NEW ACCOUNT", "NEW ACCOUNT", "UPDATE ACCOUNT" };
                        totAccounts = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
                        appTypeLD = "I";
                        totFleets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
                        appTypeLD = "C";
                        TotalCMVFleets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);


                        activId = new string[] { "ADD LOCATION" };
                        totalFtaxLicenses = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "NEW FLEET", "SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST","SUP_EOU","SUP_AVE","SUP_DEV","SUP_AJU","SUP_VCV","SUP_XFF","SUP_CMB","SUP_CVF","SUP_CVN","SUP_CFF","SUP_CFN","SUP_CWT","NEW ACCOUNT", "ADD DECALS","FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION", "AUDIT", "ADD VEHICLE", "REPLACE VEHICLE FROM", "REPLACE VEHICLE TO", "REPLACE VEHICLE", "CHANGE CARRIER TYPE", "CHANGE OPERATING AS", "CHANGE FLEET", "CHANGE TAXPAYER PROFILE", "COMBINED VEHICLE", 
                    "CONVERTED SUPPLEMENT", "AMEND VEHICLE WITH FEE", "AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE", "DELETE VEHICLE", "DUPLICATE LICENSE", "ERROR CORRECTION DO", "ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT", "RENEWAL", "STRAIGHT RENEWAL", "REPLACE VALIDATION STICKER", "REPLACE PLATE", "REPRINT TAX RETURN", "RENEWAL", "BUSINESS NAME CHANGE", "SECOND HALF PAYMENT", 
                    "VIN CORRECTION FROM", "VIN CORRECTION TO", "VIN CORRECTION", "VEHICLE REINSTATEMENT", "FLEET TO FLEET TRANSFER" };
                        appTypeLD = "I";
                        totSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "NEW FLEET", "SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST","SUP_EOU","SUP_AVE","SUP_DEV","SUP_AJU","SUP_VCV","SUP_XFF","SUP_CMB","SUP_CVF","SUP_CVN","SUP_CFF","SUP_CFN","SUP_CWT","NEW ACCOUNT", "ADD DECALS","FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION", "AUDIT", "ADD VEHICLE", "REPLACE VEHICLE FROM", "REPLACE VEHICLE TO", "REPLACE VEHICLE", "CHANGE CARRIER TYPE", "CHANGE OPERATING AS", "CHANGE FLEET", "CHANGE TAXPAYER PROFILE", "COMBINED VEHICLE", 
                        "CONVERTED SUPPLEMENT", "AMEND VEHICLE WITH FEE", "AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE", "DELETE VEHICLE", "DUPLICATE LICENSE", "ERROR CORRECTION DO", "ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT", "RENEWAL", "STRAIGHT RENEWAL", "REPLACE VALIDATION STICKER", "REPLACE PLATE", "REPRINT TAX RETURN", "RENEWAL", "BUSINESS NAME CHANGE", "SECOND HALF PAYMENT", "VIN CORRECTION FROM", "VIN CORRECTION TO", "VIN CORRECTION", "VEHICLE REINSTATEMENT", "FLEET TO FLEET TRANSFER" };
                        appTypeLD = "C";
                        // The same supplement codes as the "I" count, tallied under "C".
                        TotalCMVSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "SUP_FTP", "SUP_FTP_U", "SUP_FTP_D", "SUP_CVT", "SUP_CVT_U", "SUP_CVT_D","SUP_CFT", "SUP_CFT_U", "SUP_CFT_D","SUP_SFT", "SUP_SFT_U", "SUP_SFT_D",
                        "SUP_SVT", "SUP_SVT_U", "SUP_SVT_D","SUP_WIP", "SUP_WIP_U", "SUP_WIP_D","SUP_UWT", "SUP_UWT_U", "SUP_UWT_D",
                        "SUP_WTP", "SUP_WTP_U", "SUP_WTP_D","SUP_TTP", "SUP_TTP_U", "SUP_TTP_D","SUP_DLT", "SUP_DLT_U", "SUP_DLT_D","SUP_W30", 
                        "SUP_W30_U", "SUP_W30_D","SUP_OTA", "SUP_OTA_U", "SUP_OTA_D","SUP_HSP", "SUP_HSP_U", "SUP_HSP_D","SUP_HAP", "SUP_HAP_U", 
                        "SUP_HAP_D","SUP_HAP_RWC", "SUP_HAP_BRWC","SUP_HMP", "SUP_HMP_U", "SUP_HMP_D","SUP_HMP_RWC", "SUP_HMP_BRWC" };
                        appTypeLD = "H";
                        TotalEntPmtSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "RENEW LICENSE", "ADDITIONAL DECALS", "CHANGE NAME", "DUPLICATE LICENSE", "REINSTATEMENT" };
                        totIftaSupplements = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        appTypeLD = "F";
                        activId = new string[] { "AMENDMENT RETURN", "AUDIT RETURN", "AUDIT PAYMENT", "CORRECTION RETURN", "ORIGINAL RETURN" };
                        totTaxReturns = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "T";
                        activId = new string[] { "AMENDMENT RETURN", "AUDIT RETURN", "AUDIT PAYMENT", "CORRECTION RETURN", "ORIGINAL RETURN" };
                        totalFtaxTaxReturns = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "SIGN ON" };
                        totSignons = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        appTypeLD = "I";
                        activId = new string[] { "INVOICE" };
                        // INVOICE is counted under "I", "C", "F", "T" and "H", each into its own
                        // total.
                        totInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "C";
                        activId = new string[] { "INVOICE" };
                        TotalCMVInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "F";
                        activId = new string[] { "INVOICE" };
                        totIftaInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "T";
                        activId = new string[] { "INVOICE" };
                        totFtaxInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "H";
                        activId = new string[] { "INVOICE" };
                        TotalEntPmtInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "I";
                        activId = new string[] { "SRV" };
                        isLtUpdt = true;
                        // SRV counts again run with isLtUpdt true for both "I" and "C". It is set
                        // back to false before the permit vehicles are counted.
                        totVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        appTypeLD = "C";
                        activId = new string[] { "SRV" };
                        isLtUpdt = true;
                        TotalCMVVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        isLtUpdt = false;
                        String appTypeD = "O";
                        activId = new string[] { "ADD VEHICLE", "UPDATE VEHICLE" };
                        totPermitVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeD, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "NEW PERMIT" };
                        totPermits = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        isLtUpdt = false;
                        activId = new string[] { "PAYMENT" };
                        totPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        isLtUpdt = true;
                        activId = new string[] { "CANCEL PAYMENT" };
                        // CANCEL PAYMENT is counted with isLtUpdt true. The following post-payment
                        // calls reset it to false.
                        totCancelPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "IRP-POST PAYMENT" };
                        isLtUpdt = false;
                        // In SEU the IRP post-payment count passes the caller's appType, where the
                        // SIU branch passes "I". The result goes to totPostPayments in both modes.
                        totPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "IFTA-POST PAYMENT" };
                        isLtUpdt = false;
                        totIftaPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "FTAX-POST PAYMENT" };
                        isLtUpdt = false;
                        totalFtaxPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "PERMITS-POST PAYMENT" };
                        isLtUpdt = false;
                        totalPermitsPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);

                        activId = new string[] { "PMT-POST PAYMENT" };
                        isLtUpdt = false;
                        appTypeLD = "H";
                        TotalEntPmtPostPaymnets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);

                        // Lets the shared block add a row for this SEU user. The flag stays true
                        // for every later iteration.
                        isDailyLtUpdate = true;
                    }
                    else if (flag.Equals("DLS"))
                    {
                        // DLS builds and adds its own row inside this branch, so the shared block
                        // below skips it.
                        actLogDto = new ActivityLogDto();
                        string query = string.Empty;
                        string appTypeLD = string.Empty;
                        // Reads the office paired with this user by index in the first loop.
                        offId = offArray[i];
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        // The office filter is added unless the stored office is literally "ALL"
                        // (any case).
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }

                        // Each DLS query sets a fixed application type. appTypeLD is never blank
                        // here, so the APPLICATION_TYPE condition is appended every time.
                        appTypeLD = "E";
                        query += " AND ACTIVITY_CODE in('SIGN ON','NEW CLIENT', 'UPDATE CLIENT', 'NEW CLIENT', 'UPDATE CLIENT','NEW ACCOUNT','NEW ACCOUNT','CANCEL PAYMENT','PAYMENT','UPDATE CLIENT','NEW SRVC PROVIDER','NEW CLIENT MERGE','BOND DEPOSIT','NEW BOND','UPDATE BOND')";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        // The original summary command is disposed and replaced by each DLS query
                        // in turn. The finally block disposes whichever command is assigned last.
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        // Unlike the first call, this passes the current user id, together with
                        // this user's office and the fixed application type.
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        totlExectvClients = 0;
                        // The count is stored only when a row comes back, so a user with none of
                        // these codes keeps the DTO's default activity total.
                        if (dbResultSetTemp.Read())
                        {
                            totlExectvClients = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                            actLogDto.setTotActivities(totlExectvClients);
                        }
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        appTypeLD = "H";
                        query += @" AND ACTIVITY_CODE in('INVOICE','PMT-POST PAYMENT','SUP_FTP', 'SUP_FTP_U', 'SUP_FTP_D', 'SUP_CVT', 'SUP_CVT_U', 'SUP_CVT_D', 
                        'SUP_CFT', 'SUP_CFT_U', 'SUP_CFT_D','SUP_SFT', 'SUP_SFT_U', 'SUP_SFT_D','SUP_SVT', 'SUP_SVT_U', 'SUP_SVT_D','SUP_WIP', 'SUP_WIP_U', 
                        'SUP_WIP_D','SUP_UWT', 'SUP_UWT_U', 'SUP_UWT_D','SUP_WTP', 'SUP_WTP_U', 'SUP_WTP_D','SUP_TTP', 'SUP_TTP_U', 'SUP_TTP_D','SUP_DLT', 
                        'SUP_DLT_U', 'SUP_DLT_D','SUP_W30', 'SUP_W30_U', 'SUP_W30_D','SUP_OTA', 'SUP_OTA_U', 'SUP_OTA_D','SUP_HSP', 'SUP_HSP_U', 'SUP_HSP_D','SUP_HAP', 
                        'SUP_HAP_U', 'SUP_HAP_D','SUP_HAP_RWC', 'SUP_HAP_BRWC','SUP_HMP', 'SUP_HMP_U', 'SUP_HMP_D','SUP_HMP_RWC', 'SUP_HMP_BRWC')";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        // The "H" total is assigned even when no row is read, so the DTO always
                        // receives 0 or the count here.
                        totlExectvEntPmtAccounts = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlExectvEntPmtAccounts = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                        }
                        actLogDto.TotalEntPmtActivities = totlExectvEntPmtAccounts;
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        appTypeLD = "I";
                        // This code list mixes account, fleet, supplement, invoice and payment
                        // codes for "I". SRV codes are counted by the separate LIKE query that
                        // follows.
                        query += " AND ACTIVITY_CODE in('NEW ACCOUNT','UPDATE ACCOUNT','NEW FLEET','NEW SUPPLEMENT','IRP-CANCEL PAYMENT','SUP_RWC','SUP_REI','SUP_EOD_VEH','SUP_EOD_DIST','SUP_EOU','SUP_AVE','SUP_DEV','SUP_AJU','SUP_VCV','SUP_XFF','SUP_CMB','SUP_CVF','SUP_CVN','SUP_CFF','SUP_CFN','SUP_CWT','INVOICE','IRP-POST PAYMENT','IRP-PAYMENT CANCEL','SUPPLEMENT CANCEL','PAYMENT CANCEL-SUPP','INVOICE CANCEL','UPDATE FLEET','NEW FLEET','ADD DECALS', 'FLEET TO FLEET TRANSFER FROM','NEW FLEET','FLEET TO FLEET TRANSFER TO','ADD JURISDICTION','AUDIT','ADD VEHICLE', 'REPLACE VEHICLE FROM','REPLACE VEHICLE TO','REPLACE VEHICLE','CHANGE CARRIER TYPE','CHANGE OPERATING AS','CHANGE FLEET','CHANGE TAXPAYER PROFILE','COMBINED VEHICLE','CONVERTED SUPPLEMENT','AMEND VEHICLE WITH FEE','AMEND VEHICLE WITHOUT FEE','WEIGHT GROUP CHANGE','DELETE VEHICLE','DUPLICATE LICENSE','ERROR CORRECTION DO','ERROR CORRECTION UNDO','REPLACE CAB CARD','REINSTATEMENT','RENEWAL','STRAIGHT RENEWAL','REPLACE VALIDATION STICKER','REPLACE PLATE','REPRINT TAX RETURN','RENEWAL','BUSINESS NAME CHANGE','SECOND HALF PAYMENT', 'VIN CORRECTION FROM','VIN CORRECTION TO','VIN CORRECTION','VEHICLE REINSTATEMENT','FLEET TO FLEET TRANSFER')";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        totlExectvIrpAccounts = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlExectvIrpAccounts = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                        }
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        // Matches any activity code that contains SRV, restricted to "I". It is
                        // added to the listed-code count below.
                        query += @" AND ACTIVITY_CODE LIKE '%SRV%'"; appTypeLD = "I";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        int totlSrvActvIrp = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlSrvActvIrp = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                        }

                        // IRP activities are the sum of the listed-code count and the SRV count. 5
                        // listed plus 2 SRV gives 7. The sum is stored even when both are 0.
                        actLogDto.setTotIrpActivities(totlSrvActvIrp + totlExectvIrpAccounts);
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        appTypeLD = "C";
                        // The "C" list also includes 'NEW INTRASTATE ACCOUNT', which the "I" list
                        // above does not.
                        query += " AND ACTIVITY_CODE in('NEW ACCOUNT','NEW INTRASTATE ACCOUNT','UPDATE ACCOUNT','NEW FLEET','NEW SUPPLEMENT','IRP-CANCEL PAYMENT','SUP_RWC','SUP_REI','SUP_EOD_VEH','SUP_EOD_DIST','SUP_EOU','SUP_AVE','SUP_DEV','SUP_AJU','SUP_VCV','SUP_XFF','SUP_CMB','SUP_CVF','SUP_CVN','SUP_CFF','SUP_CFN','SUP_CWT','INVOICE','IRP-POST PAYMENT','IRP-PAYMENT CANCEL','SUPPLEMENT CANCEL','PAYMENT CANCEL-SUPP','INVOICE CANCEL','UPDATE FLEET','NEW FLEET','ADD DECALS', 'FLEET TO FLEET TRANSFER FROM','NEW FLEET','FLEET TO FLEET TRANSFER TO','ADD JURISDICTION','AUDIT','ADD VEHICLE', 'REPLACE VEHICLE FROM','REPLACE VEHICLE TO','REPLACE VEHICLE','CHANGE CARRIER TYPE','CHANGE OPERATING AS','CHANGE FLEET','CHANGE TAXPAYER PROFILE','COMBINED VEHICLE','CONVERTED SUPPLEMENT','AMEND VEHICLE WITH FEE','AMEND VEHICLE WITHOUT FEE','WEIGHT GROUP CHANGE','DELETE VEHICLE','DUPLICATE LICENSE','ERROR CORRECTION DO','ERROR CORRECTION UNDO','REPLACE CAB CARD','REINSTATEMENT','RENEWAL','STRAIGHT RENEWAL','REPLACE VALIDATION STICKER','REPLACE PLATE','REPRINT TAX RETURN','RENEWAL','BUSINESS NAME CHANGE','SECOND HALF PAYMENT', 'VIN CORRECTION FROM','VIN CORRECTION TO','VIN CORRECTION','VEHICLE REINSTATEMENT','FLEET TO FLEET TRANSFER')";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        TotalCMVActivities = 0;
                        if (dbResultSetTemp.Read())
                        {
                            TotalCMVActivities = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                        }
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        query += @" AND ACTIVITY_CODE LIKE '%SRV%'"; appTypeLD = "C";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        int totlSrvActvCMV = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlSrvActvCMV = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                        }
                        // CMV activities are the listed "C" count plus the SRV "C" count. 4 plus 0
                        // gives 4.
                        actLogDto.TotalCMVActivities = totlSrvActvCMV + TotalCMVActivities;
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        appTypeLD = "F";
                        // "F" activities come from this list of license, return, invoice and
                        // payment codes. The total is stored only when a row is read.
                        query += " AND ACTIVITY_CODE in('NEW ACCOUNT','RENEW LICENSE','CONTINUE LICENSE','ADDITIONAL DECALS','CHANGE NAME','DUPLICATE LICENSE','REINSTATEMENT','ORIGINAL RETURN','AMENDMENT RETURN','CORRECTION RETURN','AUDIT RETURN','INVOICE','IFTA-POST PAYMENT','PAYMENT CANCEL-SUPP','IFTA-PAYMENT CANCEL','PAYMENT CANCEL-TAX','UPDATE LICENSE','UPDATE ACCOUNT')";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        totlExectvIftaAccounts = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlExectvIftaAccounts = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                            actLogDto.setTotIftaActivities(totlExectvIftaAccounts);
                        }
                        dbResultSetTemp.Close();

                        query = string.Empty;
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        appTypeLD = "T";
                        // "T" activities are counted from their own code list. The total is stored
                        // only when a row is read.
                        query += " AND ACTIVITY_CODE in('NEW ACCOUNT','ORIGINAL RETURN','AMENDMENT RETURN','CORRECTION RETURN','INVOICE','FTAX-POST PAYMENT','FTAX-CANCEL PAYMENT','PAYMENT CANCEL-TAX','UPDATE LOCATION','UPDATE ACCOUNT','ADD LOCATION')";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        totlExectvFtaxAccounts = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlExectvFtaxAccounts = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                            actLogDto.setTotFtaxActivities(totlExectvFtaxAccounts);
                        }
                        dbResultSetTemp.Close();

                        // The "O" query has no ACTIVITY_CODE restriction, so it counts every
                        // activity of the user under that application type.
                        query = SQL_GET_TOT_ACTIVITIES_FOR_SUMMARY_DAILY;
                        if (!StringUtil.equalsIgnoreCase(offId, "ALL"))
                        {
                            query += " AND OFFICE_ID=@OFFICE_ID";
                        }
                        appTypeLD = "O";
                        if (StringUtil.isNotBlank(appTypeLD))
                        {
                            query += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        }
                        query += " GROUP BY USER_ID";
                        if (statement != null) statement.Dispose();
                        statement = _daoImpl.CreateIDbCommand(connection, query);
                        cmntParameters = null;
                        setStatementForInternalUser(statement, cmntParameters, fromDate, toDate, offId, appTypeLD, cntLocId);
                        dbResultSetTemp = statement.ExecuteReader();
                        totlExectvPermitAccounts = 0;
                        if (dbResultSetTemp.Read())
                        {
                            totlExectvPermitAccounts = _daoImpl.getIntValue(dbResultSetTemp, "TOTACTIVITIES");
                            actLogDto.setTotPermitActivities(totlExectvPermitAccounts);
                        }
                        dbResultSetTemp.Close();
                        // From here on the DTO fields are filled by countForExtIntUser calls. Each
                        // nonzero count overwrites AppType with its own letter.
                        appTypeLD = string.Empty;
                        isLtUpdt = false;
                        activId = new string[] { "NEW CLIENT", "UPDATE CLIENT", "NEW CLIENT", "UPDATE CLIENT" };
                        totClientsV = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.setOfficeId(offId);
                        // The user id and office are set together with the client count. userId is
                        // set again unchanged with the tax returns below.
                        actLogDto.setTotClients(totClientsV);
                        actLogDto.setUserId(cntLocId);
                        if (totClientsV > 0) actLogDto.AppType = "E";

                        isLtUpdt = false;
                        appTypeLD = "I";
                        activId = new string[] { "NEW ACCOUNT", "NEW INTRASTATE ACCOUNT", "NEW ACCOUNT", "UPDATE ACCOUNT" };
                        totIrpAccounts = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.setTotIrpAccounts(totIrpAccounts);
                        // AppType ends up as the letter of the last nonzero count in this
                        // sequence. If only clients (3) and IFTA accounts (2) are nonzero, it is
                        // set to "E" and then to "F". If every count is 0, AppType is never set.
                        if (totIrpAccounts > 0) actLogDto.AppType = "I";

                        isLtUpdt = false;
                        appTypeLD = "C";
                        activId = new string[] { "NEW ACCOUNT", "NEW INTRASTATE ACCOUNT", "NEW ACCOUNT", "UPDATE ACCOUNT" };
                        TotalCMVAccounts = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCMVAccounts = TotalCMVAccounts;
                        if (TotalCMVAccounts > 0) actLogDto.AppType = "C";

                        isLtUpdt = false;
                        activId = new string[] { "NEW ACCOUNT" };
                        appTypeLD = "F";
                        totIftaAccounts = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.setTotIftaAccounts(totIftaAccounts);
                        if (totIftaAccounts > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "NEW ACCOUNT" };
                        appTypeLD = "T";
                        totalFtaxAccounts = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.setTotalFtaxAccounts(totalFtaxAccounts);
                        if (totalFtaxAccounts > 0) actLogDto.AppType = "T";

                        // Permit counts run only when Constants.IsPermitAppPresent is true.
                        // Otherwise their totals and DTO fields are left untouched.
                        if (Constants.IsPermitAppPresent)
                        {
                            isLtUpdt = false;
                            activId = new string[] { "NEW ACCOUNT" };
                            appTypeLD = "O";
                            totalPermitsAccounts = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                            actLogDto.setTotPermitsAccounts(totalPermitsAccounts);
                            if (totalPermitsAccounts > 0) actLogDto.AppType = "O";
                        }


                        isLtUpdt = false;
                        appTypeLD = "I";
                        activId = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
                        totFleets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.setTotFleets(totFleets);
                        if (totFleets > 0) actLogDto.AppType = "I";

                        isLtUpdt = false;
                        appTypeLD = "C";
                        activId = new string[] { "NEW FLEET", "SUP_RWC", "UPDATE FLEET", "NEW FLEET" };
                        TotalCMVFleets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCMVFleets = TotalCMVFleets;
                        if (TotalCMVFleets > 0) actLogDto.AppType = "C";

                        isLtUpdt = false;
                        activId = new string[] { "CONTINUE LICENSE", "RENEW LICENSE" };
                        // Licenses use the caller's appType, but a nonzero count still sets
                        // AppType to "F".
                        totLicenses = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.setTotLicenses(totLicenses);
                        if (totLicenses > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "ADD LOCATION" };
                        totalFtaxLicenses = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalFtaxLicenses = totalFtaxLicenses;
                        if (totalFtaxLicenses > 0) actLogDto.AppType = "T";

                        if (Constants.IsPermitAppPresent)
                        {
                            isLtUpdt = false;
                            activId = new string[] { "NEW PERMIT" };
                            totPermits = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                            actLogDto.TotalPermits = totPermits;
                            if (totPermits > 0) actLogDto.AppType = "O";
                        }

                        isLtUpdt = false;
                        appTypeLD = "H";
                        activId = new string[] { "SUP_FTP", "SUP_FTP_U", "SUP_FTP_D", "SUP_CVT", "SUP_CVT_U", "SUP_CVT_D", "SUP_CFT", "SUP_CFT_U", "SUP_CFT_D","SUP_SFT", "SUP_SFT_U", "SUP_SFT_D",
                        "SUP_SVT", "SUP_SVT_U", "SUP_SVT_D","SUP_WIP", "SUP_WIP_U", "SUP_WIP_D","SUP_UWT", "SUP_UWT_U", "SUP_UWT_D",
                        "SUP_WTP", "SUP_WTP_U", "SUP_WTP_D","SUP_TTP", "SUP_TTP_U", "SUP_TTP_D","SUP_DLT", "SUP_DLT_U", "SUP_DLT_D","SUP_W30", 
                        "SUP_W30_U", "SUP_W30_D","SUP_OTA", "SUP_OTA_U", "SUP_OTA_D","SUP_HSP", "SUP_HSP_U", "SUP_HSP_D","SUP_HAP", "SUP_HAP_U", 
                        "SUP_HAP_D","SUP_HAP_RWC", "SUP_HAP_BRWC","SUP_HMP", "SUP_HMP_U", "SUP_HMP_D","SUP_HMP_RWC", "SUP_HMP_BRWC" };
                        TotalEntPmtSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalEntPmtSupplements = TotalEntPmtSupplements;
                        if (TotalEntPmtSupplements > 0) actLogDto.AppType = "H";

                        isLtUpdt = false;
                        appTypeLD = "I";
                        // This "I" supplement list starts with "NEW ACCOUNT", which the SIU and
                        // SEU supplement lists do not include.
                        activId = new string[] { "NEW ACCOUNT", "NEW FLEET", "SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST","SUP_EOU","SUP_AVE","SUP_DEV","SUP_AJU","SUP_VCV","SUP_XFF","SUP_CMB","SUP_CVF","SUP_CVN","SUP_CFF","SUP_CFN","SUP_CWT","NEW ACCOUNT", "ADD DECALS","FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION", "AUDIT", "ADD VEHICLE", "REPLACE VEHICLE FROM", "REPLACE VEHICLE TO", "REPLACE VEHICLE", "CHANGE CARRIER TYPE", "CHANGE OPERATING AS", "CHANGE FLEET", "CHANGE TAXPAYER PROFILE", "COMBINED VEHICLE", 
                        "CONVERTED SUPPLEMENT", "AMEND VEHICLE WITH FEE", "AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE", "DELETE VEHICLE", "DUPLICATE LICENSE", "ERROR CORRECTION DO", "ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT", "RENEWAL", "STRAIGHT RENEWAL", "REPLACE VALIDATION STICKER", "REPLACE PLATE", "REPRINT TAX RETURN", "RENEWAL", "BUSINESS NAME CHANGE", "SECOND HALF PAYMENT", "VIN CORRECTION FROM", "VIN CORRECTION TO", "VIN CORRECTION", "VEHICLE REINSTATEMENT", "FLEET TO FLEET TRANSFER" };
                        totSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalIrpSupplements = totSupplements;
                        if (totSupplements > 0) actLogDto.AppType = "I";

                        isLtUpdt = false;
                        appTypeLD = "C";
                        activId = new string[] { "NEW ACCOUNT", "NEW FLEET", "SUP_RWC","SUP_REI","SUP_EOD_VEH","SUP_EOD_DIST","SUP_EOU","SUP_AVE","SUP_DEV","SUP_AJU","SUP_VCV","SUP_XFF","SUP_CMB","SUP_CVF","SUP_CVN","SUP_CFF","SUP_CFN","SUP_CWT",
                    "NEW ACCOUNT", "ADD DECALS","FLEET TO FLEET TRANSFER FROM", "NEW FLEET", "FLEET TO FLEET TRANSFER TO", "ADD JURISDICTION", "AUDIT", "ADD VEHICLE", "REPLACE VEHICLE FROM", "REPLACE VEHICLE TO", 
                    "REPLACE VEHICLE", "CHANGE CARRIER TYPE", "CHANGE OPERATING AS", "CHANGE FLEET", "CHANGE TAXPAYER PROFILE", "COMBINED VEHICLE", 
                    "CONVERTED SUPPLEMENT", "AMEND VEHICLE WITH FEE", "AMEND VEHICLE WITHOUT FEE", "WEIGHT GROUP CHANGE", "DELETE VEHICLE", "DUPLICATE LICENSE", "ERROR CORRECTION DO", "ERROR CORRECTION UNDO", "REPLACE CAB CARD", "REINSTATEMENT", "RENEWAL", "STRAIGHT RENEWAL", "REPLACE VALIDATION STICKER", "REPLACE PLATE", "REPRINT TAX RETURN", "RENEWAL", "BUSINESS NAME CHANGE", "SECOND HALF PAYMENT", 
                    "VIN CORRECTION FROM", "VIN CORRECTION TO", "VIN CORRECTION", "VEHICLE REINSTATEMENT", "FLEET TO FLEET TRANSFER" };
                        TotalCMVSupplements = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCMVSupplements = TotalCMVSupplements;
                        if (TotalCMVSupplements > 0) actLogDto.AppType = "C";

                        isLtUpdt = false;
                        activId = new string[] { "RENEW LICENSE", "ADDITIONAL DECALS", "CHANGE NAME", "DUPLICATE LICENSE", "REINSTATEMENT" };
                        totIftaSupplements = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalIftaSupplements = totIftaSupplements;
                        if (totIftaSupplements > 0) actLogDto.AppType = "F";

                        if (Constants.IsPermitAppPresent)
                        {
                            isLtUpdt = false;
                            activId = new string[] { "OVERRIDE AMENDMENT", "AMENDMENT", "CANCELLATION", "HOLD" };
                            totalPermitSupplements = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                            actLogDto.TotalPermitSupplements = totalPermitSupplements;
                            if (totalPermitSupplements > 0) actLogDto.AppType = "O";
                        }

                        isLtUpdt = false;
                        activId = new string[] { "ORIGINAL RETURN" };
                        appTypeLD = "F";
                        totTaxReturns = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalTaxReturns = totTaxReturns;
                        actLogDto.setUserId(cntLocId);
                        if (totTaxReturns > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "ORIGINAL RETURN" };
                        appTypeLD = "T";
                        totalFtaxTaxReturns = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotaFtaxlTaxReturns = totalFtaxTaxReturns;
                        actLogDto.setUserId(cntLocId);
                        if (totalFtaxTaxReturns > 0) actLogDto.AppType = "T";

                        isLtUpdt = false;
                        activId = new string[] { "AMENDMENT RETURN" };
                        appTypeLD = "F";
                        totAmendments = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalAmendments = totAmendments;
                        if (totAmendments > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "AMENDMENT RETURN" };
                        appTypeLD = "T";
                        totalFtaxAmendments = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalFtaxAmendments = totalFtaxAmendments;
                        if (totalFtaxAmendments > 0) actLogDto.AppType = "T";

                        isLtUpdt = false;
                        activId = new string[] { "CORRECTION RETURN" };
                        appTypeLD = "F";
                        totCorrections = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCorrections = totCorrections;
                        if (totCorrections > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "CORRECTION RETURN" };
                        appTypeLD = "T";
                        totalFtaxCorrections = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalFtaxCorrections = totalFtaxCorrections;
                        if (totalFtaxCorrections > 0) actLogDto.AppType = "T";

                        isLtUpdt = false;
                        activId = new string[] { "AUDIT RETURN" };
                        // Audits use the caller's appType. A nonzero count sets AppType to "F".
                        totAudits = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalAudits = totAudits;
                        if (totAudits > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "SIGN ON" };
                        totSignons = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotSignOns = totSignons;
                        if (totSignons > 0) actLogDto.AppType = "E";

                        isLtUpdt = false;
                        activId = new string[] { "INVOICE" };
                        appTypeLD = "H";
                        TotalEntPmtInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalEntPmtInvoices = TotalEntPmtInvoices;
                        if (TotalEntPmtInvoices > 0) actLogDto.AppType = "H";

                        isLtUpdt = false;
                        activId = new string[] { "INVOICE" };
                        appTypeLD = "I";
                        totIrpInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotIrpInvoices = totIrpInvoices;
                        if (totIrpInvoices > 0) actLogDto.AppType = "I";

                        isLtUpdt = false;
                        activId = new string[] { "INVOICE" };
                        appTypeLD = "C";
                        TotalCMVInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCMVInvoices = TotalCMVInvoices;
                        if (TotalCMVInvoices > 0) actLogDto.AppType = "C";

                        isLtUpdt = false;
                        activId = new string[] { "INVOICE" };
                        appTypeLD = "F";
                        totIftaInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotIftaInvoices = totIftaInvoices;
                        if (totIftaInvoices > 0) actLogDto.AppType = "F";

                        isLtUpdt = false;
                        activId = new string[] { "INVOICE" };
                        appTypeLD = "T";
                        totFtaxInvoices = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotFtaxInvoices = totFtaxInvoices;
                        if (totFtaxInvoices > 0) actLogDto.AppType = "T";

                        if (Constants.IsPermitAppPresent)
                        {
                            isLtUpdt = false;
                            activId = new string[] { "INVOICE" };
                            String permitAppType = "O";
                            totPermitInvoices = countForExtIntUser(fromDate, toDate, offId, permitAppType, activId, cntLocId, isLtUpdt);
                            actLogDto.TotPermitInvoices = totPermitInvoices;
                            if (totPermitInvoices > 0) actLogDto.AppType = "O";
                        }

                        // DLS vehicle counts use SRV with isLtUpdt true, as in the other modes.
                        isLtUpdt = true;
                        activId = new string[] { "SRV" };
                        appTypeLD = "I";
                        totVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalVehicles = totVehicles;
                        if (totVehicles > 0) actLogDto.AppType = "I";

                        isLtUpdt = true;
                        activId = new string[] { "SRV" };
                        appTypeLD = "C";
                        TotalCMVVehicles = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCMVVehicles = TotalCMVVehicles;
                        if (TotalCMVVehicles > 0) actLogDto.AppType = "C";


                        isLtUpdt = false;
                        activId = new string[] { "PAYMENT" };
                        totPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotPayments = totPayments;
                        if (totPayments > 0) actLogDto.AppType = "E";

                        isLtUpdt = true;
                        activId = new string[] { "CANCEL PAYMENT" };
                        totCancelPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotPaymentsCancel = totCancelPayments;
                        if (totCancelPayments > 0) actLogDto.AppType = "E";

                        // In DLS every post-payment count runs with isLtUpdt true, where SIU and
                        // SEU pass false.
                        isLtUpdt = true;
                        activId = new string[] { "PMT-POST PAYMENT" };
                        appTypeLD = "H";
                        TotalEntPmtPostPaymnets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalEntPmtPostPaymnets = TotalEntPmtPostPaymnets;
                        if (TotalEntPmtPostPaymnets > 0) actLogDto.AppType = "H";

                        isLtUpdt = true;
                        activId = new string[] { "IRP-POST PAYMENT" };
                        // Uses the caller's appType, but a nonzero count sets AppType to "I".
                        totPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotPostPaymnets = totPostPayments;
                        if (totPostPayments > 0) actLogDto.AppType = "I";

                        isLtUpdt = true;
                        activId = new string[] { "IRP-POST PAYMENT" };
                        appTypeLD = "C";
                        TotalCMVPostPaymnets = countForExtIntUser(fromDate, toDate, offId, appTypeLD, activId, cntLocId, isLtUpdt);
                        actLogDto.TotalCMVPostPaymnets = TotalCMVPostPaymnets;
                        if (TotalCMVPostPaymnets > 0) actLogDto.AppType = "C";

                        isLtUpdt = true;
                        activId = new string[] { "IFTA-POST PAYMENT" };
                        totIftaPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotIftaPostPaymnets = totIftaPostPayments;
                        if (totIftaPostPayments > 0) actLogDto.AppType = "F";

                        isLtUpdt = true;
                        activId = new string[] { "FTAX-POST PAYMENT" };
                        totalFtaxPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                        actLogDto.TotFtaxPostPaymnets = totalFtaxPostPayments;
                        if (totalFtaxPostPayments > 0) actLogDto.AppType = "T";

                        if (Constants.IsPermitAppPresent)
                        {
                            isLtUpdt = true;
                            activId = new string[] { "PERMITS-POST PAYMENT" };
                            totalPermitsPostPayments = countForExtIntUser(fromDate, toDate, offId, appType, activId, cntLocId, isLtUpdt);
                            actLogDto.TotPermitsPostPaymnets = totalPermitsPostPayments;
                            if (totalPermitsPostPayments > 0) actLogDto.AppType = "O";
                        }
                        // The row is added as soon as the user's counts are done.
                        // summaryLogCreated is set afterwards, but the shared block is skipped for
                        // DLS.
                        activitiesLog.Add(actLogDto);
                        summaryLogCreated = true;
                    }
                    // Non-DLS modes add their row here, once the current SIU user or any SEU user has
                    // been counted. Totals that were never assigned in the current mode are written as
                    // their starting 0.
                    if (flag != "DLS")
                    {
                        if (summaryLogCreated || isDailyLtUpdate)
                        {
                            actLogDto.setTotActivities(totActivities);
                            actLogDto.setTotIrpAccounts(totIrpAccounts);
                            actLogDto.setTotIftaAccounts(totIftaAccounts);
                            actLogDto.setTotalFtaxAccounts(totalFtaxAccounts);
                            actLogDto.setTotPermitsAccounts(totalPermitsAccounts);
                            actLogDto.setTotPermitVehicles(totPermitVehicles);
                            actLogDto.setTotClients(totClients);
                            actLogDto.setTotFleets(totFleets);
                            actLogDto.setTotLicenses(totLicenses);
                            actLogDto.setTotFtaxLicenses(totalFtaxLicenses);
                            actLogDto.setTotPermits(totPermits);
                            actLogDto.setTotalAmendments(totAmendments);
                            actLogDto.setTotalFtaxAmendments(totalFtaxAmendments);
                            actLogDto.setTotSupplements(totSupplements);
                            actLogDto.setTotIftaSupplements(totIftaSupplements);
                            actLogDto.setTotalTaxReturns(totTaxReturns);
                            actLogDto.setTotalFtaxTaxReturns(totalFtaxTaxReturns);
                            // totUsers is assigned only in SIU, where it is the number of
                            // collected entries. SEU rows carry 0.
                            actLogDto.setTotUsers(totUsers);
                            actLogDto.setTotSignons(totSignons);
                            actLogDto.setTotInvoices(totInvoices);
                            actLogDto.setTotIftaInvoices(totIftaInvoices);
                            actLogDto.setTotFtaxInvoices(totFtaxInvoices);
                            actLogDto.setToPayments(totPayments);
                            actLogDto.setTotVehicles(totVehicles);
                            actLogDto.setTotPostPayments(totPostPayments);
                            actLogDto.setTotIftaPostPayments(totIftaPostPayments);
                            actLogDto.setTotFtaxPostPayments(totalFtaxPostPayments);
                            actLogDto.setTotPermitsPostPayments(totalPermitsPostPayments);
                            actLogDto.setToPaymentsCancel(totCancelPayments);
                            // Only SIU and SEU assign totAccounts, and it uses the caller's
                            // appType, so this field is not split by application type.
                            actLogDto.setTotAccounts(totAccounts);
                            actLogDto.TotalCMVAccounts = TotalCMVAccounts;
                            actLogDto.TotalCMVFleets = TotalCMVFleets;
                            actLogDto.TotalCMVSupplements = TotalCMVSupplements;
                            actLogDto.TotalCMVInvoices = TotalCMVInvoices;
                            actLogDto.TotalCMVVehicles = TotalCMVVehicles;
                            actLogDto.TotalCMVPostPaymnets = TotalCMVPostPaymnets;
                            actLogDto.TotalEntPmtAccounts = TotalEntPmtAccounts;
                            actLogDto.TotalEntPmtSupplements = TotalEntPmtSupplements;
                            actLogDto.TotalEntPmtInvoices = TotalEntPmtInvoices;
                            actLogDto.TotalEntPmtVehicles = TotalEntPmtVehicles;
                            actLogDto.TotalEntPmtPostPaymnets = TotalEntPmtPostPaymnets;
                            // Adds the SIU or SEU row. In SEU this runs for every user, because
                            // isDailyLtUpdate never goes back to false.
                            activitiesLog.Add(actLogDto);
                        }
                    }
                }
            }
            catch (DbException dbException)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getSummActivitiesForIntOrExtUser() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + dbException.Message, dbException);
                throw new DaoException("Exception @ ActivityLogDaoSql.getSummActivitiesForIntOrExtUser() @ " + dbException.Message, dbException);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getSummActivitiesForIntOrExtUser() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + e.Message, e);
                throw new DaoException("Exception @ ActivityLogDaoSql.getSummActivitiesForIntOrExtUser() @ " + e.Message, e);
            }
            finally
            {
                // Readers are closed first, then commands disposed, and the connection closed
                // last. Each step is skipped when its object was never created.
                if (dbResultSet != null) dbResultSet.Close();
                if (dbResultSetCount != null) dbResultSetCount.Close();
                if (dbResultSetTemp != null) dbResultSetTemp.Close();
                if (statement != null) statement.Dispose();
                if (stmntCount != null) stmntCount.Dispose();
                if (stmntTemp != null) stmntTemp.Dispose();
                if (stmntTotalCnt != null) stmntTotalCnt.Dispose();
                if (connection != null) connection.Close();
            }
            // Reached only on success, since both catch blocks rethrow.
            logger.debug("exiting ActivityLogDaoSql.getSummActivitiesForIntOrExtUser()");
            // The array is empty when the first query returns no rows, when flag matches no
            // branch, or when every SIU user id is numeric.
            return activitiesLog.ToArray();
        }
    }
}
