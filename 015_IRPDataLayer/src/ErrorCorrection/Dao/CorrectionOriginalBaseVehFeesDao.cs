/*
 * Declares access to the original base vehicle fee rows of a correction, held in the same
 * CorrectionBaseVehFeesDto type as the corrected fees and keyed by account, fleet number, fleet
 * expiry year and month and correction id.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
public interface CorrectionOriginalBaseVehFeesDao
{
    void insert(CorrectionBaseVehFeesDto corrBaseVehFeesDto);

    void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    List<CorrectionBaseVehFeesDto> getCorOriBaseVehFee(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, int coruid);

    CorrectionBaseVehFeesDto get(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, int coruid, short suppNbr, int vehId);

    /// <summary>
    /// The VIN correction fetch and delete take a supplement range, supNoFrom to supNoTo, together
    /// with a vehicle id, unlike get, which takes a single supplement number.
    /// </summary>
    CorrectionBaseVehFeesDto[] fetchCorOriBaseVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, 
        short supNoTo, int corUid, int vehId);

    void deleteCorOriBaseVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom,
        short supNoTo, int corUid, int vehId);

    void update(CorrectionBaseVehFeesDto correctionOriginalBaseVehicleFeeDto);
}
}
