/*
 * Fills the vehicle details view model with weight group choices, supplement defaults and fleet
 * header data. All of it is driven by the shared webContext (account, fleet, expiration,
 * supplement number and IRP function). loadWeightGroupDdl fetches the fleet's weight groups and
 * filters them to trailer ("T") or power ("P") groups based on the body style. It then builds a
 * dropdown with a blank first entry, flags when filtering removed every group, and may preselect a
 * default group. Without a body style it falls back to LoadWeightGroupDdl, which lists every group
 * unfiltered. loadDefaults and LoadSupplementDetails copy supplement, fleet and registrant values
 * into the model, and LoadSupplementDetails also sets button flags from the vehicle count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPMvc.Core.Controllers;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using System.Resources;
using Utility.Core.Models.Vehicle;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
using System.Security.Cryptography;
using System.Reflection.Metadata.Ecma335;
using GenOutbound.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// This class is the Controller class for all VEHICLE related operations
    /// </summary>
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// prvDdlBodyStyle is the body style selected before the current change and is only read
        /// when non-empty; callers that omit it skip that comparison.
        /// </summary>
        private void loadWeightGroupDdl(VehicleDetailsVM vehicleDetailsVM, string prvDdlBodyStyle = null)
        {
            if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlBodyStyle))
            {
                if (StringUtil.isNotEmpty(prvDdlBodyStyle) &&
                    Constants.getVehicleType(prvDdlBodyStyle) ==
                        Constants.getVehicleType(vehicleDetailsVM.VehDtlBodyStyle))
                {
                    if (StringUtil.isNotBlank(vehicleDetailsVM.error4WgtGrp) &&
                        Convert.ToBoolean(vehicleDetailsVM.error4WgtGrp))
                    {
                    }
                }

                WeightGroupDto[] weightGroups = null;

                // The EOD function looks up weight groups under OldSupplementNbr; every other
                // function uses the current SupplementNbr. LoadWeightGroupDdl repeats the same
                // choice.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
                {
                    weightGroups = _iVehicleQueryService.fetchWeightGroupNo(
                        Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                        webContext.FleetExpMm, webContext.OldSupplementNbr);
                }
                else
                {
                    weightGroups = _iVehicleQueryService.fetchWeightGroupNo(
                        Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                        webContext.FleetExpMm, webContext.SupplementNbr);
                }

                if (weightGroups != null)
                {
                    // The count is taken before filtering so the check below can tell "no groups
                    // exist" apart from "none of this type exist". Example: three groups all
                    // marked "P" with a trailer body style filter down to zero while the total is
                    // 3, so error4WgtGrp becomes "True". An empty result from the service gives a
                    // total of 0 and "False".
                    int totalWeightGroup = weightGroups.Count();
                    // A vehicle counts as a trailer if the fleet is a trailer fleet or the body
                    // style matches any entry in TrailerFleetBodyTypes, both compared
                    // case-insensitively.
                    if (webContext.IsTrailerFleet ||
                        StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()))
                    {
                        weightGroups = weightGroups.Where(a => StringUtil.equalsIgnoreCase(a.WgtGrpTypeInd, "T")).ToArray();
                    }
                    else
                    {
                        weightGroups = weightGroups.Where(a => StringUtil.equalsIgnoreCase(a.WgtGrpTypeInd, "P")).ToArray();
                    }

                    if (weightGroups.Count() == 0 && totalWeightGroup > 0)
                    {
                        // The flag is stored as the string form of a bool ("True"/"False"), which
                        // is the form Convert.ToBoolean parses when this method checks
                        // error4WgtGrp again.
                        vehicleDetailsVM.error4WgtGrp = true.ToString();
                    }
                    else
                    {
                        vehicleDetailsVM.error4WgtGrp = false.ToString();
                    }

                    List<SelectListItem> WeightGroupDdl = new List<SelectListItem>();
                    // The blank first item keeps the dropdown from selecting a real group by
                    // default. Its empty Value never matches the "0" or "1" searches below.
                    WeightGroupDdl.Add(new SelectListItem() { Text = string.Empty, Value = string.Empty });
                    // With kilograms enabled the text joins three values, e.g. WgtGroupNbr 5,
                    // MaxGrossWgtKgs 36287 and MaxGrossWgtQ 80000 give "5-36287-80000"; otherwise
                    // it is "5-80000". The Value is the group number alone in both cases.
                    if (Constants.checkWgtInKgs)
                    {
                        WeightGroupDdl.AddRange(weightGroups
                            .Select(a =>
                            {
                                var item = new SelectListItem();
                                item.Text = a.WgtGroupNbr + "-" + a.MaxGrossWgtKgs + "-" + a.MaxGrossWgtQ;
                                item.Value = a.WgtGroupNbr.ToString();
                                return item;
                            }));
                    }
                    else
                    {
                        WeightGroupDdl.AddRange(weightGroups
                            .Select(a =>
                            {
                                var item = new SelectListItem();
                                item.Text = a.WgtGroupNbr + "-" + a.MaxGrossWgtQ;
                                item.Value = a.WgtGroupNbr.ToString();
                                return item;
                            }));
                    }
                    vehicleDetailsVM.UsdotAddressWeightGroup = WeightGroupDdl;
                    // When the model has no fleet type yet, the fleet is fetched and its FltType
                    // is cached on the model. Later calls with FltType set take the else branch
                    // instead.
                    if (!StringUtil.isNotBlank(vehicleDetailsVM.FltType))
                    {
                        FleetDto fleet = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber),
                            Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy),
                            Convert.ToInt16(webContext.FleetExpMm));
                        vehicleDetailsVM.FltType = fleet.FltType;
                        if (!webContext.IsIntrastateFleet)
                        {
                            // Outside intrastate fleets, a trailer, utility trailer or converter
                            // gear fleet paired with a trailer vehicle type defaults to group "1"
                            // when the list offers it. Otherwise the selection is cleared so no
                            // stale group number remains.
                            if ((StringUtil.equalsIgnoreCaseOr(fleet.FltType,
                                    new[]
                                    {
                                        Constants.CMVFleetTypes.TRAILER_FLEET,
                                        Constants.CMVFleetTypes.UTILITY_TRAILER,
                                        Constants.CMVFleetTypes.CONVERTER_GEAR
                                    }))
                                && string.Equals(Constants.getVehicleType(vehicleDetailsVM.VehDtlBodyStyle),
                                    Constants.VehicleType.Trailor))
                            {
                                // Items are matched by their string Value, which is
                                // WgtGroupNbr.ToString(), so group number 1 matches "1".
                                if (vehicleDetailsVM.UsdotAddressWeightGroup.Any(a => a.Value == "1"))
                                {
                                    vehicleDetailsVM.VehDtlWeightGroupNo = "1";
                                }
                                else
                                {
                                    vehicleDetailsVM.VehDtlWeightGroupNo = string.Empty;
                                }
                            }
                        }
                    }
                    else
                    {
                        // With the fleet type already known, non-intrastate vehicles with a
                        // trailer body style or trailer vehicle type default to group "0" when
                        // offered.
                        if (!webContext.IsIntrastateFleet)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()) || StringUtil.equalsIgnoreCase(Constants.getVehicleType(vehicleDetailsVM.VehDtlBodyStyle), Constants.VehicleType.Trailor))
                            {
                                if (vehicleDetailsVM.UsdotAddressWeightGroup.Any(a => a.Value == "0"))
                                {
                                    vehicleDetailsVM.VehDtlWeightGroupNo = "0";
                                    // Unlike the branch above, this default also runs the weight
                                    // group selection-change handler, as if the user had picked
                                    // group 0.
                                    WeightGroupNoDdl_SelectedIndexChanged(vehicleDetailsVM);
                                }
                                else
                                {
                                    vehicleDetailsVM.VehDtlWeightGroupNo = string.Empty;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A blank body style cannot choose between trailer and power groups. The full list
                // is therefore loaded without filtering, without setting error4WgtGrp and without
                // a default selection.
                LoadWeightGroupDdl(vehicleDetailsVM);
            }
        }

        /// <summary>
        /// Builds the same dropdown as loadWeightGroupDdl, including the blank first item and the
        /// kilogram-dependent text, but keeps both "T" and "P" groups.
        /// </summary>
        private void LoadWeightGroupDdl(VehicleDetailsVM vehicleDetailsVM)
        {
            IVehicleQueryService iVehicleQueryService = _iVehicleQueryService;
            WeightGroupDto[] weightGroups = null;
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOD"))
            {
                weightGroups = iVehicleQueryService.fetchWeightGroupNo(
                    Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                    webContext.FleetExpMm, webContext.OldSupplementNbr);
            }
            else
            {
                weightGroups = iVehicleQueryService.fetchWeightGroupNo(
                    Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy,
                    webContext.FleetExpMm, webContext.SupplementNbr);
            }

            List<SelectListItem> WeightGroupDdl = new List<SelectListItem>();
            WeightGroupDdl.Add(new SelectListItem() { Text = string.Empty, Value = string.Empty });
            if (Constants.checkWgtInKgs)
            {
                WeightGroupDdl.AddRange(weightGroups
                    .Select(a =>
                    {
                        var item = new SelectListItem();
                        item.Text = a.WgtGroupNbr + "-" + a.MaxGrossWgtKgs + "-" + a.MaxGrossWgtQ;
                        item.Value = a.WgtGroupNbr.ToString();
                        return item;
                    }));
            }
            else
            {
                WeightGroupDdl.AddRange(weightGroups
                    .Select(a =>
                    {
                        var item = new SelectListItem();
                        item.Text = a.WgtGroupNbr + "-" + a.MaxGrossWgtQ;
                        item.Value = a.WgtGroupNbr.ToString();
                        return item;
                    }));
            }

            vehicleDetailsVM.UsdotAddressWeightGroup = WeightGroupDdl;
        }

        /// <summary>
        /// Document display is triggered only when webContext holds at least one document name.
        /// </summary>
        private void setTriggerForDocument(VehicleDetailsVM vehicleDetailsVM)
        {
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(vehicleDetailsVM);
            }
        }

        /// <summary>
        /// Sets first-visit defaults on the model from the current supplement.
        /// </summary>
        private void loadDefaults(VehicleDetailsVM vehicleDetailsVM)
        {
            int accountNo = Convert.ToInt32(webContext.AccountNumber);
            short fleetNo = webContext.FleetNumber;
            short expCcYy = webContext.FleetExpCcYy;
            short expMm = webContext.FleetExpMm;

            // A blank scan choice defaults to "N". A value already on the model is kept.
            if (StringUtil.isBlank(vehicleDetailsVM.scanDocumentNowOrLater))
            {
                vehicleDetailsVM.scanDocumentNowOrLater = "N";
            }

            // The supplement is read with the current SupplementNbr even for EOD, unlike the
            // weight group lookup.
            SupplementDto supplement = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            if (supplement is not null)
            {
                vehicleDetailsVM.SuppEffectiveDate = StringUtil.DateToString(supplement.SuppEffDate);
                // For AXV the old vehicle's deletion date is the supplement's effective date, the
                // same value as SuppEffectiveDate.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
                {
                    vehicleDetailsVM.OldVehDeletionDate =
                        StringUtil.DateToString(supplement.getSuppEffDate());
                }

                // The HVUT and lease flags are copied only on the first request, so values posted
                // back by the user are not replaced. All of these must hold: supplement type RWC,
                // VehSupp CVF, and an empty decrypted VehicleId query value.
                if (!IsPostBack)
                {
                    if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppTypeInd(), new string[] { "RWC" }))
                    {
                        if(StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "CVF" }))
                        {
                            if (_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("VehicleId")) == "")
                            {
                                vehicleDetailsVM.HVUTForm2290 = supplement.FedVehUseTaxF;
                                // The lease contract flag is copied only for non-intrastate fleets
                                // when neither demo mode nor one of the listed base jurisdictions
                                // applies. Intrastate fleets never receive it from here.
                                if ((Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { "ID", "CT", "AB", "BC" })) && !webContext.IsIntrastateFleet)
                                {
                                }
                                else if (!webContext.IsIntrastateFleet)
                                {
                                    vehicleDetailsVM.LeaseContract = supplement.LeaseContractF;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the page header and registrant fields. fleetSelected must already be set on the
        /// model because its FltType is read without a null check.
        /// </summary>
        private void LoadSupplementDetails(VehicleDetailsVM vehicleDetailsVM, AppErrors irpErrors)
        {
            IFleetQueryService iFleetQueryService = _iFleetQueryService;
            vehicleDetailsVM.AccountNo = webContext.AccountNumber.ToString();
            // Values are zero-padded for display: fleet 7 becomes "007", month 3 becomes "03" and
            // supplement 12 becomes "012". These strings are parsed back to numbers for the
            // vehicle count below, so they must stay numeric.
            vehicleDetailsVM.FleetNo = webContext.FleetNumber.ToString().PadLeft(3, '0');
            vehicleDetailsVM.ExpirationMonth = webContext.FleetExpMm.ToString("00");
            vehicleDetailsVM.ExpirationYear = webContext.FleetExpCcYy.ToString();
            // Shown as two-digit month, a slash, then FleetExpCcYy, e.g. month 3 gives "03/"
            // followed by the year value.
            vehicleDetailsVM.FltExpMonthYear = webContext.FleetExpMm.ToString("00") + "/" + webContext.FleetExpCcYy.ToString();
            vehicleDetailsVM.SupplementNo = webContext.SupplementNbr.ToString("000");
            // EOD and EOU get their description from the supplement service using the function and
            // operation level. Other functions use the uppercased header text, except that the two
            // listed headers are replaced with the SUPPTYPE code table description in the user's
            // language.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "EOD", "EOU" }))
            {
                vehicleDetailsVM.SupplementDescription = _iSupplementQueryService.SupplementDesc(webContext.IrpFunction.Trim(), webContext.OperationLevel.ToUpper().Trim());
            }
            else
            {
                vehicleDetailsVM.SupplementDescription = webContext.SupplementDescHeader.ToUpper();
                if (vehicleDetailsVM.SupplementDescription == "VEHICLE REINSTATEMENT")
                {
                    vehicleDetailsVM.SupplementDescription =
                        _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", webContext.IrpFunction,
                            webContext.UserLanguagePref).ToUpper();
                }
                else if (vehicleDetailsVM.SupplementDescription == "NEW FLEET")
                {
                    vehicleDetailsVM.SupplementDescription =
                        _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", webContext.IrpFunction,
                            webContext.UserLanguagePref).ToUpper();
                }
            }

            // Trailer fleets get the CMV label and all other fleets the IRP label.
            vehicleDetailsVM.CMVFleetType = webContext.IsTrailerFleet ? Utility.Standard.Resources.AppResources.lblCmv : Utility.Standard.Resources.AppResources.lblIRP;

            // Intrastate fleets look up their type in the FLTTYPEI code table and others in
            // FLTTYPE, both in the user's language and uppercased.
            if (webContext.IsIntrastateFleet)
            {
                vehicleDetailsVM.FleetType =
                    _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI",
                        vehicleDetailsVM.fleetSelected.FltType, webContext.UserLanguagePref).ToUpper();
            }
            else
            {
                vehicleDetailsVM.FleetType =
                    _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE",
                        vehicleDetailsVM.fleetSelected.FltType, webContext.UserLanguagePref).ToUpper();
            }

            webContext.SupplementDesc = string.Empty; //to always override the value coming from the Fleet page.

            // The count is keyed on the model's strings, so it uses the current SupplementNbr even
            // for EOD.
            int vehicleCount = _iVehicleQueryService.getVehiclesCount(Convert.ToInt32(vehicleDetailsVM.AccountNo),
                Convert.ToInt16(vehicleDetailsVM.FleetNo),
                Convert.ToInt16(vehicleDetailsVM.ExpirationYear), Convert.ToInt16(vehicleDetailsVM.ExpirationMonth),
                Convert.ToInt16(vehicleDetailsVM.SupplementNo));

            vehicleDetailsVM.NoOfVehicle = vehicleCount.ToString();

            // With no vehicles on the supplement, the inventory and prorate button flags are set
            // to true except for RWC and CMB. With one or more vehicles both are set to false.
            if (vehicleCount == 0)
            {
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "RWC", "CMB" }))
                {
                    bkb[buttonPrefix + Buttons.vdmiProceedToInventory] = true;
                    bkb[buttonPrefix + Buttons.vdmiProrateNewRate] = true;
                }

                // Both program markers point back to error billing for EOD and EOU, otherwise to
                // the vehicle page. This comparison is case-sensitive, unlike the EOD/EOU check
                // above.
                if ((webContext.IrpFunction == "EOD") || (webContext.IrpFunction == "EOU"))
                {
                    webContext.FromProgram = "ERROR_BILLING";
                    webContext.ToProgram = "ERROR_BILLING";
                }
                else
                {
                    webContext.FromProgram = "VEHICLE";
                    webContext.ToProgram = "VEHICLE";
                }
            }
            else
            {
                bkb[buttonPrefix + Buttons.vdmiProceedToInventory] = false;
                bkb[buttonPrefix + Buttons.vdmiProrateNewRate] = false;
            }

            FleetDto fleet;
            fleet = iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber),
                webContext.FleetNumber,
                webContext.FleetExpCcYy, webContext.FleetExpMm);

            // A missing fleet leaves the legal name empty rather than failing. The same guard
            // protects every later fleet read.
            vehicleDetailsVM.LegalName = fleet != null ? fleet.RegistrantName : string.Empty;

            // The registrant's carrier type comes from the client record found through the
            // account's CAN. That record is read below without a null check.
            int can = _iAccountQueryService.getCan(webContext.AccountNumber);
            var entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
            // Owner name and safety numbers are defaulted only on the first request so that user
            // edits survive postbacks.
            if (!IsPostBack)
            {
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO")) vehicleDetailsVM.OwnerDtlName = fleet != null ? fleet.RegistrantName : string.Empty;

                // Carrier type "C" copies USDOT and TIN padded to nine digits, e.g. 12345 becomes
                // "000012345"; a zero number or missing fleet gives "". Types "R" and "O" clear
                // both fields, and any other type leaves them unchanged.
                if (StringUtil.equalsIgnoreCase(entClientDto.carrierType, "C"))
                {
                    vehicleDetailsVM.VehDtlSafetyUsdot = fleet != null && fleet.UsdotNbr > 0 ? fleet.UsdotNbr.ToString().PadLeft(9, '0') : "";
                    vehicleDetailsVM.VehDtlSafetyTin = fleet != null && fleet.TinNbr > 0 ? fleet.TinNbr.ToString().PadLeft(9, '0') : "";
                }
                else if (StringUtil.equalsIgnoreCaseOr(entClientDto.carrierType,
                             new[] { "R", "O" })) // Registrant only or Owner
                {
                    vehicleDetailsVM.VehDtlSafetyUsdot = string.Empty;
                    vehicleDetailsVM.VehDtlSafetyTin = string.Empty;
                }
            }

            // Intrastate fleets other than foreign power, logo and permanent trailer fleets
            // default the title jurisdiction to the base jurisdiction.
            if (webContext.IsIntrastateFleet && fleet != null &&
                !StringUtil.equalsIgnoreCaseOr(fleet.FltType,
                    new[]
                    {
                        Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet
                    }))
            {
                vehicleDetailsVM.VehDtlTitleJurisdiction = Constants.UtilSettings.BaseJuris;
            }

            vehicleDetailsVM.RegistrantType = StringUtil.trimToEmpty(entClientDto.carrierType);
            // Unlike the safety fields, USDOT and TIN are refreshed on every request. The
            // "000000000" format pads the same way as PadLeft(9, '0') for positive numbers, while
            // TIN is copied as the raw number.
            vehicleDetailsVM.USDOT = fleet != null && fleet.UsdotNbr > 0 ? fleet.UsdotNbr.ToString("000000000") : string.Empty;
            if (fleet != null) vehicleDetailsVM.Tin = fleet.TinNbr;
        }
    }
}
