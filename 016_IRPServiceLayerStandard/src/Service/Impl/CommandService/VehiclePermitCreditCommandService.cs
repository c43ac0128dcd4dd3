/*
 * Passes vehicle permit credit inserts, deletes and updates to VehiclePermitCreditDao and logs
 * entry and exit at debug level. Any DAO exception is logged as fatal and rethrown as a plain
 * Exception. Its message appends the base exception and its inner exception is the original, so
 * callers see one wrapped failure type.
 */
using System;


using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;

using IRPServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class VehiclePermitCreditCommandService : IVehiclePermitCreditCommandService
    {
        /// <summary>
        /// A single logger shared by all instances of the class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(VehiclePermitCreditCommandService));

        private readonly VehiclePermitCreditDao _vehiclePermitCreditDao;



        /// <summary>
        /// The DAO is supplied through the constructor and kept for the lifetime of the service.
        /// </summary>
        public VehiclePermitCreditCommandService(VehiclePermitCreditDao vehiclePermitCreditDao)
        {
            _vehiclePermitCreditDao = vehiclePermitCreditDao;
        }


        /// <summary>
        /// Inserts the given credit row through the DAO; nothing is returned, so success means no
        /// exception was thrown.
        /// </summary>
        public void insertVehiclePermitCredit( VehiclePermitCreditDto VehiclePermitCreditDto)
        {


            logger.debug("Entering VehiclePermitCreditCommandService.insertVehiclePermitCredit()");

            try
            {
                _vehiclePermitCreditDao.insertVehiclePermitCredit(VehiclePermitCreditDto);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching VehiclePermitCreditCommandService.insertVehiclePermitCredit() from database.", e);
                // The message appends the innermost exception from GetBaseException, converted to
                // text, so the root cause stays visible in the message.
                throw new Exception("Exception while fetching VehiclePermitCreditCommandService.insertVehiclePermitCredit() from database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting VehiclePermitCreditCommandService.insertVehiclePermitCredit()");

        }

        /// <summary>
        /// Deletes the credit identified by account, fleet, fleet expiry year and month,
        /// supplement, vehicle and permit; the arguments go to the DAO unchanged.
        /// </summary>
        public void deleteVehiclePermitCredit(int accountNumber, short fleetNumber,short fleetExpYear,short fleetExpMonth,short suppNo,int vehicleId, string permitN)
        {


            logger.debug("Entering VehiclePermitCreditCommandService.deleteVehiclePermitCredit()");

            try
            {
                _vehiclePermitCreditDao.deleteVehiclePermitCredit(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, vehicleId, permitN);

            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting VehiclePermitCreditCommandService.deleteVehiclePermitCredit() to database.", e);
                throw new Exception("Exception while deleting VehiclePermitCreditCommandService.deleteVehiclePermitCredit() to database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting VehiclePermitCreditCommandService.deleteVehiclePermitCredit()");

        }


        /// <summary>
        /// Updates the given credit row through the DAO with the same log-and-wrap handling as
        /// insert and delete.
        /// </summary>
        public void updateVehiclePermitCredit(VehiclePermitCreditDto VehiclePermitCreditDto)
        {
            logger.debug("Entering VehiclePermitCreditCommandService.deleteVehiclePermitCredit()");

            try
            {
                _vehiclePermitCreditDao.updateVehiclePermitCredit(VehiclePermitCreditDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting VehiclePermitCreditCommandService.updateVehiclePermitCredit() to database.", e);
                throw new Exception("Exception while deleting VehiclePermitCreditCommandService.updateVehiclePermitCredit() to database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting VehiclePermitCreditCommandService.updateVehiclePermitCredit()");
        }

    }

}
