/*
 * Declares data-access operations for correction vehicle records as CorrectionVehicleDto, keyed by
 * corUid, vehId and seqNo, plus active-vehicle searches returning SearchVehilceDto.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionVehicleDao
    {
        void insert(CorrectionVehicleDto correctionVehicleDto);
        void update(CorrectionVehicleDto correctionVehicleDto);
        void delete(int corUid, int vehId, int seqNo);
        CorrectionVehicleDto get(int corUid, int vehId, int seqNo);

        /// <summary>
        /// The active-vehicle searches take no corUid, filtering by fleet key, supplement number
        /// and the vinId, unitNo and plateNo strings.
        /// </summary>
        SearchVehilceDto[] errorCorrActiveVeh(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo);
        /// <summary>
        /// This overload adds findInSameSupplement, typed as a short rather than a bool.
        /// </summary>
        SearchVehilceDto[] errorCorrActiveVeh(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo, short findInSameSupplement);

        void deleteInitialValues(int corUid);
        /// <summary>
        /// Takes exactly the arguments of the first errorCorrActiveVeh overload.
        /// </summary>
        SearchVehilceDto[] errorCorrActiveVehForAXV(int accountNo, short fleetNo, short fleetExpYr, short fleetExpMonth, short suppNo, string vinId, string unitNo, string plateNo);
    }
}
