/*
 * Declares insert, lookups and deletes for original correction weight group records as
 * CorrectionWeightGroupDto; the interface has no update and no single-record get.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalWeightGroupDao
    {
        void insert(CorrectionWeightGroupDto correctionWeightGroupDto);

        /// <summary>
        /// Filters only by account and fleet, with no expiration, supplement number or corUid.
        /// </summary>
        CorrectionWeightGroupDto[] fetchWeightGroupFor(int carrierAcNbr, short fleetNbr);

        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        void deleteInitialValuesEOU(int corUid);
        CorrectionWeightGroupDto[] getWeightDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        CorrectionWeightGroupDto[] fetchWeightGroupDetails(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int corUid);
    }
}
