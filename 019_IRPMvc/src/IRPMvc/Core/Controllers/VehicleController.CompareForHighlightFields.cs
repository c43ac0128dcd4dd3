/*
 * Works out which vehicle-detail fields changed between a history snapshot and the current record,
 * so the view can highlight them. Two comparison methods each walk their pair of DTOs field by
 * field. For every field whose values differ, they add to the controller's shared
 * highlightedProperties collection the string form of what _VehicleDetailsVMHelper.cNameFor
 * returns for the matching view-model member. The registrant comparison also normalizes the
 * trailer last-fee year by fleet type and derives a desired weight, calling the vehicle supplement
 * command service for a GVW lookup on each side. Neither method clears the collection, so it holds
 * whatever both have added.
 */
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Serilog;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Compare
        /// <summary>
        /// Compares a registrant history record against the current registrant and adds a highlight
        /// key for each field that differs. fleetDto supplies the fleet types that decide how the
        /// trailer fee year and the desired weight are computed. All three arguments are
        /// dereferenced without null checks, so none of them may be null.
        /// </summary>
        private void CompareRegistrantForHighlightFields(RegistrantDto registrantHistDto, RegistrantDto registrantDto, FleetDto fleetDto)
        {
            if (registrantHistDto.RegIssueDate != registrantDto.RegIssueDate)
            {
                // Each check follows the same pattern: the view-model member named in the lambda
                // decides which key is added. Adding a new highlighted field therefore means
                // adding a matching member on the view model and another check here.
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.RegistrationIssueDate).ToString());
            }

            if (registrantHistDto.RegEffDate != registrantDto.RegEffDate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.RegistrationEffDate).ToString());
            }

            if (registrantHistDto.TempAuthIssueDate != registrantDto.TempAuthIssueDate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.TAIssueDate).ToString());
            }

            if (registrantHistDto.TempAuthEffDt != registrantDto.TempAuthEffDt)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.TAEffDate).ToString());
            }

            if (registrantHistDto.TempAuthExpDt != registrantDto.TempAuthExpDt)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.TAExpDate).ToString());
            }

            if (registrantHistDto.PlateNbr != registrantDto.PlateNbr)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PlatNo).ToString());
            }

            if (registrantHistDto.PlateType != registrantDto.PlateType)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PlateType).ToString());
            }

            if (registrantHistDto.PlateCcYy != registrantDto.PlateCcYy)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PlateYear).ToString());
            }

            if (registrantHistDto.CabCardIssueDate != registrantDto.CabCardIssueDate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CabCardIssueDate).ToString());
            }

            if (registrantHistDto.TempAuthNbr != registrantDto.TempAuthNbr)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.TANo).ToString());
            }

            // Both sides are normalized before they are compared. A null fee year becomes empty,
            // and for Logo or Permanent Trailer fleets the year is blanked whatever its value, so
            // those fleets never highlight this field. Example: in a regular fleet, history null
            // against a current non-null value gives empty against that value, which flags the
            // field. The same pair in a Logo fleet gives empty against empty, which does not.
            string regHistoryTrailerLastFeeYear = registrantHistDto.TrlLstFeeCcYy != null ? ((StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet)) ? string.Empty : registrantHistDto.TrlLstFeeCcYy) : string.Empty;
            string regTrailerLastFeeYear = registrantDto.TrlLstFeeCcYy != null ? ((StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet)) ? string.Empty : registrantDto.TrlLstFeeCcYy) : string.Empty;
            if (regHistoryTrailerLastFeeYear != regTrailerLastFeeYear)
            {
                // The trailer last-fee year is reported under the PlateExpYear key, so a change in
                // it highlights the plate expiration year field on the view.
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PlateExpYear).ToString());
            }

            if (registrantHistDto.StkrNbr != registrantDto.StkrNbr)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.DecalNo).ToString());
            }

            if (registrantHistDto.StickerCcYy != registrantDto.StickerCcYy)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.DecalYear).ToString());
            }

            if (registrantHistDto.StickerIssueDt != registrantDto.StickerIssueDt)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.DecalIssueDate).ToString());
            }

            if (registrantHistDto.RegStsCd != registrantDto.RegStsCd)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.RegistrationStatus).ToString());
            }

            if (registrantHistDto.MCSIP_LEVEL != registrantDto.MCSIP_LEVEL)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.McsipLevel).ToString());
            }


            if (registrantHistDto.TitleDocType != registrantDto.TitleDocType)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehSuspLevel).ToString());
            }
            if (registrantHistDto.UnitNo != registrantDto.UnitNo)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlUnitNo).ToString());
            }
            if (registrantHistDto.WeightGroupNo != registrantDto.WeightGroupNo)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlWeightGroupNo).ToString());
            }
            if (registrantHistDto.PurchaseMUsd != registrantDto.PurchaseMUsd)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PurchasePrice).ToString());
            }
            if (registrantHistDto.FactoryPrice != registrantDto.FactoryPrice)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.FactoryPrice).ToString());
            }
            if (registrantHistDto.TitleJur != registrantDto.TitleJur)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlTitleJurisdiction).ToString());
            }
            if (registrantHistDto.TitleNo != registrantDto.TitleNo)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlTitleNo).ToString());
            }
            if (registrantHistDto.UsdotNo != registrantDto.UsdotNo)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlSafetyUsdot).ToString());
            }
            if (registrantHistDto.OwnerName != registrantDto.OwnerName)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.OwnerDtlName).ToString());
            }
            if (registrantHistDto.TIN != registrantDto.TIN)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlSafetyTin).ToString());
            }
            // The last-update user and timestamp are compared too. A history record written by
            // another update flags these two keys even when no other field changed.
            if (registrantHistDto.LastUpdUserId != registrantDto.LastUpdUserId)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.RegistrationLastUpdatedUserId).ToString());
            }
            if (registrantHistDto.LastUpdTs != registrantDto.LastUpdTs)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.RegistrationLastUpdatedTimeTs).ToString());
            }
            //MaxDesiredwt
            int desiredWgtGvw = _iVehicleSupplementCommandSevice.getGVW(registrantDto.AccountNo, registrantDto.FleetNo, registrantDto.FlExpCcYy,
                                                                       registrantDto.FltExpMm, registrantDto.SupNo, registrantDto.WeightGroupNo,
                                                                       Constants.UtilSettings.BaseJuris);
            // Desired weight is chosen by fleet type. For intrastate fleets it is the registrant's
            // gross weight, with zero or negative values taken as 0. Otherwise it is the GVW that
            // getGVW returns for the account, fleet, expiration year and month, supplement and
            // weight group under the base jurisdiction. The GVW lookup above runs even for
            // intrastate fleets, where its result goes unused.
            int desiredWgt = 0;
            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                desiredWgt = registrantDto.getGrossWgtQ() > 0 ? registrantDto.getGrossWgtQ() : 0;
            }
            else
            {
                desiredWgt = desiredWgtGvw;
            }
            // The history side repeats the same derivation with its own keys but the same
            // fleetDto, so both sides always take the same branch. A different weight group or
            // supplement number on the history record can change its GVW and flag the field.
            int desiredWgtHistGvw = _iVehicleSupplementCommandSevice.getGVW(registrantHistDto.AccountNo, registrantHistDto.FleetNo, registrantHistDto.FlExpCcYy,
                                                                       registrantHistDto.FltExpMm, registrantHistDto.SupNo, registrantHistDto.WeightGroupNo,
                                                                       Constants.UtilSettings.BaseJuris);
            int desiredWgtHist = 0;
            if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                desiredWgtHist = registrantHistDto.getGrossWgtQ() > 0 ? registrantHistDto.getGrossWgtQ() : 0;
            }
            else
            {
                desiredWgtHist = desiredWgtHistGvw;
            }
            // Example: in an intrastate fleet, a history gross weight of -5 becomes 0 and a
            // current gross weight of 0 stays 0, so nothing is flagged. A history weight of 0
            // against a current weight of 80000 adds VehDtlMaxDesiredWeight.
            if (desiredWgtHist != desiredWgt)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlMaxDesiredWeight).ToString());
            }

            //checkMSRP
            if (registrantHistDto.MsrpM.ToString() != registrantDto.MsrpM.ToString())
            {
                // MSRP values are compared by their ToString output rather than directly, so two
                // values whose text forms match are treated as unchanged.
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.MSRPPrice).ToString());
            }

            //check IFTA account number
            if (registrantHistDto.IftaAcctNbr != registrantDto.IftaAcctNbr)
            {
                // The IFTA account number is the final check, added after the derived weight and
                // MSRP comparisons, which cost a service call and string conversions.
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.IftaAcctNbr).ToString());
            }
        }


        /// <summary>
        /// Compares a vehicle history record with the current vehicle record and adds a highlight
        /// key for each listed physical or purchase attribute that differs. Unlike the registrant
        /// comparison, it needs no fleet context and makes no service calls. Both arguments are
        /// dereferenced directly, so neither may be null.
        /// </summary>
        private void CompareVehicleForHighlightFields(VehicleDto vehicleHistDto, VehicleDto vehicleDto)
        {
            if (vehicleHistDto.ModelCCYY != vehicleDto.ModelCCYY)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlYear).ToString());
            }
            if (vehicleHistDto.BodyStyleInd != vehicleDto.BodyStyleInd)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlBodyStyle).ToString());
            }
            if (vehicleHistDto.ModelMakeInd != vehicleDto.ModelMakeInd)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlMake).ToString());
            }
            if (vehicleHistDto.Axles != vehicleDto.Axles)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlAxles).ToString());
            }
            if (vehicleHistDto.CombinedAxles != vehicleDto.CombinedAxles)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlCombinedAxles).ToString());
            }
            if (vehicleHistDto.FuelTypeInd != vehicleDto.FuelTypeInd)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlFuleType).ToString());
            }
            if (vehicleHistDto.Seats != vehicleDto.Seats)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlSeats).ToString());
            }
            if (vehicleHistDto.UnladenWeight != vehicleDto.UnladenWeight)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlUnladenWeight).ToString());
            }
            // Purchase date is compared here on the vehicle record, while purchase price is
            // compared in the registrant method. Both methods must run for all purchase fields to
            // be highlighted.
            if (vehicleHistDto.PurchaseDt != vehicleDto.PurchaseDt)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PurchaseDate).ToString());
            }
            if (vehicleHistDto.Color != vehicleDto.Color)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlColortxt).ToString());
            }
            if (vehicleHistDto.ModelModelInd != vehicleDto.ModelModelInd)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlModel).ToString());
            }


        }
        #endregion
    }
}
