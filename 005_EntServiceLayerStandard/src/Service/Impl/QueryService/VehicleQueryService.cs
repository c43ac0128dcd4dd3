/*
 * Looks up vehicles through VehicleDao by VIN, plate number or unit number, logging entry and
 * exit. Any DAO failure is rethrown as a new Exception with the original as InnerException.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using EntServiceLayer.Standard.Service.IQuery;
using EntDataLayer.Standard.Dao;

namespace EntServiceLayer.Standard.Service.Impl.QueryService
{
    public class VehicleQueryService : IVehicleQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(VehicleQueryService));
        private readonly VehicleDao _vehicleDao = null;
        public VehicleQueryService(VehicleDao vehicleDao)
        {
            _vehicleDao = vehicleDao;
        }

        /// <summary>
        /// All three search values go to the DAO unchanged and the returned list is passed back as
        /// is. The null set here is never returned on failure, because the catch rethrows.
        /// </summary>
        public List<VehicleDto> getVehicleDtoByVinOrPlateNo(string vin, string plateNo, string unitNo)
        {
            logger.debug("Entering VehicleQueryService.getVehicleDtoByVinOrPlateNo()");
            List<VehicleDto> vehDtoList = null;
            try
            {
                vehDtoList = _vehicleDao.getVehicleDtoByVinOrPlateNo(vin, plateNo, unitNo);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception at VehicleQueryService.getVehicleDtoByVinOrPlateNo() while fetching VehicleSupplement : ", ex);
                throw new Exception("Exception at VehicleQueryService.getVehicleDtoByVinOrPlateNo() while fetching VehicleSupplement : " + ex.Message, ex);
            }
            logger.debug("Exiting VehicleQueryService.getVehicleDtoByVinOrPlateNo()");
            return vehDtoList;
        }
    }
}
