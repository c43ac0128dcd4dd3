/*
 * Declares data-access operations for original correction vehicle supplement records exchanged as
 * CorrectionVehicleSupplementDto. Single records are keyed by account, fleet, expiration year and
 * month, supplement number, corUid and vehicle id. Further methods search vehicles into
 * SearchVehilceDto results, return a VehicleDto, and look records up by a vehicle id string.
 * Others fetch or delete records across supplement numbers or a supplement range.
 */
using System;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionOriginalVehicleSupplementDao
    {
        void insert(CorrectionVehicleSupplementDto correctionOriginalVehicleSupplementDto);
        void update(CorrectionVehicleSupplementDto correctionOriginalVehicleSupplementDto);
        void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId);
        CorrectionVehicleSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId);
        /// <summary>
        /// vinId, unitNo and plateNo are passed together as string filters, and the result is
        /// SearchVehilceDto rather than the supplement DTO.
        /// </summary>
        SearchVehilceDto[] searchVehiclesupp(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, string vinId, string unitNo, string plateNo, int corUid);
        CorrectionVehicleSupplementDto[] fetchSupDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short oldSuppNbr, int corUid, int vehId);
        CorrectionVehicleSupplementDto[] fetchVehicleSuppDetails(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int corUid);
        /// <summary>
        /// vehicleId is a String here, while the keyed methods take an int vehId.
        /// </summary>
        VehicleDto getVehDetails(String vehicleId);
        CorrectionVehicleSupplementDto[] getCorrOriVehSupDetails(String vehicleId);
        CorrectionVehicleSupplementDto[] fetchSubsequentSuppDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, int corUid, int vehicleId);
        /// <summary>
        /// Returns one DTO rather than an array, using the same seven arguments as get.
        /// </summary>
        CorrectionVehicleSupplementDto getPreviouesSuppVeh(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId);
        CorrectionVehicleSupplementDto[] fetchFutureChangeWtGroupNo(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid);
        CorrectionVehicleSupplementDto[] fetchCorrOriVehDetails(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short oldSuppNbr, int corUid);
        /// <summary>
        /// Same arguments as fetchCorrOriVehDetails plus a trailing weightGroupNbr.
        /// </summary>
        CorrectionVehicleSupplementDto[] fetchCorrOriVehDetailsForWeightChange(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short oldSuppNbr, int corUid, int weightGroupNbr);

        void deleteInitialValues(int corUid);
        /// <summary>
        /// deleteBetweenSupplement has two overloads, and this longer one adds oldCorUid. Here
        /// newSuppNbr is an int while oldSuppNbr is a short, so callers pass different widths for
        /// the two supplement numbers.
        /// </summary>
        void deleteBetweenSupplement(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, 
            short oldSuppNbr, int corUid,int newSuppNbr,int oldCorUid);
        void deleteBetweenSupplement(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, 
            short oldSuppNbr, int corUid, int newSuppNbr);
        CorrectionVehicleSupplementDto[] fetchCorOriVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, 
            short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
        void deleteCorOriVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, 
            short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);

        CorrectionVehicleSupplementDto getFromCorrOriVehSuppAXV(int accountNbr, short fleetNo, short fleetExpYear, 
            short fleetExpMonth, short suppNo, int corUid,int vehicleId);

        /// <summary>
        /// Takes exactly the arguments of the longer deleteBetweenSupplement overload but is a
        /// separate member.
        /// </summary>
        void deleteBetweenSupplementForUndo(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm,
            short oldSuppNbr, int corUid, int newSuppNbr,int oldCorUid);

        /// <summary>
        /// CorUID is a String here, whereas every other method in this interface that takes a
        /// corUid takes it as an int.
        /// </summary>
        CorrectionVehicleSupplementDto[] getCorrOriVehSupDetailsForCMVAudit(String vehicleId, String CorUID);
    }
}
