/*
 * Declares the contract for reading, writing and deleting CorrectionVehicleSupplementDto rows.
 * Each row is identified by a composite key: account number, fleet number, fleet expiry year and
 * month, supplement number, corUid and vehicle id. The single-row methods take the full key. Many
 * fetch and delete methods drop trailing parts of it, such as vehId or the supplement number, to
 * address wider sets. Others take a supplement range instead. Counts and the IRP VehicleDto lookup
 * sit alongside the row operations.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionVehicleSupplementDao
    {
         /// <summary>
         /// insert and update take the whole DTO, so the key values travel inside it rather than as
         /// separate arguments.
         /// </summary>
         void insert(CorrectionVehicleSupplementDto correctionVehicleSupplementDto);
         void update(CorrectionVehicleSupplementDto correctionVehicleSupplementDto);
         /// <summary>
         /// delete and get share the same seven-part key in the same parameter order, so one set of
         /// key values can be passed to both.
         /// </summary>
         void delete(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId);
         CorrectionVehicleSupplementDto get(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short suppNbr, int corUid, int vehId);
         /// <summary>
         /// Same key as get minus vehId, and it returns an array, so every matching row across
         /// vehicle ids can come back.
         /// </summary>
         CorrectionVehicleSupplementDto[] fetchCorrVehDetails(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo, int corUid);
         /// <summary>
         /// Returns plain int values rather than DTOs, and its supplement parameter is named
         /// OldsuppNo where neighbouring methods say suppNo.
         /// </summary>
         System.Collections.Generic.List<int> getSupplementListForErrorCorrection(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short OldsuppNo, int corUid);
         /// <summary>
         /// Takes no supplement or vehicle number, so the signature restricts only by fleet, expiry
         /// and corUid.
         /// </summary>
         void deleteInitialValues(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, int corUid);
         CorrectionVehicleSupplementDto[] fetchSubsequentSuppDetails(int accountNo, short fleetNo, short fleetExpYear, short fltExpMm, short suppNo, int corUid, int vehicleId);
         /// <summary>
         /// The two fetchCorrVehDetailsForTransmittal overloads differ only by suppNo. The
         /// five-argument one leaves the supplement unrestricted by its signature.
         /// </summary>
         CorrectionVehicleSupplementDto[] fetchCorrVehDetailsForTransmittal(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, short suppNo, int corUid);
         CorrectionVehicleSupplementDto[] fetchCorrVehDetailsForTransmittal(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int corUid);
         /// <summary>
         /// oldSuppNbr is short but newSuppNbr is int, so a short passes to either while an int
         /// needs a cast for oldSuppNbr. The overload below adds oldCorUid.
         /// </summary>
         void deleteBetweenSupplement(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short oldSuppNbr, int corUid, int newSuppNbr);
         void deleteBetweenSupplement(int accountNbr, short fltNbr, short fltExpCcYy, short fltExpMm, short oldSuppNbr, int corUid, int newSuppNbr, int oldCorUid);
         /// <summary>
         /// supNoFrom and supNoTo bound a supplement range, and the delete below takes this exact
         /// parameter list.
         /// </summary>
         CorrectionVehicleSupplementDto[] fetchCorVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
         void deleteCorVehSuppDtoForVinCorrection(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNoFrom, short supNoTo, int corUid, int vehId);
         /// <summary>
         /// These three EOD fetches take the fleet expiry year but no expiry month, unlike most
         /// members here, and return List rather than array.
         /// </summary>
         System.Collections.Generic.List<CorrectionVehicleSupplementDto> fetchVehicleForCarrierSafetyFailForEOD(int accountNbr, short fltNbr, short fltExpYear, short supNbr, int coruid);
         System.Collections.Generic.List<CorrectionVehicleSupplementDto> fetchVehicleForCensusFailForEOD(int accountNbr, short fltNbr, short fltExpYear, short supNbr, int coruid);
         System.Collections.Generic.List<CorrectionVehicleSupplementDto> fetchVehicleForCensusFailByUsdotEOD(int accountNbr, short fltNbr, short fltExpYear, short supNbr, int coruid);
         /// <summary>
         /// notInSrvcTypeInd is a list of string indicators passed as a filter, and the result is a
         /// count rather than rows.
         /// </summary>
         int fetchVehicleSuppCountInv(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid, System.Collections.Generic.List<string> notInSrvcTypeInd);
         /// <summary>
         /// bodyStyles is a params array, so zero or more strings can follow corUid inline; passing
         /// none gives an empty array rather than null.
         /// </summary>
         System.Collections.Generic.List<CorrectionVehicleSupplementDto> fetchCorrVehSuppDtos(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, int corUid, params string[] bodyStyles);
         /// <summary>
         /// carrierTypesStatusIntraStateFlag is a plain array, not params, and fieldName is a
         /// separate string argument.
         /// </summary>
         System.Collections.Generic.List<CorrectionVehicleSupplementDto> fetchVehicleForCarrierTypeStatusIntraState(int accountNbr, short fltNbr, short fltExpYear, short supNbr, int corUid, string[] carrierTypesStatusIntraStateFlag, string fieldName);
         /// <summary>
         /// Takes vehId and corUid but no supplement number, and returns a single DTO.
         /// </summary>
         CorrectionVehicleSupplementDto fetchVehSupWithMaxSupNo(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int vehId, int corUid);
         int fetchVehicleSuppCount(int accountNbr, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
         /// <summary>
         /// This fetchVehicleSuppCount overload shares no parameters with the one above. It is
         /// keyed by corUid plus a filter list and two flag strings instead of by fleet and
         /// supplement.
         /// </summary>
         int fetchVehicleSuppCount(int corUid, System.Collections.Generic.List<string> notInSrvcTypeInd, string plateFlag, string stickerFlag);
         CorrectionVehicleSupplementDto[] fetchCorrVehDetailsforAuditInvoice(int accountNo, short fleetNo, short fltExpCcYy, short fltExpMm, int corUid);
         /// <summary>
         /// Returns VehicleDto from the IRP DTO namespace rather than a correction DTO.
         /// </summary>
         Utility.Standard.Dto.IRP.VehicleDto[] fetchNoOfVehiclesForAudit(int accountNo, short fleetNo, short fleetExpYear, short fleetExpMonth, int CorUid);
    }
}
