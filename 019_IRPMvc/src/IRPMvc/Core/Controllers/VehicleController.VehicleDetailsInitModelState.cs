/*
 * Prepares the vehicle details page before it is shown. It loads the fleet chosen in webContext
 * and records fleet facts on the view model and on webContext. It then fills three per-control
 * maps: the controller's disableEnableProperity and requiredProperity, and the model's
 * VisiblePropDictionary. Their keys come from _VehicleDetailsVMHelper control ids, and their
 * values depend on webContext.IrpFunction, webContext.VehSupp, the action, the base jurisdiction,
 * whether the user is internal, and the fleet's type and trailer or intrastate status. The method
 * sets broad defaults first and narrower overrides after them, so for any key the last assignment
 * made on the path taken is the one left.
 */
using System;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {

        /// <summary>
        /// Works in place and returns nothing: it writes into the controller's two flag maps and
        /// into the model passed in. A key that no branch on the current path assigns keeps
        /// whatever value the map already held. Reordering blocks changes results, because many
        /// keys are written several times and only the last write on the path survives.
        /// </summary>
        private void VehicleDetails_InitModelState(Utility.Core.Models.Vehicle.VehicleDetailsVM vehicleDetailsVM) {
            // The fleet lookup key comes from webContext: the account number as Int32, and the
            // fleet number and the two expiry values as Int16. If these are strings, Convert
            // throws FormatException for non-numeric text and OverflowException for values outside
            // -32768 to 32767, while a null string becomes 0. Every later fleet-type test reads
            // fleetSelected, so this lookup must stay first.
            vehicleDetailsVM.fleetSelected = _iFleetQueryService
                    .fetchFleetDto(Convert.ToInt32(webContext.AccountNumber),
                            Convert.ToInt16(webContext.FleetNumber),
                            Convert.ToInt16(webContext.FleetExpCcYy),
                            Convert.ToInt16(webContext.FleetExpMm));
            // The fetched fleet is used with no null check, so a null result from fetchFleetDto
            // would throw here. Cvor is the fleet's FlCvor text converted by
            // StringUtil.ConvertToInt.
            vehicleDetailsVM.Cvor = StringUtil.ConvertToInt(vehicleDetailsVM.fleetSelected.FlCvor);
            // IsTrailerFleet is written to webContext here and read further down by the county
            // block, the fuel-type required flag, the safety USDOT required flag, the paint label
            // rule and the special over-length permit. This line must therefore stay ahead of all
            // of them. It uses == (exact, case-sensitive), unlike the StringUtil comparisons used
            // elsewhere.
            webContext.IsTrailerFleet = vehicleDetailsVM.fleetSelected.FltType == Constants.FleetTypes.Trailer;
            // Runs after fleetSelected and Cvor are set on the model and before any flag maps are
            // filled.
            fillDocumentDDl(vehicleDetailsVM);
            // Computed once, case-insensitively, from the fleet type against four
            // CMVTrailerFleetTypes constants. It later decides the required flag for both
            // VehDtlMaxDesiredWeight (intrastate only) and VehDtlUnladenWeight. The other
            // fleet-type tests further down compare against CMVFleetTypes constants instead.
            bool isNotUpdateUnladedWeight = StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                                                                            Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet,
                                                                            Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet,
                                                                            Constants.CMVTrailerFleetTypes.Logo_Fleet_Type,
                                                                            Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet);
            // The model's IsIntrastate comes from the fleet's CMVFleetType. The intrastate checks
            // below read webContext.IsIntrastateFleet instead, which this method never assigns, so
            // the two values come from separate sources.
            vehicleDetailsVM.IsIntrastate = StringUtil.equalsIgnoreCase(vehicleDetailsVM.fleetSelected.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE);
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.fleetSelected.FltType, Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
            {//ONLY FOR PERMANNET TRAILER FLEET
                // StkrFeeOverride is written only on this path. For every other fleet type its key
                // is left as it was.
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.StkrFeeOverride).ToString()] = true;
            }
            // First function split. AAC, AFL, AVE, AXV or supplement AVE take this branch, and
            // CVF, CVN, XFF or supplement CVF take the else-if. A context that matches both, such
            // as IrpFunction "AVE" with VehSupp "CVF", only ever gets this first branch.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "AVE", "AXV") ||
                StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, "AVE"))
            {
                // Button keys are buttonPrefix plus the button name, not a model control id.
                this.disableEnableProperity[buttonPrefix + Buttons.btnAddVehicle] = true;
                this.disableEnableProperity[buttonPrefix + Buttons.btnCopyFromUnitNo] = true;
                if (StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                {
                    // For a reinstatement action the county and permit controls are flagged true.
                    // The CreditPermitAmount1-3 and PermitIssueDate1-3 keys set here are
                    // overwritten with false by the unconditional reset further down, unless the
                    // external-user or DC blocks after it set them true again. The PermitNo keys
                    // are not touched by that reset.
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyStateFeeAmount).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyFee).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyPlateExpiration).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.SetEffectiveDateToPurchaseDate).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PurchaseDateWithinSupEffMMYY).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo1).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount1).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate1).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo2).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount2).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate2).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo3).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount3).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate3).ToString()] = true;

                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF", "CVN", "XFF") ||
                     StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))
            {
                // This branch hides the copy-from-unit button through the model's
                // VisiblePropDictionary. The AVE branch above instead sets that button's key in
                // disableEnableProperity.
                vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnCopyFromUnitNo] = false;
                // County, GVW adjustment and permit controls are flagged true for CVF-type
                // contexts. As in the reinstatement branch, the CreditPermitAmount and
                // PermitIssueDate keys are later reset to false by the unconditional block.
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.GVWAdjustmentAmount).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyStateFeeAmount).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyFee).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyPlateExpiration).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo1).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount1).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate1).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo2).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount2).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate2).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo3).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount3).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate3).ToString()] = true;
                // [#71619] If a DC user opens a DC CVF 3007, 3008 or 3009 trx, the Vehicle TEAR IND checkbox should be NOT EDITABLE.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.DC))
                {
                    // The DC test reads the global Constants.UtilSettings.BaseJuris, not the
                    // model's BaseJuris.
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.IsTearIndicator).ToString()] = true;
                }

                // string.Equals here is exact and case-sensitive, unlike the case-insensitive test
                // that opened this branch. An IrpFunction of "xff" enters the branch but skips
                // these three assignments.
                if (webContext.IrpFunction.Equals("XFF"))
                {
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LesseeCustNo).ToString()] = true;
                    // HstExemptionCd is also assigned false for every path in the default block
                    // below, so this write and that one agree.
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstExemptionCd).ToString()] = false;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PlateDisposition).ToString()] = false;
                }

                // [#154376] If a CN 'CVN' then the year field should be editable.
                if(webContext.IrpFunction.Equals("CVN"))
                {
                    // Uses the same exact, case-sensitive comparison as the XFF check above.
                    // VehDtlYear is also assigned true for every path in the default block below.
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlYear).ToString()] = true;
                }
            }

            // Everything from here to the weight rule runs on every path. The
            // copy-from-this-vehicle panel is shown, the copy unit number control is hidden, and
            // the account, fleet, owner and vehicle description controls are flagged true.
            // DbaName, VehDtlSeats and PermitNo1 appear more than once with the same value, so the
            // repeats change nothing.
            vehicleDetailsVM.CopyFromThisVehiclePnl = true;
            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(model => model.CopyUnitNo).ToString()] = false;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.AccountNo).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.FleetNo).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.SupplementNo).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LegalName).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.DbaName).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.NoOfVehicle).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ExpirationMonth).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ExpirationYear).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.FltExpMonthYear).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.SuppEffectiveDate).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.SupplementDescription).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.FleetType).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.RegistrantType).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.USDOT).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo1).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlVin).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlTitleJurisdiction).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerRin).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerDtlName).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.DbaName).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerAddress).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerMailAddress).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlYear).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlMake).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlModel).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehicleBrand).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LcsBodyType).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehicleStatus).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlColor).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.Cylinders).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlFuleType).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlAxles).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCombinedAxles).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlSeats).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlUnladenWeight).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstNbr).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstSellDealerNbr).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstSellDealerOvrNbr).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstBuyerDealerNbr).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstBuyerDealerOvrNbr).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HstExemptionCd).ToString()] = false;
            // Weight rule. For a non-intrastate fleet, VehDtlMaxDesiredWeight is flagged in
            // disableEnableProperity and its required flag is not touched. For an intrastate
            // fleet, only the required flag is set. For example, an intrastate fleet whose FltType
            // matches the annual trailer constant gets required false, and an intrastate power
            // fleet gets required true.
            if (!webContext.IsIntrastateFleet) this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlMaxDesiredWeight).ToString()] = true;
            else if (isNotUpdateUnladedWeight)
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlMaxDesiredWeight).ToString()] = false; //[#65632] For Intrastate trailers most of the fields are disabled.
            else this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlMaxDesiredWeight).ToString()] = true;//[#65632] For Intrastate trailers most of the fields are disabled.

            // ExistingPlate is flagged on every path. IsUseExistingPlate is flagged only when the
            // global base jurisdiction is WY and the function is AXV.
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ExistingPlate).ToString()] = true;

            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.WY)
                                                && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.IsUseExistingPlate).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlSeats).ToString()] = true; //[#37939]
            // HorsePowerBuses, Luggage and NoOfDays are flagged true on every path.
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HorsePowerBuses).ToString()] = true;

            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.Luggage).ToString()] = true;
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.NoOfDays).ToString()] = true;
            // For trailer fleets (as set near the top), the county plate, county fees, county
            // expiration and GVW adjustment are flagged true. With a WV base, TearIndicator and
            // NoOfDays are also flagged. NoOfDays already holds true from just above, so only
            // TearIndicator changes there.
            if (webContext.IsTrailerFleet)
            {
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyFee).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyStateFeeAmount).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyPlateExpiration).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.GVWAdjustmentAmount).ToString()] = true;
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.WV))
                {
                    //[#40243] Disable for year trailer and editable only for perpetual trailers
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.IsTearIndicator).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.NoOfDays).ToString()] = true;
                }
            }
            // VehDtlBodyStyle is set false on every path, and nothing later in this method changes
            // that key.
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlBodyStyle).ToString()] = false;//@118364

            //[#35804] Donot make zero unintentionally while clicking Save as Draft
            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.WV,
                    Constants.JURISDICTION.ID, Constants.JURISDICTION.DC, Constants.JURISDICTION.CT,
                    Constants.JURISDICTION.AB, Constants.JURISDICTION.BC))
            {
                // MSRPPrice is flagged when Constants.IsDemo is set or the global base
                // jurisdiction is one of the six listed.
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.MSRPPrice).ToString()] = true;
            }
            // These are intrastate overrides, applied after the trailer block. The weight group is
            // always flagged, and the four trailer fleet types also get the county expiration,
            // plate and fee flags.
            if (webContext.IsIntrastateFleet) { //[#65632/#64203]
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlWeightGroupNo).ToString()] = true;
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                        Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet,
                        Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Annual_Trailer_Fleet)) {
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyPlateExpiration).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyFee).ToString()] = true;
                }
                // For intrastate fleets other than foreign power, logo and permanent trailer,
                // title jurisdiction is flagged, and the model's value itself is overwritten with
                // the global base jurisdiction. Whatever VehDtlTitleJurisdiction held before is
                // lost.
                if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                        Constants.CMVFleetTypes.Foreign_Power_Fleet,
                        Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet)) {
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlTitleJurisdiction).ToString()] = true;
                    vehicleDetailsVM.VehDtlTitleJurisdiction = Constants.UtilSettings.BaseJuris;
                }
                // Intrastate foreign power fleets get IsNewPlateRequired flagged unless the
                // function is AXV. That control is hidden right after this block on every path.
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                        Constants.CMVFleetTypes.Foreign_Power_Fleet)) {
                    if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
                    {
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.IsNewPlateRequired).ToString()] = true;
                    }
                }
            }
            // Hidden on every path, after the possible flag above.
            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(model => model.IsNewPlateRequired).ToString()] = false;

            // Required-flag defaults start here. BodyStyle is required and Year is not.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlBodyStyle).ToString()] = true; //[#101127]
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlYear).ToString()] = false;

            // This reads the model's BaseJuris rather than Constants.UtilSettings.BaseJuris. The
            // WV owner phone check and the AAC tear indicator check below do the same.
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, Constants.JURISDICTION.WY)) {
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.MSRPPrice).ToString()] = true; //Enabled MSRP Price [#106025]
            }

            // FuelType is made required only for non-trailer fleets. For trailer fleets its
            // required key is left as it was.
            if (!webContext.IsTrailerFleet)
            {
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlFuleType).ToString()] = true;
            }
            //[#101127] Should be disabled  Make for all trx. Seats For Non Bus
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlMake).ToString()] = false;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlSeats).ToString()] = false;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HorsePowerBuses).ToString()] = false;

            // UnitNo is required. VehDtlCombinedAxles is set true here but assigned false again
            // further down, so false is what remains.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlUnitNo).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCombinedAxles).ToString()] = true;
            // The VehDtlUnladenWeight required flag follows isNotUpdateUnladedWeight whether or
            // not the fleet is intrastate. It is false for the four trailer types and true
            // otherwise.
            if (isNotUpdateUnladedWeight)
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlUnladenWeight).ToString()] = false; //[#65632] For Intrastate trailers most of the fields are disabled.
            else this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlUnladenWeight).ToString()] = true;//[#65632] For Intrastate trailers most of the fields are disabled.
            //[101127] Should be disabled in most of the trx.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlTitleJurisdiction).ToString()] = true;
            // TitleNo is required by default. The intrastate rental, logo and permanent trailer
            // fleets turn it off just below, while annual trailer fleets keep it required.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlTitleNo).ToString()] = true;
            if (webContext.IsIntrastateFleet) {
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                        Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                        Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                        Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet)) {
                    // For intrastate trailer types, OperationType is flagged and made not
                    // required. The later intrastate block makes it required for every other
                    // intrastate fleet type, so each intrastate fleet gets an explicit value.
                    // Interstate fleets never have this key written here.
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OperationType).ToString()] = true;
                    this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OperationType).ToString()] = false;
                    if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                            Constants.CMVFleetTypes.Annual_Trailer_Fleet)) {
                        this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlTitleNo).ToString()] = false;
                    }
                }
            }
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlAxles).ToString()] = true;
            // These required flags come straight from the fleet flags. Example: an intrastate
            // trailer fleet gets SafetyTin false, SafetyUsdot false and WeightGroupNo false. An
            // interstate power fleet (neither flag set) gets all three true. An interstate trailer
            // fleet gets SafetyTin true, SafetyUsdot false and WeightGroupNo true.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlSafetyTin).ToString()] = !webContext.IsIntrastateFleet;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlSafetyUsdot).ToString()] = !(webContext.IsTrailerFleet || webContext.IsIntrastateFleet);
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlWeightGroupNo).ToString()] = !webContext.IsIntrastateFleet;
            // Purchase price and date and the three insurance fields are required on every path.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PurchasePrice).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PurchaseDate).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InsuranceExpiryDate).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InsuranceComName).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InsurancePolicyNo).ToString()] = true;
            // SaftyChangeDuringYear and OwnerDtlName are never required. VIN and OwnerRin always
            // are.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.SaftyChangeDuringYear).ToString()] = false; //[#107249]
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlVin).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerRin).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerDtlName).ToString()] = false;
            // This final write leaves VehDtlCombinedAxles not required on every path.
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCombinedAxles).ToString()] = false;
            // WV, judged by the model's BaseJuris, makes OwnerPhoneNo required. No other path in
            // this method writes that required key except the ID block at the end.
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, Constants.JURISDICTION.WV))
            {
                //[#150497] For West Virginia, OwnerPhoneNo should be editable for all base jurisdiction, if it is not specified in VN.
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerPhoneNo).ToString()] = true;
            }

            //Ucr Revamp
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlColor).ToString()] = VehicleController.RequiredFieldsForJur.VehicleDetailColor;
            // Intrastate fleets other than the four trailer types require OperationType. Full fee
            // fleets also require county and highway district.
            if (webContext.IsIntrastateFleet) {
                // Intrastate full fee fleets also require County and HighwayDistrict.
                if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                        Constants.CMVFleetTypes.Full_Fee_Fleet)) {
                    this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.County).ToString()] = true;
                    this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.HighwayDistrict).ToString()] = true;
                }
                if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                        Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                        Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                        Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet))
                    this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OperationType).ToString()] = true;
            }


            // Unconditional reset to false for OldVehCurrentPermitNo and for CreditPermitAmount
            // and PermitIssueDate 1-3. It replaces the true values written in the reinstatement
            // and CVF branches above. Only the external AVE-type block and the DC block below can
            // set them true again.
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehCurrentPermitNo).ToString()] = false; //[#126232]
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount1).ToString()] = false; //[#126232]
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate1).ToString()] = false; //[#126232]
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount2).ToString()] = false; //[#126232]
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate2).ToString()] = false; //[#126232]
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount3).ToString()] = false; //[#126232]
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate3).ToString()] = false; //[#126232]

            // AmmendVehiclePnl is set true for CVF or CVN, or for CMB whose VehSupp is exactly
            // "CVF" (== is case-sensitive, after the null check). Any other context leaves the
            // model's existing value.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF","CVN"))
            {
                vehicleDetailsVM.AmmendVehiclePnl = true;
            }

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CMB") 
                    && webContext.VehSupp != null)
            {
                if(webContext.VehSupp == "CVF"){
                vehicleDetailsVM.AmmendVehiclePnl = true;
            }           
            }

            // The old vehicle panel is hidden on every path.
            vehicleDetailsVM.OldVehicleDetailsPnl = false;

            // OldVehDeletionDate is flagged true on every path and is also marked required further
            // down.
            this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehDeletionDate).ToString()] = true; //[#133285]
            // BaseJurCreditWaiveF is flagged for every external user, and for internal users too
            // when the global base is WV or ID.
            if (!webContext.IsInternal || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris,
                                                                Constants.JURISDICTION.WV,
                                                                Constants.JURISDICTION.ID))
            {//[#140003]
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.BaseJurCreditWaiveF).ToString()] = true;
            }
            // OldVehCurrentPermitNo and OldVehPlateStatus are hidden, though OldVehPlateStatus
            // still gets a required flag of true below.
            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehCurrentPermitNo).ToString()] = false; //[Ammeding form RWC trx]
            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehPlateStatus).ToString()] = false;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehUnitNo).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehVIN).ToString()] = true; //[#149245]
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehPlateStatus).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehDeletionDate).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OldVehDeletionResion).ToString()] = false;
            // These keys come from cNameFor, not cIdForController, and point at element 0 of
            // UsDotChangeAddress. Only the first address entry's fields receive required flags
            // here.
            this.requiredProperity[_VehicleDetailsVMHelper.cNameFor(model => model.UsDotChangeAddress[0].AddrLine1).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cNameFor(model => model.UsDotChangeAddress[0].Zip).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cNameFor(model => model.UsDotChangeAddress[0].Jur).ToString()] = true;
            this.requiredProperity[_VehicleDetailsVMHelper.cNameFor(model => model.UsDotChangeAddress[0].City).ToString()] = true;
            // Uses a hand-written key string rather than a helper-built one, and only when the
            // global CaptureAddressOnVehiclePage setting is on.
            if (Constants.CaptureAddressOnVehiclePage)//[#156472]
                this.requiredProperity["DomicileAddress[0].Township"] = true;

            // Button visibility on every path: copy, amend and document collection are shown, and
            // reinstate is hidden. PlatNo is hidden and the cancel caption comes from
            // AppResources.
            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnCopyThis] = true;
            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnAmendVehicle] = true;
            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnReinstateVehicle] = false;
            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnVehDocCollection] = true;
            vehicleDetailsVM.VisibleDocumentCollection = true;
            vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(model => model.PlatNo).ToString()] = false;
            vehicleDetailsVM.CancelBtnText = AppResources.btnCancel;

            // AVE-type contexts: AAC, AFL or AVE compared case-insensitively, or CMB, EOD or RWC
            // with VehSupp exactly "AVE" (exact == comparisons). Unlike the first function split,
            // AXV is not in this list.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL", "AVE") ||
                (webContext.IrpFunction == "CMB" && webContext.VehSupp == "AVE") ||
                (webContext.IrpFunction == "EOD" && webContext.VehSupp == "AVE") ||
                (webContext.IrpFunction == "RWC" && webContext.VehSupp == "AVE"))
            {
                // Internal users get the county plate flag cleared to false only when all four
                // tests pass: not a trailer fleet, not a reinstatement, base not DC, and fleet
                // type not one of the four trailer types. Example: an internal AVE on an
                // interstate power fleet in a non-DC base ends false. The same user on a trailer
                // fleet keeps the true written by the trailer block.
                if (webContext.IsInternal)
                {
                    // From the Hot Sheet, Vehicle Registration page, Counties Management Paint Label section is Editable.
                    if (!webContext.IsTrailerFleet &&
                        !StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT") &&
                        !StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.DC) &&

                        !StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType,
                                                                                    Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                                                                                    Constants.CMVFleetTypes.Permanent_Trailer_Fleet,
                                                                                    Constants.CMVFleetTypes.Logo_Fleet_Type,
                                                                                    Constants.CMVFleetTypes.Annual_Trailer_Fleet)
                        )
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = false;
                }
                else
                {
                    // External users always get GVW adjustment flagged. Unless the base is ID,
                    // they also get the county and permit controls flagged true, which reverses
                    // the false reset above for CreditPermitAmount and PermitIssueDate 1-3.
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.GVWAdjustmentAmount).ToString()] = true;

                    // [#151219] CRedit can modify Paint Label field which is disabled in CustReg for some jurisdictions. 
                    //Now there is an AdminReg Only specific security function, COUNTIES MGMT >> Vehicle Registration, 
                    //which allows you to modify this field.
                    if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.ID))//[#153278]
                    {
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyFee).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyPlateExpiration).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = true;

                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo1).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount1).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate1).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo2).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount2).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate2).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo3).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount3).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate3).ToString()] = true;
                    }
                }
            }

            //DC Change for Emission.            
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.DC))
            {
                // A DC base flags the county, parking, administrative fee and permit controls for
                // every function. External users also get the six inspection fee controls flagged
                // true.
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyFee).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CountyPlateExpiration).ToString()] = true;//[#156199],[#156199],[#156200]
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlCountyPlate).ToString()] = true;
                //[#142590] & also [#143227]
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ParkingFee).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OverrideAdministrativeFee).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo1).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount1).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate1).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo2).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount2).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate2).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitNo3).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.CreditPermitAmount3).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.PermitIssueDate3).ToString()] = true;
                if (!webContext.IsInternal)
                {
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InspectionFee).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ReinspectionFee).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LateInspectionFee).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InspectionFeeOverride).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ReInspectionFeeOverride).ToString()] = true;
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LateInspectionFeeOverride).ToString()] = true;
                }
            }
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.DC))
            {
                // This second DC block runs after the first, so for CVF contexts it overrides the
                // inspection keys. The RWC guard only matters when VehSupp is "CVF", since an
                // IrpFunction of CVF or CVN can never be RWC. Example: a DC external user on CVF
                // ends with InspectionFee and InspectionFeeOverride true and the other four false,
                // replacing the true values just written.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF","CVN") ||
                    StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))
                {
                    if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                    {
                        // [#149916] Only Inspection Fees should be editable for CVF base or CVF supplemental transactions. 
                        //           Others should remain hidden regardless
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InspectionFee).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ReinspectionFee).ToString()] = false;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LateInspectionFee).ToString()] = false;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.InspectionFeeOverride).ToString()] = true;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ReInspectionFeeOverride).ToString()] = false;
                        this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.LateInspectionFeeOverride).ToString()] = false;
                    }
                }
            }
            // [#82781] For the WY users AAC/TEAR IND changes should be editable.
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AAC"))
            {
                // An AAC function with WY as the model's BaseJuris flags TearIndicator true.
                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, Constants.JURISDICTION.WY))
                {
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.IsTearIndicator).ToString()] = true;
                }
            }


            // At the VEHICLE REGISTRATION screen - Year Trailer & Perpetual Trailer - Special over length permit? - Enable control.
            if (webContext.IsTrailerFleet)
            {
                // Trailer fleets get SpecialOverLengthPermit flagged true.
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.SpecialOverLengthPermit).ToString()] = true;
            }

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC"))
            {
                // For RWC, external users outside an ID base get TearIndicator and NoOfDays
                // flagged true. Internal users and ID keep the earlier values.
                if (!webContext.IsInternal && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.ID))
                {
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.IsTearIndicator).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.NoOfDays).ToString()] = true;
                }
            }
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVN"))
            {
                // CVN flags Distance and DistanceType true. The inner test repeats the outer one,
                // so ActualDistConfirmation is flagged for every CVN as well.
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.Distance).ToString()] = true;
                this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.DistanceType).ToString()] = true;
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVN"))
                {
                    this.disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.ActualDistConfirmation).ToString()] = true;
                }
            }

            // This is the last step, so its writes stand over everything above. Intrastate fleets
            // with an ID base hand the model and fleet to disableEnableForIntrastate. Other ID
            // fleets get color, model and owner phone flagged true and made not required, which
            // replaces VehDtlColor's required value from RequiredFieldsForJur.
            if (webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.ID))
            {
                this.disableEnableForIntrastate(vehicleDetailsVM, vehicleDetailsVM.fleetSelected);
            }
            else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Constants.JURISDICTION.ID))
            {
                // These three lines omit "this." but write the same controller map as the rest of
                // the method.
                disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlColor).ToString()] = true;
                disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlModel).ToString()] = true;
                disableEnableProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerPhoneNo).ToString()] = true;

                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlColor).ToString()] = false;
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.VehDtlModel).ToString()] = false;
                this.requiredProperity[_VehicleDetailsVMHelper.cIdForController(model => model.OwnerPhoneNo).ToString()] = false;
            }
        }
    }
}
