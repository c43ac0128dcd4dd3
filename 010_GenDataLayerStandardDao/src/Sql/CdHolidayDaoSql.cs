/*
 * Reads and writes rows of the CD_HOLIDAY table through an injected IDao helper, which supplies
 * connections, commands, parameters and typed column reads. Each public method opens its own
 * connection, binds named parameters, runs one statement and closes everything in a finally block,
 * so no connection or transaction is held between calls. Single-day lookups select by a half-open
 * date range from midnight to the next midnight, and the list query builds its WHERE clause from
 * whichever filters are supplied. Every reader row is turned into a CdHolidayDto by the shared
 * rsToDto mapper, and most failures are logged at fatal level and rethrown wrapped in a
 * System.Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Implements CdHolidayDao on top of BasicDao, whose inherited _daoImpl, logger, _isInitialized
    /// and SCHEMA_CD members are set or read here; the class keeps no other state, so one instance
    /// can serve calls in any order.
    /// </summary>
    public class CdHolidayDaoSql : BasicDao, CdHolidayDao
    {
        /// <summary>
        /// Nine columns are filled from like-named @ parameters, so insertCdHolidayDto must bind
        /// exactly these nine names; SCHEMA_CD is concatenated once, when the static fields are
        /// initialized.
        /// </summary>
        private static string SQL_INSERT_CD_HOLIDAY = "INSERT INTO " + SCHEMA_CD + ".CD_HOLIDAY\r\n            (CREATE_TS,\r\n             CREATE_USERID,\r\n             HOL_DT,\r\n             HOL_NAME,\r\n             LAST_UPD_TS,\r\n             LAST_UPD_USERID,\r\n             OBS_DT,\r\n             WORKSTATION_ID,\r\n             APP_TYPE\r\n             )\r\n            values\r\n            (@CREATE_TS,@CREATE_USERID,@HOL_DT,@HOL_NAME,@LAST_UPD_TS,@LAST_UPD_USERID,@OBS_DT,@WORKSTATION_ID,@APP_TYPE)";

        /// <summary>
        /// The range is half-open (&gt;= start, &lt; end), so passing midnight of a day and
        /// midnight of the next day matches any time of day on that one calendar day.
        /// </summary>
        private static string SQL_GET_CD_HOLIDAY =
            "SELECT * FROM " + SCHEMA_CD + ".CD_HOLIDAY\r\n            where HOL_DT >=@HOL_DT AND HOL_DT < @HOL_END_DT";

        /// <summary>
        /// HOL_DT appears only in the WHERE clause, so this statement locates the row by an exact
        /// HOL_DT match and cannot change the holiday date; every other column, CREATE_TS and
        /// CREATE_USERID included, is overwritten.
        /// </summary>
        private static string SQL_UPDATE_CD_HOLIDAY = "UPDATE " + SCHEMA_CD + ".CD_HOLIDAY\r\n            set CREATE_TS =@CREATE_TS,\r\n                CREATE_USERID =@CREATE_USERID,\r\n                HOL_NAME =@HOL_NAME,\r\n                LAST_UPD_TS =@LAST_UPD_TS,\r\n                LAST_UPD_USERID =@LAST_UPD_USERID,\r\n                OBS_DT =@OBS_DT,\r\n                WORKSTATION_ID =@WORKSTATION_ID,\r\n                APP_TYPE =@APP_TYPE\r\n            where HOL_DT =@HOL_DT\r\n";

        /// <summary>
        /// Exact equality on HOL_DT, so a stored value with a time part is deleted only when the
        /// caller passes that same time.
        /// </summary>
        private static string SQL_DELETE_CD_HOLIDAY =
            "DELETE FROM " + SCHEMA_CD + ".CD_HOLIDAY\r\n            where HOL_DT =@HOL_DT";

        /// <summary>
        /// Holds the same range query as SQL_GET_CD_HOLIDAY; the appType overload appends its
        /// APP_TYPE clause to a local copy, so this static string itself stays unchanged.
        /// </summary>
        private static string SQL_GET_CD_HOLIDAY_FOR_APP_TYPE =
            "SELECT * FROM " + SCHEMA_CD + ".CD_HOLIDAY\r\n            where HOL_DT >=@HOL_DT AND HOL_DT < @HOL_END_DT";

        /// <summary>
        /// Has no WHERE clause of its own; getCdHolidayList appends one built from the filters that
        /// are set, or none, which returns every row.
        /// </summary>
        private static string SQL_CD_HOLIDAY_LIST = "SELECT * FROM " + SCHEMA_CD + ".CD_HOLIDAY";

        /// <summary>
        /// Stores the helper and a logger in the inherited fields; the other methods call _daoImpl
        /// directly, so a null daoImpl surfaces only on first use.
        /// </summary>
        public CdHolidayDaoSql(IDao daoImpl)
        {
            this._daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdHolidayDaoSql));
            this._isInitialized = true;
        }

        /**
	 	 * Insert a CdHolidayDto.
	 	 * @param cdHolidayDto
	 	 */

        public void insertCdHolidayDto(CdHolidayDto cdHolidayDto)
        {
            // Inserts one row; any failure is logged with the DTO's serialized contents and
            // rethrown as a System.Exception carrying the original as InnerException, so callers
            // see one exception type.
            logger.debug("Entering CdHolidayDaoSql.insertCdHolidayDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_HOLIDAY);
                // The count 9 must equal the number of Populate calls below; adding a column
                // without raising it would index past the array, and that error is caught and
                // wrapped like any other.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREATE_TS", cdHolidayDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREATE_USERID", cdHolidayDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_DT", cdHolidayDto.HolDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_NAME", cdHolidayDto.HolName);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_TS", cdHolidayDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_USERID", cdHolidayDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OBS_DT", cdHolidayDto.ObsDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "WORKSTATION_ID", cdHolidayDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "APP_TYPE", cdHolidayDto.AppType);

                _daoImpl.AddRange(stmt, paramArray);

                stmt.ExecuteNonQuery();
            }
            catch (System.Exception se)
            {
                logger.fatal("Exception in CdHolidayDaoSql.insertCdHolidayDto()-Data[" +
                             SerializationUtil.InvokeMethods(cdHolidayDto) + "]:" + se.Message);
                throw new System.Exception("Exception in CdHolidayDaoSql.insertCdHolidayDto():" + se.Message, se);
            }
            finally
            {
                // Runs on success and on failure, so the command is disposed and the connection
                // closed even when ExecuteNonQuery throws.
                if (stmt != null)
                    stmt.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdHolidayDaoSql.insertCdHolidayDto()");
        }

        /**
	 	 * Get a CdHolidayDto
	 	 * @param holDt
	 	 * @return
	 	 */

        public CdHolidayDto getCdHolidayDto(DateTime holDt)
        {
            // Returns the first holiday row falling anywhere on the calendar day of holDt, or null
            // when there is none.
            logger.debug("Entering CdHolidayDaoSql.getCdHolidayDto()");
            // pkValues is built only so the catch block can log the key that was asked for.
            Dictionary<string, object> pkValues = new Dictionary<string, object>();
            pkValues.Add("holDt", holDt);
            CdHolidayDto cdHolidayDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_HOLIDAY);
                int dbParamCnt = 2;

                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, dbParamCnt);
                int i = 0;
                // Date drops the time part, so a holDt of day D at 15:30 yields a lower bound of D
                // at 00:00.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_DT", holDt.Date);
                //increment the holDt by 24 hours to get the end date
                DateTime holEndDt = holDt.AddDays(1);
                // Taking Date after AddDays(1) turns D at 15:30 into D+1 at 00:00, so the range is
                // exactly the one calendar day whatever time holDt carries.
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_END_DT", holEndDt.Date);

                _daoImpl.AddRange(stmt, paramArray);
                rs = stmt.ExecuteReader();

                // Only the first row is read; if several rows share that day, for instance with
                // different APP_TYPE values, which one comes back depends on the database's row
                // order.
                if (rs.Read())
                {
                    cdHolidayDto = rsToDto(rs);
                }
            }
            catch (System.Exception se)
            {
                logger.fatal("Exception in CdHolidayDaoSql.getCdHolidayDto()-Data[" +
                             SerializationUtil.GiveStringOfParas(pkValues) + "]:" + se.Message);
                throw new System.Exception("Exception in CdHolidayDaoSql.getCdHolidayDto():" + se.Message, se);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();

                if (rs != null)
                    rs.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdHolidayDaoSql.getCdHolidayDto()");

            return cdHolidayDto;
        }


        /// <summary>
        /// Same day lookup as the single-argument overload, optionally narrowed to rows whose
        /// APP_TYPE contains appType.
        /// </summary>
        public CdHolidayDto getCdHolidayDto(DateTime holDt, string appType)
        {
            logger.debug("Entering CdHolidayDaoSql.getCdHolidayDto()");
            Dictionary<string, object> pkValues = new Dictionary<string, object>();
            pkValues.Add("holDt", holDt);
            pkValues.Add("appType", appType);
            CdHolidayDto cdHolidayDto = null;
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            int dbParamCnt = 2;
            string sql = SQL_GET_CD_HOLIDAY_FOR_APP_TYPE;
            try
            {
                // The clause and the extra parameter slot are added together, taking dbParamCnt
                // from 2 to 3; for a null or empty appType the query is the plain day range.
                if (StringUtil.isNotEmpty(appType))
                {
                    sql += " AND (APP_TYPE LIKE @APP_TYPE)";
                    dbParamCnt++;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, sql);


                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, dbParamCnt);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_DT", holDt.Date);
                //increment the holDt by 24 hours to get the end date
                DateTime holEndDt = holDt.AddDays(1);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_END_DT", holEndDt.Date);

                // Repeats the same test so the parameter is bound exactly when its placeholder
                // exists; appType "AB" becomes "%AB%", which matches any APP_TYPE containing AB,
                // such as "XABY".
                if (StringUtil.isNotEmpty(appType))
                    _daoImpl.PopulateIDbDataParameter(paramArray[i++], "APP_TYPE", "%" + appType + "%");

                _daoImpl.AddRange(stmt, paramArray);

                rs = stmt.ExecuteReader();

                if (rs.Read())
                {
                    cdHolidayDto = rsToDto(rs);
                }
            }
            catch (System.Exception se)
            {
                logger.fatal("Exception in CdHolidayDaoSql.getCdHolidayDto()-Data[" +
                             SerializationUtil.GiveStringOfParas(pkValues) + "]:" + se.Message);
                throw new System.Exception("Exception in CdHolidayDaoSql.getCdHolidayDto():" + se.Message, se);
            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();

                if (rs != null)
                    rs.Close();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdHolidayDaoSql.getCdHolidayDto()");

            return cdHolidayDto;
        }

        /**
	 	 * Update a CdHolidayDto.
	 	 * @param cdHolidayDto
	 	 */

        public void updateCdHolidayDto(CdHolidayDto cdHolidayDto)
        {
            // Overwrites the row whose HOL_DT equals the DTO's HolDt exactly, time part included;
            // failures are logged with the serialized DTO and rethrown wrapped.
            logger.debug("Entering CdHolidayDaoSql.updateCdHolidayDto()");
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_CD_HOLIDAY);
                // Nine values are bound for the nine placeholders; HOL_DT here feeds the WHERE
                // clause, not the SET list.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, 9);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREATE_TS", cdHolidayDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "CREATE_USERID", cdHolidayDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_NAME", cdHolidayDto.HolName);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_TS", cdHolidayDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "LAST_UPD_USERID", cdHolidayDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "OBS_DT", cdHolidayDto.ObsDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "WORKSTATION_ID", cdHolidayDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_DT", cdHolidayDto.HolDt);
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "APP_TYPE", cdHolidayDto.AppType);

                _daoImpl.AddRange(stmt, paramArray);

                // The affected-row count is not checked, so an update that matches no row
                // completes silently.
                stmt.ExecuteNonQuery();

            }
            catch (System.Exception se)
            {
                logger.fatal("Exception in CdHolidayDaoSql.updateCdHolidayDto()-Data[" +
                             SerializationUtil.InvokeMethods(cdHolidayDto) + "]:" + se.Message);
                throw new System.Exception("Exception in CdHolidayDaoSql.updateCdHolidayDto():" + se.Message, se);

            }
            finally
            {
                if (stmt != null)
                    stmt.Dispose();

                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdHolidayDaoSql.updateCdHolidayDto()");
        }

        /**
	 	 * Delete a CdHolidayDto using keys
	 	 * @param holDt
	 	 */

        public void deleteCdHolidayDto(DateTime holDt)
        {
            // Deletes by exact HOL_DT; unlike the lookups, holDt is passed without Date, so its
            // time part must match the stored value.
            logger.debug("Entering CdHolidayDaoSql.deleteCdHolidayDto()");
            Dictionary<string, object> pkValues = new Dictionary<string, object>();
            pkValues.Add("holDt", holDt);
            IDbConnection conn = null;
            IDbCommand stmt = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_CD_HOLIDAY);
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(paramArray[i++], "HOL_DT", holDt);

                _daoImpl.AddRange(stmt, paramArray);

                // The affected-row count is ignored, so deleting a date with no row is not an
                // error.
                stmt.ExecuteNonQuery();

            }
            catch (System.Exception se)
            {
                logger.fatal("Exception in CdHolidayDaoSql.deleteCdHolidayDto()-Data[" +
                             SerializationUtil.GiveStringOfParas(pkValues) + "]:" + se.Message);
                throw new System.Exception("Exception in CdHolidayDaoSql.deleteCdHolidayDto():" + se.Message, se);

            }
            finally
            {

                if (stmt != null)
                    stmt.Dispose();

                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdHolidayDaoSql.deleteCdHolidayDto()");
        }

        /**
	 	 * Get all instances of CdHolidayDto
	 	 * @return
	 	 */

        public List<CdHolidayDto> getCdHolidayList(DateTime startdate, DateTime enddate, string appType)
        {
            // Returns holidays filtered by any combination of start date, end date and app type;
            // with no filters set it returns every row, and with no matches an empty list rather
            // than null.
            logger.debug("Entering CdHolidayDaoSql.getCdHolidayList()");
            List<CdHolidayDto> cdHolidayList = new List<CdHolidayDto>();
            IDbConnection conn = null;
            IDbCommand stmt = null;
            IDataReader rs = null;
            int dbParamCnt = 0;
            var whereSql = string.Empty;
            try
            {
                // DateTime.MinValue means no lower bound; only a real date adds the clause and
                // counts a parameter.
                if (startdate != DateTime.MinValue)
                {
                    // CAST to DATE drops the time part on the server, so the bound is the whole
                    // start day.
                    whereSql = " where HOL_DT >= CAST(@Startdate as DATE)";
                    dbParamCnt++;
                }


                if (enddate != DateTime.MinValue)
                {
                    // The first clause added starts with "where" and later ones with "and"; with
                    // only an end date the text is " where HOL_DT <= CAST(@Enddate as DATE)".
                    if (StringUtil.isBlank(whereSql))
                    {
                        whereSql = " where HOL_DT <= CAST(@Enddate as DATE)";
                    }
                    else
                    {
                        // The end bound is inclusive (<=), unlike the half-open range used by the
                        // single-day lookups.
                        whereSql = whereSql + " and HOL_DT <= CAST(@Enddate as DATE)";
                    }

                    dbParamCnt++;
                }

                if (StringUtil.isNotEmpty(appType))
                {
                    if (StringUtil.isBlank(whereSql))
                    {
                        whereSql = " where (APP_TYPE LIKE @APP_TYPE)";
                    }
                    else
                    {
                        whereSql = whereSql + " AND (APP_TYPE LIKE @APP_TYPE)";
                    }

                    dbParamCnt++;
                }

                conn = _daoImpl.getDatabaseConnection();
                stmt = _daoImpl.CreateIDbCommand(conn, SQL_CD_HOLIDAY_LIST + whereSql);

                // dbParamCnt equals the number of clauses built above; with a start date and
                // appType "X" but no end date it is 2 and the WHERE text has two placeholders.
                IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(stmt, dbParamCnt);
                int paramIndex = 0;

                // Parameters are filled in the same order, and under the same conditions, as the
                // clauses were appended, which keeps paramIndex within the array built from
                // dbParamCnt.
                if (startdate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramIndex++], "startdate", startdate);
                }

                if (enddate != DateTime.MinValue)
                {
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramIndex++], "enddate", enddate);
                }

                if (StringUtil.isNotEmpty(appType))
                    _daoImpl.PopulateIDbDataParameter(paramArray[paramIndex++], "APP_TYPE", "%" + appType + "%");

                _daoImpl.AddRange(stmt, paramArray);

                rs = stmt.ExecuteReader();

                // Reads every row in the order the database returns it; no ORDER BY is applied.
                while (rs.Read())
                {
                    cdHolidayList.Add(rsToDto(rs));
                }
            }
            catch (System.Exception se)
            {
                // Logs the exception object itself, which includes its stack trace, but not the
                // filter values.
                logger.fatal("Exception in CdHolidayDaoSql.getCdHolidayList():" + se);
                throw new System.Exception("Exception in CdHolidayDaoSql.getCdHolidayList():" + se.Message, se);
            }
            finally
            {
                if (rs != null)
                    rs.Close();

                if (conn != null)
                    conn.Close();

                if (stmt != null)
                    stmt.Dispose();
            }
            logger.debug("Exiting CdHolidayDaoSql.getCdHolidayList()");

            return cdHolidayList;
        }

        /**
	 	 * Populate a CdHolidayDto.
	 	 * @param IDataReader rs
	 	 */

        private CdHolidayDto rsToDto(IDataReader dr)
        {
            // Maps the reader's current row, read by column name, so the SELECT must return all
            // nine columns; it yields null only for a null reader, and both callers pass it only
            // after Read() has returned true.
            CdHolidayDto dto = null;

            if (dr != null)
            {
                dto = new CdHolidayDto();
                dto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                dto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                dto.HolDt = _daoImpl.getDateTimeValue(dr, "HOL_DT");
                dto.HolName = _daoImpl.getStringValue(dr, "HOL_NAME");
                dto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                dto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                dto.ObsDt = _daoImpl.getDateTimeValue(dr, "OBS_DT");
                dto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                dto.AppType = _daoImpl.getStringValue(dr, "APP_TYPE");
            }
            return dto;
        }
    }
}
