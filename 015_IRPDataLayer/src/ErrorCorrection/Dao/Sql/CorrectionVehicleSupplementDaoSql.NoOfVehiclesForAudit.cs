/*
 * Loads the vehicles of one fleet for an audit under a correction id and returns them as an array.
 * fetchNoOfVehiclesForAudit opens a connection, builds the FETCH_VIN_ID command with five
 * parameters and reads every returned row. It hands each row to rsToDtoForAuditCMV, which copies
 * the columns into a new VehicleDto. On failure it logs the inputs and rethrows a wrapped
 * exception. The reader, command and connection are released in a finally block on both paths.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Utility.Standard.Dto;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using Utility.Standard.DataLayer.Abstract;

#endregion

namespace IRPDataLayer.ErrorCorrection.Dao.Sql
{
    public partial class CorrectionVehicleSupplementDaoSql : BasicDao, CorrectionVehicleSupplementDao
    {
        /// <summary>
        /// Returns one VehicleDto per row, in the order the reader yields them, or an empty array
        /// when the query matches nothing.
        /// </summary>
        public VehicleDto[] fetchNoOfVehiclesForAudit(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int CorUid)
        {
            logger.debug("Entering VehicleDaoSql.fetchNoOfVehiclesForAudit()");

            List<VehicleDto> vehicleDtos = new List<VehicleDto>();
            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;

            // This dictionary is used only by the error log, so that a failure records the exact
            // account, fleet, expiry and correction values that were passed in.
            Dictionary<string, object> data = new Dictionary<string, object>();
            data.Add("accountNo", accountNo);
            data.Add("fleetNo", fleetNo);
            data.Add("fleetExpYear", fleetExpYear);
            data.Add("fleetExpMonth", fleetExpMonth);
            data.Add("CorUid", CorUid);

            try
            {
                conn = _daoImpl.getDatabaseConnection();
                cmd = _daoImpl.CreateIDbCommand(conn, FETCH_VIN_ID);
                // The array is sized for exactly the five values populated below, so adding a
                // filter means raising this count and filling the new slot.
                IDbDataParameter[] param = _daoImpl.CreateIDbDataParameter(cmd, 5);

                _daoImpl.PopulateIDbDataParameter(param[0], "ACCOUNT_NBR", accountNo);
                _daoImpl.PopulateIDbDataParameter(param[1], "FL_NBR", fleetNo);
                _daoImpl.PopulateIDbDataParameter(param[2], "FL_EXP_CCYY", fleetExpYear);
                _daoImpl.PopulateIDbDataParameter(param[3], "FL_EXP_MM", fleetExpMonth);
                _daoImpl.PopulateIDbDataParameter(param[4], "COR_UID", CorUid);

                // The parameters must be attached before ExecuteReader runs, or the command
                // executes without its filter values.
                _daoImpl.AddRange(cmd, param);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    // The reader here is never null, so the mapper always returns a filled dto and
                    // no null entries are added to the list.
                    VehicleDto dto = rsToDtoForAuditCMV(rs);
                    vehicleDtos.Add(dto);
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in  VehicleDaoSql.fetchNoOfVehiclesForAudit() -Data[" + SerializationUtil.GiveStringOfParas(data) + "] Exception @ " + ex);
                // The original exception is kept as the inner exception, so callers still see the
                // underlying database error and its stack trace.
                throw new Exception("Exception @ VehicleDaoSql.fetchNoOfVehiclesForAudit() @ " + ex.Message, ex);
            }
            finally
            {
                // Each handle is checked for null because an exception can occur before it is
                // assigned. For example, if getDatabaseConnection throws, all three are still
                // null.
                if (conn != null) conn.Close();
                if (rs != null) rs.Close();
                if (cmd != null) cmd.Dispose();
            }

            logger.debug("Ending VehicleDaoSql.fetchNoOfVehiclesForAudit()");
            return vehicleDtos.ToArray();
        }

        /// <summary>
        /// Copies the reader's current row into a new VehicleDto by column name and does not
        /// advance the reader. It returns null only when the reader itself is null.
        /// </summary>
        private VehicleDto rsToDtoForAuditCMV(IDataReader rs)
        {
            logger.debug("entering VehicleDaoSql.rsToDto()");

            VehicleDto dto = null;
            if (rs != null)
            {
                dto = new VehicleDto();

                int vehId = _daoImpl.getIntValue(rs, "VEH_ID");
                string vin = _daoImpl.getStringValue(rs, "VIN_ID");
                string modelCcyy = _daoImpl.getStringValue(rs, "MODEL_CCYY");
                short axles = _daoImpl.getShortValue(rs, "AXLES");
                short combinedAxles = _daoImpl.getShortValue(rs, "COMBINED_AXLES");
                short seats = _daoImpl.getShortValue(rs, "SEATS");
                int unladenWgt = _daoImpl.getIntValue(rs, "UNLADEN_WGT");
                string color = _daoImpl.getStringValue(rs, "COLOR");
                string makeInd = _daoImpl.getStringValue(rs, "MODEL_MAKE_IND");
                string fuelTypeInd = _daoImpl.getStringValue(rs, "FUEL_TYPE_IND");
                string bodyStyleInd = _daoImpl.getStringValue(rs, "BODY_STYLE_IND");
                DateTime vehTimestamp = _daoImpl.getDateTimeValue(rs, "VEH_SRVC_TS");
                DateTime lastUpdTimestamp = _daoImpl.getDateTimeValue(rs, "LAST_UPD_TS");
                String lastUpdUserId = _daoImpl.getStringValue(rs, "LAST_UPD_USERID");
                int seqNo = _daoImpl.getIntValue(rs, "SEQ_NBR");

                dto.setVehId(vehId);
                // Only the VIN is trimmed, so padding is removed from it alone and the other text
                // columns are stored exactly as read.
                dto.setVin(vin.Trim());
                dto.setModelCcYy(modelCcyy);
                dto.setAxles(axles);
                dto.setCombinedAxles(combinedAxles);
                dto.setSeats(seats);
                dto.setUnladenWgt(unladenWgt);
                dto.setColor(color);
                dto.setModelMakeInd(makeInd);
                dto.setFuelTypeInd(fuelTypeInd);
                dto.setBodyStyleInd(bodyStyleInd);
                dto.setVehicleSrvcTs(vehTimestamp);
                dto.setLastUpdTs(lastUpdTimestamp);
                dto.setLastUpdUserId(lastUpdUserId);
                dto.setSeqNo(seqNo);

                // The fields from here on use a mix of setter methods and properties, but they
                // come from the same row as the values above.
                string SharedF = _daoImpl.getStringValue(rs, "SHARED_F");
                dto.setSharedF(SharedF);
                dto.setPhoenixVehId(_daoImpl.getIntValue(rs, "PHX_VEH_ID"));
                dto.CylindersN = _daoImpl.getShortValue(rs, "CYLINDERS_N");
                dto.ModelMakeOtherDesc = _daoImpl.getStringValue(rs, "MODEL_MAKE_OTHER_DESC");
                dto.LcsVehicleStatus = _daoImpl.getStringValue(rs, "LCS_VEHICLE_STATUS");
                dto.ModelModelInd = _daoImpl.getStringValue(rs, "MODEL_MODEL_IND");
                dto.OfficeId = _daoImpl.getStringValue(rs, "OFFICE_ID");
                dto.LcsBodyType = _daoImpl.getStringValue(rs, "LCS_BODY_TYPE");
                dto.NADAInd = _daoImpl.getStringValue(rs, "NADA_IND");
                dto.WheelBase = _daoImpl.getShortValue(rs, "WHEELBASE");
                dto.WorkStationId = _daoImpl.getStringValue(rs, "WORKSTATION_ID");

            }

            logger.debug("exiting VehicleDaoSql.rsToDto()");
            return dto;
        }
    }
}
