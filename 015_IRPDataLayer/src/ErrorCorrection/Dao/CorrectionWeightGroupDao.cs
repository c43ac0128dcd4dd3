/*
 * Declares operations on CorrectionWeightGroupDto rows. get is keyed only by account, fleet,
 * weight group number and corUid, while the fetches key by fleet expiry and, for
 * fetchWeightGroupDetails, supplement number. Deletes come in a fleet-scoped form and a
 * corUid-only form.
 */
using Utility.Standard.Dto;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{

    public interface CorrectionWeightGroupDao
    {
        void insert(CorrectionWeightGroupDto correctionWeightGroupDto);
        CorrectionWeightGroupDto get(int accountNbr, short fltNbr, int wgtGroupNo, int corUid);
        CorrectionWeightGroupDto[] fetchWeightGroupDetails(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, short supNbr, int corUid);
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        void deleteInitialValuesEOU(int corUid);
        /// <summary>
        /// No supplement number appears in this signature.
        /// </summary>
        CorrectionWeightGroupDto[] fetchVehCorrWeightGroupForMaxGrossWgt0(int carrierAcNbr, short fleetNbr, short flExpCcYy, short flExpMm, int corUid);
       
    }
}
