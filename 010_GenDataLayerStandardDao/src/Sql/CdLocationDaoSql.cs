/*
 * Reads and writes location rows in the CD_LOCATION code table, plus a read of
 * CD_OBP_SRVC_LOCATION, through the IDao passed to the constructor, which supplies connections,
 * commands, parameters and typed column readers. Each public method takes SQL from the static
 * strings below, sometimes appends filters, creates a parameter array sized to the values it will
 * bind, fills it, runs the command, and releases the command, reader and connection in a finally
 * block. Result rows pass through rsToDto or rsToOBPDto, which copy columns by name into new DTOs.
 * Nothing is kept between calls: each call opens its own connection, and exceptions reach the
 * caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace GenDataLayer.Standard.Dao.Sql
{
    /// <summary>
    /// Location rows are keyed by LOC_ID and CD_EFF_DT together, as the update and delete
    /// statements show, so one location can have several rows over time. The read methods differ in
    /// which of those rows they return: the one valid on a date, the latest per location, every
    /// version, or whatever the optional filters match.
    /// </summary>
    public class CdLocationDaoSql : BasicDao, CdLocationDao
    {
        /// <summary>
        /// Writes all 32 columns of a new row. insertCdLocationDto creates exactly 32 parameters
        /// and binds each once, so adding a column here also means raising that array size and
        /// adding a bind call.
        /// </summary>
        private static String SQL_INSERT_CD_LOCATION = "INSERT INTO " + SCHEMA_CD + @".CD_LOCATION
                                                                     (ADDRESS,
                                                                      BUS_CLOSE_TIME,
                                                                      BUS_START_TIME,
                                                                      BUS_DAY_F,
                                                                      CASH_DRWR_INIT_AMT_CAD,
                                                                      CASH_DRWR_INIT_AMT_USD,
                                                                      CD_EFF_DT,
                                                                      CD_EXP_DT,
                                                                      CITY,
                                                                      CREATE_TS,
                                                                      CREATE_USERID,
                                                                      DEN_LOG,
                                                                      EMAIL,
                                                                      INVT_MGT_IND,
                                                                      JUR,
                                                                      LAST_UPD_TS,
                                                                      LAST_UPD_USERID,
                                                                      LOC_ID,
                                                                      LOC_NAME,
                                                                      REGION,
                                                                      OBS_F,
                                                                      OFF_TYPE,
                                                                      POST_CD,
                                                                      WEEK_DAY,
                                                                      WORKSTATION_ID,
                                                                      PHONE_NO,
                                                                      BU_NBR,
                                                                      CNTY_CD,
                                                                      CNTY_NAME,
                                                                      CONTACT_NAME,
                                                                      PRINTER_NAME,
                                                                       BNK_CODE)
                                                         VALUES      (@ADDRESS,@BUS_CLOSE_TIME,@BUS_START_TIME,@BUS_DAY_F,@CASH_DRWR_INIT_AMT_CAD,@CASH_DRWR_INIT_AMT_USD,@CD_EFF_DT,@CD_EXP_DT,@CITY,@CREATE_TS,@CREATE_USERID,@DEN_LOG,@EMAIL,@INVT_MGT_IND,@JUR,@LAST_UPD_TS,@LAST_UPD_USERID,@LOC_ID,@LOC_NAME,@REGION,@OBS_F,@OFF_TYPE,@POST_CD,@WEEK_DAY,@WORKSTATION_ID,@PHONE_NO,@BU_NBR,@CNTY_CD,@CNTY_NAME,@CONTACT_NAME,@PRINTER_NAME,@BNK_CODE) 
                                                         ";

        /// <summary>
        /// Changes every column except LOC_ID, CD_EFF_DT, CREATE_TS and CREATE_USERID. The first
        /// two pick the row, so only one effective-dated version of a location is changed and the
        /// others stay as they are. The 28 SET values plus the 2 keys give the 30 parameters that
        /// updateCdLocationDto creates.
        /// </summary>
        private static String SQL_UPDATE_CD_LOCATION = "UPDATE " + SCHEMA_CD + @".CD_LOCATION
                                                         SET    ADDRESS =@ADDRESS,
                                                                BUS_CLOSE_TIME =@BUS_CLOSE_TIME,
BUS_START_TIME=@BUS_START_TIME,
                                                                BUS_DAY_F =@BUS_DAY_F,
                                                                CASH_DRWR_INIT_AMT_CAD =@CASH_DRWR_INIT_AMT_CAD,
                                                                CASH_DRWR_INIT_AMT_USD =@CASH_DRWR_INIT_AMT_USD,
                                                                CD_EXP_DT =@CD_EXP_DT,
                                                                CITY =@CITY,
                                                                DEN_LOG =@DEN_LOG,
                                                                EMAIL =@EMAIL,
                                                                INVT_MGT_IND =@INVT_MGT_IND,
                                                                JUR =@JUR,
                                                                LAST_UPD_TS =@LAST_UPD_TS,
                                                                LAST_UPD_USERID =@LAST_UPD_USERID,
                                                                LOC_NAME =@LOC_NAME,
                                                                REGION =@REGION,
                                                                OBS_F =@OBS_F,
                                                                OFF_TYPE =@OFF_TYPE,
                                                                POST_CD =@POST_CD,
                                                                WEEK_DAY =@WEEK_DAY,
                                                                WORKSTATION_ID =@WORKSTATION_ID,
                                                                PHONE_NO =@PHONE_NO,
                                                                BU_NBR=@BU_NBR,
                                                                CNTY_CD=@CNTY_CD,
                                                                CNTY_NAME=@CNTY_NAME,
                                                                CONTACT_NAME=@CONTACT_NAME,
                                                                PRINTER_NAME=@PRINTER_NAME,
                                                                BNK_CODE=@BNK_CODE
                                                         WHERE  LOC_ID =@LOC_ID AND CD_EFF_DT=@CD_EFF_DT
                                                         
";

        /// <summary>
        /// Removes only the row whose LOC_ID and CD_EFF_DT both match; other effective dates of the
        /// same location remain.
        /// </summary>
        private static String SQL_DELETE_CD_LOCATION = "DELETE FROM " + SCHEMA_CD + @".CD_LOCATION
                                                         WHERE  CD_EFF_DT =@CD_EFF_DT
                                                                AND LOC_ID =@LOC_ID 
                                                         ";

        /// <summary>
        /// Has no WHERE of its own. fetchCdLocation and getCdLocationDtosGivenInvtMgtInd append a
        /// clause built by ConcateSqlQueryUtil, and the trailing whitespace lets that clause be
        /// joined on directly.
        /// </summary>
        private static String FETCH_CD_LOCATION = "SELECT *" + @"
                                                    FROM   " + SCHEMA_CD + @".CD_LOCATION 
                                                    ";

        private static String GET_CD_LOCATION = "SELECT *" + @"
                                                  FROM   " + SCHEMA_CD + @".CD_LOCATION
                                                  WHERE  ( LOC_ID =@LOC_ID
                                                           AND @CURRENTDATE >= CD_EFF_DT
                                                           AND CD_EXP_DT >= @CURRENTDATE )
                                                          OR ( LOC_ID =@LOC_ID
                                                               AND CD_EXP_DT IS NULL ) 
                                                  ";

        /// <summary>
        /// Can return several rows when names repeat or when a location has several effective
        /// dates; getLocId keeps only the first LOC_ID it reads.
        /// </summary>
        private static String GET_CD_LOC_ID = "SELECT LOC_ID" + @"
                                                FROM   " + SCHEMA_CD + @".CD_LOCATION
                                                WHERE  LOC_NAME =@LOC_NAME 
                                                 ";

        // CD_LOCATION may have the same entity on different effective dates for one location
        // if one location exists more than one item in the CD_LOCATION,
        // this query will match for the latest ONE according to cd_eff_dt
        private static String SQL_GET_CD_LACTION_DTO_LIST = "SELECT *" + @"
                                                              FROM   " + SCHEMA_CD + @".CD_LOCATION A
                                                              WHERE  CD_EFF_DT = (SELECT Max(CD_EFF_DT)
                                                                                  FROM   " + SCHEMA_CD + @".CD_LOCATION
                                                                                  WHERE  LOC_ID = A.LOC_ID)  
                                                              ";

        /// <summary>
        /// Has no date test, unlike GET_CD_LOCATION, so every version of the location can come
        /// back. getCdLocationDto keeps only the first row the database returns.
        /// </summary>
        private static String SQL_GET_CD_LOCATION_DTO = "SELECT *" + @"
                                                          FROM   " + SCHEMA_CD + @".CD_LOCATION
                                                          WHERE  LOC_ID =@LOC_ID 
                                                          ";

        /// <summary>
        /// Returns every row, all effective dates included, of each location where the user holds
        /// any role in MV_USER_ROLE. Because the match is an IN test, a location row appears once
        /// even when the user has several roles there.
        /// </summary>
        private static String GET_CD_LOCATION_GIVEN_USERID = "SELECT * FROM " + SCHEMA_CD + @".CD_LOCATION 
									 WHERE  LOC_ID IN (SELECT DISTINCT(LOC_ID) FROM " + SCHEMA_CD + @".MV_USER_ROLE WHERE USER_ID =@USER_ID)";

        /// <summary>
        /// The always-true 1 = 1 lets getCdLocationList append each optional filter as " AND ..."
        /// without tracking whether it is the first condition.
        /// </summary>
        private static string SQL_GET_CD_LOCATION = "Select * from " + SCHEMA_CD + ".CD_LOCATION\r\n            where 1 = 1";

        /// <summary>
        /// Joins users to their roles and to the locations of those roles, and leaves out the two
        /// user ids from UtilSettings. Those ids are written into the text as literals when the
        /// static field is initialised, so later changes to the settings do not reach this string.
        /// getPermitLocationDataSet appends its optional LIKE filters after the last condition.
        /// </summary>
        private static string SQL_GET_LOCATION_LIST = "Select M.*,CR.ROLE_NAME,R.LOC_ID,L.OFF_TYPE from " + SCHEMA_CD + ".MV_USER M," + SCHEMA_CD + ".MV_USER_ROLE R," + SCHEMA_CD + ".MV_ROLE CR," + SCHEMA_CD + ".CD_LOCATION L\r\n            where  R.ROLE_ID=CR.ROLE_ID and L.LOC_ID=R.LOC_ID and R.USER_ID = M.USER_ID and M.USER_ID not in ('" + UtilSettings.WebUserId + "','" + UtilSettings.KIOSKUserId + "')";

        /// <summary>
        /// Uses the same latest-effective-date-per-location selection as
        /// SQL_GET_CD_LACTION_DTO_LIST, here on CD_OBP_SRVC_LOCATION. It is run without an ORDER
        /// BY, so row order is left to the database.
        /// </summary>
        private static String SQL_GET_CD_OBP_LOCATION_DTO_LIST = "SELECT *" + @"
                                                              FROM   " + SCHEMA_CD + @".CD_OBP_SRVC_LOCATION A
                                                              WHERE  CD_EFF_DT = (SELECT Max(CD_EFF_DT)
                                                                                  FROM   " + SCHEMA_CD + @".CD_OBP_SRVC_LOCATION
                                                                                  WHERE  LOC_ID = A.LOC_ID)  
                                                              ";



        /// <summary>
        /// _daoImpl, logger and _isInitialized are not declared in this class; they come from
        /// BasicDao. Every method calls through _daoImpl, so a null daoImpl makes the first call of
        /// any method throw.
        /// </summary>
        public CdLocationDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CdLocationDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Inserts one row built from every property of the DTO. No check is made for an existing
        /// LOC_ID and CD_EFF_DT pair, so whether a duplicate is accepted is up to the database.
        /// </summary>
        public void insertCdLocationDto(CdLocationDto cdLocationDto)
        {
            logger.debug("Entering CdLocationDaoSql.insertCdLocationDto()");

            IDbConnection conn = null;
            IDbCommand dbCmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_CD_LOCATION);
                // The size 32 matches the 32 placeholders. pCount++ walks the array, so one bind
                // call too many runs past its end and throws IndexOutOfRangeException.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 32);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "ADDRESS", cdLocationDto.Address);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BUS_CLOSE_TIME", cdLocationDto.BusCloseTime);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BUS_START_TIME", cdLocationDto.BusStartTime);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BU_NBR", cdLocationDto.BuNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BUS_DAY_F", cdLocationDto.BusDayF);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CASH_DRWR_INIT_AMT_CAD", cdLocationDto.CashDrwrInitAmtCad);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CASH_DRWR_INIT_AMT_USD", cdLocationDto.CashDrwrInitAmtUsd);
                // CdEffDt becomes half of the row key. Later update and delete calls must pass
                // this same value to reach the row.
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CD_EFF_DT", cdLocationDto.CdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CD_EXP_DT", cdLocationDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CITY", cdLocationDto.City);
                // CREATE_TS and CREATE_USERID are written only here; updateCdLocationDto never
                // changes them.
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CREATE_TS", cdLocationDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CREATE_USERID", cdLocationDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "DEN_LOG", cdLocationDto.DenLog);
                // EMAIL, PRINTER_NAME and BNK_CODE go through PopulateDBParameterNoCase, while the
                // other columns use PopulateIDbDataParameter. The update binds all three with
                // PopulateIDbDataParameter, so the two paths do not hand these values over the
                // same way.
                _daoImpl.PopulateDBParameterNoCase(dbParams[pCount++], "EMAIL", cdLocationDto.Email);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INVT_MGT_IND", cdLocationDto.InvtMgtInd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "JUR", cdLocationDto.Jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_TS", cdLocationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_USERID", cdLocationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_ID", cdLocationDto.LocId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_NAME", cdLocationDto.LocName);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "REGION", cdLocationDto.Region);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OBS_F", cdLocationDto.ObsF);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OFF_TYPE", cdLocationDto.OffType);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "POST_CD", cdLocationDto.PostCd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "WEEK_DAY", cdLocationDto.WeekDay);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "WORKSTATION_ID", cdLocationDto.WorkstationId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "PHONE_NO", cdLocationDto.PhoneNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CNTY_CD", cdLocationDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CNTY_NAME", cdLocationDto.CntyName);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CONTACT_NAME", cdLocationDto.ContactName);
                _daoImpl.PopulateDBParameterNoCase(dbParams[pCount++], "PRINTER_NAME", cdLocationDto.PrinterName);
                _daoImpl.PopulateDBParameterNoCase(dbParams[pCount++], "BNK_CODE", cdLocationDto.BankCodeReqF);
                _daoImpl.AddRange(dbCmd, dbParams);

                // The method returns normally once the statement runs. A database error surfaces
                // as an exception after the finally block has released the command and the
                // connection.
                dbCmd.ExecuteNonQuery();
            }
            finally
            {
                // Runs on success and on failure, disposing the command and closing the connection
                // obtained from _daoImpl. Nothing is caught, so the caller still sees any
                // exception.
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.insertCdLocationDto()");
        }

        /// <summary>
        /// Returns the version of locId that GET_CD_LOCATION treats as valid on today, or null when
        /// no row matches. Only the first row is read. The query has no ORDER BY, so when several
        /// versions match, which one comes first is up to the database.
        /// </summary>
        public CdLocationDto getCdLocation(DateTime today, String locId)
        {
            logger.debug("Entering CdLocationDaoSql.getCdLocation()");

            CdLocationDto cdLocationDto = null;
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, GET_CD_LOCATION);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CURRENTDATE", today);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_ID", locId);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                // A false Read leaves cdLocationDto null, which is what the caller gets for an
                // unknown location.
                if (dr.Read())
                {
                    cdLocationDto = rsToDto(dr);

                }

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.getCdLocation()");
            return cdLocationDto;
        }

        /// <summary>
        /// Looks up a LOC_ID by exact LOC_NAME. It returns String.Empty, not null, when no row
        /// matches, so callers test for an empty string.
        /// </summary>
        public String getLocId(String ServiceLocationName)
        {
            logger.debug("Entering CdLocationDaoSql.getLocId()");

            String locId = String.Empty;
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, GET_CD_LOC_ID);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_NAME", ServiceLocationName);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                if (dr.Read())
                {
                    // Convert.ToString turns a DBNull LOC_ID into an empty string too, so an empty
                    // result cannot tell a missing row from a null column.
                    locId = Convert.ToString(dr[0]);
                }

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.getLocId()");
            return locId;
        }
        /// <summary>
        /// Rewrites the non-key columns of the one row matching the DTO's LocId and CdEffDt; the
        /// DTO's CreateTs and CreateUserid are ignored. If no row has that key, the statement
        /// changes nothing and the method still returns normally.
        /// </summary>
        public void updateCdLocationDto(CdLocationDto cdLocationDto)
        {
            logger.debug("Entering CdLocationDaoSql.updateCdLocationDto()");
            IDbConnection conn = null;
            IDbCommand dbCmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_CD_LOCATION);
                // The size is 30: the 28 SET values plus LOC_ID and CD_EFF_DT from the WHERE
                // clause.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 30);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "ADDRESS", cdLocationDto.Address);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BUS_CLOSE_TIME", cdLocationDto.BusCloseTime);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BUS_START_TIME", cdLocationDto.BusStartTime);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BUS_DAY_F", cdLocationDto.BusDayF);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CASH_DRWR_INIT_AMT_CAD", cdLocationDto.CashDrwrInitAmtCad);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CASH_DRWR_INIT_AMT_USD", cdLocationDto.CashDrwrInitAmtUsd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CD_EXP_DT", cdLocationDto.CdExpDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CITY", cdLocationDto.City);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "DEN_LOG", cdLocationDto.DenLog);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "EMAIL", cdLocationDto.Email);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "INVT_MGT_IND", cdLocationDto.InvtMgtInd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "JUR", cdLocationDto.Jur);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_TS", cdLocationDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LAST_UPD_USERID", cdLocationDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_NAME", cdLocationDto.LocName);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "REGION", cdLocationDto.Region);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OBS_F", cdLocationDto.ObsF);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OFF_TYPE", cdLocationDto.OffType);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "POST_CD", cdLocationDto.PostCd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "WEEK_DAY", cdLocationDto.WeekDay);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "WORKSTATION_ID", cdLocationDto.WorkstationId);
                // These two bind the WHERE keys, not new values. A DTO with a changed CdEffDt
                // therefore targets a different row; it does not move this row to a new date.
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CD_EFF_DT", cdLocationDto.CdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_ID", cdLocationDto.LocId);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "PHONE_NO", cdLocationDto.PhoneNo);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CNTY_CD", cdLocationDto.CntyCd);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CNTY_NAME", cdLocationDto.CntyName);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CONTACT_NAME", cdLocationDto.ContactName);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "PRINTER_NAME", cdLocationDto.PrinterName);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BU_NBR", cdLocationDto.BuNbr);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "BNK_CODE", cdLocationDto.BankCodeReqF);
                _daoImpl.AddRange(dbCmd, dbParams);

                dbCmd.ExecuteNonQuery();

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.updateCdLocationDto()");

        }

        /// <summary>
        /// Deletes the single version of locId that took effect on cdEffDt. cdEffDt must equal the
        /// stored CD_EFF_DT, and a key with no row is not reported.
        /// </summary>
        public void deleteCdLocationDto(DateTime cdEffDt, String locId)
        {
            logger.debug("Entering CdLocationDaoSql.deleteCdLocationDto()");

            IDbConnection conn = null;
            IDbCommand dbCmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_CD_LOCATION);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 2);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "CD_EFF_DT", cdEffDt);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_ID", locId);
                _daoImpl.AddRange(dbCmd, dbParams);

                dbCmd.ExecuteNonQuery();

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.deleteCdLocationDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO by column name. Every caller runs SELECT
        /// * on CD_LOCATION, so all the named columns are present. The caller must already have
        /// called Read and got true; a null reader gives null. Typed reads go through _daoImpl:
        /// timestamps for the business hours, decimals for the two drawer amounts, ints for CNTY_CD
        /// and BU_NBR, dates for the effective, expiry and audit columns, and strings for the rest.
        /// </summary>
        private CdLocationDto rsToDto(IDataReader dr)
        {
            CdLocationDto cdLocationDto = null;
            if (dr != null)
            {
                cdLocationDto = new CdLocationDto();

                cdLocationDto.Address = _daoImpl.getStringValue(dr, "ADDRESS");
                cdLocationDto.BusCloseTime = _daoImpl.getTimeStampValue(dr, "BUS_CLOSE_TIME");
                cdLocationDto.BusStartTime = _daoImpl.getTimeStampValue(dr, "BUS_START_TIME");
                cdLocationDto.BusDayF = _daoImpl.getStringValue(dr, "BUS_DAY_F");
                cdLocationDto.CashDrwrInitAmtCad = _daoImpl.getDecimalValue(dr, "CASH_DRWR_INIT_AMT_CAD");
                cdLocationDto.CashDrwrInitAmtUsd = _daoImpl.getDecimalValue(dr, "CASH_DRWR_INIT_AMT_USD");
                cdLocationDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
                // For a row with no expiry, the branch GET_CD_LOCATION matches by IS NULL, CdExpDt
                // holds whatever getDateTimeValue gives for a null column.
                cdLocationDto.CdExpDt = _daoImpl.getDateTimeValue(dr, "CD_EXP_DT");
                cdLocationDto.City = _daoImpl.getStringValue(dr, "CITY");
                cdLocationDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                cdLocationDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                cdLocationDto.DenLog = _daoImpl.getStringValue(dr, "DEN_LOG");
                cdLocationDto.Email = _daoImpl.getStringValue(dr, "EMAIL");
                cdLocationDto.InvtMgtInd = _daoImpl.getStringValue(dr, "INVT_MGT_IND");
                cdLocationDto.Jur = _daoImpl.getStringValue(dr, "JUR");
                cdLocationDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                cdLocationDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                cdLocationDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
                cdLocationDto.LocName = _daoImpl.getStringValue(dr, "LOC_NAME");
                cdLocationDto.Region = _daoImpl.getStringValue(dr, "REGION");
                cdLocationDto.ObsF = _daoImpl.getStringValue(dr, "OBS_F");
                cdLocationDto.OffType = _daoImpl.getStringValue(dr, "OFF_TYPE");
                cdLocationDto.PostCd = _daoImpl.getStringValue(dr, "POST_CD");
                cdLocationDto.WeekDay = _daoImpl.getStringValue(dr, "WEEK_DAY");
                cdLocationDto.WorkstationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                cdLocationDto.PhoneNo = _daoImpl.getStringValue(dr, "PHONE_NO");
                cdLocationDto.CntyCd = _daoImpl.getIntValue(dr, "CNTY_CD");
                cdLocationDto.CntyName = _daoImpl.getStringValue(dr, "CNTY_NAME");
                cdLocationDto.ContactName = _daoImpl.getStringValue(dr, "CONTACT_NAME");
                cdLocationDto.BuNbr = _daoImpl.getIntValue(dr, "BU_NBR");
                cdLocationDto.PrinterName = _daoImpl.getStringValue(dr, "PRINTER_NAME");
                // The BNK_CODE column fills BankCodeReqF, the same pairing the insert and update
                // use when binding.
                cdLocationDto.BankCodeReqF = _daoImpl.getStringValue(dr, "BNK_CODE");


            }
            return cdLocationDto;

        }


        /// <summary>
        /// Returns the latest version of each location ordered by LOC_ID, optionally narrowed by
        /// office type. A blank offType, or one StringUtil.equalsIgnoreCase treats as "B", means no
        /// filter; any other value filters OFF_TYPE to that value, so the default "F" returns only
        /// OFF_TYPE F rows. A call with no arguments binds to the parameterless overload below, not
        /// to this default, because C# prefers the overload that needs no default values.
        /// </summary>
        public List<CdLocationDto> getCdLocationDtoList(String offType="F")
        {
            logger.debug("Entering CdLocationDaoSql().getCdLocationDtoList()");

            List<CdLocationDto> cdLocationDtoList = new List<CdLocationDto>();
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                // numOfParameters must agree with the bind step below, which repeats the same two
                // tests. If one test changes without the other, the array size and the bound
                // parameters fall out of step.
                int numOfParameters = 0;
                String sql = SQL_GET_CD_LACTION_DTO_LIST;
                if (StringUtil.isNotBlank(offType))
                {
                    if (!StringUtil.equalsIgnoreCase(offType,"B"))
                    {
                        // The base query ends in a newline and spaces, so the appended text needs
                        // no leading blank. The OFF_TYPE test is joined by AND to the outer WHERE,
                        // after the subquery condition.
                        sql += "And OFF_TYPE=@OFF_TYPE order by loc_id asc";
                        numOfParameters++;
                    }
                    else
                    {
                        sql += "order by loc_id asc";      
                    }
                }
                else
                {
                    sql += "order by loc_id asc";
                }

                conn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // On the unfiltered paths numOfParameters is still zero, so an empty array is
                // requested.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, numOfParameters);
                int pCount = 0;

                if (StringUtil.isNotBlank(offType))
                {
                    if (!StringUtil.equalsIgnoreCase(offType, "B"))
                    {
                        _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "OFF_TYPE", offType);
                    }
                }
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                // One DTO is added per row; the list is empty, not null, when nothing matches.
                while (dr.Read())
                {
                    cdLocationDtoList.Add(rsToDto(dr));

                }

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdLocationDaoSql().getCdLocationDtoList()");
            return cdLocationDtoList;
        }

        /// <summary>
        /// Fetches a location by LOC_ID with no date test and returns the first row read, or null
        /// when there is none.
        /// </summary>
        public CdLocationDto getCdLocationDto(String locId)
        {
            logger.debug("Entering CdLocationDaoSql.getCdLocationDto()");

            CdLocationDto cdLocationDto = null;
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_CD_LOCATION_DTO);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                int pCount = 0;

                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "LOC_ID", locId);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                if (dr.Read())
                {
                    cdLocationDto = rsToDto(dr);

                }

            }
            finally
            {
                if (dr != null)
                    dr.Close();
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.getCdLocationDto()");
            return cdLocationDto;
        }
        /// <summary>
        /// Returns CD_LOCATION rows that pass the WHERE clause from
        /// ConcateSqlQueryUtil.generateWhereClause_CdTable. Both dates handed to it are
        /// DateTime.Now at the moment of the call.
        /// </summary>
        public List<CdLocationDto> fetchCdLocation(DateTime cdEffDt, DateTime cdExpDt)
        {
            logger.debug("Entering CdLocationDaoSql.fetchCdLocation()");

            List<CdLocationDto> cdLocationDtoList = new List<CdLocationDto>();
            String sql = "";
            CdLocationDto cdLocationDto = null;
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                int pCount = 0;
                cdEffDt = DateTime.Now;
                cdExpDt = DateTime.Now;
                Dictionary<String, DateTime> queryParams = new Dictionary<String, DateTime>();

                // The entries generateWhereClause_CdTable leaves in queryParams are bound one for
                // one below, and their Count sizes the array. This keeps the clause and its
                // parameters in step without this method knowing their names.
                String WhereClause = ConcateSqlQueryUtil.generateWhereClause_CdTable(cdEffDt, cdExpDt, queryParams);
                // FETCH_CD_LOCATION ends in whitespace and has no WHERE, so for valid SQL the
                // generated clause must be empty or bring its own WHERE.
                sql = FETCH_CD_LOCATION +
                    WhereClause;
                conn = _daoImpl.getDatabaseConnection();


                dbCmd = _daoImpl.CreateIDbCommand(conn, sql);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, queryParams.Count);
                // pCount advances once per entry, so every slot from 0 to Count - 1 is filled and
                // none is left over.
                foreach (KeyValuePair<String, DateTime> queryParam in queryParams)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[pCount], queryParam.Key, queryParam.Value);
                    pCount++;
                }
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                // Each row becomes one DTO; an empty result gives an empty list.
                while (dr.Read())
                {
                    cdLocationDto = rsToDto(dr);
                    cdLocationDtoList.Add(cdLocationDto);

                }
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.fetchCdLocation()");
            return (cdLocationDtoList);

        }

        /// <summary>
        /// Returns every effective-dated row of each location where userId has a role. A user with
        /// no roles gives an empty list.
        /// </summary>
        public List<CdLocationDto> getCdLocationGivenUserId(String userId)
        {
            logger.debug("Entering CdLocationDaoSql.getCdLocationGivenUserId()");

            List<CdLocationDto> cdLocationDtoList = new List<CdLocationDto>();
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                CdLocationDto cdLocationDto = null;

                int pCount = 0;

                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, GET_CD_LOCATION_GIVEN_USERID);

                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, 1);
                _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "USER_ID", userId);
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    cdLocationDto = rsToDto(dr);
                    cdLocationDtoList.Add(cdLocationDto);

                }
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.getCdLocationGivenUserId()");
            return (cdLocationDtoList);

        }

        /// <summary>
        /// Returns CD_LOCATION rows that pass the current-date clause from ConcateSqlQueryUtil and,
        /// when invtMgtInd is not blank, whose INVT_MGT_IND is in the comma-separated list it
        /// holds. Each item is trimmed, one pair of surrounding single quotes is removed, and the
        /// item is bound as its own numbered parameter, so the list values are not written into the
        /// SQL text.
        /// </summary>
        public List<CdLocationDto> getCdLocationDtosGivenInvtMgtInd(String invtMgtInd)
        {
            logger.debug("Entering CdLocationDaoSql.getCdLocationDtosGivenInvtMgtInd()");

            List<CdLocationDto> cdLocationDtoList = new List<CdLocationDto>();
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                CdLocationDto cdLocationDto = null;

                int pCount = 0;
                String sql1 = "";
                String sql2 = "";

                Dictionary<String, DateTime> queryParams = new Dictionary<String, DateTime>();

                // The date clause is built first so that concateSqlQuery can add the IN condition
                // to it. Its placeholders sit in queryParams and take the first array slots.
                sql1 = ConcateSqlQueryUtil.generateWhereClause_CdTable(DateTime.Now, DateTime.Now, queryParams);
                List<String> invtMgtIndValues = new List<String>();
                if (StringUtil.isNotBlank(invtMgtInd))
                {
                    String inList = "";
                    // Example: "'Y', N" splits into "'Y'" and " N". Trimming and quote stripping
                    // give Y and N, named @INVT_MGT_IND0 and @INVT_MGT_IND1, and the condition
                    // becomes INVT_MGT_IND IN (@INVT_MGT_IND0,@INVT_MGT_IND1). Split always
                    // returns at least one item, so the IN list is never empty.
                    foreach (String item in invtMgtInd.Split(','))
                    {
                        String value = item.Trim();
                        // The length test stops a lone "'" from counting as both opening and
                        // closing quote, which would make Substring throw. "''" becomes an empty
                        // value, "'A" stays as typed, and an empty item, as in "Y,,N", still adds
                        // a parameter holding an empty string.
                        if (value.Length >= 2 && value.StartsWith("'") && value.EndsWith("'"))
                        {
                            value = value.Substring(1, value.Length - 2);
                        }
                        if (inList.Length > 0)
                        {
                            inList += ",";
                        }
                        // The suffix is the number of values stored so far, so the names run 0, 1,
                        // 2 in the order the values are kept. The binding loop rebuilds each name
                        // from its index and relies on that match.
                        inList += "@INVT_MGT_IND" + invtMgtIndValues.Count;
                        invtMgtIndValues.Add(value);
                    }
                    sql1 = ConcateSqlQueryUtil.concateSqlQuery(sql1, "INVT_MGT_IND IN (" + inList + ")");
                }

                sql2 = FETCH_CD_LOCATION +
                        sql1;

                conn = _daoImpl.getDatabaseConnection();

                dbCmd = _daoImpl.CreateIDbCommand(conn, sql2);

                // The size is the date parameters plus one per list item, and the two loops fill
                // those slots in that order.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, queryParams.Count + invtMgtIndValues.Count);
                foreach (KeyValuePair<String, DateTime> queryParam in queryParams)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[pCount], queryParam.Key, queryParam.Value);
                    pCount++;
                }
                for (int i = 0; i < invtMgtIndValues.Count; i++)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[pCount], "INVT_MGT_IND" + i, invtMgtIndValues[i]);
                    pCount++;
                }
                _daoImpl.AddRange(dbCmd, dbParams);
                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    cdLocationDto = rsToDto(dr);
                    cdLocationDtoList.Add(cdLocationDto);

                }
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CdLocationDaoSql.getCdLocationDtosGivenInvtMgtInd()");
            return (cdLocationDtoList);

        }

        public List<CdLocationDto> getCdLocationList(string locId, string locName, string county, string officeType, int countyCode)
        {
            logger.debug("Entering CdLocationDaoSql.getCdLocationList()");

            List<CdLocationDto> cdLocationList = new List<CdLocationDto>();
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                String sql = SQL_GET_CD_LOCATION;
                // Here pCount only counts the filters added. paramCount walks the array during
                // binding, and both passes use the same tests in the same order, so they agree.
                int pCount = 0;
                if (StringUtil.isNotBlank(locId))
                {
                    sql += " AND LOC_ID=@LOC_ID";
                    pCount++;
                }

                if (StringUtil.isNotBlank(locName))
                {
                    sql += " AND LOC_NAME=@LOC_NAME";
                    pCount++;
                }

                // The SQL puts the office type before the county, not in the method's parameter
                // order; the binding pass follows the SQL order.
                if (StringUtil.isNotBlank(officeType))
                {
                    sql += " AND OFF_TYPE=@OFF_TYPE";
                    pCount++;
                }

                if (StringUtil.isNotBlank(county))
                {
                    sql += " AND CNTY_NAME=@CNTY_NAME";
                    pCount++;
                }

                // countyCode uses > 0 as its test for "supplied", so a code of 0 cannot be
                // searched for.
                if (countyCode > 0)
                {
                    sql += " AND CNTY_CD=@CNTY_CD";
                    pCount++;
                }


                conn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, pCount);
                int paramCount = 0;

                // The second pass repeats each test from the first so that every slot counted
                // there gets exactly one value.
                if (StringUtil.isNotBlank(locId))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LOC_ID", locId);
                }
                if (StringUtil.isNotBlank(locName))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "LOC_NAME", locName);
                }
                if (StringUtil.isNotBlank(officeType))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "OFF_TYPE", officeType);
                }
                if (StringUtil.isNotBlank(county))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "CNTY_NAME", county);
                }
                if (countyCode > 0)
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[paramCount++], "CNTY_CD", countyCode);
                }
                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    cdLocationList.Add(rsToDto(dr));

                }

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdLocationDaoSql.getCdLocationList()");
            return cdLocationList;
        }

        /// <summary>
        /// Returns one page of user, role and location rows as a DataSet. userId matches as a
        /// prefix, and userName uses the pattern from _daoImpl.getNameSearchWildCard. totalCount is
        /// ref: pass -1 to have it counted with givePagedCount, or pass back the earlier count to
        /// skip that query on later pages.
        /// </summary>
        public DataSet getPermitLocationDataSet(String userId, String userName, int currentIndex, String sortExpression,
                                                    SortDirection sortDirection, int count, ref int totalCount)
        {

            logger.debug("Entering CdLocationDaoSql().getPermitLocationDataSet()");

            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            DataSet ds = new DataSet();
            IDbDataAdapter dataAdapter = null;

            try
            {
                dataAdapter = _daoImpl.CreateIDbDataAdapter();
                int numOfParameters = 0;
                String sql = SQL_GET_LOCATION_LIST;
                // Any value other than SortDirection.Ascending sorts descending.
                String sortDirectionAsString = (sortDirection == SortDirection.Ascending) ? "ASC" : "DESC";

                if (StringUtil.isNotBlank(userId))
                {
                    sql += " AND M.USER_ID LIKE @USER_ID ";
                    numOfParameters++;
                }

                if (StringUtil.isNotBlank(userName))
                {
                    sql += " AND M.USER_NAME LIKE @USER_NAME ";
                    numOfParameters++;
                }

                conn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // The same dbParams array and SQL text go to both givePagedCount and givePaged, so
                // the user filters apply to the count and to the page alike.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, numOfParameters);
                int pCount = 0;


                if (StringUtil.isNotBlank(userId))
                {
                    // Only a trailing % is added, so "ab" is bound as "ab%" and matches user ids
                    // that start with ab.
                    _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "USER_ID", userId + "%");
                }

                if (StringUtil.isNotBlank(userName))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParams[pCount++], "USER_NAME", _daoImpl.getNameSearchWildCard(userName));
                }
                // Counting runs only when the caller signals an unknown total with -1. Any other
                // value, 0 included, is passed on to givePaged as it is.
                if (totalCount == -1)
                {
                    totalCount = _daoImpl.givePagedCount(conn, dbParams, sql);
                }
                // currentIndex, count, the sort column and the direction text go to givePaged,
                // whose returned command becomes the adapter's SelectCommand; Fill then loads that
                // page into ds.
                dataAdapter.SelectCommand = _daoImpl.givePaged(conn, dbParams, sql, currentIndex, count, sortExpression, sortDirectionAsString, totalCount);

                dataAdapter.Fill(ds);

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdLocationDaoSql().getPermitLocationDataSet()");
            return ds;
        }

        /// <summary>
        /// Runs the same latest-version-per-location query as the overload above with no
        /// office-type filter, ordered by LOC_ID. This is the overload a call with no arguments
        /// reaches.
        /// </summary>
        public List<CdLocationDto> getCdLocationDtoList()
        {
            logger.debug("Entering CdLocationDaoSql().getCdLocationDtoList()");

            List<CdLocationDto> cdLocationDtoList = new List<CdLocationDto>();
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                int numOfParameters = 0;
                String sql = SQL_GET_CD_LACTION_DTO_LIST;
                // The base text ends in whitespace, so the ORDER BY can be appended directly.
                sql += "order by loc_id asc";

                conn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(conn, sql);
                // No filters are added, so the array is requested with size zero.
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, numOfParameters);
                int pCount = 0;

                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    cdLocationDtoList.Add(rsToDto(dr));

                }

            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdLocationDaoSql().getCdLocationDtoList()");
            return cdLocationDtoList;
        }

        /// <summary>
        /// Copies the eleven columns that CdOBPSrvcLocDto receives from a CD_OBP_SRVC_LOCATION row;
        /// any other columns in the result are ignored. Like rsToDto, it expects a row already
        /// positioned by Read and returns null for a null reader.
        /// </summary>
        private CdOBPSrvcLocDto rsToOBPDto(IDataReader dr)
        {
            CdOBPSrvcLocDto cdOBPSrvcLocDto = null;
            if (dr != null)
            {
                cdOBPSrvcLocDto = new CdOBPSrvcLocDto();

                cdOBPSrvcLocDto.BusCloseTime = _daoImpl.getTimeStampValue(dr, "BUS_CLOSE_TIME");
                cdOBPSrvcLocDto.BusStartTime = _daoImpl.getTimeStampValue(dr, "BUS_START_TIME");
                cdOBPSrvcLocDto.CdEffDt = _daoImpl.getDateTimeValue(dr, "CD_EFF_DT");
                cdOBPSrvcLocDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                cdOBPSrvcLocDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                cdOBPSrvcLocDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                cdOBPSrvcLocDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                cdOBPSrvcLocDto.LocId = _daoImpl.getStringValue(dr, "LOC_ID");
                cdOBPSrvcLocDto.LocName = _daoImpl.getStringValue(dr, "LOC_NAME");
                cdOBPSrvcLocDto.OffType = _daoImpl.getStringValue(dr, "OFF_TYPE");
                cdOBPSrvcLocDto.WeekDay = _daoImpl.getStringValue(dr, "WEEK_DAY");
            }
            return cdOBPSrvcLocDto;
        }

        /// <summary>
        /// Returns the latest version of each OBP service location with no filter. Without an ORDER
        /// BY the list order is whatever the database returns, and an empty table gives an empty
        /// list.
        /// </summary>
        public List<CdOBPSrvcLocDto> getCdOBPServiceLocationDtoList()
        {
            logger.debug("Entering CdLocationDaoSql().getCdOBPServiceLocationDtoList()");

            List<CdOBPSrvcLocDto> cdOBPLocationDtoList = new List<CdOBPSrvcLocDto>();
            IDbConnection conn = null;
            IDbCommand dbCmd = null;
            IDataReader dr = null;

            try
            {
                int numOfParameters = 0;
                String sql = SQL_GET_CD_OBP_LOCATION_DTO_LIST;
                conn = _daoImpl.getDatabaseConnection();
                dbCmd = _daoImpl.CreateIDbCommand(conn, sql);
                IDbDataParameter[] dbParams = _daoImpl.CreateIDbDataParameter(dbCmd, numOfParameters);
                int pCount = 0;

                _daoImpl.AddRange(dbCmd, dbParams);

                dr = dbCmd.ExecuteReader();

                while (dr.Read())
                {
                    cdOBPLocationDtoList.Add(rsToOBPDto(dr));
                }
            }
            finally
            {
                if (dbCmd != null)
                    dbCmd.Dispose();
                if (dr != null)
                    dr.Close();
                if (conn != null)
                    conn.Close();
            }

            logger.debug("Exiting CdLocationDaoSql().getCdOBPServiceLocationDtoList()");
            return cdOBPLocationDtoList;
        }
    }
}
