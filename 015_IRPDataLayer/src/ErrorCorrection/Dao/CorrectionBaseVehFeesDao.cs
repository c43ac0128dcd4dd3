/*
 * Declares access to base vehicle fee rows of a correction, keyed by account, fleet number, fleet
 * expiry year and month and correction id; the reads also take a vehicle id, and the single-row
 * get also takes a supplement number.
 */
using System.Collections.Generic; 
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
public interface CorrectionBaseVehFeesDao
{ 
    List<CorrectionBaseVehFeesDto> getCorBaseVehFee(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, int coruid, int vehId);

    void deleteInitialCorBaseVehFees(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);

    void updateCorBaseVehicleFees(CorrectionBaseVehFeesDto corBaseVehFeesDto);

    CorrectionBaseVehFeesDto get(int accountNo, short fleetNo, short fltExpYear, short fltExpMonth, int coruid, short suppNbr, int vehId);
}
}
