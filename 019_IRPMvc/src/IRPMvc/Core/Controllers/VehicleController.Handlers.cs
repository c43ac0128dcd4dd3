using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using McsIrCorRegOwnerAddrDto = Utility.Standard.Dto.Errorcorrection.McsIrCorRegOwnerAddrDto;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Steps of the vehicle details screens that their handlers call: the screen rules, the
    /// Cancel, Back and tab buttons, the permit and county credit checks, and the address forms of
    /// the error-correction records.
    /// </summary>
    public partial class VehicleController
    {
        /// <summary>
        /// The vehicle details screen applies the same fleet rules as the correction screen
        /// (combined axles for trailer and non-intrastate fleets, the sales-tax-exempt message).
        /// It reads fleetSelected, so it runs after InitModel.
        /// </summary>
        private void InitBussinessRule(VehicleDetailsVM vehicleDetailsVM)
        {
            DoVehicle_InitBussinessRule(vehicleDetailsVM);
        }

        /// <summary>
        /// The correction screen shows the vehicle details fields, so it starts from the same field
        /// states as the vehicle details screen.
        /// </summary>
        private void DoVehicle_InitModelState(VehicleDetailsVM vehicleDetailsVM)
        {
            VehicleDetails_InitModelState(vehicleDetailsVM);
        }

        /// <summary>
        /// Cancels the vehicle shown from the current supplement. The first press runs the TA check;
        /// informational messages switch the button to its confirm text, and the next press backs
        /// the vehicle's transaction out and returns to the vehicle list with the messages.
        /// </summary>
        private ActionResult VehicleDetails_Cancel(VehicleDetailsVM vehicleDetailsVM)
        {
            ActionResult actionResult = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            int vehicleId = StringUtil.ConvertToInt(vehicleDetailsVM.VehicleIdTxt);

            if (!StringUtil.equalsIgnoreCase(vehicleDetailsVM.CancelBtnText, Constants.cancelButtonText.ConfirmCancelVehilce))
            {
                appErrors.addAppErrors(_iIrpTransLogQueryService.checkForTA(sessionContext, vehicleId));
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            else if (Constants.AppUtil.extractMessagesNonOverridable(appErrors) != null)
            {
                vehicleDetailsVM.CancelBtnText = Constants.cancelButtonText.ConfirmCancelVehilce;
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            else
            {
                VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                    webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleId);
                if (vehicleSupplementDto == null)
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH000));
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else
                {
                    Hashtable lineageArguments = new Hashtable();
                    lineageArguments.Add("VEH", vehicleId);
                    appErrors = _iIrpTransLogCommandService.backOut(vehicleSupplementDto.getSrvcTransId(), "IVEH", sessionContext,
                        "", Constants.UtilSettings.BaseJuris, lineageArguments);
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        webContext.AppErrors.AddAppErrors(appErrors);
                        actionResult = VehicleDetails_VehicleList(vehicleDetailsVM);
                    }
                    else
                    {
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                    }
                }
            }
            return actionResult;
        }

        /// <summary>
        /// Back leaves the vehicle details for the page the vehicle was chosen on: the vehicle list
        /// of the supplement.
        /// </summary>
        private ActionResult VehicleDetails_Back(VehicleDetailsVM vehicleDetailsVM)
        {
            return VehicleDetails_VehicleList(vehicleDetailsVM);
        }

        /// <summary>
        /// A tab of the transaction bar was chosen: the page named by the posted target is shown
        /// through ProcessRequest; an unknown target redraws the vehicle details.
        /// </summary>
        private ActionResult VehicleDetails_TabChange(VehicleDetailsVM vehicleDetailsVM)
        {
            if (Enum.TryParse(StringUtil.trimToEmpty(vehicleDetailsVM.grid_target), true, out ControllerConstants.DisplayPage page))
            {
                return RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = page });
            }
            return View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
        }

        /// <summary>
        /// A permit number the page found no permit for (Permitexit "False") is reported as
        /// not on file, unless it was already reported as used by another vehicle.
        /// </summary>
        private void checkPermitISNotExist_validation(string permitexit, bool isPermitConsumed, string permitNo, string msgPermitNoName, VehicleDetailsVM vehicleDetailsVM)
        {
            if (!isPermitConsumed && StringUtil.isNotBlank(permitNo))
            {
                PermitCredit_CommentOverrideChecking(vehicleDetailsVM, permitNo, null, permitexit, true, msgPermitNoName);
            }
        }

        /// <summary>
        /// A county plate credit is given once per vehicle and fleet year: when the vehicle enters a
        /// county fee while another supplement of the fleet year already used a county credit for
        /// this VIN (the fleet year's total less this supplement's), the page gets IRPVEHCNTYCREDIT.
        /// </summary>
        private void CheckForCountyCreditConsumed(VehicleDetailsVM vehicleDetailsVM, AppErrors appErrors)
        {
            if (StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyFee) <= 0 || StringUtil.isBlank(vehicleDetailsVM.VehDtlVin))
            {
                return;
            }
            int accountNbr = Convert.ToInt32(webContext.AccountNumber);
            string vin = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlVin);
            decimal consumedInFleetYear = _iVehicleQueryService.getTotalCountyCreditConsume(accountNbr, webContext.FleetNumber, webContext.FleetExpCcYy, -1, vin);
            decimal consumedHere = _iVehicleQueryService.getTotalCountyCreditConsume(accountNbr, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.SupplementNbr, vin);
            if (consumedInFleetYear - consumedHere > 0)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEHCNTYCREDIT, new[] { vehicleDetailsVM.VehDtlVin }));
            }
        }

        /// <summary>
        /// The jurisdictions as "code - name" items.
        /// </summary>
        private List<SelectListItemVo> getJurisdictionSelectListItemsWithCode(CdJurDto[] jurisdictionDtos, bool addEmptyEntry)
        {
            return Constants.AppUtil.getJurisdictionSelectListItemsWithCode(jurisdictionDtos, addEmptyEntry);
        }

        /// <summary>
        /// Clears a correction address record, keeping only its type.
        /// </summary>
        private void SetBlankAddressDto(McsIrCorRegOwnerAddrDto prevPAddresDto, string addressType)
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
        /// A correction address record as the separated string the address comparison uses, in the
        /// same field order as the registration address form.
        /// </summary>
        private string getAddressStringFromDto(McsIrCorRegOwnerAddrDto addressDto)
        {
            return addressDto.AddressType + Constants.CmndStrSep + addressDto.AddrLine1
                + Constants.CmndStrSep + addressDto.AddrLine2 + Constants.CmndStrSep + addressDto.Jur
                + Constants.CmndStrSep + addressDto.Zip + Constants.CmndStrSep + addressDto.City
                + Constants.CmndStrSep + addressDto.Country + Constants.CmndStrSep + Convert.ToString(addressDto.CntyCd) + Constants.CmndStrSep;
        }
    }
}
