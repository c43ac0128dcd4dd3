/*
 * Reads user activity and cash receipt rows for reporting and returns them as ActivityLogDto
 * arrays or, for the card refund query, a DataSet. Each public method takes its SQL from a field,
 * sometimes appending filters, and opens a connection through _daoImpl. It binds named parameters
 * into an array sized to match the SQL, then reads the rows or fills the DataSet, and closes the
 * reader and connection in finally. Only the per-user totals method nests queries: for each row of
 * the outer grouped query it runs three count queries on a second connection. Failures are logged
 * with the inputs and rethrown wrapped, as DaoException by the first two methods and as plain
 * Exception by the rest.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using System.Data.Common;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class ActivityLogDaoSql : Utility.Standard.DataLayer.Abstract.BasicDao, ActivityLogDao
    {
        /// <summary>
        /// Row count per user in a half-open window, where USER_TS is inclusive and USER_TS_IN
        /// exclusive. Each USER_ID returned here drives one pass of the three count queries below
        /// in getTotNoOfActivities.
        /// </summary>
        private string SQL_GET_TOT_ACTIVITIES = @"SELECT USER_ID, COUNT(*) AS TOTACTIVITIES " +
            " FROM GVWADM.GVT_USER_ACTIVITY " +
            " WHERE USER_TS >=@USER_TS AND USER_TS <@USER_TS_IN " +
            " GROUP BY USER_ID";

        /// <summary>
        /// Distinct accounts one user touched in the same window. It uses the same three parameter
        /// names as the fleet and supplement counts, so getTotNoOfActivities changes only
        /// CommandText between them and keeps one parameter set.
        /// </summary>
        private string SQL_GET_TOT_ACCOUNTS = @"SELECT COUNT(DISTINCT ACCOUNT_NBR) AS TOTACCOUNTS " +
            " FROM GVWADM.GVT_USER_ACTIVITY " +
            " WHERE USER_TS >=@USER_TS AND USER_TS <@USER_TS_IN " +
            " AND USER_ID =@USER_ID";

        /// <summary>
        /// Fleet-level activity: a non-zero fleet number and expiry year with SUP_NBR of zero,
        /// among the listed activity codes. SUP_NBR = 0 here and SUP_NBR &lt;&gt; 0 in the
        /// supplement count keep the two counts disjoint. The alias TOTFLEEETS is read by that
        /// exact spelling in getTotNoOfActivities, so the two must change together.
        /// </summary>
        private string SQL_GET_TOT_IRP_FLEETS = @"SELECT COUNT(*) AS TOTFLEEETS" +
        @" FROM GVWADM.GVT_USER_ACTIVITY " +
        @" WHERE USER_TS >=@USER_TS AND USER_TS <@USER_TS_IN " +
        @"AND USER_ID =@USER_ID AND FL_NBR <> 0 " +
        @" AND SUP_NBR = 0 AND FL_EXP_CCYY <> 0 " +
        @"AND ACTIVITY_CODE IN ('501','502','503','504','505','506') ";

        /// <summary>
        /// Supplement-level activity: any row with a non-zero SUP_NBR in the same code list,
        /// whatever its fleet fields hold.
        /// </summary>
        private string SQL_GET_TOT_IRP_SUPPLEMENTS = @"SELECT COUNT(*) AS TOTSUPPLEMENTS " +
        @" FROM GVWADM.GVT_USER_ACTIVITY " +
        @"WHERE USER_TS >=@USER_TS AND USER_TS <@USER_TS_IN " +
        @"AND USER_ID= @USER_ID AND SUP_NBR<>0 " +
        @"AND  ACTIVITY_CODE IN ('501','502','503','504','505','506') ";

        // A user's activities in a period (getDetailsOfUser, getSummaryDetailsForPaging: they append the user, application and
        // office conditions; the upper bound is the day after the period). Written here: the text was empty.
        private string SQL_GET_USER_DETAIL = "SELECT * FROM " + SCHEMA_TRANS + ".MCS_USER_ACTIVITY WHERE USER_TS >= @FROM_USER_TS AND USER_TS < @TO_USER_TS ";

        /// <summary>
        /// One user's rows with activity code 617 or 618, joined to the fleet table on both fleet
        /// number and expiry year, so an activity row with no matching fleet record is dropped.
        /// Unlike the half-open windows above, both ends are inclusive (TO_DT uses &lt;=). A toDate
        /// at midnight therefore takes in only the rows stamped at exactly that instant on that
        /// day.
        /// </summary>
        private string SQL_GET_USER_PAYMENT_CANCEL_DETAIL = @"SELECT A.USER_TS, A.ACTIVITY_CODE, A.ACCOUNT_NBR, A.FL_NBR, A.FL_EXP_CCYY, A.SUP_NBR, A.VEH_ID, A.FUEL_TYPE, A.FL_EXP_MM,
         A.IP_ADDR,  A.OFFICE_ID, A.WORKSTATION_ID , B.APPLICATION_TYPE, A.WEB_USER, B.LAST_UPD_TS,
         B.LAST_UPD_USERID FROM _SCHEMA_ACC_.GVT_USER_ACTIVITY A INNER JOIN _SCHEMA_ACC_.GVT_IRP_FLEET B ON A.FL_NBR =B.FL_NBR 
        AND A.FL_EXP_CCYY =B.FL_EXP_CCYY
        WHERE ((USER_ID =@USER_ID) AND (USER_TS >= @FROM_DT) 
        AND (USER_TS <= @TO_DT) AND (ACTIVITY_CODE IN ('617','618')))";

        /// <summary>
        /// Cash receipts with non-negative amounts in an inclusive window, restricted by status and
        /// transaction type. The {0} marker is filled by String.Format in
        /// getPaymentCancelAmtDetails, either with an activity-code condition or with an empty
        /// string. Filters that method appends are added to the end of the text, so they land after
        /// the marker.
        /// </summary>
        private string SQL_GET_USER_PAYMENT_CANCEL_AMT_DETAIL = @"SELECT ACCOUNT_NBR, OFFICE_ID, USER_TS, USER_ID, 
                FL_NBR, FL_EXP_CCYY, SUP_NBR, FL_EXP_MM, PERMIT_CD, PERMIT_CCYY, INV_ID, WORKSTATION_ID, 
                FIN_PAY_AMT_USD, FIN_PAY_AMT_CAD, PAY_REF_ID, PAY_AMT, IP_ADDR, AUTH_CD, APPLICATION_TYPE, 
                FINANCIAL_TRANS,WEB_PAY_UID , PERMIT_BOOK_ID as PERMIT_NBR, PERMIT_NBR as APPLICATION_NBR FROM _SCHEMA_ACC_.GVT_CASH_RECEIPT
 
        WHERE 
            FIN_PAY_AMT_USD >= 0 AND FIN_PAY_AMT_CAD >= 0
            AND (USER_TS >= @FROM_DT) AND (USER_TS <= @TO_DT) AND PAY_AMT_STATUS IN ('OK','BP','KP')
            AND TRANS_TYPE NOT IN ('I','R','B','T','Y')
            {0}";

        /// <summary>
        /// Negative-amount receipts for one user. APPROVED_AMT negates PAY_AMT, so a PAY_AMT of
        /// -25.00 is reported as 25.00 while PAY_AMT stays -25.00. OFFICE_ID comes back named
        /// WORKSTATION_ID, SURCHARGE_AMT and AUTH_CHG_AMT repeat existing columns under new names,
        /// and INVOICE_DATE is always an empty string. Rows are ordered by jurisdiction code and
        /// then insertion time.
        /// </summary>
        private string SQL_GET_USER_PAYMENT_CANCEL_AMT_DETAIL_CC = @"
        SELECT 
        CASH.ACCOUNT_NBR,
        CASH.PAY_AMT_STATUS,
        CASH.SESSION_NBR,
        CASH.OFFICE_ID WORKSTATION_ID,
        CASH.CASHIER_ID,
        CASH.USER_ID ,
        CASH.PAY_REF_ID,
        CASH.AUTH_CD,
        -(CASH.PAY_AMT) APPROVED_AMT,
        CASH.TRACE_NBR,
        CASH.PAY_METHOD,
        CASH.IP_ADDR,
        CASH.CARD_NAME,
        CASH.CARD_NBR,
        CASH.CARD_BRAND_CD,
        CASH.CARD_EXP_MM,
        CASH.CARD_EXP_CCYY,
        CASH.EMAIL_ADDR, 
        CASH.USER_TS PROC_TIMESTAMP,
        CASH.CC_ORDER_ID_NBR INVOICE_NBR,
        CASH.PAY_AMT,
        '' INVOICE_DATE,
        CASH.FIN_PAY_AMT_USD,
        CASH.PERMIT_NBR,
        CASH.PERMIT_CD,
        CASH.DOC_NBR DOC_NBR,
        CASH.PERMIT_BOOK_ID PERMIT_BOOK_NBR,
        CASH.FIN_PAY_AMT_USD SURCHARGE_AMT,
        CASH.PAY_AMT AUTH_CHG_AMT,
        CASH.WEB_PAY_UID 
        FROM GVWADM.GVT_CASH_RECEIPT CASH
        WHERE CASH.USER_TS >= @FROM_DT AND CASH.USER_TS <= @TO_DT
        AND CASH.USER_ID = @USER_ID
        AND CASH.PAY_AMT < 0
        AND TRANS_TYPE NOT IN ('I','R','B','T','Y')
        AND CASH.TRANS_TYPE <> 'T' ORDER BY CASH.CORE_JURIS_CD, CASH.INSERTED_ON";

        /// <summary>
        /// Same columns, filters and ordering as the query above without the USER_ID condition, so
        /// it returns such receipts for every user in the window.
        /// </summary>
        private string SQL_GET_USER_PAYMENT_CANCEL_AMT_DETAIL_WITOUT_UID_CC = @"
        SELECT 
        CASH.ACCOUNT_NBR,
        CASH.PAY_AMT_STATUS,
        CASH.SESSION_NBR,
        CASH.OFFICE_ID WORKSTATION_ID,
        CASH.CASHIER_ID,
        CASH.USER_ID ,
        CASH.PAY_REF_ID,
        CASH.AUTH_CD,
        -(CASH.PAY_AMT) APPROVED_AMT,
        CASH.TRACE_NBR,
        CASH.PAY_METHOD,
        CASH.IP_ADDR,
        CASH.CARD_NAME,
        CASH.CARD_NBR,
        CASH.CARD_BRAND_CD,
        CASH.CARD_EXP_MM,
        CASH.CARD_EXP_CCYY,
        CASH.EMAIL_ADDR, 
        CASH.USER_TS PROC_TIMESTAMP,
        CASH.CC_ORDER_ID_NBR INVOICE_NBR,
        CASH.PAY_AMT,
        '' INVOICE_DATE,
        CASH.FIN_PAY_AMT_USD,
        CASH.PERMIT_NBR,
        CASH.PERMIT_CD,
        CASH.DOC_NBR DOC_NBR,
        CASH.PERMIT_BOOK_ID PERMIT_BOOK_NBR,
        CASH.FIN_PAY_AMT_USD SURCHARGE_AMT,
        CASH.PAY_AMT AUTH_CHG_AMT,
        CASH.WEB_PAY_UID 
        FROM GVWADM.GVT_CASH_RECEIPT CASH
        WHERE CASH.USER_TS >= @FROM_DT AND CASH.USER_TS <= @TO_DT
        AND CASH.PAY_AMT < 0
        AND TRANS_TYPE NOT IN ('I','R','B','T','Y')
        AND CASH.TRANS_TYPE <> 'T' ORDER BY CASH.CORE_JURIS_CD, CASH.INSERTED_ON";

        /// <summary>
        /// Rows of all users with activity code 556 or 618 in a half-open window, ordered by
        /// account number. The application type and last-update columns come from the activity
        /// table itself, since there is no fleet join.
        /// </summary>
        private string SQL_GET_ALL_USER_PAYMENT_CANCEL_DETAIL = @"SELECT USER_TS, ACTIVITY_CODE, ACCOUNT_NBR, FL_NBR, FL_EXP_CCYY, SUP_NBR, VEH_ID, FUEL_TYPE, 
        FL_EXP_MM, IP_ADDR, OFFICE_ID, WORKSTATION_ID , APPLICATION_TYPE, WEB_USER, LAST_UPD_TS, LAST_UPD_USERID, USER_ID
        FROM GVWADM.GVT_USER_ACTIVITY
        WHERE USER_TS >= @FROM_USER_TS AND USER_TS < @TO_USER_TS
        AND ACTIVITY_CODE IN ('556','618')
        ORDER BY ACCOUNT_NBR ";

        /// <summary>
        /// Builds one summary per user with activity in the window, holding totals of activities,
        /// distinct accounts, fleets and supplements. Both bounds are cut to midnight and moved
        /// back one calendar month before binding: a fromDate of the 15th at 10:30 is bound as
        /// midnight on the 15th of the month before. AddMonths clamps to the month's length, so the
        /// 31st becomes the 30th when the earlier month has 30 days. An empty outer result gives an
        /// empty array and never opens the second connection.
        /// </summary>
        public ActivityLogDto[] getTotNoOfActivities(DateTime fromDate, DateTime toDate)
        {
            logger.debug("entering ActivityLogDaoSql.getTotNoOfActivities()");
            List<ActivityLogDto> returnVal = new List<ActivityLogDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            IDataReader rdrTotActivities = null;
            IDataReader rdrTotIRPs = null;
            IDataReader rdrTotSup = null;
            IDbConnection connInner = null;
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("fromDate", fromDate);
            dataMap.Add("toDate", toDate);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                // The first connection serves only the grouped query, and its reader stays open
                // for the whole loop.
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_TOT_ACTIVITIES);

                // Only two parameters: the grouped query has no user filter.
                IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[2];
                paramIDbDataParameter[0] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "USER_TS", fromDate.Date.AddMonths(-1));

                paramIDbDataParameter[1] = cmd.CreateParameter();
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "USER_TS_IN", toDate.Date.AddMonths(-1));
                _daoImpl.AddRange(cmd, paramIDbDataParameter);

                rdr = cmd.ExecuteReader();
                if (rdr != null)
                {
                    while (rdr.Read())
                    {
                        ActivityLogDto objActivityLogDto = new ActivityLogDto();
                        // USER_ID from the grouped row becomes the filter for the three counts
                        // below; since the query groups by USER_ID, each user appears once in the
                        // result.
                        objActivityLogDto.setUserId(_daoImpl.getStringValue(rdr, "USER_ID"));
                        objActivityLogDto.setTotActivities(_daoImpl.getIntValue(rdr, "TOTACTIVITIES"));

                        // One command on a second connection is reused for every user, since the
                        // outer reader still holds the first. Parameters are cleared and
                        // rebuilt each time so that only this user's USER_ID is bound.
                        if (connInner == null)
                        {
                            connInner = _daoImpl.getDatabaseConnection();
                            // This replaces cmd, the outer command, on the first pass only. The
                            // outer reader already holds its results, and from here on cmd names
                            // the inner command.
                            cmd = _daoImpl.CreateIDbCommand(connInner, SQL_GET_TOT_ACCOUNTS);
                        }
                        cmd.Parameters.Clear();
                        // CommandText is reset on every pass because the previous user's pass left
                        // it on the supplement query.
                        cmd.CommandText = SQL_GET_TOT_ACCOUNTS;
                        cmd.CommandType = CommandType.Text;
                        paramIDbDataParameter = null;
                        paramIDbDataParameter = new IDbDataParameter[3];
                        for (int i = 0; i < paramIDbDataParameter.Length; i++)
                        {
                            paramIDbDataParameter[i] = cmd.CreateParameter();
                        }

                        _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "USER_TS", fromDate.Date.AddMonths(-1));
                        _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "USER_TS_IN", toDate.Date.AddMonths(-1));
                        _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[2], "USER_ID", objActivityLogDto.getUserId());
                        _daoImpl.AddRange(cmd, paramIDbDataParameter);

                        rdrTotActivities = cmd.ExecuteReader();
                        // A COUNT query returns one row, so the zero branch covers only a null
                        // reader or an empty result.
                        if (rdrTotActivities != null && rdrTotActivities.Read())
                        {
                            objActivityLogDto.setTotAccounts(_daoImpl.getIntValue(rdrTotActivities, "TOTACCOUNTS"));
                        }
                        else
                        {
                            objActivityLogDto.setTotAccounts(0);
                        }
                        // Each count reader is closed before the next ExecuteReader on the same
                        // command and connection, which would otherwise meet a reader still open.
                        if (rdrTotActivities != null)
                            rdrTotActivities.Close();
                        // Only the text changes; the three parameters bound above are reused
                        // unchanged.
                        cmd.CommandText = SQL_GET_TOT_IRP_FLEETS;
                        rdrTotIRPs = cmd.ExecuteReader();
                        if (rdrTotIRPs != null && rdrTotIRPs.Read())
                        {
                            objActivityLogDto.setTotFleets(_daoImpl.getIntValue(rdrTotIRPs, "TOTFLEEETS"));
                        }
                        else
                        {
                            objActivityLogDto.setTotFleets(0);
                        }
                        if (rdrTotIRPs != null)
                            rdrTotIRPs.Close();
                        // Third query on the same parameters; its alias TOTSUPPLEMENTS must match
                        // the name read below.
                        cmd.CommandText = SQL_GET_TOT_IRP_SUPPLEMENTS;
                        rdrTotSup = cmd.ExecuteReader();
                        if (rdrTotSup != null && rdrTotSup.Read())
                        {
                            objActivityLogDto.setTotSupplements(_daoImpl.getIntValue(rdrTotSup, "TOTSUPPLEMENTS"));
                        }
                        else
                        {
                            objActivityLogDto.setTotSupplements(0);
                        }
                        if (rdrTotSup != null)
                            rdrTotSup.Close();
                        returnVal.Add(objActivityLogDto);
                    }

                }
            }
            catch (DbException e)
            {
                // The logged data map holds the caller's dates, not the month-shifted values
                // actually bound.
                logger.fatal("Exception in ActivityLogDaoSql.getTotNoOfActivities() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new DaoException("Exception @ ActivityLogDaoSql.getTotNoOfActivities() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getTotNoOfActivities() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new DaoException("Exception @ ActivityLogDaoSql.getTotNoOfActivities() @ " + e.Message, e);
            }
            finally
            {
                // Every reader opened during the loop is closed before the connection. Both
                // connections are closed on both success and failure.
                if (rdr != null)
                    rdr.Close();
                // The loop may already have closed these; closing them here as well releases them
                // when a failure happens partway through a pass.
                if (rdrTotActivities != null)
                    rdrTotActivities.Close();
                if (rdrTotIRPs != null)
                    rdrTotIRPs.Close();
                if (rdrTotSup != null)
                    rdrTotSup.Close();
                // The inner connection exists only if at least one user row was read, and it is
                // closed before the outer one.
                if (connInner != null)
                    connInner.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getTotNoOfActivities()");
            return returnVal.ToArray();
        }

        /// <summary>
        /// Returns each activity row in the window for one user when userId has text, and for all
        /// users when it is null, empty or whitespace. The dates are bound as given, with no month
        /// shift, to FROM_USER_TS and TO_USER_TS of the base query.
        /// </summary>
        public ActivityLogDto[] getDetailsOfUser(String userId, DateTime fromDate, DateTime toDate)
        {
            logger.debug("entering ActivityLogDaoSql.getDetailsOfUser()");
            string sqlGetUserDetails = SQL_GET_USER_DETAIL;
            List<ActivityLogDto> returnVal = new List<ActivityLogDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("userId", userId);
            dataMap.Add("fromDate", fromDate);
            dataMap.Add("toDate", toDate);
            // totParam must equal the number of placeholders in the final SQL: two for the window,
            // three once the user condition is appended.
            int totParam = 2;
            try
            {
                if (userId != null && userId.Trim() != "")
                {
                    // No leading space is needed because SQL_GET_USER_DETAIL ends with a blank.
                    sqlGetUserDetails = sqlGetUserDetails + "AND (USER_ID =@USER_ID)";
                    totParam = 3;
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, sqlGetUserDetails);
                }
                // conn is still null here only when userId is blank, so the command uses the
                // unfiltered text.
                if (conn == null)
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, sqlGetUserDetails);
                }

                IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[totParam];
                for (int i = 0; i < paramIDbDataParameter.Length; i++)
                {
                    paramIDbDataParameter[i] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "FROM_USER_TS", fromDate);
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "TO_USER_TS", toDate);
                if (userId != null && userId.Trim() != "")
                {
                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[2], "USER_ID", userId);
                }
                _daoImpl.AddRange(cmd, paramIDbDataParameter);

                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ActivityLogDto objActivityLogDto = new ActivityLogDto();
                    objActivityLogDto.setUserTimeStamp(_daoImpl.getDateTimeValue(rdr, "USER_TS"));
                    objActivityLogDto.setActivityCode(_daoImpl.getStringValue(rdr, "ACTIVITY_CODE"));
                    objActivityLogDto.setAccountNbr(_daoImpl.getIntValue(rdr, "ACCOUNT_NBR"));
                    objActivityLogDto.setFltNbr(_daoImpl.getIntValue(rdr, "FL_NBR"));
                    objActivityLogDto.setFltExpCcYy(_daoImpl.getIntValue(rdr, "FL_EXP_CCYY"));
                    objActivityLogDto.setSuppNbr(_daoImpl.getIntValue(rdr, "SUP_NBR"));
                    objActivityLogDto.setVin(_daoImpl.getStringValue(rdr, "VEH_ID"));
                    objActivityLogDto.setIpAddress(_daoImpl.getStringValue(rdr, "IP_ADDR"));
                    objActivityLogDto.setFuelType(_daoImpl.getStringValue(rdr, "FUEL_TYPE"));
                    objActivityLogDto.setOfficeId(_daoImpl.getStringValue(rdr, "OFFICE_ID"));
                    objActivityLogDto.setWorkStationId(_daoImpl.getStringValue(rdr, "WORKSTATION_ID"));
                    objActivityLogDto.setUserId(_daoImpl.getStringValue(rdr, "USER_ID"));
                    objActivityLogDto.setWorkStationId(_daoImpl.getStringValue(rdr, "WORKSTATION_ID"));
                    returnVal.Add(objActivityLogDto);
                }


            }
            catch (DbException e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getDetailsOfUser() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new DaoException("Exception @ ActivityLogDaoSql.getDetailsOfUser() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getDetailsOfUser() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new DaoException("Exception @ ActivityLogDaoSql.getDetailsOfUser() @ " + e.Message, e);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getDetailsOfUser()");
            return returnVal.ToArray();
        }

        /// <summary>
        /// Returns one user's 617 and 618 activity rows joined to fleet data, with inclusive
        /// bounds, including the last-update fields from the fleet table. The query selects no
        /// USER_ID column, so each DTO's user id is taken from the argument instead.
        /// </summary>
        public ActivityLogDto[] getPaymentCancelDetails(string userId, DateTime fromDate, DateTime toDate)
        {
            logger.debug("entering ActivityLogDaoSql.getPaymentCancelDetails()");
            List<ActivityLogDto> returnVal = new List<ActivityLogDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("userId", userId);
            dataMap.Add("fromDate", fromDate);
            dataMap.Add("toDate", toDate);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_USER_PAYMENT_CANCEL_DETAIL);

                IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[3];
                for (int i = 0; i < paramIDbDataParameter.Length; i++)
                {
                    paramIDbDataParameter[i] = cmd.CreateParameter();
                }
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "USER_ID", userId);
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[2], "TO_DT", toDate);
                _daoImpl.AddRange(cmd, paramIDbDataParameter);

                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ActivityLogDto objActivityLogDto = new ActivityLogDto();
                    objActivityLogDto.setUserTimeStamp(_daoImpl.getDateTimeValue(rdr, "USER_TS"));
                    objActivityLogDto.setActivityCode(_daoImpl.getStringValue(rdr, "ACTIVITY_CODE"));
                    objActivityLogDto.setFltExpMm(_daoImpl.getIntValue(rdr, "FL_EXP_MM"));
                    objActivityLogDto.setAccountNbr(_daoImpl.getIntValue(rdr, "ACCOUNT_NBR"));
                    objActivityLogDto.setFltNbr(_daoImpl.getIntValue(rdr, "FL_NBR"));
                    objActivityLogDto.setFltExpCcYy(_daoImpl.getIntValue(rdr, "FL_EXP_CCYY"));
                    objActivityLogDto.setSuppNbr(_daoImpl.getIntValue(rdr, "SUP_NBR"));
                    objActivityLogDto.setVin(_daoImpl.getStringValue(rdr, "VEH_ID"));
                    objActivityLogDto.setIpAddress(_daoImpl.getStringValue(rdr, "IP_ADDR"));
                    objActivityLogDto.setFuelType(_daoImpl.getStringValue(rdr, "FUEL_TYPE"));
                    objActivityLogDto.setAppType(_daoImpl.getStringValue(rdr, "APPLICATION_TYPE"));
                    objActivityLogDto.setWebUser(_daoImpl.getStringValue(rdr, "WEB_USER"));
                    objActivityLogDto.setLastUpdTs(_daoImpl.getDateTimeValue(rdr, "LAST_UPD_TS"));
                    objActivityLogDto.setLastUpdUserId(_daoImpl.getStringValue(rdr, "LAST_UPD_USERID"));
                    objActivityLogDto.setOfficeId(_daoImpl.getStringValue(rdr, "OFFICE_ID"));
                    objActivityLogDto.setWorkStationId(_daoImpl.getStringValue(rdr, "WORKSTATION_ID"));
                    objActivityLogDto.setUserId(userId);
                    returnVal.Add(objActivityLogDto);
                }

            }
            catch (DbException e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getPaymentCancelDetails() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                // From this method on, failures are rethrown as plain Exception rather than
                // DaoException, so a caller catching only DaoException will not catch them.
                throw new Exception("Exception @ ActivityLogDaoSql.getPaymentCancelDetails() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getPaymentCancelDetails() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getPaymentCancelDetails() @ " + e.Message, e);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getPaymentCancelDetails()");
            return returnVal.ToArray();
        }

        /// <summary>
        /// Gets the payment cancellation amount details.
        /// </summary>
        /// <param name="userId">The user id.</param>
        /// <param name="fromDate">From date.</param>
        /// <param name="toDate">To date.</param>
        /// <param name="appType">Type of the app.</param>
        /// <param name="locId">The loc id.</param>
        /// <param name="activityCodes">The activity codes.</param>
        /// <returns>ActivityLogDto[].</returns>
        /// <exception cref="System.Exception">Exception @ ActivityLogDaoSql.getPaymentCancelAmtDetails() @ " + e.Message</exception>
        public ActivityLogDto[] getPaymentCancelAmtDetails(string userId, DateTime fromDate, DateTime toDate, string appType, string locId, string[] activityCodes)
        {
            logger.debug("entering ActivityLogDaoSql.getPaymentCancelAmtDetails()");
            List<ActivityLogDto> returnVal = new List<ActivityLogDto>();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            Dictionary<string, object> dataMap = new Dictionary<string, object>
            {
                { "fromDate", fromDate },
                { "toDate", toDate }
            };

            // The SQL is built in two passes that must stay in step: the first appends conditions
            // and counts the parameters they need, and the second fills those parameters in the
            // same order. For example, userId U1, appType X and locId L give five parameters:
            // FROM_DT, TO_DT, USER_ID, APPLICATION_TYPE and OFFICE_ID. With appType ALL and a
            // blank locId, only the two dates remain.
            string queryToRun = SQL_GET_USER_PAYMENT_CANCEL_AMT_DETAIL;

            try
            {
                int totalParameters = 2;
                if (StringUtil.isNotBlank(userId))
                {
                    queryToRun += " AND USER_ID=@USER_ID";
                    totalParameters = totalParameters + 1;
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        if (StringUtil.equalsIgnoreCase(appType, "I"))
                        {
                            queryToRun += " AND APPLICATION_TYPE IN('I','C')";
                        }
                        else if (StringUtil.equalsIgnoreCase(appType, "E"))
                        {
                            queryToRun += " AND APPLICATION_TYPE IN('E','H','T')";
                        }
                        else
                        {
                            queryToRun += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                            totalParameters = totalParameters + 1;
                        }

                    }
                }
                if (StringUtil.isNotBlank(locId))
                {
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                    {
                        if (StringUtil.equalsIgnoreCase(appType, "I"))
                        {
                            queryToRun += " AND APPLICATION_TYPE IN('I','C')";
                        }
                        else if (StringUtil.equalsIgnoreCase(appType, "E"))
                        {
                            queryToRun += " AND APPLICATION_TYPE IN('E','H','T')";
                        }
                        else
                        {
                            queryToRun += " AND OFFICE_ID=@OFFICE_ID";
                            totalParameters = totalParameters + 1;
                        }
                    }
                }

                // String.Format runs over the whole text, so a literal brace added to the query or
                // to the filters above would break it. The null case still formats, with an empty
                // string, to remove the {0} marker.
                if (activityCodes != null)
                {
                    queryToRun = String.Format(queryToRun, _daoImpl.addQueryArray("ACTIVITY_CODE", activityCodes));
                }
                else
                {
                    queryToRun = String.Format(queryToRun, "");
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, queryToRun);

                IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[totalParameters];
                for (int i = 0; i < paramIDbDataParameter.Length; i++)
                {
                    paramIDbDataParameter[i] = cmd.CreateParameter();
                }

                // counter advances only when a slot is filled, so the slots line up with the count
                // from the first pass; the conditions below repeat those above in the same order.
                int counter = 0;
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[counter++], "FROM_DT", fromDate);
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[counter++], "TO_DT", toDate);
                if (StringUtil.isNotBlank(userId))
                {
                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[counter++], "USER_ID", userId);
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL") && (!StringUtil.equalsIgnoreCase(appType, "I") && (!StringUtil.equalsIgnoreCase(appType, "E"))))
                    {
                        _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[counter++], "APPLICATION_TYPE", appType);
                    }
                }
                if (StringUtil.isNotBlank(locId))
                {
                    // The appType tests mirror the office branch above, so OFFICE_ID is bound
                    // exactly when that branch appended its placeholder.
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL") && (!StringUtil.equalsIgnoreCase(appType, "I") && (!StringUtil.equalsIgnoreCase(appType, "E"))))
                    {
                        _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[counter++], "OFFICE_ID", locId);
                    }
                }

                _daoImpl.AddRange(cmd, paramIDbDataParameter);

                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ActivityLogDto objActivityLogDto = new ActivityLogDto();
                    objActivityLogDto.setAccountNbr(_daoImpl.getIntValue(rdr, "ACCOUNT_NBR"));
                    objActivityLogDto.setOfficeId(_daoImpl.getStringValue(rdr, "OFFICE_ID"));
                    objActivityLogDto.setUserTimeStamp(_daoImpl.getDateTimeValue(rdr, "USER_TS"));
                    objActivityLogDto.setUserId(_daoImpl.getStringValue(rdr, "USER_ID"));
                    objActivityLogDto.setFltNbr(_daoImpl.getIntValue(rdr, "FL_NBR"));
                    objActivityLogDto.setFltExpCcYy(_daoImpl.getIntValue(rdr, "FL_EXP_CCYY"));
                    objActivityLogDto.setSuppNbr(_daoImpl.getIntValue(rdr, "SUP_NBR"));
                    objActivityLogDto.setFltExpMm(_daoImpl.getIntValue(rdr, "FL_EXP_MM"));
                    objActivityLogDto.setpermitCode(_daoImpl.getStringValue(rdr, "PERMIT_CD"));
                    objActivityLogDto.setPermitYear(_daoImpl.getShortValue(rdr, "PERMIT_CCYY"));
                    objActivityLogDto.setInvId(_daoImpl.getIntValue(rdr, "INV_ID"));
                    objActivityLogDto.setWorkStationId(_daoImpl.getStringValue(rdr, "WORKSTATION_ID"));
                    objActivityLogDto.setFinPayAmtUSD(_daoImpl.getDecimalValue(rdr, "FIN_PAY_AMT_USD"));
                    // The query renames PERMIT_BOOK_ID to PERMIT_NBR and PERMIT_NBR to
                    // APPLICATION_NBR, so the PermitNbr and ApplicationNbr properties set below
                    // receive those renamed columns.
                    objActivityLogDto.FinPayAmtCAD = _daoImpl.getDecimalValue(rdr, "FIN_PAY_AMT_CAD");
                    objActivityLogDto.setPayRefId(_daoImpl.getIntValue(rdr, "PAY_REF_ID"));
                    objActivityLogDto.setIpAddress(_daoImpl.getStringValue(rdr, "PAY_AMT"));
                    objActivityLogDto.setVin(_daoImpl.getStringValue(rdr, "AUTH_CD"));
                    objActivityLogDto.setAppType(_daoImpl.getStringValue(rdr, "APPLICATION_TYPE"));
                    objActivityLogDto.setLastUpdUserId(_daoImpl.getStringValue(rdr, "FINANCIAL_TRANS"));
                    objActivityLogDto.setWebPayUid(_daoImpl.getIntValue(rdr, "WEB_PAY_UID"));
                    objActivityLogDto.PermitNbr = _daoImpl.getStringValue(rdr, "PERMIT_NBR");
                    objActivityLogDto.ApplicationNbr = _daoImpl.getIntValue(rdr, "APPLICATION_NBR");
                    returnVal.Add(objActivityLogDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getPaymentCancelAmtDetails() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getPaymentCancelAmtDetails() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getPaymentCancelAmtDetails() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getPaymentCancelAmtDetails() @ " + e.Message, e);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getPaymentCancelAmtDetails()");
            return returnVal.ToArray();
        }

        /// <summary>
        /// Returns the negative-amount card receipts as a DataSet filled by a data adapter instead
        /// of as DTOs. It uses the per-user query when userId has text and the all-users query when
        /// it is empty or whitespace. A null userId throws at Trim and comes back wrapped in the
        /// generic Exception.
        /// </summary>
        public DataSet getPaymentCancelAmtDetailsCC(string userId, DateTime fromDate, DateTime toDate)
        {
            logger.debug("entering ActivityLogDaoSql.getPaymentCancelAmtDetailsCC()");
            System.Data.DataSet returnVal = new DataSet();

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rdr = null;
            IDbDataAdapter oAdapter = null;
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("userId", userId);
            dataMap.Add("fromDate", fromDate);
            dataMap.Add("toDate", toDate);
            try
            {
                oAdapter = _daoImpl.CreateIDbDataAdapter();

                if (userId.Trim() != "")
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_USER_PAYMENT_CANCEL_AMT_DETAIL_CC);

                    IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[3];
                    for (int i = 0; i < paramIDbDataParameter.Length; i++)
                    {
                        paramIDbDataParameter[i] = cmd.CreateParameter();
                    }

                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "USER_ID", userId);
                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "FROM_DT", fromDate);
                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[2], "TO_DT", toDate);
                    _daoImpl.AddRange(cmd, paramIDbDataParameter);

                    // Fill runs the command and loads its rows into returnVal.
                    oAdapter.SelectCommand = cmd;
                    oAdapter.Fill(returnVal);
                }
                else
                {
                    conn = _daoImpl.getDatabaseConnection();
                    cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_USER_PAYMENT_CANCEL_AMT_DETAIL_WITOUT_UID_CC);

                    IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[2];
                    for (int i = 0; i < paramIDbDataParameter.Length; i++)
                    {
                        paramIDbDataParameter[i] = cmd.CreateParameter();
                    }
                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "FROM_DT", fromDate);
                    _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "TO_DT", toDate);
                    _daoImpl.AddRange(cmd, paramIDbDataParameter);

                    oAdapter.SelectCommand = cmd;
                    oAdapter.Fill(returnVal);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getPaymentCancelAmtDetailsCC() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getPaymentCancelAmtDetailsCC() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getPaymentCancelAmtDetailsCC() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getPaymentCancelAmtDetailsCC() @ " + e.Message, e);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getPaymentCancelAmtDetailsCC()");
            return returnVal;
        }

        /// <summary>
        /// Returns 556 and 618 activity rows of all users in a half-open window, ordered by
        /// account. USER_ID is read from each row because no user filter is applied.
        /// </summary>
        public ActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDate, DateTime toDate)
        {
            logger.debug("entering ActivityLogDaoSql.getAllPaymentCancelDetails()");
            List<ActivityLogDto> returnVal = new List<ActivityLogDto>();

            IDataReader rdr = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            Dictionary<string, object> dataMap = new Dictionary<string, object>();
            dataMap.Add("fromDate", fromDate);
            dataMap.Add("toDate", toDate);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_ALL_USER_PAYMENT_CANCEL_DETAIL);

                cmd.CommandText = SQL_GET_ALL_USER_PAYMENT_CANCEL_DETAIL;
                cmd.CommandType = CommandType.Text;

                IDbDataParameter[] paramIDbDataParameter = new IDbDataParameter[2];
                for (int i = 0; i < paramIDbDataParameter.Length; i++)
                {
                    paramIDbDataParameter[i] = cmd.CreateParameter();
                }

                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[0], "FROM_USER_TS", fromDate);
                _daoImpl.PopulateIDbDataParameter(paramIDbDataParameter[1], "TO_USER_TS", toDate);
                _daoImpl.AddRange(cmd, paramIDbDataParameter);

                rdr = cmd.ExecuteReader();
                while (rdr.Read())
                {
                    ActivityLogDto objActivityLogDto = new ActivityLogDto();
                    objActivityLogDto.setUserTimeStamp(_daoImpl.getDateTimeValue(rdr, "USER_TS"));
                    objActivityLogDto.setActivityCode(_daoImpl.getStringValue(rdr, "ACTIVITY_CODE"));
                    objActivityLogDto.setFltExpMm(_daoImpl.getIntValue(rdr, "FL_EXP_MM"));
                    objActivityLogDto.setAccountNbr(_daoImpl.getIntValue(rdr, "ACCOUNT_NBR"));
                    objActivityLogDto.setFltNbr(_daoImpl.getIntValue(rdr, "FL_NBR"));
                    objActivityLogDto.setFltExpCcYy(_daoImpl.getIntValue(rdr, "FL_EXP_CCYY"));
                    objActivityLogDto.setSuppNbr(_daoImpl.getIntValue(rdr, "SUP_NBR"));
                    objActivityLogDto.setVin(_daoImpl.getStringValue(rdr, "VEH_ID"));
                    objActivityLogDto.setIpAddress(_daoImpl.getStringValue(rdr, "IP_ADDR"));
                    objActivityLogDto.setFuelType(_daoImpl.getStringValue(rdr, "FUEL_TYPE"));
                    objActivityLogDto.setAppType(_daoImpl.getStringValue(rdr, "APPLICATION_TYPE"));
                    objActivityLogDto.setWebUser(_daoImpl.getStringValue(rdr, "WEB_USER"));
                    objActivityLogDto.setLastUpdTs(_daoImpl.getDateTimeValue(rdr, "LAST_UPD_TS"));
                    objActivityLogDto.setLastUpdUserId(_daoImpl.getStringValue(rdr, "LAST_UPD_USERID"));
                    objActivityLogDto.setOfficeId(_daoImpl.getStringValue(rdr, "OFFICE_ID"));
                    objActivityLogDto.setWorkStationId(_daoImpl.getStringValue(rdr, "WORKSTATION_ID"));
                    objActivityLogDto.setUserId(_daoImpl.getStringValue(rdr, "USER_ID"));
                    returnVal.Add(objActivityLogDto);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getAllPaymentCancelDetails() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getAllPaymentCancelDetails() @ " + e.Message, e);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getAllPaymentCancelDetails() -Data[" + SerializationUtil.GiveStringOfParas(dataMap) + "] " + "Exception @ " + e.Message, e);
                throw new Exception("Exception @ ActivityLogDaoSql.getAllPaymentCancelDetails() @ " + e.Message, e);
            }
            finally
            {
                if (rdr != null)
                    rdr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting ActivityLogDaoSql.getAllPaymentCancelDetails()");
            return returnVal.ToArray();
        }
    }
}
