/*
 * Declares data-access operations for original correction supplement records held as
 * CorrectionSupplementDto, with single-record methods keyed by account, fleet, expiration year and
 * month, supplement number and corUid.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalSupplementDao
    {
        void insert(CorrectionSupplementDto correctionOriginalSupplementDto);
        void update(CorrectionSupplementDto correctionOriginalSupplementDto);
        /// <summary>
        /// The argument order differs from get: corUid comes before suppNbr and fltExpMm is last,
        /// so positional calls must follow each signature separately.
        /// </summary>
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, int corUid, short suppNbr, short fltExpMm);
        CorrectionSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short supNbr, int corUid);
        CorrectionSupplementDto[] getSupDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        CorrectionSupplementDto[] fetchDoSubsequentSuppDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, int corUid);
        void deleteInitialValues(int corUid);
    }
}
