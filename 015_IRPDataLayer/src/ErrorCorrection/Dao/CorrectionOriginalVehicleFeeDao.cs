/*
 * Declares data-access operations for original correction vehicle fee records exchanged as
 * CorrectionVehicleFeeDto. Records are identified by account, fleet, expiration year and month,
 * corUid, supplement number, vehicle id and jurisdiction. Other methods query by base jurisdiction
 * or vehicle, or act on a supplement-number range.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalVehicleFeeDao
    {
        void insert(CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto);
        void update(CorrectionVehicleFeeDto correctionOriginalVehicleFeeDto);
        /// <summary>
        /// The two delete overloads differ only by the trailing jurisdiction string, which this
        /// shorter one leaves out of its key.
        /// </summary>
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId);
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId, string jur);
        void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
        CorrectionVehicleFeeDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, short suppNbr, int vehId, string jur);
        CorrectionVehicleFeeDto[] getJurisFees(int accountNbr, short fltNo, short fltExpCcYy, short fltExpMm, int corUid, string baseJuris);
        CorrectionVehicleFeeDto[] getFeesDetailsForVehicle(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid, int vehId);
        /// <summary>
        /// supNoFrom and supNoTo bound a range of supplement numbers, and the delete that follows
        /// takes identical arguments.
        /// </summary>
        CorrectionVehicleFeeDto[] fetchCorOriVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
        void deleteCorOriVehFeeDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
        /// <summary>
        /// This adds a supplement number to the getJurisFees arguments and places it before corUid.
        /// </summary>
        CorrectionVehicleFeeDto[] getJurisFeesBySup(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNo, int corUid, string baseJuris);
    }
}
