/*
 * Abstract base for error-correction processing that holds the data-access objects its subclasses
 * need and offers small lookups over working correction tables and "original" correction tables.
 * Every lookup takes its key from an ErrorQuery: account, fleet, fleet expiry year and month,
 * supplement number and correction uid, plus the vehicle id for vehicle-level reads. The
 * constructor only stores the injected DAOs, so the helpers depend on the caller having supplied
 * non-null instances. The helpers return whatever the DAO returns, null included, and leave
 * checking to the subclass.
 */
namespace IRPServiceLayer.ErrorCorrection.Service.Impl
{
    using IRPDataLayer.ErrorCorrection.Dao;
    using IRPDataLayer.Standard.Dao;
    using Utility.Standard.Dto.Errorcorrection;
    using Utility.Standard.Util;

    /// <summary>
    /// Error Processor
    /// </summary>
    public abstract class ErrorProcessor
    {
        /// <summary>
        /// Protected so subclasses such as UndoProcessor can call the DAOs directly. In the shown
        /// code these fields are set only by the constructor and start as null until then.
        /// </summary>
        protected CorrectionDao _correctionDao = null;
        protected CorrectionMileageDao _correctionMileageDao = null;
        protected CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        protected CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;
        protected CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        protected CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        protected CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        protected CorrectionSupplementDao _correctionSupplementDao = null;
        protected CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = null;
        protected CorrectionRegistrantDao _correctionRegistrantDao = null;
        protected CorrectionVehicleDao _correctionVehicleDao = null;
        protected CorrectionOriginalVehicleDao _correctionOriginalVehicleDao = null;
        protected CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao = null;
        protected VehicleDao _vehicleDao = null;
        protected RegistrantDao _registrantDao = null;
        protected WeightGroupDao _weightGroupDao = null;
        /// <summary>
        /// Copies each DAO argument into its matching field without checking it. A null argument
        /// stays null and only fails when a helper that uses it runs.
        /// </summary>
        public ErrorProcessor(RegistrantDao registrantDao, VehicleDao vehicleDao, CorrectionDao correctionDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, WeightGroupDao weightGroupDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleDao correctionOriginalVehicleDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, CorrectionSupplementDao correctionSupplementDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao)
        {

            this._correctionDao = correctionDao;
            this._correctionMileageDao = correctionMileageDao;
            this._correctionOriginalMileageDao = correctionOriginalMileageDao;
            this._correctionOriginalSupplementDao = correctionOriginalSupplementDao;
            this._correctionOriginalWeightDao = correctionOriginalWeightDao;
            this._correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
            this._correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            this._correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            this._correctionSupplementDao = correctionSupplementDao;
            this._correctionRegistrantDao = correctionRegistrantDao;
            this._correctionVehicleDao = correctionVehicleDao;
            this._correctionOriginalVehicleDao = correctionOriginalVehicleDao;
            this._correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
            _vehicleDao = vehicleDao;
            _registrantDao = registrantDao;
            _weightGroupDao = weightGroupDao;
        }

        /// <summary>
        /// Reads one row from the original vehicle-supplement correction store, keyed by the full
        /// query including the vehicle id. This is the pre-correction state that UndoProcessor
        /// copies back.
        /// </summary>
        protected CorrectionVehicleSupplementDto getOriginalVehicle(ErrorQuery query)
        {
            CorrectionVehicleSupplementDto Vehicle = null;
            Vehicle = this._correctionOriginalVehicleSupplementDao.get(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), query.getSupNbr(), query.getCorUid(), query.getVehId());
            return Vehicle;
        }

        /// <summary>
        /// Passes the same seven-part key as getOriginalVehicle to the original vehicle-supplement
        /// DAO and returns its array of subsequent supplement rows as given.
        /// </summary>
        protected CorrectionVehicleSupplementDto[] fetchSubsequentSuppDetails(ErrorQuery query)
        {
            CorrectionVehicleSupplementDto[] Vehicle = null;
            Vehicle = this._correctionOriginalVehicleSupplementDao.fetchSubsequentSuppDetails(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), query.getSupNbr(), query.getCorUid(), query.getVehId());
            return Vehicle;
        }

        /// <summary>
        /// Looks up the working correction supplement row without a vehicle id. UndoProcessor uses
        /// a null result to decide that the row must still be created.
        /// </summary>
        protected CorrectionSupplementDto getSuppDetails(ErrorQuery query)
        {
            CorrectionSupplementDto Vehicle = null;
            Vehicle = this._correctionSupplementDao.get(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), query.getSupNbr(), query.getCorUid());
            return Vehicle;
        }

        /// <summary>
        /// Same key as getSuppDetails but read from the original supplement store. It supplies the
        /// row that is copied into the working table when that table has none yet.
        /// </summary>
        protected CorrectionSupplementDto getOriSuppDetails(ErrorQuery query)
        {
            CorrectionSupplementDto Vehicle = null;
            Vehicle = this._correctionOriginalSupplementDao.get(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), query.getSupNbr(), query.getCorUid());
            return Vehicle;
        }

        /// <summary>
        /// Delegates to the vehicle DAO using only the query's vehicle id. All other query fields
        /// are ignored.
        /// </summary>
        public int getNextSeqNoInVehID(ErrorQuery query)
        {
            int nextSeqNoInVehID = 0;
            nextSeqNoInVehID = _vehicleDao.getNextSeqNoInVehID(query.getVehId());
            return nextSeqNoInVehID;
        }

        /// <summary>
        /// Keys its existence check on the session context, using the old supplement number and
        /// correction uid, rather than on the DTOs passed in. It inserts the supplement DTO only
        /// when that lookup finds nothing, then always inserts the vehicle-supplement DTO.
        /// </summary>
        protected void insertCorrVehSupp(SessionContext irpSessionContext, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, CorrectionSupplementDto correctionSupplementDto)
        {
            CorrectionSupplementDto correctionSupplementDtoTemp = null;
            correctionSupplementDtoTemp = this._correctionSupplementDao.get(
                irpSessionContext.getAccountNumber(),
                irpSessionContext.getFleetNumber(),
                irpSessionContext.getFleetExpCcYy(),
                    irpSessionContext.getFleetExpMm(),

                irpSessionContext.getOldSupplementNbr(),
                irpSessionContext.getCorUid());

            // Skipping the insert when a row already exists keeps repeated calls for the same
            // supplement from adding it twice.
            if (correctionSupplementDtoTemp == null)
            {
                ////Form Supplement Details
                this._correctionSupplementDao.insert(correctionSupplementDto);
            }

            ////Form Vehicle Supplement Details
            this._correctionVehicleSupplementDao.insert(correctionVehicleSupplementDto);
        }

        /// <summary>
        /// Returns the original-store supplement rows that the DAO treats as subsequent to the
        /// query's supplement. No vehicle id is part of this key.
        /// </summary>
        protected CorrectionSupplementDto[] fetchDoSubsequentSuppDetails(ErrorQuery query)
        {
            CorrectionSupplementDto[] supplementDtos = null;

            supplementDtos = this._correctionOriginalSupplementDao.fetchDoSubsequentSuppDetails(query.getAccountNbr(), query.getFltNbr(), query.getFltExpCcyy(), query.getFltExpMm(), query.getSupNbr(), query.getCorUid());

            return supplementDtos;
        }

    }
}
