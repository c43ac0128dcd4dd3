/*
 * Handles several vehicle-screen actions and the domicile address checks used during error
 * correction. Most DoVehicle_ methods either redirect to ProcessRequest with a chosen display page
 * or, when model state is valid, clear it and hand the view model to a matching VehicleDetails_
 * method. Address state travels with the view model: getCorAddressStringFromDto serializes an
 * address into HiddenAddressString, extractPreviousCorAddressDtos parses that text back, and
 * validateErrorCorrAddresses compares the current addresses with those earlier ones to decide
 * which go to the validation service. The hfAddrValidated flag set by DoVehicle_AddrOverride
 * decides whether an unchanged domicile address is validated again.
 */
using Microsoft.AspNetCore.Mvc;
using IRPMvc.Core.Models;
using IRPMvc.Core.Util;
using Utility.Core.Interface;
using Utility.Core.MVC;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;

using System.Security.Cryptography;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using System.Web;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Errorcorrection;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.UIC.AddressValidation;
using Utility.Standard.Dto.IRP;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Runs the search only when binding produced no errors. Clearing ModelState first makes
        /// the view render from the model's values instead of the posted ones. The method returns
        /// null whether or not the search ran, so callers see no action result from it.
        /// </summary>
        private ActionResult DoVehicle_Search(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult result = null;
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                result = VehicleDetails_Search(vehicleDetailsVM); ;
                result = null;
            }

            return result;
        }


        /// <summary>
        /// Same pattern as DoVehicle_Search, applied to the amend-vehicle lookup. The result is
        /// null on both paths.
        /// </summary>
        private ActionResult DoVehicle_AmendVehicleFind(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult result = null;

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                result = VehicleDetails_AmendVehicleFind(vehicleDetailsVM); ;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Same pattern again, applied to copying data from an old vehicle. The method returns null
        /// on both paths.
        /// </summary>
        private ActionResult DoVehicle_OldVehicleCopyFrom(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult result = null;

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                result = VehicleDetails_OldVehicleCopyFrom(vehicleDetailsVM); ;
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Leaves the vehicle details and goes back to the main vehicle page through the
        /// ProcessRequest action.
        /// </summary>
        private ActionResult DoVehicle_Back(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult result = null;

            result = RedirectToAction("ProcessRequest", "VEHICLE", new { DisplayPage = ControllerConstants.DisplayPage.Main });

            return result;

        }

        /// <summary>
        /// Reloads by redirecting to ProcessRequest with the Enquiry page, so the page is rebuilt
        /// by a new GET request rather than from this post.
        /// </summary>
        private ActionResult DoVehicle_Refresh(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult result = null;

            result = RedirectToAction("ProcessRequest", "VEHICLE", new { DisplayPage = ControllerConstants.DisplayPage.Enquiry });

            return result;

        }

        /// <summary>
        /// Produces no action result; the caller receives null.
        /// </summary>
        private ActionResult DoVehicle_Help(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult result = null;


            return result;
        }

        /// <summary>
        /// Decides whether the domicile address counts as overridden, logs an override, and
        /// re-renders the Enquiry view. It also saves the address text that
        /// validateErrorCorrAddresses later reads as the previously accepted address.
        /// </summary>
        private ActionResult DoVehicle_AddrOverride(VehicleDetailsVM model)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                var errors = new AppErrors();

                //Get the McsIrCorRegOwnerAddrDto From domicile address 
                McsIrCorRegOwnerAddrDto regOwnerAddrDto = FillMcsCorsIrRegOwnerAddrDtoFromMainpnl(model);
                SessionContext sessionContext = webContext.ToSessionContext();

                // Trim is called on each field directly, so all five must be non-null. If all five
                // are blank the flag becomes "V"; if any one has text, for example AddrLine1 "12
                // Main St", it becomes "O" and an override is recorded.
                if (regOwnerAddrDto.AddrLine1.Trim().Equals(string.Empty) && regOwnerAddrDto.Zip.Trim().Equals(string.Empty) &&
                    regOwnerAddrDto.Jur.Trim().Equals(string.Empty) && regOwnerAddrDto.Country.Trim().Equals(string.Empty) &&
                    regOwnerAddrDto.City.Trim().Equals(string.Empty))
                {
                    model.hfAddrValidated = "V";
                }
                else
                {
                    model.hfAddrValidated = "O";
                }

                // Write override record to the activity log
                if (model.hfAddrValidated == "O")
                {                    
                    // The IRPERRCORR92 message is filled in with the domicile address label. It is
                    // then written to ModelState by the branches below.
                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR92), AppResources.lblDomicileAddress), false));
                    // The activity entry is tagged "OVERRIDE ADDRESS". It carries the account,
                    // fleet and expiration values converted to integers by
                    // StringUtil.ConvertToInt.
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId,
                         webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", 
                        StringUtil.ConvertToInt(model.AccountNo), 
                        StringUtil.ConvertToInt(model.FleetNo), 
                        StringUtil.ConvertToInt(model.ExpirationYear), 
                        StringUtil.ConvertToInt(model.ExpirationMonth), 
                        sessionContext);
                }
                // The serialized override address becomes the "previous" address. On the next
                // validation pass, a domicile address that matches it on every compared field is
                // not sent to the service again.
                model.HiddenAddressString = getCorAddressStringFromDto(regOwnerAddrDto);
                SetValidateFlag(model);
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    // Errors reach ModelState only when the IRP error array has entries. Otherwise
                    // the messages branch below copies informational messages.
                    if(errors.getIrpError().Length>0)
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
                else if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
                return View(ControllerConstants.DisplayPage.Enquiry.ToString(), model);
            }
            else
            {
                // An invalid post cancels the override. The Enquiry view is shown with ModelState
                // kept, so binding errors remain visible.
                model.AddrOverride = false;
                return View(ControllerConstants.DisplayPage.Enquiry.ToString(), model);
            }
        }

        /// <summary>
        /// Builds DTOs only from domicile rows that have text in at least one of AddrLine1, City,
        /// Jur, Zip or CountyCode. A row with only AddrLine2 filled is dropped, and an empty list
        /// comes back when no row qualifies.
        /// </summary>
        private List<McsIrCorRegOwnerAddrDto> GetErrorCorrAddressDtos(VehicleDetailsVM model)
        {
            var addressDtos = new List<McsIrCorRegOwnerAddrDto>();

            // Check Domicile Address
            if (model.DomicileAddress.Count() > 0)
            {
                foreach (AddressVM dom in model.DomicileAddress)
                {
                    if (StringUtil.isNotBlank(dom.AddrLine1) || StringUtil.isNotBlank(dom.City) ||
                        StringUtil.isNotBlank(dom.Jur) || StringUtil.isNotBlank(dom.Zip) ||
                        StringUtil.isNotBlank(dom.CountyCode))
                    {
                        var addressDto = new McsIrCorRegOwnerAddrDto();
                        addressDto.AddressType = dom.AddressType;
                        addressDto.AddrLine1 = dom.AddrLine1;
                        addressDto.AddrLine2 = dom.AddrLine2;
                        addressDto.City = dom.City;
                        addressDto.Jur = dom.Jur;
                        // The County text is copied into Cnty, and CntyCd is left unset here.
                        addressDto.Cnty = dom.County;
                        addressDto.Zip = dom.Zip;
                        addressDto.Country = dom.Country;
                        addressDtos.Add(addressDto);
                    }
                }
            }

            return addressDtos;
        }

        /// <summary>
        /// Compares each current address with the earlier address of the same type and calls the
        /// validation service for those that differ. Every service error is gathered into one
        /// AppErrors. HiddenAddressString is rebuilt from the current addresses as the loop runs.
        /// </summary>
        private AppErrors validateErrorCorrAddresses(List<McsIrCorRegOwnerAddrDto> addressDtos, VehicleDetailsVM vehicleDetailsVM )
        {
            var errors = new AppErrors();
            var resultDto = new AppErrors();
            // get previously validated address
            var curAddressString = string.Empty;
            var preAddressString = string.Empty;
            var addrFromGdw = string.Empty;
            List<McsIrCorRegOwnerAddrDto> preAddressDtos = new List<McsIrCorRegOwnerAddrDto>();

            // If no earlier address text exists, a D-type DTO prepared by SetBlankAddressDto is
            // the only comparison entry. Every current domicile address is then compared against
            // it.
            if (!StringUtil.isBlank(vehicleDetailsVM.HiddenAddressString))
            {
                preAddressString = vehicleDetailsVM.HiddenAddressString;
                preAddressDtos = extractPreviousCorAddressDtos(preAddressString);
            }
            else
            {
                McsIrCorRegOwnerAddrDto blankDto = new McsIrCorRegOwnerAddrDto();
                SetBlankAddressDto(blankDto, "D");
                preAddressDtos.Add(blankDto);
            }
            if (addressDtos.Count > 0)
            {
                for (int i = 0; i < addressDtos.Count; i++)
                {
                    McsIrCorRegOwnerAddrDto preAddressfromModel = null;
                    //test if the addresses are the keys
                    for (int j = 0; j < preAddressDtos.Count; j++)
                    {
                        if (addressDtos[i].AddressType == preAddressDtos[j].AddressType)
                        {
                            preAddressfromModel = preAddressDtos[j];
                            break;
                        }

                    }
                    // An address is validated when it differs from its earlier match in AddrLine1,
                    // AddrLine2, Jur, Zip, City (after trimming) or CntyCd. A domicile address is
                    // also validated when hfAddrValidated is neither "V" nor "O" in any case. For
                    // example, an unchanged "D" address with the flag "O" is skipped.
                    if (!(preAddressfromModel != null && 
                        StringUtil.trimToEmpty(addressDtos[i].AddrLine1).Equals(StringUtil.trimToEmpty(preAddressfromModel.AddrLine1)) &&
                        StringUtil.trimToEmpty(addressDtos[i].AddrLine2).Equals(StringUtil.trimToEmpty(preAddressfromModel.AddrLine2)) &&
                        StringUtil.trimToEmpty(addressDtos[i].Jur).Equals(StringUtil.trimToEmpty(preAddressfromModel.Jur)) &&
                        StringUtil.trimToEmpty(addressDtos[i].Zip).Equals(StringUtil.trimToEmpty(preAddressfromModel.Zip)) &&
                        StringUtil.trimToEmpty(addressDtos[i].City).Equals(StringUtil.trimToEmpty(preAddressfromModel.City)) &&
                        (addressDtos[i].CntyCd == preAddressfromModel.CntyCd)) ||
                        (addressDtos[i].AddressType == "D" && !StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.hfAddrValidated, new string[] { "V", "O" })))
                    {
                        var appErrors = new AppErrors();
                        var addressDto = addressDtos[i];

                        // Call the Error correction service address validation component.
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.AddressValidationType, "N" ))
                            CallErrorCorrAddressProxy(ref addressDto, appErrors, vehicleDetailsVM);
                        // Writes the DTO back into the list. If the proxy call had replaced the
                        // ref argument, the list would hold the new object.
                        addressDtos[i] = addressDto;
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            // Each service error is copied with a bracketed suffix built from
                            // addrFromGdw.
                            foreach (AppError err in appErrors.getIrpError())
                                errors.addAppError((err.getMessage() + " [" + addrFromGdw + "]"));
                        }
                    }

                    if (Constants.AppUtil.extractString(resultDto) != null)
                    {
                        errors.addAppErrors(resultDto);
                        resultDto.clear();
                    }

                    // The hidden string accumulates every processed address in list order,
                    // validated or not. After the loop it describes all current addresses.
                    curAddressString += getAddressStringFromDto(addressDtos[i]);
                    vehicleDetailsVM.HiddenAddressString = curAddressString;
                } // end for 
            }
            return errors;
        }

        private void CallErrorCorrAddressProxy(ref McsIrCorRegOwnerAddrDto addressDto, AppErrors appErrors, VehicleDetailsVM vehicleDetailsVM)  
        {
            var addressDtoRequest = new AddressValidationRequestDto
            {
                Address1 = addressDto.AddrLine1,
                City = addressDto.City,
                ZipCode = addressDto.Zip,
                JurCode = addressDto.Jur,
                County = addressDto.CntyCd
            };
            CallHelpItAddressProxy(addressDtoRequest, appErrors, vehicleDetailsVM);
        }

        /// <summary>
        /// Joins eight fields, each followed by the command separator. For D, "1 A St", "", "TX",
        /// "75001", "Dallas", "US" and CntyCd 5, with S as the separator, the result is DS1 A
        /// StSSTXS75001SDallasSUSS5S. Splitting that yields nine parts, the last one empty.
        /// </summary>
        private string getCorAddressStringFromDto(McsIrCorRegOwnerAddrDto addressDto)
        {
            string addressString =
                addressDto.AddressType + Constants.CmndStrSep.ToString() +
                addressDto.AddrLine1 + Constants.CmndStrSep.ToString() +
                addressDto.AddrLine2 + Constants.CmndStrSep.ToString() +
                addressDto.Jur + Constants.CmndStrSep.ToString() +
                addressDto.Zip + Constants.CmndStrSep.ToString() +
                addressDto.City + Constants.CmndStrSep.ToString() +
                addressDto.Country + Constants.CmndStrSep.ToString() +
                Convert.ToString(addressDto.CntyCd) + Constants.CmndStrSep.ToString();

            return addressString;
        }

        private List<McsIrCorRegOwnerAddrDto> extractPreviousCorAddressDtos(string preAddressString)
        {
            var addressDtos = new List<McsIrCorRegOwnerAddrDto>();
            // Lines are split on '\n' and empty lines are skipped. Only lines whose first part is
            // "D" (any case) produce a DTO, and any other address type is ignored.
            var addresses = preAddressString.Split('\n');

            for (var i = 0; i < addresses.Length; i++)
            {
                if (addresses[i] != null && addresses[i].Length > 0)
                {
                    // Each "D" line needs at least eight parts, since indexes 1 to 7 are read; the
                    // format written by getCorAddressStringFromDto supplies nine.
                    var addressParts = addresses[i].Split(Constants.CmndStrSep);
                    McsIrCorRegOwnerAddrDto addressDto = null;

                    // Domicile
                    if (StringUtil.equalsIgnoreCase(addressParts[0], "D"))
                    {
                        addressDto = new McsIrCorRegOwnerAddrDto();
                        addressDto.AddressType = "D";
                        addressDto.AddrLine1 = addressParts[1];
                        addressDto.AddrLine2 = addressParts[2];
                        addressDto.Jur = addressParts[3];
                        addressDto.Zip = addressParts[4];
                        addressDto.City = addressParts[5];
                        addressDto.Country = addressParts[6];
                        // The eighth part goes into Cnty as text; CntyCd is left unset on parsed
                        // DTOs.
                        addressDto.Cnty = addressParts[7];
                        addressDtos.Add(addressDto);
                    }
                }
            }

            return addressDtos;
        }
        /// <summary>
        /// Looks up the vehicle's weight group and the fleet's mileage jurisdictions. For each
        /// jurisdiction it checks the selected weight, or the group's maximum gross weight when no
        /// selection exists, against 55000. The vinID, option and DTO parameters are not read here.
        /// </summary>
        private void  FedVehDocumentForRenewal(VehicleDetailsVM vehicleDetailsVM, VehicleSupplementDto vehicleSupplementDto, string vinID, int option, RegistrantDto registrantDto )
         {
             WeightGroupDto weightGroupDto = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, Convert.ToInt32(vehicleDetailsVM.VehDtlWeightGroupNo),
                                                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
             
            int qualifiedCount = 0;
            MileageDto[] mileageDtos = null;
            // The foreach below needs a non-null array, since iterating over null throws.
            mileageDtos = _iWeightGroupQueryService.searchMileage(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            int maxGrossWeight = weightGroupDto.getMaxGrossWgtQ();
            foreach (MileageDto mileageDto in mileageDtos)
       
           {
                WeightDto weightDto = _iWeightGroupQueryService.fetchWeightGroupSelection(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, weightGroupDto.getWgtGroupNbr(), mileageDto.getJur(),
                                                    webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                // Weights below 55000 add one to the count, and a weight of 55000 or more resets
                // it to -1. Later jurisdictions keep counting from that value, so weights 40000,
                // 60000 and 50000 give 1, then -1, then 0.
                if (weightDto != null)
                {
                    if ((weightDto.getWgtQ() < 55000))
                    {
                        qualifiedCount++;
                    } else
                    {
                        qualifiedCount = -1;
                    }
                }
                else
                {
                    if ((maxGrossWeight < 55000))
                    {
                        qualifiedCount++;
                    }
                    else
                    {                       
                        qualifiedCount = -1;
                    }

                }
            }

        }

    }

}
