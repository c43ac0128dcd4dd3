/*
 * Declares operations on CorrectionWeightDto rows keyed by account, fleet, weight group number,
 * jurisdiction, fleet expiry year and month, supplement number and corUid. Several getters share
 * that same eight-part key under different names. Insert and update each come in a DTO-only form
 * and a form that also takes supNo.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionWeightDao
    {
        void insert(CorrectionWeightDto correctionWeighttDto);
        /// <summary>
        /// supNo is passed beside the DTO rather than read from it.
        /// </summary>
        void update(CorrectionWeightDto correctionWeighttDto, short supNo);
        /// <summary>
        /// get, fetchWeightGroupSelection and getWeight take the same key types in the same order.
        /// </summary>
        CorrectionWeightDto get(int accountNbr, short fltNbr, int wgtGroupNo, string juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        CorrectionWeightDto fetchWeightGroupSelection(int carrierAcNbr, short fleetNbr, int weightGroupNbr, string juris, short flExpCcYy, short flExpMm, short supNbr, int corUid);
        CorrectionWeightDto getWeight(int accountNbr, short fltNbr, int wgtGroupNo, string juris, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        void updateWeight(CorrectionWeightDto correctionWeightDto);
        void insertToWeight(CorrectionWeightDto weightDto, short supNo);
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        /// <summary>
        /// The EOU variant takes only corUid, while deleteInitialValues also narrows by account,
        /// fleet and expiry.
        /// </summary>
        void deleteInitialValuesEOU(int corUid);
        CorrectionWeightDto[] fetchCorrectionWeight(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        /// <summary>
        /// Parameter order differs from get: suppNbr comes before wgtGroupNo, and there is no
        /// juris.
        /// </summary>
        CorrectionWeightDto fetchWeight(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNbr, int wgtGroupNo, int corUid);
         
    }
}
