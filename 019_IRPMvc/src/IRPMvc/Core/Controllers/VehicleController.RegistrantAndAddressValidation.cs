/*
 * Fills the vehicle details view model from a registrant record and its stored owner addresses,
 * and runs the domicile address override and validation round trip. Address text is built by
 * appending AddrLine1, City, Zip, Jur and sometimes Country with separators, skipping blank parts.
 * Between requests the last submitted addresses are kept in the model's HiddenAddressString.
 * validateAddresses parses that string with extractPreviousAddressDtos and sends only changed
 * addresses, or a domicile address not yet marked "V" or "O", to the external validation interface
 * through CallAddressProxy and CallHelpItAddressProxy. VehicleDetails_AddrOverride sets
 * hfAddrValidated and HiddenAddressString, which validateAddresses reads on the next pass.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Standard.Util;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.AddressValidation;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPMvc.Core.Models;
using IRPMvc.Core.Controllers;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.Enterprise;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.MVC;
using Utility.Standard.Resources;
using Utility.Core.Interface;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Looks up the registrant's "P" and "M" address records and turns them into the
        /// OwnerAddress and OwnerMailAddress display strings. A null regDto, or a record that is
        /// not found, leaves the matching property unchanged. For example, AddrLine1 "12 Main St",
        /// City "Springfield", Zip "12345" and Jur "IL" give "12 Main St, Springfield - 12345, IL".
        /// If AddrLine1 is empty, the text starts with the separator, as in ", Springfield - 12345,
        /// IL". Country is not included here.
        /// </summary>
        private void FillOwnerAddrMainPnl(VehicleDetailsVM vehicleDetailsVM, RegistrantDto regDto)
        {
            if (regDto != null)
            {
                McsIrRegOwnerAddrDto mcsIrRegOwnerAddrRDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", regDto.RegID);
                McsIrRegOwnerAddrDto mcsIrRegOwnerAddrMDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", regDto.RegID);
                if (mcsIrRegOwnerAddrRDto != null)
                {
                    // Resetting to empty is needed because the next line appends with +=, which
                    // would otherwise add to whatever value the model already held.
                    vehicleDetailsVM.OwnerAddress = string.Empty;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrRDto.AddrLine1))
                        vehicleDetailsVM.OwnerAddress += mcsIrRegOwnerAddrRDto.AddrLine1;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrRDto.City))
                        vehicleDetailsVM.OwnerAddress = vehicleDetailsVM.OwnerAddress + ", " + mcsIrRegOwnerAddrRDto.City;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrRDto.Zip))
                        vehicleDetailsVM.OwnerAddress = vehicleDetailsVM.OwnerAddress + " - " + mcsIrRegOwnerAddrRDto.Zip;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrRDto.Jur))
                        vehicleDetailsVM.OwnerAddress = vehicleDetailsVM.OwnerAddress + ", " + mcsIrRegOwnerAddrRDto.Jur;
                }
                if (mcsIrRegOwnerAddrMDto != null)
                {
                    vehicleDetailsVM.OwnerMailAddress = string.Empty;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrMDto.AddrLine1))
                        vehicleDetailsVM.OwnerMailAddress += mcsIrRegOwnerAddrMDto.AddrLine1;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrMDto.City))
                        vehicleDetailsVM.OwnerMailAddress = vehicleDetailsVM.OwnerMailAddress + ", " + mcsIrRegOwnerAddrMDto.City;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrMDto.Zip))
                        vehicleDetailsVM.OwnerMailAddress = vehicleDetailsVM.OwnerMailAddress + " - " + mcsIrRegOwnerAddrMDto.Zip;
                    if (!StringUtil.isEmpty(mcsIrRegOwnerAddrMDto.Jur))
                        vehicleDetailsVM.OwnerMailAddress = vehicleDetailsVM.OwnerMailAddress + ", " + mcsIrRegOwnerAddrMDto.Jur;
                }
            }
        }

        /// <summary>
        /// Copies registrant fields onto the main panel. When fromCopyTo is true, the USDOT, TIN
        /// and RegId fields are left alone, so a copy keeps the target's identity values. Several
        /// branches read webContext for the IRP function, the supplement and the fleet type. The
        /// method also writes the special over-length permit checkbox state into ControlStates.
        /// PurchaseMCad may be written back onto registrantDto, so the caller's object is changed.
        /// </summary>
        private void RegistrantDtoToMainPnl(VehicleDetailsVM vehicleDetailsVM, RegistrantDto registrantDto, bool fromCopyTo, bool fromPrevSupp, string flag, AppErrors AppErrors, FleetDto fleetDto)
        {
            if (!fromCopyTo)
            {
                // A positive USDOT number is zero-padded to nine digits, so 12345 becomes
                // "000012345". Zero or a negative value shows as an empty string.
                vehicleDetailsVM.VehDtlSafetyUsdot = registrantDto.getUsdotNo() > 0 ? registrantDto.getUsdotNo().ToString().PadLeft(9, '0') : "";

                // The USDOT is shown in bold when it differs from the fleet's USDOT. A null
                // fleetDto leaves IsBoldUsdot as it was.
                if (null != fleetDto && fleetDto.UsdotNbr != registrantDto.UsdotNo)
                    vehicleDetailsVM.IsBoldUsdot = true;

                // Only a zero TIN shows as empty. Any other value is padded to nine digits in the
                // same way as the USDOT.
                vehicleDetailsVM.VehDtlSafetyTin = (registrantDto.getTin() == 0) ? string.Empty : registrantDto.getTin().ToString().PadLeft(9, '0');
                vehicleDetailsVM.RegIdHField = registrantDto.getRegId().ToString();
            }
            vehicleDetailsVM.PlatNo = registrantDto.getPlateNbr();
            // With "#.##", 1500 renders as "1500" and 1500.5 as "1500.5". Zero or a negative price
            // is passed to the view as null.
            vehicleDetailsVM.FactoryPrice = (registrantDto.FactoryPrice > 0) ? registrantDto.FactoryPrice.ToString("#.##") : null;
            vehicleDetailsVM.OwnerDtlOwnerID = registrantDto.GratisOwnerCustId.ToString();
            vehicleDetailsVM.OwnerDtlName = StringUtil.trimToEmpty(registrantDto.OwnerName);
            vehicleDetailsVM.DbaName = registrantDto.OperatingAs;
            // When only the USD amount is known, the CAD amount is derived from the exchange rate
            // for the purchase date. For example, USD 1000 at a rate of 0.8 gives 1250. The result
            // is stored on registrantDto itself.
            if (registrantDto.PurchaseMCad == 0 && registrantDto.PurchaseMUsd != 0)
            {
                decimal Exchangerate = _iBillingQueryService.getCurrentExchangeRate(registrantDto.PurchaseDt);
                if (Exchangerate > 0)
                    registrantDto.PurchaseMCad = registrantDto.PurchaseMUsd / Convert.ToDecimal(Exchangerate);
                else
                    registrantDto.PurchaseMCad = registrantDto.PurchaseMCad;
            }
            // The "#.##" format renders 0 as an empty string, so a purchase price of zero shows
            // blank.
            vehicleDetailsVM.PurchasePrice = registrantDto.PurchaseMCad.ToString("#.##");
            vehicleDetailsVM.PurchaseDate = StringUtil.DateToString(registrantDto.getPurDt().Date);
            vehicleDetailsVM.SpecialOverLengthPermit = (registrantDto.SpecialPMTF == "Y") ? true : false;
            // A phone number that is exactly 10 characters after trimming is shown as
            // "555-123-4567" when the value is "5551234567". Any other length, or null, is passed
            // through as stored.
            vehicleDetailsVM.OwnerPhoneNo = (registrantDto.OwnerPhoneNbr != null && registrantDto.OwnerPhoneNbr.Trim().Length == 10) ? registrantDto.OwnerPhoneNbr.Trim().Substring(0, 3) + "-" + registrantDto.OwnerPhoneNbr.Trim().Substring(3, 3) + "-" + registrantDto.OwnerPhoneNbr.Trim().Substring(6) : registrantDto.OwnerPhoneNbr;
            // The special over-length permit control state is derived from vehicle history only
            // for CVN or CVF, or for RWC or CMB when the vehicle supplement is CVF.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CVN", "CVF" }) ||
                    (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF")
                    ) ||
                    (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CMB") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))
               )
            {
                RegistrantDto specialRegistrantDto = registrantDto;

                // When the registrant row belongs to a different supplement than the current one,
                // the flag comes from the vehicle's row in the previous maximum supplement. If no
                // such row exists, the current registrant is kept.
                if (webContext.SupplementNbr != registrantDto.SupNo)
                {
                    //** In CVN/CVF if special over length is Y in previous fleet then it should be YES
                    VehicleSupplementDto prevSupp = _iVehicleQueryService.vehicleExistsInPreviousMaxSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, registrantDto.FltExpMm, webContext.SupplementNbr,
                                                                    registrantDto.VehicleID);
                    if (prevSupp != null)
                    {
                        specialRegistrantDto = _iVehicleQueryService.fetchRegistrantDetails(prevSupp.RegId);
                    }

                }
                if (webContext.SupplementNbr != registrantDto.SupNo && specialRegistrantDto != null)
                {
                    // Trailer fleets leave the control state untouched.
                    if (!webContext.IsTrailerFleet)
                        ControlStates[_VehicleDetailsVMHelper.cIdForController(m => m.SpecialOverLengthPermit).ToString()] = specialRegistrantDto.SpecialPMTF.Equals("Y");
                }
                // For the current supplement, any history row with "Y" turns the control on. No
                // branch here turns it off, so if no row has "Y" the state stays as it was before
                // this call.
                if (webContext.SupplementNbr == registrantDto.SupNo)
                {
                    RegistrantDto[] specialRegistrantDtoArray = _iVehicleQueryService.getVehicleHistory(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, registrantDto.FltExpMm, registrantDto.VehicleID);
                    if (specialRegistrantDtoArray.Length > 0)
                    {
                        foreach (RegistrantDto rd in specialRegistrantDtoArray)
                        {
                            if (rd.SpecialPMTF == "Y")
                            {
                                ControlStates[_VehicleDetailsVMHelper.cIdForController(m => m.SpecialOverLengthPermit).ToString()] = true;
                            }

                        }
                    }
                }
            }
            // A blank title jurisdiction falls back to the configured base jurisdiction. In both
            // cases the view gets the description, not the code.
            if (StringUtil.isBlank(registrantDto.getTitleJur()))
            {
                vehicleDetailsVM.VehDtlTitleJurisdiction = _iCodeTableQueryService.getJurisDescription(Constants.UtilSettings.BaseJuris);
            }
            else
            {
                vehicleDetailsVM.VehDtlTitleJurisdiction = _iCodeTableQueryService.getJurisDescription(registrantDto.TitleJur);
            }

            // Flag "U" blanks both the title number and permit number. Any other flag shows the
            // title number in both fields.
            if (flag != "U")
            {
                vehicleDetailsVM.VehDtlTitleNo = StringUtil.trimToEmpty(registrantDto.getTitleNo());
                vehicleDetailsVM.PermitNo1 = StringUtil.trimToEmpty(registrantDto.getTitleNo());
            }
            else
            {
                vehicleDetailsVM.VehDtlTitleNo = string.Empty;
                vehicleDetailsVM.PermitNo1 = string.Empty;
            }

            // A weight group of -1 or lower shows empty, while 0 shows "0". The dependent handler
            // runs after this assignment so it sees the new value.
            vehicleDetailsVM.VehDtlWeightGroupNo = registrantDto.getWgtGrpNo() > -1 ? registrantDto.getWgtGrpNo().ToString() : string.Empty;
            WeightGroupNoDdl_SelectedIndexChanged(vehicleDetailsVM);

            if (webContext.IsIntrastateFleet)
            {
                // Only intrastate fleets show the maximum desired weight. A gross weight of zero
                // or less shows empty.
                vehicleDetailsVM.VehDtlMaxDesiredWeight = ((registrantDto.getGrossWgtQ() > 0) ? registrantDto.getGrossWgtQ().ToString() : string.Empty);
            }

            vehicleDetailsVM.VehDtlUnitNo = StringUtil.trimToEmpty(registrantDto.getUnitNo());
            vehicleDetailsVM.VehDtlRestrictedPlateType = registrantDto.RestrictedPlateType;

            // An MSRP of exactly zero shows empty. Any other value uses the default decimal text,
            // such as "45000.50".
            vehicleDetailsVM.MSRPPrice = (registrantDto.MsrpM == 0.00m) ? string.Empty : registrantDto.MsrpM.ToString();

            vehicleDetailsVM.LcsPlateStatus = registrantDto.LcsPlateStatus;
            vehicleDetailsVM.IftaAcctNbr = registrantDto.IftaAcctNbr;
            vehicleDetailsVM.StkrType = registrantDto.StkrType;

            vehicleDetailsVM.InsuranceComName = registrantDto.InsuranceComName;
            vehicleDetailsVM.InsuranceExpiryDate = StringUtil.DateToString(registrantDto.InsuranceExpiryDate.Date);
            vehicleDetailsVM.InsurancePolicyNo = registrantDto.InsurancePolicyNo;
            vehicleDetailsVM.OwnerRin = registrantDto.OwnerRin;

            // cc_permanent and LastRegUpdateTS are filled only when the registrant row is from the
            // current supplement, and the allowed functions depend on whether the user is
            // internal. For external RWC users, the vehicle supplement must be AVE or CVF, and a
            // null flag becomes "". In the other two branches a null flag becomes "N".
            if (webContext.SupplementNbr.Equals(registrantDto.SupNo))
            {
                if (!webContext.IsInternal && (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC")))
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "AVE", "CVF" }))
                    {
                        vehicleDetailsVM.cc_permanent = (registrantDto.CcPermnentF == null) ? "" : registrantDto.CcPermnentF;
                        vehicleDetailsVM.LastRegUpdateTS = registrantDto.LastUpdTs.ToString("dd/MM/yyyy");
                    }
                }
                else if (!webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "CVF", "CVN", "RTG" }))
                {
                    vehicleDetailsVM.cc_permanent = (registrantDto.CcPermnentF == null) ? "N" : registrantDto.CcPermnentF;
                    vehicleDetailsVM.LastRegUpdateTS = registrantDto.LastUpdTs.ToString("dd/MM/yyyy");
                }
                else if (webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "AXT", "CVF", "CVN", "RTG", "RWC", "AAC", "AFL", "CMB", "XFF" }))
                {
                    vehicleDetailsVM.cc_permanent = (registrantDto.CcPermnentF == null) ? "N" : registrantDto.CcPermnentF;
                    vehicleDetailsVM.LastRegUpdateTS = registrantDto.LastUpdTs.ToString("dd/MM/yyyy");
                }
            }

            FillDomicileAddress(vehicleDetailsVM, registrantDto.RegID);
            // The "P" record from _iMcsIrCorRegOwnerAddrQueryService takes priority. The
            // _iMcsIrRegOwnerAddrQueryService record is used only when the first service returns
            // null. Unlike FillOwnerAddrMainPnl, this version appends Country and uses isNotBlank,
            // so whitespace-only parts are skipped. If neither record exists, OwnerAddress keeps
            // its prior value.
            McsIrCorRegOwnerAddrDto mcisRDTO = _iMcsIrCorRegOwnerAddrQueryService.getMcsIrCorRegOwnerAddrDto("P", registrantDto.RegID);
            if (mcisRDTO == null)
            {
                McsIrRegOwnerAddrDto RDTO = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", registrantDto.RegID);
                if (RDTO != null)
                {
                    string temp = string.Empty;
                    if (StringUtil.isNotBlank(RDTO.AddrLine1))
                        temp = temp + RDTO.AddrLine1;
                    if (StringUtil.isNotBlank(RDTO.City))
                        temp = temp + ", " + RDTO.City;
                    if (StringUtil.isNotBlank(RDTO.Zip))
                        temp = temp + " - " + RDTO.Zip;
                    if (StringUtil.isNotBlank(RDTO.Jur))
                        temp = temp + ", " + RDTO.Jur;
                    if (StringUtil.isNotBlank(RDTO.Country))
                        temp = temp + ", " + RDTO.Country;
                    vehicleDetailsVM.OwnerAddress = temp;
                }
            }
            else if (mcisRDTO != null)
            {
                string temp = string.Empty;
                if (StringUtil.isNotBlank(mcisRDTO.AddrLine1))
                    temp = temp + mcisRDTO.AddrLine1;
                if (StringUtil.isNotBlank(mcisRDTO.City))
                    temp = temp + ", " + mcisRDTO.City;
                if (StringUtil.isNotBlank(mcisRDTO.Zip))
                    temp = temp + " - " + mcisRDTO.Zip;
                if (StringUtil.isNotBlank(mcisRDTO.Jur))
                    temp = temp + ", " + mcisRDTO.Jur;
                if (StringUtil.isNotBlank(mcisRDTO.Country))
                    temp = temp + ", " + mcisRDTO.Country;
                vehicleDetailsVM.OwnerAddress = temp;
            }

            // The mailing address follows the same rule as the "P" address, with the same
            // preference order and format, using the "M" records.
            McsIrCorRegOwnerAddrDto mcis_mail_DTO = _iMcsIrCorRegOwnerAddrQueryService.getMcsIrCorRegOwnerAddrDto("M", registrantDto.RegID);
            if (mcis_mail_DTO == null)
            {
                McsIrRegOwnerAddrDto mailRegOwnerAddrDto = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", registrantDto.RegID);
                if (mailRegOwnerAddrDto != null)
                {
                    string temp = string.Empty;
                    if (StringUtil.isNotBlank(mailRegOwnerAddrDto.AddrLine1))
                        temp = temp + mailRegOwnerAddrDto.AddrLine1;
                    if (StringUtil.isNotBlank(mailRegOwnerAddrDto.City))
                        temp = temp + ", " + mailRegOwnerAddrDto.City;
                    if (StringUtil.isNotBlank(mailRegOwnerAddrDto.Zip))
                        temp = temp + " - " + mailRegOwnerAddrDto.Zip;
                    if (StringUtil.isNotBlank(mailRegOwnerAddrDto.Jur))
                        temp = temp + ", " + mailRegOwnerAddrDto.Jur;
                    if (StringUtil.isNotBlank(mailRegOwnerAddrDto.Country))
                        temp = temp + ", " + mailRegOwnerAddrDto.Country;
                    vehicleDetailsVM.OwnerMailAddress = temp;
                }
            }
            else
            {
                string temp = string.Empty;
                if (StringUtil.isNotBlank(mcis_mail_DTO.AddrLine1))
                    temp = temp + mcis_mail_DTO.AddrLine1;
                if (StringUtil.isNotBlank(mcis_mail_DTO.City))
                    temp = temp + ", " + mcis_mail_DTO.City;
                if (StringUtil.isNotBlank(mcis_mail_DTO.Zip))
                    temp = temp + " - " + mcis_mail_DTO.Zip;
                if (StringUtil.isNotBlank(mcis_mail_DTO.Jur))
                    temp = temp + ", " + mcis_mail_DTO.Jur;
                if (StringUtil.isNotBlank(mcis_mail_DTO.Country))
                    temp = temp + ", " + mcis_mail_DTO.Country;
                vehicleDetailsVM.OwnerMailAddress = temp;
            }
        }

        private void FillDomicileAddress(VehicleDetailsVM model, int regid)
        {
        }

        /// <summary>
        /// Handles the user's request to override the domicile address. For a valid model, it
        /// decides hfAddrValidated, records an override message and an activity log entry when
        /// needed, and stores the domicile address in HiddenAddressString. It then re-renders the
        /// main page. For an invalid model, it turns AddrOverride off and re-renders without
        /// changing anything else.
        /// </summary>
        public ActionResult VehicleDetails_AddrOverride(VehicleDetailsVM model)
        {

            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the re-rendered view use the values set on the model
                // here instead of the posted values.
                ModelState.Clear();
                AppErrors appErrors = new AppErrors();
                SessionContext ctx = webContext.ToSessionContext();
                McsIrRegOwnerAddrDto domcileDTO = FillMcsIrRegOwnerAddrDtoFromMainpnl(model);
                // A domicile address whose five parts are all blank after trimming counts as
                // validated ("V"), because there is nothing to override. Any non-blank part marks
                // it as overridden ("O").
                if ((domcileDTO.AddrLine1.Trim().Equals(string.Empty) && domcileDTO.Zip.Trim().Equals(string.Empty)
                    && domcileDTO.Jur.Trim().Equals(string.Empty) && domcileDTO.Country.Trim().Equals(string.Empty) && domcileDTO.City.Trim().Equals(string.Empty)))
                {
                    model.hfAddrValidated = "V";
                }
                else
                {
                    model.hfAddrValidated = "O";
                }
                if (model.hfAddrValidated == "O")
                {
                    // The override is reported to the user through the IRPERRCORR92 message
                    // template, formatted with the domicile address label. An "OVERRIDE ADDRESS"
                    // activity entry is also logged with the account, fleet and expiration values
                    // parsed from the model.
                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPERRCORR92), AppResources.lblDomicileAddress), false));
                    _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToInt(model.FleetNo), StringUtil.ConvertToInt(model.ExpirationYear), StringUtil.ConvertToInt(model.ExpirationMonth), ctx);
                }
                // Storing the address here lets the next validateAddresses pass treat it as the
                // previous value. It will then skip calling the validation service unless the
                // address changes.
                model.HiddenAddressString = getAddressStringFromDto(domcileDTO);
                SetValidateFlag(model);



                // Errors and plain messages are both copied into ModelState so the view can
                // display them.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    if (appErrors.getIrpError().Length > 0)//error exist
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);

                    }
                }
                else if (Constants.AppUtil.extractMessages(appErrors) != null) //message exist
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                return View(ControllerConstants.DisplayPage.mainGEN.ToString(), model);
            }
            model.AddrOverride = false;

            return View(ControllerConstants.DisplayPage.mainGEN.ToString(), model);
        }

        /// <summary>
        /// Marks the model as overridden. hfAddrValidated changes here only when the township list
        /// has entries. In that case, a township whose name matches the first domicile address's
        /// city gives "V", and no match gives "O".
        /// </summary>
        private void SetValidateFlag(VehicleDetailsVM model)
        {
            List<TownshipDto> cities = new List<TownshipDto>();
            model.AddrOverride = true;
            if (cities != null && cities.Count > 0)
            {
                if (!StringUtil.isEmptyTrim(model.DomicileAddress[0].City))
                {
                    cities = cities.Where(a => a.AddrTownName == model.DomicileAddress[0].City).ToList();
                }
                if (cities.Count == 0)
                    model.hfAddrValidated = "O";//Override
                else
                    model.hfAddrValidated = "V";//Valid

            }
        }

        /// <summary>
        /// Validates only what changed since the last round trip. The previous addresses come from
        /// HiddenAddressString, or from a single blank "D" entry the first time. Each current
        /// address is matched with the first previous address of the same AddressType. Service
        /// results replace entries in addressDtos in place. The returned AppErrors collect every
        /// validation error. After the loop, HiddenAddressString holds the concatenated strings of
        /// all current addresses, in list order.
        /// </summary>
        private AppErrors validateAddresses(List<McsIrRegOwnerAddrDto> addressDtos, VehicleDetailsVM vehicleDetailsVM)
        {
            AppErrors validateAppErrors = new AppErrors();
            AppErrors tempAppErrors = new AppErrors();
            List<McsIrRegOwnerAddrDto> prevAddressDtos = new List<McsIrRegOwnerAddrDto>();
            string curAddressString = string.Empty;
            string prevAddressString = string.Empty;
            string rowTitle = string.Empty;
            if (!StringUtil.isBlank(vehicleDetailsVM.HiddenAddressString))
            {
                prevAddressString = vehicleDetailsVM.HiddenAddressString;
                prevAddressDtos = extractPreviousAddressDtos(prevAddressString);
            }
            else // you are establishing for the first time
            {
                McsIrRegOwnerAddrDto prevPAddresDto = new McsIrRegOwnerAddrDto();
                SetBlankAddressDto(prevPAddresDto, "D");
                prevAddressDtos.Add(prevPAddresDto);
            }

            for (int i = 0; i < addressDtos.Count; i++)
            {

                McsIrRegOwnerAddrDto prevAddressDto = null;
                for (int j = 0; j < prevAddressDtos.Count; j++)
                {
                    if (addressDtos[i].AddressType == prevAddressDtos[j].AddressType)
                    {
                        prevAddressDto = prevAddressDtos[j];
                        break;
                    }
                }

                // An address is sent for validation when no previous address of its type exists,
                // or when AddrLine1, AddrLine2, Jur, Zip or City differ after trimming. It is also
                // sent when CntyCd differs by exact comparison, so null and "" count as different.
                // A "D" address is re-sent whenever hfAddrValidated is not "V" or "O"
                // (case-insensitive), even if it is unchanged. For example, "12 Main St " and "12
                // Main St" compare equal after trimming.
                if (!(prevAddressDto != null && StringUtil.trimToEmpty(addressDtos[i].AddrLine1).Equals(StringUtil.trimToEmpty(prevAddressDto.AddrLine1)) &&
                    StringUtil.trimToEmpty(addressDtos[i].AddrLine2).Equals(StringUtil.trimToEmpty(prevAddressDto.AddrLine2)) &&
                    StringUtil.trimToEmpty(addressDtos[i].Jur).Equals(StringUtil.trimToEmpty(prevAddressDto.Jur)) &&
                    StringUtil.trimToEmpty(addressDtos[i].Zip).Equals(StringUtil.trimToEmpty(prevAddressDto.Zip)) &&
                    StringUtil.trimToEmpty(addressDtos[i].City).Equals(StringUtil.trimToEmpty(prevAddressDto.City)) &&
                    addressDtos[i].CntyCd == prevAddressDto.CntyCd)
                    || (addressDtos[i].AddressType == "D" && !StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.hfAddrValidated, new string[] { "V", "O" }))
                    )
                {
                    AppErrors validateErrors = new AppErrors();
                    McsIrRegOwnerAddrDto addressDto = addressDtos[i];
                    // Setting AddressValidationType to "N" (any case) turns off the service call.
                    // Changed addresses are still recorded in HiddenAddressString.
                    if (!StringUtil.equalsIgnoreCase("N", Constants.UtilSettings.AddressValidationType))
                        CallAddressProxy(ref addressDto, validateErrors, vehicleDetailsVM);
                    // CallAddressProxy takes the DTO by ref, so the possibly replaced instance is
                    // written back into the list.
                    addressDtos[i] = addressDto;


                    if (Constants.AppUtil.extractErrors(validateErrors) != null)
                    {
                        foreach (AppError validateError in validateErrors.getIrpError())
                        {
                            validateAppErrors.addAppError(validateError.getMessage() + " [" + rowTitle + "]");
                        }
                    }
                }
                if (Constants.AppUtil.extractString(tempAppErrors) != null)
                {
                    validateAppErrors.addAppErrors(tempAppErrors);
                    tempAppErrors.clear();
                }

                // extractPreviousAddressDtos splits this string on '\n' and Constants.CmndStrSep,
                // so getAddressStringFromDto's output must use the same separators to round-trip.
                curAddressString += getAddressStringFromDto(addressDtos[i]);
                vehicleDetailsVM.HiddenAddressString = curAddressString;
            }
            return validateAppErrors;
        }


        /// <summary>
        /// Maps AddrLine1, City, Zip, Jur and CntyCd onto a validation request. AddrLine2 and
        /// Country are not sent. A county returned by the service is written to the request and to
        /// the model's first domicile entry, not to addressDto.
        /// </summary>
        private void CallAddressProxy(ref McsIrRegOwnerAddrDto addressDto, AppErrors validateErrors, VehicleDetailsVM model)
        {
            AddressValidationRequestDto requestDto = new AddressValidationRequestDto()
            {
                Address1 = addressDto.AddrLine1,
                City = addressDto.City,
                ZipCode = addressDto.Zip,
                JurCode = addressDto.Jur,
                County = addressDto.CntyCd
            };
            CallHelpItAddressProxy(requestDto, validateErrors, model);

        }


        /// <summary>
        /// Calls the external connector with interface "AddressValidate" and operation
        /// "ValidateAddress" on behalf of the current user and session. Errors and messages from
        /// the connector, plus any errors in the response DTO, are added to validateErrors. A null
        /// output adds nothing.
        /// </summary>
        private void CallHelpItAddressProxy(AddressValidationRequestDto requestDto, AppErrors validateErrors,
        VehicleDetailsVM model)
        {
            UICInput uicInput = null;
            UICOutput output = null;
            bool OverrideCheck = false;

            uicInput = new UICInput
            {
                ParameterDto = requestDto,
                InterfaceName = "AddressValidate",
                UNAME = webContext.UserId,
                OperationName = "ValidateAddress",

            };
            output = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            if (output != null)
            {
                if (null != Constants.AppUtil.extractErrors(output.AppErrors) || null != Constants.AppUtil.extractMessages(output.AppErrors))
                {
                    validateErrors.addAppErrors(output.AppErrors);
                    OverrideCheck = validateErrors.IrpError.Where(a => a.Message.Contains("MAINGEN02")).Count() > 0;
                }
                if (output != null)
                {
                    if (null != Constants.AppUtil.extractErrors(output.AppErrors) || null != Constants.AppUtil.extractMessages(output.AppErrors))
                    {
                        validateErrors.addAppErrors(output.AppErrors);
                    }
                    if (output.ResponseDto != null)
                    {
                        // The "as" cast yields null for any other response type, so such a
                        // response adds no errors and sets no county.
                        AddressValidationResponseDto addressValidationResponse = output.ResponseDto as AddressValidationResponseDto;
                        if (addressValidationResponse != null)
                        {
                            validateErrors.addAppErrors(addressValidationResponse.Errors);
                            requestDto.County = addressValidationResponse.County;
                            // The first DomicileAddress entry receives the returned county name
                            // and code. When the list is non-null, it must hold at least one entry
                            // for this write to succeed.
                            if (model.DomicileAddress != null)
                            {
                                model.DomicileAddress[0].County = addressValidationResponse.County;
                                model.DomicileAddress[0].CountyCode = addressValidationResponse.CountyCd;

                            }
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Sets the given type and empty strings in every text field. This lets a blank previous
        /// address compare equal to blank current fields after trimming. A current CntyCd of null
        /// still differs from "", because CntyCd is compared without trimming.
        /// </summary>
        private void SetBlankAddressDto(McsIrRegOwnerAddrDto prevPAddresDto, string addressType)
        {
            prevPAddresDto.AddressType = addressType;
            prevPAddresDto.AddrLine1 = string.Empty;
            prevPAddresDto.AddrLine2 = string.Empty;
            prevPAddresDto.Jur = string.Empty;
            prevPAddresDto.Zip = string.Empty;
            prevPAddresDto.City = string.Empty;
            prevPAddresDto.Country = string.Empty;
            prevPAddresDto.Cnty = string.Empty;
            prevPAddresDto.CntyCd = string.Empty;
        }

        /// <summary>
        /// Rebuilds previous address DTOs from the hidden string. The string is split into lines on
        /// '\n', and each non-empty line is split on Constants.CmndStrSep. Only lines whose first
        /// field is "D" (case-insensitive) are kept, with fields 1 to 7 mapped to AddrLine1,
        /// AddrLine2, Jur, Zip, City, Country and Cnty. A "D" line with fewer than eight fields
        /// throws IndexOutOfRangeException. CntyCd is not set here.
        /// </summary>
        private List<McsIrRegOwnerAddrDto> extractPreviousAddressDtos(string preAddressString)
        {
            List<McsIrRegOwnerAddrDto> rc = new List<McsIrRegOwnerAddrDto>();
            // StringSplitOptions.None keeps empty entries, so a trailing newline yields a final
            // "". The length check below skips it.
            string[] commaParsedStrings = preAddressString.Split('\n', StringSplitOptions.None);

            for (var i = 0; i < commaParsedStrings.Length; i++)
            {
                if (commaParsedStrings[i] != null && commaParsedStrings[i].Length > 0)
                {
                    string[] addressStrings = commaParsedStrings[i].Split(Constants.CmndStrSep, StringSplitOptions.None);
                    McsIrRegOwnerAddrDto iRPBaseAddrDto = null;
                    if (StringUtil.equalsIgnoreCase(addressStrings[0], "D"))
                    {
                        iRPBaseAddrDto = new McsIrRegOwnerAddrDto();
                        iRPBaseAddrDto.AddressType = "D";
                        iRPBaseAddrDto.AddrLine1 = addressStrings[1];
                        iRPBaseAddrDto.AddrLine2 = addressStrings[2];
                        iRPBaseAddrDto.Jur = addressStrings[3];
                        iRPBaseAddrDto.Zip = addressStrings[4];
                        iRPBaseAddrDto.City = addressStrings[5];
                        iRPBaseAddrDto.Country = addressStrings[6];
                        iRPBaseAddrDto.Cnty = addressStrings[7];

                        rc.Add(iRPBaseAddrDto);
                    }

                }
            }
            return rc;
        }
    }
}
