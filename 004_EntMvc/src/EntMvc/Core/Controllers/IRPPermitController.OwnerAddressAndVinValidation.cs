/*
 * Validates the permit-details form and prepares its UI state. For each owner row, the
 * owner-address check compares the posted address with the earlier address held in
 * HdnVehAddressString. Only changed or unconfirmed rows are checked again, through the address
 * proxy or a code-table check of zip, city and county. The results go back into HdnVehAddValidate,
 * HdnVehAddressString and addressOverridenFlag. The VIN checks look up vehicles and set
 * hfVINValidated or hfTrlVINValidated to "V" or "O", and other helpers map permit codes to names,
 * fill the make dropdowns, copy AppErrors into ModelState and work out which buttons are disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Util;
using Utility.Core.Extensions;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Core.Models.Permit;



namespace EntMvc.Core.Controllers
{
    public partial class IRPPermitController : BaseController
    {
        #region  PermitDetails
        /// <summary>
        /// Returns the owner-address errors, each tagged with the vehicle-owner label, and also
        /// updates the model's hidden fields so the next post can tell which rows are unchanged.
        /// </summary>
        private Utility.Standard.Util.AppErrors ValidateVehicleOwnerAddress(PermitDetailsVM model)
        {
            var serverErrors = new Utility.Standard.Util.AppErrors();
            List<AddressDto> previousAddressDtos = new List<AddressDto>();
            // Builds up the serialized form of every owner row, in row order, while the loop runs.
            string editedAddress = "";
            string hdnCompleteAddress = "";
            // A placeholder from SetBlankAddressDto stands in when no earlier address was posted,
            // so the first owner's comparison below has a previous address to compare against.
            if (model.HdnVehAddressString != null && model.HdnVehAddressString != "")
            {
                hdnCompleteAddress = model.HdnVehAddressString;
                // Row i of VehicleOwnerDetails is paired with entry i of this list below, so the
                // list order must match the order used when the string was built.
                previousAddressDtos = extractPreviousAddressDtos(hdnCompleteAddress);
            }
            else
            {
                AddressDto blankDto = new AddressDto();
                SetBlankAddressDto(blankDto, "O");
                previousAddressDtos.Add(blankDto);
            }
            if (model.VehicleOwnerDetails != null)
            {
                // Each owner row is compared with the previous address at the same index, if one
                // was posted.
                for (int i = 0; i < model.VehicleOwnerDetails.Count; i++)
                {
                    AddressDto address = new AddressDto();
                    AddressDto previousAddressDto = null;
                    // If there are more owner rows than earlier addresses, previousAddressDto
                    // stays null for the extra rows, which forces them through validation.
                    if (StringUtil.IsNotNull(previousAddressDtos) && previousAddressDtos.Count > i)
                    {
                        previousAddressDto = previousAddressDtos[i];
                    }
                    // Null inputs become "", so the Trim and Equals calls below never run on null
                    // on the current-address side.
                    address.Line1 = model.VehicleOwnerDetails[i].AddrLine1 == null ? "" : model.VehicleOwnerDetails[i].AddrLine1;
                    address.Line2 = model.VehicleOwnerDetails[i].AddrLine2 == null ? "" : model.VehicleOwnerDetails[i].AddrLine2;
                    address.JUR = model.VehicleOwnerDetails[i].Jur == null ? "" : model.VehicleOwnerDetails[i].Jur;
                    address.ZIP = model.VehicleOwnerDetails[i].Zip == null ? "" : model.VehicleOwnerDetails[i].Zip;
                    address.CityDesc = model.VehicleOwnerDetails[i].City == null ? "" : model.VehicleOwnerDetails[i].City;
                    address.Country = model.VehicleOwnerDetails[i].Country == null ? "" : model.VehicleOwnerDetails[i].Country;
                    address.CountyDesc = model.VehicleOwnerDetails[i].County == null ? "" : model.VehicleOwnerDetails[i].County;
                    // TypeInd is always "O" here, so the TypeInd tests further down reduce to
                    // checks on HdnVehAddValidate alone.
                    address.TypeInd = "O";


                    // Validation runs when there is no earlier address, when any trimmed field
                    // differs, or when HdnVehAddValidate is neither "V" nor "O" (ignoring case).
                    // The comparison is case-sensitive: "Main St " against "Main St" counts as
                    // unchanged, but "main st" against "Main St" counts as changed.
                    if (previousAddressDto == null
                            || (!(address.Line1.Trim().Equals(previousAddressDto.Line1.Trim()) &&
                                    address.Line2.Trim().Equals(previousAddressDto.Line2.Trim()) &&
                                    address.JUR.Trim().Equals(previousAddressDto.JUR.Trim()) &&
                                    address.ZIP.Trim().Equals(previousAddressDto.ZIP.Trim()) &&
                                    address.CityDesc.Trim().Equals(previousAddressDto.CityDesc.Trim()) &&
                                    address.Country.Trim().Equals(previousAddressDto.Country.Trim()) &&
                                    address.CountyDesc.Trim().Equals(previousAddressDto.CountyDesc.Trim())))
                            || (address.TypeInd == "O" && !StringUtil.equalsIgnoreCaseOr(model.HdnVehAddValidate, "V", "O")))
                    {
                        bool callAddress = true;
                        var errors = new Utility.Standard.Util.AppErrors();
                        // The proxy is skipped when AddressValidationType is "N". Because the
                        // address is passed by ref, whatever the proxy leaves in it is what gets
                        // serialized at the end of the row.
                        if (!StringUtil.equalsIgnoreCase("N", Constants.UtilSettings.AddressValidationType))
                        {
                            CallAddressProxy(ref address, errors, model);
                        }

                        // baseZip is used only by the local code-table check just below.
                        var baseZip = Constants.AppUtil.convertZipCode(address.ZIP, Constants.UtilSettings.BaseJuris);

                        // With the proxy turned off, only addresses in the base jurisdiction are
                        // checked against the code tables; any other jurisdiction passes with no
                        // check. ENTCLT131 is added when the zip, city and county do not agree.
                        if (StringUtil.equalsIgnoreCase("N", Constants.UtilSettings.AddressValidationType) && StringUtil.equalsIgnoreCase(address.JUR, Constants.UtilSettings.BaseJuris))
                        {
                            if (!_CodeTableQueryService.checkZipCountyAndCityValidity(baseZip, address.CityDesc, address.CountyDesc, address.JUR))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT131"));
                            }
                        }

                        // A null result from extractErrors means nothing blocking was found. The
                        // row is then marked validated ("V"), and any entries left in the list are
                        // still passed on, built with the false flag.
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {
                            if (address.TypeInd == "O")
                            {
                                model.HdnVehAddValidate = "V";
                            }
                            if (errors.getIrpError() != null)
                            {
                                foreach (Utility.Standard.Util.AppError errorDto in errors.getIrpError())
                                {
                                    serverErrors.addAppError((new Utility.Standard.Util.AppError((errorDto.getMessage() + " [" + AppResources.lblVehicleOwnerDetails + "]"), false)));
                                }
                            }
                        }
                        else
                        {
                            // The blocking path copies every entry as an error tagged with the
                            // owner label, then records the failure in the hidden fields.
                            foreach (Utility.Standard.Util.AppError errorDto in errors.getIrpError())
                            {
                                serverErrors.addAppError((errorDto.getMessage() + " [" + AppResources.lblVehicleOwnerDetails + "]"));
                            }
                            if (!callAddress)
                            {
                                SetValueToHiddenFields(address.TypeInd, "N", new string[] { "V", "N", " " }, model);
                            }
                            else
                            {
                                // Passes "E" for this type indicator, together with the values V,
                                // N and blank, to SetValueToHiddenFields.
                                SetValueToHiddenFields(address.TypeInd, "E", new string[] { "V", "N", " " }, model);
                            }
                        }
                    }
                    else
                    {
                        // An unchanged address whose state is exactly "O" (case-sensitive here,
                        // unlike the check above) was overridden earlier. PERMIT17 is added with
                        // the false flag, and the first owner's flag is set to "Y".
                        if (StringUtil.equalsIgnoreCase(address.TypeInd, "O")
                                && model.HdnVehAddValidate == "O")
                        {
                            serverErrors.addAppError((new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages("PERMIT17"), false)));
                            model.VehicleOwnerDetails[0].addressOverridenFlag = "Y";
                        }
                        else
                        {
                            // An unchanged address that was already validated has the first
                            // owner's override flag set to "N".
                            model.VehicleOwnerDetails[0].addressOverridenFlag = "N";
                        }
                    }
                    // Every row is serialized, whether it was validated or not.
                    // HdnVehAddressString is overwritten on each pass, so after the loop it holds
                    // all rows joined together.
                    editedAddress += getAddressStringFromDto(address);
                    model.HdnVehAddressString = editedAddress;
                }
            }
            // Makes sure the first owner's override flag is never blank on return, for example
            // when every row went through validation and none of them set the flag.
            if (model.VehicleOwnerDetails != null && model.VehicleOwnerDetails.Count > 0
                    && StringUtil.isBlank(model.VehicleOwnerDetails[0].addressOverridenFlag))
            {
                model.VehicleOwnerDetails[0].addressOverridenFlag = "N";
            }
            return serverErrors;
        }
        /// <summary>
        /// Maps a permit type code to its display name, ignoring case. For example, "w30_3" gives
        /// the 96000 TWIP30 name, and "HSP", "HSP_1" and "HSP_2" all give the single hazardous
        /// waste name. An unknown code comes back unchanged.
        /// </summary>
        private string GetPermitFullName(string permitType)
        {
            string permitFullName = string.Empty;
            if (StringUtil.equalsIgnoreCase(permitType, "CVT"))
                permitFullName = "Combination Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "CFT"))
                permitFullName = "Fuel Permit & Combination Vehicles Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "OTA"))
                permitFullName = "Off Load Travel Authorization Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "SFT"))
                permitFullName = "Fuel Permit & Single Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "SVT"))
                permitFullName = "Single Vehicle Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "UWT"))
                permitFullName = "Unladen Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30"))
                permitFullName = "TWIP30 Weight Increase Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "WIP"))
                permitFullName = "Weight Increase Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "DLT"))
                permitFullName = "Dealer Laden Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "FTP"))
                permitFullName = "Fuel Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "WTP"))
                permitFullName = "Wrecker Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "TTP"))
                permitFullName = "Transporter Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "HMP"))
                permitFullName = "Hazardous Materials Endorsement";
            else if (StringUtil.equalsIgnoreCase(permitType, "HAP"))
                permitFullName = "Hazardous Waste Annual Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_1"))
                permitFullName = "TWIP30 Weight Increase Permit Increasing To 80000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_2"))
                permitFullName = "TWIP30 Weight Increase Permit Increasing To 86000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_3"))
                permitFullName = "TWIP30 Weight Increase Permit Increasing To 96000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_4"))
                permitFullName = "TWIP30 Weight Increase Permit Increasing To 106000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_5"))
                permitFullName = "TWIP30 Weight Increase Permit Increasing To 116000";
            else if (StringUtil.equalsIgnoreCase(permitType, "W30_6"))
                permitFullName = "TWIP30 Weight Increase Permit Increasing To 129000";
            else if (StringUtil.equalsIgnoreCaseOr(permitType, "HSP", "HSP_1", "HSP_2"))
                permitFullName = "Hazardous Waste Single Permit";
            else if (StringUtil.equalsIgnoreCase(permitType, "TBT"))
                permitFullName = "Temporary Breakdown Permit";
            else
                permitFullName = permitType;
            // Returns either the mapped name or the original code, so callers always get the value
            // to show.
            return permitFullName;

        }
        /// <summary>
        /// Looks the vehicle up by VIN alone, with plate and the third argument empty. If no
        /// vehicle is found, IRPVEH398 is added, formatted with "VIN label [value]" and the VIN
        /// label, and the state becomes "O"; otherwise the state becomes "V".
        /// </summary>
        private void ValidateVINToOverride(Utility.Standard.Util.AppErrors errors, PermitDetailsVM model)
        {
            List<VehicleDto> vehDTO = _irpQueryService.getVehicleDtoByVinOrPlateNo(model.VIN, "", "");
            if (vehDTO.Count == 0)
            {
                string fullFieldName = AppResources.lblVin
                        + " [" + model.VIN.ToString() + "]";
                string dataElementName = AppResources.lblVin;
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH398), fullFieldName, dataElementName));

                model.hfVINValidated = "O";
            }
            else
            {
                model.hfVINValidated = "V";
            }

        }
        /// <summary>
        /// The trailer counts as a match only when at least one vehicle is found and the first
        /// record's model year and make are both non-blank and equal, ignoring case, to the posted
        /// values. For example, a record with year 2015 and a blank make does not match whatever
        /// was posted.
        /// </summary>
        private void ValidateTrlVINToOverride(Utility.Standard.Util.AppErrors errors, PermitDetailsVM model)
        {
            bool match = false;
            List<VehicleDto> vehicleDtos = _irpQueryService.getVehicleDtoByVinOrPlateNo(model.hdnCopyTrailerVIN, string.Empty, string.Empty);

            // A null list is treated the same as an empty one: match stays false and the error is
            // added.
            if (vehicleDtos != null && vehicleDtos.Count > 0)
            {
                match = true;
                if (StringUtil.isNotBlank(vehicleDtos[0].ModelCCYY))
                {
                    if (!StringUtil.equalsIgnoreCase(model.CopyTrailerModelYear, vehicleDtos[0].ModelCCYY))
                        match = false;
                }
                else
                    match = false;

                if (StringUtil.isNotBlank(vehicleDtos[0].ModelMakeInd))
                {
                    if (!StringUtil.equalsIgnoreCase(model.CopyTrailerMake, vehicleDtos[0].ModelMakeInd))
                        match = false;
                }
                else
                    match = false;
            }

            // A mismatch adds the same IRPVEH398 message as the power-unit check, built from the
            // trailer VIN, and sets the trailer state to "O".
            if (!match)
            {
                string fullFieldName = AppResources.lblVin + " [" + model.hdnCopyTrailerVIN.ToString() + "]";
                string dataElementName = AppResources.lblVin;
                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH398), fullFieldName, dataElementName));
                model.hfTrlVINValidated = "O";
            }
            else
            {
                model.hfTrlVINValidated = "V";
            }
        }
        /// <summary>
        /// Both make dropdowns are built from the same VEHMAKE code table in the user's language
        /// and sorted by description. They differ only in the preselected value: Make for the
        /// vehicle list and TrlMake for the trailer list.
        /// </summary>
        private void loadMakeDdl(PermitDetailsVM permitDetailsVM)
        {
            List<SelectListItem> cdTbl = null;
            cdTbl = Constants.AppUtil.getSelectListItemsWithDescriptionCode(_CodeTableQueryService.getAllCodeTable("VEHMAKE", webContext.UserLanguagePref)
                    .OrderBy(x => x.Value).ToDictionary(a => a.Key, a => a.Value), true, permitDetailsVM.Make).ToSelectListItems();
            permitDetailsVM.CdTblMake = cdTbl;
            cdTbl = Constants.AppUtil.getSelectListItemsWithDescriptionCode(_CodeTableQueryService.getAllCodeTable("VEHMAKE", webContext.UserLanguagePref)
                    .OrderBy(x => x.Value).ToDictionary(a => a.Key, a => a.Value), true, permitDetailsVM.TrlMake).ToSelectListItems();
            permitDetailsVM.CdTblTrailerMake = cdTbl;
        }

        /// <summary>
        /// Copies the AppErrors into ModelState when they hold errors, or, failing that, when they
        /// hold messages. When they hold neither, ModelState is left as it is.
        /// </summary>
        private void SetErrors(Utility.Standard.Util.AppErrors appErrors)
        {
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            else
            {
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
        }

        /// <summary>
        /// Returns, as JSON, the CdTblMake list that BodyStyleDdl_SelectedIndexChanged fills on a
        /// new, empty PermitDetailsVM.
        /// </summary>
        public ActionResult getMakeDDl(string bodyType)
        {
            PermitDetailsVM returnModel = new PermitDetailsVM();
            BodyStyleDdl_SelectedIndexChanged(returnModel);
            return Json(returnModel.CdTblMake);
        }
        /// <summary>
        /// Fills the make dropdowns on the given model through loadMakeDdl.
        /// </summary>
        private void setBodyStyle(PermitDetailsVM vehicleDetailsVM)
        {

            loadMakeDdl(vehicleDetailsVM);
        }
        /// <summary>
        /// The add-vehicle, print and update buttons all start disabled. State "O" enables add
        /// vehicle, and also print for internal users; state "V" enables add vehicle and keeps
        /// print disabled; any other state leaves all three disabled.
        /// </summary>
        private void PermitDetails_DisablePropList(PermitDetailsVM PermitDetailsVM)
        {
            Dictionary<String, bool> disableList = new Dictionary<String, bool>();
            disableList["btn" + Buttons.ADD_VEHICLE.ToString()] = true;
            disableList["btn" + Buttons.PRINT_PERMIT.ToString()] = true;
            disableList["btn" + Buttons.UPDATE_PERMIT.ToString()] = true;

            if (PermitDetailsVM.hfVINValidated == "O")
            {
                disableList["btn" + Buttons.ADD_VEHICLE.ToString()] = false;
                if (webContext.IsInternal)
                    disableList["btn" + Buttons.PRINT_PERMIT.ToString()] = false;

            }
            if (PermitDetailsVM.hfVINValidated == "V")
            {
                disableList["btn" + Buttons.ADD_VEHICLE.ToString()] = false;
                disableList["btn" + Buttons.PRINT_PERMIT.ToString()] = true;
            }

            // Entries from disablePropList are applied last, so they override the VIN-based
            // choices for the same keys.
            foreach (KeyValuePair<string, bool> entry in disablePropList)
            {
                disableList[entry.Key] = entry.Value;
            }

            // Only keys whose value is true are passed on as disabled. For example, state "O" with
            // an external user and no overrides disables print and update.
            PermitDetailsVM.setDisableProp(disableList.Where(a => a.Value).Select(a => (a.Key)).ToList());

        }
        #endregion
    }
}
