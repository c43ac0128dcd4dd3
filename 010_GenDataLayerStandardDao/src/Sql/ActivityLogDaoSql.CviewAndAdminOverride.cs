/*
 * Reads user activity log rows for five uses: admin override reports, a paged per-user activity
 * grid, CVIEW cancellation processing, per-office CVISN activity counts and audit tracking. Three
 * of the methods build their SQL by appending filter fragments to a base statement. They count the
 * parameters they need as they go, allocate that many through _daoImpl, and fill them under the
 * same conditions before running the query. The cancellation lookup instead expands a placeholder
 * into a numbered parameter list. Every method closes its connection in a finally block and
 * rethrows failures as System.Exception, carrying the method name, with the original as the inner
 * exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using System.Data;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    public partial class ActivityLogDaoSql : BasicDao, ActivityLogDao
    {

        /// <summary>
        /// Fetches the next number from the user-activity UID sequence in the schema named by
        /// SCHEMA_TRANS, returned in a single column named seq.
        /// </summary>
        private static string SQL_USERACTIVITYUID = "SELECT NEXT VALUE FOR " + SCHEMA_TRANS + ".SEQ_MCS_USER_ACTIVITY__USER_ACTIVITY_UID AS seq";

        private static string SQL_GET_ALL_CANCELLATION_ACTIVITY = @"SELECT *
                                                                    FROM  " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY USR
                                                                    WHERE  ( USER_TS ) BETWEEN @DATE1 AND @DATE2
                                                                           AND USR.ACTIVITY_CODE IN ( ## )
                                                                           AND USER_TS = (SELECT Max(USER_TS)
                                                                                          FROM   " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY USR1
                                                                                          WHERE  USR.ACCOUNT_NBR = USR1.ACCOUNT_NBR
                                                                                                 AND USR.FL_NBR = USR1.FL_NBR
                                                                                                 AND USR.FL_EXP_CCYY = USR1.FL_EXP_CCYY
                                                                                                 AND USR.FL_EXP_MM = USR1.FL_EXP_MM
                                                                                                 AND USR.SUP_NBR = USR1.SUP_NBR
                                                                                                 AND USR1.ACTIVITY_CODE IN ( ## ))
                                                                    ORDER  BY USER_TS DESC";
        private static string SQL_GET_COUNT_FOR_CVISN = @"SELECT A.OFFICE_ID, A.APPLICATION_TYPE,
(
    SELECT COUNT(*)
    FROM " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY
    WHERE ACTIVITY_CODE LIKE 'SUP_%'
          AND ACTIVITY_CODE NOT IN('SUPPLEMENT CANCEL')
    AND OFFICE_ID = A.OFFICE_ID AND APPLICATION_TYPE=A.APPLICATION_TYPE and USER_TS >= @START_DT
      AND USER_TS <  @END_DT
) AS SUPLVLCNT,
(
    SELECT COUNT(*)
    FROM " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY
    WHERE ACTIVITY_CODE LIKE 'SRV_%'
          AND OFFICE_ID = A.OFFICE_ID AND APPLICATION_TYPE=A.APPLICATION_TYPE and USER_TS >=@START_DT
      AND USER_TS < @END_DT
) AS VEHLVLCNT,
(
    SELECT COUNT(*)
    FROM " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY
    WHERE ACTIVITY_CODE IN('IRP-POST PAYMENT','PMT-POST PAYMENT')
          AND OFFICE_ID = A.OFFICE_ID AND APPLICATION_TYPE=A.APPLICATION_TYPE and USER_TS >= @START_DT
      AND USER_TS < @END_DT
) AS PAYCNT,
(
    SELECT COUNT(*)
    FROM " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY
    WHERE ACTIVITY_CODE IN('CANCEL PAYMENT', 'CAN_PAY')
    AND OFFICE_ID = A.OFFICE_ID
    AND APPLICATION_TYPE = A.APPLICATION_TYPE
    AND APPLICATION_TYPE NOT IN('E')
    AND USER_TS >= @START_DT
    AND USER_TS <  @END_DT
) AS PAYCNCLCNT
FROM " + SCHEMA_TRANS + @".MCS_USER_ACTIVITY A
WHERE USER_TS >= @START_DT
      AND USER_TS < @END_DT
GROUP BY OFFICE_ID,APPLICATION_TYPE
ORDER BY OFFICE_ID;";

        /// <summary>
        /// It is used to get AdminOverride Details based on date or userId or both.
        /// </summary>
        /// <param name="userId">UserID selected from userId combobox.</param>
        /// <param name="fromDt">The fromDt is the fromdate parameter of the AdminOverride search.</param>
        /// <param name="toDt">The toDt is the todate parameter of the AdminOverride search.</param>
        /// <param name="activityCodes">These are the predefined admin over ride activitcode set in the screen,if it is All we are handling that condition in frontend.</param>
        /// <param name="locId"> It is the Id selected from location select combo box</param>
        /// <param name="appType">Application type</param>
        /// <returns>retSet DataSet object containing AdminOverride Details object</returns>
        /// <exception cref="System.Exception">If some error is there it is throwing System.Exception</exception>
        /// <exception cref="System.Data.Common.DbException">If some error is there it is throwing System.Data.Common.DbException</exception>
		public DataSet getSummaryAdminOverrideDetails(string userId, DateTime fromDt, DateTime toDt, String[] activityCodes, String locId, String appType)
		{
            logger.debug("Entering in ActivityLogDaoSql.getSummaryAdminOverrideDetails()");
            DataSet retSet = new DataSet();

            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            IDbConnection conn = null;
            Dictionary<string, object> debugParams = new Dictionary<string, object>();
            debugParams.Add("userId",userId);
            debugParams.Add("fromDate",fromDt);
            debugParams.Add("toDate",toDt);
            // variableParams is the number of slots CreateIDbDataParameter allocates; it must
            // equal the number of parameters populated further down, which are chosen by the same
            // conditions.
            int variableParams = 1;
            // The to-date is moved to the start of the following day only when it is set, so
            // MinValue still means no date for the mode checks below. With the inclusive <= bound,
            // a to-date of day D then admits rows up to midnight at the start of D+1.
            try
            {
                //As we are not storing time we are adding extra days
                toDt = toDt == DateTime.MinValue ? toDt : toDt.AddDays(1);
                da = _daoImpl.CreateIDbDataAdapter();
                String statement = SQL_GET_ADMIN_OVERRIDE_DETAIL;
                // Three filter modes. A user ID with both dates unset filters by user only (one
                // parameter). No user ID with both dates set filters by time range (two). Every
                // other combination, such as a user ID with dates or one date missing, filters by
                // user and range together (three). Each fragment is appended directly to the base
                // statement with no joining keyword.
                if (userId != null && !userId.Trim().Equals("") && fromDt == DateTime.MinValue && toDt == DateTime.MinValue)
                {
                    statement += " (USER_ID =@USER_ID)";
                    variableParams = 1;
                }
                else if ((userId == null || userId.Trim().Equals("")) && fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    statement += " USER_TS >=@FROM_USER_TS AND USER_TS <=@TO_USER_TS ";
                    variableParams = 2;
                }
                else
                {
                    statement += " USER_ID =@USER_ID AND USER_TS >=@FROM_USER_TS AND USER_TS <=@TO_USER_TS ";
                    variableParams = 3;
                }
                // When a user ID is given, the application type fragment comes before the office
                // fragment; otherwise office comes first. Either way each filter is added only
                // when its value is not ALL, compared without regard to case, and each adds one
                // parameter slot.
                if (StringUtil.isNotBlank(userId))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        statement += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                        variableParams = variableParams + 1;
                    }
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                    {
                        statement += " AND OFFICE_ID=@OFFICE_ID";
                        variableParams = variableParams + 1;
                    }
                }
                else
                {
                    if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                    {
                        statement += " AND OFFICE_ID=@OFFICE_ID";
                        variableParams = variableParams + 1;
                    }
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        // Both branches append the same application type fragment, so the office
                        // value does not change what is added here.
                        if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                        {
                            statement += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                            variableParams = variableParams + 1;
                        }
                        else
                        {
                            statement += " AND APPLICATION_TYPE=@APPLICATION_TYPE";
                            variableParams = variableParams + 1;
                        }

                    }
                }

                // Only the length of activityCodes is tested: a non-empty array adds an
                // ACTIVITY_CODE condition that _daoImpl.addQueryArray builds from the fixed list
                // below, not from the array's contents.
                if (activityCodes.Length > 0)
                {
                    statement += @" AND " + _daoImpl.addQueryArray("ACTIVITY_CODE", new string[]
                    {"DEPOSIT",
                    "RECONCILE",
                    "OVRR SUP EFF DATE",
                    "OVERRIDE DIST. TYPE",
                    "SUPP EFF DATE OVER",
                    "DISTANCE EFF. YEAR",
                    "OVERRIDE CVOR",
                    "OPEN BUS. DAY",
                    "HOLD",
                    "CVIEW/PRISM OVERRIDE",
                    "NEW IRP FLEET WITHOUT VEHICLE",
                    "CVIEW OVERRIDE",
                    "OVRR UCR UNPAID",
                    "OVERRIDE ESROW TA",
                    "OVERRIDE ADDRESS",
                    "VIN OVERRIDE",
                    "OVERRIDE AMENDMENT",
                    "OVERRIDE AMENDMENT FEES",
                    "CAB CARD OVERRIDE",
                    "TA OVERRIDE",
                    "PLATE OVERRIDE",
                    "STICKER OVERRIDE",
                    "MANUAL ADJUSTMENT",
                    "MANUAL ADJUSTMENT",
                    "IFTA PENALTY WAIVE",
                    "IFTA BASE JURISDICTION ADJUST",
                    "IFTA INTEREST ADJUST",
                    "IFTA MANUAL ADJUST",
                    "FTAX LATE FILING PENALTY WAIVE",
                    "FTAX INTEREST ON LATE RETURN WAIVE",
                    "OVERRIDE DURATION",
                    "OVERRIDE START DATE",
                    "MANUAL ADJUSTMENT",
                    "OVERRIDE HOLIDAYS/WEEKENDS",
                    "OVERRIDE AMENDMENT",
                    "OVERRIDE WEIGHT",
                    "WAIVE FEES",
                    "MANUAL CARD PAYMENT OVERRIDE",
                    "PARKING FEE OVERRIDE",
                    "OVERRIDE RENEWAL PAYMENT",
                    "SUPPLEMENT LOCKING OVERRIDE",
                    "CART LOCKING OVERRD",
                    "OVERRIDE EXEMPTION",
                    "OVERRIDE PERCENTAGE",
                    "OVERRIDE END DATE"
                    });
                }



                // Rows are grouped by user, then by account, with the most recently updated first
                // within each account.
                statement += @" ORDER BY USER_ID, ACCOUNT_NBR,LAST_UPD_TS DESC";

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, statement);

                int i = 0;
                // Slots are filled by the running index i under conditions that mirror the
                // SQL-building branches above, so any new filter must be added in both places with
                // its slot counted.
                var parms = _daoImpl.CreateIDbDataParameter(cmd, variableParams);

                if (StringUtil.isNotBlank(userId) && fromDt == DateTime.MinValue && toDt == DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "USER_ID", userId);
                }
                else if (StringUtil.isBlank(userId) && fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FROM_USER_TS", fromDt);
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "TO_USER_TS", toDt);
                }
                else
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "USER_ID", userId);
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FROM_USER_TS", fromDt);
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "TO_USER_TS", toDt);
                }
                // Office is filled before application type here, whichever order their SQL
                // fragments took; each parameter carries its own name.
                if (!StringUtil.equalsIgnoreCase(locId, "ALL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", locId);
                }
                if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION_TYPE", appType);
                }

                // The adapter runs the command when Fill is called and loads the resulting rows
                // into retSet.
                _daoImpl.AddRange(cmd, parms);
                da.SelectCommand = cmd;
                da.Fill(retSet);
            }
            catch (System.Data.Common.DbException e)
            {
                // Database errors and all others are logged the same way and rethrown as a plain
                // Exception wrapping the original, so callers never see a DbException type from
                // this method.
                logger.fatal("Exception in ActivityLogDaoSql.getSummaryAdminOverrideDetails()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getSummaryAdminOverrideDetails()" + e.Message, e);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getSummaryAdminOverrideDetails()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getSummaryAdminOverrideDetails()" + e.Message, e);
            }
            finally
            {
                // The connection is closed whether the query succeeded or threw.
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return retSet;
        }
 
        /// <summary>
        /// It is used to show all the userId and totalcount of the activity
        /// </summary>
        /// <param name="fromDt">DateTime</param>
        /// <param name="toDt">DateTime</param>
        /// <exception cref="System.Exception">If noData is there or if it is due to some error System.Exception is thrown</exception>
        /// <exception cref="System.Data.Common.DbException">If there is DbException it is thrown</exception>
		public DataSet getUserIdForGrid(DateTime fromDt, DateTime toDt, String appType, String locationid, int currentIndex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
		{
            logger.debug("Entering in ActivityLogDaoSql.getUserIdForGrid()");
            DataSet retSet = new DataSet();

            IDbCommand cmd = null;
            IDbDataAdapter da = null;

            IDbConnection conn = null;

            Dictionary<string, object> debugParams = new Dictionary<string, object>();
            debugParams.Add("fromDate", fromDt);
            debugParams.Add("toDate", toDt);
            try
            {
                da = _daoImpl.CreateIDbDataAdapter();
                // The base statement is extended with optional application type and office
                // filters, then the GROUP BY, and is finally handed to _daoImpl.givePaged for
                // sorting and paging.
                String statement = SQL_GET_USERID_FOR_GRID;

                // Two slots are always needed for the timestamp bounds; a bound application type
                // or office adds one each.
                int variableparam = 2;
                // Any SortDirection other than Ascending sorts descending.
                String sortDir = sortDirection == SortDirection.Ascending ? "ASC" : "DESC";
                conn = _daoImpl.getDatabaseConnection();
                // This command holds only the base statement and serves to create the parameters;
                // the command actually filled is the one givePaged returns below.
                cmd = _daoImpl.CreateIDbCommand(conn, statement);
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        if (StringUtil.equalsIgnoreCase(appType, "I"))
                        {
                            statement = statement + " AND APPLICATION_TYPE IN('I','C')";
                        }
                        else if (StringUtil.equalsIgnoreCase(appType, "E"))
                        {
                            statement = statement + " AND APPLICATION_TYPE IN('E','H','T')";
                        }
                        else
                        {
                            statement += " AND a.APPLICATION_TYPE=@APPLICATION_TYPE";
                            variableparam = variableparam + 1;
                        }
                    }
                }
                if (StringUtil.isNotBlank(locationid))
                {
                    if (!StringUtil.equalsIgnoreCase(locationid, "ALL"))
                    {
                        statement += " AND a.OFFICE_ID=@OFFICE_ID";
                        variableparam = variableparam + 1;
                    }
                }

                // The GROUP BY goes after every filter, since a WHERE condition cannot follow it.
                statement = statement + "  GROUP  BY a.USER_ID, b.USER_NAME, b.USER_TYPE, b.USER_STATUS_IND";
               
                var parms = _daoImpl.CreateIDbDataParameter(cmd, variableparam);

                int i = 0;
                // Both branches bind the same values: fromDt as given and toDt plus one day, so
                // the whole to-date is covered. A DateTime.MaxValue to-date makes AddDays throw,
                // and the catch below rewraps that error.
                if (fromDt != DateTime.MinValue && toDt != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FROM_USER_TS", fromDt);
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "TO_USER_TS", toDt.AddDays(1));
                }
                else
                {
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "FROM_USER_TS", fromDt);
                    _daoImpl.PopulateIDbDataParameter(parms[i++], "TO_USER_TS", toDt.AddDays(1));
                }
                if (StringUtil.isNotBlank(appType))
                {
                    if (!StringUtil.equalsIgnoreCase(appType, "ALL")
                        && !StringUtil.equalsIgnoreCase(appType, "I")
                        && !StringUtil.equalsIgnoreCase(appType, "E"))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION_TYPE", appType);
                    }
                }
                if (StringUtil.isNotBlank(locationid))
                {
                    if (!StringUtil.equalsIgnoreCase(locationid, "ALL"))
                    {
                        _daoImpl.PopulateIDbDataParameter(parms[i++], "OFFICE_ID", locationid);
                    }
                }
                // A totalCount of -1 asks for a fresh row count of the filtered, grouped
                // statement; any other value is kept, which lets later page requests skip the
                // count. The result goes back to the caller through ref.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, parms, statement);
                }

                // givePaged receives the shared connection, the filled parameters, the final
                // statement, the page start and size, the sort column and direction, and the
                // total. Its returned command replaces cmd before Fill.
                cmd = _daoImpl.givePaged(conn, parms, statement, currentIndex, count,
                    sortExpression, sortDir, totalCount);

                da.SelectCommand = cmd;
                da.Fill(retSet);
            }
            catch (System.Data.Common.DbException e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getUserIdForGrid()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getUserIdForGrid()" + e.Message, e);
            }
            catch (System.Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getUserIdForGrid()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getUserIdForGrid()" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            return retSet;
		}

        //As part of CVIEW Batch Service Cancellation
        public List<ActivityLogDto> getCancellationActForCview(DateTime fromDate, DateTime toDate, string[] cviewActCodes)
        {
            logger.debug("Entering in ActivityLogDaoSql.getCancellationActForCview()");

            IDbCommand cmd = null;
            IDataReader reader = null;
            IDbConnection conn = null;
            List<ActivityLogDto> retList = new List<ActivityLogDto>();
            try
            {
                conn = this._daoImpl.getDatabaseConnection();
                // A null code array is treated as zero codes. For three codes the names become
                // @ACT_CODE0, @ACT_CODE1 and @ACT_CODE2, joined with commas.
                int codeCount = cviewActCodes == null ? 0 : cviewActCodes.Length;
                string[] codeParams = new string[codeCount];
                for (int c = 0; c < codeCount; c++)
                {
                    codeParams[c] = "@ACT_CODE" + c;
                }
                // string.Replace swaps every ## marker, so the outer IN list and the one inside
                // the latest-timestamp subquery share the same parameters.
                string statement = SQL_GET_ALL_CANCELLATION_ACTIVITY.Replace("##", string.Join(", ", codeParams));
                cmd = this._daoImpl.CreateIDbCommand(conn, statement);
                // Slots 0 and 1 hold the date range and slot 2 + c holds code c, so three codes
                // need five parameters.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(cmd, 2 + codeCount);
                this._daoImpl.PopulateIDbDataParameter(parms[0], "DATE1", fromDate);
                // toDate is used as given, and BETWEEN includes both ends.
                this._daoImpl.PopulateIDbDataParameter(parms[1], "DATE2", toDate);
                for (int c = 0; c < codeCount; c++)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[2 + c], "ACT_CODE" + c, cviewActCodes[c]);
                }
                this._daoImpl.AddRange(cmd, parms);
                // Each row read becomes one ActivityLogDto; integer key columns are read through
                // getIntValue, and VEH_ID is stored as the VIN.
                reader = cmd.ExecuteReader();
                while (reader.Read())
                {
                    ActivityLogDto act = new ActivityLogDto();
                    act.setUserTimeStamp(this._daoImpl.getDateTimeValue(reader, "USER_TS"));
                    act.setActivityCode(this._daoImpl.getStringValue(reader, "ACTIVITY_CODE"));
                    act.setAppType(this._daoImpl.getStringValue(reader, "APPLICATION_TYPE"));
                    act.setAccountNbr(this._daoImpl.getIntValue(reader, "ACCOUNT_NBR"));
                    act.setFltNbr(this._daoImpl.getIntValue(reader, "FL_NBR"));
                    act.setFltExpCcYy(this._daoImpl.getIntValue(reader, "FL_EXP_CCYY"));
                    act.setFltExpMm(this._daoImpl.getIntValue(reader, "FL_EXP_MM"));
                    act.setSuppNbr(this._daoImpl.getIntValue(reader, "SUP_NBR"));
                    act.setVin(this._daoImpl.getStringValue(reader, "VEH_ID"));
                    act.ActivityDetails = this._daoImpl.getStringValue(reader, "ACTIVITY_DETAILS");
                    act.setIpAddress(this._daoImpl.getStringValue(reader, "IP_ADDR"));
                    act.setFuelType(this._daoImpl.getStringValue(reader, "FUEL_TYPE"));
                    act.setOfficeId(this._daoImpl.getStringValue(reader, "OFFICE_ID"));
                    act.setWorkStationId(this._daoImpl.getStringValue(reader, "WORKSTATION_ID"));
                    act.setUserId(this._daoImpl.getStringValue(reader, "USER_ID"));
                    act.setWorkStationId(this._daoImpl.getStringValue(reader, "WORKSTATION_ID"));
                    act.AppType = this._daoImpl.getStringValue(reader, "APPLICATION_TYPE");
                    act.ActivityDetails = this._daoImpl.getStringValue(reader, "ACTIVITY_DETAILS");
                    retList.Add(act);
                }
            }
            catch (Exception e)
            {
                // A single catch here handles every error, database or not, logging it and
                // rewrapping it with the method name.
                logger.fatal("Exception in ActivityLogDaoSql.getCancellationActForCview()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getCancellationActForCview()" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exit from ActivityLogDaoSql.getCancellationActForCview()");
            return retList;
        }


        /// <summary>
        /// Returns one DTO per office and application type pair active in the window, carrying the
        /// four counts from SQL_GET_COUNT_FOR_CVISN. toDate is the exclusive end and is not
        /// shifted, so a caller wanting the whole last day must pass the start of the following
        /// day.
        /// </summary>
        public List<ActivityLogDto> getActivityCountForCVISN(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering in ActivityLogDaoSql.getActivityCountForCVISN()");

            List<ActivityLogDto> activityLogDtoList = new List<ActivityLogDto>();

            IDbConnection conn = null;

            IDbCommand cmd = null;
            IDataReader reader = null;

            try
            {
                string statement = SQL_GET_COUNT_FOR_CVISN;
                conn = this._daoImpl.getDatabaseConnection();
                cmd = this._daoImpl.CreateIDbCommand(conn, statement);

                // Two slots are enough because the outer query and every subquery refer to
                // @START_DT and @END_DT by name.
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(cmd, 2);

                this._daoImpl.PopulateIDbDataParameter(parms[0], "START_DT", fromDate);
                this._daoImpl.PopulateIDbDataParameter(parms[1], "END_DT", toDate);
                this._daoImpl.AddRange(cmd, parms);

                reader = cmd.ExecuteReader();

                while (reader.Read())
                {
                    ActivityLogDto actLogDto = new ActivityLogDto();
                    actLogDto.OfficeId = this._daoImpl.getStringValue(reader, "OFFICE_ID");
                    actLogDto.AppType = this._daoImpl.getStringValue(reader, "APPLICATION_TYPE");

                    // COUNT(*) never yields NULL, so each count read here is zero or more.
                    actLogDto.TotSupActivity = _daoImpl.getIntValue(reader, "SUPLVLCNT");
                    actLogDto.TotVehActivity = _daoImpl.getIntValue(reader, "VEHLVLCNT");
                    actLogDto.TotPaymentActivity = _daoImpl.getIntValue(reader, "PAYCNT");
                    actLogDto.TotPayCancelActivity = _daoImpl.getIntValue(reader, "PAYCNCLCNT");

                    activityLogDtoList.Add(actLogDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getActivityCountForCVISN()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getActivityCountForCVISN()" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exit from ActivityLogDaoSql.getActivityCountForCVISN()");
            return activityLogDtoList;
        }

        /// <summary>
        /// Builds filters from whichever inputs are set. A date range is used only when both dates
        /// are after MinValue, and account and application numbers only when positive. User IDs can
        /// filter for the auditor, the supervisor or both. Results come back as a DataSet ordered
        /// by LAST_UPD_TS, newest first.
        /// </summary>
        public DataSet getActivityforAuditTracking(DateTime fromDate, DateTime toDate, int applicationNbr, int accountNbr, string auditorId, string supervisorId)
        {
            logger.debug("Entering in ActivityLogDaoSql.getActivityforAuditTracking()");
            DataSet retSet = new DataSet();
            IDbConnection conn = null;

            IDbCommand cmd = null;
            IDbDataAdapter da = null;
            try
            {
                string statement = SQL_GET_ACTIVITY_LOG_AUD;
                conn = this._daoImpl.getDatabaseConnection();
                // This first command is later replaced; the one sent to the database is created
                // only after the ORDER BY is appended.
                cmd = this._daoImpl.CreateIDbCommand(conn, statement);

                // count tallies parameter slots and must match the populates below, which test the
                // same conditions in the same order.
                int count = 0;
                if (fromDate > DateTime.MinValue && toDate > DateTime.MinValue)
                {
                    // The end bound is exclusive and receives toDate plus one day, so every time
                    // on the to-date is included.
                    statement += " AND A.USER_TS >= @START_DT AND A.USER_TS < @END_DT";
                    count += 2;
                }
                if (accountNbr > 0)
                {
                    statement += " AND A.ACCOUNT_NBR = @ACCOUNT_NBR";
                    count++;
                }
                if (applicationNbr > 0)
                {
                    statement += " AND A.APPLICATION_NBR = @APPLICATION_NBR";
                    count++;
                }
                // With both IDs set, either user matches: USER_ID IN (@SUP_ID, @AUD_ID) takes two
                // slots. With neither set, no user filter is added.
                if (!StringUtil.isBlank(auditorId) && StringUtil.isBlank(supervisorId))
                {
                    statement += " AND A.USER_ID = @AUD_ID";
                    count++;
                }
                else if (!StringUtil.isBlank(supervisorId) && StringUtil.isBlank(auditorId))
                {
                    statement += " AND A.USER_ID = @SUP_ID";
                    count++;
                }
                else if (!StringUtil.isBlank(supervisorId) && !StringUtil.isBlank(auditorId))
                {
                    statement += " AND A.USER_ID in (@SUP_ID, @AUD_ID)";
                    count += 2;
                }


                statement += " ORDER BY A.LAST_UPD_TS DESC";

                // Created from the finished statement, including the optional filters and the
                // ORDER BY.
                cmd = this._daoImpl.CreateIDbCommand(conn, statement);

                //Parameters
                IDbDataParameter[] parms = this._daoImpl.CreateIDbDataParameter(cmd, count);

                int i = 0;
                if (fromDate > DateTime.MinValue && toDate > DateTime.MinValue)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "START_DT", fromDate);
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "END_DT", toDate.AddDays(1));
                }
                if (accountNbr > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "ACCOUNT_NBR", accountNbr);
                }
                if (applicationNbr > 0)
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "APPLICATION_NBR", applicationNbr);
                }
                if (!StringUtil.isBlank(auditorId) && StringUtil.isBlank(supervisorId))
                {
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "AUD_ID", auditorId);
                }
                else if (!StringUtil.isBlank(supervisorId) && StringUtil.isBlank(auditorId))
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_ID", supervisorId);
                else if (!StringUtil.isBlank(supervisorId) && !StringUtil.isBlank(auditorId))
                {
                    // Auditor is filled before supervisor although the SQL lists supervisor first;
                    // each parameter carries its own name.
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "AUD_ID", auditorId);
                    this._daoImpl.PopulateIDbDataParameter(parms[i++], "SUP_ID", supervisorId);
                }

                this._daoImpl.AddRange(cmd, parms);

                // The adapter is created only after the command is final and fills retSet with the
                // matching rows.
                da = _daoImpl.CreateIDbDataAdapter();
                da.SelectCommand = cmd;
                da.Fill(retSet);

            }
            catch (Exception e)
            {
                logger.fatal("Exception in ActivityLogDaoSql.getActivityforAuditTracking()" + e.Message, e);
                throw new Exception("Exception@ ActivityLogDaoSql.getActivityforAuditTracking()" + e.Message, e);
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
            logger.debug("Exit from ActivityLogDaoSql.getActivityforAuditTracking()");
            return retSet;
        }
    }

}
