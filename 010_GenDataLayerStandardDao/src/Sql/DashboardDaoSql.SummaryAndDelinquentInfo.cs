/*
 * Reads dashboard data from the database: weekly revenue rows, a per-user daily activity log,
 * batch process logs, paged per-account summaries for IRP, IFTA, fuel tax and permits, and paged
 * IFTA and fuel tax delinquency lists. Every method follows the same pattern: open a connection
 * from _daoImpl, build the SQL and its parameter array, execute or fill, then close the connection
 * and dispose the command in finally. The paged methods append optional AND filters to a base
 * query, size the parameter array to match those filters, and hand the final text to
 * _daoImpl.givePagedCount and givePaged. Any failure is logged as fatal and rethrown as a new
 * Exception whose message carries the original message, with the original kept as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class DashboardDaoSql : BasicDao, DashboardDao
    {
        /// <summary>
        /// Returns one WidgetsVO per result row, holding the paid amount and payment year, for the
        /// given office and date range; an empty list is returned when no rows match.
        /// </summary>
        public List<WidgetsVO> getRevenueForWeekByPaymentDate(DateTime fromDate, DateTime toDate, String officeId)
        {
            logger.debug("Entering of DashboardDaoSql.getRevenueForWeekByPaymentDate() ");
            List<WidgetsVO> revenueForWeekByPaymentDatelist = new List<WidgetsVO>();
            IDbConnection conn = null;
            IDbCommand getRevenueForWeekByPaymentDateCmd = null;
            IDataReader reader = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                getRevenueForWeekByPaymentDateCmd = _daoImpl.CreateIDbCommand(conn, GET_REVENUE_FOR_WEEK_BY_PAYMENT_DATE);
                // The array holds exactly three slots, matching the three PopulateIDbDataParameter
                // calls below; adding a parameter means raising this size too.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getRevenueForWeekByPaymentDateCmd, 3);
                int i = 0;
                // Only the date part is kept, so a fromDate with a time of day still starts at
                // midnight of that day.
                _daoImpl.PopulateIDbDataParameter(param[i++], "FROM_DATE", fromDate.Date);
                // Adding a day to the date-only value turns an inclusive end day into an exclusive
                // upper bound: a toDate at any time on day D becomes midnight starting day D+1, so
                // every timestamp during day D is still covered.
                _daoImpl.PopulateIDbDataParameter(param[i++], "TO_DATE", toDate.Date.AddDays(1));
                _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", officeId);
                _daoImpl.AddRange(getRevenueForWeekByPaymentDateCmd, param);

                reader = getRevenueForWeekByPaymentDateCmd.ExecuteReader();

                while (reader.Read())
                {
                    WidgetsVO vo = new WidgetsVO();
                    // Column names here must match the aliases produced by
                    // GET_REVENUE_FOR_WEEK_BY_PAYMENT_DATE.
                    vo.FinPayAmt = _daoImpl.getDecimalValue(reader, "PAY_AMT");
                    vo.FinPayYear = _daoImpl.getShortValue(reader, "PAY_YEAR");
                    revenueForWeekByPaymentDatelist.Add(vo);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getRevenueForWeekByPaymentDate() from database.", exception);

                throw new Exception("Exception while DashboardDaoSql.getRevenueForWeekByPaymentDate() from database." + exception.Message, exception);
            }
            finally
            {
                // The reader is closed before its command is disposed and the connection closed,
                // and each step is guarded because an earlier failure can leave any of them null.
                if (reader != null)
                    reader.Close();
                if (getRevenueForWeekByPaymentDateCmd != null)
                    getRevenueForWeekByPaymentDateCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Existing of DashboardDaoSql.getRevenueForWeekByPaymentDate() ");
            return revenueForWeekByPaymentDatelist;
        }


        /// <summary>
        /// Builds one UNION query of activity counts (application type, activity label, count) for
        /// the logged-in user, where the IFTA and fuel tax sections are included only when those
        /// applications are present, and fills the result into a DataSet.
        /// </summary>
        public DataSet getDailyActivityLogData(DateTime startDate, DateTime endDate, String officeId, String loggedinUserId)
        {
            logger.debug("Entering of DashboardDaoSql.getDailyActivityLogData() ");
            IDbConnection conn = null;
            IDbCommand dailyActivityLogDataCmd = null;
            DataSet dailyActivityLogDataDataSet = new DataSet();
            IDbDataAdapter vouchersDA = null;
            try
            {
                vouchersDA = _daoImpl.CreateIDbDataAdapter();
                // A case-insensitive BaseJuris of "ID" switches both the first and second query
                // parts to their CRS variants; the two choices use the same test so they always
                // come from the same family.
                String sqlCommandForDailyActivityLog = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? GET_DAILY_ACTIVITY_LOG_CRS : GET_DAILY_ACTIVITY_LOG1;
                // When IFTA is present, T2 is appended after the first part as another common
                // table expression, introduced by its leading comma, counting IFTA supplements per
                // SUP_TYPE_IND for the user within the date range; types other than AAC and AFL
                // get a null ACT_TYPE.
                sqlCommandForDailyActivityLog = Constants.IsIFTAAppPresent ? sqlCommandForDailyActivityLog + ",T2 AS (SELECT 'IFTA' AS APP_TYPE, " +
                    "CASE WHEN SUP_TYPE_IND = 'AAC' THEN 'NEW ACCOUNT(S) CREATED' WHEN SUP_TYPE_IND = 'AFL' THEN 'NEW LICENSE(S) CREATED' END AS ACT_TYPE, " +
                    "Count(*) AS TOTAL_COUNT FROM " + IftaSCHEMA_TRANS + ".MCS_IF_SUP WHERE CREATE_TS >= @FROM_DATE AND CREATE_TS < @TO_DATE " +
                    "AND ( CREATE_USERID = @LOGIN_USERID OR LAST_UPD_USERID = @LOGIN_USERID ) GROUP BY SUP_TYPE_IND)" : sqlCommandForDailyActivityLog;
                // The second query part always follows any T2 definition, so T2 is declared before
                // the IFTA unions below refer to it.
                sqlCommandForDailyActivityLog += StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? GET_DAILY_ACTIVITY_LOG2_CRS : GET_DAILY_ACTIVITY_LOG2;
                // This section depends on T2 and is gated by the same IsIFTAAppPresent flag as the
                // T2 definition; the two must stay paired. Rows with a null ACT_TYPE are dropped
                // from the per-type counts, while the supplement total sums every T2 row. For
                // example, 2 AAC, 1 AFL and 3 of another type give rows of 2 and 1 plus a total of
                // 6. With no T2 rows, SUM yields null and ISNULL turns it into a 0 row, so the
                // total row is always present. Return types other than ORIG, AMND or AUDT produce
                // a row with a null ACT_TYPE.
                sqlCommandForDailyActivityLog = Constants.IsIFTAAppPresent ? sqlCommandForDailyActivityLog + "UNION (SELECT * FROM T2 WHERE ACT_TYPE IS NOT NULL) " +
                    "UNION (SELECT 'IFTA' AS APP_TYPE, 'NEW SUPPLEMENT(S) CREATED' AS ACT_TYPE, Isnull(Sum(T2.TOTAL_COUNT), 0) AS TOTAL_COUNT FROM T2 WHERE T2.TOTAL_COUNT IS NOT NULL) " +
                    "UNION (SELECT 'IFTA' AS APP_TYPE, CASE WHEN RETURN_TYPE_IND = 'ORIG' THEN 'TAX RETURN(S) CREATED' WHEN RETURN_TYPE_IND = 'AMND' THEN 'AMEND RETURN(S) CREATED' " +
                    "WHEN RETURN_TYPE_IND = 'AUDT' THEN 'AUDIT CREATED' END AS ACT_TYPE, Count(*) AS TOTAL_COUNT FROM " + IftaSCHEMA_TRANS + ".MCS_IF_TAX_RETURN " +
                    "WHERE CREATE_TS >= @FROM_DATE AND CREATE_TS < @TO_DATE AND ( CREATE_USERID = @LOGIN_USERID OR LAST_UPD_USERID = @LOGIN_USERID ) GROUP BY RETURN_TYPE_IND)" : sqlCommandForDailyActivityLog;
                // The fuel tax sections mirror the IFTA ones but read MCS_FT_SUP and
                // MCS_FT_TAX_RETURN directly, label AFL as locations, and have no AUDT case or
                // supplement total.
                sqlCommandForDailyActivityLog = Constants.IsFuelTaxAppPresent ? sqlCommandForDailyActivityLog + "UNION (SELECT 'FTAX' AS APP_TYPE, " +
                    "CASE WHEN SUP_TYPE_IND = 'AAC' THEN 'NEW ACCOUNT(S) CREATED' WHEN SUP_TYPE_IND = 'AFL' THEN 'NEW LOCATION(S) CREATED' END AS ACT_TYPE, " +
                    "Count(*) AS TOTAL_COUNT FROM " + FuelTaxSCHEMA_TRANS + ".MCS_FT_SUP WHERE CREATE_TS >= @FROM_DATE AND CREATE_TS < @TO_DATE " +
                    "AND ( CREATE_USERID = @LOGIN_USERID OR LAST_UPD_USERID = @LOGIN_USERID ) GROUP BY SUP_TYPE_IND) " +
                    "UNION (SELECT 'FTAX' AS APP_TYPE, CASE WHEN RETURN_TYPE_IND = 'ORIG' THEN 'TAX RETURN(S) CREATED' WHEN RETURN_TYPE_IND = 'AMND' THEN 'AMEND RETURN(S) CREATED' END AS ACT_TYPE, " +
                    "Count(*) AS TOTAL_COUNT FROM " + FuelTaxSCHEMA_TRANS + ".MCS_FT_TAX_RETURN WHERE CREATE_TS >= @FROM_DATE AND CREATE_TS < @TO_DATE " +
                    "AND ( CREATE_USERID = @LOGIN_USERID OR LAST_UPD_USERID = @LOGIN_USERID ) GROUP BY RETURN_TYPE_IND)" : sqlCommandForDailyActivityLog;
                // The ENT sections are always appended. New customers count only rows whose
                // RETENTION_DT equals the start date and UID1 is 0, and HAVING COUNT(*) > 0 omits
                // that row entirely when there are none. Payments count only FIN_PAY_DT equal to
                // the start date and have no HAVING, so that row always appears, even with a count
                // of 0.
                sqlCommandForDailyActivityLog = sqlCommandForDailyActivityLog + "  UNION(SELECT 'ENT' AS APP_TYPE, 'NEW CUSTOMER(S)' AS ACT_TYPE, Count(*) AS TOTAL_COUNT " +
                    "FROM " + SCHEMA_TRANS + ".MCS_CLIENT WHERE RETENTION_DT = @FROM_DATE AND LAST_UPD_TS <= @TO_DATE " +
                    "AND ( OFFICE_ID = @OFFICE_ID AND LAST_UPD_USERID = @LOGIN_USERID and UID1 = 0) HAVING COUNT(*) > 0) " +
                    "UNION(SELECT 'ENT' AS APP_TYPE, 'PAYMENT(S)' AS ACT_TYPE, Count(*) AS TOTAL_COUNT FROM " + SCHEMA_TRANS + ".MV_FIN_PAY " +
                    "WHERE FIN_PAY_DT = @FROM_DATE AND OFFICE_ID = @OFFICE_ID AND ( CREATE_USERID = @LOGIN_USERID OR LAST_UPD_USERID = @LOGIN_USERID ))";
                conn = _daoImpl.getDatabaseConnection();
                dailyActivityLogDataCmd = _daoImpl.CreateIDbCommand(conn, sqlCommandForDailyActivityLog);
                // Four slots match the four named parameters (@OFFICE_ID, @LOGIN_USERID,
                // @FROM_DATE, @TO_DATE) that every fragment above shares.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dailyActivityLogDataCmd, 4);
                int i = 0;
                // The parameters are populated only when officeId is not blank; with a blank
                // officeId the four slots are added to the command without these values.
                if (StringUtil.isNotBlank(officeId))
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "OFFICE_ID", officeId);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "LOGIN_USERID", loggedinUserId);
                    _daoImpl.PopulateIDbDataParameter(param[i++], "FROM_DATE", startDate.Date);
                    // Same exclusive upper bound as in the revenue query: the range runs from
                    // midnight of startDate to midnight after endDate, matched by CREATE_TS <
                    // @TO_DATE.
                    _daoImpl.PopulateIDbDataParameter(param[i++], "TO_DATE", endDate.Date.AddDays(1));
                }

                _daoImpl.AddRange(dailyActivityLogDataCmd, param);
                vouchersDA.SelectCommand = dailyActivityLogDataCmd;
                // The adapter runs the assembled command and fills the DataSet, so nothing is read
                // by hand.
                vouchersDA.Fill(dailyActivityLogDataDataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getDailyActivityLogData() from database.", exception);

                throw new Exception("Exception while DashboardDaoSql.getDailyActivityLogData() from database." + exception.Message, exception);
            }
            finally
            {
                // The connection is closed before the command is disposed; both are guarded
                // because the query text is built before either exists.
                if (conn != null)
                    conn.Close();
                if (dailyActivityLogDataCmd != null)
                    dailyActivityLogDataCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getDailyActivityLogData() ");
            return dailyActivityLogDataDataSet;
        }

        /// <summary>
        /// Fills a DataSet from SQL_BATCHPROCESS for the logged-in user and date range.
        /// </summary>
        public DataSet getBatchProcessLogData(DateTime startDate, DateTime endDate, String officeId, String loggedinUserId)
        {
            logger.debug("Entering DashboardDaoSql.getBatchProcessLogData()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            DataSet output = new DataSet();
            IDbDataAdapter vouchersDA = null;
            try
            {
                vouchersDA = _daoImpl.CreateIDbDataAdapter();
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_BATCHPROCESS);
                // Three slots match the three parameters set below; OFFICE_ID only gates whether
                // they are populated and is never bound.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                int index = 0;
                if (StringUtil.isNotBlank(officeId))
                {

                    _daoImpl.PopulateIDbDataParameter(param[index++], "LOGIN_USERID", loggedinUserId);
                    _daoImpl.PopulateIDbDataParameter(param[index++], "FROM_DATE", startDate.Date);
                    // The end date is widened to midnight of the following day so the whole end
                    // day is included.
                    _daoImpl.PopulateIDbDataParameter(param[index++], "TO_DATE", endDate.Date.AddDays(1));
                }
                _daoImpl.AddRange(dbCommand, param);
                vouchersDA.SelectCommand = dbCommand;
                vouchersDA.Fill(output);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DashboardDaoSql.getBatchProcessLogData():" + ex.Message);
                throw new Exception("Exception in DashboardDaoSql.getBatchProcessLogData():" + ex.Message, ex);
            }
            finally
            {
                // Only the connection is closed here; the command is not disposed.
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting DashboardDaoSql.getBatchProcessLogData()");
            return output;
        }

        /// <summary>
        /// Same flow as getBatchProcessLogData but runs SQL_PASS_BATCHPROCESS, with the same three
        /// parameters bound only when officeId is not blank.
        /// </summary>
        public DataSet getPassBatchProcessLogData(DateTime startDate, DateTime endDate, String officeId, String loggedinUserId)
        {
            logger.debug("Entering DashboardDaoSql.getPassBatchProcessLogData()");
            IDbConnection dbConnection = null;
            IDbCommand dbCommand = null;
            DataSet output = new DataSet();
            IDbDataAdapter vouchersDA = null;
            try
            {
                vouchersDA = _daoImpl.CreateIDbDataAdapter();
                dbConnection = _daoImpl.getDatabaseConnection();
                dbCommand = _daoImpl.CreateIDbCommand(dbConnection, SQL_PASS_BATCHPROCESS);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(dbCommand, 3);
                int index = 0;
                if (StringUtil.isNotBlank(officeId))
                {

                    _daoImpl.PopulateIDbDataParameter(param[index++], "LOGIN_USERID", loggedinUserId);
                    _daoImpl.PopulateIDbDataParameter(param[index++], "FROM_DATE", startDate.Date);
                    // As elsewhere, the end bound is midnight after endDate so the full end day is
                    // covered.
                    _daoImpl.PopulateIDbDataParameter(param[index++], "TO_DATE", endDate.Date.AddDays(1));
                }
                _daoImpl.AddRange(dbCommand, param);
                vouchersDA.SelectCommand = dbCommand;
                vouchersDA.Fill(output);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in DashboardDaoSql.getPassBatchProcessLogData():" + ex.Message);
                throw new Exception("Exception in DashboardDaoSql.getPassBatchProcessLogData():" + ex.Message, ex);
            }
            finally
            {
                if (dbConnection != null)
                    dbConnection.Close();
            }
            logger.debug("Exiting DashboardDaoSql.getPassBatchProcessLogData()");
            return output;
        }

        /// <summary>
        /// Returns one page of IRP summary rows, optionally filtered by account and service
        /// provider, and when custInq is true only rows that have not yet expired. totalCount is in
        /// and out: a positive value is reused and a value of zero or less is recounted.
        /// </summary>
        public DataSet getIRPSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, bool custInq)
        {
            logger.debug("Entering of DashboardDaoSql.getIRPSummaryInfo() ");
            IDbConnection irpConn = null;
            IDbCommand getIRPSummaryCmd = null;
            DataSet irpsummaryInfoDataSet = new DataSet();
            IDbDataAdapter irpDA = null;
            // Any direction other than Ascending, including a default value, sorts descending.
            String sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            try
            {
                irpDA = _daoImpl.CreateIDbDataAdapter();
                string command = GET_IRP_SUMMARY_INFO;
                int count = 0;
                // Each optional filter is appended as an extra AND condition on the base query's
                // filter and raises count, so the parameter array below has exactly one slot per
                // placeholder added. For example, accountNo 5 with serviceProviderAccNo 0 adds one
                // clause and one slot.
                if (accountNo > 0)
                {
                    command += " AND F.ACCOUNT_NBR = @ACCOUNT_NBR";
                    count++;
                }

                if (serviceProviderAccNo > 0)
                {
                    command += " AND F.SRVC_PRVDR_ID = @SRVC_PROVIDER_ACCOUNT_NBR";
                    count++;
                }
                // This filter uses GETDATE() in SQL and needs no parameter, so count is unchanged.
                // It keeps rows whose expiry year is the current year with a month not before the
                // current month, or whose expiry year is later.
                if (custInq)
                {
                    command += "  AND ((F.FL_EXP_CCYY = YEAR(GETDATE()) AND F.FL_EXP_MM >= MONTH(GETDATE())) OR (F.FL_EXP_CCYY > YEAR(GETDATE())))";
                }
                irpConn = _daoImpl.getDatabaseConnection();
                getIRPSummaryCmd = _daoImpl.CreateIDbCommand(irpConn, command);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getIRPSummaryCmd, count);
                int i = 0;
                // These checks must match the ones that built the SQL, in the same order, so each
                // placeholder gets its value and the index never passes the array size.
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                }
                if (serviceProviderAccNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_PROVIDER_ACCOUNT_NBR", serviceProviderAccNo);
                }
                // The count query runs only when the caller has no total yet, so paging through
                // later pages can pass back the earlier total and skip a recount.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(irpConn, param, command);
                }
                // The final SQL text, its parameters and the paging values go to givePaged, which
                // returns the command the adapter then uses for Fill.
                irpDA.SelectCommand = _daoImpl.givePaged(irpConn, param, command, currentIndex, Count, sortingText, sortOrder, totalCount);
                irpDA.Fill(irpsummaryInfoDataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getIRPSummaryInfo() from database.", exception);
                throw new Exception("Exception while DashboardDaoSql.getIRPSummaryInfo() from database." + exception.Message, exception);
            }
            finally
            {
                // The connection is closed before the command is disposed; both checks allow for
                // failure before they were created.
                if (irpConn != null)
                    irpConn.Close();
                if (getIRPSummaryCmd != null)
                    getIRPSummaryCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getIRPSummaryInfo() ");
            return irpsummaryInfoDataSet;
        }


        /// <summary>
        /// Returns one page of IFTA summary rows, optionally filtered by account (FL.CAN) and
        /// service provider, with totalCount computed only when the caller passes zero or less.
        /// </summary>
        public DataSet getIFTASummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getIFTASummaryInfo() ");
            IDbConnection ifsaConn = null;
            IDbCommand getIFTASummaryCmd = null;
            DataSet iftaDataSummaryinfo = new DataSet();
            IDbDataAdapter iftaDA = null;
            String sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            try
            {
                iftaDA = _daoImpl.CreateIDbDataAdapter();
                string getIFTASummaryInfoSql = GET_IFTA_SUMMARY_INFO;
                int count = 0;

                // Each appended AND clause raises count so the parameter array has one slot per
                // placeholder; with neither filter the array is empty and the base query runs
                // unfiltered.
                if (accountNo > 0)
                {
                    getIFTASummaryInfoSql += " AND FL.CAN = @ACCOUNT_NBR";
                    count++;
                }
                if (serviceProviderAccNo > 0)
                {
                    getIFTASummaryInfoSql += " AND FL.SRVC_PRVDR_ID = @SRVC_PROVIDER_ACCOUNT_NBR";
                    count++;
                }
                ifsaConn = _daoImpl.getDatabaseConnection();
                getIFTASummaryCmd = _daoImpl.CreateIDbCommand(ifsaConn, getIFTASummaryInfoSql);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getIFTASummaryCmd, count);
                int i = 0;

                // These checks repeat the clause-building ones in the same order so each value
                // lands in its own slot.
                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                }
                if (serviceProviderAccNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_PROVIDER_ACCOUNT_NBR", serviceProviderAccNo);
                }
                // A positive totalCount from the caller is kept as is; otherwise it is recounted
                // from the filtered query.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(ifsaConn, param, getIFTASummaryInfoSql);
                }
                // The paged command is built from the same text and parameters used for the count,
                // so the page and the total reflect the same filters.
                iftaDA.SelectCommand = _daoImpl.givePaged(ifsaConn, param, getIFTASummaryInfoSql, currentIndex, Count, sortingText, sortOrder, totalCount);
                iftaDA.Fill(iftaDataSummaryinfo);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getIFTASummaryInfo() from database.", exception);
                throw new Exception("Exception while DashboardDaoSql.getIFTASummaryInfo() from database." + exception.Message, exception);
            }
            finally
            {
                if (ifsaConn != null)
                    ifsaConn.Close();
                if (getIFTASummaryCmd != null)
                    getIFTASummaryCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getIFTASummaryInfo() ");
            return iftaDataSummaryinfo;
        }


        /// <summary>
        /// Returns one page of fuel tax summary rows, filtered by account (FT.CAN) only when
        /// accountNo is positive, with the same totalCount reuse as the other summary methods.
        /// </summary>
        public DataSet getFuelTaxSummaryInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getFuelTaxSummaryInfo() ");
            IDbConnection fuelConn = null;
            IDbCommand getFuelTaxSummaryCmd = null;
            DataSet fuelTaxSummaryInfoDataSet = new DataSet();
            IDbDataAdapter fuelTaxDA = null;
            String sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            try
            {
                fuelTaxDA = _daoImpl.CreateIDbDataAdapter();
                string getFuelTaxSummaryInfoSql = GET_FUEL_TAX_SUMMARY_INFO;
                int count = 0;

                // With accountNo of zero or less no clause is added, count stays 0 and the
                // parameter array is empty.
                if (accountNo > 0)
                {
                    getFuelTaxSummaryInfoSql += " AND FT.CAN = @ACCOUNT_NBR";
                    count++;
                }

                fuelConn = _daoImpl.getDatabaseConnection();
                getFuelTaxSummaryCmd = _daoImpl.CreateIDbCommand(fuelConn, getFuelTaxSummaryInfoSql);
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getFuelTaxSummaryCmd, count);
                int i = 0;

                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                }
                // The total is counted only when the caller has none yet.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(fuelConn, param, getFuelTaxSummaryInfoSql);
                }
                fuelTaxDA.SelectCommand = _daoImpl.givePaged(fuelConn, param, getFuelTaxSummaryInfoSql, currentIndex, Count, sortingText, sortOrder, totalCount);
                fuelTaxDA.Fill(fuelTaxSummaryInfoDataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getFuelTaxSummaryInfo() from database.", exception);
                throw new Exception("Exception while DashboardDaoSql.getFuelTaxSummaryInfo() from database." + exception.Message, exception);
            }
            finally
            {
                // The connection is closed before the command is disposed; both checks allow for
                // failure before they were created.
                if (fuelConn != null)
                    fuelConn.Close();
                if (getFuelTaxSummaryCmd != null)
                    getFuelTaxSummaryCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getFuelTaxSummaryInfo() ");
            return fuelTaxSummaryInfoDataSet;

        }


        /// <summary>
        /// Returns one page of permit summary rows, filtered by account and/or by an active service
        /// provider, with the same totalCount reuse as the other summary methods.
        /// </summary>
        public DataSet getPermitSummaryInfo(int accountNo, int serviceProviderAccNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getPermitSummaryInfo() ");
            IDbConnection prmtConn = null;
            IDbCommand getPermitSummaryCmd = null;
            DataSet permitSummaryInfoDataSet = new DataSet();
            IDbDataAdapter permitDA = null;
            String sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            try
            {
                permitDA = _daoImpl.CreateIDbDataAdapter();
                string getPermitSummaryInfoSql = GET_PERMIT_SUMMARY_INFO;
                int count = 0;
                if (accountNo > 0)
                {
                    getPermitSummaryInfoSql += " AND PMT_CLI.ACCOUNT_NBR = @ACCOUNT_NBR";
                    count++;
                }
                if (serviceProviderAccNo > 0)
                {
                    // Keeps accounts whose latest service provider row, the one with the highest
                    // UID for that account and provider, has no expiry date and matches the given
                    // provider. For example, rows with UID 10 (expired) and UID 12 (no expiry)
                    // give max 12, so the account is kept; if UID 12 carried an expiry date, the
                    // account would be dropped even though an older row was open.
                    getPermitSummaryInfoSql += $@" AND PMT_CLI.ACCOUNT_NBR IN (SELECT ACCOUNT_NBR FROM {OOSCHEMA_TRANS}.MCS_PERMIT_SRVC_PROVIDER SRVC_PROVIDER WHERE UID = (SELECT Max(UID)
              FROM    {OOSCHEMA_TRANS}.MCS_PERMIT_SRVC_PROVIDER
              WHERE  ACCOUNT_NBR = PMT_CLI.ACCOUNT_NBR
                     AND SRVC_PRVDR_ID = SRVC_PROVIDER.SRVC_PRVDR_ID) AND SRVC_PROVIDER.SPROVIDER_EXP_DT IS NULL AND SRVC_PROVIDER.SRVC_PRVDR_ID = @SRVC_PROVIDER_ACCOUNT_NBR)";
                    count++;
                }
                prmtConn = _daoImpl.getDatabaseConnection();
                getPermitSummaryCmd = _daoImpl.CreateIDbCommand(prmtConn, getPermitSummaryInfoSql);
                // One slot per clause added above; the provider clause has one placeholder despite
                // its nested subqueries.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getPermitSummaryCmd, count);
                int i = 0;

                if (accountNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                }
                if (serviceProviderAccNo > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_PROVIDER_ACCOUNT_NBR", serviceProviderAccNo);
                }
                // As in the other summaries, a positive incoming total skips the count query.
                if (totalCount <= 0)
                {
                    totalCount = _daoImpl.givePagedCount(prmtConn, param, getPermitSummaryInfoSql);
                }
                permitDA.SelectCommand = _daoImpl.givePaged(prmtConn, param, getPermitSummaryInfoSql, currentIndex, Count, sortingText, sortOrder, totalCount);
                permitDA.Fill(permitSummaryInfoDataSet);
            }
            catch (Exception exception)
            {


                logger.fatal("Exception while fetching DashboardDaoSql.getPermitSummaryInfo() from database.", exception);
                throw new Exception(
                "Exception while DashboardDaoSql.getPermitSummaryInfo() from database." + exception.Message,
                exception);
            }
            finally
            {
                // The connection is closed before the command is disposed; both checks allow for
                // failure before they were created.
                if (prmtConn != null)
                    prmtConn.Close();
                if (getPermitSummaryCmd != null)
                    getPermitSummaryCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getPermitSummaryInfo() ");
            return permitSummaryInfoDataSet;
        }

        /// <summary>
        /// Returns one page of IFTA delinquency rows for an account, optionally restricted to a
        /// service provider, with the same totalCount reuse as the summary methods.
        /// </summary>
        public DataSet getIFTADelinquentInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount, int srvcPrvdrId)
        {
            logger.debug("Entering of DashboardDaoSql.getIFTADelinquentInfo() ");
            IDbConnection iftaConn = null;
            IDbCommand getIFTADelinquentCmd = null;
            DataSet iftaDelinquentInfoDataSet = new DataSet();
            IDbDataAdapter iftaDA = null;
            String sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            try
            {
                iftaDA = _daoImpl.CreateIDbDataAdapter();
                string iftaDelinquentInfoSql = GET_IFTA_DELINQUENT_INFO;
                iftaConn = _daoImpl.getDatabaseConnection();
                // The command is created from the base text before the provider clause and ORDER
                // BY are appended; the extended text reaches the database through the
                // givePagedCount and givePaged calls below.
                getIFTADelinquentCmd = _daoImpl.CreateIDbCommand(iftaConn, iftaDelinquentInfoSql);
                // Starts at 1 because ACCOUNT_NBR is always bound, even when accountNo is zero or
                // less; the provider filter adds a second slot.
                var count = 1;
                if (srvcPrvdrId > 0)
                {
                    iftaDelinquentInfoSql += " AND  B.SRVC_PRVDR_ID =  @SRVC_PRVDR_ID ";
                    count++;
                }
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getIFTADelinquentCmd, count);
                int i = 0;
                // Bound unconditionally, unlike the summary methods, so the base query's
                // @ACCOUNT_NBR placeholder always has a value.
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                if (srvcPrvdrId > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(param[i++], "SRVC_PRVDR_ID", srvcPrvdrId);
                }
                // The ORDER BY is appended after every filter and is part of the text passed to
                // both the count and the paged calls, which also receive sortingText and
                // sortOrder.
                iftaDelinquentInfoSql += " ORDER BY RETURN_YEAR DESC, RETURN_QTR DESC, FUEL_TYPE DESC";
                if (totalCount <= 0)
                {
                    // The count is computed only when the caller passes zero or less.
                    totalCount = _daoImpl.givePagedCount(iftaConn, param, iftaDelinquentInfoSql);
                }
                iftaDA.SelectCommand = _daoImpl.givePaged(iftaConn, param, iftaDelinquentInfoSql, currentIndex, Count, sortingText, sortOrder, totalCount);
                iftaDA.Fill(iftaDelinquentInfoDataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getIFTADelinquentInfo() from database.", exception);
                throw new Exception("Exception while DashboardDaoSql.getIFTADelinquentInfo() from database." + exception.Message, exception);
            }
            finally
            {
                // The connection is closed before the command is disposed; both checks allow for
                // failure before they were created.
                if (iftaConn != null)
                    iftaConn.Close();
                if (getIFTADelinquentCmd != null)
                    getIFTADelinquentCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getIFTADelinquentInfo() ");
            return iftaDelinquentInfoDataSet;

        }

        /// <summary>
        /// Returns one page of fuel tax delinquency rows for a single account, with the same
        /// totalCount reuse as the other paged methods.
        /// </summary>
        public DataSet getFTAXDelinquentInfo(int accountNo, int currentIndex, string sortingText, SortDirection sortDirection, int Count, ref int totalCount)
        {
            logger.debug("Entering of DashboardDaoSql.getFTAXDelinquentInfo() ");
            IDbConnection ftaxConn = null;
            IDbCommand getFTAXDelinquentCmd = null;
            DataSet ftaxDelinquentInfoDataSet = new DataSet();
            IDbDataAdapter ftaxDA = null;
            String sortOrder = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";
            try
            {
                ftaxDA = _daoImpl.CreateIDbDataAdapter();
                string ftaxDelinquentInfoSql = GET_FTAX_DELINQUENT_INFO;
                ftaxConn = _daoImpl.getDatabaseConnection();
                getFTAXDelinquentCmd = _daoImpl.CreateIDbCommand(ftaxConn, ftaxDelinquentInfoSql);
                // The query has no optional filters, so one slot for ACCOUNT_NBR is enough and it
                // is always populated.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(getFTAXDelinquentCmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(param[i++], "ACCOUNT_NBR", accountNo);
                if (totalCount <= 0)
                {
                    // The total is counted once, when the caller has none yet; later pages reuse
                    // the value passed back through the ref parameter.
                    totalCount = _daoImpl.givePagedCount(ftaxConn, param, ftaxDelinquentInfoSql);
                }
                ftaxDA.SelectCommand = _daoImpl.givePaged(ftaxConn, param, ftaxDelinquentInfoSql, currentIndex, Count, sortingText, sortOrder, totalCount);
                ftaxDA.Fill(ftaxDelinquentInfoDataSet);
            }
            catch (Exception exception)
            {
                logger.fatal("Exception while fetching DashboardDaoSql.getFTAXDelinquentInfo() from database.", exception);

                throw new Exception(
                "Exception while DashboardDaoSql.getFTAXDelinquentInfo() from database." + exception.Message,
                exception);
            }
            finally
            {
                // The connection is closed before the command is disposed; both checks allow for
                // failure before they were created.
                if (ftaxConn != null)
                    ftaxConn.Close();
                if (getFTAXDelinquentCmd != null)
                    getFTAXDelinquentCmd.Dispose();
            }
            logger.debug("Existing of DashboardDaoSql.getFTAXDelinquentInfo() ");
            return ftaxDelinquentInfoDataSet;
        }
    }
}
