/*
 * Data access for the dbo.CD_LOCATION table, where each location can have several dated versions
 * keyed by LOC_ID plus CD_EFF_DT, with CD_EXP_DT closing a version or left NULL for an open one.
 * Every public method opens its own connection from the base class, builds a command from one of
 * the SQL constants or a composed WHERE clause, binds values through a parameter array sized in
 * advance, and runs it. Read methods pass each row to rsToDto, so every query selects all columns.
 * In each finally block the command, reader and connection are released, and in the methods that
 * catch errors they are logged and rethrown wrapped in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

using GenDataLayer.Dao;
using GenUtil.Util;

using GenUtil.Dto.Enterprise;


namespace GenDataLayer.Dao.Sql
{
    /// <summary>
    /// Summary description for CdLocationDaoSql
    /// </summary>
    public class CdLocationDaoSql : BasicDaoSql, CdLocationDao
    {
        /// <summary>
        /// One logger shared by all instances through the static field; every public method logs
        /// its entry and exit at debug level and its failures at fatal level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CdLocationDaoSql));

        /// <summary>
        /// Binds all 25 columns, including both key columns LOC_ID and CD_EFF_DT. Adding or
        /// removing a column here means changing the parameter count of 25 in insertCdLocationDto
        /// and adding or removing a PopulateDBParameter call there.
        /// </summary>
        private static string SQL_INSERT_CD_LOCATION = @"INSERT INTO dbo.CD_LOCATION
                                                                     (ADDRESS,
                                                                      BUS_CLOSE_TIME,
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
                                                                      PHONE_NO)
                                                         VALUES      (@ADDRESS,
                                                                      @BUS_CLOSE_TIME,
                                                                      @BUS_DAY_F,
                                                                      @CASH_DRWR_INIT_AMT_CAD,
                                                                      @CASH_DRWR_INIT_AMT_USD,
                                                                      @CD_EFF_DT,
                                                                      @CD_EXP_DT,
                                                                      @CITY,
                                                                      @CREATE_TS,
                                                                      @CREATE_USERID,
                                                                      @DEN_LOG,
                                                                      @EMAIL,
                                                                      @INVT_MGT_IND,
                                                                      @JUR,
                                                                      @LAST_UPD_TS,
                                                                      @LAST_UPD_USERID,
                                                                      @LOC_ID,
                                                                      @LOC_NAME,
                                                                      @REGION,
                                                                      @OBS_F,
                                                                      @OFF_TYPE,
                                                                      @POST_CD,
                                                                      @WEEK_DAY,
                                                                      @WORKSTATION_ID,
                                                                      @PHONE_NO) 
                                                         ";

        /// <summary>
        /// Sets every column except the key pair CD_EFF_DT and LOC_ID, which pick the single
        /// version to change. CREATE_TS and CREATE_USERID are also overwritten, so the dto passed
        /// in must carry the row's existing creation values to keep them. The statement has 25
        /// placeholders in all: 23 in SET and 2 in WHERE.
        /// </summary>
        private static string SQL_UPDATE_CD_LOCATION = @"UPDATE dbo.CD_LOCATION
                                                         SET    ADDRESS = @ADDRESS,
                                                                BUS_CLOSE_TIME = @BUS_CLOSE_TIME,
                                                                BUS_DAY_F = @BUS_DAY_F,
                                                                CASH_DRWR_INIT_AMT_CAD = @CASH_DRWR_INIT_AMT_CAD,
                                                                CASH_DRWR_INIT_AMT_USD = @CASH_DRWR_INIT_AMT_USD,
                                                                CD_EXP_DT = @CD_EXP_DT,
                                                                CITY = @CITY,
                                                                CREATE_TS = @CREATE_TS,
                                                                CREATE_USERID = @CREATE_USERID,
                                                                DEN_LOG = @DEN_LOG,
                                                                EMAIL = @EMAIL,
                                                                INVT_MGT_IND = @INVT_MGT_IND,
                                                                JUR = @JUR,
                                                                LAST_UPD_TS = @LAST_UPD_TS,
                                                                LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                LOC_NAME = @LOC_NAME,
                                                                REGION = @REGION,
                                                                OBS_F = @OBS_F,
                                                                OFF_TYPE = @OFF_TYPE,
                                                                POST_CD = @POST_CD,
                                                                WEEK_DAY = @WEEK_DAY,
                                                                WORKSTATION_ID = @WORKSTATION_ID,
                                                                PHONE_NO = @PHONE_NO
                                                         WHERE  CD_EFF_DT = @CD_EFF_DT
                                                                AND LOC_ID = @LOC_ID 
                                                         
";
        /// <summary>
        /// Removes exactly one dated version of a location. Other versions with the same LOC_ID and
        /// a different CD_EFF_DT are kept.
        /// </summary>
        private static string SQL_DELETE_CD_LOCATION = @"DELETE FROM dbo.CD_LOCATION
                                                         WHERE  CD_EFF_DT = @CD_EFF_DT
                                                                AND LOC_ID = @LOC_ID 
                                                         ";

        /// <summary>
        /// Base SELECT with no WHERE clause. fetchCdLocation and getCdLocationDtosGivenInvtMgtInd
        /// append a generated clause to it, so the trailing whitespace in the literal is what
        /// separates the table name from that clause.
        /// </summary>
        private static string FETCH_CD_LOCATION = @"SELECT *
                                                    FROM   dbo.CD_LOCATION 
                                                    ";

        /// <summary>
        /// A row matches when the date lies strictly between CD_EFF_DT and CD_EXP_DT, or when
        /// CD_EXP_DT is NULL whatever its CD_EFF_DT. For example, a version effective yesterday and
        /// expiring tomorrow matches today, but one whose CD_EFF_DT equals the passed value exactly
        /// does not. There is no ORDER BY, so if several versions qualify, the query does not
        /// decide which one comes first.
        /// </summary>
        private static string GET_CD_LOCATION = @"SELECT *
                                                  FROM   dbo.CD_LOCATION
                                                  WHERE  ( LOC_ID = @LOC_ID
                                                           AND @CURRENTDATE > CD_EFF_DT
                                                           AND CD_EXP_DT > @CURRENTDATE )
                                                          OR ( LOC_ID = @LOC_ID
                                                               AND CD_EXP_DT IS NULL ) 
                                                  ";
        /// <summary>
        /// Looks up by name and not by key, so several rows can match. The caller reads only the
        /// first, in an order the query does not fix.
        /// </summary>
        private static string GET_CD_LOC_ID = @"SELECT LOC_ID
                                                FROM   dbo.CD_LOCATION
                                                WHERE  LOC_NAME = @LOC_NAME 
                                                 ";
        /// <summary>
        /// The correlated subquery keeps, for each LOC_ID, only the version with the greatest
        /// CD_EFF_DT. That can be a version that starts in the future or one that has already
        /// expired. Two versions sharing the same maximum date would both be returned.
        /// </summary>
        private static string SQL_GET_CD_LACTION_DTO_LIST = @"SELECT *
                                                              FROM   dbo.CD_LOCATION A
                                                              WHERE  CD_EFF_DT = (SELECT Max(CD_EFF_DT)
                                                                                  FROM   dbo.CD_LOCATION
                                                                                  WHERE  LOC_ID = A.LOC_ID) 
                                                              ";
        /// <summary>
        /// Matches every version of the location regardless of dates. The caller keeps only the
        /// first row read.
        /// </summary>
        private static string SQL_GET_CD_LOCATION_DTO = @"SELECT *
                                                          FROM   dbo.CD_LOCATION
                                                          WHERE  LOC_ID = @LOC_ID 
                                                          ";
        /// <summary>
        /// The IN subquery means a user holding several roles at one location still gets each
        /// CD_LOCATION row only once. Every dated version of those locations is returned, not just
        /// the current one.
        /// </summary>
        private static string GET_CD_LOCATION_GIVEN_USERID = @"SELECT * FROM dbo.CD_LOCATION 
								 WHERE  LOC_ID IN (SELECT DISTINCT(LOC_ID) FROM dbo.MV_USER_ROLE WHERE USER_ID = @USER_ID)";

        /// <summary>
        /// Writes one new version row from the dto. A duplicate key, or any other database failure,
        /// arrives as a DbException and is logged and rethrown wrapped. Other exceptions, such as a
        /// null dto, escape unwrapped, but the finally block still closes the connection.
        /// </summary>
        public void insertCdLocationDto(CdLocationDto cdLocationDto)
        {
            logger.debug("Entering CdLocationDaoSql.insertCdLocationDto()");
            DbConnection connection = null;
            DbCommand command = null;
            try
            {
                connection = getDatabaseConnection();

                command = CreateDBCommand( connection, SQL_INSERT_CD_LOCATION );

                // The array is created with exactly 25 slots, and parmNo walks them in step with
                // the PopulateDBParameter calls below. One call too many overruns the array, and
                // one too few leaves a slot unfilled when AddRange adds the whole array.
                DbParameter[] parms = CreateDBParameter( command, 25 );
                int parmNo = 0;
                // Each name passed matches a placeholder in SQL_INSERT_CD_LOCATION. The order of
                // the calls only has to fill every slot once.
                PopulateDBParameter( parms[parmNo++], "ADDRESS", cdLocationDto.Address );
                PopulateDBParameter( parms[parmNo++], "BUS_CLOSE_TIME", cdLocationDto.BusCloseTime );
                PopulateDBParameter( parms[parmNo++], "BUS_DAY_F", cdLocationDto.BusDayF );
                PopulateDBParameter( parms[parmNo++], "CASH_DRWR_INIT_AMT_CAD", cdLocationDto.CashDrwrInitAmtCad );
                PopulateDBParameter( parms[parmNo++], "CASH_DRWR_INIT_AMT_USD", cdLocationDto.CashDrwrInitAmtUsd );
                PopulateDBParameter( parms[parmNo++], "CD_EFF_DT", cdLocationDto.CdEffDt );
                PopulateDBParameter( parms[parmNo++], "CD_EXP_DT", cdLocationDto.CdExpDt );
                PopulateDBParameter( parms[parmNo++], "CITY", cdLocationDto.City );
                PopulateDBParameter( parms[parmNo++], "CREATE_TS", cdLocationDto.CreateTs );
                PopulateDBParameter( parms[parmNo++], "CREATE_USERID", cdLocationDto.CreateUserid );
                PopulateDBParameter( parms[parmNo++], "DEN_LOG", cdLocationDto.DenLog );
                PopulateDBParameter( parms[parmNo++], "EMAIL", cdLocationDto.Email );
                PopulateDBParameter( parms[parmNo++], "INVT_MGT_IND", cdLocationDto.InvtMgtInd );
                PopulateDBParameter( parms[parmNo++], "JUR", cdLocationDto.Jur );
                PopulateDBParameter( parms[parmNo++], "LAST_UPD_TS", cdLocationDto.LastUpdTs );
                PopulateDBParameter( parms[parmNo++], "LAST_UPD_USERID", cdLocationDto.LastUpdUserid );
                PopulateDBParameter( parms[parmNo++], "LOC_ID", cdLocationDto.LocId );
                PopulateDBParameter( parms[parmNo++], "LOC_NAME", cdLocationDto.LocName );
                PopulateDBParameter( parms[parmNo++], "REGION", cdLocationDto.Region );
                PopulateDBParameter( parms[parmNo++], "OBS_F", cdLocationDto.ObsF );
                PopulateDBParameter( parms[parmNo++], "OFF_TYPE", cdLocationDto.OffType );
                PopulateDBParameter( parms[parmNo++], "POST_CD", cdLocationDto.PostCd );
                PopulateDBParameter( parms[parmNo++], "WEEK_DAY", cdLocationDto.WeekDay );
                PopulateDBParameter( parms[parmNo++], "WORKSTATION_ID", cdLocationDto.WorkstationId );
                PopulateDBParameter( parms[parmNo++], "PHONE_NO", cdLocationDto.PhoneNo );
                command.Parameters.AddRange( parms );
                // The affected-row count is not checked; failure is reported only through an
                // exception.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdLocationDaoSql.insertCdLocationDto():" + e.Message);
                throw new Exception("Exception in CdLocationDaoSql.insertCdLocationDto():" + e.Message, e);
            }
            finally
            {
                // Runs on both success and failure, so the pooled connection is released even
                // after a rethrow.
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting CdLocationDaoSql.insertCdLocationDto()");

        }

        /// <summary>
        /// Retrieves Location given locId
        /// </summary>
        /// <param name="today">today</param>
        /// <param name="locId">locId</param>
        /// <returns>CdLocationDto</returns>
        public CdLocationDto getCdLocation(DateTime today, string locId)
        {
            // Returns the version current at the given date, or null when no row matches. Because
            // the catch takes any Exception, a failure in rsToDto is wrapped as well.
            logger.debug("Entering CdLocationDaoSql.getCdLocation()");
            CdLocationDto cdLocationDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_CD_LOCATION);

                DbParameter[] parms = CreateDBParameter( command, 2 );
                int parmNo = 0;
                PopulateDBParameter( parms[parmNo++], "CURRENTDATE", today );
                PopulateDBParameter( parms[parmNo++], "LOC_ID", locId );
                command.Parameters.AddRange( parms );
                rs = command.ExecuteReader();
                // Only the first matching row is mapped; any further rows are ignored.
                if (rs.Read())
                {
                    cdLocationDto = rsToDto(rs);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationDaoSql.getCdLocation():" + e);
                throw new Exception("Exception in CdLocationDaoSql.getCdLocation():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting CdLocationDaoSql.getCdLocation()");
            return cdLocationDto;
        }



        /// <summary>
        /// locId for a given  Location 
        /// </summary>
        /// <param name="ServiceLocationName">ServiceLocationName</param>
        /// <returns>locId</returns>
        public int getLocId(String ServiceLocationName)
        {
            // Returns 0 when no location has that name. A 0 from this method therefore means "not
            // found" unless some location really has an id of 0.
            logger.debug("Entering CdLocationDaoSql.getLocId()");
            int locId = 0;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_CD_LOC_ID);

                DbParameter[] parms = CreateDBParameter( command, 1 );
                int parmNo = 0;
                PopulateDBParameter( parms[parmNo++], "LOC_NAME", ServiceLocationName );
                command.Parameters.AddRange( parms );
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    // LOC_ID is read as a string in rsToDto but converted to int here. A
                    // non-numeric id throws, and the catch below wraps that exception like any
                    // database error.
                    locId = Convert.ToInt32(rs[0]);
                }

            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationDaoSql.getLocId():" + e);
                throw new Exception("Exception in CdLocationDaoSql.getLocId():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting CdLocationDaoSql.getLocId()");
            return locId;
        }


        /// <summary>
        /// updateCdLocationDto for  Location 
        /// </summary>
        /// <param name="cdLocationDto">cdLocationDto</param>
        public void updateCdLocationDto(CdLocationDto cdLocationDto)
        {
            // Rewrites every non-key column of the version identified by the dto's LocId and
            // CdEffDt. If no row has that key the statement changes nothing and no error is
            // raised.
            logger.debug("Entering CdLocationDaoSql.updateCdLocationDto()");
            DbConnection connection = null;
            DbCommand command = null;

            try
            {
                connection = getDatabaseConnection();

                command = CreateDBCommand( connection, SQL_UPDATE_CD_LOCATION );

                // Same 25-slot rule as the insert: the count must equal the number of
                // PopulateDBParameter calls, which include the two WHERE keys.
                DbParameter[] parms = CreateDBParameter( command, 25 );
                int parmNo = 0;
                PopulateDBParameter( parms[parmNo++], "ADDRESS", cdLocationDto.Address );
                PopulateDBParameter( parms[parmNo++], "BUS_CLOSE_TIME", cdLocationDto.BusCloseTime );
                PopulateDBParameter( parms[parmNo++], "BUS_DAY_F", cdLocationDto.BusDayF );
                PopulateDBParameter( parms[parmNo++], "CASH_DRWR_INIT_AMT_CAD", cdLocationDto.CashDrwrInitAmtCad );
                PopulateDBParameter( parms[parmNo++], "CASH_DRWR_INIT_AMT_USD", cdLocationDto.CashDrwrInitAmtUsd );
                PopulateDBParameter( parms[parmNo++], "CD_EXP_DT", cdLocationDto.CdExpDt );
                PopulateDBParameter( parms[parmNo++], "CITY", cdLocationDto.City );
                PopulateDBParameter( parms[parmNo++], "CREATE_TS", cdLocationDto.CreateTs );
                PopulateDBParameter( parms[parmNo++], "CREATE_USERID", cdLocationDto.CreateUserid );
                PopulateDBParameter( parms[parmNo++], "DEN_LOG", cdLocationDto.DenLog );
                PopulateDBParameter( parms[parmNo++], "EMAIL", cdLocationDto.Email );
                PopulateDBParameter( parms[parmNo++], "INVT_MGT_IND", cdLocationDto.InvtMgtInd );
                PopulateDBParameter( parms[parmNo++], "JUR", cdLocationDto.Jur );
                PopulateDBParameter( parms[parmNo++], "LAST_UPD_TS", cdLocationDto.LastUpdTs );
                PopulateDBParameter( parms[parmNo++], "LAST_UPD_USERID", cdLocationDto.LastUpdUserid );
                PopulateDBParameter( parms[parmNo++], "LOC_NAME", cdLocationDto.LocName );
                PopulateDBParameter( parms[parmNo++], "REGION", cdLocationDto.Region );
                PopulateDBParameter( parms[parmNo++], "OBS_F", cdLocationDto.ObsF );
                PopulateDBParameter( parms[parmNo++], "OFF_TYPE", cdLocationDto.OffType );
                PopulateDBParameter( parms[parmNo++], "POST_CD", cdLocationDto.PostCd );
                PopulateDBParameter( parms[parmNo++], "WEEK_DAY", cdLocationDto.WeekDay );
                PopulateDBParameter( parms[parmNo++], "WORKSTATION_ID", cdLocationDto.WorkstationId );
                // These two values feed the WHERE clause rather than SET, so changing a version's
                // effective date or id cannot be done through this method.
                PopulateDBParameter( parms[parmNo++], "CD_EFF_DT", cdLocationDto.CdEffDt );
                PopulateDBParameter( parms[parmNo++], "LOC_ID", cdLocationDto.LocId );
                PopulateDBParameter( parms[parmNo++], "PHONE_NO", cdLocationDto.PhoneNo );
                command.Parameters.AddRange( parms );
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdLocationDaoSql.updateCdLocationDto():" + e.Message);
                throw new Exception("Exception in CdLocationDaoSql.updateCdLocationDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting CdLocationDaoSql.updateCdLocationDto()");
        }


        /// <summary>
        /// deleteCdLocationDto for  Location 
        /// </summary>
        /// <param name="cdEffDt">cdEffDt</param>
        /// <param name="locId">locId</param>
        public void deleteCdLocationDto(DateTime cdEffDt, String locId)
        {
            // Deletes the one version with this effective date and id. A key that matches nothing
            // deletes nothing and raises no error.
            logger.debug("Entering CdLocationDaoSql.deleteCdLocationDto()");
            DbConnection connection = null;
            DbCommand command = null;

            try
            {
                connection = getDatabaseConnection();

                command = CreateDBCommand( connection, SQL_DELETE_CD_LOCATION );
                // Two slots, one for each key placeholder in SQL_DELETE_CD_LOCATION.
                DbParameter[] parms = CreateDBParameter( command, 2 );
                int parmNo = 0;
                PopulateDBParameter( parms[parmNo++], "CD_EFF_DT", cdEffDt );
                PopulateDBParameter( parms[parmNo++], "LOC_ID", locId );
                command.Parameters.AddRange( parms );
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdLocationDaoSql.deleteCdLocationDto():" + e.Message);
                throw new Exception("Exception in CdLocationDaoSql.deleteCdLocationDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting CdLocationDaoSql.deleteCdLocationDto()");
        }


        #region Private Methods

        /// <summary>
        /// Copies one row of the reader's current position into a new dto by column name. Every
        /// query passed here must therefore return all of these columns, which is why the callers
        /// use SELECT *. A null reader gives a null dto. The caller must have called Read and got
        /// true before this runs.
        /// </summary>
        private CdLocationDto rsToDto(DbDataReader dr)
        {
            CdLocationDto dto = null;
            if (dr != null)
            {
                dto = new CdLocationDto();
                dto.Address = getStringValue( dr, "ADDRESS" );
                // BUS_CLOSE_TIME goes through the timestamp getter, while the other date columns
                // use the DateTime getter.
                dto.BusCloseTime = getTimeStampValue( dr, "BUS_CLOSE_TIME" );
                dto.BusDayF = getStringValue( dr, "BUS_DAY_F" );
                dto.CashDrwrInitAmtCad = getDecimalValue( dr, "CASH_DRWR_INIT_AMT_CAD" );
                dto.CashDrwrInitAmtUsd = getDecimalValue( dr, "CASH_DRWR_INIT_AMT_USD" );
                dto.CdEffDt = getDateTimeValue( dr, "CD_EFF_DT" );
                dto.CdExpDt = getDateTimeValue( dr, "CD_EXP_DT" );
                dto.City = getStringValue( dr, "CITY" );
                dto.CreateTs = getDateTimeValue( dr, "CREATE_TS" );
                dto.CreateUserid = getStringValue( dr, "CREATE_USERID" );
                dto.DenLog = getStringValue( dr, "DEN_LOG" );
                dto.Email = getStringValue( dr, "EMAIL" );
                dto.InvtMgtInd = getStringValue( dr, "INVT_MGT_IND" );
                dto.Jur = getStringValue( dr, "JUR" );
                dto.LastUpdTs = getDateTimeValue( dr, "LAST_UPD_TS" );
                dto.LastUpdUserid = getStringValue( dr, "LAST_UPD_USERID" );
                dto.LocId = getStringValue( dr, "LOC_ID" );
                dto.LocName = getStringValue( dr, "LOC_NAME" );
                dto.Region = getStringValue( dr, "REGION" );
                dto.ObsF = getStringValue( dr, "OBS_F" );
                dto.OffType = getStringValue( dr, "OFF_TYPE" );
                dto.PostCd = getStringValue( dr, "POST_CD" );
                dto.WeekDay = getStringValue( dr, "WEEK_DAY" );
                dto.WorkstationId = getStringValue( dr, "WORKSTATION_ID" );
                dto.PhoneNo = getStringValue( dr, "PHONE_NO" );
            }
            return dto;
        }

        #endregion

        #region CdLocationDao Members

        /// <summary>
        /// Returns the newest version of each location, following SQL_GET_CD_LACTION_DTO_LIST, and
        /// an empty list when the table is empty. Only DbException is wrapped; anything else
        /// propagates as thrown.
        /// </summary>
        public List<CdLocationDto> getCdLocationDtoList()
        {
            logger.debug("Entering CdLocationDaoSql().getCdLocationDtoList()");
            List<CdLocationDto> cdAreaDtoList = new List<CdLocationDto>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            try
            {
                connection = getDatabaseConnection();
                // No parameters are created because the statement has no placeholders.
                command = CreateDBCommand(connection, SQL_GET_CD_LACTION_DTO_LIST);
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    cdAreaDtoList.Add(rsToDto(rs));
                }

            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdLocationDaoSql().getCdLocationDtoList():" + e);
                throw new Exception("Exception in CdLocationDaoSql().getCdLocationDtoList():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting CdLocationDaoSql().getCdLocationDtoList()");
            return cdAreaDtoList;
        }

        /// <summary>
        /// Returns the first version found for the id, or null if there is none. Dates are not
        /// considered, so this may be an expired or future version.
        /// </summary>
        public CdLocationDto getCdLocationDto(String locId)
        {
            logger.debug("Entering CdLocationDaoSql.getCdLocationDto()");
            CdLocationDto cdLocationDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;

            try
            {
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, SQL_GET_CD_LOCATION_DTO);
                DbParameter[] parms = CreateDBParameter( command, 1 );
                int parmNo = 0;
                PopulateDBParameter( parms[parmNo++], "LOC_ID", locId );
                command.Parameters.AddRange( parms );
                rs = command.ExecuteReader();
                if (rs.Read())
                {
                    cdLocationDto = rsToDto(rs);
                }

            }
            catch (DbException e)
            {
                logger.fatal("Exception in CdLocationDaoSql.getCdLocationDto():" + e.Message);
                throw new Exception("Exception in CdLocationDaoSql.getCdLocationDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting CdLocationDaoSql.getCdLocationDto()");
            return cdLocationDto;
        }

        /// <summary>
        /// Method to return a list of Cd Location Information current as of now
        /// </summary>
        /// <param name="cdEffDt">Effective date.</param>
        /// <param name="cdExpDt">Expired date.</param>
        /// <returns>List of CdLocationDto</returns>
        public List<CdLocationDto> fetchCdLocation(DateTime cdEffDt, DateTime cdExpDt)
        {
            // Returns every row that passes the date WHERE clause from
            // ConcateSqlQueryUtil.generateWhereClause_CdTable, or an empty list when none do.
            logger.debug("Entering CdLocationDaoSql.fetchCdLocation()");
            List<CdLocationDto> cdLocationDtoList = new List<CdLocationDto>();

            string sqlStmt = "";
            CdLocationDto cdLocationDto = null;
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;

            try
            {
                int ctr = 0;
                cdEffDt = DateTime.Now;
                cdExpDt = DateTime.Now;

                // Create the sql statement
                Dictionary<String, DateTime> aMap = new Dictionary<String, DateTime>();
                // The helper returns the clause text and, through aMap, each placeholder name with
                // the date to bind to it. The map therefore fixes both how many parameters are
                // needed and their values.
                String whereClause = ConcateSqlQueryUtil.generateWhereClause_CdTable(cdEffDt, cdExpDt, aMap);
                sqlStmt = FETCH_CD_LOCATION + whereClause;

                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, sqlStmt);

                // The array is sized from the map, so the parameter count always equals the number
                // of entries the where-clause helper added.
                DbParameter[] parms = CreateDBParameter( command, aMap.Count );

                // ctr steps through the slots in the order the dictionary enumerates its entries.
                // Each slot gets the entry's key as its parameter name and the entry's date as its
                // value.
                foreach (KeyValuePair<string, DateTime> entry in aMap)
                {
                    PopulateDBParameter( parms[ctr], entry.Key, entry.Value );
                    ctr++;
                }

                command.Parameters.AddRange( parms );
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    cdLocationDto = rsToDto(rs);
                    cdLocationDtoList.Add(cdLocationDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationDaoSql.fetchCdLocation():" + e);
                throw new Exception("Exception in CdLocationDaoSql.fetchCdLocation():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting CdLocationDaoSql.fetchCdLocation()");
            return cdLocationDtoList;
        }

        /// <summary>
        /// Retrieves cd_location given user_id
        /// </summary>
        /// <param name="userId">userId</param>
        /// <returns>List of CdLocationDto</returns>
        public List<CdLocationDto> getCdLocationGivenUserId(String userId)
        {
            // Lists the location rows linked to the user in MV_USER_ROLE, or an empty list when
            // the user has no roles or no matching locations.
            logger.debug("Entering CdLocationDaoSql.getCdLocationGivenUserId()");
            List<CdLocationDto> cdLocDtoList = new List<CdLocationDto>();
            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;

            try
            {
                CdLocationDto cdLocDto = null;
                int ctr = 0;
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, GET_CD_LOCATION_GIVEN_USERID);

                DbParameter[] parms = CreateDBParameter( command, 1 );
                // Only one slot is needed, for the single USER_ID placeholder.
                PopulateDBParameter( parms[ctr++], "USER_ID", userId );
                command.Parameters.AddRange( parms );
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    cdLocDto = rsToDto(rs);
                    cdLocDtoList.Add(cdLocDto);

                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationDaoSql.getCdLocationGivenUserId():" + e);
                throw new Exception("Exception in CdLocationDaoSql.getCdLocationGivenUserId():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }

            logger.debug("Exiting CdLocationDaoSql.getCdLocationGivenUserId()");
            return cdLocDtoList;
        }

        /// <summary>
        /// Retrieves current cd_location dtos given invtMgtInd
        /// </summary>
        /// <param name="invtMgtInd">invtMgtInd</param>
        /// <returns>List of CdLocationDto</returns>
        public List<CdLocationDto> getCdLocationDtosGivenInvtMgtInd(String invtMgtInd)
        {
            // Builds a query for current rows, using the same date clause helper as
            // fetchCdLocation with the present time. When invtMgtInd is not blank it also filters
            // on INVT_MGT_IND; a blank value returns all rows that pass the date clause.
            logger.debug("Entering CdLocationDaoSql.getCdLocationDtosGivenInvtMgtInd()");
            List<CdLocationDto> cdLocDtoList = new List<CdLocationDto>();

            DbConnection connection = null;
            DbCommand command = null;
            DbDataReader rs = null;
            try
            {
                CdLocationDto cdLocDto = null;
                int ctr = 0;
                String whereClause = "";
                String sqlQuery = "";
                Dictionary<String, DateTime> dateBindsMap = new Dictionary<String, DateTime>();
                whereClause = ConcateSqlQueryUtil.generateWhereClause_CdTable(DateTime.Now, DateTime.Now, dateBindsMap);
                // The count starts from the date binds and gains one only if the indicator filter
                // is added. It is the size of the parameter array created below.
                int pSize = dateBindsMap.Count;
                if (StringUtil.isNotBlank(invtMgtInd))
                {
                    // With a single bound parameter inside IN, this matches only rows whose
                    // INVT_MGT_IND equals the whole string. For example, "Y,N" is compared as one
                    // value, not as two.
                    whereClause = ConcateSqlQueryUtil.concateSqlQuery(whereClause, "INVT_MGT_IND IN (@INVT_MGT_IND)");
                    pSize++;
                }
                sqlQuery = FETCH_CD_LOCATION + whereClause;
                connection = getDatabaseConnection();
                command = CreateDBCommand(connection, sqlQuery);
                DbParameter[] parms = CreateDBParameter( command, pSize );
                // This repeats the test used when the clause was built, so the INVT_MGT_IND
                // parameter exists exactly when the SQL refers to it. If the two tests diverged,
                // either a slot would stay unfilled or the array would be overrun.
                if (StringUtil.isNotBlank(invtMgtInd))
                {
                    // The indicator takes slot 0 when present. The date binds then fill the
                    // remaining slots starting at ctr, so together they fill all pSize slots.
                    PopulateDBParameter( parms[ctr++], "INVT_MGT_IND", invtMgtInd );
                }

                foreach (KeyValuePair<string, DateTime> entry in dateBindsMap)
                {
                    PopulateDBParameter( parms[ctr], entry.Key, entry.Value );
                    ctr++;
                }

                command.Parameters.AddRange( parms );
                rs = command.ExecuteReader();
                while (rs.Read())
                {
                    cdLocDto = rsToDto(rs);
                    cdLocDtoList.Add(cdLocDto);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in CdLocationDaoSql.getCdLocationDtosGivenInvtMgtInd():" + e);
                throw new Exception("Exception in CdLocationDaoSql.getCdLocationDtosGivenInvtMgtInd():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (connection != null)
                {
                    connection.Close();
                }
            }
            logger.debug("Exiting CdLocationDaoSql.getCdLocationDtosGivenInvtMgtInd()");
            return cdLocDtoList;
        }
        #endregion


    }


}
