/*
 * Stores and reads rows of the MCS_IR_COR_ORI_VEH table, keyed by COR_UID, VEH_ID and SEQ_NBR,
 * through an IDao helper that supplies connections, commands, parameters and typed column reads.
 * Each public method opens its own connection, builds a command from one of four static SQL texts,
 * binds its parameters and runs it. It then disposes the command and closes the connection in a
 * finally block. insert and update share setStatement, which binds all 28 DTO values, while delete
 * and get bind only the three key values. get maps the first matching row back into a DTO through
 * rsToDto.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Interface;
using IRPDataLayer.ErrorCorrection.Dao.Sql;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{

	/// <summary>
	/// Uses the fields _daoImpl, logger and _isInitialized and the SCHEMA_TRANS value without
	/// declaring them here, so they come from BasicDao. All database access goes through _daoImpl,
	/// so the class needs no provider-specific code.
	/// </summary>
	public class CorrectionOriginalVehicleDaoSql : BasicDao, CorrectionOriginalVehicleDao
	{

		/// <summary>
		/// The IDao passed in is kept for the life of the object and used by every method,
		/// including rsToDto, so it must not be null.
		/// </summary>
		public CorrectionOriginalVehicleDaoSql(IDao daoImpl)
		{
			_daoImpl = daoImpl;
			logger = new AppLogger(typeof(CorrectionOriginalVehicleDaoSql));
			// Marks the object as ready once the helper and logger are in place. Nothing in this
			// class reads the flag.
			_isInitialized = true;
		}

		/// <summary>
		/// Performs the insert operation
		/// </summary>
		/// <param name="correctionVehicleDto">CorrectionVehicleDto</param>
		/// <exception cref="Exception"> throws Exception </exception>
		public void insert(CorrectionVehicleDto correctionVehicleDto)
		{
			logger.debug("Entering CorrectionOriginalVehicleDaoSql.insert()");
			IDbConnection dbConn = null;
			IDbCommand cmdInsert = null;
			try
			{
				// Each call gets its own connection and gives it back in finally, so no connection
				// or command is shared between calls or kept on the object.
				dbConn = _daoImpl.getDatabaseConnection();
				cmdInsert = _daoImpl.CreateIDbCommand(dbConn , SQL_IN_COR_ORI_VEH);
				// A null method name selects the branch of setStatement that binds the full set of
				// 28 values, which the insert text needs.
				setStatement(null, cmdInsert, correctionVehicleDto);
				cmdInsert.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				// Logs the DTO's contents along with the error so the failing row can be seen in
				// the log. The DTO is only read here, never changed.
				logger.fatal("Exception in  CorrectionOriginalVehicleDaoSql.insert()"
					+ "-Data[" +
					SerializationUtil.InvokeMethods(correctionVehicleDto) 							+ "]" + e.Message);
				// Callers receive a plain Exception whose message names this method and repeats
				// the original message. The original exception stays reachable as the inner
				// exception.
				throw new Exception("Exception @ CorrectionOriginalVehicleDaoSql.insert()" + "@" + e.Message,e);
			}
			finally
			{
				if (cmdInsert != null) cmdInsert.Dispose();
				if (dbConn != null) dbConn.Close(); //Return to Connection Pool
			}
			logger.debug("Exiting CorrectionOriginalVehicleDaoSql.insert()");
		}

		/// <summary>
		/// Performs the update operation
		/// </summary>
		/// <param name="correctionVehicleDto">CorrectionVehicleDto</param>
		/// <exception cref="Exception"> throws Exception </exception>
		public void update(CorrectionVehicleDto correctionVehicleDto)
		{
			logger.debug("Entering CorrectionOriginalVehicleDaoSql.update()");
			IDbConnection dbConn = null;
			IDbCommand cmdUpdate = null;
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				cmdUpdate = _daoImpl.CreateIDbCommand(dbConn , SQL_UP_COR_ORI_VEH);
				// Reuses the same 28-value set as insert. The update text assigns 25 columns and
				// uses the other three, the key values, in its WHERE clause.
				setStatement(null, cmdUpdate, correctionVehicleDto);
				// The affected-row count is not checked, so a key that matches no row changes
				// nothing and raises no error.
				cmdUpdate.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleDaoSql.update()"
					+ "-Data[" +
					SerializationUtil.InvokeMethods(correctionVehicleDto) 							+ "]" + e.Message);
				throw new Exception("Exception @ CorrectionOriginalVehicleDaoSql.update()" + "@" + e.Message,e);
			}
			finally
			{
				if (cmdUpdate != null) cmdUpdate.Dispose();
				if (dbConn != null) dbConn.Close(); //Return to Connection Pool
			}
			logger.debug("Exiting CorrectionOriginalVehicleDaoSql.update()");
		}

		/// <summary>
		/// Performs the delete operation based on primary keys
		/// </summary>

		/// <param name="corUid">int</param>
		/// <param name="vehId">int</param>
		/// <param name="seqNo">int</param>
		/// <exception cref="Exception"> throws Exception </exception>
		public void delete(int corUid, int vehId, int seqNo)
		{
			logger.debug("Entering CorrectionOriginalVehicleDaoSql.delete()");
			IDbConnection dbConn = null;
			IDbCommand cmdDelete = null;
			// The map is built before the try block so the catch block can log the key values. For
			// example, delete(5, 12, 1) logs corUid 5, vehId 12 and seqNo 1. The map is used only
			// for logging; the command gets its values from the parameter array below.
			Dictionary<string,object> paraMap = new Dictionary<string,object>();
			paraMap.Add("corUid", corUid);
			paraMap.Add("vehId", vehId);
			paraMap.Add("seqNo", seqNo);
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				cmdDelete = _daoImpl.CreateIDbCommand(dbConn , SQL_DEL_COR_ORI_VEH);
				// Asks the helper for exactly three parameters, one for each placeholder in the
				// delete text. The names given below must match those placeholders.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmdDelete,3);
				_daoImpl.PopulateIDbDataParameter(paramArray[0],"COR_UID_IN", corUid);
				_daoImpl.PopulateIDbDataParameter(paramArray[1],"VEH_ID_IN", vehId);
				_daoImpl.PopulateIDbDataParameter(paramArray[2],"SEQ_NBR_IN", seqNo);
				_daoImpl.AddRange(cmdDelete,paramArray);
				// As with update, a key that matches no row deletes nothing and is not reported.
				cmdDelete.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleDaoSql.delete()"
					+ "-Data[" +
					SerializationUtil.GiveStringOfParas(paraMap) + "]" + e.Message);
				throw new Exception("Exception @ CorrectionOriginalVehicleDaoSql.delete()" + "@" + e.Message,e);
			}
			finally
			{
				if (cmdDelete != null) cmdDelete.Dispose();
				if (dbConn != null) dbConn.Close(); //Return to Connection Pool
			}
			logger.debug("Exiting CorrectionOriginalVehicleDaoSql.delete()");
		}

		/// <summary>
		/// Performs the select operation based on primary keys
		/// </summary>

		/// <param name="corUid">int</param>
		/// <param name="vehId">int</param>
		/// <param name="seqNo">int</param>
		/// <returns>CorrectionVehicleDto dto</returns>		/// <exception cref="Exception"> throws Exception </exception>
		public CorrectionVehicleDto get(int corUid, int vehId, int seqNo)
		{
			logger.debug("Entering CorrectionOriginalVehicleDaoSql.get()");
			IDbConnection dbConn = null;
			IDbCommand cmdSelect = null;
			IDataReader rsObj = null;
			// Stays null unless a row is found, so callers get null rather than an exception when
			// the key is absent.
			CorrectionVehicleDto correctionVehicleDto = null;
			Dictionary<string,object> paraMap = new Dictionary<string,object>();
			paraMap.Add("corUid", corUid);
			paraMap.Add("vehId", vehId);
			paraMap.Add("seqNo", seqNo);
			try
			{
				dbConn = _daoImpl.getDatabaseConnection();
				cmdSelect = _daoImpl.CreateIDbCommand(dbConn , SQL_GET_COR_ORI_VEH);
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(cmdSelect,3);
				_daoImpl.PopulateIDbDataParameter(paramArray[0],"COR_UID_IN", corUid);
				_daoImpl.PopulateIDbDataParameter(paramArray[1],"VEH_ID_IN", vehId);
				_daoImpl.PopulateIDbDataParameter(paramArray[2],"SEQ_NBR_IN", seqNo);
				_daoImpl.AddRange(cmdSelect,paramArray);
				rsObj = cmdSelect.ExecuteReader();
				// Reads at most one row. Because the WHERE clause matches on all three key
				// columns, any further rows would be ignored.
				if (rsObj.Read())
				{
					// rsToDto reads from the reader's current row, so it must be called only after
					// Read() has returned true.
					correctionVehicleDto = rsToDto(rsObj);
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  CorrectionOriginalVehicleDaoSql.get()"
					+ "-Data[" +
					SerializationUtil.GiveStringOfParas(paraMap) + "]" + e.Message);
				throw new Exception("Exception @ CorrectionOriginalVehicleDaoSql.get()" + "@" + e.Message,e);
			}
			finally
			{
				// The reader is closed before its command is disposed and its connection closed,
				// the reverse of the order in which they were created.
				if (rsObj != null) rsObj.Close();
				if (cmdSelect != null) cmdSelect.Dispose();
				if (dbConn != null) dbConn.Close(); //Return to Connection Pool
			}
			logger.debug("Exiting CorrectionOriginalVehicleDaoSql.get()");
			// Returns null when no row matched the three keys.
			return correctionVehicleDto;
		}

		///<summary>
		///Copies the value from an IDataReader to CorrectionVehicleDto
		///</summary>

		///<param name="rs">IDataReader rs</param>
		///<returns>CorrectionVehicleDto populated from the database result set.</returns>
		public CorrectionVehicleDto rsToDto(IDataReader rs)
		{
			CorrectionVehicleDto correctionVehicleDto = null;
			if (rs != null)
			{
				correctionVehicleDto = new CorrectionVehicleDto();
				// The column names here must match the table's columns, because the query selects
				// * and the values are looked up by name.
				int iCorUid = _daoImpl.getIntValue(rs,"COR_UID");
				correctionVehicleDto.setCorUid(iCorUid);
				int vehId = _daoImpl.getIntValue(rs,"VEH_ID"); 
				string vin = _daoImpl.getStringValue(rs,"VIN_ID"); 
				string modelCcYy = _daoImpl.getStringValue(rs,"MODEL_CCYY"); 
				short axles = _daoImpl.getShortValue(rs,"AXLES"); 
				short combinedAxles = _daoImpl.getShortValue(rs,"COMBINED_AXLES"); 
				short seats = _daoImpl.getShortValue(rs,"SEATS"); 
				int unladenWgt = _daoImpl.getIntValue(rs,"UNLADEN_WGT"); 
				string color = _daoImpl.getStringValue(rs,"COLOR"); 
				string modelMakeInd = _daoImpl.getStringValue(rs,"MODEL_MAKE_IND"); 
				string fuelTypeInd = _daoImpl.getStringValue(rs,"FUEL_TYPE_IND"); 
				string bodyStyleInd = _daoImpl.getStringValue(rs,"BODY_STYLE_IND"); 
				DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs,"VEH_SRVC_TS"); 
				DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs,"LAST_UPD_TS"); 
				string lastUpdUserId = _daoImpl.getStringValue(rs,"LAST_UPD_USERID"); 
				int seqNo = _daoImpl.getIntValue(rs,"SEQ_NBR");
				correctionVehicleDto.setVehId(vehId);
				// Trims the VIN as it is read. setStatement trims it the same way before writing,
				// so stored and loaded VINs compare alike.
				correctionVehicleDto.setVin((vin).Trim());
				correctionVehicleDto.setModelCcYy(modelCcYy);
				correctionVehicleDto.setAxles(axles);
				correctionVehicleDto.setCombinedAxles(combinedAxles);
				correctionVehicleDto.setSeats(seats);
				correctionVehicleDto.setUnladenWgt(unladenWgt);
				correctionVehicleDto.setColor(color);
				correctionVehicleDto.setModelMakeInd(modelMakeInd);
				correctionVehicleDto.setFuelTypeInd(fuelTypeInd);
				correctionVehicleDto.setBodyStyleInd(bodyStyleInd);
				correctionVehicleDto.setVehicleSrvcTs(vehSrvcTs);
				correctionVehicleDto.setLastUpdTs(lastUpdTs);
				correctionVehicleDto.setLastUpdUserId(lastUpdUserId);
				correctionVehicleDto.setSeqNo(seqNo);
				// The values from SHARED_F onward are read and set directly, without the
				// intermediate local variables used for the earlier columns.
				string sharedF = _daoImpl.getStringValue(rs,"SHARED_F");
				correctionVehicleDto.setSharedF(sharedF);
				correctionVehicleDto.setPhoenixVehId(_daoImpl.getIntValue(rs,"PHX_VEH_ID"));
				// These DTO members are set through properties rather than setter methods. The
				// matching reads in setStatement use the same properties.
				correctionVehicleDto.CylindersN = _daoImpl.getShortValue(rs,"CYLINDERS_N");
				correctionVehicleDto.ModelMakeOtherDesc = _daoImpl.getStringValue(rs,"MODEL_MAKE_OTHER_DESC");
				correctionVehicleDto.LcsVehicleStatus = _daoImpl.getStringValue(rs,"LCS_VEHICLE_STATUS");
				correctionVehicleDto.ModelModelInd = _daoImpl.getStringValue(rs,"MODEL_MODEL_IND");
				correctionVehicleDto.OfficeId = _daoImpl.getStringValue(rs,"OFFICE_ID");
				correctionVehicleDto.LcsBodyType = _daoImpl.getStringValue(rs,"LCS_BODY_TYPE");
				correctionVehicleDto.NADAInd = _daoImpl.getStringValue(rs,"NADA_IND");
				correctionVehicleDto.WheelBase = _daoImpl.getShortValue(rs,"WHEELBASE");
				correctionVehicleDto.WorkStationId = _daoImpl.getStringValue(rs,"WORKSTATION_ID");
				correctionVehicleDto.LcsVehicleBrand = _daoImpl.getStringValue(rs,"LCS_VEHICLE_BRAND");
			} //end if
			return correctionVehicleDto;
		} //end

		/// <summary>
		/// Sets the statement of PreparedStatement pStmt
		/// with the values from the DTO
		/// 
		/// </summary>
		/// <param name="methodName">String</param>
		/// <param name="pStmt">PreparedStatement</param>
		/// <param name="mcsIrCorOriVehDto">CorrectionVehicleDto</param>
		/// <exception cref="Exception"> throws Exception</exception>
		private void setStatement(string methodName, IDbCommand pStmt, CorrectionVehicleDto mcsIrCorOriVehDto) 
		{
			// Only a null method name binds anything. Both callers in this class pass null.
			if (methodName != null) {
			} else {
				// The array size must equal the number of Populate calls below. Adding a column
				// therefore means raising this count, adding a Populate line and changing both SQL
				// texts.
				IDbDataParameter[] paramArray = _daoImpl.CreateIDbDataParameter(pStmt,28);
				// ctr is post-incremented on each call, so it fills entries 0 to 27 in turn and
				// ends at 28. That equals the array size, so no entry is left unset.
				int ctr=0;
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"COR_UID_IN", mcsIrCorOriVehDto.getCorUid());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"VEH_ID_IN", mcsIrCorOriVehDto.getVehId());
				// The VIN is trimmed before binding, matching the trim applied when rows are read
				// back.
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++], "VIN_ID_IN", mcsIrCorOriVehDto.getVin().Trim());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"SEQ_NBR_IN", mcsIrCorOriVehDto.getSeqNo());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"MODEL_CCYY_IN", mcsIrCorOriVehDto.getModelCcYy());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"AXLES_IN", mcsIrCorOriVehDto.getAxles());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"COMBINED_AXLES_IN", mcsIrCorOriVehDto.getCombinedAxles());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"SEATS_IN", mcsIrCorOriVehDto.getSeats());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"UNLADEN_WGT_IN", mcsIrCorOriVehDto.getUnladenWgt());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"COLOR_IN", mcsIrCorOriVehDto.getColor());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"MODEL_MAKE_IND_IN", mcsIrCorOriVehDto.getModelMakeInd());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"FUEL_TYPE_IND_IN", mcsIrCorOriVehDto.getFuelTypeInd());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"BODY_STYLE_IND_IN", mcsIrCorOriVehDto.getBodyStyleInd());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"VEH_SRVC_TS_IN", mcsIrCorOriVehDto.getVehicleSrvcTs());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"LAST_UPD_TS_IN", mcsIrCorOriVehDto.getLastUpdTs());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"LAST_UPD_USERID_IN", mcsIrCorOriVehDto.getLastUpdUserId());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"SHARED_F_IN", mcsIrCorOriVehDto.getSharedF());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"PHX_VEH_ID_IN", mcsIrCorOriVehDto.getPhoenixVehId());
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"CYLINDERS_N_IN", mcsIrCorOriVehDto.CylindersN);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"MODEL_MAKE_OTHER_DESC_IN", mcsIrCorOriVehDto.ModelMakeOtherDesc);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"LCS_VEHICLE_STATUS_IN", mcsIrCorOriVehDto.LcsVehicleStatus);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"MODEL_MODEL_IND_IN", mcsIrCorOriVehDto.ModelModelInd);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"OFFICE_ID_IN", mcsIrCorOriVehDto.OfficeId);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"LCS_BODY_TYPE_IN", mcsIrCorOriVehDto.LcsBodyType);
				// These four parameters are named without the _IN suffix, matching the @NADA_IND,
				// @WHEELBASE, @WORKSTATION_ID and @LCS_VEHICLE_BRAND placeholders in both SQL
				// texts. Renaming either side alone would break the bind.
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"NADA_IND", mcsIrCorOriVehDto.NADAInd);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"WHEELBASE", mcsIrCorOriVehDto.WheelBase);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"WORKSTATION_ID", mcsIrCorOriVehDto.WorkStationId);
				_daoImpl.PopulateIDbDataParameter(paramArray[ctr++],"LCS_VEHICLE_BRAND", mcsIrCorOriVehDto.LcsVehicleBrand);
				// The parameters are attached only after all 28 have been filled, so the command
				// never holds a partly built set.
				_daoImpl.AddRange(pStmt,paramArray);
			}
		}

		/////////////////////
		// STATIC VARIABLE //
		/////////////////////
		private static string SQL_IN_COR_ORI_VEH = "Insert into " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH\r\n            (COR_UID,\r\n            VEH_ID,                                                                        \r\n            VIN_ID,                                                                        \r\n            SEQ_NBR,                                                                       \r\n            MODEL_CCYY,                                                                    \r\n            AXLES,                                                                         \r\n            COMBINED_AXLES,                                                                \r\n            SEATS,                                                                         \r\n            UNLADEN_WGT,                                                                   \r\n            COLOR,                                                                         \r\n            MODEL_MAKE_IND,                                                                \r\n            FUEL_TYPE_IND,                                                                 \r\n            BODY_STYLE_IND,                                                                \r\n            VEH_SRVC_TS,                                                                   \r\n            LAST_UPD_TS,                                                                   \r\n            LAST_UPD_USERID,                                                               \r\n            SHARED_F,                                                                      \r\n            PHX_VEH_ID,\r\n            CYLINDERS_N,\r\n            MODEL_MAKE_OTHER_DESC,\r\n            LCS_VEHICLE_STATUS,\r\n            MODEL_MODEL_IND,\r\n            OFFICE_ID, \r\n            LCS_BODY_TYPE,\r\n            NADA_IND,\r\n            WHEELBASE,WORKSTATION_ID,\r\n            LCS_VEHICLE_BRAND)   \r\nVALUES     ( @COR_UID_IN,\r\n\t\t\t\t@VEH_ID_IN,\r\n\t\t\t\t@VIN_ID_IN,\r\n\t\t\t\t@SEQ_NBR_IN,\r\n\t\t\t\t@MODEL_CCYY_IN,\r\n\t\t\t\t@AXLES_IN,\r\n\t\t\t\t@COMBINED_AXLES_IN,\r\n\t\t\t\t@SEATS_IN,\r\n\t\t\t\t@UNLADEN_WGT_IN,\r\n\t\t\t\t@COLOR_IN,\r\n\t\t\t\t@MODEL_MAKE_IND_IN,\r\n\t\t\t\t@FUEL_TYPE_IND_IN,\r\n\t\t\t\t@BODY_STYLE_IND_IN,\r\n\t\t\t\t@VEH_SRVC_TS_IN,\r\n\t\t\t\t@LAST_UPD_TS_IN,\r\n\t\t\t\t@LAST_UPD_USERID_IN,\r\n\t\t\t\t@SHARED_F_IN,\r\n\t\t\t\t@PHX_VEH_ID_IN,\r\n\t\t\t\t@CYLINDERS_N_IN,\r\n\t\t\t\t@MODEL_MAKE_OTHER_DESC_IN,\r\n\t\t\t\t@LCS_VEHICLE_STATUS_IN,\r\n\t\t\t\t@MODEL_MODEL_IND_IN,\r\n\t\t\t\t@OFFICE_ID_IN,\r\n\t\t\t\t@LCS_BODY_TYPE_IN,\r\n\t\t\t\t@NADA_IND,\r\n\t\t\t\t@WHEELBASE, @WORKSTATION_ID,\r\n                @LCS_VEHICLE_BRAND)";
		/// <summary>
		/// Sets 25 columns and matches the row on COR_UID, VEH_ID and SEQ_NBR, so the three key
		/// values identify the row but are never changed by an update.
		/// </summary>
		private static string SQL_UP_COR_ORI_VEH = " UPDATE " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH SET \r\n                            VIN_ID = @VIN_ID_IN,\r\n                            MODEL_CCYY = @MODEL_CCYY_IN , \r\n                            AXLES = @AXLES_IN ,\r\n                            COMBINED_AXLES = @COMBINED_AXLES_IN, \r\n                            SEATS = @SEATS_IN, \r\n                            UNLADEN_WGT = @UNLADEN_WGT_IN, \r\n                            COLOR = @COLOR_IN, \r\n                            MODEL_MAKE_IND = @MODEL_MAKE_IND_IN, \r\n                            FUEL_TYPE_IND = @FUEL_TYPE_IND_IN, \r\n                            BODY_STYLE_IND = @BODY_STYLE_IND_IN, \r\n                            VEH_SRVC_TS = @VEH_SRVC_TS_IN, \r\n                            LAST_UPD_TS = @LAST_UPD_TS_IN, \r\n                            LAST_UPD_USERID = @LAST_UPD_USERID_IN, \r\n                            SHARED_F = @SHARED_F_IN, \r\n                            PHX_VEH_ID= @PHX_VEH_ID_IN,\r\n                            LCS_BODY_TYPE= @LCS_BODY_TYPE_IN,\r\n                            MODEL_MAKE_OTHER_DESC= @MODEL_MAKE_OTHER_DESC_IN,\r\n                            LCS_VEHICLE_STATUS= @LCS_VEHICLE_STATUS_IN,\r\n                            CYLINDERS_N= @CYLINDERS_N_IN,\r\n                            OFFICE_ID= @OFFICE_ID_IN,\r\n                            NADA_IND= @NADA_IND,\r\n                            WHEELBASE= @WHEELBASE,\r\n                            MODEL_MODEL_IND= @MODEL_MODEL_IND_IN,WORKSTATION_ID= @WORKSTATION_ID,\r\n                            LCS_VEHICLE_BRAND = @LCS_VEHICLE_BRAND\r\n                            WHERE  COR_UID = @COR_UID_IN  \r\n                                And VEH_ID = @VEH_ID_IN  \r\n                                And SEQ_NBR = @SEQ_NBR_IN ";
		/// <summary>
		/// Removes the single row identified by the three key values, which delete binds through
		/// the COR_UID_IN, VEH_ID_IN and SEQ_NBR_IN parameters.
		/// </summary>
		private static string SQL_DEL_COR_ORI_VEH = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH \r\n                     WHERE COR_UID = @COR_UID_IN \r\n                     AND VEH_ID = @VEH_ID_IN \r\n                     And SEQ_NBR = @SEQ_NBR_IN ";
		/// <summary>
		/// Selects every column, so rsToDto sees all the names it reads. Any column added to the
		/// table also arrives here unread.
		/// </summary>
		private static string SQL_GET_COR_ORI_VEH = " SELECT * FROM " + SCHEMA_TRANS + ".MCS_IR_COR_ORI_VEH \r\n                     WHERE  COR_UID = @COR_UID_IN \r\n                     AND VEH_ID = @VEH_ID_IN \r\n                     And SEQ_NBR = @SEQ_NBR_IN ";


	} //end CorrectionOriginalVehicleDaoSql
} //end namespace
