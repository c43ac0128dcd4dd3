/*
 * Declares insert, get, update and delete for original correction vehicle supplement fee records,
 * keyed by account, admFeeType, corUid, expiration year and month, fleet, supplement and vehicle
 * id.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalVehicleSuppFeeDao
    {
        void insertCorrectionVehicleSuppFeeDto(CorrectionVehicleSuppFeeDto mcsIrCorOriVehSupFeeDto);
        CorrectionVehicleSuppFeeDto getCorrectionVehicleSuppFeeDto(int accountNbr, string admFeeType, int corUid,
                short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId);
        void updateCorrectionVehicleSuppFeeDto(CorrectionVehicleSuppFeeDto mcsIrCorOriVehSupFeeDto);
        void deleteCorrectionVehicleSuppFeeDto(int accountNbr, string admFeeType, int corUid,
                short flExpCcyy, short flExpMm, short flNbr, short supNbr, int vehId);
        /// <summary>
        /// Takes only corUid, unlike the full eight-value key of the delete above.
        /// </summary>
        void deleteCorrectionVehicleSuppFeeDtoEOU(int corUid);

    }
}
