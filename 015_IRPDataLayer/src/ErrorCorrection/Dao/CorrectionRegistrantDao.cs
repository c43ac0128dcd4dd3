/*
 * Declares data-access operations for correction registrant records as CorrectionRegistrantDto,
 * with single records keyed by corUid and regId.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionRegistrantDao
    {
        CorrectionRegistrantDto get(int corUid, int regId);
        void deleteInitialValues(int corUid);

        void insertMcsIrCorRegDto(CorrectionRegistrantDto mcsIrCorRegDto);
        /// <summary>
        /// Has the same signature as get above but is a separate member.
        /// </summary>
        CorrectionRegistrantDto getMcsIrCorRegDto(int corUid, int regId);
        void updateMcsIrCorRegDto(CorrectionRegistrantDto mcsIrCorRegDto);
        void deleteMcsIrCorRegDto(int corUid, int regId);
        /// <summary>
        /// Looks up registrants by supplement range and vehicle id, taking the same arguments as
        /// the VIN correction methods of the fee interfaces.
        /// </summary>
        CorrectionRegistrantDto[] fetchCorRegDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
    }
}
