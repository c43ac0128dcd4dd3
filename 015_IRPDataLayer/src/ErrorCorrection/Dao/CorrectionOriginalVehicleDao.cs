/*
 * Declares insert, update, delete and get for original correction vehicle records, each keyed by
 * corUid, vehId and seqNo.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalVehicleDao
    {
        void insert(CorrectionVehicleDto correctionVehicleDto);
        void update(CorrectionVehicleDto correctionVehicleDto);
        void delete(int corUid, int vehId, int seqNo);
        CorrectionVehicleDto get(int corUid, int vehId, int seqNo);
    }
}
