/*
 * Looks up vehicle rows for a VIN, plate number or unit number and maps each row to a VehicleDto.
 * getVehicleDtoByVinOrPlateNo completes the shared SELECT text with one filter chosen by
 * precedence and binds the matching single parameter through the injected IDao. It reads the rows
 * newest sequence first and hands each row to rsToDto before adding the registration purchase
 * date. The constructor must supply the IDao, since every connection, command, parameter and
 * column read goes through it.
 */
using System;
using System.Data;
using System.Collections.Generic;

using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntDataLayer.Standard.Dao.Sql
{
    public class VehicleDaoSql : BasicDao, VehicleDao
    {
        /// <summary>
        /// Shared SELECT for the lookup: all MCS_IR_VEH columns plus the registration purchase
        /// date, joined to registration and vehicle supplement rows on vehicle id, sequence number
        /// and registration id. The text ends with a trailing AND, so a filter predicate must be
        /// appended before it forms a complete WHERE clause.
        /// </summary>
        private static string SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE =  "SELECT V.*,R.PURCH_DT\r\n" +
                                                                                      "FROM   " + SCHEMA_TRANS + ".MCS_IR_VEH V,\r\n" +  
                                                                                             SCHEMA_TRANS + ".MCS_IR_REG R ,\r\n" +
        															 "\t\t\t\t\t\t\t   " + SCHEMA_TRANS + ".MCS_IR_VEH_SUP VS\r\n" +
  																                             "WHERE  V.VEH_ID = R.VEH_ID AND\r\n" +
                                                                                             "V.VEH_ID = VS.VEH_ID AND\r\n" +
                                                                                             "V.SEQ_NBR = VS.SEQ_NBR AND\r\n" +
                                                                                             "R.REG_ID = VS.REG_ID AND\r\n" ;
        
       
        /// <summary>
        /// Every connection, command, parameter and column read in this class goes through daoImpl,
        /// so it has to be supplied here.
        /// </summary>
        public VehicleDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger =new AppLogger(typeof(VehicleDaoSql));
            _isInitialized = true;
        }
        #region Vehicle

        /// <summary>
        /// Retrieves a Specified Vehicle's record(s) in the MCS_IR_VEH table.
        /// </summary>
        /// <param name="vin">
        /// A Vehicle Identification Number (VIN).
        /// </param>
        /// <param name="plateNo">
        /// A Vehicle's Plate Number.
        /// </param>
        /// <param name="unitNo">
        /// A Vehicle's Unit Number.
        /// </param>   
        /// <returns>
        /// A retrieved Vehicle's record(s).
        /// </returns>
        /// <exception cref="Exception">
        /// If there are technical difficulties, or errors.
        /// </exception> 
        public List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo)
        {

            logger.debug("Entering VehicleDaoSql.getVehicleDtoByVinOrPlateNo()");

            List<VehicleDto> listVO = new List<VehicleDto>();
            IDbConnection conn = null;
            IDbCommand stm = null;
            IDataReader rs = null;

            String selectStmt = String.Empty;
            selectStmt = SQL_FETCH_VEHINFO_BY_VIN_OR_PLATE;

            // Only one filter is applied, chosen by precedence: VIN, then plate number, then unit
            // number. For example, vin "" with plateNo "ABC" and unitNo "7" filters on R.PLATE_NBR
            // and ignores the unit number.
            if(!StringUtil.equalsIgnoreCase(vin, string.Empty))
            {
                selectStmt += " V.VIN_ID = @Vin";
            }
            else if(!StringUtil.equalsIgnoreCase(plateNo, string.Empty))
            {
                selectStmt += " R.PLATE_NBR = @PlateNo";
            }
            else if(!StringUtil.equalsIgnoreCase(unitNo, string.Empty))
            {
                selectStmt += " R.UNIT_NBR = @UnitNo";
            }

            // Rows come back with the highest SEQ_NBR first.
            selectStmt += " ORDER BY V.SEQ_NBR DESC";

            try
            {

                conn = _daoImpl.getDatabaseConnection();
                stm = _daoImpl.CreateIDbCommand(conn, selectStmt);

                // A single parameter slot is enough because exactly one placeholder was appended
                // to the statement.
                IDbDataParameter[] p4 = _daoImpl.CreateIDbDataParameter(stm, 1);

                // This chain must keep the same precedence as the one that built the WHERE text,
                // or the bound value would not match the placeholder in the statement.
                if(!StringUtil.equalsIgnoreCase(vin, string.Empty))
                    _daoImpl.PopulateIDbDataParameter(p4[0], "vin", vin);
                else if(!StringUtil.equalsIgnoreCase(plateNo, string.Empty))
                    _daoImpl.PopulateIDbDataParameter(p4[0], "plateNo", plateNo);
                else if(!StringUtil.equalsIgnoreCase(unitNo, string.Empty))
                    _daoImpl.PopulateIDbDataParameter(p4[0], "unitNo", unitNo);

                _daoImpl.AddRange(stm, p4);

                // The reader is consumed row by row while the connection is open, and listVO stays
                // empty when no row matches.
                rs = stm.ExecuteReader();
                while (rs.Read())
                {
                    VehicleDto vehicleDto = rsToDto(rs);
                    // rsToDto reads only vehicle columns, so the purchase date from the
                    // registration join is added here, converted to a string.
                    vehicleDto.PurchaseDt = StringUtil.DateToString(_daoImpl.getDateTimeValue(rs, "PURCH_DT"));
                    listVO.Add(vehicleDto);
                }
            }
            catch (Exception oExp)
            {
                // Failures are logged and rethrown as a new Exception with the method name
                // prefixed to the message and the original kept as the inner exception.
                logger.fatal("Exception in VehicleDaoSql.getVehicleDtoByVinOrPlateNo()@" + oExp.Message, oExp);
                throw new Exception("Exception in VehicleDaoSql.getVehicleDtoByVinOrPlateNo()@" + oExp.Message, oExp);
            }
            finally
            {
                // Cleanup runs on both success and failure, and each resource is released only if
                // it was created before any failure.
                if (conn != null)
                    conn.Close();
                if (rs != null)
                    rs.Close();
                if (stm != null)
                    stm.Dispose();
            }

            logger.debug("exiting VehicleDaoSql.getVehicleDtoByVinOrPlateNo()");
            return listVO;
        }

        /// <summary>
        /// Builds a VehicleDto from the reader's current row, reading the MCS_IR_VEH columns that
        /// the V.* select supplies. It returns null only when rs itself is null.
        /// </summary>
        private VehicleDto rsToDto(IDataReader rs)
        {
            VehicleDto vehicleDto = null;

            if (rs != null)
            {
                vehicleDto = new VehicleDto();

                Int32 vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                String vin = _daoImpl.getStringValue(rs, "VIN_ID");
                String modelCcYy = _daoImpl.getStringValue(rs, "MODEL_CCYY");
                Int16 axles = _daoImpl.getShortValue(rs, "AXLES");
                Int16 combinedAxles = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
                Int16 seats = _daoImpl.getShortValue(rs, "SEATS");
                Int32 unladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
                String color = _daoImpl.getStringValue (rs, "COLOR"); 
                String modelMakeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                String fuelTypeInd = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
                String bodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                DateTime vehSrvcTs = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                DateTime lastUpdTs = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                String lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                Int32 seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");


                vehicleDto.setVehId(vehId);
                // The VIN is trimmed, while the other string columns are stored as read.
                vehicleDto.setVin(vin.Trim());
                vehicleDto.setModelCcYy(modelCcYy);
                vehicleDto.setAxles(axles);
                vehicleDto.setCombinedAxles(combinedAxles);
                vehicleDto.setSeats(seats);
                vehicleDto.setUnladenWgt(unladenWgt);
                vehicleDto.setColor(color);
                vehicleDto.setModelMakeInd(modelMakeInd);
                vehicleDto.setFuelTypeInd(fuelTypeInd);
                vehicleDto.setBodyStyleInd(bodyStyleInd);
                vehicleDto.setVehicleSrvcTs(vehSrvcTs);
                vehicleDto.setLastUpdTs(lastUpdTs);
                vehicleDto.setLastUpdUserId(lastUpdUserId);
                vehicleDto.setSeqNo(seqNo);

                String sharedF = _daoImpl.getStringValue(rs, "SHARED_F");
                vehicleDto.setSharedF(sharedF);

                vehicleDto.setPhoenixVehId(_daoImpl.getIntValue(rs, "PHX_VEH_ID"));

                vehicleDto.CylindersN =  _daoImpl.getShortValue(rs, "CYLINDERS_N");
                vehicleDto.ModelMakeOtherDesc =  _daoImpl.getStringValue(rs, "MODEL_MAKE_OTHER_DESC");
                vehicleDto.LcsVehicleStatus =  _daoImpl.getStringValue(rs, "LCS_VEHICLE_STATUS");
                vehicleDto.ModelModelInd =  _daoImpl.getStringValue(rs, "MODEL_MODEL_IND");
                vehicleDto.OfficeId =  _daoImpl.getStringValue(rs, "OFFICE_ID");
                vehicleDto.LcsBodyType =  _daoImpl.getStringValue(rs, "LCS_BODY_TYPE");

                vehicleDto.NADAInd =  _daoImpl.getStringValue(rs, "NADA_IND");
                vehicleDto.WheelBase =  _daoImpl.getShortValue(rs, "WHEELBASE");
                vehicleDto.WorkStationId =  _daoImpl.getStringValue(rs, "WORKSTATION_ID");


            }
            return vehicleDto;
        }

        #endregion
    }
}
