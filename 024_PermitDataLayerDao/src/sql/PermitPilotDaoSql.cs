/*
 * Reads and writes driver records in the MCS_PERMIT_PILOT table: it can insert, fetch the current
 * record for one driver, update, list the active drivers of an account, delete, and work out the
 * next driver id. Every method that goes to the database gets its own connection from
 * getDatabaseConnection, builds a command from one of the static SQL strings, fills a parameter
 * array from CreateDBParameter through PopulateDBParameter, and runs it. It closes the command,
 * the reader and the connection in a finally block. A DbException is logged at fatal level along
 * with the input data, then thrown again wrapped in a DaoException; other exception types are not
 * caught here. rsToDto turns a reader row into a PermitPilotDto for all three fetch methods, and
 * insertPermitPilotDto calls getMaxDriverId when the caller leaves the driver id at zero.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements PermitPilotDao using the connection, command and column helpers of BasicDaoSql;
    /// it keeps no instance fields, so instances share only the static logger and the SQL strings.
    /// </summary>
    public class PermitPilotDaoSql : BasicDaoSql, PermitPilotDao
    {
        /// <summary>
        /// One logger for the class, shared by all instances; each method logs its entry and exit
        /// at debug level.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitPilotDaoSql));

        //Constants for Inserting a Permit Pilot  Data
        private static string SQL_INSERT_MCS_PERMIT_PILOT =
            @"Insert into coo.MCS_PERMIT_PILOT
            (ACCOUNT_NBR,
             CDL_F,
             CDL_NO,
             DDC_F,
             DDC_NO,
             DRIVER_ID,
             DRIVER_UID,
             DRIVER_NAME,
             DRIVER_STATUS,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             LICENSE_EFF_DT,
             LICENSE_EXP_DT,
             LICENSE_NO,
             LICENSE_STATE,
             OTHER_DETAILS,
             YEARS)
            values
            (@ACCOUNT_NBR,
             @CDL_F,
             @CDL_NO,
             @DDC_F,
             @DDC_NO,
             @DRIVER_ID,
             @DRIVER_UID,
             @DRIVER_NAME,
             @DRIVER_STATUS,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @LICENSE_EFF_DT,
             @LICENSE_EXP_DT,
             @LICENSE_NO,
             @LICENSE_STATE,
             @OTHER_DETAILS,
             @YEARS)";

        //Constants for Fetching a Permit Pilot
        private static string SQL_FETCH_MCS_PERMIT_PILOT =
            @"Select * from coo.MCS_PERMIT_PILOT
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and DRIVER_ID = @DRIVER_ID
              and DRIVER_STATUS = 'A'
              and DRIVER_UID = (SELECT MAX(DRIVER_UID) FROM coo.MCS_PERMIT_PILOT P
                                WHERE P.ACCOUNT_NBR = @ACCOUNT_NBR
                                and P.DRIVER_ID = @DRIVER_ID)";

        //Constants for Updating a Permit Pilot Data
        private static string SQL_UPDATE_MCS_PERMIT_PILOT =
            @"Update coo.MCS_PERMIT_PILOT
            set DRIVER_NAME = @DRIVER_NAME,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                LICENSE_NO = @LICENSE_NO,
                LICENSE_STATE = @LICENSE_STATE,
                LICENSE_TYPE = @LICENSE_TYPE,
                PERMIT_CCYY = @PERMIT_CCYY,
                PERMIT_CD = @PERMIT_CD,
                SEQ_NBR = @SEQ_NBR,
                YEARS = @YEARS
            where ACCOUNT_NBR = @ACCOUNT_NBR
              and DRIVER_ID = @DRIVER_ID";

        /// <summary>
        /// Returns at most one row per DRIVER_ID in the account: the row whose DRIVER_UID is the
        /// highest for that driver, and only if that row's status is 'A'. The status test is on the
        /// outer alias P, so for an inactive row the subquery finds nothing, MAX gives NULL and the
        /// equality fails. Example: driver 9 has uids 2 (A) and 4 (A), so only uid 4 is returned.
        /// </summary>
        private static string SQL_FETCH_MCS_PERMIT_PILOT_BY_ACCOUNT =
            @"SELECT * FROM MCS_PERMIT_PILOT P 
                        WHERE P.ACCOUNT_NBR = @ACCOUNT_NBR
                        AND P.DRIVER_UID = (SELECT MAX(DRIVER_UID) FROM MCS_PERMIT_PILOT 
                                WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
                                AND DRIVER_ID = P.DRIVER_ID 
                                AND P.DRIVER_sTATUS = 'A')";

        private static string SQL_FETCH_MCS_PERMIT_PILOT_BY_ACCOUNT_DUID =
            @"SELECT * FROM MCS_PERMIT_PILOT P 
                        WHERE P.ACCOUNT_NBR = @ACCOUNT_NBR
                        AND P.DRIVER_UID = (SELECT MAX(DRIVER_UID) FROM MCS_PERMIT_PILOT 
                                WHERE ACCOUNT_NBR = @ACCOUNT_NBR 
                                AND DRIVER_ID = P.DRIVER_ID 
                                AND P.DRIVER_STATUS = 'A'
                                AND DRIVER_UID = @DRIVER_UID)";



        //Constants for Deleting a Permit Pilot
        private static string SQL_DELETE_MCS_PERMIT_PILOT =
            @"DELETE FROM coo.MCS_PERMIT_PILOT
            WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND 
                  DRIVER_ID=@DRIVER_ID";

        /// <summary>
        /// Computes the next id over the whole table, not per account. For an empty table the CASE
        /// gives 1; if the highest DRIVER_ID is 41 it gives 42. The alias MAX_DRIVER_ID is the
        /// column name that getMaxDriverId reads.
        /// </summary>
        private static string SQL_GET_MAX_DRIVER_ID =
    @"SELECT                                             case when MAX(DRIVER_ID) is null then 1   else MAX(DRIVER_ID)+1 end 'MAX_DRIVER_ID'  FROM MCS_PERMIT_PILOT";        

        /// <summary>
        /// Inserts one row built from the DTO and returns nothing. The parameter array is sized 17
        /// to match the 17 PopulateDBParameter calls below, so adding or removing a column means
        /// changing that count together with the SQL and the calls; otherwise the index runs past
        /// the array or leaves a slot empty.
        /// </summary>
        public void insertPermitPilotDto(PermitPilotDto mcsPermitPilotDto)
        {
            DbConnection conn = null;
            DbCommand cmd = null;
            logger.debug("Entering PermitPilotDaoDb2sp.insertPermitPilotDto()");
            try
            {
                //Get Connection
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_PILOT);

                //Create Parameters and Add them to the Command
                DbParameter[] parameters = CreateDBParameter(cmd, 17);

                //Populate the parameters
                Int32 idx = 0;
                PopulateDBParameter(parameters[idx++], "ACCOUNT_NBR", mcsPermitPilotDto.getAccountNbr());
                PopulateDBParameter(parameters[idx++], "CDL_F", mcsPermitPilotDto.getCdlF() );
                PopulateDBParameter(parameters[idx++], "CDL_NO", mcsPermitPilotDto.getCdlNo());
                PopulateDBParameter(parameters[idx++], "DDC_F", mcsPermitPilotDto.getDdcF() );
                PopulateDBParameter(parameters[idx++], "DDC_NO", mcsPermitPilotDto.getDdcNo());

                // A DriverId of 0 means "assign one". The id then comes from getMaxDriverId, which
                // opens a second connection while this one is still open. The new id goes only
                // into the parameter, and the DTO still holds 0 afterwards.
                if (mcsPermitPilotDto.DriverId==0)
                {
                    PopulateDBParameter(parameters[idx++], "DRIVER_ID", getMaxDriverId());
                }
                else
                {
                    PopulateDBParameter(parameters[idx++], "DRIVER_ID", mcsPermitPilotDto.getDriverId());
                }

                // The DRIVER_UID the caller supplies is stored as given. The fetch queries treat
                // the highest DRIVER_UID of a driver as that driver's current record.
                PopulateDBParameter(parameters[idx++], "DRIVER_UID", mcsPermitPilotDto.getDriverUid());
                PopulateDBParameter(parameters[idx++], "DRIVER_NAME", mcsPermitPilotDto.getDriverName());
                PopulateDBParameter(parameters[idx++], "DRIVER_STATUS", mcsPermitPilotDto.getDriverStatus());
                PopulateDBParameter(parameters[idx++], "LAST_UPD_TS", mcsPermitPilotDto.getLastUpdTs());
                PopulateDBParameter(parameters[idx++], "LAST_UPD_USERID", mcsPermitPilotDto.getLastUpdUserid());
                PopulateDBParameter(parameters[idx++], "LICENSE_EFF_DT", mcsPermitPilotDto.getLicenseEffDt());
                PopulateDBParameter(parameters[idx++], "LICENSE_EXP_DT", mcsPermitPilotDto.getLicenseExpDt());
                PopulateDBParameter(parameters[idx++], "LICENSE_NO", mcsPermitPilotDto.getLicenseNo());
                PopulateDBParameter(parameters[idx++], "LICENSE_STATE", mcsPermitPilotDto.getLicenseState());
                PopulateDBParameter(parameters[idx++], "OTHER_DETAILS", mcsPermitPilotDto.getOtherDetails());
                PopulateDBParameter(parameters[idx++], "YEARS", mcsPermitPilotDto.getYears());

                // The parameters are attached only after all of them are filled, so the command
                // never carries a partly built set.
                cmd.Parameters.AddRange(parameters);

                //Run Command
                cmd.ExecuteNonQuery();

            }
            catch (DbException ex)
            {
                // The DTO's values are rendered into text through StringUtil.InvokeMethods so that
                // the failing row shows up in the fatal log. The DbException stays as the inner
                // exception of the DaoException.
                string data = StringUtil.InvokeMethods(mcsPermitPilotDto);
                logger.fatal("Exception in PermitPilotDaoDb2sp.insertPermitPilotDto()-Data[" + data + "]" + ex.Message, ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.insertPermitPilotDto():" + ex.Message, ex);
            }
            finally
            {
                // The finally block runs on success and on failure. The null checks cover a
                // failure that happens before the command or the connection exists.
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting PermitPilotDaoDb2sp.insertPermitPilotDto()");
        }


        /// <summary>
        /// Returns the current record of one driver in one account, or null if there is none. The
        /// subquery takes the highest DRIVER_UID of any status, and the outer query then requires
        /// that row to be 'A'. Example: with uid 3 active and uid 5 inactive the MAX is 5, that row
        /// fails the status test, and the method returns null even though uid 3 is active.
        /// </summary>
        public PermitPilotDto getPermitPilotDto(int accountNbr, int driverId)
        {
            PermitPilotDto dto = null;
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            logger.debug("Entering PermitPilotDaoDb2sp.getPermitPilotDto()");
            // These values are used only to describe the inputs in the error log; the query gets
            // its values from the parameters below.
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("driverId", driverId);

            try
            {
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_FETCH_MCS_PERMIT_PILOT);

                //Create Parameters and Add them to the Command
                DbParameter[] parameters = CreateDBParameter(cmd, 2);

                //Populate the parameters
                Int32 idx = 0;
                PopulateDBParameter(parameters[idx++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(parameters[idx++], "DRIVER_ID", driverId);

                cmd.Parameters.AddRange(parameters);

                //Run Command
                dr = cmd.ExecuteReader();

                // Only the first row is mapped. If the query yields no row, dto stays null and is
                // returned as null.
                if (dr.Read())
                {
                    dto = rsToDto(dr);
                }

            }
            catch (DbException ex)
            {
                string data = StringUtil.GiveStringOfParas(paramMap);
                logger.fatal("Exception in PermitPilotDaoDb2sp.getPermitPilotDto()-Data[" + data + "]" + ex.Message, ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.getPermitPilotDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PermitPilotDaoDb2sp.getPermitPilotDto()");
            return (dto);
        }

        /// <summary>
        /// Updates the rows that match the DTO's account number and driver id. The WHERE clause has
        /// no DRIVER_UID, so every stored version of that driver gets the same values.
        /// ExecuteNonQuery's row count is not returned, so a call that matches no row gives no sign
        /// of it.
        /// </summary>
        public void updatePermitPilotDto(PermitPilotDto PermitPilotDto)
        {
            DbConnection conn = null;
            DbCommand cmd = null;

            logger.debug("Entering in PermitPilotDaoDb2sp.updatePermitPilotDto()");

            try
            {
                //Get Connection
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_PILOT);

                //Create Parameters and Add them to the Command
                DbParameter[] parameters = CreateDBParameter(cmd, 17);

                //Populate the Parameters
                Int32 idx = 0;
                // All 17 DTO values are bound by name, which includes some that the UPDATE
                // statement does not set.
                PopulateDBParameter(parameters[idx++], "ACCOUNT_NBR", PermitPilotDto.getAccountNbr()); 
                PopulateDBParameter(parameters[idx++], "CDL_F", PermitPilotDto.getCdlF());
                PopulateDBParameter(parameters[idx++], "CDL_NO", PermitPilotDto.getCdlNo());
                PopulateDBParameter(parameters[idx++], "DDC_F", PermitPilotDto.getDdcF());
                PopulateDBParameter(parameters[idx++], "DDC_NO", PermitPilotDto.getDdcNo());
                PopulateDBParameter(parameters[idx++], "DRIVER_ID", PermitPilotDto.getDriverId());
                PopulateDBParameter(parameters[idx++], "DRIVER_NAME", PermitPilotDto.getDriverName());
                PopulateDBParameter(parameters[idx++], "DRIVER_STATUS", PermitPilotDto.getDriverStatus());
                PopulateDBParameter(parameters[idx++], "DRIVER_UID", PermitPilotDto.getDriverUid()); 
                PopulateDBParameter(parameters[idx++], "LAST_UPD_TS", PermitPilotDto.getLastUpdTs());
                PopulateDBParameter(parameters[idx++], "LAST_UPD_USERID", PermitPilotDto.getLastUpdUserid());
                PopulateDBParameter(parameters[idx++], "LICENSE_EFF_DT", PermitPilotDto.getLicenseEffDt());
                PopulateDBParameter(parameters[idx++], "LICENSE_EXP_DT", PermitPilotDto.getLicenseExpDt());
                PopulateDBParameter(parameters[idx++], "LICENSE_NO", PermitPilotDto.getLicenseNo());
                PopulateDBParameter(parameters[idx++], "LICENSE_STATE", PermitPilotDto.getLicenseState());
                PopulateDBParameter(parameters[idx++], "OTHER_DETAILS", PermitPilotDto.getOtherDetails());
                PopulateDBParameter(parameters[idx++], "YEARS", PermitPilotDto.getYears());

                cmd.Parameters.AddRange(parameters);

                //Run Command
                cmd.ExecuteNonQuery();
            }
            catch (DbException ex)
            {
                // Same failure handling as the insert: the DTO's values go to the log and the
                // DbException is wrapped.
                string data = StringUtil.InvokeMethods(PermitPilotDto);
                logger.fatal("Exception in PermitPilotDaoDb2sp.updatePermitPilotDto()-Data[" + data + "]" + ex.Message, ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.updatePermitPilotDto():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PermitPilotDaoDb2sp.updatePermitPilotDto()");
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO by column name and does not move the
        /// reader. The caller must already have called Read and got true. A null reader gives a
        /// null DTO.
        /// </summary>
        public PermitPilotDto rsToDto(DbDataReader dr)
        {
            PermitPilotDto mcsPermitPilotDto = null;
            if (dr != null)
            {
                mcsPermitPilotDto = new PermitPilotDto();
                // Each column is read through the typed getters of BasicDaoSql; the column names
                // must match the SELECT * result of the fetch queries.
                mcsPermitPilotDto.setAccountNbr(getIntValue(dr, "ACCOUNT_NBR"));
                mcsPermitPilotDto.setCdlF(getStringValue(dr, "CDL_F"));
                mcsPermitPilotDto.setCdlNo(getStringValue(dr, "CDL_NO"));
                mcsPermitPilotDto.setDdcF(getStringValue(dr, "DDC_F"));
                mcsPermitPilotDto.setDdcNo(getStringValue(dr, "DDC_NO"));
                mcsPermitPilotDto.setDriverId(getIntValue(dr, "DRIVER_ID"));
                mcsPermitPilotDto.setDriverName(getStringValue(dr, "DRIVER_NAME"));
                mcsPermitPilotDto.setDriverStatus(getStringValue(dr, "DRIVER_STATUS"));
                mcsPermitPilotDto.setDriverUid(getIntValue(dr, "DRIVER_UID"));
                mcsPermitPilotDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                mcsPermitPilotDto.setLastUpdUserid(getStringValue(dr, "LAST_UPD_USERID"));
                mcsPermitPilotDto.setLicenseEffDt(getDateTimeValue(dr, "LICENSE_EFF_DT"));
                mcsPermitPilotDto.setLicenseExpDt(getDateTimeValue(dr, "LICENSE_EXP_DT"));
                mcsPermitPilotDto.setLicenseNo(getStringValue(dr, "LICENSE_NO"));
                mcsPermitPilotDto.setLicenseState(getStringValue(dr, "LICENSE_STATE"));
                mcsPermitPilotDto.setOtherDetails(getStringValue(dr, "OTHER_DETAILS"));
                mcsPermitPilotDto.setYears(getIntValue(dr, "YEARS"));
            }
            return (mcsPermitPilotDto);
        }

        /// <summary>
        /// Lists the active current record of each driver in the account, using the query described
        /// at SQL_FETCH_MCS_PERMIT_PILOT_BY_ACCOUNT. The list is created before the try block, so
        /// an account with no matching rows gives an empty list, not null.
        /// </summary>
        public List<PermitPilotDto> getDriversByAccount(int accountNbr)
        {
            List<PermitPilotDto> driverList = new List<PermitPilotDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            logger.debug("Entering PermitPilotDaoDb2sp.getDriversByAccount()");
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);

            try
            {
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_FETCH_MCS_PERMIT_PILOT_BY_ACCOUNT);

                //Create Parameters and Add them to the Command
                DbParameter[] parameters = CreateDBParameter(cmd, 1);

                //Populate the parameters
                Int32 idx = 0;
                PopulateDBParameter(parameters[idx++], "ACCOUNT_NBR", accountNbr);

                cmd.Parameters.AddRange(parameters);

                //Run Command
                dr = cmd.ExecuteReader();

                // Each row read is mapped through rsToDto in the order the database returns it; no
                // sorting is applied here.
                while (dr.Read())
                {
                    driverList.Add(rsToDto(dr));
                }

            }
            catch (DbException ex)
            {
                string data = StringUtil.GiveStringOfParas(paramMap);
                logger.fatal("Exception in PermitPilotDaoDb2sp.getDriversByAccount()-Data[" + data + "]" + ex.Message, ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.getDriversByAccount():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PermitPilotDaoDb2sp.getDriversByAccount()");
            return driverList;
        }

        /// <summary>
        /// Overload that narrows the account's active rows to one DRIVER_UID value. It gives an
        /// empty list when no active row has that uid.
        /// </summary>
        public List<PermitPilotDto> getDriversByAccount(int accountNbr,int driver_Uid)
        {
            List<PermitPilotDto> driverList = new List<PermitPilotDto>();
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;

            logger.debug("Entering PermitPilotDaoDb2sp.getDriversByAccount()");
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("driver_Uid", driver_Uid);

            try
            {
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_FETCH_MCS_PERMIT_PILOT_BY_ACCOUNT_DUID);

                //Create Parameters and Add them to the Command
                DbParameter[] parameters = CreateDBParameter(cmd, 2);

                //Populate the parameters
                Int32 idx = 0;
                PopulateDBParameter(parameters[idx++], "ACCOUNT_NBR", accountNbr);
                // The parameter name matches @DRIVER_UID, which is used only inside the subquery.
                PopulateDBParameter(parameters[idx++], "DRIVER_UID", driver_Uid);
                

                cmd.Parameters.AddRange(parameters);

                //Run Command
                dr = cmd.ExecuteReader();

                while (dr.Read())
                {
                    driverList.Add(rsToDto(dr));
                }

            }
            catch (DbException ex)
            {
                string data = StringUtil.GiveStringOfParas(paramMap);
                logger.fatal("Exception in PermitPilotDaoDb2sp.getDriversByAccount()-Data[" + data + "]" + ex.Message, ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.getDriversByAccount():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();
                if (conn != null) conn.Close();
            }
            logger.debug("Exiting PermitPilotDaoDb2sp.getDriversByAccount()");
            return driverList;
        }

        /// <summary>
        /// The arguments come in the order driverId, then accountNbr, which is the reverse of
        /// getPermitPilotDto, so callers must take care not to swap them. Every row for that
        /// account and driver is removed, whatever its DRIVER_UID or status.
        /// </summary>
        public int delete(int driverId, int accountNbr)
        {
            DbConnection conn = null;
            DbCommand cmd = null;
            // Holds the affected-row count from ExecuteNonQuery, not a true/false flag. For
            // example, a driver stored under three uids gives 3, and no match gives 0.
            int isDeleteSuccess = 0;
            logger.debug("Entering PermitPilotDaoDb2sp.delete()");
            Dictionary<String, Object> paramMap = new Dictionary<String, Object>();
            paramMap.Add("accountNbr", accountNbr);
            paramMap.Add("driverId", driverId);
            try
            {
                //Get Connection
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_PILOT);

                //Create Parameters and Add them to the Command
                DbParameter[] parameters = CreateDBParameter(cmd, 2);

                //Populate the parameters
                Int32 idx = 0;
                PopulateDBParameter(parameters[idx++], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(parameters[idx++], "DRIVER_ID", driverId);

                cmd.Parameters.AddRange(parameters);

                //Run Command
                isDeleteSuccess = cmd.ExecuteNonQuery();

            }
            catch (DbException ex)
            {
                string data = StringUtil.GiveStringOfParas(paramMap);
                logger.fatal("Exception in PermitPilotDaoDb2sp.delete()-Data[" + data + "]" + ex.Message, ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.delete():" + ex.Message, ex);
            }
            finally
            {
                if (cmd != null) cmd.Dispose();
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting PermitPilotDaoDb2sp.delete()");
            return isDeleteSuccess;
        }

        /// <summary>
        /// Runs SQL_GET_MAX_DRIVER_ID on its own connection and returns the next free driver id.
        /// The query has no parameters, so no parameter array is built.
        /// </summary>
        public int getMaxDriverId()
        {
            logger.debug("Entering PermitPilotDaoDb2sp.getMaxDriverId()");
       
            // Stays 0 only if no row is read. The CASE in the SQL always yields a value, 1 for an
            // empty table.
            int maxDriverId = 0;
         
            DbConnection conn = null;
            DbCommand cmd = null;
            DbDataReader dr = null;



            try
            {
                //Get Connection
                conn = getDatabaseConnection();

                //Create Command
                cmd = CreateDBCommand(conn, SQL_GET_MAX_DRIVER_ID);

                //Run Command
                dr = cmd.ExecuteReader();

                if (dr.Read())
                {                 
                    maxDriverId = getIntValue(dr, "MAX_DRIVER_ID");                 
                }

            }
            catch (DbException ex)
            {
               
                // Unlike the other methods, this log entry holds the whole exception text and no
                // input data, since the query takes no inputs.
                logger.fatal("Exception in PermitPilotDaoDb2sp.getMaxDriverId():" + ex);
                throw new DaoException("Exception in PermitPilotDaoDb2sp.getMaxDriverId():" + ex.Message, ex);
            }
            finally
            {
                // Cleanup follows the same pattern as the fetch methods: the command, then the
                // reader, then the connection, with each step skipped when that object was never
                // created.
                if (cmd != null) cmd.Dispose();
                if (dr != null) dr.Close();   
                if (conn != null) conn.Close();
            }

            logger.debug("Exiting PermitPilotDaoDb2sp.getMaxDriverId()");
            return maxDriverId;
        }


    }
}
