/*
 * Looks up vehicle description rows for one VIN prefix and returns them as a list of
 * NADAVehicleDto objects. Connections, commands, parameters and column conversions all go through
 * the injected IDao. getVinInformation runs the static query, then hands each row to rsToDto for
 * mapping. Any failure is logged and rethrown, and the finally block releases what was opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Utility.Standard.DataLayer.Abstract;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;

namespace IRPDataLayer.Standard.Dao
{
    public class NADAVehicleDaoSql : BasicDao, NADAVehicleDao
    {
        /// <summary>
        /// Every database operation in this class is delegated to daoImpl, so it must be non-null
        /// before getVinInformation is called.
        /// </summary>
        public NADAVehicleDaoSql(IDao daoImpl)
        {
            _daoImpl = daoImpl;
            logger = new Utility.Standard.Util.AppLogger(typeof(NADAVehicleDaoSql));
            _isInitialized = true;
        }

        /// <summary>
        /// Returns one DTO per matching row in reader order, or an empty list when nothing matches,
        /// so a successful call never yields null.
        /// </summary>
        public List<NADAVehicleDto> getVinInformation(string vin)
        {
            logger.debug("Entering NADAVehicleDaoSql.getVinInformation()");

            IDbConnection conn = null;
            IDbCommand cmd = null;
            IDataReader rs = null;
            List<NADAVehicleDto> dtoList = new List<NADAVehicleDto>();

            try
            {
                conn = _daoImpl.getDatabaseConnection();

                cmd = _daoImpl.CreateIDbCommand(conn, GET_VEHICLE_INFO_FROM_NADA);

                // The single parameter is named VinPrefix and compared by equality against
                // V.VinPrefix, so the caller must pass the prefix exactly as stored rather than a
                // full VIN.
                IDbDataParameter[] dbParms = _daoImpl.CreateIDbDataParameter(cmd, 1);
                _daoImpl.PopulateIDbDataParameter(dbParms[0], "VinPrefix", vin);

                cmd.Parameters.Add(dbParms[0]);

                rs = cmd.ExecuteReader();

                while (rs.Read())
                {
                    dtoList.Add(rsToDto(rs));
                }
            }
            catch (Exception e)
            {
                // The original exception is logged with the serialized input and kept as the inner
                // exception of the new one, so callers always receive a plain Exception whatever
                // the cause.
                logger.fatal("Exception in  VehicleDaoSql.getVinInformation()-Data[" +
                                   Utility.Standard.Util.SerializationUtil.InvokeMethods(vin) +
                                   "] Exception @ " + e.Message, e);
                throw new Exception("Exception @ VehicleDaoSql.getVinInformation() @ " + e.Message, e);
            }
            finally
            {
                // Each resource is null-checked because the failure may happen before it was
                // created, for example when opening the connection throws.
                if (conn != null)
                    conn.Close();
                if (cmd != null)
                    cmd.Dispose();
                if (rs != null)
                    rs.Close();
            }
            logger.debug("Exiting NADAVehicleDaoSql.getVinInformation()");
            return dtoList;
        }

        /// <summary>
        /// Reads the reader's current row by column name, with typed conversion done by daoImpl. It
        /// returns null only for a null reader, which the read loop never passes.
        /// </summary>
        private NADAVehicleDto rsToDto(IDataReader rs)
        {
            logger.debug("Entering McsIrWebProcessDocDaoSql().rsToDto()");

            NADAVehicleDto dto = null;

            if (rs != null)
            {
                dto = new NADAVehicleDto();

                dto.VINVehDescID = _daoImpl.getIntValue(rs, "VINVehicleDescriptionID");
                dto.VinPrefix = _daoImpl.getStringValue(rs, "VinPrefix");
                dto.ModelYear = _daoImpl.getStringValue(rs, "ModelYear");
                // MakeID, ModelID and VINFuelTypeID receive the text aliases MAKE, MODEL and
                // FUEL_TYPE, not numeric keys. FUEL_TYPE can be null because of the left join.
                dto.MakeID = _daoImpl.getStringValue(rs, "MAKE");
                dto.ModelID = _daoImpl.getStringValue(rs, "MODEL");
                dto.StyleID = _daoImpl.getIntValue(rs, "StyleID");
                dto.SeriesID = _daoImpl.getIntValue(rs, "SeriesID");
                dto.VINVehTypeID = _daoImpl.getIntValue(rs, "VINVehicleTypeID");
                dto.OrigStyleID = _daoImpl.getIntValue(rs, "OriginalStyleID");
                dto.OrigVINVehypeID = _daoImpl.getIntValue(rs, "OriginalVINVehicleTypeID");
                dto.VINFuelTypeID = _daoImpl.getStringValue(rs, "FUEL_TYPE");
                dto.NumOfCylindersID = _daoImpl.getIntValue(rs, "NumberOfCylindersID");
                dto.VINGrssVehWgtRatingID = _daoImpl.getIntValue(rs, "VINGrossVehicleWeightRatingID");
                dto.ManufacturersGrsVehWgt = _daoImpl.getIntValue(rs, "ManufacturersGrossVehicleWeight");
                dto.GrssCombWgt = _daoImpl.getIntValue(rs, "GrossCombinedWeight");
                dto.BaseListPrice = _daoImpl.getIntValue(rs, "BaseListPrice");
                dto.BaseShipWeight = _daoImpl.getIntValue(rs, "BaseShipWeight");
                dto.RetailValueFactor = _daoImpl.getDecimalValue(rs, "RetailValueFactor");
                dto.NCICMake = _daoImpl.getStringValue(rs, "NCICMake");
                dto.NCICSeries = _daoImpl.getStringValue(rs, "NCICSeries");
                dto.FullVinPattern = _daoImpl.getStringValue(rs, "FullVinPattern");
                dto.ProactiveVin = _daoImpl.getStringValue(rs, "ProactiveVin");
                dto.CreatedBy = _daoImpl.getStringValue(rs, "CreatedBy");
                dto.CreatedDate = _daoImpl.getDateTimeValue(rs, "CreatedDate");
                dto.UpdatedBy = _daoImpl.getStringValue(rs, "UpdatedBy");
                dto.UpdatedDate = _daoImpl.getDateTimeValue(rs, "UpdatedDate");
            }
            logger.debug("Exiting McsIrWebProcessDocDaoSql().rsToDto()");
            return dto;
        }

        /// <summary>
        /// Built once when the type is initialized, with each table prefixed by SCHEMA. Make and
        /// Model are joined through the WHERE clause, so a description whose make or model is
        /// missing, or whose model belongs to another make, returns no row. Fuel type is
        /// left-joined so it never drops rows. The trailing * supplies the remaining columns that
        /// rsToDto reads.
        /// </summary>
        private static string GET_VEHICLE_INFO_FROM_NADA =
            @"SELECT V.VinPrefix,MK.LookupValue as MAKE,MD.LookupValue as MODEL, VF.LookupValue AS FUEL_TYPE ,V.ModelYear, * FROM  
                                                  "+SCHEMA+ @".VinVehicleDescription V LEFT JOIN " +SCHEMA+ @".VINFuelType VF ON V.VINFuelTypeID = VF.VINFuelTypeID,
                                                  "+SCHEMA +@".Make MK,
                                                  "+SCHEMA+ @".Model MD
                                                WHERE V.MakeID = MK.MakeID
                                                  AND V.ModelID = MD.ModelID
                                                  AND MK.MakeID = MD.MakeID
                                                  AND V.VinPrefix = @VinPrefix";
    }
}
