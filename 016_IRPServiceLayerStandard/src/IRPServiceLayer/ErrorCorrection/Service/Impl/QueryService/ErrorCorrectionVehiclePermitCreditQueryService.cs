/*
 * Looks up correction vehicle permit credit records by passing the caller's account, fleet,
 * expiry, supplement, vehicle and correction identifiers straight to the correction DAO. Each
 * method logs entry, makes one DAO call, logs exit and returns the DAO's result. Any exception is
 * logged as fatal and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.ErrorCorrection.Service.Impl.QueryService
{
    public class ErrorCorrectionVehiclePermitCreditQueryService : IErrorCorrectionVehiclePermitCreditQueryService
    {
        private readonly VehiclePermitCreditDao _vehiclePermitCreditDao;
        private readonly CorrectionVehiclePermitCreditDao _correctionVehiclePermitCreditDao = null;
        /// <summary>
        /// The DAOs are stored without a null check, so a null correction DAO only shows up inside
        /// a query call, where the resulting exception is caught and wrapped.
        /// </summary>
        public ErrorCorrectionVehiclePermitCreditQueryService(VehiclePermitCreditDao vehiclePermitCreditDao, CorrectionVehiclePermitCreditDao correctionVehiclePermitCreditDao)
        {
            _vehiclePermitCreditDao = vehiclePermitCreditDao;
            _correctionVehiclePermitCreditDao = correctionVehiclePermitCreditDao;
        }

        public CorrectionVehiclePermitCreditDto getCorrctionVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int corUID)
        {
            logger.debug("Entering ErrorCorrectionVehiclePermitCreditQueryService.getCorrctionVehiclePermitCreditDetails()");
            CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDto = new CorrectionVehiclePermitCreditDto();
            try
            {
                // This overwrites the placeholder created above, so the caller gets exactly what
                // the DAO returns, null included; a failure leaves through the throw, so the
                // placeholder is never returned.
                correctionVehiclePermitCreditDto = _correctionVehiclePermitCreditDao.getCorrctionVehiclePermitCreditDetails(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId, permitNo, corUID);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting ErrorCorrectionVehiclePermitCreditQueryService.getCorrctionVehiclePermitCreditDetails() to database.", e);
                // The message appends the innermost exception's text, and the caught exception
                // becomes InnerException, so callers see both the root cause and the full chain.
                throw new Exception("Exception while deleting ErrorCorrectionVehiclePermitCreditQueryService.getCorrctionVehiclePermitCreditDetails() to database." + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("Exiting ErrorCorrectionVehiclePermitCreditQueryService.getCorrctionVehiclePermitCreditDetails()");
            return correctionVehiclePermitCreditDto;
        }

        public List<CorrectionVehiclePermitCreditDto> fetchCorrctionCorrectionVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, int corUID)
        {
            logger.debug("Entering ErrorCorrectionVehiclePermitCreditQueryService.fetchCorrectionVehiclePermitCreditDtoList()");
            List<CorrectionVehiclePermitCreditDto> correctionVehiclePermitCreditDto = new List<CorrectionVehiclePermitCreditDto>();
            try
            {
                // Unlike the single lookup, this call takes no permit number, and the DAO's list
                // replaces the empty list created above.
                correctionVehiclePermitCreditDto = _correctionVehiclePermitCreditDao.fetchCorrctionCorrectionVehiclePermitCreditDtoList(accountNbr, fleetNo, fleetExpYear, fleetExpMonth, suppNo, vehicleId, corUID);
            }
            catch (Exception e)
            {
                logger.fatal("Exception while deleting ErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList() to database.", e);
                throw new Exception("Exception while deleting ErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList() to database." + e.GetBaseException()?.ToString(), e);
            }
            logger.debug("Exiting ErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList()");
            return correctionVehiclePermitCreditDto;
        }

        /// <summary>
        /// The logger is static and shared by all instances, and it is initialized before any
        /// instance method runs, so both methods can always log.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ErrorCorrectionVehiclePermitCreditQueryService));
    }
}
