/*
 * Checks the fleet form's physical, mailing and shipping addresses, backs out a fleet transaction,
 * and provides helpers for a TIN range check, a fleet expiry-date lookup and an address-suggestion
 * service call. FleetDetails_AddrOverride turns posted AddressVM rows into AddressDto objects
 * through GetAddressDtos. It compares each one with the snapshot carried in the hidden
 * HdnAddressString field, then writes a new snapshot back so the next post can compare again.
 * FleetDetails_Cancel collects vehicle-count results and may demand override authentication taken
 * from route data. It then calls the back-out service and redirects on success. Both flows gather
 * results in AppErrors and copy them into ModelState through _CoreUtil.setModelErrors before
 * rebinding drop-downs and redisplaying.
 */
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Unity;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Fleet;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Resources = Utility.Standard.Resources;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        /// <summary>
        /// NonAction keeps MVC routing from reaching this method directly, so it only runs when
        /// another action calls it with an already bound FleetModel.
        /// </summary>
        [NonAction]
        public ActionResult FleetDetails_AddrOverride(FleetModel model)
        {
            // Only a valid model runs the address checks. An invalid one just gets its drop-downs
            // rebound and is shown again as posted.
            if (ModelState.IsValid)
            {
			// Clearing ModelState makes the view render the model values changed below, such as
			// the hidden indicator fields and the new address snapshot, instead of the originally
			// posted values that ModelState would otherwise take precedence with.
			ModelState.Clear();
            bindAllDropDowns(model);
            // Holds the indicator of the row being handled for SetValueToHiddenFields. It is not
            // reset between rows, so a row whose type is not P, M or S passes on the previous
            // row's value.
            String validateDetail = "";

            AppErrors appErrors = new AppErrors();
            // Only rows with some content become DTOs, so an entirely blank address section is
            // skipped by every check below.
            List<AddressDto> list = GetAddressDtos(model);
            String previousAddressString = String.Empty;
            List<AddressDto> prevoiusAddressDtoList = new List<AddressDto>();

            String newAddressString = "";
            SessionContext sessionContext = webContext.ToSessionContext();
            for (int i = 0; i < list.Count; i++)
            {
                // The hidden snapshot does not change inside the loop, so each pass parses the
                // same list. When the field is empty, the list stays empty and no change detection
                // happens for any row.
                if (model.HdnAddressString != null && model.HdnAddressString != "")
                {
                    previousAddressString = model.HdnAddressString;
                    prevoiusAddressDtoList = extractPreviousAddressDtos(previousAddressString);
                }
                // The type match here ignores case, while the previous-entry lookup further down
                // compares TypeInd exactly.
                if (StringUtil.equalsIgnoreCase(list[i].TypeInd, "P"))
                {
                    // An address counts as complete when Line1, city, country and ZIP are all
                    // non-blank. Line2, jurisdiction and county are not required.
                    if ((!StringUtil.isEmptyTrim(list[i].Line1)) && (!StringUtil.isEmptyTrim(list[i].CityDesc)) && (!StringUtil.isEmptyTrim(list[i].Country)) && (!StringUtil.isEmptyTrim(list[i].ZIP)))
                    {
                        // A complete address is judged only by the posted indicator: "V", empty or
                        // null, and "N" each add their own message. Any other value, such as "O",
                        // adds nothing at this point.
                        if (model.HdnPhyAddValidate == "V")
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR71), false));
                        }
                        else
                        {
                            if (model.HdnPhyAddValidate == null || model.HdnPhyAddValidate == "")
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR72)));
                            }                                
                            else if (model.HdnPhyAddValidate == "N")
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR73)));
                            }                                
                        }
                    }
                    else
                    {
                        if (StringUtil.isEmptyTrim(list[i].Line1))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblAddressLine1));
                        }
                        if (StringUtil.isEmptyTrim(list[i].CityDesc))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblCity));
                        }
                        if (StringUtil.isEmptyTrim(list[i].ZIP))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblPostalZipCode));
                        }
                        if (StringUtil.isEmptyTrim(list[i].Country))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblPhysicalAddress + " - " + Resources.AppResources.lblCountry));
                        }
                    }
                    // Records this type's indicator so the hidden fields below receive the value
                    // that belongs to this row.
                    validateDetail = model.HdnPhyAddValidate;
                }
                else if (StringUtil.equalsIgnoreCase(list[i].TypeInd, "M"))
                {
                    // Same completeness and indicator rules as the physical address, with the
                    // mailing indicator and the IRPERRCORR75 to 77 messages.
                    if ((!StringUtil.isEmptyTrim(list[i].Line1)) && (!StringUtil.isEmptyTrim(list[i].CityDesc)) && (!StringUtil.isEmptyTrim(list[i].Country)) && (!StringUtil.isEmptyTrim(list[i].ZIP)))
                    {                        
                        if (model.HdnMailAddValidate == "V")
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR75)));
                        }
                        else
                        {
                            if (model.HdnMailAddValidate == null || model.HdnMailAddValidate == "")
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR76)));
                            }
                            else if (model.HdnMailAddValidate == "N")
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR77)));
                            }
                        }
                    }
                    else
                    {
                        if (StringUtil.isEmptyTrim(list[i].Line1))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblMailingAddress + " - " + Resources.AppResources.lblAddressLine1));
                        }
                        if (StringUtil.isEmptyTrim(list[i].CityDesc))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblMailingAddress + " - " + Resources.AppResources.lblCity));
                        }
                        if (StringUtil.isEmptyTrim(list[i].ZIP))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblMailingAddress + " - " + Resources.AppResources.lblPostalZipCode));
                        }
                        if (StringUtil.isEmptyTrim(list[i].Country))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblMailingAddress + " - " + Resources.AppResources.lblCountry));
                        }
                    }
                    validateDetail = model.HdnMailAddValidate;
                }
                else if (StringUtil.equalsIgnoreCase(list[i].TypeInd, "S"))
                {
                    // Same rules again for the shipping address, using HdnShpAddValidate and
                    // IRPERRCORR79 to 81.
                    if ((!StringUtil.isEmptyTrim(list[i].Line1)) && (!StringUtil.isEmptyTrim(list[i].CityDesc)) && (!StringUtil.isEmptyTrim(list[i].Country)) && (!StringUtil.isEmptyTrim(list[i].ZIP)))
                    {
                        if (model.HdnShpAddValidate == "V")
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR79)));
                        }
                        else
                        {
                            if (model.HdnShpAddValidate == null || model.HdnShpAddValidate == "")
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR80)));
                            }
                            else if (model.HdnShpAddValidate == "N")
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR81)));
                            }
                        }                        
                    }
                    else
                    {
                        if (StringUtil.isEmptyTrim(list[i].Line1))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblShippingAdd + " - " + Resources.AppResources.lblAddressLine1));
                        }
                        if (StringUtil.isEmptyTrim(list[i].CityDesc))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblShippingAdd + " - " + Resources.AppResources.lblCity));
                        }
                        if (StringUtil.isEmptyTrim(list[i].ZIP))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblShippingAdd + " - " + Resources.AppResources.lblPostalZipCode));
                        }
                        if (StringUtil.isEmptyTrim(list[i].Country))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", Resources.AppResources.lblShippingAdd + " - " + Resources.AppResources.lblCountry));
                        }
                    }
                    validateDetail = model.HdnShpAddValidate;
                }
                // Passes the row type, the literal "O" and the row's indicator, wrapped in an
                // array, to SetValueToHiddenFields together with the model.
                SetValueToHiddenFields(list[i].TypeInd, "O", new string[]
                {
                    validateDetail
                }, model);
				// Takes the first previous snapshot entry whose TypeInd equals this row's type
				// exactly. If none matches, addressDto stays null and the override comparison for
				// this row is skipped.
				AddressDto addressDto = null;
                for (int j = 0; j < prevoiusAddressDtoList.Count; j++)
                {
                        if (list[i].TypeInd == prevoiusAddressDtoList[j].TypeInd)
                        {
                        addressDto = prevoiusAddressDtoList[j];
                        break;
                    }
                }
                // Nulls become empty strings so the Trim().Equals comparisons below cannot fail on
                // the current row. Only the current row is normalised; the previous entries are
                // used as parsed.
                list[i].Line1 = (list[i].Line1 == null) ? "" : list[i].Line1;
                list[i].Line2 = (list[i].Line2 == null) ? "" : list[i].Line2;
                list[i].JUR = (list[i].JUR == null) ? "" : list[i].JUR;
                list[i].ZIP = (list[i].ZIP == null) ? "" : list[i].ZIP;
                list[i].CityDesc = (list[i].CityDesc == null) ? "" : list[i].CityDesc;
                list[i].Country = (list[i].Country == null) ? "" : list[i].Country;
                list[i].CountyCode = (list[i].CountyCode == null) ? "" : list[i].CountyCode;
                // If the indicator is "V" and any of the seven fields differs from the snapshot
                // after trimming (case-sensitive), the indicator becomes "O". For example, "12
                // Main St" against "12 Main St " stays "V", while "12 Main St" against "14 Main
                // St" turns it to "O". Since the completeness check above already ran on "V", such
                // a row gets both the IRPERRCORR71 and IRPERRCORR74 messages.
                if (addressDto != null && StringUtil.equalsIgnoreCase(list[i].TypeInd, "P"))
                    {
                    if ((!list[i].Line1.Trim().Equals(addressDto.Line1.Trim()) || !list[i].Line2.Trim().Equals(addressDto.Line2.Trim())
                        || !list[i].JUR.Trim().Equals(addressDto.JUR.Trim()) || !list[i].ZIP.Trim().Equals(addressDto.ZIP.Trim()) || !list[i].CityDesc.Trim().Equals(addressDto.CityDesc.Trim())
                        || !list[i].Country.Trim().Equals(addressDto.Country.Trim())  || !list[i].CountyCode.Trim().Equals(addressDto.CountyCode.Trim())) && StringUtil.equalsIgnoreCaseOr(model.HdnPhyAddValidate, new string[]
					{
						"V"
					}))
					{
						model.HdnPhyAddValidate = "O";
					}
                    }
				
                // Same change detection for the mailing address against its snapshot entry.
                if (addressDto != null && StringUtil.equalsIgnoreCase(list[i].TypeInd, "M"))
                    {
                    if ((!list[i].Line1.Trim().Equals(addressDto.Line1.Trim()) || !list[i].Line2.Trim().Equals(addressDto.Line2.Trim())
                        || !list[i].JUR.Trim().Equals(addressDto.JUR.Trim()) || !list[i].ZIP.Trim().Equals(addressDto.ZIP.Trim()) || !list[i].CityDesc.Trim().Equals(addressDto.CityDesc.Trim())
                        || !list[i].Country.Trim().Equals(addressDto.Country.Trim()) || !list[i].CountyCode.Trim().Equals(addressDto.CountyCode.Trim())) && StringUtil.equalsIgnoreCaseOr(model.HdnMailAddValidate, new string[]
					{
						"V"
					}))
					{
						model.HdnMailAddValidate = "O";
					}
                    }
				
                // Same change detection for the shipping address.
                if (addressDto != null && StringUtil.equalsIgnoreCase(list[i].TypeInd, "S"))
                    {
                    if ((!list[i].Line1.Trim().Equals(addressDto.Line1.Trim()) || !list[i].Line2.Trim().Equals(addressDto.Line2.Trim())
                        || !list[i].JUR.Trim().Equals(addressDto.JUR.Trim()) || !list[i].ZIP.Trim().Equals(addressDto.ZIP.Trim()) || !list[i].CityDesc.Trim().Equals(addressDto.CityDesc.Trim())
                        || !list[i].Country.Trim().Equals(addressDto.Country.Trim()) || !list[i].CountyCode.Trim().Equals(addressDto.CountyCode.Trim())) && StringUtil.equalsIgnoreCaseOr(model.HdnShpAddValidate, new string[]
					{
						"V"
					}))
					{
						model.HdnShpAddValidate = "O";
					}
                    }
				
                // Any row whose indicator is now "O", whether posted that way or just flipped,
                // adds an override message. It also writes an "OVERRIDE ADDRESS" activity-log
                // entry keyed by account, fleet and expiry year and month, each converted to int.
                if (StringUtil.equalsIgnoreCase(list[i].TypeInd, "P"))
                    {
                        if (model.HdnPhyAddValidate == "O")
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR74), false));
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToInt(model.FleetNbr), StringUtil.ConvertToInt(model.FltExpYear), StringUtil.ConvertToInt(model.FltExpMonth), sessionContext);
                    }

                    }
                    else if (StringUtil.equalsIgnoreCase(list[i].TypeInd, "M"))
                    {
                        // Mailing counterpart: adds IRPERRCORR78 and logs the same override
                        // activity.
                        if (model.HdnMailAddValidate == "O")
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR78), false));
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToInt(model.FleetNbr), StringUtil.ConvertToInt(model.FltExpYear), StringUtil.ConvertToInt(model.FltExpMonth), sessionContext);
                    }

                    }
                    else if (StringUtil.equalsIgnoreCase(list[i].TypeInd, "S"))
                    {
                        // Shipping counterpart: adds IRPERRCORR82 and logs the same override
                        // activity.
                        if (model.HdnShpAddValidate == "O")
                        {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR82), false));
                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet), webContext.UserId, webContext.OfficeId, webContext.WorkstationId, webContext.IPAddress, "OVERRIDE ADDRESS", StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToInt(model.FleetNbr), StringUtil.ConvertToInt(model.FltExpYear), StringUtil.ConvertToInt(model.FltExpMonth), sessionContext);
                    }
                }
                // Builds the new snapshot in list order from the normalised row, so the next post
                // compares against the values just checked, with nulls already turned into empty
                // strings.
                newAddressString += getAddressStringFromDto(list[i]);
            }
            // Written back after the loop, which means every row in this request was compared
            // against the older snapshot.
            model.HdnAddressString = newAddressString;
            // When errors exist, they reach ModelState only if at least one IRP error is present.
            // With no errors, any messages are still copied so the view shows them.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                if (appErrors.getIrpError().Count() != 0)
                    _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            else if (Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            return View(ControllerConstants.DisplayPage.FleetForm.ToString(), model);   // the fleet page it came from (FleetInquiry is the fleet search)
            }
            else
            {
                bindAllDropDowns(model);
                return View(ControllerConstants.DisplayPage.FleetForm.ToString(), model);
            }
        }

        /// <summary>
        /// Null or blank input returns an empty AppErrors. Otherwise the value is converted to int,
        /// and anything outside 1 to 999,999,999 adds GEN1076. For example, "000000000" becomes 0
        /// and is reported, while "123456789" passes.
        /// </summary>
        public AppErrors validateTin(string TIN)
        {

            AppErrors appErrors = new AppErrors();
            if (TIN != null)
            {
                if (StringUtil.isNotBlank(TIN.ToString()))
                {
                    int val = StringUtil.ConvertToInt(TIN.ToString());
                    if (val < 1 || val > 999999999)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1076));
                    }
                }

            }


           return appErrors;
        }

        private List<AddressDto> GetAddressDtos(FleetModel model)
        {
            List<AddressDto> list = new List<AddressDto>();
            if (model.Addressess.Count() > 0)
            {
                foreach (AddressVM current in model.Addressess)
                {
                    if (StringUtil.isNotBlank(current.AddrLine1) || StringUtil.isNotBlank(current.City) || StringUtil.isNotBlank(current.Jur) || StringUtil.isNotBlank(current.Zip) || StringUtil.isNotBlank(current.CountyCode))
                    {
                        AddressDto addressDto = new AddressDto();
                        addressDto.TypeInd = current.AddressType;
                        addressDto.Line1 = current.AddrLine1;
                        // A blank Line2 is stored as an empty string, whereas the other copied
                        // fields keep whatever the form posted, including null.
                        addressDto.Line2 = (StringUtil.isBlank(current.AddrLine2) ? "" : current.AddrLine2);
                        addressDto.CityDesc = current.City;
                        addressDto.JUR = current.Jur;
                        addressDto.CountyDesc = current.County;
                        addressDto.ZIP = current.Zip;
                        addressDto.Country = current.Country;
                        addressDto.CountyDesc = "";
                        // City code and county code start empty, so the CountyCode comparison in
                        // FleetDetails_AddrOverride always sees an empty string on the current-row
                        // side.
                        addressDto.CityCd = "";
                        addressDto.CountyCode = "";
                        addressDto.OfficeId = webContext.OfficeId;
                        // ValidAddressInd is taken from the hidden indicator of the matching type.
                        // Types other than exactly "P", "M" or "S" leave it unset.
                        if (current.AddressType == "P")
                        {
                            addressDto.ValidAddressInd = model.HdnPhyAddValidate;
                        }
                        else if (current.AddressType == "M")
                        {
                            addressDto.ValidAddressInd = model.HdnMailAddValidate;
                        }
                        else if (current.AddressType == "S")
                        {
                            addressDto.ValidAddressInd = model.HdnShpAddValidate;
                        }
                        // The boolean flag is stored as "Y" or "N".
                        addressDto.IsNonDeliverableAddr = (current.IsNonDeliverableAddr ? "Y" : "N");
                        list.Add(addressDto);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Expects param as '#'-separated parts: [0] effective date, [1] registration type, [2]
        /// business name, [3] last name, [4] a value passed through to the expiry service. Fewer
        /// than five parts causes an index error when a missing one is read.
        /// </summary>
        public ActionResult getFleetExpDate(string param)
        {
            EntClientDto entClientDto = new EntClientDto();
            string[] array = param.Split('#');
            DateTime effectDate;
            // An unparseable date returns a JSON string message instead of a date, so callers must
            // handle both shapes.
            if (Constants.AppUtil.ValidateDate(array[0]))
            {
                effectDate = StringUtil.ConvertToDateTime(array[0]);
            }
            else
            {
                return Json("Invalid Date Entered by user");
            }
            entClientDto.bussClient = new BusinessClientDto();
            entClientDto.regType = array[1];
            // Business registration types fill BussName from part 2; all other types fill LastName
            // from part 3.
            if (Constants.AppUtil.isBussinesRegType(entClientDto.regType))
            {
                entClientDto.bussClient.BussName = array[2];
            }
            else
            {
                entClientDto.bussClient.LastName = array[3];
            }
            // The expiry date comes from the fleet supplement query service for the effective date
            // and part 4, and is formatted with DateToString before being returned as JSON.
            return Json(StringUtil.DateToString(_iFleetSupplementQueryService.getFleetExpiryDate(effectDate, webContext.ToSessionContext(), array[4])));
        }

        /// <summary>
        /// Handles cancelling a fleet transaction by backing it out. Like the address check, it is
        /// only callable from another action.
        /// </summary>
        [NonAction]
        public ActionResult FleetDetails_Cancel(FleetModel model)
        {
            IIrpTransLogCommandService irpTransLogCommandService = _iIrpTransLogCommandService;
            AppErrors appErrors = new AppErrors();
            AppErrors vehicleErrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            // The vehicle-count check runs only when the current IRP function appears in the
            // comma-separated AllowedSuppCancel4LargeVehicles setting.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Constants.UtilSettings.AllowedSuppCancel4LargeVehicles.Split(',')))
            {
                bool isIrp4ViewApp = false;
                // A BACK_OUT button press runs the count check with isIrp4ViewApp set to true.
                if (StringUtil.equalsIgnoreCase(model.form_button_Name.ToString(), Buttons.BACK_OUT.ToString()))
                {
                    isIrp4ViewApp = true;
                }

                AppErrors countErrors = _iIrpTransLogQueryService.checkCountVehicle(sessionContext, isIrp4ViewApp);
                vehicleErrors.addAppErrors(countErrors);
                // The count results are also kept in vehicleErrors so that later steps can tell
                // whether messages came from this check.
                appErrors.addAppErrors(vehicleErrors);
            }
            bool canProceed = true;
            // Overridable errors need an authenticated override. The OverrideAuthenticatorVM must
            // already be in RouteData under "overrideAuthenticatorVM", because the code reads
            // IsAuthenticated from it directly.
            if (Constants.AppUtil.extractOverridableErrors(appErrors) != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                // Once authenticated, processing continues and the dialog is hidden. Otherwise
                // canProceed is false, the dialog stays shown with the overridable errors, and
                // control drops to the final else branch.
                if (overrideAuthenticatorVM.IsAuthenticated)
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    canProceed = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                    canProceed = false;
                }
            }
            if (canProceed)
            {
                // Hard errors stop the cancel before any back-out and redisplay the inquiry page.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    bindAllDropDowns(model);
                    return View(ControllerConstants.DisplayPage.FleetInquiry.ToString(), model);
                }
                // Non-overridable messages also stop the cancel. When the vehicle check produced
                // anything, IsConfirmCancel is set on the model for the view.
                if (Constants.AppUtil.extractMessagesNonOverridable(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    bindAllDropDowns(model);
                    if (vehicleErrors.size() > 0)
                    {
                        model.IsConfirmCancel = true;
                    }
                    return View(ControllerConstants.DisplayPage.FleetInquiry.ToString(), model);
                }
                // For the "update_fleet" function no back-out is attempted; IRPFLT02 is added as
                // an AppError instead.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_fleet"))
                {
                    appErrors.addAppError(new AppError(string.Empty, string.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT02), string.Empty));
                }
                else
                {
                    // A positive older service transaction id for this session replaces
                    // webContext.TransectionId, so the back-out targets that transaction. Zero or
                    // less keeps the current id.
                    int oldTransId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
                    if (oldTransId > 0)
                    {
                        webContext.TransectionId = oldTransId;
                    }
                    // Backs out the chosen transaction using the configured base jurisdiction and
                    // merges the returned results into appErrors.
                    appErrors.addAppErrors(irpTransLogCommandService.backOut(webContext.TransectionId, string.Empty, sessionContext, string.Empty, Constants.UtilSettings.BaseJuris, null));
                }
                // Errors that include IRP errors redisplay the inquiry page. Errors without any
                // IRP error fall through to the final View call.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    if (appErrors.getIrpError().Count() != 0)
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        bindAllDropDowns(model);
                        return View(ControllerConstants.DisplayPage.FleetInquiry.ToString(), model);
                    }
                }
                else
                {
                    // On success, non-overridable messages are stored in webContext.AppErrors so
                    // they outlive the redirect to General/ProcessRequest with the BackOutSuccess
                    // page.
                    webContext.AppErrors.AddAppErrors(Constants.AppUtil.extractMessagesNonOverridable(appErrors));
                    return RedirectToAction("ProcessRequest", "General", new { displayPage = ControllerConstants.DisplayPage.BackOutSuccess });
                }
            }
            else
            {
                // Reached when an override was required but not authenticated: the errors are
                // shown next to the override dialog.
                _CoreUtil.setModelErrors(appErrors, ModelState);
                bindAllDropDowns(model);
            }
            // Final fallback: shows the inquiry page for an unauthenticated override, or for
            // errors that carried no IRP error.
            return View(ControllerConstants.DisplayPage.FleetInquiry.ToString(), model);
        }

        /// <summary>
        /// Sends a GetAddressSuggestions request through the UIC connector under the user id, with
        /// the zip code taken from iD, which is an empty string here. It then renders the
        /// suggestion dialog view.
        /// </summary>
        private ActionResult AddressSuggestion(IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();
            UICInput uicInput = null;
            string iD = "";
            UICOutput result = null;
            
            GetAddressSuggestionsRequest param = new GetAddressSuggestionsRequest();
            param.zipCode = iD;
            uicInput = new UICInput
            {
                ParameterDto = param,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetAddressSuggestions"
            };

            // The connector call runs with the current session context. A null result is handled
            // below as a failed lookup.
            result = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            if (result != null)
            {
                if (result.ResponseDto != null)
                {
                    // ResponseDto must be an AddressDto, since the direct cast throws
                    // InvalidCastException for any other type.
                    AddressDto classAddressDto = (AddressDto)result.ResponseDto;
                }
                if (Constants.AppUtil.extractErrors(result.AppErrors) != null || result.AppErrors != null)
                {
                    appErrors.addAppErrors(result.AppErrors);
                }
            }
            else
            {
                // A null result records GEN1309 with "PCLOOKUP" and an empty second argument.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, new string[]
                {
                    "PCLOOKUP",
                    ""
                }));
            }
            // The dialog view is returned by name without a model.
            return View(ControllerConstants.DisplayPage.AddressSuggestionDlg.ToString());
        }
    }
}
