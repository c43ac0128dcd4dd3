/*
 * Stores and reads one bridge calculation row per axle in the coo.MCS_PERMIT_BRIDGE_CALC table,
 * keyed by AXLE_UID. Each public method opens its own connection with the inherited
 * getDatabaseConnection and builds a command from one of the static SQL strings. It fills a
 * fixed-size parameter array from the DTO or the key, executes the command, and releases the
 * command and connection in a finally block. Reads go through rsToDto, which maps the reader's
 * current row into a new McsPermitBridgeCalcDto. A DbException is logged at fatal level with the
 * input data and rethrown wrapped in a plain Exception, and nothing is kept between calls beyond
 * the static logger and SQL text.
 */
using GenUtil.Dto.OO;
using GenUtil.Util;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Implements McsPermitBridgeCalcDao using the command, parameter and typed column-read helpers
    /// of BasicDaoSql. The table has three column groups with the prefixes E_, N_ and R_, each with
    /// the same eight values, plus six shared columns, for 30 in all.
    /// </summary>
    public class McsPermitBridgeCalcDaoSql : BasicDaoSql, McsPermitBridgeCalcDao
    {
        /// <summary>
        /// Shared by all instances. Its messages name the class as BridgeCalcResultDaoSql, so
        /// search the logs under that text rather than the class name.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(McsPermitBridgeCalcDaoSql));

        /// <summary>
        /// Lists all 30 columns. Every column here needs a matching @ placeholder in the values
        /// list and a PopulateDBParameter call in insertBridgeCalcResultDto, and the array size
        /// passed to CreateDBParameter there must equal that count.
        /// </summary>
        private static string SQL_INSERT_MCS_PERMIT_BRIDGE_CALC =
            @"Insert into coo.MCS_PERMIT_BRIDGE_CALC
            (AXLE_UID,
             BASE_LENGTH,
             E_AGVWR,
             E_ALLOWABLE_GVW,
             E_AXLE_NEAREST_COG,
             E_ECCENTRICITY,
             E_EQUI_BEND_MOMENT,
             E_LEFT_SIDE_MOMENT,
             E_RIGHT_SIDE_MOMENT,
             E_TOTAL_GVW,
             LAST_UPD_TS,
             LAST_UPD_USERID,
             N_AGVWR,
             N_ALLOWABLE_GVW,
             N_AXLE_NEAREST_COG,
             N_ECCENTRICITY,
             N_EQUI_BEND_MOMENT,
             N_LEFT_SIDE_MOMENT,
             N_RIGHT_SIDE_MOMENT,
             N_TOTAL_GVW,
             OFFICE_ID,
             R_AGVWR,
             R_ALLOWABLE_GVW,
             R_AXLE_NEAREST_COG,
             R_ECCENTRICITY,
             R_EQUI_BEND_MOMENT,
             R_LEFT_SIDE_MOMENT,
             R_RIGHT_SIDE_MOMENT,
             R_TOTAL_GVW,
             WHEEL_BASE_WIDTH)
            values
            (@AXLE_UID,
             @BASE_LENGTH,
             @E_AGVWR,
             @E_ALLOWABLE_GVW,
             @E_AXLE_NEAREST_COG,
             @E_ECCENTRICITY,
             @E_EQUI_BEND_MOMENT,
             @E_LEFT_SIDE_MOMENT,
             @E_RIGHT_SIDE_MOMENT,
             @E_TOTAL_GVW,
             @LAST_UPD_TS,
             @LAST_UPD_USERID,
             @N_AGVWR,
             @N_ALLOWABLE_GVW,
             @N_AXLE_NEAREST_COG,
             @N_ECCENTRICITY,
             @N_EQUI_BEND_MOMENT,
             @N_LEFT_SIDE_MOMENT,
             @N_RIGHT_SIDE_MOMENT,
             @N_TOTAL_GVW,
             @OFFICE_ID,
             @R_AGVWR,
             @R_ALLOWABLE_GVW,
             @R_AXLE_NEAREST_COG,
             @R_ECCENTRICITY,
             @R_EQUI_BEND_MOMENT,
             @R_LEFT_SIDE_MOMENT,
             @R_RIGHT_SIDE_MOMENT,
             @R_TOTAL_GVW,
             @WHEEL_BASE_WIDTH)";

        /// <summary>
        /// Select * lets rsToDto pick columns by name, so the column order in the table does not
        /// matter. Only the first row returned is used.
        /// </summary>
        private static string SQL_GET_MCS_PERMIT_BRIDGE_CALC =
            @"Select * from coo.MCS_PERMIT_BRIDGE_CALC
            where AXLE_UID = @AXLE_UID";

        /// <summary>
        /// Sets every column except AXLE_UID, which appears only in the where clause to pick the
        /// row, so this statement cannot change the key of an existing row.
        /// </summary>
        private static string SQL_UPDATE_MCS_PERMIT_BRIDGE_CALC =
            @"Update coo.MCS_PERMIT_BRIDGE_CALC
            set BASE_LENGTH = @BASE_LENGTH,
                E_AGVWR = @E_AGVWR,
                E_ALLOWABLE_GVW = @E_ALLOWABLE_GVW,
                E_AXLE_NEAREST_COG = @E_AXLE_NEAREST_COG,
                E_ECCENTRICITY = @E_ECCENTRICITY,
                E_EQUI_BEND_MOMENT = @E_EQUI_BEND_MOMENT,
                E_LEFT_SIDE_MOMENT = @E_LEFT_SIDE_MOMENT,
                E_RIGHT_SIDE_MOMENT = @E_RIGHT_SIDE_MOMENT,
                E_TOTAL_GVW = @E_TOTAL_GVW,
                LAST_UPD_TS = @LAST_UPD_TS,
                LAST_UPD_USERID = @LAST_UPD_USERID,
                N_AGVWR = @N_AGVWR,
                N_ALLOWABLE_GVW = @N_ALLOWABLE_GVW,
                N_AXLE_NEAREST_COG = @N_AXLE_NEAREST_COG,
                N_ECCENTRICITY = @N_ECCENTRICITY,
                N_EQUI_BEND_MOMENT = @N_EQUI_BEND_MOMENT,
                N_LEFT_SIDE_MOMENT = @N_LEFT_SIDE_MOMENT,
                N_RIGHT_SIDE_MOMENT = @N_RIGHT_SIDE_MOMENT,
                N_TOTAL_GVW = @N_TOTAL_GVW,
                OFFICE_ID = @OFFICE_ID,
                R_AGVWR = @R_AGVWR,
                R_ALLOWABLE_GVW = @R_ALLOWABLE_GVW,
                R_AXLE_NEAREST_COG = @R_AXLE_NEAREST_COG,
                R_ECCENTRICITY = @R_ECCENTRICITY,
                R_EQUI_BEND_MOMENT = @R_EQUI_BEND_MOMENT,
                R_LEFT_SIDE_MOMENT = @R_LEFT_SIDE_MOMENT,
                R_RIGHT_SIDE_MOMENT = @R_RIGHT_SIDE_MOMENT,
                R_TOTAL_GVW = @R_TOTAL_GVW,
                WHEEL_BASE_WIDTH = @WHEEL_BASE_WIDTH
            where AXLE_UID = @AXLE_UID
";

        /// <summary>
        /// Removes every row whose AXLE_UID matches. A key with no row removes nothing and raises
        /// no error.
        /// </summary>
        private static string SQL_DELETE_MCS_PERMIT_BRIDGE_CALC =
            @"Delete from coo.MCS_PERMIT_BRIDGE_CALC
            where AXLE_UID = @AXLE_UID";

        /// <summary>
        /// Does no setup; each method obtains and closes its own connection.
        /// </summary>
        public McsPermitBridgeCalcDaoSql()
        {
        }

        /// <summary>
        /// Writes the DTO as a new row, copying all 30 fields including AxleUid, LastUpdTs and
        /// LastUpdUserid. The caller supplies the key and audit values, because nothing is
        /// defaulted here.
        /// </summary>
        public void insertBridgeCalcResultDto(McsPermitBridgeCalcDto bridgeCalcResultDto)
        {
            logger.debug("Entering BridgeCalcResultDaoSql.insertBridgeCalcResultDto()");
            DbConnection conn = null;
            DbCommand command = null;
            try
            {
                conn = getDatabaseConnection();
                command = CreateDBCommand(conn, SQL_INSERT_MCS_PERMIT_BRIDGE_CALC);
                // The size 30 must equal the number of PopulateDBParameter calls below, because
                // i++ walks indices 0 to 29. One call too many throws IndexOutOfRangeException
                // before anything is sent.
                DbParameter[] parameters = CreateDBParameter(command, 30);
                int i = 0;

                PopulateDBParameter(parameters[i++], "AXLE_UID", bridgeCalcResultDto.AxleUid);
                PopulateDBParameter(parameters[i++], "BASE_LENGTH", bridgeCalcResultDto.BaseLength);
                PopulateDBParameter(parameters[i++], "E_AGVWR", bridgeCalcResultDto.EAgvwr);
                PopulateDBParameter(parameters[i++], "E_ALLOWABLE_GVW", bridgeCalcResultDto.EAllowableGvw);
                PopulateDBParameter(parameters[i++], "E_AXLE_NEAREST_COG", bridgeCalcResultDto.EAxleNearestCog);
                PopulateDBParameter(parameters[i++], "E_ECCENTRICITY", bridgeCalcResultDto.EEccentricity);
                PopulateDBParameter(parameters[i++], "E_EQUI_BEND_MOMENT", bridgeCalcResultDto.EEquiBendMoment);
                PopulateDBParameter(parameters[i++], "E_LEFT_SIDE_MOMENT", bridgeCalcResultDto.ELeftSideMoment);
                PopulateDBParameter(parameters[i++], "E_RIGHT_SIDE_MOMENT", bridgeCalcResultDto.ERightSideMoment);
                PopulateDBParameter(parameters[i++], "E_TOTAL_GVW", bridgeCalcResultDto.ETotalGvw);
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", bridgeCalcResultDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", bridgeCalcResultDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "N_AGVWR", bridgeCalcResultDto.NAgvwr);
                PopulateDBParameter(parameters[i++], "N_ALLOWABLE_GVW", bridgeCalcResultDto.NAllowableGvw);
                PopulateDBParameter(parameters[i++], "N_AXLE_NEAREST_COG", bridgeCalcResultDto.NAxleNearestCog);
                PopulateDBParameter(parameters[i++], "N_ECCENTRICITY", bridgeCalcResultDto.NEccentricity);
                PopulateDBParameter(parameters[i++], "N_EQUI_BEND_MOMENT", bridgeCalcResultDto.NEquiBendMoment);
                PopulateDBParameter(parameters[i++], "N_LEFT_SIDE_MOMENT", bridgeCalcResultDto.NLeftSideMoment);
                PopulateDBParameter(parameters[i++], "N_RIGHT_SIDE_MOMENT", bridgeCalcResultDto.NRightSideMoment);
                PopulateDBParameter(parameters[i++], "N_TOTAL_GVW", bridgeCalcResultDto.NTotalGvw);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", bridgeCalcResultDto.OfficeId);
                PopulateDBParameter(parameters[i++], "R_AGVWR", bridgeCalcResultDto.RAgvwr);
                PopulateDBParameter(parameters[i++], "R_ALLOWABLE_GVW", bridgeCalcResultDto.RAllowableGvw);
                PopulateDBParameter(parameters[i++], "R_AXLE_NEAREST_COG", bridgeCalcResultDto.RAxleNearestCog);
                PopulateDBParameter(parameters[i++], "R_ECCENTRICITY", bridgeCalcResultDto.REccentricity);
                PopulateDBParameter(parameters[i++], "R_EQUI_BEND_MOMENT", bridgeCalcResultDto.REquiBendMoment);
                PopulateDBParameter(parameters[i++], "R_LEFT_SIDE_MOMENT", bridgeCalcResultDto.RLeftSideMoment);
                PopulateDBParameter(parameters[i++], "R_RIGHT_SIDE_MOMENT", bridgeCalcResultDto.RRightSideMoment);
                PopulateDBParameter(parameters[i++], "R_TOTAL_GVW", bridgeCalcResultDto.RTotalGvw);
                PopulateDBParameter(parameters[i++], "WHEEL_BASE_WIDTH", bridgeCalcResultDto.WheelBaseWidth);
                // Parameters are attached only after all are filled. An exception from a DTO
                // getter above therefore leaves the command unexecuted and is not a DbException,
                // so it skips the fatal log.
                command.Parameters.AddRange(parameters);
                // The affected row count is not checked. Any database error, such as a constraint
                // violation, surfaces here as a DbException and goes to the catch below.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // The log line appends StringUtil.InvokeMethods of the DTO as the Data part, so
                // the values being written appear beside the database message.
                logger.fatal("Exception in BridgeCalcResultDaoSql.insertBridgeCalcResultDto()-Data[" + StringUtil.InvokeMethods(bridgeCalcResultDto) + "]:" + e.Message);
                // Rethrown as a plain Exception with the original as InnerException, so callers
                // catching DbException will not see it. Other exception types pass through
                // unlogged.
                throw new Exception("Exception in BridgeCalcResultDaoSql.insertBridgeCalcResultDto():" + e.Message, e);
            }
            finally
            {
                // The null checks cover a failure in getDatabaseConnection or CreateDBCommand,
                // where one or both variables were never assigned.
                if (command != null)
                {
                    command.Dispose();
                }
                if (conn != null)
                {
                    // Runs on both success and failure, so no call leaves its connection open.
                    conn.Close();
                }
            }

            // Not reached when an exception is thrown, so an Entering debug entry without a
            // matching Exiting entry marks a failed call.
            logger.debug("Exiting BridgeCalcResultDaoSql.insertBridgeCalcResultDto()");
        }

        /// <summary>
        /// Returns the row for axleUid mapped to a new DTO, or null when no row matches.
        /// </summary>
        public McsPermitBridgeCalcDto getBridgeCalcResultDto(int axleUid)
        {
            logger.debug("Entering BridgeCalcResultDaoSql.getBridgeCalcResultDto()");

            // args is used only to format the key in the failure log message.
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("axleUid", axleUid);

            McsPermitBridgeCalcDto result = null;
            DbConnection conn = null;
            DbCommand command = null;
            DbDataReader dr = null;

            try
            {
                conn = getDatabaseConnection();
                command = CreateDBCommand(conn, SQL_GET_MCS_PERMIT_BRIDGE_CALC);
                // One parameter for the single @AXLE_UID placeholder in the where clause.
                DbParameter[] parameters = CreateDBParameter(command, 1);
                int i = 0;

                PopulateDBParameter(parameters[i++], "AXLE_UID", axleUid);
                command.Parameters.AddRange(parameters);
               
                dr = command.ExecuteReader();
                // Read moves to the first row. If it returns false, the result stays null, and any
                // further rows are never read.
                if (dr.Read()) 
                {
                    // Must follow a successful Read, since rsToDto reads from the reader's current
                    // row.
                    result = rsToDto(dr);
                }
            }
            catch (DbException e)
            {
                logger.fatal("Exception in BridgeCalcResultDaoSql.getBridgeCalcResultDto()-Data[" + StringUtil.GiveStringOfParas(args) + "]:" + e.Message);
                throw new Exception("Exception in BridgeCalcResultDaoSql.getBridgeCalcResultDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                // dr is still null when the failure happened before or inside ExecuteReader.
                if (dr != null) 
                {
                    dr.Close();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting BridgeCalcResultDaoSql.getBridgeCalcResultDto()");
            // Callers treat null as the not-found case; no exception signals a missing row.
            return result;
        }


        /// <summary>
        /// Overwrites all 29 non-key columns of the row whose AXLE_UID equals the DTO's AxleUid. A
        /// partly filled DTO replaces stored values with whatever its properties hold, since no
        /// field is skipped.
        /// </summary>
        public void updateBridgeCalcResultDto(McsPermitBridgeCalcDto bridgeCalcResultDto)
        {
            logger.debug("Entering BridgeCalcResultDaoSql.updateBridgeCalcResultDto()");
            DbConnection conn = null;
            DbCommand command = null;
            try
            {
                conn = getDatabaseConnection();
                command = CreateDBCommand(conn, SQL_UPDATE_MCS_PERMIT_BRIDGE_CALC);
                // 29 set-clause values plus the AXLE_UID key make 30, matching the calls below;
                // adding or removing a column means changing this number.
                DbParameter[] parameters = CreateDBParameter(command, 30);
                int i = 0;

                PopulateDBParameter(parameters[i++], "BASE_LENGTH", bridgeCalcResultDto.BaseLength);
                PopulateDBParameter(parameters[i++], "E_AGVWR", bridgeCalcResultDto.EAgvwr);
                PopulateDBParameter(parameters[i++], "E_ALLOWABLE_GVW", bridgeCalcResultDto.EAllowableGvw);
                PopulateDBParameter(parameters[i++], "E_AXLE_NEAREST_COG", bridgeCalcResultDto.EAxleNearestCog);
                PopulateDBParameter(parameters[i++], "E_ECCENTRICITY", bridgeCalcResultDto.EEccentricity);
                PopulateDBParameter(parameters[i++], "E_EQUI_BEND_MOMENT", bridgeCalcResultDto.EEquiBendMoment);
                PopulateDBParameter(parameters[i++], "E_LEFT_SIDE_MOMENT", bridgeCalcResultDto.ELeftSideMoment);
                PopulateDBParameter(parameters[i++], "E_RIGHT_SIDE_MOMENT", bridgeCalcResultDto.ERightSideMoment);
                PopulateDBParameter(parameters[i++], "E_TOTAL_GVW", bridgeCalcResultDto.ETotalGvw);
                PopulateDBParameter(parameters[i++], "LAST_UPD_TS", bridgeCalcResultDto.LastUpdTs);
                PopulateDBParameter(parameters[i++], "LAST_UPD_USERID", bridgeCalcResultDto.LastUpdUserid);
                PopulateDBParameter(parameters[i++], "N_AGVWR", bridgeCalcResultDto.NAgvwr);
                PopulateDBParameter(parameters[i++], "N_ALLOWABLE_GVW", bridgeCalcResultDto.NAllowableGvw);
                PopulateDBParameter(parameters[i++], "N_AXLE_NEAREST_COG", bridgeCalcResultDto.NAxleNearestCog);
                PopulateDBParameter(parameters[i++], "N_ECCENTRICITY", bridgeCalcResultDto.NEccentricity);
                PopulateDBParameter(parameters[i++], "N_EQUI_BEND_MOMENT", bridgeCalcResultDto.NEquiBendMoment);
                PopulateDBParameter(parameters[i++], "N_LEFT_SIDE_MOMENT", bridgeCalcResultDto.NLeftSideMoment);
                PopulateDBParameter(parameters[i++], "N_RIGHT_SIDE_MOMENT", bridgeCalcResultDto.NRightSideMoment);
                PopulateDBParameter(parameters[i++], "N_TOTAL_GVW", bridgeCalcResultDto.NTotalGvw);
                PopulateDBParameter(parameters[i++], "OFFICE_ID", bridgeCalcResultDto.OfficeId);
                PopulateDBParameter(parameters[i++], "R_AGVWR", bridgeCalcResultDto.RAgvwr);
                PopulateDBParameter(parameters[i++], "R_ALLOWABLE_GVW", bridgeCalcResultDto.RAllowableGvw);
                PopulateDBParameter(parameters[i++], "R_AXLE_NEAREST_COG", bridgeCalcResultDto.RAxleNearestCog);
                PopulateDBParameter(parameters[i++], "R_ECCENTRICITY", bridgeCalcResultDto.REccentricity);
                PopulateDBParameter(parameters[i++], "R_EQUI_BEND_MOMENT", bridgeCalcResultDto.REquiBendMoment);
                PopulateDBParameter(parameters[i++], "R_LEFT_SIDE_MOMENT", bridgeCalcResultDto.RLeftSideMoment);
                PopulateDBParameter(parameters[i++], "R_RIGHT_SIDE_MOMENT", bridgeCalcResultDto.RRightSideMoment);
                PopulateDBParameter(parameters[i++], "R_TOTAL_GVW", bridgeCalcResultDto.RTotalGvw);
                PopulateDBParameter(parameters[i++], "WHEEL_BASE_WIDTH", bridgeCalcResultDto.WheelBaseWidth);
                // The key is filled last, matching its place in the where clause at the end of the
                // SQL.
                PopulateDBParameter(parameters[i++], "AXLE_UID", bridgeCalcResultDto.AxleUid);
                command.Parameters.AddRange(parameters);
                // The row count is ignored. An AxleUid with no stored row updates nothing and
                // returns normally, and no row is inserted in its place.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                // Same logging and wrapping as the insert: the DTO's values go into the fatal log
                // line, and the DbException becomes the InnerException.
                logger.fatal("Exception in BridgeCalcResultDaoSql.updateBridgeCalcResultDto()-Data[" + StringUtil.InvokeMethods(bridgeCalcResultDto) + "]:" + e.Message);
                throw new Exception("Exception in BridgeCalcResultDaoSql.updateBridgeCalcResultDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting BridgeCalcResultDaoSql.updateBridgeCalcResultDto()");
        }

        /// <summary>
        /// Deletes by key. As with the update, a missing row is not reported, so deleting twice is
        /// harmless.
        /// </summary>
        public void deleteBridgeCalcResultDto(int axleUid)
        {
            logger.debug("Entering BridgeCalcResultDaoSql.deleteBridgeCalcResultDto()");

            // Used only to show the key in the failure log message.
            Dictionary<string, object> args = new Dictionary<string, object>();
            args.Add("axleUid", axleUid);
            DbConnection conn = null;
            DbCommand command = null;

            try
            {
                conn = getDatabaseConnection();
                command = CreateDBCommand(conn, SQL_DELETE_MCS_PERMIT_BRIDGE_CALC);
                DbParameter[] parameters = CreateDBParameter(command, 1);
                int i = 0;

                PopulateDBParameter(parameters[i++], "AXLE_UID", axleUid);
                command.Parameters.AddRange(parameters);
                // The returned count of deleted rows is discarded.
                command.ExecuteNonQuery();
            }
            catch (DbException e)
            {
                logger.fatal("Exception in BridgeCalcResultDaoSql.deleteBridgeCalcResultDto()-Data[" + StringUtil.GiveStringOfParas(args) + "]:" + e.Message);
                throw new Exception("Exception in BridgeCalcResultDaoSql.deleteBridgeCalcResultDto():" + e.Message, e);
            }
            finally
            {
                if (command != null)
                {
                    command.Dispose();
                }
                if (conn != null)
                {
                    conn.Close();
                }
            }

            logger.debug("Exiting BridgeCalcResultDaoSql.deleteBridgeCalcResultDto()");
        }

        /// <summary>
        /// Maps the reader's current row into a new DTO, and a null reader gives null rather than
        /// throwing. It does not call Read itself, so the caller must position the reader first.
        /// </summary>
        private McsPermitBridgeCalcDto rsToDto(DbDataReader dr)
        {
            McsPermitBridgeCalcDto result = null;

            if (dr != null)
            {
                result = new McsPermitBridgeCalcDto();
                // Columns are read by name. AXLE_UID and the three AXLE_NEAREST_COG and TOTAL_GVW
                // columns are read as int, LAST_UPD_TS as DateTime, LAST_UPD_USERID and OFFICE_ID
                // as string, and the rest as decimal, so a change to a column's type in the table
                // needs the matching helper here.
                result.AxleUid = getIntValue(dr, "AXLE_UID");
                result.BaseLength= getDecimalValue(dr, "BASE_LENGTH");
                result.EAgvwr = getDecimalValue(dr, "E_AGVWR");
                result.EAllowableGvw = getDecimalValue(dr, "E_ALLOWABLE_GVW");
                result.EAxleNearestCog = getIntValue(dr, "E_AXLE_NEAREST_COG");
                result.EEccentricity= getDecimalValue(dr, "E_ECCENTRICITY");
                result.EEquiBendMoment= getDecimalValue(dr, "E_EQUI_BEND_MOMENT");
                result.ELeftSideMoment= getDecimalValue(dr, "E_LEFT_SIDE_MOMENT");
                result.ERightSideMoment= getDecimalValue(dr, "E_RIGHT_SIDE_MOMENT");
                result.ETotalGvw = getIntValue(dr, "E_TOTAL_GVW");
                result.LastUpdTs = getDateTimeValue(dr, "LAST_UPD_TS");
                result.LastUpdUserid = getStringValue(dr, "LAST_UPD_USERID");
                result.NAgvwr= getDecimalValue(dr, "N_AGVWR");
                result.NAllowableGvw= getDecimalValue(dr, "N_ALLOWABLE_GVW");
                result.NAxleNearestCog = getIntValue(dr, "N_AXLE_NEAREST_COG");
                result.NEccentricity= getDecimalValue(dr, "N_ECCENTRICITY");
                result.NEquiBendMoment= getDecimalValue(dr, "N_EQUI_BEND_MOMENT");
                result.NLeftSideMoment= getDecimalValue(dr, "N_LEFT_SIDE_MOMENT");
                result.NRightSideMoment= getDecimalValue(dr, "N_RIGHT_SIDE_MOMENT");
                result.NTotalGvw = getIntValue(dr, "N_TOTAL_GVW");
                result.OfficeId = getStringValue(dr, "OFFICE_ID");
                result.RAgvwr= getDecimalValue(dr, "R_AGVWR");
                result.RAllowableGvw= getDecimalValue(dr, "R_ALLOWABLE_GVW");
                result.RAxleNearestCog = getIntValue(dr, "R_AXLE_NEAREST_COG");
                result.REccentricity= getDecimalValue(dr, "R_ECCENTRICITY");
                result.REquiBendMoment= getDecimalValue(dr, "R_EQUI_BEND_MOMENT");
                result.RLeftSideMoment= getDecimalValue(dr, "R_LEFT_SIDE_MOMENT");
                result.RRightSideMoment= getDecimalValue(dr, "R_RIGHT_SIDE_MOMENT");
                result.RTotalGvw = getIntValue(dr, "R_TOTAL_GVW");
                // A column added to the table needs a line here, entries in the insert and update
                // SQL strings, and a PopulateDBParameter call in both write methods with their
                // array sizes raised.
                result.WheelBaseWidth= getDecimalValue(dr, "WHEEL_BASE_WIDTH");
            }

            return result;
        }
    }
}
