/*
 * Declares access to the original fleet record of a correction: delete and get use the full
 * account, fleet, expiry and correction id key, fetchFleet omits the correction id, and
 * deleteInitialValues takes only the correction id.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
public interface CorrectionOriginalFleetDao
{ 
    void insert(CorrectionFleetDto correctionFleetDto);

    void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    void update(CorrectionFleetDto correctionFleetDto);

    CorrectionFleetDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    CorrectionFleetDto fetchFleet(int accountNbr, short fleetNbr, short fleetExpCcYy, short fleetExpMm);

    void deleteInitialValues(int corUid);

}
}
