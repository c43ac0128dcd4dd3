/*
 * Declares data-access operations for original correction weight records as CorrectionWeightDto,
 * keyed by account, fleet, weight group, jurisdiction, expiration year and month, supplement
 * number and corUid.
 */
using System;

using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalWeightDao
    {
        void insert(CorrectionWeightDto correctionWeighttDto);
        void update(CorrectionWeightDto correctionWeighttDto);
        /// <summary>
        /// The weight group and jurisdiction come before the expiration year and month in this key,
        /// so argument order must be checked against each signature.
        /// </summary>
        void delete(int accountNbr, short fltNbr, int wgtGroupNo, String juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        CorrectionWeightDto get(int accountNbr, short fltNbr, int wgtGroupNo, String juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        /// <summary>
        /// Takes only corUid, while deleteInitialValues above also takes account, fleet and
        /// expiration.
        /// </summary>
        void deleteInitialValuesEOU(int corUid);
        CorrectionWeightDto[] getWeightDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        /// <summary>
        /// Returns one DTO from the same eight values as get, in the same order under different
        /// names.
        /// </summary>
        CorrectionWeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr,int weightGroupNbr,String juris, 
            short flExpCcYy, short flExpMm,short supNbr, int corUid);
        CorrectionWeightDto[] fetchSubsequentWeightDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short oldSuppNo, int weightGroupNo, int corUid);
    }
}
