/*
 * Reads vehicle records from the database into VehicleDto and PrismcensusvehicleDto objects, and
 * binds VehicleDto fields to command parameters. rsToDto maps the current reader row to a
 * VehicleDto and is shared by fetchVehicleDetailsArray and fetchNoOfVehicles, while setStatement
 * goes the other way, filling 27 named parameters from a VehicleDto. Each public method follows
 * the same path: get a connection from _daoImpl, build a command from SQL text, execute a reader,
 * map rows, then close the reader, command and connection in finally. The two safety-check methods
 * run nearly identical inline queries that differ in the REG_STATUS_CD test and in one extra
 * column read. On failure each method logs at fatal level and rethrows a new Exception that keeps
 * the original as its inner exception.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.DataLayer.Abstract;
using System.Data;
using System.Collections;
using System.Text;
using Utility.Standard.Util;

namespace IRPDataLayer.Standard.Dao
{
    public partial class VehicleDaoSql : BasicDao, VehicleDao
    {
        /// <summary>
        /// Maps the row the reader is currently positioned on to a new VehicleDto; callers must
        /// already have called Read() and got true, because this method never advances the reader
        /// itself.
        /// </summary>
        private VehicleDto rsToDto(System.Data.IDataReader rs)
        {
            logger.debug("entering VehicleDaoSql.rsToDto()");
            VehicleDto vehicleDto = null;
            // A null reader yields a null DTO rather than an empty one, so callers that pass a
            // reader straight through can get null back.
            if (rs != null)
            {
                vehicleDto = new VehicleDto();
                // All column reads go through _daoImpl typed getters by column name, so the query
                // behind the reader must return every column named here, including the later
                // SHARED_F, PHX_VEH_ID and LCS_* columns.
                int vehIdIn = _daoImpl.getIntValue(rs, "VEH_ID");
                string vinIdIn = _daoImpl.getStringValue(rs, "VIN_ID");
                string modelCcYyIn = _daoImpl.getStringValue(rs, "MODEL_CCYY");
                short axlesIn = _daoImpl.getShortValue(rs, "AXLES");
                short combIn = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
                short seatsIn = _daoImpl.getShortValue(rs, "SEATS");
                int unImp = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
                string colorIn = _daoImpl.getStringValue(rs, "COLOR");
                string modelIn = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                string fuelIn = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
                string bodIn = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                DateTime vehicleSrvcTSIn = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                string lastUserIn = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");

                vehicleDto.setVehId(vehIdIn);
                // The VIN is trimmed before storing, so padded values from the column come back
                // without surrounding whitespace; setStatement trims again on the way out.
                vehicleDto.setVin(vinIdIn.Trim());
                vehicleDto.setModelCcYy(modelCcYyIn);
                vehicleDto.setAxles(axlesIn);
                vehicleDto.setCombinedAxles(combIn);
                vehicleDto.setSeats(seatsIn);
                vehicleDto.setUnladenWgt(unImp);
                vehicleDto.setColor(colorIn);
                vehicleDto.setModelMakeInd(modelIn);
                vehicleDto.setFuelTypeInd(fuelIn);
                vehicleDto.setBodyStyleInd(bodIn);
                vehicleDto.setVehicleSrvcTs(vehicleSrvcTSIn);
                vehicleDto.setLastUpdTs(lastUpdTs);
                vehicleDto.setLastUpdUserId(lastUserIn);
                vehicleDto.setSeqNo(seqNo);
                // SHARED_F and PHX_VEH_ID are read inline and set directly rather than through a
                // local variable like the fields above.
                string sharedf = _daoImpl.getStringValue(rs, "SHARED_F");
                vehicleDto.setSharedF(sharedf);
                vehicleDto.setPhoenixVehId(_daoImpl.getIntValue(rs, "PHX_VEH_ID"));

                // The remaining fields are set through properties instead of setX methods; the DTO
                // exposes both styles and this mapping uses whichever the field has.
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
            logger.debug("exiting VehicleDaoSql.rsToDto()");
            return vehicleDto;
        }

       
        /// <summary>
        /// Binds a VehicleDto to the command's parameters; it only does anything when methodName is
        /// null, and for any other value the command is left with no parameters added by this
        /// method.
        /// </summary>
        private void setStatement(string methodName, IDbCommand pStmt, VehicleDto vehicleDto)
        {
            if (methodName == null)
            {
                // Exactly 27 parameter slots are created and parameterCounter walks them in order,
                // so adding or removing a field means changing this count to match, or an index
                // will run past the array or a slot will go unfilled.
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 27);
                int parameterCounter = 0;

                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "VEH_ID_IN", vehicleDto.getVehId());
                // Parameter order follows the statement's expected order: VEH_ID, VIN, SEQ_NBR,
                // then the descriptive columns, timestamps and user, so the SQL the command runs
                // must use the same names.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "VIN_ID_IN", vehicleDto.getVin().Trim());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "SEQ_NBR_IN", vehicleDto.getSeqNo());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "MODEL_CCYY_IN", vehicleDto.getModelCcYy());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "AXLES_IN", vehicleDto.getAxles());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "COMBINED_AXLES_IN", vehicleDto.getCombinedAxles());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "SEATS_IN", vehicleDto.getSeats());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "UNLADEN_WGT_IN", vehicleDto.getUnladenWgt());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "COLOR_IN", vehicleDto.getColor());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "MODEL_MAKE_IND_IN", vehicleDto.getModelMakeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "FUEL_TYPE_IND_IN", vehicleDto.getFuelTypeInd());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "BODY_STYLE_IND_IN", vehicleDto.getBodyStyleInd());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "VEH_SRVC_TS_IN", vehicleDto.getVehicleSrvcTs());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "LAST_UPD_TS_IN", vehicleDto.getLastUpdTs());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "LAST_UPD_USERID_IN", vehicleDto.getLastUpdUserId());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "SHARED_F_IN", vehicleDto.getSharedF());
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "PHX_VEH_ID_IN", vehicleDto.getPhoenixVehId());

                // These ten parameters carry the property-based fields read by rsToDto, in the
                // same order they are mapped there.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "CYLINDERS_N_IN", vehicleDto.CylindersN);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "MODEL_MAKE_OTHER_DESC_IN", vehicleDto.ModelMakeOtherDesc);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "LCS_VEHICLE_STATUS_IN", vehicleDto.LcsVehicleStatus);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "MODEL_MODEL_IND_IN", vehicleDto.ModelModelInd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "OFFICE_ID_IN", vehicleDto.OfficeId);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "LCS_BODY_TYPE_IN", vehicleDto.LcsBodyType);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "NADA_IND", vehicleDto.NADAInd);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "WHEELBASE", vehicleDto.WheelBase);
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "WORKSTATION_ID", vehicleDto.WorkStationId);
                // A null vehicle brand is sent as an empty string rather than null; the other
                // string fields are passed through as they are.
                _daoImpl.PopulateIDbDataParameter(parameters[parameterCounter++], "LCS_VEHICLE_BRAND", vehicleDto.LcsVehicleBrand ?? string.Empty);
                // All 27 populated parameters are attached to the command in one call after they
                // are filled.
                _daoImpl.AddRange(pStmt, parameters);
            }
        }

        /// <summary>
        /// Looks up each vehicle id in turn with SQL_VEHICLE_DETAIL and collects the first matching
        /// row for each; ids with no row are skipped, so the result can be shorter than vehId and
        /// its positions need not line up with the input.
        /// </summary>
        public VehicleDto[] fetchVehicleDetailsArray(int[] vehId, int[] seqNo)
        {
            logger.debug("Entering VehicleDaoSql.fetchVehicleDetailsArray()");
            IDbConnection tCon = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            ArrayList vehicleDetails = new ArrayList();
            Dictionary<string, object> genericDebugInfo = new Dictionary<string, object>();
            StringBuilder builder = new StringBuilder();
            // Builds comma-joined strings of the inputs for the failure log, e.g. ids 10 and 20
            // give "10,20," with a trailing comma.
            foreach (int id in vehId)
            {
                builder.Append(id.ToString());
                builder.Append(",");
            }
            genericDebugInfo.Add(nameof(vehId), builder.ToString());

            builder = new StringBuilder();
            foreach (int id in seqNo)
            {
                builder.Append(id.ToString());
                builder.Append(",");
            }
            genericDebugInfo.Add(nameof(seqNo), builder.ToString());
            try
            {
                // One query is run per id, each on its own connection and command, so a list of n
                // ids opens and closes n connections.
                int len = vehId.Length;
                for (int i = 0; i < len; i++)
                {
                    tCon = _daoImpl.getDatabaseConnection();
                    pStmt = _daoImpl.CreateIDbCommand(tCon, SQL_VEHICLE_DETAIL);
                    IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 1);

                    // Only the VEH_ID_IN parameter is bound, so the statement is keyed by vehicle
                    // id alone.
                    _daoImpl.PopulateIDbDataParameter(parameters[0], "VEH_ID_IN", vehId[i]);

                    for (int j = 0; j < parameters.Length; j++)
                    {
                        pStmt.Parameters.Add(parameters[j]);
                    }
                    rs = pStmt.ExecuteReader();
                    // Read() is called once, so if the query returns several rows for an id only
                    // the first is mapped and the rest are ignored.
                    if (rs.Read())
                    {
                        VehicleDto dto = null;
                        dto = rsToDto(rs);
                        vehicleDetails.Add(dto);
                    }
                    // Reader, command and connection are released at the end of each pass before
                    // the next id opens new ones; the finally block then closes whatever the
                    // variables still point to.
                    rs.Close();
                    pStmt.Dispose();
                    tCon.Close();
                }
            }
            catch (Exception ex)
            {
                // The log line includes both joined input strings, so the failing call's ids can
                // be recovered from the fatal entry.
                logger.fatal($"Exception occured in {nameof(VehicleDaoSql)}.{nameof(fetchVehicleDetailsArray)}()" +
                  $"-Data[" + SerializationUtil.GiveStringOfParas(genericDebugInfo) + "]" + ex);
                throw new Exception($"Exception @ {nameof(VehicleDaoSql)}.{nameof(fetchVehicleDetailsArray)}() @ {ex.Message}", ex);

            }
            finally
            {
                // Closes the last reader, command and connection still referenced, which covers
                // the case where an exception left the current pass's resources open.
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
                if (tCon != null)
                {
                    tCon.Close();
                }
            }

            logger.debug("Exiting VehicleDaoSql.fetchVehicleDetailsArray()");
            // ArrayList.ToArray with the element type returns a typed VehicleDto array; with no
            // matches it is an empty array, never null.
            return (VehicleDto[])vehicleDetails.ToArray(typeof(VehicleDto));
        }

        /// <summary>
        /// Runs FETCH_VIN_ID for one fleet supplement, identified by account, fleet number, fleet
        /// expiry year and month, and supplement number, and maps every returned row with rsToDto.
        /// </summary>
        public VehicleDto[] fetchNoOfVehicles(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo)
        {
            logger.debug("Entering VehicleDaoSql.fetchNoOfVehicles()");

            List<VehicleDto> vehids = new List<VehicleDto>();
            IDbConnection tCon = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            Dictionary<string, object> genericDebugInfo = new Dictionary<string, object>();
            genericDebugInfo.Add(nameof(accountNo), accountNo);
            genericDebugInfo.Add(nameof(fleetNo), fleetNo);
            genericDebugInfo.Add(nameof(fleetExpYear), fleetExpYear);
            genericDebugInfo.Add(nameof(fleetExpMonth), fleetExpMonth);
            genericDebugInfo.Add(nameof(suppNo), suppNo);
            try
            {
                tCon = _daoImpl.getDatabaseConnection();
                // The five parameters are bound by name in the order ACCOUNT_NBR, FL_NBR,
                // FL_EXP_CCYY, FL_EXP_MM, SUP_NBR, so FETCH_VIN_ID must use these names and return
                // the columns rsToDto reads.
                pStmt = _daoImpl.CreateIDbCommand(tCon, FETCH_VIN_ID);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 5);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(parameters[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(parameters[2], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(parameters[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(parameters[4], "SUP_NBR", suppNo);
                _daoImpl.AddRange(pStmt, parameters);
                rs = pStmt.ExecuteReader();

                // Every row becomes one VehicleDto, so the array length equals the number of rows
                // the query returns; no rows gives an empty array.
                while (rs.Read())
                {
                    VehicleDto showVinDto = rsToDto(rs);
                    vehids.Add(showVinDto);
                }
            }
            catch (Exception ex)
            {
                // All five inputs are written into the fatal log entry through GiveStringOfParas
                // before the wrapped exception is thrown.
                logger.fatal($"Exception in  {nameof(VehicleDaoSql)}.{nameof(fetchNoOfVehicles)}() -Data[" + SerializationUtil.GiveStringOfParas(genericDebugInfo) + "] Exception @ " + ex);
                throw new Exception($"Exception @ {nameof(VehicleDaoSql)}.{nameof(fetchNoOfVehicles)}() @ {ex.Message}", ex);
            }
            finally
            {
                // Resources are released in the order connection, reader, command, each only if it
                // was assigned before any failure.
                if (tCon != null)
                {
                    tCon.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
            }
            logger.debug("Ending VehicleDaoSql.fetchNoOfVehicles()");
            return vehids.ToArray();

        }

        /// <summary>
        /// Returns fleet-vehicle rows whose registration has REG_STATUS_CD 'SUS', shaped as
        /// PrismcensusvehicleDto objects; it takes no input and binds no parameters.
        /// </summary>
        public PrismcensusvehicleDto[] getAllNotActiveVehiclesForSafetyCheck()
        {
            logger.debug("Entering VehicleDaoSql getAllNotActiveVehiclesForSafetyCheck");
            IDbConnection tCon = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<PrismcensusvehicleDto> vehDtos = new List<PrismcensusvehicleDto>();
            Dictionary<string, object> genericDebugInfo = new Dictionary<string, object>();
            try
            {
                // The query keeps fleet-vehicle rows with VEH_STATUS_IND 'A' that hold both the
                // highest SEQ_NBR and the highest FL_EXP_CCYY among active rows for the same
                // VEH_ID. The expiry test inside each subquery is on the outer row A: for today in
                // month 6 of year Y, a row expiring in month 6 of Y passes, month 5 of Y fails,
                // and any month of Y+1 passes. Because the C.REG_STATUS_CD test sits in WHERE,
                // rows with no matching registration are dropped despite the LEFT JOIN.
                string params1 =
                    "SELECT   A.ACCOUNT_NBR,\r\n" +
                    "         A.FL_NBR,\r\n" +
                    "         A.FL_EXP_MM,\r\n" +
                    "         A.FL_EXP_CCYY,\r\n" +
                    "         C.TIN,\r\n" +
                    "         C.USDOT_NBR,\r\n" +
                    "         B.VIN_ID,\r\n" +
                    "         C.UNIT_NBR,\r\n" +
                    "         C.MCSIP_LEVEL,\r\n" +
                    "         B.BODY_STYLE_IND\r\n" +
                    "FROM      "+ SCHEMA_TRANS +".MCS_IR_FL_VEH A \r\n" +
                    "         LEFT JOIN  "+ SCHEMA_TRANS +".MCS_IR_VEH B ON (A.VEH_ID = B.VEH_ID AND A.SEQ_NBR = B.SEQ_NBR) \r\n" +
                    "         LEFT JOIN  "+ SCHEMA_TRANS +".MCS_IR_REG C ON (A.REG_ID = C.REG_ID)\r\n" +
                    "WHERE    A.VEH_STATUS_IND ='A'\r\n" +
                    "AND      A.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM  "+ SCHEMA_TRANS +".MCS_IR_FL_VEH X WHERE X.VEH_ID = A.VEH_ID\r\n" +
                    "     AND X.VEH_STATUS_IND = 'A'\r\n" +
                    "     AND ((A.FL_EXP_mm >= month(getdate())\r\n" +
                    "            AND A.FL_EXP_CCYY = YEAR(getdate()))\r\n" +
                    "        OR  (A.FL_EXP_CCYY > YEAR(getdate()))))\r\n" +
                    "AND      A.FL_EXP_CCYY = (SELECT MAX(FL_EXP_CCYY) FROM  "+ SCHEMA_TRANS +".MCS_IR_FL_VEH X WHERE X.VEH_ID = A.VEH_ID\r\n" +
                    "     AND X.VEH_STATUS_IND = 'A'\r\n" +
                    "     AND ((A.FL_EXP_mm >= month(getdate())\r\n" +
                    "            AND A.FL_EXP_CCYY = YEAR(getdate()))\r\n" +
                    "        OR  (A.FL_EXP_CCYY > YEAR(getdate()))))\r\n" +
                    "AND      C.REG_STATUS_CD = 'SUS'\r\n" +
                    "\r\n";

                // The SQL is built by concatenating SCHEMA_TRANS into the text, so the schema name
                // must already be a valid identifier prefix for the three tables.
                tCon = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(tCon, params1);
                rs = pStmt.ExecuteReader();
                // Each row is mapped by hand rather than through rsToDto, because the result has
                // fleet and registration columns instead of the vehicle columns rsToDto expects.
                while (rs.Read())
                {
                    PrismcensusvehicleDto dto = new PrismcensusvehicleDto();
                    dto.setaccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    dto.setfleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                    dto.setfleetExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    dto.setfleetExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    // TIN and USDOT_NBR are read as integers and the VIN as a string, and the VIN
                    // is not trimmed here as it is in rsToDto.
                    dto.settin(_daoImpl.getIntValue(rs, "TIN"));
                    dto.setusDotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    dto.setvin(_daoImpl.getStringValue(rs, "VIN_ID"));
                    vehDtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                // The log message names the class and method but carries no input data, since the
                // method has none.
                logger.fatal($"Exception occured in  {nameof(VehicleDaoSql)} {nameof(getAllNotActiveVehiclesForSafetyCheck)}" + e);
                throw new Exception($"Exception @ {nameof(VehicleDaoSql)} {nameof(getAllNotActiveVehiclesForSafetyCheck)} @ {e.Message}", e);

            }
            finally
            {
                // Same release order as the other methods: connection, then reader, then command.
                if (tCon != null)
                {
                    tCon.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
            }
            logger.debug($"exiting  {nameof(VehicleDaoSql)} {nameof(getAllNotActiveVehiclesForSafetyCheck)}");
            // An empty result gives an empty array rather than null.
            return vehDtos.ToArray();
        }


        /// <summary>
        /// Counterpart of getAllNotActiveVehiclesForSafetyCheck that returns rows whose
        /// registration status is anything other than 'SUS', and also carries each row's status
        /// code back to the caller.
        /// </summary>
        public PrismcensusvehicleDto[] getAllActiveVehiclesForSafetyCheck()
        {
            logger.debug("Entering VehicleDaoSql getAllActiveVehiclesForSafetyCheck");
            IDbConnection tCon = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            List<PrismcensusvehicleDto> vehDtos = new List<PrismcensusvehicleDto>();
            Dictionary<string, object> genericDebugInfo = new Dictionary<string, object>();
            try
            {
                // Identical in selection logic to the not-active query apart from the extra
                // C.REG_STATUS_CD column and the != 'SUS' test. A registration with a NULL status
                // is excluded here as well as there, because a comparison with NULL is never true
                // in SQL.
                string params1 =
                    "SELECT   A.ACCOUNT_NBR,\r\n" +
                    "         A.FL_NBR,\r\n" +
                    "         A.FL_EXP_MM,\r\n" +
                    "         A.FL_EXP_CCYY,\r\n" +
                    "         C.TIN,\r\n" +
                    "         C.USDOT_NBR,\r\n" +
                    "         B.VIN_ID,\r\n" +
                    "         C.UNIT_NBR,\r\n" +
                    "         C.MCSIP_LEVEL,\r\n" +
                    "C.REG_STATUS_CD,\r\n" +
                    "         B.BODY_STYLE_IND\r\n" +
                    $"FROM     {SCHEMA_TRANS}.MCS_IR_FL_VEH A \r\n" +
                    $"         LEFT JOIN {SCHEMA_TRANS}.MCS_IR_VEH B ON (A.VEH_ID = B.VEH_ID AND A.SEQ_NBR = B.SEQ_NBR) \r\n" +
                    $"         LEFT JOIN {SCHEMA_TRANS}.MCS_IR_REG C ON (A.REG_ID = C.REG_ID)\r\n" +
                    "WHERE    A.VEH_STATUS_IND ='A'\r\n" +
                    $"AND      A.SEQ_NBR = (SELECT MAX(SEQ_NBR) FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH X WHERE X.VEH_ID = A.VEH_ID\r\n" +
                    "     AND X.VEH_STATUS_IND = 'A'\r\n" +
                    "     AND ((A.FL_EXP_mm >= month(getdate())\r\n" +
                    "            AND A.FL_EXP_CCYY = YEAR(getdate()))\r\n" +
                    "        OR  (A.FL_EXP_CCYY > YEAR(getdate()))))\r\n" +
                    $"AND      A.FL_EXP_CCYY = (SELECT MAX(FL_EXP_CCYY) FROM {SCHEMA_TRANS}.MCS_IR_FL_VEH X WHERE X.VEH_ID = A.VEH_ID\r\n" +
                    "     AND X.VEH_STATUS_IND = 'A'\r\n" +
                    "     AND ((A.FL_EXP_mm >= month(getdate())\r\n" +
                    "            AND A.FL_EXP_CCYY = YEAR(getdate()))\r\n" +
                    "        OR  (A.FL_EXP_CCYY > YEAR(getdate()))))\r\n" +
                    "AND      C.REG_STATUS_CD != 'SUS'\r\n";

                tCon = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(tCon, params1);
                rs = pStmt.ExecuteReader();
                while (rs.Read())
                {
                    PrismcensusvehicleDto dto = new PrismcensusvehicleDto();
                    dto.setaccountNbr(_daoImpl.getIntValue(rs, "ACCOUNT_NBR"));
                    dto.setfleetNo(_daoImpl.getShortValue(rs, "FL_NBR"));
                    dto.setfleetExpMm(_daoImpl.getShortValue(rs, "FL_EXP_MM"));
                    dto.setfleetExpCcYy(_daoImpl.getShortValue(rs, "FL_EXP_CCYY"));
                    dto.settin(_daoImpl.getIntValue(rs, "TIN"));
                    dto.setusDotNo(_daoImpl.getIntValue(rs, "USDOT_NBR"));
                    dto.setvin(_daoImpl.getStringValue(rs, "VIN_ID"));
                    // The status code is the only field set here that the not-active method does
                    // not set, since that method's rows would all hold 'SUS'.
                    dto.RegStat = _daoImpl.getStringValue(rs, "REG_STATUS_CD");
                    vehDtos.Add(dto);
                }
            }
            catch (Exception e)
            {
                logger.fatal($"Exception occured in  {nameof(VehicleDaoSql)} {nameof(getAllActiveVehiclesForSafetyCheck)}" + e);
                throw new Exception($"Exception @ {nameof(VehicleDaoSql)} {nameof(getAllActiveVehiclesForSafetyCheck)} @ {e.Message}", e);

            }
            finally
            {
                if (tCon != null)
                {
                    tCon.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
            }
            logger.debug($"exiting  {nameof(VehicleDaoSql)} {nameof(getAllActiveVehiclesForSafetyCheck)}");
            // As in the not-active method, an empty result comes back as an empty array.
            return vehDtos.ToArray();
        }

        /// <summary>
        /// Loads one vehicle's details for the audit report with
        /// SQL_VEH_ALL_DETAILS_FOR_AUDIT_REPORT, bound by the VEH_ID parameter, and maps the
        /// columns inline rather than through rsToDto.
        /// </summary>
        public VehicleDto getAllVehicleDetailsForAuditReport(int vehicleId)
        {
            logger.debug("Entering VehicleDaoSql.getAllVehicleDetailsForAuditReport()");

            IDbConnection tCon = null;
            IDbCommand pStmt = null;
            IDataReader rs = null;
            VehicleDto vehicleDto = null;
            Dictionary<string, object> genericDebugInfo = new Dictionary<string, object>();
            // The vehicle id is recorded so the fatal log entry shows which vehicle failed.
            genericDebugInfo.Add(nameof(vehicleId), vehicleId);
            try
            {
                tCon = _daoImpl.getDatabaseConnection();
                pStmt = _daoImpl.CreateIDbCommand(tCon, SQL_VEH_ALL_DETAILS_FOR_AUDIT_REPORT);
                IDbDataParameter[] parameters = _daoImpl.CreateIDbDataParameter(pStmt, 1);
                _daoImpl.PopulateIDbDataParameter(parameters[0], "VEH_ID", vehicleId);

                for (int i = 0; i < parameters.Length; i++)
                {
                    pStmt.Parameters.Add(parameters[i]);
                }
                rs = pStmt.ExecuteReader();
                // Each row replaces vehicleDto with a fresh object, so when several rows come back
                // the last row read is the one returned; with no rows the method returns null.
                while (rs.Read())
                {
                    vehicleDto = new VehicleDto();
                    // The vehicle id comes from the argument rather than from a column, so the
                    // query does not need to return VEH_ID.
                    vehicleDto.setVehId(vehicleId);
                    // The VIN is stored as read, without the Trim that rsToDto applies.
                    vehicleDto.setVin(_daoImpl.getStringValue(rs, "VIN_ID"));
                    vehicleDto.setModelCcYy(_daoImpl.getStringValue(rs, "MODEL_CCYY"));
                    vehicleDto.setAxles(_daoImpl.getShortValue(rs, "AXLES"));
                    vehicleDto.setCombinedAxles(_daoImpl.getShortValue(rs, "COMBINED_AXLES"));
                    vehicleDto.setSeats(_daoImpl.getShortValue(rs, "SEATS"));
                    vehicleDto.setUnladenWgt(_daoImpl.getIntValue(rs, "UNLADEN_WGT"));
                    vehicleDto.setColor(_daoImpl.getStringValue(rs, "COLOR"));
                    vehicleDto.setModelMakeInd(_daoImpl.getStringValue(rs, "MODEL_MAKE_IND"));
                    vehicleDto.setFuelTypeInd(_daoImpl.getStringValue(rs, "FUEL_TYPE_IND"));
                    vehicleDto.setBodyStyleInd(_daoImpl.getStringValue(rs, "BODY_STYLE_IND"));
                    vehicleDto.setVehicleSrvcTs(_daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS"));
                    vehicleDto.setLastUpdTs(_daoImpl.getDateTimeValue(rs, "LAST_UPD_TS"));
                    vehicleDto.setLastUpdUserId(_daoImpl.getStringValue(rs, "LAST_UPD_USERID"));
                    vehicleDto.setSeqNo(_daoImpl.getIntValue(rs, "SEQ_NBR"));
                    // Only part of the property-based fields are set here: SHARED_F, PHX_VEH_ID,
                    // NADA_IND, WHEELBASE and LCS_VEHICLE_BRAND are not read, so those keep the
                    // DTO's defaults.
                    vehicleDto.CylindersN = _daoImpl.getShortValue(rs, "CYLINDERS_N");
                    vehicleDto.ModelMakeOtherDesc = _daoImpl.getStringValue(rs, "MODEL_MAKE_OTHER_DESC");
                    vehicleDto.LcsVehicleStatus = _daoImpl.getStringValue(rs, "LCS_VEHICLE_STATUS");
                    vehicleDto.ModelModelInd = _daoImpl.getStringValue(rs, "MODEL_MODEL_IND");
                    vehicleDto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                    vehicleDto.LcsBodyType = _daoImpl.getStringValue(rs, "LCS_BODY_TYPE");
                    vehicleDto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");
                }
            }
            catch (Exception e)
            {
                logger.fatal($"Exception occured in {nameof(VehicleDaoSql)}.{nameof(getAllVehicleDetailsForAuditReport)}()-Data[" + SerializationUtil.GiveStringOfParas(genericDebugInfo) + "]" + e);
                throw new Exception($"Exception @ {nameof(VehicleDaoSql)}.{nameof(getAllVehicleDetailsForAuditReport)}() @ {e.Message}", e);

            }
            finally
            {
                if (tCon != null)
                {
                    tCon.Close();
                }
                if (rs != null)
                {
                    rs.Close();
                }
                if (pStmt != null)
                {
                    pStmt.Dispose();
                }
            }

            logger.debug("Ending VehicleDaoSql.getAllVehicleDetailsForAuditReport()");
            // Returns null when the query found no row for the id, so callers must check for null
            // before using the result.
            return vehicleDto;
        }
    }
}
