/*
 * Declares insert, update, get, delete and list operations for correction vehicle permit credit
 * records as CorrectionVehiclePermitCreditDto. Records are keyed by account, fleet, expiration
 * year and month, supplement number, vehicle id, permit number and CorUid.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPDataLayer.ErrorCorrection.Dao
{
    public interface CorrectionVehiclePermitCreditDao
    {

        /// <summary>
        /// The parameter is named correctionVehiclePermitCreditDao, but its type is the DTO.
        /// </summary>
        void insert(CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDao);
        void update(CorrectionVehiclePermitCreditDto correctionVehiclePermitCreditDao);

        CorrectionVehiclePermitCreditDto getCorrctionVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int CorUid);

        void deleteCorrctionVehiclePermitCredit(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int CorUid);

        /// <summary>
        /// Leaves permitNo out of the key and returns a List rather than an array.
        /// </summary>
        List<CorrectionVehiclePermitCreditDto> fetchCorrctionCorrectionVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, int CorUid);

    }
}
