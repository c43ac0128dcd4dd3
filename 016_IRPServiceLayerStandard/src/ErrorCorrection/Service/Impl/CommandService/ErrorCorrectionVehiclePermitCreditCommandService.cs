/*
 * Applies insert, update and delete commands for vehicle permit credit records during error
 * correction by handing each call to one of two injected data-access objects. Insert and update go
 * to the vehicle permit credit DAO with the correction DTO as their argument, while delete goes to
 * the correction DAO keyed by a full set of identifying fields. Each method logs entry, makes one
 * DAO call, and on any exception logs it as fatal and throws a new Exception that wraps it. The
 * logger is one static instance shared by every object of the class.
 */
using System;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using CorrectionVehiclePermitCreditDto =
          Utility.Standard.Dto.Errorcorrection.CorrectionVehiclePermitCreditDto;
using VehiclePermitCreditDto = Utility.Standard.Dto.IRP.VehiclePermitCreditDto;

namespace  IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public class ErrorCorrectionVehiclePermitCreditCommandService : IErrorCorrectionVehiclePermitCreditCommandService
    {
        /// <summary>
        /// Receives the insert and update calls; it is given the correction DTO, not the IRP
        /// VehiclePermitCreditDto alias imported above.
        /// </summary>
        private readonly VehiclePermitCreditDao _vehiclePermitCreditDao;
        /// <summary>
        /// Used only by the delete path.
        /// </summary>
        readonly CorrectionVehiclePermitCreditDao _correctionVehiclePermitCreditDao = null;
        /// <summary>
        /// Stores both DAOs as given; each public method relies on exactly one of them.
        /// </summary>
        public ErrorCorrectionVehiclePermitCreditCommandService(VehiclePermitCreditDao vehiclePermitCreditDao, CorrectionVehiclePermitCreditDao correctionVehiclePermitCreditDao)
        {
            _vehiclePermitCreditDao = vehiclePermitCreditDao;
            _correctionVehiclePermitCreditDao = correctionVehiclePermitCreditDao;
        }

        public void insertVehiclePermitCredit(CorrectionVehiclePermitCreditDto CorrectionVehiclePermitCreditDto)
        {
            logger.debug("Entering ErrorCorrectionVehiclePermitCreditCommandService.insertVehiclePermitCredit()");
            try
            {
                // The correction DTO is passed through unchanged, so any validation or mapping
                // happens inside the DAO.
                _vehiclePermitCreditDao.insertVehiclePermitCredit(CorrectionVehiclePermitCreditDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while fetching ErrorCorrectionVehiclePermitCreditCommandService.insertVehiclePermitCredit() from database.", e);
                // The new message appends the innermost exception's text, and the original is kept
                // as the inner exception so its stack trace survives.
                throw new Exception("Exception while fetching ErrorCorrectionVehiclePermitCreditCommandService.insertVehiclePermitCredit() from database." + e.GetBaseException(), e);
            }
            // Reached only when the DAO call succeeds, so a missing exit entry in the log marks a
            // failed call.
            logger.debug("Exiting ErrorCorrectionVehiclePermitCreditCommandService.insertVehiclePermitCredit()");
        }
        public void deleteVehiclePermitCredit(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int corUid)
        {
            logger.debug("Entering ErrorCorrectionVehiclePermitCreditCommandService.deleteVehiclePermitCredit()");
            try
            {
              // All eight arguments are passed in the same order as this method's parameters, and
              // together they identify the row to delete.
              _correctionVehiclePermitCreditDao.deleteCorrctionVehiclePermitCredit(accountNumber, fleetNumber, fleetExpYear, fleetExpMonth, suppNo, vehicleId, permitNo, corUid);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting ErrorCorrectionVehiclePermitCreditCommandService.deleteVehiclePermitCredit() to database.", e);
                throw new Exception("Exception while deleting ErrorCorrectionVehiclePermitCreditCommandService.deleteVehiclePermitCredit() to database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting ErrorCorrectionVehiclePermitCreditCommandService.deleteVehiclePermitCredit()");
        }

        public void updateVehiclePermitCredit(CorrectionVehiclePermitCreditDto CorrectionVehiclePermitCreditDto)
        {
            logger.debug("Entering ErrorCorrectionVehiclePermitCreditCommandService.updateVehiclePermitCredit()");
            try
            {
                _vehiclePermitCreditDao.updateVehiclePermitCredit(CorrectionVehiclePermitCreditDto);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting ErrorCorrectionVehiclePermitCreditCommandService.updateVehiclePermitCredit() to database.", e);
                throw new Exception("Exception while deleting ErrorCorrectionVehiclePermitCreditCommandService.updateVehiclePermitCredit() to database." + e.GetBaseException(), e);
            }
            logger.debug("Exiting ErrorCorrectionVehiclePermitCreditCommandService.updateVehiclePermitCredit()");
        }
        /// <summary>
        /// Static and created at type initialization, so it exists before any constructor or method
        /// writes to it.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(ErrorCorrectionVehiclePermitCreditCommandService));



    }
}
