/*
 * Helpers for the vehicle details page of VehicleController. They decide which controls are
 * disabled by writing flags into the shared disabledControlKeyValuePairList map, which
 * DisableControles later turns into the list of disabled control IDs. They also load a vehicle
 * found by unit number or VIN into the page model and show, hide or clear the USDOT change-address
 * block depending on the event that fired. The last two methods run the other way, turning the
 * model's owner address strings and main panel fields into DTOs for saving.
 */
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Serilog.AspNetCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Loader;
using Utility.Core.Extensions;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Only the first branch whose test passes runs. The first branch is skipped when
        /// ForUpdateChk is true and BaseJuris is ID, so the ForUpdateChk case in the final else
        /// applies only to ID. For example, with ForUpdateChk true and BaseJuris "ID", both the
        /// existing-plate and new-plate controls are disabled.
        /// </summary>
        private void enableOrDisablePlate(VehicleDetailsVM vehicleDetailsVM)
        {

            // For updates outside ID, only the use-existing-plate control is disabled and the
            // new-plate controls keep whatever flags they already had.
            if (vehicleDetailsVM.ForUpdateChk && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
            {
                disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsUseExistingPlate).ToString()] = true;
            }
            else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
            {
                disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsUseExistingPlate).ToString()] = true;
            }
            else
            {
                // Here ForUpdateChk can only be true when BaseJuris is ID, so the new-plate
                // controls are locked along with the existing-plate control.
                if (vehicleDetailsVM.ForUpdateChk)
                {
                    disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsUseExistingPlate).ToString()] = true;
                    disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;
                    disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequiredString).ToString()] = true;
                }
                else
                {
                    // With no update check, both new-plate controls are set to false, and
                    // DisableControles leaves out false entries, so this enables them again. The
                    // use-existing-plate flag is left unchanged.
                    disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = false;
                    disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequiredString).ToString()] = false;
                }
            }

        }

        /// <summary>
        /// Disable for vin correction
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private void DisableForVinCorrection(VehicleDetailsVM vehicleDetailsVM)
        {
            // Locks the pricing, make, weight group, lease and special-vehicle fields for a VIN
            // correction. The model is changed only to hide the copy-from-this-vehicle panel.
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.IsLeaseExpectedToChange).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlWeightGroupNo).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.PurchasePrice).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.PurchaseDate).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.FactoryPrice).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlMake).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlMakeOther).ToString()] = true;
            vehicleDetailsVM.CopyFromThisVehiclePnl = false;

            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.UTSpecialTruckFlag).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.CoSpecialTruck).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.CalrarioTrailerFlag).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.CalrarioDistanceFlag).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.NewUsedF).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlSeats).ToString()] = true;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.Luggage).ToString()] = true;
        }

        /// <summary>
        /// Finds a registration, its newest vehicle supplement and the vehicle details, then fills
        /// the main panel through DtoToMainPnl. A non-blank unit number wins over the VIN. If both
        /// are blank, nothing is looked up and the IRPVEH000 error is added.
        /// </summary>
        private void FillVehicleDetailsOnFind(VehicleDetailsVM vehicleDetailsVM, string strUnitNo, string strVIN, string QueryString, AppErrors irpErrors)
        {

            int accountNo = 0;
            short fleetNo = 0;
            short expYear = 0;
            short expMonth = 0;
            short supplementNo = 0;

            // QueryString must hold at least five comma-separated integers in the order account,
            // fleet, supplement, expiration year, expiration month. The supplement comes before
            // the year. Fewer parts throw IndexOutOfRangeException, and non-numeric parts throw
            // FormatException or OverflowException.
            if (QueryString != null)
            {
                string[] tempParams = QueryString.Split(',');
                accountNo = Convert.ToInt32(tempParams[0]);
                fleetNo = Convert.ToInt16(tempParams[1]);
                supplementNo = Convert.ToInt16(tempParams[2]);
                expYear = Convert.ToInt16(tempParams[3]);
                expMonth = Convert.ToInt16(tempParams[4]);
            }
            else
            {
                accountNo = Convert.ToInt32(webContext.AccountNumber);
                fleetNo = Convert.ToInt16(webContext.FleetNumber);
                supplementNo = Convert.ToInt16(webContext.SupplementNbr);
                expYear = Convert.ToInt16(webContext.FleetExpCcYy);
                expMonth = Convert.ToInt16(webContext.FleetExpMm);
            }
            IVehicleQueryService iVehicleQueryService = _iVehicleQueryService;
            RegistrantDto registrantDto = null;
            VehicleDto vehicle = null;
            VehicleSupplementDto vehicleSupplement = null;
            if (!StringUtil.isBlank(strUnitNo))
            {
                // Functions CVF and CVN, and CMB with VehSupp CVF, look up an active registration
                // from a one-item list. Every other function uses searchOnlyOnRegistration. The
                // "U" argument makes both searches match on unit number.
                if ((webContext.IrpFunction == "CVF" || webContext.IrpFunction == "CVN") ||
                    (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF")))
                {
                    registrantDto = iVehicleQueryService.fetchActiveRegDetails(accountNo, fleetNo, expYear, expMonth, new List<string>() { StringUtil.trimToEmpty(strUnitNo) }, "U", false);
                }
                else
                {
                    registrantDto = iVehicleQueryService.searchOnlyOnRegistration(accountNo, fleetNo, expYear, expMonth, StringUtil.trimToEmpty(strUnitNo), "U");
                }
                // The supplement and vehicle are fetched only through the vehicle id on the found
                // registration. When no registration is found, all three stay null.
                if (registrantDto != null)
                {
                    int vehicleid = registrantDto.getVehId();
                    vehicleSupplement = iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(accountNo, fleetNo, expYear, expMonth, vehicleid);
                    if (vehicleSupplement != null)
                        vehicle = iVehicleQueryService.fetchVehicleDetails(vehicleid, vehicleSupplement.getSeqNo());
                }

            }
            else if (!StringUtil.isBlank(strVIN))
            {
                if ((webContext.IrpFunction == "CVF" || webContext.IrpFunction == "CVN") ||
                    (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF")))
                {
                    // On this VIN path the registration key comes straight from webContext on the
                    // CVF-type path and from the view model on the other path, not from the values
                    // parsed above.
                    registrantDto = iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, new List<string>() { StringUtil.trimToEmpty(strVIN) }, "V", false);
                }
                else
                {
                    registrantDto = iVehicleQueryService.searchOnlyOnRegistration(Convert.ToInt32(vehicleDetailsVM.AccountNo), Convert.ToInt16(vehicleDetailsVM.FleetNo), Convert.ToInt16(vehicleDetailsVM.ExpirationYear),
                    Convert.ToInt16(vehicleDetailsVM.ExpirationMonth), StringUtil.trimToEmpty(strVIN), "V");
                }
                // The supplement is looked up by the VIN with the parsed account values, even when
                // no registration was found. The error check below still rejects that case.
                vehicleSupplement = iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(accountNo, fleetNo, expYear, expMonth, StringUtil.trimToEmpty(strVIN));
                if (vehicleSupplement != null)
                {
                    vehicle = iVehicleQueryService.fetchVehicleDetails(vehicleSupplement.getVehId(), vehicleSupplement.getSeqNo());
                }

            }

            // All three lookups must succeed. Any missing piece records IRPVEH000 and leaves the
            // model as it was.
            if (registrantDto == null || vehicle == null || vehicleSupplement == null)
            {
                irpErrors.addAppError(Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH000));
            }
            else
            {
                DtoToMainPnl(vehicleDetailsVM, registrantDto, vehicle, vehicleSupplement, true, false, null, irpErrors);
            }
        }
        /// <summary>
        /// Event-driven handling of the USDOT change-address block. UsDotChangeAddress is used only
        /// through its first entry. An event and checkbox pair not covered below, or a blank USDOT
        /// on PageLoad or on a checked CheckedChanged, changes nothing.
        /// </summary>
        private void populateUsdotChangeAddr(VehicleDetailsVM vehicleDetailsVM, EventFired fired)
        {
            if (fired == EventFired.PageLoad)
            {
                // VehDtlSafetyUsdot must parse as an int here, or Convert.ToInt32 throws.
                if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlSafetyUsdot))
                {
                    UsdotAddrChangeDto mcsIrUsdotAddrChgDto = _iVehicleQueryService.getMcsIrUsdotAddrChangeDto(Convert.ToInt32(webContext.AccountNumber), webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.FleetNumber, webContext.SupplementNbr, Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyUsdot));
                    if (mcsIrUsdotAddrChgDto != null)
                    {
                        // A stored change address on page load both shows the block and ticks the
                        // checkbox, so later events see it as checked.
                        vehicleDetailsVM.IsShowUsdotAddress = true;
                        vehicleDetailsVM.VehDtlIsChangeUsdotAddress = true;
                        // The single address entry is created on demand with index 0 and the
                        // parent property name, so that the fields bound to it have a row to fill.
                        if (vehicleDetailsVM.UsDotChangeAddress == null)
                        {
                            vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
                            vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = nameof(vehicleDetailsVM.UsDotChangeAddress) });
                        }
                        vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = mcsIrUsdotAddrChgDto.AddrLine1;
                        vehicleDetailsVM.UsDotChangeAddress[0].Jur = mcsIrUsdotAddrChgDto.Jur;
                        // The DTO names the county Cnty, while the view model calls it County.
                        vehicleDetailsVM.UsDotChangeAddress[0].County = mcsIrUsdotAddrChgDto.Cnty;
                        vehicleDetailsVM.UsDotChangeAddress[0].City = mcsIrUsdotAddrChgDto.City;
                        vehicleDetailsVM.UsDotChangeAddress[0].Zip = mcsIrUsdotAddrChgDto.Zip;
                        vehicleDetailsVM.UsDotChangeAddress[0].Country = mcsIrUsdotAddrChgDto.Country;
                    }
                    else
                    {
                        // With no stored address the checkbox is unticked and the block hidden.
                        // The jurisdiction list is loaded only when the entry is created here.
                        vehicleDetailsVM.VehDtlIsChangeUsdotAddress = false;
                        vehicleDetailsVM.IsShowUsdotAddress = false;
                        if (vehicleDetailsVM.UsDotChangeAddress == null)
                        {
                            vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
                            vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = nameof(vehicleDetailsVM.UsDotChangeAddress) });
                            vehicleDetailsVM.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
                        }
                        // External users on CVN cannot tick the box. Other non-intrastate fleets
                        // get it enabled, and intrastate fleets keep whatever flag was already
                        // set.
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CVN") && !webContext.IsInternal)
                        {
                            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlIsChangeUsdotAddress).ToString()] = true;
                        }
                        else if (!webContext.IsIntrastateFleet)
                        {
                            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlIsChangeUsdotAddress).ToString()] = false;
                        }
                        vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].Jur = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].County = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].City = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].Zip = string.Empty;
                        vehicleDetailsVM.UsDotChangeAddress[0].Country = string.Empty;
                    }
                }
            }
            else if (vehicleDetailsVM.VehDtlIsChangeUsdotAddress && fired == EventFired.CheckedChanged)
            {
                if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlSafetyUsdot))
                {
                    // This path expects UsDotChangeAddress to already hold its first entry,
                    // because it is not created here. The fields are overwritten only when a
                    // stored address exists.
                    UsdotAddrChangeDto mcsIrUsdotAddrChgDto = _iVehicleQueryService.getMcsIrUsdotAddrChangeDto(Convert.ToInt32(webContext.AccountNumber), webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.FleetNumber, webContext.SupplementNbr, Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyUsdot));
                    if (mcsIrUsdotAddrChgDto != null)
                    {
                        vehicleDetailsVM.IsShowUsdotAddress = true;
                        vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = mcsIrUsdotAddrChgDto.AddrLine1;
                        vehicleDetailsVM.UsDotChangeAddress[0].Jur = mcsIrUsdotAddrChgDto.Jur;
                        vehicleDetailsVM.UsDotChangeAddress[0].County = mcsIrUsdotAddrChgDto.Cnty;
                        vehicleDetailsVM.UsDotChangeAddress[0].City = mcsIrUsdotAddrChgDto.City;
                        vehicleDetailsVM.UsDotChangeAddress[0].Zip = mcsIrUsdotAddrChgDto.Zip;
                        vehicleDetailsVM.UsDotChangeAddress[0].Country = mcsIrUsdotAddrChgDto.Country;
                    }
                }
            }
            else if (!vehicleDetailsVM.VehDtlIsChangeUsdotAddress && fired == EventFired.CheckedChanged)
            {
                // Unticking hides the block and blanks every address field, creating the entry and
                // jurisdiction list first if needed.
                vehicleDetailsVM.IsShowUsdotAddress = false;
                if (vehicleDetailsVM.UsDotChangeAddress == null)
                {
                    vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
                    vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = nameof(vehicleDetailsVM.UsDotChangeAddress) });
                    vehicleDetailsVM.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
                }
                vehicleDetailsVM.UsDotChangeAddress[0].AddrLine1 = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].Jur = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].County = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].City = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].Zip = string.Empty;
                vehicleDetailsVM.UsDotChangeAddress[0].Country = string.Empty;
            }
            else if (!vehicleDetailsVM.VehDtlIsChangeUsdotAddress && fired == EventFired.Proceed)
            {
                // On Proceed the block's visibility simply follows the checkbox.
                vehicleDetailsVM.IsShowUsdotAddress = false;
            }
            else if (vehicleDetailsVM.VehDtlIsChangeUsdotAddress && fired == EventFired.Proceed)
            {
                vehicleDetailsVM.IsShowUsdotAddress = true;
            }
        }
        /// <summary>
        /// Passing true enables the old unit and plate number controls by storing false, and
        /// passing false disables them.
        /// </summary>
        private void enableOldVehicleDetails(bool isEnable, VehicleDetailsVM vehicleDetailsVM)
        {
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => vehicleDetailsVM.OldVehUnitNo).ToString()] = !isEnable;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => vehicleDetailsVM.OldVehUnitNo).ToString()] = !isEnable;
            disabledControlKeyValuePairList[_VehicleDetailsVMHelper.cIdForController(m => vehicleDetailsVM.OldVehPlateNo).ToString()] = !isEnable;
        }

        /// <summary>
        /// Returns the keys flagged true, so entries written as false count as enabled and are left
        /// out.
        /// </summary>
        private List<string> DisableControles()
        {
            return disabledControlKeyValuePairList.Where(a => a.Value == true).Select(a => a.Key).ToList();

        }
        private List<McsIrRegOwnerAddrDto> OwnerAddrPnlToRegAddrDto(VehicleDetailsVM vehicleDetailsVM)
        {
            List<McsIrRegOwnerAddrDto> rtnList = new List<McsIrRegOwnerAddrDto>();

            if (vehicleDetailsVM.OwnerAddress != null)
            {
                List<string> ownerAddrList = vehicleDetailsVM.OwnerAddress.Split(',').ToList();
                McsIrRegOwnerAddrDto ownerRegAddrDto = new McsIrRegOwnerAddrDto();
                ownerRegAddrDto.AddressType = "P";
                // Only the first four parts are read. Any extra commas push text into the wrong
                // fields or drop it.
                ownerRegAddrDto.AddrLine1 = ownerAddrList.Count > 0 ? ownerAddrList[0].Trim() : string.Empty;
                ownerRegAddrDto.AddrLine2 = string.Empty;
                ownerRegAddrDto.City = ownerAddrList.Count > 1 ? ownerAddrList[1].Trim() : string.Empty;
                ownerRegAddrDto.Zip = ownerAddrList.Count > 2 ? ownerAddrList[2].Trim() : string.Empty;
                ownerRegAddrDto.Jur = ownerAddrList.Count > 3 ? ownerAddrList[3].Trim() : string.Empty;
                // With no fourth part, the last two characters of the city part are taken as the
                // jurisdiction. For "12 Main St, Springfield IL, 62701" this gives Jur "IL" and
                // City "Springfield " with its trailing space kept. A city part shorter than two
                // characters makes Substring throw.
                if (string.IsNullOrEmpty(ownerRegAddrDto.Jur))
                {
                    ownerRegAddrDto.Jur = ownerRegAddrDto.City.Substring((ownerRegAddrDto.City.Length - 2), 2);
                    ownerRegAddrDto.City = ownerRegAddrDto.City.Substring(0, (ownerRegAddrDto.City.Length - 2));
                    logger.info("ownerRegAddrDto.Jur for physical address in VehicleController.OwnerAddrPnlToRegAddrDto is:" + ownerRegAddrDto.Jur);
                }
                // The code fields are filled with a single space or an empty string and ZipDpbc
                // with 0 instead of being left null. The mailing entry does the same.
                ownerRegAddrDto.CityCd = " ";
                ownerRegAddrDto.Country = " ";
                ownerRegAddrDto.ZipDpbc = 0;
                ownerRegAddrDto.Cnty = " ";
                ownerRegAddrDto.CntyCd = "";
                rtnList.Add(ownerRegAddrDto);
            }

            if (vehicleDetailsVM.OwnerMailAddress != null)
            {
                McsIrRegOwnerAddrDto ownerRegAddrDto = new McsIrRegOwnerAddrDto();
                List<string> ownerMailAddressList = vehicleDetailsVM.OwnerMailAddress.Split(',').ToList();
                ownerRegAddrDto.AddressType = "M";
                ownerRegAddrDto.AddrLine1 = ownerMailAddressList.Count > 0 ? ownerMailAddressList[0].Trim() : string.Empty;
                ownerRegAddrDto.AddrLine2 = string.Empty;
                ownerRegAddrDto.City = ownerMailAddressList.Count > 1 ? ownerMailAddressList[1].Trim() : string.Empty;
                ownerRegAddrDto.Zip = ownerMailAddressList.Count > 2 ? ownerMailAddressList[2].Trim() : string.Empty;
                ownerRegAddrDto.Jur = ownerMailAddressList.Count > 3 ? ownerMailAddressList[3].Trim() : string.Empty;
                ownerRegAddrDto.CityCd = " ";
                ownerRegAddrDto.Country = " ";
                ownerRegAddrDto.ZipDpbc = 0;
                ownerRegAddrDto.Cnty = " ";
                ownerRegAddrDto.CntyCd = "";
                string tempJurMailAddress = ownerRegAddrDto.Jur;
                string tempZipMailAddress = ownerRegAddrDto.Zip;
                // A zip under two characters or a jurisdiction over two characters is taken as a
                // sign that the two were reversed, so they are swapped. For "PO Box 5, Boise, ID,
                // 83701" the parts give Zip "ID" and Jur "83701", which swap to Zip "83701" and
                // Jur "ID". The mailing address has no city fallback.
                if (ownerRegAddrDto.Zip.Length < 2 || ownerRegAddrDto.Jur.Length > 2)
                {
                    ownerRegAddrDto.Zip = tempJurMailAddress;
                    ownerRegAddrDto.Jur = tempZipMailAddress;
                    logger.info("ownerRegAddrDto.Jur for mailing address in VehicleController.OwnerAddrPnlToRegAddrDto is:" + ownerRegAddrDto.Jur + "and Zip is:" + ownerRegAddrDto.Zip);
                }
                rtnList.Add(ownerRegAddrDto);
            }

            return rtnList;
        }

        /// <summary>
        /// Maps the main panel into a new VehicleDto. Blank numeric text becomes 0, and a
        /// non-numeric value makes Convert throw. Dropdown values in the form code-description keep
        /// only the code before the first '-'.
        /// </summary>
        private VehicleDto MainPanelToVehicleDto(VehicleDetailsVM vehicleDetailsVM)
        {
            VehicleDto rtnVal = new VehicleDto();
            rtnVal.Axles = StringUtil.isBlank(vehicleDetailsVM.VehDtlAxles) ? (short)0 : Convert.ToInt16(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlAxles));
            rtnVal.BodyStyleInd = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlBodyStyle);
            // Color "O" takes the free-text color when one is given and falls back to "O"
            // otherwise. Any other value is cut at '-', so "BLK-Black" becomes "BLK". A null
            // VehDtlColor reaches the Split call and throws, and so does a null VehDtlFuleType
            // below.
            if (vehicleDetailsVM.VehDtlColor == "O")
            {
                if (vehicleDetailsVM.VehDtlColortxt != null)
                {
                    rtnVal.Color = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColortxt);
                }
                else
                {
                    rtnVal.Color = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColor);
                }
            }
            else
            {
                rtnVal.Color = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColor.Split('-')[0]);
            }
            rtnVal.CombinedAxles = StringUtil.isBlank(vehicleDetailsVM.VehDtlCombinedAxles) ? (short)0 : Convert.ToInt16(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCombinedAxles));
            rtnVal.FuelTypeInd = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlFuleType.Split('-')[0]);  //Split is used for removeing code from code - description
            rtnVal.ModelMakeInd = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlMake);
            rtnVal.ModelModelInd = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlModel);
            rtnVal.ModelCCYY = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlYear);
            rtnVal.Seats = StringUtil.isBlank(vehicleDetailsVM.VehDtlSeats) ? Convert.ToInt16(0) : Convert.ToInt16(vehicleDetailsVM.VehDtlSeats);
            rtnVal.UnladenWeight = StringUtil.isNotBlank(vehicleDetailsVM.VehDtlUnladenWeight) ? Convert.ToInt32(vehicleDetailsVM.VehDtlUnladenWeight) : Convert.ToInt32(0);
            // Both timestamps use the server's local time from DateTime.Now, not UTC.
            rtnVal.VehicleServiceTS = DateTime.Now;
            rtnVal.VIN = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin);
            if (!StringUtil.isBlank(vehicleDetailsVM.PhxVehIdHField))
            {
                rtnVal.setPhoenixVehId(Convert.ToInt32(vehicleDetailsVM.PhxVehIdHField));
            }
            // Only for VCV are the vehicle id and sequence number set, taken from the VehicleId
            // and SeqNo query string values after decryption. Otherwise they keep the DTO's
            // defaults.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "VCV" }))
            {
                rtnVal.VehicleID = Convert.ToInt32(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("VehicleId")));
                rtnVal.SequenceNo = Convert.ToInt32(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("SeqNo")));
            }
            // Wheel base is always 0 and the NADA indicator always "N". The audit fields come from
            // the current webContext.
            rtnVal.CylindersN = vehicleDetailsVM.Cylinders;
            rtnVal.WheelBase = 0;
            rtnVal.NADAInd = "N";
            rtnVal.LcsBodyType = vehicleDetailsVM.BodyStyleHField ?? string.Empty;
            rtnVal.LcsVehicleStatus = vehicleDetailsVM.VehicleStatus != null ? vehicleDetailsVM.VehicleStatus.Split('-')[0] : string.Empty;
            rtnVal.LcsVehicleBrand = vehicleDetailsVM.VehicleBrand ?? string.Empty;
            rtnVal.Owner = vehicleDetailsVM.OwnerDtlName;
            rtnVal.LastUpdTs = DateTime.Now;
            rtnVal.LastUpdUserId = webContext.UserId;
            rtnVal.OfficeId = webContext.OfficeId;
            rtnVal.WorkStationId = webContext.WorkstationId;
            return rtnVal;
        }
    }
}
