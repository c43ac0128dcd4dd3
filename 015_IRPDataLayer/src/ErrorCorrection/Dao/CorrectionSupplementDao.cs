/*
 * Declares data-access operations for correction supplement records as CorrectionSupplementDto,
 * keyed by account, fleet, expiration year and month, supplement number and corUid.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionSupplementDao
    {
        void insert(CorrectionSupplementDto correctionSupplementDto);
        void update(CorrectionSupplementDto correctionSupplementDto);
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        CorrectionSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        /// <summary>
        /// This overload takes the fleet key without a supplement number, and the other takes only
        /// an int UID; both return a single DTO.
        /// </summary>
        CorrectionSupplementDto fetchErrorCorrectionSearchSupplementFor(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,int corUid);
        /// <summary>
        /// Takes the delete key without the supplement number.
        /// </summary>
        void deleteSupp(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        void deleteInitialValues(int corUid);
        CorrectionSupplementDto fetchErrorCorrectionSearchSupplementFor(int UID);
    }
}
