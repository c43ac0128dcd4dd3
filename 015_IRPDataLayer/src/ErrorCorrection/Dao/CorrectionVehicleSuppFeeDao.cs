/*
 * Declares data-access operations for correction vehicle supplement fee records as
 * CorrectionVehicleSuppFeeDto, keyed by account, fleet, expiration year and month, supplement
 * number, vehicle id, adminFeeType and coruid.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;


namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionVehicleSuppFeeDao
    {
        void insertCorrVehicleSupplementFee(CorrectionVehicleSuppFeeDto vehSuppFeeDto);
        CorrectionVehicleSuppFeeDto getCorrVehicleSupplementFee(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId, string adminFeeType,int coruid   );
        /// <summary>
        /// Takes a List of admin fee types in place of the single adminFeeType used by get and
        /// delete.
        /// </summary>
        List<CorrectionVehicleSuppFeeDto> getCorrVehicleSupplementFeeDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth,
           short supNbr, int vehicleId, List<string> adminFeeTypes, int coruid);
        void deleteCorrVehSuppFeeDto(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, short supNbr, int vehicleId, string adminFeeType,int coruid);
        /// <summary>
        /// The arguments run month before year, fltExpMm then fltExpCcYy, unlike the other methods
        /// in this interface.
        /// </summary>
        CorrectionVehicleSuppFeeDto[] getCorrectionJurisFeesForVehSupp(int clientNo, short fltNo, short fltExpMm, short fltExpCcYy, short supNo, int coruid);

        /// <summary>
        /// Filters by neither vehicle id nor fee type, using only the fleet key, supplement number
        /// and coruid.
        /// </summary>
        CorrectionVehicleSuppFeeDto[] getAllCorrVehicleSupplementFeeDtos(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth,
           short supNbr, int coruid);
    }
}
