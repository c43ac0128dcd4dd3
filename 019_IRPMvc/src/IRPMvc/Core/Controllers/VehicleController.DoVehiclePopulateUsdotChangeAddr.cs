/*
 * Fills the USDOT change-address part of the vehicle details view model according to which page
 * event fired. Stored address-change records come from the vehicle query service, keyed by
 * account, fleet expiry, fleet number, supplement and USDOT number. A found record is copied into
 * the first entry of UsDotChangeAddress; otherwise that entry is blanked. The visibility flag, the
 * change checkbox and its disabled state in DisableFieldsList are kept in step with the outcome. A
 * separate wrapper runs the custom vehicle-details action only when model validation passed.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Core.MVC;
using System.Linq.Expressions;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models.Account;
using Utility.Core.Models;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Populate
        /// <summary>
        /// Branches on the event: PageLoad looks up an existing record, CheckedChanged reacts to
        /// the checkbox, and Proceed only syncs visibility. Any other event leaves the model
        /// untouched. Every branch that writes an address expects UsDotChangeAddress to hold at
        /// least one element.
        /// </summary>
        private void DoVehicle_populateUsdotChangeAddr(VehicleDetailsVM vehicleDetailsVM, EventFired fired)
        {
            if (fired == EventFired.PageLoad)
            {
                // With a blank USDOT number on page load, no lookup happens and the flags and
                // address keep whatever values they arrived with.
                if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlSafetyUsdot))
                {
                    UsdotAddrChangeDto mcsIrUsdotAddrChangeDto = null;

                    // The EOU function keys the lookup on OldSupplementNbr, and every other
                    // function uses SupplementNbr. The remaining arguments are identical.
                    // Convert.ToInt32 throws a FormatException on text that is not blank but not
                    // numeric.
                    if (StringUtil.equalsIgnoreCase(base.webContext.IrpFunction, "EOU"))
                    {
                        mcsIrUsdotAddrChangeDto = this._iVehicleQueryService.getMcsIrUsdotAddrChangeDto(Convert.ToInt32(base.webContext.AccountNumber),
                                                                             base.webContext.FleetExpCcYy, base.webContext.FleetExpMm,
                                                                             base.webContext.FleetNumber, base.webContext.OldSupplementNbr,
                                                                             Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyUsdot));
                    }
                    else
                    {
                        mcsIrUsdotAddrChangeDto = this._iVehicleQueryService.getMcsIrUsdotAddrChangeDto(Convert.ToInt32(base.webContext.AccountNumber),
                                                                             base.webContext.FleetExpCcYy, base.webContext.FleetExpMm,
                                                                             base.webContext.FleetNumber, base.webContext.SupplementNbr,
                                                                             Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyUsdot));
                    }

                    // A record exists, so the section is shown and the checkbox is ticked to
                    // match.
                    if (mcsIrUsdotAddrChangeDto != null)
                    {
                        vehicleDetailsVM.IsShowUsdotAddress = true;
                        vehicleDetailsVM.VehDtlIsChangeUsdotAddress = true;
                        vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = mcsIrUsdotAddrChangeDto.AddrLine1;
                        vehicleDetailsVM.UsDotChangeAddress[0].Jur = mcsIrUsdotAddrChangeDto.Jur;
                        vehicleDetailsVM.UsDotChangeAddress[0].County = mcsIrUsdotAddrChangeDto.Cnty;
                        vehicleDetailsVM.UsDotChangeAddress[0].City = mcsIrUsdotAddrChangeDto.City;
                        // The zip is formatted against the Jur value assigned just above, so Jur
                        // must be copied before this line.
                        vehicleDetailsVM.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCode(mcsIrUsdotAddrChangeDto.Zip, vehicleDetailsVM.UsDotChangeAddress[0].Jur);
                        vehicleDetailsVM.UsDotChangeAddress[0].Country = mcsIrUsdotAddrChangeDto.Country;
                    }
                    else
                    {
                        vehicleDetailsVM.IsShowUsdotAddress = false;
                        vehicleDetailsVM.VehDtlIsChangeUsdotAddress = false;

                        // For external users under CVN the checkbox is disabled. For
                        // non-intrastate fleets it is enabled. For intrastate fleets outside the
                        // CVN-external case, the existing DisableFieldsList entry is left
                        // unchanged.
                        if ((StringUtil.equalsIgnoreCase(base.webContext.IrpFunction, "CVN")) && (!base.webContext.IsInternal))
                        {
                            // The key is built from the property expression through the helper, so
                            // it matches the id used for that checkbox.
                            DisableFieldsList[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(this._VehicleDetailsVMHelper, m => m.VehDtlIsChangeUsdotAddress).ToString()] = true;
                        }
                        else if (!base.webContext.IsIntrastateFleet)
                        {
                            DisableFieldsList[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, bool>(this._VehicleDetailsVMHelper, m => m.VehDtlIsChangeUsdotAddress).ToString()] = false;
                        }
                        // The address is blanked so values posted back from an earlier request do
                        // not survive when no record exists.
                        vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].Jur = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].County = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].City = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].Zip = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].Country = string.Empty;
                    }
                }
            }
            else if ((vehicleDetailsVM.VehDtlIsChangeUsdotAddress) && (fired == EventFired.CheckedChanged))
            {
                // The box has just been ticked. The fleet is read to compare its USDOT number with
                // the one entered. If no fleet is returned, nothing in the model changes.
                var fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(base.webContext.AccountNumber), base.webContext.FleetNumber, base.webContext.FleetExpCcYy, base.webContext.FleetExpMm);
                if (fleetDto != null)
                {
                    int lNewUsdotNbr = StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot);
                    // Example: the fleet holds 1234567 and the field holds 7654321. The numbers
                    // differ, so the section is shown with the address values already in the
                    // model, and no lookup is made.
                    if (lNewUsdotNbr != fleetDto.UsdotNbr)
                    {
                        vehicleDetailsVM.IsShowUsdotAddress = true;
                    }
                    else
                    {
                        // Same number: this lookup uses the fleet's own keys and a fixed
                        // supplement of 0, not the webContext values used on page load.
                        UsdotAddrChangeDto mcsIrUsdotAddrChangeDto = this._iVehicleQueryService.getMcsIrUsdotAddrChangeDto(fleetDto.AccountNbr,
                                                                             fleetDto.FltExpYear, fleetDto.FltExpMonth,
                                                                             fleetDto.FleetNbr, 0, fleetDto.UsdotNbr);

                        if (mcsIrUsdotAddrChangeDto != null)
                        {
                            vehicleDetailsVM.IsShowUsdotAddress = true;
                            vehicleDetailsVM.VehDtlIsChangeUsdotAddress = true;
                            vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = mcsIrUsdotAddrChangeDto.AddrLine1;
                            vehicleDetailsVM.UsDotChangeAddress[0].Jur = mcsIrUsdotAddrChangeDto.Jur;
                            vehicleDetailsVM.UsDotChangeAddress[0].County = mcsIrUsdotAddrChangeDto.Cnty;
                            vehicleDetailsVM.UsDotChangeAddress[0].City = mcsIrUsdotAddrChangeDto.City;
                            vehicleDetailsVM.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCode(mcsIrUsdotAddrChangeDto.Zip, vehicleDetailsVM.UsDotChangeAddress[0].Jur);
                            vehicleDetailsVM.UsDotChangeAddress[0].Country = mcsIrUsdotAddrChangeDto.Country;
                        }
                        else
                        {
                            vehicleDetailsVM.IsShowUsdotAddress = true; //Intentionally showing address section. Tran will add record for Usdot address
                        }
                    }
                }
            }
            else if ((!vehicleDetailsVM.VehDtlIsChangeUsdotAddress) && (fired == EventFired.CheckedChanged))
            {
                // Unticking hides the section and blanks every address field, so nothing entered
                // earlier is carried forward.
                vehicleDetailsVM.IsShowUsdotAddress = false;
                vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].Jur = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].County = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].City = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].Zip = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].Country = string.Empty;
            }
            else if ((!vehicleDetailsVM.VehDtlIsChangeUsdotAddress) && (fired == EventFired.Proceed))
            {
                // On Proceed, only visibility is synced to the checkbox. The address values are
                // left as posted.
                vehicleDetailsVM.IsShowUsdotAddress = false;
            }
            else if ((vehicleDetailsVM.VehDtlIsChangeUsdotAddress) && (fired == EventFired.Proceed))
            {
                vehicleDetailsVM.IsShowUsdotAddress = true;
            }
        }

        private void DoVehicle_setTriggerForDocument(VehicleDetailsVM vehicleDetailsVM, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList)
        {
            if (mcsDocumentRelIrpDtoList.Count == 1)
            {
            }
        }

        /// <summary>
        /// Returns null when validation fails, so the caller must treat null as "no custom result".
        /// </summary>
        private ActionResult DoVehicle_Custom(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult actionResult = null;
            if (ModelState.IsValid)
            {
                // Clearing ModelState is needed because ASP.NET Core renders posted ModelState
                // values ahead of model properties. Without it, changes that VehicleDetails_Custom
                // makes to the model would not appear in the re-rendered view.
                ModelState.Clear();

                actionResult = VehicleDetails_Custom(vehicleDetailsVM);
            }

            return actionResult;
        }
        #endregion



    }
}
