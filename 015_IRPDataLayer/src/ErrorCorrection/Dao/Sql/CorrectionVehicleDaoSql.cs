/*
 * Stores, changes and reads the vehicle rows of a correction in MCS_IR_COR_VEH, keyed by
 * correction id, vehicle id and sequence number. It also searches fleet vehicles, joined to their
 * vehicle and registration rows, for one account, fleet and expiration year and month. Each public
 * method takes the same path: it gets a connection from the injected IDao, builds a command from a
 * static SQL string, creates a parameter array of fixed size, fills each slot by name, attaches
 * the array, executes, and closes reader, command and connection in finally. Insert and update
 * share setStatement, which binds all 28 row values, and a fetched row becomes a DTO through
 * rsToDto. Failures are logged with the call's inputs, then rethrown wrapped in a new Exception
 * that keeps the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{

    /// <summary>
    /// Between calls this keeps only the injected IDao and the logger. Every method opens its own
    /// connection and closes it before it returns, so no command or reader outlives a single call.
    /// </summary>
    public class CorrectionVehicleDaoSql : BasicDao, CorrectionVehicleDao
    {
        /// <summary>
        /// Stores the IDao that does all connection, command, parameter and column-reading work
        /// below, and creates a logger tagged with this type. This is the only constructor, so that
        /// work is never done without an IDao.
        /// </summary>
        public CorrectionVehicleDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new AppLogger(typeof(CorrectionVehicleDaoSql));
            _isInitialized = true;
        }

	    /// <summary>
	    /// SCHEMA_TRANS is joined into the string when the type is initialized, so the schema
	    /// prefix is fixed for the life of the process. The three key columns in the WHERE clause
	    /// are bound by the get method under exactly these placeholder names.
	    /// </summary>
	    private static string SQL_GET_COR_VEH = @" SELECT * FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH 
                 WHERE  COR_UID = @COR_UID_IN 
                 AND VEH_ID = @VEH_ID_IN  
                 And SEQ_NBR = @SEQ_NBR_IN  ";

	    /// <summary>
	    /// Lists 28 columns against 28 placeholders in the same order. setStatement creates exactly
	    /// 28 parameters whose names must match these placeholders, so adding a column here means
	    /// adding a parameter there and raising its array size. The last four placeholders have no
	    /// _IN suffix, and setStatement uses the same bare names.
	    /// </summary>
	    private static string SQL_IN_COR_VEH = @"INSERT INTO " + SCHEMA_TRANS + @".MCS_IR_COR_VEH
                             (COR_UID,
                              VEH_ID,                                                                        
                              VIN_ID,                                                                        
                              SEQ_NBR,                                                                       
                              MODEL_CCYY,                                                                    
                              AXLES,                                                                         
                              COMBINED_AXLES,                                                                
                              SEATS,                                                                         
                              UNLADEN_WGT,                                                                   
                              COLOR,                                                                         
                              MODEL_MAKE_IND,                                                                
                              FUEL_TYPE_IND,                                                                 
                              BODY_STYLE_IND,                                                                
                              VEH_SRVC_TS,                                                                   
                              LAST_UPD_TS,                                                                   
                              LAST_UPD_USERID,                                                               
                              SHARED_F,                                                                      
                              PHX_VEH_ID,
                              CYLINDERS_N,
                              MODEL_MAKE_OTHER_DESC,
                              LCS_VEHICLE_STATUS,
                              MODEL_MODEL_IND,
                              OFFICE_ID, 
                              LCS_BODY_TYPE,
                              NADA_IND,
                              WHEELBASE,WORKSTATION_ID,LCS_VEHICLE_BRAND)   
                 VALUES     ( @COR_UID_IN,
				@VEH_ID_IN,
				@VIN_ID_IN,
				@SEQ_NBR_IN,
				@MODEL_CCYY_IN,
				@AXLES_IN,
				@COMBINED_AXLES_IN,
				@SEATS_IN,
				@UNLADEN_WGT_IN,
				@COLOR_IN,
				@MODEL_MAKE_IND_IN,
				@FUEL_TYPE_IND_IN,
				@BODY_STYLE_IND_IN,
				@VEH_SRVC_TS_IN,
				@LAST_UPD_TS_IN,
				@LAST_UPD_USERID_IN,
				@SHARED_F_IN,
				@PHX_VEH_ID_IN,
				@CYLINDERS_N_IN,
				@MODEL_MAKE_OTHER_DESC_IN,
				@LCS_VEHICLE_STATUS_IN,
				@MODEL_MODEL_IND_IN,
				@OFFICE_ID_IN,
				@LCS_BODY_TYPE_IN,
				@NADA_IND,
				@WHEELBASE, @WORKSTATION_ID, @LCS_VEHICLE_BRAND)";

        /// <summary>
        /// Rewrites every non-key column of one row and reuses the 28 parameters from setStatement.
        /// COR_UID_IN, VEH_ID_IN and SEQ_NBR_IN appear only in the WHERE clause, so they pick the
        /// row to change rather than setting values.
        /// </summary>
        private static string SQL_UP_COR_VEH = @" UPDATE " + SCHEMA_TRANS + @".MCS_IR_COR_VEH SET 
                            VIN_ID = @VIN_ID_IN,
                            MODEL_CCYY = @MODEL_CCYY_IN , 
                            AXLES = @AXLES_IN ,
                            COMBINED_AXLES = @COMBINED_AXLES_IN, 
                            SEATS = @SEATS_IN, 
                            UNLADEN_WGT = @UNLADEN_WGT_IN, 
                            COLOR = @COLOR_IN, 
                            MODEL_MAKE_IND = @MODEL_MAKE_IND_IN, 
                            FUEL_TYPE_IND = @FUEL_TYPE_IND_IN, 
                            BODY_STYLE_IND = @BODY_STYLE_IND_IN, 
                            VEH_SRVC_TS = @VEH_SRVC_TS_IN, 
                            LAST_UPD_TS = @LAST_UPD_TS_IN, 
                            LAST_UPD_USERID = @LAST_UPD_USERID_IN, 
                            SHARED_F = @SHARED_F_IN, 
                            PHX_VEH_ID= @PHX_VEH_ID_IN,
                            LCS_BODY_TYPE= @LCS_BODY_TYPE_IN,
                            MODEL_MAKE_OTHER_DESC= @MODEL_MAKE_OTHER_DESC_IN,
                            LCS_VEHICLE_STATUS= @LCS_VEHICLE_STATUS_IN,
                            CYLINDERS_N= @CYLINDERS_N_IN,
                            OFFICE_ID= @OFFICE_ID_IN,
                            NADA_IND= @NADA_IND,
                            WHEELBASE= @WHEELBASE,
                            MODEL_MODEL_IND= @MODEL_MODEL_IND_IN,WORKSTATION_ID= @WORKSTATION_ID,
                            LCS_VEHICLE_BRAND=@LCS_VEHICLE_BRAND
                            WHERE  COR_UID = @COR_UID_IN  
                                And VEH_ID = @VEH_ID_IN  
                                And SEQ_NBR = @SEQ_NBR_IN ";

        /// <summary>
        /// Removes at most the rows matching all three key values. Compare the statement below,
        /// which keys on the correction id alone.
        /// </summary>
        private static string SQL_DEL_COR_VEH = @" DELETE FROM " + SCHEMA_TRANS + @".MCS_IR_COR_VEH 
                     WHERE COR_UID = @COR_UID_IN 
                     AND VEH_ID = @VEH_ID_IN 
                         And SEQ_NBR = @SEQ_NBR_IN ";

        /// <summary>
        /// Removes every vehicle row of one correction, whatever its vehicle id or sequence number.
        /// </summary>
        private static string SQL_DEL_COR_VEH_DETAILS = " DELETE FROM " + SCHEMA_TRANS + ".MCS_IR_COR_VEH WHERE COR_UID = @COR_UID_IN ";

        #region getVehicleByCorUidAndVehIdAndSeqNo()
        /// <summary>
        /// Looks up one correction vehicle by its three-part key. It returns null when no row
        /// matches, and otherwise the DTO built by rsToDto from the first row.
        /// </summary>
        public CorrectionVehicleDto get(int corUid, int vehId, int seqNo)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.get()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            CorrectionVehicleDto vehDto = null;

            // Used only to serialize the inputs into the fatal log message when something fails.
            // The inputs are bound to the SQL separately below.
            Dictionary<String, Object> paraList = new Dictionary<string, object>();
            paraList.Add("corUid", corUid);
            paraList.Add("vehId", vehId);
            paraList.Add("seqNo", seqNo);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_GET_COR_VEH);
                // The array size of three matches the three placeholders in SQL_GET_COR_VEH; each
                // slot gets its name from PopulateIDbDataParameter.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd,3);
                //Fill the parameters
                _daoImpl.PopulateIDbDataParameter(dbParms[0], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParms[1], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(dbParms[2], "SEQ_NBR_IN", seqNo);

                _daoImpl.AddRange(cmd, dbParms);
                rs = cmd.ExecuteReader();
                // Only one Read is made. Any further rows for the same key are not read, so the
                // result reflects the first row the database returns.
                if (rs.Read())
                {
                    vehDto = new CorrectionVehicleDto();
                    vehDto = rsToDto(rs);
                }
            }
            catch (Exception se)
            {
                // Logs the three inputs through paraList. The new Exception below keeps the
                // original as its inner exception, so callers see one wrapped exception type
                // whatever the cause was.
                logger.fatal("Exception in  CorrectionVehicleDaoSql.get() -Data[" + SerializationUtil.GiveStringOfParas(paraList) + "] Exception @ " + se);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.get() @ " + se.Message, se);
            }
            finally
            {
                // Closes resources in reverse order of opening. A failure here is rethrown from
                // the finally block, and by C# rules it replaces any exception that was already on
                // its way out of the try.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception e)
                {
                    throw e;
                }
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.get()");
            return vehDto;
        }
        #endregion getVehicleByCorUidAndVehIdAndSeqNo()

        #region rsToDto()
        /// <summary>
        /// Copies one current reader row into a new CorrectionVehicleDto. Each column is read by
        /// name through the IDao helpers, so the column order of SELECT * does not matter, but
        /// every named column must exist in the result.
        /// </summary>
        private CorrectionVehicleDto rsToDto(IDataReader rs)
        {
            CorrectionVehicleDto vehicleDto = new CorrectionVehicleDto();
            // With a null reader this returns a DTO with default values rather than null.
            if (rs != null)
            {
                vehicleDto = new CorrectionVehicleDto();

                int intData = _daoImpl.getIntValue(rs, "COR_UID");
                vehicleDto.setCorUid(intData);

                int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                string vin = _daoImpl.getStringValue(rs, "VIN_ID");
                string modelCcyy = _daoImpl.getStringValue(rs, "MODEL_CCYY");
                short axles = _daoImpl.getShortValue(rs, "AXLES");
                short combinedAxles = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
                short seats = _daoImpl.getShortValue(rs, "SEATS");
                int unladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
                string color = _daoImpl.getStringValue(rs, "COLOR");
                string modelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                string fuelTypeInd = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
                string bodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                DateTime vehicleSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                string lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");

                vehicleDto.setVehId(vehId);
                // The VIN is trimmed as it is read, and setStatement trims it again before
                // writing, so surrounding whitespace does not reach callers or the stored row
                // through this code.
                vehicleDto.setVin(vin.Trim());
                vehicleDto.setModelCcYy(modelCcyy);
                vehicleDto.setAxles(axles);
                vehicleDto.setCombinedAxles(combinedAxles);
                vehicleDto.setSeats(seats);
                vehicleDto.setUnladenWgt(unladenWgt);
                vehicleDto.setColor(color);
                vehicleDto.setModelMakeInd(modelMakeInd);
                vehicleDto.setFuelTypeInd(fuelTypeInd);
                vehicleDto.setBodyStyleInd(bodyStyleInd);
                vehicleDto.setVehicleSrvcTs(vehicleSrvcTs);
                vehicleDto.setLastUpdTs(lastUpdTs);
                vehicleDto.setLastUpdUserId(lastUpdUserId);
                vehicleDto.setSeqNo(seqNo);

                // The columns from here on are set partly through setter methods and partly
                // through properties of the DTO. All of them match the column names in
                // SQL_IN_COR_VEH.
                String sharedF = _daoImpl.getStringValue(rs, "SHARED_F");
                vehicleDto.setSharedF(sharedF);
                vehicleDto.setPhoenixVehId(_daoImpl.getIntValue(rs, "PHX_VEH_ID"));
                vehicleDto.CylindersN = _daoImpl.getShortValue(rs, "CYLINDERS_N");
                vehicleDto.ModelMakeOtherDesc = _daoImpl.getStringValue(rs, "MODEL_MAKE_OTHER_DESC");
                vehicleDto.LcsVehicleStatus = _daoImpl.getStringValue(rs, "LCS_VEHICLE_STATUS");
                vehicleDto.ModelModelInd = _daoImpl.getStringValue(rs, "MODEL_MODEL_IND");
                vehicleDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                vehicleDto.LcsBodyType = _daoImpl.getStringValue(rs, "LCS_BODY_TYPE");
                vehicleDto.NADAInd = _daoImpl.getStringValue(rs, "NADA_IND");
                vehicleDto.WheelBase = _daoImpl.getShortValue(rs, "WHEELBASE");
                vehicleDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                vehicleDto.LcsVehicleBrand = _daoImpl.getStringValue(rs, "LCS_VEHICLE_BRAND");
            }
            return vehicleDto;
        }
        #endregion rsToDto()

        #region insertVehicle()
        /// <summary>
        /// Adds one row built from the whole DTO. Every one of the 28 columns gets a value from the
        /// DTO, so callers must fill the key fields and the VIN; getVin().Trim() in setStatement
        /// fails on a null VIN and ends in the wrapping catch below.
        /// </summary>
        public void insert(CorrectionVehicleDto vehicleDto)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.insert()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_IN_COR_VEH);
                // Passing null for the method name selects the only binding branch in
                // setStatement. It must run after the command is created, because it attaches its
                // parameters to that command.
                setStatement(null, cmd, vehicleDto);
                cmd.ExecuteNonQuery();
            }
            catch (System.Data.Common.DbException se)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(vehicleDto) + "] Exception @ " + se);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.insert() @ " + se.Message, se);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.insert() -Data[" + SerializationUtil.InvokeMethods(vehicleDto) + "] Exception @ " + e);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.insert() @ " + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("exiting CorrectionVehicleDaoSql.insert()");
        }
        #endregion insertVehicle()

        #region setStatement()
        /// <summary>
        /// Creates and attaches the 28 named parameters shared by the insert and update statements.
        /// Both callers pass null as methodName; with any other value no parameters are added and
        /// the statement runs without them.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt, CorrectionVehicleDto vehicleDto)
        {
            if (methodName == null)
            {
                // The size of 28 must equal the number of PopulateIDbDataParameter calls below.
                // idx walks the array from 0 to 27, so a missing or extra call leaves a slot
                // unfilled or indexes past the end.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(pStmt, 28);
                int idx = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "COR_UID_IN", vehicleDto.getCorUid());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "VEH_ID_IN", vehicleDto.getVehId());
                // Trims the VIN before binding. This throws when the DTO's VIN is null, which the
                // caller logs and wraps.
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "VIN_ID_IN", vehicleDto.getVin().Trim());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "SEQ_NBR_IN", vehicleDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "MODEL_CCYY_IN", vehicleDto.getModelCcYy());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "AXLES_IN", vehicleDto.getAxles());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "COMBINED_AXLES_IN", vehicleDto.getCombinedAxles());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "SEATS_IN", vehicleDto.getSeats());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "UNLADEN_WGT_IN", vehicleDto.getUnladenWgt());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "COLOR_IN", vehicleDto.getColor());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "MODEL_MAKE_IND_IN", vehicleDto.getModelMakeInd());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "FUEL_TYPE_IND_IN", vehicleDto.getFuelTypeInd());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "BODY_STYLE_IND_IN", vehicleDto.getBodyStyleInd());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "VEH_SRVC_TS_IN", vehicleDto.getVehicleSrvcTs());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "LAST_UPD_TS_IN", vehicleDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "LAST_UPD_USERID_IN", vehicleDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "SHARED_F_IN", vehicleDto.getSharedF());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "PHX_VEH_ID_IN", vehicleDto.getPhoenixVehId());
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "CYLINDERS_N_IN", vehicleDto.CylindersN);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "MODEL_MAKE_OTHER_DESC_IN", vehicleDto.ModelMakeOtherDesc);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "LCS_VEHICLE_STATUS_IN", vehicleDto.LcsVehicleStatus);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "MODEL_MODEL_IND_IN", vehicleDto.ModelModelInd);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "OFFICE_ID_IN", vehicleDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "LCS_BODY_TYPE_IN", vehicleDto.LcsBodyType);
                // These four names have no _IN suffix, matching the placeholders @NADA_IND,
                // @WHEELBASE, @WORKSTATION_ID and @LCS_VEHICLE_BRAND in both statements.
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "NADA_IND", vehicleDto.NADAInd);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "WHEELBASE", vehicleDto.WheelBase);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "WORKSTATION_ID", vehicleDto.WorkStationId);
                _daoImpl.PopulateIDbDataParameter(dbParms[idx++], "LCS_VEHICLE_BRAND", vehicleDto.LcsVehicleBrand);
                // Attaches the filled array to the command in one call. Until this runs, the
                // command carries none of the values set above.
                _daoImpl.AddRange(pStmt, dbParms);
            }
        }
        #endregion setStatement()

        #region updateVehicle()

        /// <summary>
        /// Overwrites the non-key columns of the row whose COR_UID, VEH_ID and SEQ_NBR match the
        /// DTO. When no row matches, the statement changes nothing and no error is raised here,
        /// because the affected row count from ExecuteNonQuery is not checked.
        /// </summary>
        public void update(Utility.Standard.Dto.Errorcorrection.CorrectionVehicleDto correctionVehicleDto)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.update()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_UP_COR_VEH);
                // The same 28 parameters as for insert are bound. Those not named in a SET clause
                // serve as the key in the WHERE clause.
                setStatement(null, cmd, correctionVehicleDto);
                cmd.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.update()-Data[" +SerializationUtil.InvokeMethods(correctionVehicleDto) + "]" + e.Message);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.update()@" + e.Message, e);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.update()");
        }
        #endregion updateVehicle()

        #region deleteVehicleFromCorVeh()
        /// <summary>
        /// Removes the single correction vehicle row identified by the three-part key. Like update,
        /// it does not check how many rows were affected, so a missing row is not reported.
        /// </summary>
        public void delete(int corUid, int vehId, int seqNo)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.delete()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // These inputs are used only for the fatal log message if the delete fails.
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("corUid", corUid);
            paraList.Add("vehId", vehId);
            paraList.Add("seqNo", seqNo);
            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_VEH);
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd,3);
                //Fill the parameters
                _daoImpl.PopulateIDbDataParameter(dbParms[0], "COR_UID_IN", corUid);
                _daoImpl.PopulateIDbDataParameter(dbParms[1], "VEH_ID_IN", vehId);
                _daoImpl.PopulateIDbDataParameter(dbParms[2], "SEQ_NBR_IN", seqNo);
                _daoImpl.AddRange(cmd, dbParms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.delete()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.delete()@" + se.Message, se);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.delete()");
        }
        #endregion deleteVehicleFromCorVeh()

        #region deleteInitialValues()
        /// <summary>
        /// Clears all vehicle rows of one correction by its COR_UID alone, using
        /// SQL_DEL_COR_VEH_DETAILS. Calling it for a correction with no rows does nothing and
        /// raises no error.
        /// </summary>
        public void deleteInitialValues(int corUid)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.deleteInitialValues()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("corUid", corUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, SQL_DEL_COR_VEH_DETAILS);
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd,1);
                //Fill the parameters
                _daoImpl.PopulateIDbDataParameter(dbParms[0], "COR_UID_IN", corUid);
                _daoImpl.AddRange(cmd, dbParms);
                cmd.ExecuteNonQuery();
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.deleteInitialValues()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.deleteInitialValues()@" + se.Message, se);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.deleteInitialValues()");
        }
        #endregion deleteInitialValues()

        #region errorCorrActiveVeh()>
        /// <summary>
        /// Joins fleet vehicle (a), vehicle (b) and registration (c) on the vehicle id, sequence
        /// number and registration id, and keeps rows with status 'A'. The subquery limits results
        /// to vehicles listed in MCS_IR_VEH_SUP for the same account, fleet and expiration, in a
        /// supplement up to and including the given one. Each subquery placeholder ends in _IN2, so
        /// the same values are bound twice under different names.
        /// </summary>
        private static String SQL_FETCH_ACTIVE_VEH = @" SELECT  c.UNIT_NBR, c.PLATE_NBR, b.VIN_ID, a.VEH_ID 
             FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH a, " + SCHEMA_TRANS + ".MCS_IR_VEH b," + SCHEMA_TRANS + @".MCS_IR_REG c 
             WHERE  a.VEH_ID = b.VEH_ID  
             AND  a.SEQ_NBR = b.SEQ_NBR  
             AND  a.VEH_STATUS_IND='A'  
             AND  a.REG_ID = c.REG_ID  
             AND  a.ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND  a.FL_NBR = @FL_NBR_IN   
             AND  a.FL_EXP_CCYY = @FL_EXP_CCYY_IN   
             AND  a.FL_EXP_MM = @FL_EXP_MM_IN   
             AND  a.veh_id in (SELECT d.veh_id from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP d 
                                 where   d.ACCOUNT_NBR = @ACCOUNT_NBR_IN2 
                                 AND  d.FL_NBR = @FL_NBR_IN2  
                                 AND  d.FL_EXP_CCYY = @FL_EXP_CCYY_IN2 
                                 AND  d.FL_EXP_MM = @FL_EXP_MM_IN2  
                                 AND  d.sup_nbr <= @Sup_nbr_IN2)";
        /// <summary>
        /// Returns the active vehicles of a fleet as an array, empty when nothing matches. VIN,
        /// unit and plate act as extra filters only when they are non-empty after trimming.
        /// </summary>
        public SearchVehilceDto[] errorCorrActiveVeh(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.errorCorrActiveVeh()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            List<SearchVehilceDto> detailsList = new List<SearchVehilceDto>();

            // Starts at the nine placeholders that are always in the query: four in the outer
            // WHERE clause, four in the subquery and the supplement number. Each optional filter
            // below adds one.
            int argCnt = 9;
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNo", accountNo);
            paraList.Add("fleetNo", fleetNo);
            paraList.Add("fleetExpYr", fleetExpYr);
            paraList.Add("fleetExpMonth", fleetExpMonth);
            paraList.Add("suppNo", suppNo);
            paraList.Add("vinId", vinId);
            paraList.Add("unitNo", unitNo);
            paraList.Add("plateNo", plateNo);

            try
            {
                // The three strings are trimmed before the checks. A null argument throws here,
                // inside the try, so it is logged and wrapped like a database error.
                vinId = vinId.Trim();
                unitNo = unitNo.Trim();
                plateNo = plateNo.Trim();

                // Filters are appended after the closing parenthesis of the subquery, so they
                // restrict the outer join on b and c. Example: with a VIN and a plate but a blank
                // unit number, two clauses are added and argCnt becomes 11.
                String query = SQL_FETCH_ACTIVE_VEH;
                
                if (StringUtil.isNotEmpty(vinId))
                {
                    query += " AND b.VIN_ID = @VIN_ID_IN ";
                    argCnt++;
                }

                if (StringUtil.isNotEmpty(unitNo))
                {
                    query += " AND c.UNIT_NBR = @UNIT_NBR_IN ";
                    argCnt++;
                }
                if (StringUtil.isNotEmpty(plateNo))
                {
                    query += " AND c.PLATE_NBR = @PLATE_NBR_IN ";
                    argCnt++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                // The array is sized from the count above, so the conditions that fill it below
                // must add exactly as many parameters as the conditions that grew the query.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd,argCnt);
                //Fill the parameters
                argCnt = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_MM_IN", fleetExpMonth);
                // The account, fleet, year and month are bound a second time for the subquery's
                // _IN2 placeholders. The values are the same; only the names differ.
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "ACCOUNT_NBR_IN2", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_NBR_IN2", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_CCYY_IN2", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_MM_IN2", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "sup_nbr_IN2", suppNo);
                // These checks repeat the ones that extended the query, in the same order, on the
                // same already-trimmed values. That keeps the parameter count and names in step
                // with the SQL text.
                if (StringUtil.isNotEmpty(vinId))
                {
                   _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "VIN_ID_IN", vinId.Trim());
                }
                if (StringUtil.isNotEmpty(unitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "UNIT_NBR_IN", unitNo.Trim());
                }
                if (StringUtil.isNotEmpty(plateNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "PLATE_NBR_IN", plateNo.Trim());
                }

                _daoImpl.AddRange(cmd, dbParms);
                rs = cmd.ExecuteReader();
                // Builds one SearchVehilceDto per result row. The local unitNo, plateNo and vinId
                // are reused to hold column values; their input values are no longer needed once
                // the command is built.
                while (rs.Read())
                {
                    SearchVehilceDto vehicleDto = new SearchVehilceDto();
                    unitNo = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    vehicleDto.setUnitNo(unitNo);
                    plateNo = _daoImpl.getStringValue(rs, "PLATE_NBR");
                    // In this method only the plate is trimmed on read; unit number and VIN are
                    // stored as returned by getStringValue.
                    vehicleDto.setPlateNo(plateNo.Trim());
                    vinId = _daoImpl.getStringValue(rs, "VIN_ID");
                    vehicleDto.setVin(vinId);
                    // VEH_ID is read as a string and converted, so a value that Convert.ToInt32
                    // cannot parse throws a FormatException, which is logged and wrapped below.
                    string vehId = _daoImpl.getStringValue(rs, "VEH_ID");
                    vehicleDto.setVehId(Convert.ToInt32(vehId));
                    detailsList.Add(vehicleDto);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.errorCorrActiveVeh()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.errorCorrActiveVeh()@" + se.Message, se);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.errorCorrActiveVeh()");
            return detailsList.ToArray();
        }
        #endregion errorCorrActiveVeh()>

	    #region errorCorrActiveVeh() for AXV. To eliminate searching for Vehicle from the same Supplement

		/// <summary>
		/// Unlike SQL_FETCH_ACTIVE_VEH, this also accepts vehicles whose registration status is
		/// 'TRN' and returns BODY_STYLE_IND. The outer placeholders have no suffix and the
		/// subquery's end in _IN. The subquery is left open: its supplement condition and closing
		/// parenthesis are added by the calling method.
		/// </summary>
		private static string SQL_FETCH_ACTIVE_VEH_WITH_SUPP = " SELECT  c.UNIT_NBR, c.PLATE_NBR, b.VIN_ID, a.VEH_ID,b.BODY_STYLE_IND \r\n" +
															   "                 FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH a, " + SCHEMA_TRANS + ".MCS_IR_VEH b," + SCHEMA_TRANS + ".MCS_IR_REG c \r\n" +
															   "                 WHERE  a.VEH_ID = b.VEH_ID  \r\n" +
															   "                 AND  a.SEQ_NBR = b.SEQ_NBR  \r\n" +
															   "                 AND  (a.VEH_STATUS_IND='A'  OR  c.REG_STATUS_CD='TRN')\r\n" +
															   "                 AND  a.REG_ID = c.REG_ID  \r\n" +
															   "                 AND  a.ACCOUNT_NBR = @ACCOUNT_NBR  \r\n" +
															   "                 AND  a.FL_NBR = @FL_NBR   \r\n" +
															   "                 AND  a.FL_EXP_CCYY = @FL_EXP_CCYY   \r\n" +
															   "                 AND  a.FL_EXP_MM = @FL_EXP_MM   \r\n" +
															   "                 AND  a.veh_id in (SELECT d.veh_id from " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP d \r\n" +
															   "                                     where d.ACCOUNT_NBR = @ACCOUNT_NBR_IN \r\n" +
															   "                                     AND  d.FL_NBR = @FL_NBR_IN  \r\n" +
															   "                                     AND  d.FL_EXP_CCYY = @FL_EXP_CCYY_IN \r\n" +
			                                                   "                                     AND  d.FL_EXP_MM = @FL_EXP_MM_IN ";

        #region errorCorrActiveVeh()>
        /// <summary>
        /// Searches the same way as the eight-argument overload, but findInSameSupplement picks
        /// which supplements count. A value of 1 keeps vehicles from supplements before suppNo, 2
        /// keeps only suppNo itself, and 3 keeps suppNo and all before it.
        /// </summary>
        public SearchVehilceDto[] errorCorrActiveVeh(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo, short findInSameSupplement)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.errorCorrActiveVeh()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            List<SearchVehilceDto> detailsList = new List<SearchVehilceDto>();

            // Starts at the eight placeholders that are always present, four outer and four in the
            // subquery. The supplement number counts only when an appendix below is chosen.
            int argCnt = 8;
            Dictionary<string, object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNo", accountNo);
            paraList.Add("fleetNo", fleetNo);
            paraList.Add("fleetExpYr", fleetExpYr);
            paraList.Add("fleetExpMonth", fleetExpMonth);
            paraList.Add("suppNo", suppNo);
            paraList.Add("vinId", vinId);
            paraList.Add("unitNo", unitNo);
            paraList.Add("plateNo", plateNo);
            paraList.Add("findInSameSupplement", findInSameSupplement);

            try
            {
                // StringUtil.trimToEmpty is used here instead of string.Trim, and the trimmed
                // values drive both the query building and the binding below.
                vinId = StringUtil.trimToEmpty(vinId);
	            unitNo = StringUtil.trimToEmpty(unitNo);
	            plateNo = StringUtil.trimToEmpty(plateNo);

	            String sqlAppendix = "";

	            // Each chosen appendix adds the supplement comparison and the closing parenthesis
	            // of the subquery, and counts one more parameter.
	            if (findInSameSupplement == 1)
	            {
                    // For 10 day record, search in previous Supplements
		            sqlAppendix = " AND  d.sup_nbr < @Sup_nbr ) ";
		            argCnt += 1;
	            }
	            else if (findInSameSupplement == 2)
	            {
                    // For 20 day record, search in the Same Supplements
		            sqlAppendix = " AND  d.sup_nbr = @Sup_nbr ) ";
		            argCnt += 1;
	            }
	            else if (findInSameSupplement == 3)
	            {
                    // For 60/90day record, search in the Same and previous Supplements
		            sqlAppendix = " AND  d.sup_nbr <= @Sup_nbr ) ";
		            argCnt += 1;
	            }

	            // Example: with findInSameSupplement 2 and only a unit number, the query ends in
	            // "d.sup_nbr = @Sup_nbr )" followed by the unit filter, and argCnt is 8 + 1 + 1 =
	            // 10.
	            String query = SQL_FETCH_ACTIVE_VEH_WITH_SUPP + sqlAppendix;

                if (StringUtil.isNotEmpty(vinId))
                {
                    // The VIN and unit filters compare the upper-cased column with the trimmed
                    // input as given, while the plate filter further down compares the column
                    // unchanged.
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "UPPER(b.VIN_ID) = @VIN_ID_IN "); ;
                    argCnt++;
                }

                if (StringUtil.isNotEmpty(unitNo))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "UPPER(c.UNIT_NBR) = @UNIT_NBR_IN "); ;
                    argCnt++;
                }
                if (StringUtil.isNotEmpty(plateNo))
                {
                    query = ConcateSqlQueryUtil.concateSqlQuery(query, "c.PLATE_NBR = @PLATE_NBR_IN ");
                    argCnt++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                // In the example above the array has 10 slots. Slots 0 to 7 get the fixed values,
                // slot 8 the unit number and slot 9 the supplement number.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd,argCnt);
                //Fill the parameters
                argCnt = 0;
                // Names here have no suffix for the outer query and end in _IN for the subquery,
                // matching SQL_FETCH_ACTIVE_VEH_WITH_SUPP rather than the _IN2 names of the other
                // search methods.
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_CCYY", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_MM_IN", fleetExpMonth);

                if (StringUtil.isNotEmpty(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "VIN_ID_IN", vinId.Trim());
                }
                if (StringUtil.isNotEmpty(unitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "UNIT_NBR_IN", unitNo.Trim());
                }
                if (StringUtil.isNotEmpty(plateNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "PLATE_NBR_IN", plateNo.Trim());
                }
                // The supplement parameter is filled last, after the optional filters, even though
                // its placeholder comes before them in the SQL text. The cases are the same three
                // codes that added the appendix and raised argCnt, so the count stays consistent.
                switch (findInSameSupplement)
                {
                    case 1:
                    case 2:
                    case 3:
                        _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "sup_nbr", suppNo);
                        break;
                }

                _daoImpl.AddRange(cmd, dbParms);
                rs = cmd.ExecuteReader();
                // Reads columns through the reader's indexer and ToString. A database null becomes
                // an empty string this way instead of going through the IDao helpers.
                while (rs.Read())
                {
                    SearchVehilceDto vehicleDto = new SearchVehilceDto();
                    unitNo = rs["UNIT_NBR"].ToString();
                    vehicleDto.setUnitNo(unitNo);
                    plateNo = rs["PLATE_NBR"].ToString();
                    vehicleDto.setPlateNo(plateNo);
                    vinId = rs["VIN_ID"].ToString();
                    vehicleDto.setVin(vinId);
                    string vehId = rs["VEH_ID"].ToString();
                    vehicleDto.setVehId(Convert.ToInt32(vehId));
                    string bodyStyle = rs["BODY_STYLE_IND"].ToString();
                    vehicleDto.setBodyStyle(Convert.ToString(bodyStyle));
                    detailsList.Add(vehicleDto);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.errorCorrActiveVeh() -Data[" + SerializationUtil.GiveStringOfParas(paraList) + "] Exception @ " + se);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.errorCorrActiveVeh() @ " + se.Message, se);
            }
            finally
            {
                // Errors while closing the reader, command or connection are ignored here, so a
                // result that was already read is still returned.
                try
                {
                    if (rs != null)
                        rs.Close();
                    if (cmd != null)
                        cmd.Dispose();
                    if (conn != null)
                        conn.Close();
                }
                catch (Exception)
                {
                }
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.errorCorrActiveVeh()");
            return detailsList.ToArray();
        }
        #endregion errorCorrActiveVeh()>

	    #region errorCorrActiveVeh() for AXV. To eliminate searching for Vehicle from the current Supplement
        /// <summary>
        /// Same join, filters and _IN2 naming as SQL_FETCH_ACTIVE_VEH, but a 'TRN' registration
        /// status also qualifies. The subquery keeps only supplements strictly before the given
        /// one, so vehicles added in the current supplement are left out.
        /// </summary>
        private static String SQL_FETCH_ACTIVE_VEH_AXV = @" SELECT  c.UNIT_NBR, c.PLATE_NBR, b.VIN_ID, a.VEH_ID 
             FROM " + SCHEMA_TRANS + ".MCS_IR_FL_VEH a, " + SCHEMA_TRANS + ".MCS_IR_VEH b," + SCHEMA_TRANS + @".MCS_IR_REG c 
             WHERE  a.VEH_ID = b.VEH_ID  
             AND  a.SEQ_NBR = b.SEQ_NBR  
             AND  (a.VEH_STATUS_IND='A' OR c.REG_STATUS_CD='TRN') 
             AND  a.REG_ID = c.REG_ID  
             AND  a.ACCOUNT_NBR = @ACCOUNT_NBR_IN  
             AND  a.FL_NBR = @FL_NBR_IN   
             AND  a.FL_EXP_CCYY = @FL_EXP_CCYY_IN   
             AND  a.FL_EXP_MM = @FL_EXP_MM_IN   
             AND  a.veh_id in (SELECT d.veh_id from " + SCHEMA_TRANS + @".MCS_IR_VEH_SUP d 
                                 where   d.ACCOUNT_NBR = @ACCOUNT_NBR_IN2 
                                 AND  d.FL_NBR = @FL_NBR_IN2  
                                 AND  d.FL_EXP_CCYY = @FL_EXP_CCYY_IN2 
                                 AND  d.FL_EXP_MM = @FL_EXP_MM_IN2  
                                 AND  d.sup_nbr < @Sup_nbr_IN2)";
        #endregion errorCorrActiveVeh()>
        /// <summary>
        /// Returns the qualifying vehicles as an array, empty when none match. It builds, binds and
        /// reads exactly like the first errorCorrActiveVeh, differing only in the SQL it starts
        /// from and in not trimming the plate on read.
        /// </summary>
        public SearchVehilceDto[] errorCorrActiveVehForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo)
        {
            logger.debug("Entering CorrectionVehicleDaoSql.errorCorrActiveVehForAXV()");
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            List<SearchVehilceDto> detailsList = new List<SearchVehilceDto>();

            // Nine fixed placeholders, eight for account, fleet, year and month across both query
            // levels plus the supplement number. Each non-empty VIN, unit or plate filter adds
            // one.
            int argCnt = 9;
            Dictionary<String, Object> paraList = new Dictionary<string, object>();
            paraList.Add("accountNo", accountNo);
            paraList.Add("fleetNo", fleetNo);
            paraList.Add("fleetExpYr", fleetExpYr);
            paraList.Add("fleetExpMonth", fleetExpMonth);
            paraList.Add("suppNo", suppNo);
            paraList.Add("vinId", vinId);
            paraList.Add("unitNo", unitNo);
            paraList.Add("plateNo", plateNo);

            try
            {
                // A null VIN, unit or plate throws here and is reported through the catch below
                // like any other failure.
                vinId = vinId.Trim();
                unitNo = unitNo.Trim();
                plateNo = plateNo.Trim();
                String query = SQL_FETCH_ACTIVE_VEH_AXV;

                if (StringUtil.isNotEmpty(vinId))
                {
                    // The optional filters follow the closing parenthesis of the subquery, so they
                    // apply to the outer vehicle and registration columns.
                    query += " and b.VIN_ID = @VIN_ID_IN ";
                    argCnt++;
                }

                if (StringUtil.isNotEmpty(unitNo))
                {
                    query += " and c.UNIT_NBR = @UNIT_NBR_IN ";
                    argCnt++;
                }
                if (StringUtil.isNotEmpty(plateNo))
                {
                    query += " and c.PLATE_NBR = @PLATE_NBR_IN ";
                    argCnt++;
                }

                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, query);
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd,argCnt);
                //Fill the parameters
                argCnt = 0;
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "ACCOUNT_NBR_IN", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_NBR_IN", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_CCYY_IN", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_MM_IN", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "ACCOUNT_NBR_IN2", accountNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_NBR_IN2", fleetNo);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_CCYY_IN2", fleetExpYr);
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "FL_EXP_MM_IN2", fleetExpMonth);
                // The supplement number is bound once, for the strict comparison in the subquery;
                // slots 9 and up then take whichever optional filters were added, in the same
                // order as the query.
                _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "sup_nbr_IN2", suppNo);
                if (StringUtil.isNotEmpty(vinId))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "VIN_ID_IN", vinId.Trim());
                }
                if (StringUtil.isNotEmpty(unitNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "UNIT_NBR_IN", unitNo.Trim());
                }
                if (StringUtil.isNotEmpty(plateNo))
                {
                    _daoImpl.PopulateIDbDataParameter(dbParms[argCnt++], "PLATE_NBR_IN", plateNo.Trim());
                }

                _daoImpl.AddRange(cmd, dbParms);
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    SearchVehilceDto vehicleDto = new SearchVehilceDto();
                    unitNo = _daoImpl.getStringValue(rs, "UNIT_NBR");
                    vehicleDto.setUnitNo(unitNo);
                    plateNo = _daoImpl.getStringValue(rs, "PLATE_NBR");
                    // Unlike the first overload, the plate is stored as read, without trimming.
                    vehicleDto.setPlateNo(plateNo);
                    vinId = _daoImpl.getStringValue(rs, "VIN_ID");
                    vehicleDto.setVin(vinId);
                    string vehId = _daoImpl.getStringValue(rs, "VEH_ID");
                    vehicleDto.setVehId(Convert.ToInt32(vehId));
                    detailsList.Add(vehicleDto);
                }
            }
            catch (Exception se)
            {
                logger.fatal("Exception in  CorrectionVehicleDaoSql.errorCorrActiveVehForAXV()-Data[" + SerializationUtil.GiveStringOfParas(paraList) + "]" + se.Message);
                throw new Exception("Exception @ CorrectionVehicleDaoSql.errorCorrActiveVehForAXV()@" + se.Message, se);
            }
            finally
            {
                if (rs != null)
                    rs.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (conn != null)
                    conn.Close();
            }
            logger.debug("Exiting CorrectionVehicleDaoSql.errorCorrActiveVehForAXV()");
            logger.debug("Exiting CorrectionVehicleDaoSql.errorCorrActiveVehForAXV()");
            return detailsList.ToArray();
        }
        #endregion errorCorrActiveVeh()
    }
}
