/*
 * Declares insert, update, full-key lookup and a correction-id-only delete for a correction's
 * fleet record.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
public interface CorrectionFleetDao
{ 
    void insert(CorrectionFleetDto orrectionFleetDto);

    CorrectionFleetDto getCorrFlDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    void update(CorrectionFleetDto correctionFleetDto);

    void deleteInitialValues(int corUid);
}
}
