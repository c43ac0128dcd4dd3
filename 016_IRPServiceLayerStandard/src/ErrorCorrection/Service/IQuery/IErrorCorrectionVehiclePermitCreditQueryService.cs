/*
 * Declares two permit-credit lookups on the same correction key: account, fleet, expiry year and
 * month, supplement, vehicle and correction uid.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery
{
    public interface IErrorCorrectionVehiclePermitCreditQueryService
    {
        /// <summary>
        /// Adds a permit number to pick out one record; the list form below takes the same key
        /// without it.
        /// </summary>
        CorrectionVehiclePermitCreditDto getCorrctionVehiclePermitCreditDetails(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, string permitNo, int corUid);
       List<CorrectionVehiclePermitCreditDto> fetchCorrctionCorrectionVehiclePermitCreditDtoList(int accountNbr, short fleetNo, short fleetExpYear, short fleetExpMonth, short suppNo, int vehicleId, int corUid);
    }
}
