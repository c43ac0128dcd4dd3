/*
 * Updates a correction record through the injected correction DAO and wraps any DAO failure, so
 * callers see one exception type with the cause attached. The DAOs sit in readonly fields that
 * only the constructor sets, so an instance keeps no state that changes between calls, and its
 * methods need no set order. Each write logs a debug line on entry and another on normal exit. On
 * failure it logs a fatal line instead of the exit line, and the exception propagates.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using System;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    /// <summary>
    /// Implements the correction command interface, and whoever builds it supplies the DAOs it uses
    /// instead of it creating them.
    /// </summary>
    public class ErrorCorrectionCommandService : IErrorCorrectionCommandService
    {
        /// <summary>
        /// Static, so every instance of the service shares one logger.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ErrorCorrectionCommandService));

        private readonly CorrectionDao _correctionDao = null;
        private readonly MileageDao _mileageDao = null;
        private readonly SupplementDao _supplementDao = null;
        private readonly CorrectionMileageDao _correctionMileageDao = null;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly CorrectionSupplementDao _correctionSupplementDao = null;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        private readonly VehicleSupplementDao _vehicleSupplementDao = null;
        private readonly VehicleFeeDao _vehicleFeeDao = null;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
        private readonly CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        private readonly WeightGroupDao _weightGroupDao = null;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private readonly CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private readonly CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;

        /// <summary>
        /// Copies each DAO argument into its matching readonly field as given, with no null check,
        /// so a null DAO only shows up when a method calls it.
        /// </summary>
        public ErrorCorrectionCommandService(
            MileageDao mileageDao, SupplementDao supplementDao, VehicleSupplementDao vehicleSupplementDao, VehicleFeeDao vehicleFeeDao,
            WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao,
            CorrectionDao correctionDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao,
            CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao,
            CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao,
            CorrectionSupplementDao correctionSupplementDao)
        {
            this._correctionDao = correctionDao;
            this._correctionMileageDao = correctionMileageDao;
            this._correctionOriginalMileageDao = correctionOriginalMileageDao;
            this._correctionSupplementDao = correctionSupplementDao;
            this._mileageDao = mileageDao;
            this._supplementDao = supplementDao;
            this._correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            this._vehicleSupplementDao = vehicleSupplementDao;
            this._vehicleFeeDao = vehicleFeeDao;
            this._correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            this._correctionOriginalWeightDao = correctionOriginalWeightDao;
            this._weightGroupDao = weightGroupDao;
            this._weightGroupSelectionDao = weightGroupSelectionDao;
            this._correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
            this._correctionOriginalSupplementDao = correctionOriginalSupplementDao;

        }

        public AppErrors checkOpenEditForErrorCorrection(SessionContext irpSessionContext, string path)
        {
            return null;
        }

        public AppErrors validate(CorrectionDto correctionDto)
        {
            return null;
        }

        /// <summary>
        /// Passes the dto straight to the correction DAO's update, and no validation runs inside
        /// this method.
        /// </summary>
        public void updateCorrection(CorrectionDto corretionDto)
        {
            logger.debug("Entering at ErrorCorrectionQueryService.updateCorrection()");

            try
            {
                // The DAO decides from the dto which rows change, and this service adds no key or
                // timestamp of its own.
                this._correctionDao.update(corretionDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception while fetching ErrorCorrectionQueryService.updateCorrection() from database.", ex);
                // Rethrows as a plain Exception whose message has the cause's message appended and
                // whose InnerException keeps the original, so the DAO failure's stack is still
                // available.
                throw new Exception("Exception while fetching ErrorCorrectionQueryService.updateCorrection() from database." + ex.Message, ex);
            }
            // Reached only when the update returned without throwing.
            logger.debug("Exiting ErrorCorrectionQueryService.updateCorrection()");
        }
    }
}
