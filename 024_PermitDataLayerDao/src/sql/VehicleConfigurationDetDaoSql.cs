/*
 * Reads and writes rows of the coo.MCS_PERMIT_VEH_CONFIG_DET table, whose rows are keyed by six
 * columns: account number, permit code, permit year, sequence number, supplement number and axle
 * sequence number. Each public method gets its own connection from the base class and builds a
 * command from one of the static SQL strings. It fills a parameter array sized to match, executes
 * the command, and closes the reader, command and connection in a finally block. The two query
 * methods share rsToDto to turn the current reader row into a VehicleConfigurationDetDto, while
 * insert and update take every column value from a dto. Failures are logged with the input values
 * and rethrown as DaoException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// Runs the VehicleConfigurationDetDao operations with SQL text held in this class; getting
    /// connections, creating commands and parameters, and reading typed column values are all done
    /// by BasicDaoSql helpers.
    /// </summary>
    public class VehicleConfigurationDetDaoSql : BasicDaoSql, VehicleConfigurationDetDao
    {
		private static AppLogger logger = new AppLogger(typeof(VehicleConfigurationDaoSql));
                
        // SQL statements used by this dao
        private static string INSERT_MCS_PERMIT_VEH_CONFIG_DET = "INSERT INTO coo.MCS_PERMIT_VEH_CONFIG_DET\r\n                (ACCOUNT_NBR,\r\n                 PERMIT_CD,\r\n                 PERMIT_CCYY,\r\n                 SEQ_NBR,\r\n                 SUP_NBR,\r\n                 AXLE_SEQ_NBR,\r\n                 EQUIPMENT_TYPE,\r\n                 NO_OF_TIRES,\r\n                 AXLE_CAPACITY,\r\n                 TIRE_WIDTH,\r\n                 TIRE_RATING,\r\n                 REQ_AXLE_WGT,\r\n                 INTER_AXLE_SPACING,\r\n                 LAST_UPD_TS,\r\n                 LAST_UPD_USERID)\r\n                VALUES\r\n                (@ACCOUNT_NBR,\r\n                 @PERMIT_CD,\r\n                 @PERMIT_CCYY,\r\n                 @SEQ_NBR,\r\n                 @SUP_NBR,\r\n                 @AXLE_SEQ_NBR,\r\n                 @EQUIPMENT_TYPE,\r\n                 @NO_OF_TIRES,\r\n                 @AXLE_CAPACITY,\r\n                 @TIRE_WIDTH,\r\n                 @TIRE_RATING,\r\n                 @REQ_AXLE_WGT,\r\n                 @INTER_AXLE_SPACING,\r\n                 @LAST_UPD_TS,\r\n                 @LAST_UPD_USERID)";
        /// <summary>
        /// Filters on all six key columns, so at most one row is expected, and
        /// getVehicleConfigurationDetDto reads only the first row the reader returns; every column
        /// named here must also be one that rsToDto reads by name.
        /// </summary>
        private static string GET_MCS_PERMIT_VEH_CONFIG_DET_DTO = "SELECT ACCOUNT_NBR,\r\n                         PERMIT_CD,\r\n                         PERMIT_CCYY,\r\n                         SEQ_NBR,\r\n                         SUP_NBR,\r\n                         AXLE_SEQ_NBR,\r\n                         EQUIPMENT_TYPE,\r\n                         NO_OF_TIRES,\r\n                         AXLE_CAPACITY,\r\n                         TIRE_WIDTH,\r\n                         TIRE_RATING,\r\n                         REQ_AXLE_WGT,\r\n                         INTER_AXLE_SPACING,\r\n                         LAST_UPD_TS,\r\n                         LAST_UPD_USERID\r\n                  FROM coo.MCS_PERMIT_VEH_CONFIG_DET\r\n                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND\r\n                        PERMIT_CD = @PERMIT_CD AND\r\n                        PERMIT_CCYY = @PERMIT_CCYY AND\r\n                        SEQ_NBR = @SEQ_NBR AND\r\n                        SUP_NBR = @SUP_NBR AND\r\n                        AXLE_SEQ_NBR = @AXLE_SEQ_NBR";
        /// <summary>
        /// Removes rows matching all six key columns; when nothing matches, the statement simply
        /// affects zero rows and deleteVehicleConfigurationDetDto still completes normally.
        /// </summary>
        private static string DELETE_MCS_PERMIT_VEH_CONFIG_DET_DTO = "DELETE FROM coo.MCS_PERMIT_VEH_CONFIG_DET\r\n                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND\r\n                        PERMIT_CD = @PERMIT_CD AND\r\n                        PERMIT_CCYY = @PERMIT_CCYY AND\r\n                        SEQ_NBR = @SEQ_NBR AND\r\n                        SUP_NBR = @SUP_NBR AND\r\n                        AXLE_SEQ_NBR = @AXLE_SEQ_NBR";
        /// <summary>
        /// Sets only the nine non-key columns, while the six key columns appear only in the WHERE
        /// clause, so a row's key can never be changed through this statement; it still needs all
        /// fifteen parameters bound.
        /// </summary>
        private static string UPDATE_MCS_PERMIT_VEH_CONFIG_DET_DTO = "UPDATE coo.MCS_PERMIT_VEH_CONFIG_DET\r\n                  SET EQUIPMENT_TYPE = @EQUIPMENT_TYPE,\r\n                      NO_OF_TIRES = @NO_OF_TIRES,\r\n                      AXLE_CAPACITY = @AXLE_CAPACITY,\r\n                      TIRE_WIDTH = @TIRE_WIDTH,\r\n                      TIRE_RATING = @TIRE_RATING,\r\n                      REQ_AXLE_WGT = @REQ_AXLE_WGT,\r\n                      INTER_AXLE_SPACING = @INTER_AXLE_SPACING,\r\n                      LAST_UPD_TS = @LAST_UPD_TS,\r\n                      LAST_UPD_USERID = @LAST_UPD_USERID\r\n                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND\r\n                        PERMIT_CD = @PERMIT_CD AND\r\n                        PERMIT_CCYY = @PERMIT_CCYY AND\r\n                        SEQ_NBR = @SEQ_NBR AND\r\n                        SUP_NBR = @SUP_NBR AND\r\n                        AXLE_SEQ_NBR = @AXLE_SEQ_NBR";
        /// <summary>
        /// Same column list as the single-row select, but the filter leaves out AXLE_SEQ_NBR, so it
        /// returns every axle-sequence row under one account, permit, year, sequence and
        /// supplement; with no ORDER BY, rows come back in whatever order the database gives.
        /// </summary>
        private static string GET_ALL_MCS_PERMIT_VEH_CONFIG_DET_DTO = "SELECT ACCOUNT_NBR,\r\n                         PERMIT_CD,\r\n                         PERMIT_CCYY,\r\n                         SEQ_NBR,\r\n                         SUP_NBR,\r\n                         AXLE_SEQ_NBR,\r\n                         EQUIPMENT_TYPE,\r\n                         NO_OF_TIRES,\r\n                         AXLE_CAPACITY,\r\n                         TIRE_WIDTH,\r\n                         TIRE_RATING,\r\n                         REQ_AXLE_WGT,\r\n                         INTER_AXLE_SPACING,\r\n                         LAST_UPD_TS,\r\n                         LAST_UPD_USERID\r\n                  FROM coo.MCS_PERMIT_VEH_CONFIG_DET\r\n                  WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND\r\n                        PERMIT_CD = @PERMIT_CD AND\r\n                        PERMIT_CCYY = @PERMIT_CCYY AND\r\n                        SEQ_NBR = @SEQ_NBR AND\r\n                        SUP_NBR = @SUP_NBR";
                
                
        //~ Methods ..................................................................

		/// <summary>
		/// Inserts a vehicle config detail row, passing vehicle config details dto
		/// </summary>
		/// <param name="vehicleConfigDetailsDto"></param>
		public void insertIntoPermitVehConfigurationDet(VehicleConfigurationDetDto vehicleConfigDetailsDto)
		{
			logger.debug("Entering in VehicleConfigurationDetDaoDb2sp.insertIntoPermitVehConfigurationDet()");

			// Both start as null so the finally block can tell which resources were actually
			// created before a failure.
			DbConnection connection = null;
            var cmd = (DbCommand)null;

			try
			{
				connection = getDatabaseConnection();
				
				cmd = CreateDBCommand(connection, INSERT_MCS_PERMIT_VEH_CONFIG_DET );
				// The array size must equal the number of populate calls below: i runs from 0 to
				// 14 over 15 slots, so adding a column without raising this count throws
				// IndexOutOfRangeException at the sixteenth call.
				DbParameter[] parameters = CreateDBParameter(cmd, 15);

				// Each populate call uses the current slot and then advances i, so the slots fill
				// in the order the calls are written.
				int i = 0;
				PopulateDBParameter(parameters[i++],
					"ACCOUNT_NBR", vehicleConfigDetailsDto.getAccountNbr());
				PopulateDBParameter(parameters[i++],
					"PERMIT_CD", vehicleConfigDetailsDto.getPermitCD());
				PopulateDBParameter(parameters[i++],
					"PERMIT_CCYY", vehicleConfigDetailsDto.getPermitCCYY());
				PopulateDBParameter(parameters[i++],
					"SEQ_NBR", vehicleConfigDetailsDto.getSeqNbr());
				PopulateDBParameter(parameters[i++],
					"SUP_NBR", vehicleConfigDetailsDto.getSuppNbr());
				PopulateDBParameter(parameters[i++],
					"AXLE_SEQ_NBR", vehicleConfigDetailsDto.getAxleSeqNbr());
				PopulateDBParameter(parameters[i++],
					"EQUIPMENT_TYPE", vehicleConfigDetailsDto.getEquipmentType());
				PopulateDBParameter(parameters[i++],
					"NO_OF_TIRES", vehicleConfigDetailsDto.getNoOfTires());
				PopulateDBParameter(parameters[i++],
					"AXLE_CAPACITY", vehicleConfigDetailsDto.getAxleCapacity());
				PopulateDBParameter(parameters[i++],
					"TIRE_WIDTH", vehicleConfigDetailsDto.getTireWidth());
				PopulateDBParameter(parameters[i++],
					"TIRE_RATING", vehicleConfigDetailsDto.getTireRating());
				PopulateDBParameter(parameters[i++],
					"REQ_AXLE_WGT", vehicleConfigDetailsDto.getAxleWeight());
				PopulateDBParameter(parameters[i++],
					"INTER_AXLE_SPACING", vehicleConfigDetailsDto.getAxleSpacing());
				PopulateDBParameter(parameters[i++],
					"LAST_UPD_TS", vehicleConfigDetailsDto.getLastUpdTs());
				// Only the user id goes through PopulateDBParameterToUpper, here and in
				// updateVehicleConfigurationDetDto, so any change to how that column is bound
				// should be made in both places.
				PopulateDBParameterToUpper(parameters[i++],
					"LAST_UPD_USERID", vehicleConfigDetailsDto.getLastUpdUserId());
				// Parameters are attached only after all fifteen are populated, just before the
				// statement runs.
				cmd.Parameters.AddRange(parameters);
				// The affected-row count is discarded; a key that already exists surfaces as a
				// DbException from the database, which the catch below wraps.
				cmd.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				// Only DbException is caught here; other exceptions, such as the
				// NullReferenceException from a null dto, leave the method without this log entry
				// or DaoException wrapping, though the finally block still runs.
				logger.fatal("Exception in VehicleConfigurationDetDaoDb2sp.insertIntoPermitVehConfigurationDet()" + "-Data[" + StringUtil.InvokeMethods(vehicleConfigDetailsDto)+ "]" + e.Message, e);
				throw new DaoException("Exception in VehicleConfigurationDetDaoDb2sp.insertIntoPermitVehConfigurationDet():"
					+ e.Message, e);
			}
			finally
			{
				// The null checks cover failures before assignment: if getDatabaseConnection
				// throws, both cmd and connection are still null and nothing is closed.
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (connection != null)
				{
					connection.Close();
				}
			}

			// Reached only on success, since the catch block always rethrows.
			logger.debug("Ending of VehicleConfigurationDetDaoDb2sp.insertIntoPermitVehConfigurationDet()");
		}

		/// <summary>
		/// Selects a single vehicle config detail row.
		/// </summary>
		/// <returns>VehicleConfigurationDetDto</returns>
		public VehicleConfigurationDetDto getVehicleConfigurationDetDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr, int axleSeqNbr)
		{
			logger.debug("Entering in VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDto()");

			// Stays null when no row matches, and that null is what the caller gets back, rather
			// than an exception.
			VehicleConfigurationDetDto vehicleConfigurationDetDto = null;
			DbConnection connection = null;
			DbCommand cmd = null;
			DbDataReader dr = null;

			// Built before the try block so the catch block can log the lookup keys under their C#
			// parameter names.
			Dictionary<string, object> paraKeysAndValues = new Dictionary<string, object>();
			paraKeysAndValues.Add("accountNbr", accountNbr);
			paraKeysAndValues.Add("permitCD", permitCD);
			paraKeysAndValues.Add("permitYear", permitYear);
			paraKeysAndValues.Add("seqNbr", seqNbr);
			paraKeysAndValues.Add("suppNbr", suppNbr);
			paraKeysAndValues.Add("axleSeqNbr", axleSeqNbr);

			try
			{
				connection = getDatabaseConnection();
				
				// Create the command
				cmd = CreateDBCommand(connection, GET_MCS_PERMIT_VEH_CONFIG_DET_DTO );
				// Six slots, filled by explicit index 0 to 5 in the same order as the six key
				// columns in the WHERE clause.
				DbParameter[] parameters = CreateDBParameter(cmd, 6);

				PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(parameters[1], "PERMIT_CD", permitCD);
				PopulateDBParameter(parameters[2], "PERMIT_CCYY", permitYear);
				PopulateDBParameter(parameters[3], "SEQ_NBR", seqNbr);
				PopulateDBParameter(parameters[4], "SUP_NBR", suppNbr);
				PopulateDBParameter(parameters[5], "AXLE_SEQ_NBR", axleSeqNbr);

				cmd.Parameters.AddRange(parameters);
				dr = cmd.ExecuteReader();
				// Read is called once, so at most one dto is built; any further rows for the same
				// key would be ignored.
				if(dr.Read())
					vehicleConfigurationDetDto = rsToDto(dr);
			}
			catch (Exception e)
			{
				// This catch takes any Exception, so failures while reading or converting columns
				// in rsToDto are logged with the keys and wrapped in DaoException just like
				// database errors.
				logger.fatal("Exception in VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDto()" + "-Data[" + StringUtil.GiveStringOfParas(paraKeysAndValues) + "] " + e.Message, e);
				throw new DaoException("Exception in VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDto()" + e.Message, e);
			}
			finally
			{
				// Resources are released in reverse order of creation, reader then command then
				// connection, each guarded by a null check in case the failure came before it was
				// assigned.
				if (dr != null)
				{
					dr.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (connection != null)
				{
					connection.Close();
				}
			}

			logger.debug("Ending of VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDto()");
			return vehicleConfigurationDetDto;
		}

		/// <summary>
		/// Converts the DataReader object into VehicleConfigurationDetDto.
		/// </summary>
		/// <param name="dr">as DataReader object.</param>
		/// <returns>VehicleConfigurationDetDto</returns>
		private VehicleConfigurationDetDto rsToDto(DbDataReader dr)
		{
			// Returns null only for a null reader; both callers pass a reader whose Read call has
			// just returned true, so it sits on a valid row.
			VehicleConfigurationDetDto vehicleConfigurationDetDto = null;

			if (dr != null)
			{
				vehicleConfigurationDetDto = new VehicleConfigurationDetDto();
				// Columns are read by name from the current row, so each name here must appear in
				// the column lists of both select statements.
				vehicleConfigurationDetDto.setAccountNbr(getIntValue(dr, "ACCOUNT_NBR"));
				vehicleConfigurationDetDto.setPermitCD(getStringValue(dr, "PERMIT_CD"));
				// PERMIT_CCYY and SUP_NBR are read as short values, matching the short permitYear
				// and suppNbr parameters that the lookup and delete methods take.
				vehicleConfigurationDetDto.setPermitCCYY(getShortValue(dr, "PERMIT_CCYY"));
				vehicleConfigurationDetDto.setSeqNbr(getIntValue(dr, "SEQ_NBR"));
				vehicleConfigurationDetDto.setSuppNbr(getShortValue(dr, "SUP_NBR"));
				vehicleConfigurationDetDto.setAxleSeqNbr(getIntValue(dr, "AXLE_SEQ_NBR"));
				vehicleConfigurationDetDto.setEquipmentType(getStringValue(dr, "EQUIPMENT_TYPE"));
				vehicleConfigurationDetDto.setNoOfTires(getIntValue(dr, "NO_OF_TIRES"));
				vehicleConfigurationDetDto.setAxleCapacity(getIntValue(dr, "AXLE_CAPACITY"));
				vehicleConfigurationDetDto.setTireWidth(getIntValue(dr, "TIRE_WIDTH"));
				vehicleConfigurationDetDto.setTireRating(getIntValue(dr, "TIRE_RATING"));
				vehicleConfigurationDetDto.setAxleWeight(getIntValue(dr, "REQ_AXLE_WGT"));
				// INTER_AXLE_SPACING is the only column read as a decimal; the other numeric
				// columns go through getIntValue or getShortValue.
				vehicleConfigurationDetDto.setAxleSpacing(getDecimalValue(dr, "INTER_AXLE_SPACING"));
				vehicleConfigurationDetDto.setLastUpdTs(getDateTimeValue(dr, "LAST_UPD_TS"));
				vehicleConfigurationDetDto.setLastUpdUserId(getStringValue(dr, "LAST_UPD_USERID"));
			}

			// The dto is fully built before it is returned, because the reader moves to the next
			// row when its caller calls Read again.
			return vehicleConfigurationDetDto;
		}

		/// <summary>
		/// Deletes a single vehicle config detail row.
		/// </summary>
        public void deleteVehicleConfigurationDetDto(int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr, int axleSeqNbr)
		{
			logger.debug("Entering in VehicleConfigurationDetDaoDb2sp.deleteVehicleConfigurationDetDto()");

			DbConnection connection = null;
			DbCommand cmd = null;

			// As in the single-row lookup, the keys are collected before the try block only so the
			// catch block can include them in the log.
			Dictionary<string, object> paraKeysAndValues = new Dictionary<string, object>();
			paraKeysAndValues.Add("accountNbr", accountNbr);
			paraKeysAndValues.Add("permitCD", permitCD);
			paraKeysAndValues.Add("permitYear", permitYear);
			paraKeysAndValues.Add("seqNbr", seqNbr);
			paraKeysAndValues.Add("suppNbr", suppNbr);
			paraKeysAndValues.Add("axleSeqNbr", axleSeqNbr);

			try
			{
				connection = getDatabaseConnection();
				
				// Uses the six-key delete, so one call removes at most the row for a single axle
				// sequence number.
				cmd = CreateDBCommand(connection, DELETE_MCS_PERMIT_VEH_CONFIG_DET_DTO );
				DbParameter[] parameters = CreateDBParameter(cmd, 6);

				PopulateDBParameter(parameters[0],
					"ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(parameters[1],
					"PERMIT_CD", permitCD);
				PopulateDBParameter(parameters[2],
					"PERMIT_CCYY", permitYear);
				PopulateDBParameter(parameters[3],
					"SEQ_NBR", seqNbr);
				PopulateDBParameter(parameters[4],
					"SUP_NBR", suppNbr);
				PopulateDBParameter(parameters[5],
					"AXLE_SEQ_NBR", axleSeqNbr);
				cmd.Parameters.AddRange(parameters);
				// Rows affected is not checked, so deleting a key that does not exist produces no
				// error and no log beyond the debug lines.
				cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in VehicleConfigurationDetDaoDb2sp.deleteVehicleConfigurationDetDto()"
					+ "-Data[" + StringUtil.GiveStringOfParas(paraKeysAndValues)
					+ "] :" + e.Message);
				// The original exception is kept as the inner exception of the DaoException, so
				// callers can still reach the database error.
				throw new DaoException("Exception in VehicleConfigurationDetDaoDb2sp.deleteVehicleConfigurationDetDto(): "
					+ e.Message, e);
			}
			finally
			{
				// Same null-guarded release as the other methods; no reader is opened here, so
				// only the command and connection need closing.
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (connection != null)
				{
					connection.Close();
				}
			}

			logger.debug("Ending of VehicleConfigurationDetDaoDb2sp.deleteVehicleConfigurationDetDto()");
		}

		/// <summary>
		/// Updates a vehicle config detail row, passing vehicle config details dto
		/// </summary>
		/// <param name="vehicleConfigDetDto"></param>
		public void updateVehicleConfigurationDetDto(VehicleConfigurationDetDto vehicleConfigDetDto)
		{
			logger.debug("Entering in VehicleConfigurationDetDaoDb2sp.updateVehicleConfigurationDetDto()");

			DbConnection connection = null;
			DbCommand cmd = null;

			try
			{
				// Each call opens its own connection, so an update and an earlier insert or lookup
				// do not share one unless getDatabaseConnection itself arranges it.
				connection = getDatabaseConnection();
				
				cmd = CreateDBCommand(connection, UPDATE_MCS_PERMIT_VEH_CONFIG_DET_DTO);
				// Fifteen slots even though SET lists only nine columns: slots 0 to 5 carry the
				// key values for the WHERE clause and slots 6 to 14 the new column values.
				DbParameter[] parameters = CreateDBParameter(cmd, 15);

				int i = 0;
				PopulateDBParameter(parameters[i++],
					"ACCOUNT_NBR", vehicleConfigDetDto.getAccountNbr());
				PopulateDBParameter(parameters[i++],
					"PERMIT_CD", vehicleConfigDetDto.getPermitCD());
				PopulateDBParameter(parameters[i++],
					"PERMIT_CCYY", vehicleConfigDetDto.getPermitCCYY());
				PopulateDBParameter(parameters[i++],
					"SEQ_NBR", vehicleConfigDetDto.getSeqNbr());
				PopulateDBParameter(parameters[i++],
					"SUP_NBR", vehicleConfigDetDto.getSuppNbr());
				PopulateDBParameter(parameters[i++],
					"AXLE_SEQ_NBR", vehicleConfigDetDto.getAxleSeqNbr());
				PopulateDBParameter(parameters[i++],
					"EQUIPMENT_TYPE", vehicleConfigDetDto.getEquipmentType());
				PopulateDBParameter(parameters[i++],
					"NO_OF_TIRES", vehicleConfigDetDto.getNoOfTires());
				PopulateDBParameter(parameters[i++],
					"AXLE_CAPACITY", vehicleConfigDetDto.getAxleCapacity());
				PopulateDBParameter(parameters[i++],
					"TIRE_WIDTH", vehicleConfigDetDto.getTireWidth());
				PopulateDBParameter(parameters[i++],
					"TIRE_RATING", vehicleConfigDetDto.getTireRating());
				PopulateDBParameter(parameters[i++],
					"REQ_AXLE_WGT", vehicleConfigDetDto.getAxleWeight());
				PopulateDBParameter(parameters[i++],
					"INTER_AXLE_SPACING", vehicleConfigDetDto.getAxleSpacing());
				PopulateDBParameter(parameters[i++],
					"LAST_UPD_TS", vehicleConfigDetDto.getLastUpdTs());
				PopulateDBParameterToUpper(parameters[i++],
					"LAST_UPD_USERID", vehicleConfigDetDto.getLastUpdUserId());
				cmd.Parameters.AddRange(parameters);
				// If no row has the given key, nothing changes and no error is raised, since the
				// affected-row count is discarded; a caller cannot tell from this method whether a
				// row was updated.
				cmd.ExecuteNonQuery();
			}
			catch (DbException e)
			{
				// As in the insert, only DbException is logged and wrapped here; other exceptions
				// leave the method unchanged while the finally block still closes what was opened.
				logger.fatal("Exception in VehicleConfigurationDetDaoDb2sp.updateVehicleConfigurationDetDto()" + "-Data[" + StringUtil.InvokeMethods(vehicleConfigDetDto)+ "]" + e.Message, e);
				throw new DaoException("Exception in VehicleConfigurationDetDaoDb2sp.updateVehicleConfigurationDetDto():"
					+ e.Message, e);
			}
			finally
			{
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (connection != null)
				{
					connection.Close();
				}
			}

			logger.debug("Ending of VehicleConfigurationDetDaoDb2sp.updateVehicleConfigurationDetDto()");

		}

		/// <summary>
		/// Get vehicle configuration details for a given permit.
		/// </summary>
		/// <returns>List<VehicleConfigurationDetDto></returns>
		public List<VehicleConfigurationDetDto> getVehicleConfigurationDetDtoList(
		   int accountNbr, string permitCD, short permitYear, int seqNbr, short suppNbr)
		{
			logger.debug("Entering in VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDtoList()");

			// Created before the query runs, so when no rows match the caller gets an empty list
			// rather than null.
			List<VehicleConfigurationDetDto> dtoList = new List<VehicleConfigurationDetDto>();
			DbConnection connection = null;
			DbCommand cmd = null;
			DbDataReader dr = null;

			Dictionary<string, object> paraKeysAndValues = new Dictionary<string, object>();
			paraKeysAndValues.Add("accountNbr", accountNbr);
			paraKeysAndValues.Add("permitCD", permitCD);
			paraKeysAndValues.Add("permitYear", permitYear);
			paraKeysAndValues.Add("seqNbr", seqNbr);
			paraKeysAndValues.Add("suppNbr", suppNbr);

			try
			{
				connection = getDatabaseConnection();
				
				// Create the command
				cmd = CreateDBCommand(connection, GET_ALL_MCS_PERMIT_VEH_CONFIG_DET_DTO );
				// Five slots, for the five key columns of the list query; AXLE_SEQ_NBR is not
				// bound, which is what lets every axle row under the permit come back.
				DbParameter[] parameters = CreateDBParameter(cmd, 5);

				PopulateDBParameter(parameters[0], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(parameters[1], "PERMIT_CD", permitCD);
				PopulateDBParameter(parameters[2], "PERMIT_CCYY", permitYear);
				PopulateDBParameter(parameters[3], "SEQ_NBR", seqNbr);
				PopulateDBParameter(parameters[4], "SUP_NBR", suppNbr);

				cmd.Parameters.AddRange(parameters);
				dr = cmd.ExecuteReader();
				// Each row is turned into its own dto while the reader is positioned on it, and
				// the dtos are appended in the order the reader returns them.
				while (dr.Read())
				{
					dtoList.Add(rsToDto(dr));
				}
			}
			catch (Exception e)
			{
				// Any exception met while reading, including one raised partway through the rows,
				// is logged and rethrown, so a partial list is never returned.
				logger.fatal("Exception in VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDtoList()" + "-Data[" + StringUtil.GiveStringOfParas(paraKeysAndValues) + "] " + e.Message, e);
				throw new DaoException("Exception in VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDtoList()" + e.Message, e);
			}
			finally
			{
				// The reader is closed before the command is disposed and the connection closed,
				// matching the release order in getVehicleConfigurationDetDto.
				if (dr != null)
				{
					dr.Close();
				}
				if (cmd != null)
				{
					cmd.Dispose();
				}
				if (connection != null)
				{
					connection.Close();
				}
			}

			logger.debug("Ending of VehicleConfigurationDetDaoDb2sp.getVehicleConfigurationDetDtoList()");
			// Returned only after the finally block has run, so the reader, command and connection
			// are already closed when the caller receives the list.
			return dtoList;
		}
    }
}
