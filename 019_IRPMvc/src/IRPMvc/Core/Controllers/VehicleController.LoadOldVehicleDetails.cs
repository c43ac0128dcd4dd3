/*
 * Fills the "old vehicle" fields of a vehicle-details view model during error correction. It finds
 * a vehicle record (by the IRP function code, or else through a supplement search), loads its
 * active registration and fleet vehicle, and confirms it is not deleted in the current supplement.
 * It then checks the user's unit, plate and VIN entries against the stored values before copying
 * stored details onto the model. Account, fleet, expiry and supplement numbers all come from the
 * shared webContext, and mismatches are reported through the shared errors collection rather than
 * thrown. Two private helpers turn string-based permit credit DTOs into typed correction DTOs and
 * spread up to three of them across numbered view-model fields.
 */
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Errorcorrection;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Customer;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Serilog;
using System.Linq.Expressions;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Builds one correction DTO per input entry, in the same order, parsing the string amount
        /// and issue date through StringUtil and trimming the permit number. The other fields are
        /// copied as they are. The input list must be non-null because it is enumerated directly.
        /// </summary>
        private List<CorrectionVehiclePermitCreditDto> convertVehicelPermitDtoToCorrectionDto(List<VehiclePermitCreditDto> vehiclePermitCreditDtos)
        {
            List<CorrectionVehiclePermitCreditDto> correctionVehiclePermitCreditDtos = new List<CorrectionVehiclePermitCreditDto>();
            foreach (VehiclePermitCreditDto registrationPermitCreditDto in vehiclePermitCreditDtos)
            {
                correctionVehiclePermitCreditDtos.Add(new CorrectionVehiclePermitCreditDto()
                {
                    CreditPermitAmount = StringUtil.ConvertToDecimal(registrationPermitCreditDto.CreditPermitAmount),
                    PermitIssueDate = StringUtil.ConvertToDateTime(registrationPermitCreditDto.PermitIssueDate),
                    PermitNo = StringUtil.trimToEmpty(registrationPermitCreditDto.PermitNo),
                    ActualCreditPermitAmount = registrationPermitCreditDto.ActualCreditPermitAmount,
                    AccountNo = registrationPermitCreditDto.AccountNo,
                    FleetNo = registrationPermitCreditDto.FleetNo,
                    FltExpYr = registrationPermitCreditDto.FltExpYr,
                    FltExpM = registrationPermitCreditDto.FltExpM
                });
            }
            return correctionVehiclePermitCreditDtos;
        }
        /// <summary>
        /// Copies only the first three entries into the numbered fields (1, 2 and 3); any further
        /// entries are ignored. A zero amount is shown as an empty string, so amounts 150 and 0
        /// give CreditPermitAmount1 = "150" and CreditPermitAmount2 = "".
        /// </summary>
        private void CorrectionVehPermitCreditDtoDtoToMainPnl(VehicleDetailsVM vehicleDetailsVM, List<CorrectionVehiclePermitCreditDto> correctionVehiclePermitCreditDtos, bool fromCopyTo)
        {
            // Position counter that picks which numbered set of view-model fields the current
            // entry fills.
            int i = 0;
            foreach (CorrectionVehiclePermitCreditDto registrationPermitCreditDto in correctionVehiclePermitCreditDtos)
            {

                if (i == 0)
                {
                    vehicleDetailsVM.PermitIssueDate1 = StringUtil.DateToString(registrationPermitCreditDto.PermitIssueDate);
                    vehicleDetailsVM.PermitNo1 = registrationPermitCreditDto.PermitNo;
                    vehicleDetailsVM.CreditPermitAmount1 = registrationPermitCreditDto.CreditPermitAmount != 0 ? registrationPermitCreditDto.CreditPermitAmount.ToString() : string.Empty;

                }
                if (i == 1)
                {
                    vehicleDetailsVM.PermitIssueDate2 = StringUtil.DateToString(registrationPermitCreditDto.PermitIssueDate);
                    vehicleDetailsVM.PermitNo2 = registrationPermitCreditDto.PermitNo;
                    vehicleDetailsVM.CreditPermitAmount2 = registrationPermitCreditDto.CreditPermitAmount != 0 ? registrationPermitCreditDto.CreditPermitAmount.ToString() : string.Empty;
                }
                if (i == 2)
                {
                    vehicleDetailsVM.PermitIssueDate3 = StringUtil.DateToString(registrationPermitCreditDto.PermitIssueDate);
                    vehicleDetailsVM.PermitNo3 = registrationPermitCreditDto.PermitNo;
                    vehicleDetailsVM.CreditPermitAmount3 = registrationPermitCreditDto.CreditPermitAmount != 0 ? registrationPermitCreditDto.CreditPermitAmount.ToString() : string.Empty;
                }
                i++;
            }
        }
        /// <summary>
        /// Resolves the old vehicle, checks it against the user's entries, and fills the view
        /// model. Each lookup that returns null or an empty result quietly skips the steps that
        /// depend on it, so the model can come back unchanged with no error added.
        /// </summary>
        protected void LoadOldVehicleDetails(VehicleDetailsVM vehicleDetailsVM)
        {
            // Convert.ToInt32 throws if AccountNumber is not numeric text.
            int accountNbr = Convert.ToInt32(webContext.AccountNumber);
            short fleetNbr = webContext.FleetNumber;
            short year = webContext.FleetExpCcYy;
            short month = webContext.FleetExpMm;
            VehicleDto vehicleDto = null;
            SearchVehilceDto[] searchVehilceDtos = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            // For "EOU" the vehicle id comes from the text the user entered. For "EOD" it comes
            // from webContext. Any other function leaves vehicleDto null and goes straight to the
            // supplement search below.
            if (webContext.IrpFunction == "EOU")
            {
                vehicleDto = _iVehicleQueryService.fetchVehicleDetails(Convert.ToInt32(vehicleDetailsVM.OldVehicleIdTxt));

            }
            else if (webContext.IrpFunction == "EOD")
            {
                vehicleDto = _iVehicleQueryService.fetchVehicleDetails(Convert.ToInt32(webContext.OldVehId));

            }
            if (vehicleDto == null)
            {
                // Fallback lookup by account, fleet, expiry and the old supplement number, with
                // blank filters. Only the first result is used.
                searchVehilceDtos = _iVehicleErrorCorrectionQueryService.searchVehiclesupp(accountNbr, fleetNbr, year, month, webContext.OldSupplementNbr, "", "", "", webContext.CorUid);
                if (searchVehilceDtos != null && searchVehilceDtos.Length > 0)
                {
                    vehicleDto = _iVehicleQueryService.fetchVehicleDetails(Convert.ToInt32(searchVehilceDtos[0].VehId));
                }
            }
            RegistrantDto registrantDto = null;
            FleetVehicleDto fleetVehicleDto = null;
            if (vehicleDto != null)
            {
                // Looks up the active registration for this single VIN. registrantDto can be
                // non-null only when vehicleDto is, which makes the later vehicleDto.VIN access
                // valid.
                registrantDto = _iVehicleQueryService.fetchActiveRegDetails(accountNbr, fleetNbr, year, month, new List<string>() { vehicleDto.VIN }, "V", false);

            }

            if (registrantDto != null)
            {
                // A non-positive vehicle id leaves fleetVehicleDto null, which skips everything
                // inside the not-deleted branch.
                int vehID = registrantDto.getVehId();
                if (vehID > 0)
                    fleetVehicleDto = _iSupplementQueryService.fetchActiveVehicle(accountNbr, fleetNbr, year, month, vehID, false);
                // The deletion check uses the current supplement number, not the old one used in
                // the search above.
                if (!_iVehicleQueryService.isDeleted(accountNbr, fleetNbr, year, month, webContext.SupplementNbr, registrantDto.UnitNo, vehicleDto.VIN, registrantDto.getPlateNbr()))
                {
                    if (fleetVehicleDto != null)
                    {
                        // Fetches the vehicle at the fleet vehicle's sequence number. Its VIN, not
                        // vehicleDto's, is the one compared and copied below.
                        VehicleDto vehicleDtoDeleted = _iVehicleQueryService.fetchVehicleDetails(vehID, fleetVehicleDto.getSeqNo());
                        // Checks run in the order unit, plate, VIN, and only the first mismatch is
                        // reported. A blank entry skips its check, and comparisons ignore case
                        // against trimmed stored values.
                        if (!StringUtil.isBlank(vehicleDetailsVM.OldVehUnitNo) && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.OldVehUnitNo, registrantDto.getUnitNo().Trim()))
                        {
                            errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH223));
                        }
                        else if (!StringUtil.isBlank(vehicleDetailsVM.OldVehPlateNo) && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.OldVehPlateNo, registrantDto.getPlateNbr().Trim()))
                        {
                            errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH225));
                        }
                        else if (!StringUtil.isBlank(vehicleDetailsVM.OldVehVIN) && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.OldVehVIN, vehicleDtoDeleted.getVin().Trim()))
                        {
                            errors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPVEH224));
                        }
                        else
                        {
                            // Reached only when every non-blank entry matched. The stored, trimmed
                            // values then replace whatever the user typed.
                            vehicleDetailsVM.OldVehUnitNo = registrantDto.getUnitNo().Trim();
                            vehicleDetailsVM.OldVehPlateNo = registrantDto.getPlateNbr().Trim();
                            vehicleDetailsVM.OldVehVIN = vehicleDtoDeleted.getVin().Trim();

                            CorrectionVehicleSupplementDto corrVehicleSupplementDto = null;
                            // May return null. In that case the deletion date, plate status and
                            // distance keep their existing values.
                            corrVehicleSupplementDto = _iVehicleErrorCorrectionQueryService.getCorrOriVehSupDetails(sessionContext, registrantDto.VehicleID);

                            if (corrVehicleSupplementDto != null)
                                vehicleDetailsVM.OldVehDeletionDate = StringUtil.DateToString(corrVehicleSupplementDto.getVehSupEffDt());
                            // The same weight group fills both the old and current fields. A value
                            // of 0 or below becomes empty, while 5 becomes "5".
                            vehicleDetailsVM.OldVehWgtNo = vehicleDetailsVM.VehDtlWeightGroupNo = registrantDto.WeightGroupNo > 0 ? registrantDto.WeightGroupNo.ToString() : string.Empty;
                            vehicleDetailsVM.OldChangeVehSystemVin = vehicleDtoDeleted.PhoenixVehId.ToString();
                            vehicleDetailsVM.OldVehCurrentPermitNo = registrantDto.TitleNo.Trim();
                            if (corrVehicleSupplementDto != null)
                                vehicleDetailsVM.OldVehPlateStatus = corrVehicleSupplementDto.DelReasonInd;
                            // Called after VehDtlWeightGroupNo is set, so the handler works from
                            // the loaded weight group.
                            WeightGroupNoDdl_SelectedIndexChanged(vehicleDetailsVM);
                            // Only intrastate fleets get the maximum desired weight, taken from
                            // the registration's gross weight (empty when 0 or below).
                            if (webContext.IsIntrastateFleet)
                            {
                                vehicleDetailsVM.VehDtlMaxDesiredWeight = registrantDto.getGrossWgtQ() > 0 ? registrantDto.getGrossWgtQ().ToString() : string.Empty;
                                if (corrVehicleSupplementDto != null)
                                {
                                    // Distance is copied only for the "AXV" supplement type, with
                                    // a zero mileage shown as empty.
                                    if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "AXV"))
                                    {
                                        vehicleDetailsVM.Distance = corrVehicleSupplementDto.Mileage > 0 ? corrVehicleSupplementDto.Mileage.ToString() : string.Empty;
                                        vehicleDetailsVM.DistanceType = corrVehicleSupplementDto.MileageType;
                                    }
                                }


                            }
                        }

                    }


                }

            }

        }
    }
}
