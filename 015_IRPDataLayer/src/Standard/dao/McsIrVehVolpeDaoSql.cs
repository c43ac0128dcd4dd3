/*
 * Reads and writes rows of the MCS_IR_VEH_VOLPE table through the injected IDao, which supplies
 * connections, commands, parameters and typed column readers. Every public method follows the same
 * steps: take a connection, build a command from one of the static SQL strings, fill named
 * parameters in order, execute, then dispose the command and close the connection in finally, so
 * no connection or transaction spans two calls. Single-row get, update and delete all key on UID1
 * together with VIN_ID, and every read path builds its DTOs through rsToDto. Failures are logged
 * as fatal along with the input data, then rethrown wrapped in System.Exception with the provider
 * error as the inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
namespace IRPDataLayer.Standard.Dao
{
    /// <summary>
    /// Implements McsIrVehVolpeDao on top of BasicDao. The schema prefix SCHEMA_TRANS is
    /// concatenated into the static SQL strings once, when the type initializes, not on each call.
    /// </summary>
    public class McsIrVehVolpeDaoSql : BasicDao, McsIrVehVolpeDao
    {
        /// <summary>
        /// Every query goes through daoImpl, and the constructor does not check it for null. A null
        /// value only surfaces inside the first call's try block, where it is logged and wrapped
        /// like any other database failure.
        /// </summary>
        public McsIrVehVolpeDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(McsIrVehVolpeDaoSql));
            _isInitialized = true;
        }
        /// <summary>
        /// The column list and the VALUES list are in the same order and hold 23 entries each.
        /// insertMcsIrVehVolpeDto binds one parameter per placeholder, so adding a column here also
        /// needs a matching placeholder, a Populate call and a higher parameter count there. UID1
        /// is written from the DTO, so the caller chooses the key; this statement does not generate
        /// it.
        /// </summary>
        private static string SQL_INSERT_MCS_IR_VEH_VOLPE =
                   @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE
                                                                          (ACCOUNT_NBR,
                                                                           CARRIER_INTRASTATE_NHM,
                                                                           CREATE_TS,
                                                                           CREATE_USERID,
                                                                           ENTITY_TYPE,
                                                                           FL_EXP_CCYY,
                                                                           FL_EXP_MM,
                                                                           FL_NBR,
                                                                           LAST_UPD_TS,
                                                                           LAST_UPD_USERID,
                                                                           MCMIS_STATUS,
                                                                           MCSIP_LEVEL,
                                                                           PLATE_NBR,
                                                                           REG_ISSUE_DT,
                                                                           RUN_DT,
                                                                           SUP_NBR,
                                                                           TIN,
                                                                           UID1,
                                                                           USDOT_NBR,
                                                                           VIN_ID,WORKSTATION_ID,OFFICE_ID,OLD_USDOT_NBR)
                                                              VALUES      ( @ACCOUNT_NBR,
				@CARRIER_INTRASTATE_NHM,
				@CREATE_TS,
				@CREATE_USERID,
				@ENTITY_TYPE,
				@FL_EXP_CCYY,
				@FL_EXP_MM,
				@FL_NBR,
				@LAST_UPD_TS,
				@LAST_UPD_USERID,
				@MCMIS_STATUS,
				@MCSIP_LEVEL,
				@PLATE_NBR,
				@REG_ISSUE_DT,
				@RUN_DT,
				@SUP_NBR,
				@TIN,
				@UID1,
				@USDOT_NBR,
				@VIN_ID, @WORKSTATION_ID, @OFFICE_ID, @OLD_USDOT_NBR)";

        /// <summary>
        /// Single-row lookup by the UID1 and VIN_ID pair, the same key the update and delete
        /// statements use. SELECT * works only while rsToDto names every column it reads.
        /// </summary>
        private static string SQL_GET_MCS_IR_VEH_VOLPE =
                    @"SELECT *
                                                           FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE
                                                           WHERE  UID1 = @UID1
                                                                  AND VIN_ID = @VIN_ID 
                                                           ";

        /// <summary>
        /// Alternate lookup by account, fleet number, fleet expiry year, supplement, VIN and USDOT
        /// number. FL_EXP_MM and UID1 are not in the filter, so several rows can match, and there
        /// is no ORDER BY to decide which one comes first.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_VOLPE2 =
                   @"SELECT *
                                                            FROM   "+SCHEMA_TRANS+@".MCS_IR_VEH_VOLPE
                                                            WHERE  ACCOUNT_NBR = @ACCOUNT_NBR
                                                                   AND FL_NBR = @FL_NBR
                                                                   AND FL_EXP_CCYY = @FL_EXP_CCYY
                                                                   AND SUP_NBR = @SUP_NBR
                                                                   AND VIN_ID = @VIN_ID
                                                                   AND USDOT_NBR = @USDOT_NBR 
                                                            ";

        /// <summary>
        /// Overwrites every non-key column with the DTO's values, CREATE_TS and CREATE_USERID
        /// included. UID1 and VIN_ID only select the row and cannot be changed by this statement.
        /// </summary>
        private static string SQL_UPDATE_MCS_IR_VEH_VOLPE =
                   @"UPDATE " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE
                                                              SET    ACCOUNT_NBR = @ACCOUNT_NBR,
                                                                     CARRIER_INTRASTATE_NHM = @CARRIER_INTRASTATE_NHM,
                                                                     CREATE_TS = @CREATE_TS,
                                                                     CREATE_USERID = @CREATE_USERID,
                                                                     ENTITY_TYPE = @ENTITY_TYPE,
                                                                     FL_EXP_CCYY = @FL_EXP_CCYY,
                                                                     FL_EXP_MM = @FL_EXP_MM,
                                                                     FL_NBR = @FL_NBR,
                                                                     LAST_UPD_TS = @LAST_UPD_TS,
                                                                     LAST_UPD_USERID = @LAST_UPD_USERID,
                                                                     MCMIS_STATUS = @MCMIS_STATUS,
                                                                     MCSIP_LEVEL = @MCSIP_LEVEL,
                                                                     PLATE_NBR = @PLATE_NBR,
                                                                     REG_ISSUE_DT = @REG_ISSUE_DT,
                                                                     RUN_DT = @RUN_DT,
                                                                     SUP_NBR = @SUP_NBR,
                                                                     TIN = @TIN,
                                                                     USDOT_NBR = @USDOT_NBR
,WORKSTATION_ID= @WORKSTATION_ID,OFFICE_ID = @OFFICE_ID,OLD_USDOT_NBR= @OLD_USDOT_NBR
                                                              WHERE  UID1 = @UID1
                                                                     AND VIN_ID = @VIN_ID 
                                                              ";

        /// <summary>
        /// Removes the row identified by UID1 and VIN_ID. Other rows for the same VIN with a
        /// different UID1 are left in place.
        /// </summary>
        private static String SQL_DELETE_MCS_IR_VEH_VOLPE =
                   @"DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE
                                                              WHERE  UID1 = @UID1
                                                                     AND VIN_ID = @VIN_ID ";


        /// <summary>
        /// Writes the whole DTO as one new row, so the DTO must already carry its UID1 in Uid. The
        /// affected-row count is not read, so success means only that the statement raised no
        /// error.
        /// </summary>
        public void insertMcsIrVehVolpeDto(McsIrVehVolpeDto mcsIrVehVolpeDto)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.insertMcsIrVehVolpeDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_INSERT_MCS_IR_VEH_VOLPE);

                // The count of 23 must equal the number of Populate calls below, because each call
                // takes the next slot through i++. The names must also match the @ placeholders in
                // SQL_INSERT_MCS_IR_VEH_VOLPE.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 23);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrVehVolpeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CARRIER_INTRASTATE_NHM", mcsIrVehVolpeDto.CarrierIntrastateNhm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mcsIrVehVolpeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mcsIrVehVolpeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ENTITY_TYPE", mcsIrVehVolpeDto.EntityType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrVehVolpeDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrVehVolpeDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrVehVolpeDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrVehVolpeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrVehVolpeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MCMIS_STATUS", mcsIrVehVolpeDto.McmisStatus);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MCSIP_LEVEL", mcsIrVehVolpeDto.McsipLevel);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", mcsIrVehVolpeDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_ISSUE_DT", mcsIrVehVolpeDto.RegIssueDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RUN_DT", mcsIrVehVolpeDto.RunDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrVehVolpeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TIN", mcsIrVehVolpeDto.Tin);
                // UID1 comes from the DTO's Uid property, and nothing in this method assigns it.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrVehVolpeDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "USDOT_NBR", mcsIrVehVolpeDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", mcsIrVehVolpeDto.VinId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrVehVolpeDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrVehVolpeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OLD_USDOT_NBR", mcsIrVehVolpeDto.OldUsdotNbr);

                // Parameters are attached to the command only after all of them are filled, and
                // then the statement runs once.
                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The whole DTO is serialized into the log line so the failed row can be rebuilt.
                // The new exception keeps e as its inner exception, so callers can reach the
                // provider error through InnerException.
                logger.fatal("Exception in McsIrVehVolpeDaoSql.insertMcsIrVehVolpeDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrVehVolpeDto) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.insertMcsIrVehVolpeDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover failures in getDatabaseConnection or CreateIDbCommand that
                // leave these variables unset. The command is disposed before the connection is
                // closed.
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            // The exit message is logged only on success, because the catch block always rethrows.
            logger.debug("Exiting McsIrVehVolpeDaoSql.insertMcsIrVehVolpeDto()");
        }


        /// <summary>
        /// Returns the row whose UID1 and VIN_ID both match, or null when none does.
        /// </summary>
        public McsIrVehVolpeDto getMcsIrVehVolpeDto(Int32 uid1, String vinId)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto()");
            // This dictionary exists only for the failure log. Its keys are the argument names,
            // not the SQL parameter names.
            Dictionary<String, object> paramValues = new Dictionary<String, object>();
            paramValues.Add("uid1", uid1);
            paramValues.Add("vinId", vinId);
            McsIrVehVolpeDto mcsIrVehVolpeDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_VEH_VOLPE);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                // Only the first row is read. The reader is positioned on that row before rsToDto
                // runs, which rsToDto depends on.
                if (rs.Read())
                {

                    mcsIrVehVolpeDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                // Logs the caller's argument values rather than the command parameters, so the
                // message is complete even if the failure happened before binding.
                logger.fatal("Exception in McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto():" + e.Message, e);
            }
            finally
            {
                // The reader is closed after the command is disposed and before the connection, so
                // the connection is always released last.
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto()");
            return mcsIrVehVolpeDto;
        }

        /// <summary>
        /// Looks up one vehicle row by six identifying values. Returns null when nothing matches,
        /// and the first row the reader yields when several match, since the filter omits FL_EXP_MM
        /// and UID1.
        /// </summary>
        public McsIrVehVolpeDto getMcsIrVehVolpeDto(Int32 accountNbr, Int16 fltNbr, Int16 fltExpYear, Int16 supNbr, String vinId, Int32 usdot)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto()");
            Dictionary<String, object> paramValues = new Dictionary<String, object>();
            paramValues.Add("accountNbr", accountNbr);
            paramValues.Add("fltNbr", fltNbr);
            paramValues.Add("fltExpYear", fltExpYear);
            paramValues.Add("supNbr", supNbr);
            paramValues.Add("vinId", vinId);
            paramValues.Add("usdot", usdot);

            McsIrVehVolpeDto mcsIrVehVolpeDto = null;

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_VEH_VOLPE2);

                // The six parameters follow the WHERE clause order: fltNbr binds to FL_NBR,
                // fltExpYear to FL_EXP_CCYY, and usdot to USDOT_NBR.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 6);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", accountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", fltNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", fltExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", supNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "USDOT_NBR", usdot);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                // Any further matching rows are never read. They are discarded when the reader is
                // closed in finally.
                if (rs.Read())
                {

                    mcsIrVehVolpeDto = rsToDto(rs);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.getMcsIrVehVolpeDto()");
            return mcsIrVehVolpeDto;
        }


        /// <summary>
        /// Replaces the stored row identified by the DTO's Uid and VinId with all of the DTO's
        /// other values. Fields the caller leaves unset are written as they stand, so a DTO built
        /// from scratch also overwrites the original CREATE_TS and CREATE_USERID.
        /// </summary>
        public void updateMcsIrVehVolpeDto(McsIrVehVolpeDto mcsIrVehVolpeDto)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.updateMcsIrVehVolpeDto()");

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UPDATE_MCS_IR_VEH_VOLPE);

                // Also 23 parameters, but here USDOT_NBR comes before UID1 and VIN_ID, following
                // the SET list and then the WHERE clause. Each name must stay identical to its
                // placeholder in SQL_UPDATE_MCS_IR_VEH_VOLPE.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 23);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ACCOUNT_NBR", mcsIrVehVolpeDto.AccountNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CARRIER_INTRASTATE_NHM", mcsIrVehVolpeDto.CarrierIntrastateNhm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_TS", mcsIrVehVolpeDto.CreateTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "CREATE_USERID", mcsIrVehVolpeDto.CreateUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "ENTITY_TYPE", mcsIrVehVolpeDto.EntityType);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_CCYY", mcsIrVehVolpeDto.FlExpCcyy);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_EXP_MM", mcsIrVehVolpeDto.FlExpMm);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "FL_NBR", mcsIrVehVolpeDto.FlNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_TS", mcsIrVehVolpeDto.LastUpdTs);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "LAST_UPD_USERID", mcsIrVehVolpeDto.LastUpdUserid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MCMIS_STATUS", mcsIrVehVolpeDto.McmisStatus);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "MCSIP_LEVEL", mcsIrVehVolpeDto.McsipLevel);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "PLATE_NBR", mcsIrVehVolpeDto.PlateNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "REG_ISSUE_DT", mcsIrVehVolpeDto.RegIssueDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "RUN_DT", mcsIrVehVolpeDto.RunDt);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "SUP_NBR", mcsIrVehVolpeDto.SupNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TIN", mcsIrVehVolpeDto.Tin);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "USDOT_NBR", mcsIrVehVolpeDto.UsdotNbr);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", mcsIrVehVolpeDto.Uid);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", mcsIrVehVolpeDto.VinId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "WORKSTATION_ID", mcsIrVehVolpeDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OFFICE_ID", mcsIrVehVolpeDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "OLD_USDOT_NBR", mcsIrVehVolpeDto.OldUsdotNbr);
                _daoImpl.AddRange(cmd, parameters);

                // If no row has this UID1 and VIN_ID, nothing changes and the method still returns
                // normally, because the affected-row count is not checked.
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // As with insert, the full DTO is logged, so the log shows the values that were
                // meant to be written.
                logger.fatal("Exception in McsIrVehVolpeDaoSql.updateMcsIrVehVolpeDto()-Data[" + SerializationUtil.InvokeMethods(mcsIrVehVolpeDto) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.updateMcsIrVehVolpeDto():" + e.Message, e);

            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.updateMcsIrVehVolpeDto()");
        }

        /// <summary>
        /// Deletes the row matching both keys. A missing row is not treated as an error, since the
        /// affected-row count is ignored.
        /// </summary>
        public void deleteMcsIrVehVolpeDto(Int32 uid1, String vinId)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.deleteMcsIrVehVolpeDto()");
            Dictionary<String, object> paramValues = new Dictionary<String, object>();
            paramValues.Add("uid1", uid1);
            paramValues.Add("vinId", vinId);

            IDbConnection conn = null;
            IDbCommand cmd = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DELETE_MCS_IR_VEH_VOLPE);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "UID1", uid1);
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId);
                _daoImpl.AddRange(cmd, parameters);

                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                // The message logs the caller's arguments, so a failed delete can be retried with
                // the same key.
                logger.fatal("Exception in McsIrVehVolpeDaoSql.deleteMcsIrVehVolpeDto()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.deleteMcsIrVehVolpeDto():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.deleteMcsIrVehVolpeDto()");
        }

        /// <summary>
        /// Copies the reader's current row into a new DTO column by column, using the IDao getter
        /// that matches each property's type: int, short, DateTime or string. The caller must
        /// already have called Read() and got true. A null reader yields null rather than an
        /// exception. How DBNull columns turn into values is left to the IDao getters.
        /// </summary>
        private McsIrVehVolpeDto rsToDto(IDataReader dr)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.rsToDto()");
            McsIrVehVolpeDto mcsIrVehVolpeDto = null;

            if (dr != null)
            {
                mcsIrVehVolpeDto = new McsIrVehVolpeDto();
                mcsIrVehVolpeDto.AccountNbr = _daoImpl.getIntValue(dr, "ACCOUNT_NBR");
                mcsIrVehVolpeDto.CarrierIntrastateNhm = _daoImpl.getStringValue(dr, "CARRIER_INTRASTATE_NHM");
                mcsIrVehVolpeDto.CreateTs = _daoImpl.getDateTimeValue(dr, "CREATE_TS");
                mcsIrVehVolpeDto.CreateUserid = _daoImpl.getStringValue(dr, "CREATE_USERID");
                mcsIrVehVolpeDto.EntityType = _daoImpl.getStringValue(dr, "ENTITY_TYPE");
                // The fleet expiry year and month, the fleet number and the supplement number are
                // read as short, matching the Int16 arguments of the six-value lookup.
                mcsIrVehVolpeDto.FlExpCcyy = _daoImpl.getShortValue(dr, "FL_EXP_CCYY");
                mcsIrVehVolpeDto.FlExpMm = _daoImpl.getShortValue(dr, "FL_EXP_MM");
                mcsIrVehVolpeDto.FlNbr = _daoImpl.getShortValue(dr, "FL_NBR");
                mcsIrVehVolpeDto.LastUpdTs = _daoImpl.getDateTimeValue(dr, "LAST_UPD_TS");
                mcsIrVehVolpeDto.LastUpdUserid = _daoImpl.getStringValue(dr, "LAST_UPD_USERID");
                mcsIrVehVolpeDto.McmisStatus = _daoImpl.getStringValue(dr, "MCMIS_STATUS");
                mcsIrVehVolpeDto.McsipLevel = _daoImpl.getIntValue(dr, "MCSIP_LEVEL");
                mcsIrVehVolpeDto.PlateNbr = _daoImpl.getStringValue(dr, "PLATE_NBR");
                mcsIrVehVolpeDto.RegIssueDt = _daoImpl.getDateTimeValue(dr, "REG_ISSUE_DT");
                mcsIrVehVolpeDto.RunDt = _daoImpl.getDateTimeValue(dr, "RUN_DT");
                mcsIrVehVolpeDto.SupNbr = _daoImpl.getShortValue(dr, "SUP_NBR");
                mcsIrVehVolpeDto.Tin = _daoImpl.getIntValue(dr, "TIN");
                // The table's UID1 column maps to the Uid property, the same mapping insert and
                // update use when binding.
                mcsIrVehVolpeDto.Uid = _daoImpl.getIntValue(dr, "UID1");
                mcsIrVehVolpeDto.UsdotNbr = _daoImpl.getIntValue(dr, "USDOT_NBR");
                mcsIrVehVolpeDto.VinId = _daoImpl.getStringValue(dr, "VIN_ID");
                mcsIrVehVolpeDto.WorkStationId = _daoImpl.getStringValue(dr, "WORKSTATION_ID");
                mcsIrVehVolpeDto.OfficeId = _daoImpl.getStringValue(dr, "OFFICE_ID");
                mcsIrVehVolpeDto.OldUsdotNbr = _daoImpl.getIntValue(dr, "OLD_USDOT_NBR");
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.rsToDto()");
            return mcsIrVehVolpeDto;
        }
        /// <summary>
        /// Joins supplement S, vehicle row V, client A and fleet F on account, fleet number and
        /// fleet expiry year and month. It drops accounts and fleets whose status indicator is 'I',
        /// and keeps supplements in status P, C or R paid from FROM_DT up to but not including
        /// TO_DT whose vehicle rows have no RUN_DT yet. The correlated subquery keeps only the
        /// highest UID1 per account, fleet, expiry year and month, supplement and VIN. V.* limits
        /// the output to the vehicle table's columns, which is what rsToDto reads.
        /// </summary>
        private static String SQL_GET_MCS_IR_VEH_VOLPES =
                    @"SELECT V.*
                    FROM " + SCHEMA_TRANS + @".MCS_IR_SUP S,
                        " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE V,
                        " + SCHEMA_TRANS + @".MCS_IR_CLIENT A,
                        " + SCHEMA_TRANS + @".MCS_IR_FL F
                            WHERE S.ACCOUNT_NBR  = V.ACCOUNT_NBR
                                AND S.FL_NBR         = V.FL_NBR
                                AND S.FL_EXP_CCYY    = V.FL_EXP_CCYY
                                AND S.FL_EXP_MM      = V.FL_EXP_MM
                                AND S.SUP_NBR        = V.SUP_NBR
                                AND V.ACCOUNT_NBR    =A.ACCOUNT_NBR
                                AND V.ACCOUNT_NBR    =F.ACCOUNT_NBR
                                AND V.FL_NBR         =F.FL_NBR
                                AND V.FL_EXP_CCYY    =F.FL_EXP_CCYY
                                AND V.FL_EXP_MM      =F.FL_EXP_MM
                                AND A.AC_STAT_IND   != 'I'
                                AND F.FL_STATUS_IND != 'I'
                                AND CONVERT(VARCHAR(12), (cast(F.FL_EXP_CCYY as varchar(4))
                                    + '-'
                                    + cast(F.FL_EXP_MM as varchar(2))
                                    + '-'
                                    + cast(F.FL_EXP_DAY as varchar(2))), 101) >=GETDATE()
                                AND S.SUP_STAT_IND               IN ( 'P', 'C', 'R' )
                                AND S.PAYMENT_DT                 >= @FROM_DT
                                AND S.PAYMENT_DT                  < @TO_DT
                                AND V.RUN_DT                     IS NULL
                                AND V.UID1                        =
                                    (SELECT MAX(UID1)
                                        FROM " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE
                                            WHERE ACCOUNT_NBR = V.ACCOUNT_NBR
                                                AND FL_NBR        = V.FL_NBR
                                                AND FL_EXP_CCYY   = V.FL_EXP_CCYY
                                                AND FL_EXP_MM     = V.FL_EXP_MM
                                                AND SUP_NBR       = V.SUP_NBR
                                                AND VIN_ID        = V.VIN_ID)";


        /// <summary>
        /// Returns every qualifying vehicle row, or an empty list rather than null when none
        /// qualify. The fleet expiry test builds the date as unpadded text, so month 3 and day 5
        /// end in '-3-5'. Comparing that text with GETDATE() makes SQL Server convert it to a
        /// datetime whose time part is midnight. As a result, a fleet expiring today stops
        /// qualifying once that day has begun.
        /// </summary>
        public List<McsIrVehVolpeDto> getMcsIrVehVolpeDtos(DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.getMcsIrVehVolpeDtos()");
            Dictionary<String, object> paramValues = new Dictionary<String, object>();
            paramValues.Add("fromDate", fromDate);
            paramValues.Add("toDate", toDate);

            List<McsIrVehVolpeDto> mcsIrVehVolpeDtos = new List<McsIrVehVolpeDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MCS_IR_VEH_VOLPES);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 2);
                int i = 0;
				// FROM_DT is passed unchanged and compared with >=, so any time part on fromDate
				// moves the start of the window.
				_daoImpl.PopulateIDbDataParameter(parameters[i++], "FROM_DT", fromDate);
                // TO_DT is one day past toDate and the query uses PAYMENT_DT < TO_DT. A toDate at
                // midnight of day D therefore includes payments up to the end of D. A toDate
                // carrying a time such as 14:00 stretches the window to 14:00 on the following
                // day.
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "TO_DT", toDate.AddDays(1));
                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                // Each row read becomes one DTO. The list keeps the reader's order, which the
                // query does not fix.
                while (rs.Read())
                {
                    mcsIrVehVolpeDtos.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehVolpeDaoSql.getMcsIrVehVolpeDtos()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.getMcsIrVehVolpeDtos():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.getMcsIrVehVolpeDtos()");
            return mcsIrVehVolpeDtos;
        }


        /// <summary>
        /// MAX without GROUP BY always returns exactly one row, holding NULL when no row has this
        /// VIN_ID. The maximum is taken over the VIN alone, across all accounts, fleets and
        /// supplements.
        /// </summary>
        private static String SQL_GET_MAX_UID =
                    @"SELECT Max(UID1) AS UID1
                                                  FROM   " + SCHEMA_TRANS + @".MCS_IR_VEH_VOLPE
                                                  WHERE  VIN_ID = @VIN_ID 
                                                  ";

        /// <summary>
        /// Returns the highest UID1 stored for the VIN. The initial 0 would be returned only if
        /// Read() found no row, but the aggregate always yields one. For an unknown VIN, the result
        /// is whatever getIntValue makes of NULL.
        /// </summary>
        public int getMaxUid(String vinId)
        {
            logger.debug("Entering McsIrVehVolpeDaoSql.getMaxUid()");
            Dictionary<String, object> paramValues = new Dictionary<String, object>();
            paramValues.Add("vinId", vinId);

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            int uid1 = 0;

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_MAX_UID);

                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(cmd, 1);
                int i = 0;
                _daoImpl.PopulateIDbDataParameter(parameters[i++], "VIN_ID", vinId);

                _daoImpl.AddRange(cmd, parameters);

                rs = cmd.ExecuteReader();
                if (rs.Read())
                {
                    // Reads the UID1 alias given in SQL_GET_MAX_UID, so renaming that alias breaks
                    // this lookup.
                    uid1 = _daoImpl.getIntValue(rs, "UID1");
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in McsIrVehVolpeDaoSql.getMaxUid()-Data[" + SerializationUtil.GiveStringOfParas(paramValues) + "]:" + e.Message);
                throw new System.Exception("Exception in McsIrVehVolpeDaoSql.getMaxUid():" + e.Message, e);
            }
            finally
            {
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting McsIrVehVolpeDaoSql.getMaxUid()");
            return uid1;
        }
    }
}
