/*
 * Reads vehicle permit credit records through the VehiclePermitCreditDao given to the constructor.
 * One method fetches a single record for a specific permit, and the other fetches a list for a
 * vehicle within a supplement. Both log entry and exit and wrap any DAO failure in a new
 * Exception. The message of that exception includes the base exception text, and its inner
 * exception is the original.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class VehiclePermitCreditQueryService : IVehiclePermitCreditQueryService
    {
        private static AppLogger logger = new AppLogger(typeof(VehiclePermitCreditQueryService));
        private readonly VehiclePermitCreditDao _vehiclePermitCreditDao;

        public VehiclePermitCreditQueryService(VehiclePermitCreditDao vehiclePermitCreditDao)
        {
            _vehiclePermitCreditDao = vehiclePermitCreditDao; 
        }

        /// <summary>
        /// Looks up one record by account, fleet, expiry year and month, supplement number, vehicle
        /// id and permit number. The new DTO created first is replaced by the DAO result, so the
        /// caller gets whatever the DAO returns.
        /// </summary>
        public VehiclePermitCreditDto getVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo){
            logger.debug("Entering VehiclePermitCreditQueryService.getVehiclePermitCreditDetails()");
            VehiclePermitCreditDto vehiclePermitCreditDto= new VehiclePermitCreditDto();
            try
            {
                vehiclePermitCreditDto = _vehiclePermitCreditDao.getVehiclePermitCreditDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId, permitNo);

            }
            catch (Exception e)
            {
                // When the DAO throws, the exit debug line is never written, and only the fatal
                // entry marks the failure.
                logger.fatal("Exception while deleting VehiclePermitCreditQueryService.getVehiclePermitCreditDetails() to database.", e);
                throw new Exception("Exception while deleting VehiclePermitCreditQueryService.getVehiclePermitCreditDetails() to database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting VehiclePermitCreditQueryService.getVehiclePermitCreditDetails()");
            return vehiclePermitCreditDto;
        }

        /// <summary>
        /// Uses the same key without the permit number and returns a list. The initial empty list
        /// is replaced by the DAO's result.
        /// </summary>
        public List<VehiclePermitCreditDto> fetchVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId){
            logger.debug("Entering VehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList()");
            List<VehiclePermitCreditDto> vehiclePermitCreditDtoList = new List<VehiclePermitCreditDto>();

            try
            {
                vehiclePermitCreditDtoList = _vehiclePermitCreditDao.fetchVehiclePermitCreditDtoList(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting VehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList() to database.", e);
                throw new Exception("Exception while deleting VehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList() to database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting VehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList()");
            return vehiclePermitCreditDtoList;
        }
    }
}
