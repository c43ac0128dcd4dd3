/*
 * Inserts, reads, updates and deletes vehicle configuration rows in coo.MCS_PERMIT_VEH_CONFIG.
 * Each row is keyed by five values: account number, permit code, permit year, sequence number and
 * supplement number. Every method opens a connection through the BasicDaoSql helpers, builds a
 * command from a static SQL string, binds a fixed-size parameter array and executes. The read path
 * maps one row through rsToDto. Failures are logged with the inputs and rethrown as DaoException,
 * and finally blocks close the reader, command and connection.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Data access for vehicle configuration rows. It keeps no instance state, and every method
    /// opens and closes its own connection.
    /// </summary>
    public class VehicleConfigurationDaoSql : BasicDaoSql, VehicleConfigurationDao
    {
        #region "Constants and Variable Declarations"
        /// <summary>
        /// One logger is shared by all instances of this class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehicleConfigurationDaoSql));

        /// <summary>
        /// Eleven columns, each with a placeholder of the same name. The key columns come first,
        /// followed by the vehicle identifiers, the configuration data and the audit fields.
        /// </summary>
        private static String INSERT_MCS_PERMIT_VEH_CONFIG =
                @"INSERT INTO coo.MCS_PERMIT_VEH_CONFIG
                (ACCOUNT_NBR,
                 PERMIT_CD,
                 PERMIT_CCYY,
                 SEQ_NBR,
                 SUP_NBR,
                 VEH_ID,
                 VEH_UID,
                 CONFIG_NBR,
                 STATUS,
                 LAST_UPD_TS,
                 LAST_UPD_USERID)
                VALUES
                (@ACCOUNT_NBR,
                 @PERMIT_CD,
                 @PERMIT_CCYY,
                 @SEQ_NBR,
                 @SUP_NBR,
                 @VEH_ID,
                 @VEH_UID,
                 @CONFIG_NBR,
                 @STATUS,
                 @LAST_UPD_TS,
                 @LAST_UPD_USERID)";

        /// <summary>
        /// Writes one new row from all eleven DTO fields. An existing row with the same key is not
        /// checked for before inserting.
        /// </summary>
        public void insertIntoPermitVehConfiguration(VehicleConfigurationDto vehicleConfigDto)
        {
            logger.debug("Entering in VehicleConfigurationDaoDb2sp.insertIntoPermitVehConfiguration()");
            DbConnection conn = null;
            DbCommand sqlStmt = null;

            try
            {
                conn = getDatabaseConnection();

                sqlStmt = CreateDBCommand(conn, INSERT_MCS_PERMIT_VEH_CONFIG);
                // The size must stay at eleven to match the eleven PopulateDBParameter and
                // PopulateDBParameterToUpper calls that fill the array through the running index.
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 11);

                int i = 0;
                PopulateDBParameter(inputParams[i++], "ACCOUNT_NBR", vehicleConfigDto.getAccountNbr());
                PopulateDBParameter(inputParams[i++], "PERMIT_CD", vehicleConfigDto.getPermitCD());
                PopulateDBParameter(inputParams[i++], "PERMIT_CCYY", vehicleConfigDto.getPermitCCYY());
                PopulateDBParameter(inputParams[i++], "SEQ_NBR", vehicleConfigDto.getSeqNbr());
                PopulateDBParameter(inputParams[i++], "SUP_NBR", vehicleConfigDto.getSuppNbr());
                PopulateDBParameter(inputParams[i++], "VEH_ID", vehicleConfigDto.getVehID());
                PopulateDBParameter(inputParams[i++], "VEH_UID", vehicleConfigDto.getVehUID());
                PopulateDBParameter(inputParams[i++], "CONFIG_NBR", vehicleConfigDto.getConfigurationNbr());
                PopulateDBParameter(inputParams[i++], "STATUS", vehicleConfigDto.getStatus());
                PopulateDBParameter(inputParams[i++], "LAST_UPD_TS", vehicleConfigDto.getLastUpdTs());
                // LAST_UPD_USERID is the only field bound through the ToUpper variant of the
                // helper. The same choice is made in updateVehicleConfigurationDto.
                PopulateDBParameterToUpper(inputParams[i++], "LAST_UPD_USERID", vehicleConfigDto.getLastUpdUserId());

                sqlStmt.Parameters.AddRange(inputParams);
                sqlStmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught here. It is logged with the DTO contents and wrapped
                // in DaoException. Other exceptions pass through unchanged.
                logger.fatal("Exception in VehicleConfigurationDaoDb2sp.insertIntoPermitVehConfiguration()-Data[" + StringUtil.InvokeMethods(vehicleConfigDto) + "]" + e.Message, e);
                throw new DaoException("Exception in VehicleConfigurationDaoDb2sp.insertIntoPermitVehConfiguration():" + e.Message, e);
            }
            finally
            {
                // The command is disposed before the connection is closed. Each step is skipped if
                // its object was never created.
                if (sqlStmt != null)
                {
                    sqlStmt.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Ending of VehicleConfigurationDaoDb2sp.insertIntoPermitVehConfiguration()");
        }

        #region Get VehicleConfigurationDto object

        /// <summary>
        /// The column list is explicit rather than Select *. rsToDto reads exactly these eleven
        /// names, so a column added to rsToDto must also be added here, or the read by name will
        /// fail at run time.
        /// </summary>
        private static String GET_MCS_PERMIT_VEH_CONFIG_DTO =
                @"SELECT ACCOUNT_NBR,
                         PERMIT_CD,
                         PERMIT_CCYY,
                         SEQ_NBR,
                         SUP_NBR,
                         VEH_ID,
                         VEH_UID,
                         CONFIG_NBR,
                         STATUS,
                         LAST_UPD_TS,
                         LAST_UPD_USERID
                  FROM coo.MCS_PERMIT_VEH_CONFIG
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_CCYY = @PERMIT_CCYY AND
                        SEQ_NBR = @SEQ_NBR AND
                        SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Fetches the row identified by the five-part key, or returns null if there is none.
        /// Example: with account 1001, a permit code, year 2024, sequence 3 and supplement 0, all
        /// five values must match for a row to be returned.
        /// </summary>
        public VehicleConfigurationDto getVehicleConfigurationDto(int accountNbr, String permitCD, short permitYear, int seqNbr, short suppNbr)
        {
            logger.debug("Entering in VehicleConfigurationDaoDb2sp.getVehicleConfigurationDto()");
            VehicleConfigurationDto vehicleConfigDto = null;
            DbConnection conn = null;
            DbCommand sqlStmt = null;
            DbDataReader rs = null;

            // The inputs are collected here only so they can appear in the error log entry.
            Dictionary<String, Object> inputData = new Dictionary<String, Object>();
            inputData.Add("accountNbr", accountNbr);
            inputData.Add("permitCD", permitCD);
            inputData.Add("permitYear", permitYear);
            inputData.Add("seqNbr", seqNbr);
            inputData.Add("suppNbr", suppNbr);

            try
            {
                conn = getDatabaseConnection();

                sqlStmt = CreateDBCommand(conn, GET_MCS_PERMIT_VEH_CONFIG_DTO);
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 5);

                // Fixed indexes 0 to 4 are used instead of a counter. They must match the array
                // size of 5, and each name must match a placeholder in the WHERE clause.
                PopulateDBParameter(inputParams[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(inputParams[1], "PERMIT_CD",   permitCD);
                PopulateDBParameter(inputParams[2], "PERMIT_CCYY", permitYear);
                PopulateDBParameter(inputParams[3], "SEQ_NBR",     seqNbr);
                PopulateDBParameter(inputParams[4], "SUP_NBR",     suppNbr);


                sqlStmt.Parameters.AddRange(inputParams);
                rs = sqlStmt.ExecuteReader();

                // Only the first matching row is mapped. With no match, the method returns null.
                if (rs.Read())
                {
                    vehicleConfigDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // This method catches every Exception, not just DbException. A failure of any
                // kind, including one inside rsToDto, reaches callers as a DaoException.
                logger.fatal("Exception in VehicleConfigurationDaoDb2sp.getVehicleConfigurationDto()-Data[" + StringUtil.GiveStringOfParas(inputData) + "] " + e.Message, e);
                throw new DaoException("Exception in VehicleConfigurationDaoDb2sp.getVehicleConfigurationDto()" + e.Message, e);
            }
            finally
            {
                // The reader is closed first, then the command is disposed, then the connection is
                // closed. All three are released even when the query or the mapping throws.
                if (rs != null)
                {
                    rs.Close();
                }

                if (sqlStmt != null)
                {
                    sqlStmt.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Ending of VehicleConfigurationDaoDb2sp.getVehicleConfigurationDto()");
            return vehicleConfigDto;
        }

        /// <summary>
        /// Copies the current reader row into a new DTO, so the caller must have positioned the
        /// reader with Read(). PERMIT_CCYY and SUP_NBR are read as short, matching the short
        /// parameters used by the get and delete methods. A null reader gives a null DTO.
        /// </summary>
        private VehicleConfigurationDto rsToDto(DbDataReader dr)
        {
            VehicleConfigurationDto vehicleConfigDto = null;
            if (dr != null)
            {
                vehicleConfigDto = new VehicleConfigurationDto();

                vehicleConfigDto.setAccountNbr(getIntValue(dr, "ACCOUNT_NBR"));
                vehicleConfigDto.setPermitCD(getStringValue(dr, "PERMIT_CD"));
                vehicleConfigDto.setPermitCCYY(getShortValue(dr, "PERMIT_CCYY"));
                vehicleConfigDto.setSeqNbr(getIntValue(dr, "SEQ_NBR"));
                vehicleConfigDto.setSuppNbr(getShortValue(dr, "SUP_NBR"));
                vehicleConfigDto.setVehID(getIntValue(dr, "VEH_ID"));
                vehicleConfigDto.setVehUID(getIntValue(dr, "VEH_UID"));
                vehicleConfigDto.setConfigurationNbr(getStringValue(dr, "CONFIG_NBR"));
                vehicleConfigDto.setStatus(getStringValue(dr, "STATUS"));
                vehicleConfigDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
                vehicleConfigDto.setLastUpdUserId(getStringValue(dr, "LAST_UPD_USERID"));
            }

            return vehicleConfigDto;
        }
        #endregion

        #region Delete VehicleConfigurationDto object

        /// <summary>
        /// Uses the same five-column key as the select. Every row matching that key is removed.
        /// </summary>
        private static String DELETE_MCS_PERMIT_VEH_CONFIG_DTO =
                @"DELETE FROM coo.MCS_PERMIT_VEH_CONFIG
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_CCYY = @PERMIT_CCYY AND
                        SEQ_NBR = @SEQ_NBR AND
                        SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Deletes by the five-part key. A key that matches no row affects zero rows, and since
        /// ExecuteNonQuery's count is not examined, the call still completes without error.
        /// </summary>
        public void deleteVehicleConfigurationDto(int accountNbr, String permitCD, short permitYear, int seqNbr, short suppNbr)
        {
            logger.debug("Entering in VehicleConfigurationDaoDb2sp.deleteVehicleConfigurationDto()");
            DbConnection conn = null;
            DbCommand sqlStmt = null;

            Dictionary<String, Object> inputData = new Dictionary<String, Object>();
            inputData.Add("accountNbr", accountNbr);
            inputData.Add("permitCD", permitCD);
            inputData.Add("permitYear", permitYear);
            inputData.Add("seqNbr", seqNbr);
            inputData.Add("suppNbr", suppNbr);

            try
            {
                // Each delete uses its own connection and commits on its own. There is no
                // transaction shared with the other methods of this class.
                conn = getDatabaseConnection();

                sqlStmt = CreateDBCommand(conn, DELETE_MCS_PERMIT_VEH_CONFIG_DTO);
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 5);

                PopulateDBParameter(inputParams[0], "ACCOUNT_NBR", accountNbr);
                PopulateDBParameter(inputParams[1], "PERMIT_CD",   permitCD);
                PopulateDBParameter(inputParams[2], "PERMIT_CCYY", permitYear);
                PopulateDBParameter(inputParams[3], "SEQ_NBR",     seqNbr);
                PopulateDBParameter(inputParams[4], "SUP_NBR",     suppNbr);

                sqlStmt.Parameters.AddRange(inputParams);
                sqlStmt.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleConfigurationDaoDb2sp.deleteVehicleConfigurationDto()-Data[" + StringUtil.GiveStringOfParas(inputData) + "] :" + e.Message);
                throw new DaoException("Exception in VehicleConfigurationDaoDb2sp.deleteVehicleConfigurationDto(): " + e.Message, e);
            }
            finally
            {
                // The command and connection are released on every path, including a failed
                // execute.
                if (sqlStmt != null)
                {
                    sqlStmt.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Ending of VehicleConfigurationDaoDb2sp.deleteVehicleConfigurationDto()");
        }
        #endregion

        #region Update VehicleConfigurationDto object

        /// <summary>
        /// Only the configuration number, the status and the two audit columns are changed. The
        /// five key columns serve just to locate the row, so an update cannot move a row to a
        /// different key.
        /// </summary>
        private static String UPDATE_MCS_PERMIT_VEH_CONFIG_DTO =
                @"UPDATE coo.MCS_PERMIT_VEH_CONFIG
                  SET CONFIG_NBR = @CONFIG_NBR,
                      STATUS = @STATUS,
                      LAST_UPD_TS = @LAST_UPD_TS,
                      LAST_UPD_USERID = @LAST_UPD_USERID
                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND
                        PERMIT_CD = @PERMIT_CD AND
                        PERMIT_CCYY = @PERMIT_CCYY AND
                        SEQ_NBR = @SEQ_NBR AND
                        SUP_NBR = @SUP_NBR";

        /// <summary>
        /// Updates the row located by the DTO's key fields. No row is inserted when the key does
        /// not exist.
        /// </summary>
        public void updateVehicleConfigurationDto(VehicleConfigurationDto vehicleConfigDto)
        {
            logger.debug("Entering in VehicleConfigurationDaoDb2sp.updateVehicleConfigurationDto()");
            DbConnection conn = null;
            DbCommand sqlStmt = null;
            try
            {
                conn = getDatabaseConnection();

                sqlStmt = CreateDBCommand(conn, UPDATE_MCS_PERMIT_VEH_CONFIG_DTO);
                // The array is filled with all eleven DTO fields in insert order. The key fields
                // feed the WHERE clause, and CONFIG_NBR, STATUS and the LAST_UPD pair feed the SET
                // list.
                DbParameter[] inputParams = CreateDBParameter(sqlStmt, 11);

                int i = 0;
                PopulateDBParameter(inputParams[i++], "ACCOUNT_NBR", vehicleConfigDto.getAccountNbr());
                PopulateDBParameter(inputParams[i++], "PERMIT_CD", vehicleConfigDto.getPermitCD());
                PopulateDBParameter(inputParams[i++], "PERMIT_CCYY", vehicleConfigDto.getPermitCCYY());
                PopulateDBParameter(inputParams[i++], "SEQ_NBR", vehicleConfigDto.getSeqNbr());
                PopulateDBParameter(inputParams[i++], "SUP_NBR", vehicleConfigDto.getSuppNbr());
                PopulateDBParameter(inputParams[i++], "VEH_ID", vehicleConfigDto.getVehID());
                PopulateDBParameter(inputParams[i++], "VEH_UID", vehicleConfigDto.getVehUID());
                PopulateDBParameter(inputParams[i++], "CONFIG_NBR", vehicleConfigDto.getConfigurationNbr());
                PopulateDBParameter(inputParams[i++], "STATUS", vehicleConfigDto.getStatus());
                PopulateDBParameter(inputParams[i++], "LAST_UPD_TS", vehicleConfigDto.getLastUpdTs());
                // The user id is bound through the ToUpper variant of the helper, as in the
                // insert, so both write paths handle this column the same way.
                PopulateDBParameterToUpper(inputParams[i++], "LAST_UPD_USERID", vehicleConfigDto.getLastUpdUserId());


                sqlStmt.Parameters.AddRange(inputParams);
                sqlStmt.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Only DbException is caught here, unlike the get and delete methods, which catch
                // any Exception. Errors of other types escape without the fatal log entry.
                logger.fatal("Exception in VehicleConfigurationDaoDb2sp.updateVehicleConfigurationDto()-Data[" + StringUtil.InvokeMethods(vehicleConfigDto) + "]" + e.Message, e);
                throw new DaoException("Exception in VehicleConfigurationDaoDb2sp.updateVehicleConfigurationDto():" + e.Message, e);
            }
            finally
            {
                // Cleanup runs in the same order as in the insert: the command is disposed first,
                // then the connection is closed.
                if (sqlStmt != null)
                {
                    sqlStmt.Dispose();
                }

                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Ending of VehicleConfigurationDaoDb2sp.updateVehicleConfigurationDto()");
        }

        #endregion
        #endregion
    }
}
