/*
 * Fills a history view model for a vehicle from an earlier supplement, registrant and
 * vehicle-supplement record, and separately records which supplement fields differ between a
 * historical and a current record. SetVehicleDtoObjects copies values across, turning "Y"/"N"
 * strings into booleans and formatting the owner phone. It uses the supplement type (VCV, EOD) and
 * the view model's IrpFunction to decide which plate, audit and fee-override fields are filled or
 * reset. CompareSupplementForHighlightFields adds view-model property names to the controller's
 * highlightedProperties collection for each differing field. Neither method returns anything:
 * results live in the passed view model and that shared field.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core;
using Utility.Core.MVC;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using static Utility.Standard.Util.ControllerConstants;
using DispPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
using Constant = Utility.Standard.Util.Constants;
using RTSStandard = Utility.Standard;
using RTSUtil = Utility.Standard.Util;
using IRPService = IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using Microsoft.AspNetCore.Hosting;
using Fees;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Writes into vehicleDetailsHistDto in a fixed order, so later blocks can overwrite
        /// earlier ones (OfficeId, the fee overrides). Most other parameters are only read.
        /// </summary>
        private void SetVehicleDtoObjects(
            Utility.Standard.Dto.IRP.VehicleDto vehicleHistDto, Utility.Standard.Dto.IRP.SupplementDto supplementHistDto,
            Utility.Standard.Dto.IRP.RegistrantDto registrantHistDto, Utility.Standard.Dto.IRP.VehicleSupplementDto vehicleSupplementHistDto,
            VehicleDetailsVM vehicleDetailsHistDto, Utility.Standard.Dto.IRP.VehicleSupplementDto vehicleSupplementDto,
            Utility.Standard.Dto.IRP.RegistrantDto registrantDto, SessionContext sessionContext,
            Utility.Standard.Dto.IRP.VehicleDto vehicleDto, Utility.Standard.Dto.IRP.SupplementDto SupplementDto, VehicleDetailsVM VehicleDetailsVM)
        {

            // set vehicle history data
            if (supplementHistDto != null)
            {
                // Only the supplement's effective date is taken from supplementHistDto here,
                // rendered with the shared date format string.
                vehicleDetailsHistDto.SuppEffectiveDate = supplementHistDto.getSuppEffDate().ToString(Constants.DateFormat);
            }

            if (vehicleSupplementHistDto != null)
            {
                // Looks up vehicle details by the history supplement's vehicle id and sequence
                // number.
                vehicleHistDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementHistDto.VehID, vehicleSupplementHistDto.getSeqNo());
            }

            // Starts from the current vehicle's office; replaced with the history supplement's
            // office further down when the audit fields are filled.
            vehicleDetailsHistDto.OfficeId = vehicleDto.OfficeId;
            if (registrantHistDto != null)
            {
                // A trimmed ten-character number is split 3-3-4, e.g. "5551234567" becomes
                // "555-123-4567". Any other length, or null, is stored exactly as received.
                vehicleDetailsHistDto.OwnerPhoneNo = (registrantHistDto.OwnerPhoneNbr != null && registrantHistDto.OwnerPhoneNbr.Trim().Length == 10) ? registrantHistDto.OwnerPhoneNbr.Trim().Substring(0, 3) + "-" + registrantHistDto.OwnerPhoneNbr.Trim().Substring(3, 3) + "-" + registrantHistDto.OwnerPhoneNbr.Trim().Substring(6) : registrantHistDto.OwnerPhoneNbr;
            }

            // From here vehicleSupplementHistDto is read without a null check, so callers must
            // pass a non-null history supplement.
            vehicleDetailsHistDto.LeaseOrOwner = vehicleSupplementHistDto.LEASEType;

            // These flag tests use ==, so they are case-sensitive: only an upper-case "Y" yields
            // true, and "y", "N" or null all give false. The BaseJurCreditWaiveF line below
            // ignores case.
            vehicleDetailsHistDto.PlateFeeOverride = vehicleSupplementHistDto.PltFeeOvrrdF == "Y" ? true : false;

            vehicleDetailsHistDto.CabCardFeeOverride = vehicleSupplementHistDto.CabCardFeeOvrrdF == "Y" ? true : false;

            vehicleDetailsHistDto.CitationF = vehicleSupplementHistDto.CitationF == "Y" ? true : false;

            vehicleDetailsHistDto.TAFeeOverride = vehicleSupplementHistDto.TearFeeOvrrd == "Y" ? true : false;

            vehicleDetailsHistDto.StkrFeeOverride = vehicleSupplementHistDto.StickerFeeOverride == "Y" ? true : false;
            vehicleDetailsHistDto.LateFeeOverride = vehicleSupplementHistDto.LatePenaltyFlag == "Y" ? true : false;
            vehicleDetailsHistDto.BaseJurCreditWaiveF = StringUtil.equalsIgnoreCase(vehicleSupplementHistDto.BaseJurCreditWaiveF, "Y") ? true : false;

            // Changes for OwnerPhoneNbr
            if (registrantHistDto != null)
            {
                vehicleDetailsHistDto.OwnerPhoneNo = (registrantHistDto.OwnerPhoneNbr != null && registrantHistDto.OwnerPhoneNbr.Trim().Length == 10) ? registrantHistDto.OwnerPhoneNbr.Trim().Substring(0, 3) + "-" + registrantHistDto.OwnerPhoneNbr.Trim().Substring(3, 3) + "-" + registrantHistDto.OwnerPhoneNbr.Trim().Substring(6) : registrantHistDto.OwnerPhoneNbr;
            }

            // An AccountNo of zero is treated as no saved history supplement, leaving the
            // new-plate fields at whatever the view model already holds.
            if (vehicleSupplementHistDto != null && vehicleSupplementHistDto.AccountNo != 0)
            {
                vehicleDetailsHistDto.IsNewPlateRequired = vehicleSupplementHistDto.NewPlateF == "Y" ? true : false; // IF newplateF is selected
                // A null NewPlateF is shown as an empty string rather than null.
                vehicleDetailsHistDto.IsNewPlateRequiredString = vehicleSupplementHistDto.NewPlateF ?? string.Empty;
            }

            // This is keyed on the current SupplementDto, not the history one. A current VCV
            // supplement skips the existing-plate and county fields entirely.
            if (StringUtil.equalsIgnoreCase(SupplementDto.SuppTypeInd, "VCV") == false)
            {
                if (vehicleSupplementHistDto != null && vehicleSupplementHistDto.AccountNo != 0)
                {
                    vehicleDetailsHistDto.IsUseExistingPlate = vehicleSupplementHistDto.ExistingPlateF == "Y" ? true : false; // If ExistingPlateF is true
                    vehicleDetailsHistDto.ExistingPlate = vehicleSupplementHistDto.ExistingPlateNbr.ToString();
                    vehicleDetailsHistDto.VehDtlCountyPlate = vehicleSupplementHistDto.CntyPlateNbr;

                    // County State Fee amount
                    vehicleDetailsHistDto.CountyStateFeeAmount = vehicleSupplementHistDto.CntyStateAmt != 0.00m ? vehicleSupplementHistDto.CntyStateAmt.ToString() : string.Empty;
                    // A zero amount displays as blank instead of "0.00"; 12.50m displays as
                    // "12.50".
                    vehicleDetailsHistDto.CountyFee = vehicleSupplementHistDto.CntyFee != 0.00m ? vehicleSupplementHistDto.CntyFee.ToString() : string.Empty;
                    vehicleDetailsHistDto.CountyPlateExpiration = StringUtil.DateToString(vehicleSupplementHistDto.CntyPlateExpDT);
                    vehicleDetailsHistDto.Personlized_F = vehicleSupplementHistDto.PersonalizedF; // If Personlized_F set to true
                    // The raw PersonalizedF string is kept above, and this boolean is derived from
                    // the same case-sensitive "Y" test.
                    vehicleDetailsHistDto.IsVenityPlate = vehicleSupplementHistDto.PersonalizedF == "Y" ? true : false;
                }
            }

            vehicleDetailsHistDto.OverrideAdministrativeFee = StringUtil.equalsIgnoreCase(vehicleSupplementHistDto.AdmF, "Y") ? true : false;//Y, Yes (true) or N, No (false)  
            vehicleDetailsHistDto.BaseJurCreditWaiveF = StringUtil.equalsIgnoreCase(vehicleSupplementHistDto.BaseJurCreditWaiveF, "Y") ? true : false; // Y, Yes (true) or N, No (false) BaseJurCreditWaiveF Credit

            // Audit fields are filled only when IrpFunction is set and is not compared equal to
            // the EOD, VehicleMaint or VCV page names. An AccountNo of zero also skips them.
            if (VehicleDetailsVM.IrpFunction != null)
            {
                if (StringUtil.equalsIgnoreCaseOr(VehicleDetailsVM.IrpFunction, DisplayPage.EOD.ToString(), DisplayPage.VehicleMaint.ToString(), DisplayPage.VCV.ToString()) == false)
                {
                    if (vehicleSupplementHistDto.AccountNo != 0)
                    {
                        // User ids are passed through TruncatedUserId before display, for both the
                        // last-update and the create user.
                        vehicleDetailsHistDto.LastUpdatedUserID = Constant.AppUtil.TruncatedUserId(vehicleSupplementHistDto.LastUpdUserId);
                        vehicleDetailsHistDto.LastUpdatedTimeStamp = StringUtil.DateTimeToString(vehicleSupplementHistDto.LastUpdTs);
                        vehicleDetailsHistDto.CreateUserId = Constant.AppUtil.TruncatedUserId(vehicleSupplementHistDto.getCreateUserId());
                        vehicleDetailsHistDto.CreateTimeStamp = StringUtil.DateTimeToString(vehicleSupplementHistDto.getCreateTs());
                        // Overrides the current vehicle's office set earlier, so the history view
                        // shows the office recorded on the history supplement.
                        vehicleDetailsHistDto.OfficeId = vehicleSupplementHistDto.OfficeId;
                    }
                }
            }

            if (supplementHistDto != null)
            {
                // A VCV history supplement forces all six fee-override flags to false. This must
                // run after the copies above, or they would overwrite it. BaseJurCreditWaiveF is
                // left as copied.
                if (StringUtil.equalsIgnoreCase(supplementHistDto.SuppTypeInd, "VCV"))
                {
                    vehicleDetailsHistDto.OverrideAdministrativeFee = false;
                    vehicleDetailsHistDto.PlateFeeOverride = false;
                    vehicleDetailsHistDto.CabCardFeeOverride = false;
                    vehicleDetailsHistDto.TAFeeOverride = false;
                    vehicleDetailsHistDto.StkrFeeOverride = false;
                    vehicleDetailsHistDto.LateFeeOverride = false;
                }
            }

            if (supplementHistDto != null)
            {
                if (StringUtil.equalsIgnoreCase(supplementHistDto.SuppTypeInd, "EOD") == false)
                {
                    // The temporary authorization number comes from the current registrantDto, not
                    // the history registrant. It must therefore be non-null whenever the history
                    // supplement exists and is not EOD.
                    vehicleDetailsHistDto.TANo = registrantDto.TempAuthNbr;
                }
            }
        }

        /// <summary>
        /// Compares a history and a current vehicle supplement field by field and adds the matching
        /// view-model property name for each difference. It only ever adds to highlightedProperties
        /// and never clears it. Both arguments must be non-null.
        /// </summary>
        private void CompareSupplementForHighlightFields(Utility.Standard.Dto.IRP.VehicleSupplementDto vehicleSupplementHistDto, Utility.Standard.Dto.IRP.VehicleSupplementDto vehicleSupplementDto)
        {
            if (!(vehicleSupplementHistDto.SuppNo == vehicleSupplementDto.SuppNo))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.SupplementNo).ToString());
            }
            if (!(vehicleSupplementHistDto.FleetNo == vehicleSupplementDto.FleetNo))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.FleetNo).ToString());
            }
            // Month and year are checked together under a single highlight: 06/2023 against
            // 06/2024 highlights ExpirationMonth even though the months match.
            if (!(vehicleSupplementHistDto.FltExpM == vehicleSupplementDto.FltExpM && vehicleSupplementHistDto.FltExpYr == vehicleSupplementDto.FltExpYr))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.ExpirationMonth).ToString());
            }
            if (!(vehicleSupplementHistDto.SrvcTransId == vehicleSupplementDto.SrvcTransId))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.ServiceTransID).ToString());
            }
            // Unlike the equality checks, this highlights whenever either record has the flag set
            // to "Y" (any case), including when both are "Y".
            if ((StringUtil.equalsIgnoreCase(vehicleSupplementHistDto.ChngSupEffDTF, "Y") ||
                StringUtil.equalsIgnoreCase(vehicleSupplementDto.ChngSupEffDTF, "Y")))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.SetEffectiveDateToPurchaseDate).ToString());
            }
            // The same either-side rule applies to the purchase-date change flag.
            if ((StringUtil.equalsIgnoreCase(vehicleSupplementHistDto.ChangePurchaseDateF, "Y") ||
                StringUtil.equalsIgnoreCase(vehicleSupplementDto.ChangePurchaseDateF, "Y")))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PurchaseDateWithinSupEffMMYY).ToString());
            }
            if (!(vehicleSupplementHistDto.SafeF == vehicleSupplementDto.SafeF))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.SaftyChangeDuringYear).ToString());
            }
            if (!(vehicleSupplementHistDto.LuggageF == vehicleSupplementDto.LuggageF))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.Luggage).ToString());
            }
            // Each side is reduced to "is exactly Y" before comparing. So null against "N" counts
            // as equal and is not highlighted, and "y" counts as not set.
            if (!((vehicleSupplementHistDto.TmpAuthF == "Y") == (vehicleSupplementDto.TmpAuthF == "Y")))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.IsTearIndicator).ToString());
            }
            if (!(vehicleSupplementHistDto.PurchLoc == vehicleSupplementDto.PurchLoc))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PurchLocation).ToString());
            }
            if (!(vehicleSupplementHistDto.TaxableM == vehicleSupplementDto.TaxableM))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.TaxableM).ToString());
            }
            if (!(vehicleSupplementHistDto.HstSalesTypeInd == vehicleSupplementDto.HstSalesTypeInd))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.HstSalTyp).ToString());
            }
            if (!(vehicleSupplementHistDto.HstSellDealerNbr == vehicleSupplementDto.HstSellDealerNbr))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.HstSellDealerNbr).ToString());
            }
            if (!(vehicleSupplementHistDto.HstSellDealerOvrNbr == vehicleSupplementDto.HstSellDealerOvrNbr))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.HstSellDealerOvrNbr).ToString());
            }
            if (!(vehicleSupplementHistDto.HstBuyerDealerNbr == vehicleSupplementDto.HstBuyerDealerNbr))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.HstBuyerDealerNbr).ToString());
            }
            if (!(vehicleSupplementHistDto.HstBuyerDealerOvrNbr == vehicleSupplementDto.HstBuyerDealerOvrNbr))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.HstBuyerDealerOvrNbr).ToString());
            }
            if (!(vehicleSupplementHistDto.CalrarioF == vehicleSupplementDto.CalrarioF))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CalrarioDistanceFlag).ToString());
            }
            if (!(vehicleSupplementHistDto.CalrarioTrlF == vehicleSupplementDto.CalrarioTrlF))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CalrarioTrailerFlag).ToString());
            }
            // The field names on the two sides differ here, and the property names are used as
            // they stand.
            if (!(vehicleSupplementHistDto.RalrorelSpecialTrkInd == vehicleSupplementDto.RalrorelSpecialTrkInd))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.UTSpecialTruckFlag).ToString());
            }
            if (!(vehicleSupplementHistDto.CalrarioSptruckF == vehicleSupplementDto.CalrarioSptruckF))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CoSpecialTruck).ToString());
            }
            // Last check. A change in McoF is reported under the view model's McoF name.
            if (!(vehicleSupplementHistDto.McoF == vehicleSupplementDto.McoF))
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.McoF).ToString());
            }
        }
    }
}
