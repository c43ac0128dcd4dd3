/*
 * Handles the replace-tag screens of the vehicle controller for the IRP functions "RTG", "RST" and
 * "RCC", which the code's regions call replace regular or temporary tag, replace sticker and
 * replace cab card. ReplaceTagProceedFromCommonEntry calls ReplaceTagFetchCheckedRowsFromGrid,
 * which calls fillConfirmGridModelForReplacePlate to rebuild the selected rows from active vehicle
 * data; it then runs per-vehicle checks and either writes the errors into ModelState or moves the
 * view to Confirm. The methods share webContext (function code, account, fleet, supplement and
 * session numbers) and the controller's ModelState. fillVehicleSuppSearchDtoListForProcessing
 * turns grid rows into VehicleSuppSearchDto records with "Y"/"N" flags. ReplaceTagCancelSupplement
 * backs out the service transaction, and ValidateForFind finds the grid page that holds a searched
 * vehicle.
 */
using Microsoft.AspNetCore.Mvc;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Util;
using System.Collections.Generic;
using System;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using System.Linq;
using System.Net.Http;
using GenServiceLayer.Standard.Service.IQuery;
using System.Net.NetworkInformation;
using System.Net.Mime;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.Design;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Replace Tag
        #region Replace Tag [Methods]
        /// <summary>
        /// Maps each grid row to a VehicleSuppSearchDto according to webContext.IrpFunction; any
        /// function code other than the three handled here returns an empty list. Booleans become
        /// "Y" or "N" strings, and the temporary authority day count is the first comma-separated
        /// entry of TANoOfDays (a setting of "10,30" gives 10), or 0 when Ta is unchecked.
        /// </summary>
        [NonAction]
        private List<VehicleSuppSearchDto> fillVehicleSuppSearchDtoListForProcessing(ReplaceTagVM model)
        {
            List<VehicleSuppSearchDto> vehSuppDtoList = new List<VehicleSuppSearchDto>();
            #region Replace Regular Tag or Temporary Tag Fleet
            if (webContext.IrpFunction.Equals("RTG"))
            {
                #region Fill vehSuppDtoList
                // Personalized_F is "N" only when UseExistingPlate equals "N" ignoring case; any
                // other value, including blank, yields "Y". Blank ExistingPlate, PlateType and
                // VehicleType are sent as empty strings.
                vehSuppDtoList = model.ReplaceTagVMList.Select(a => new VehicleSuppSearchDto
                {
                    UnitNo = a.UnitNbr,
                    VinId = a.Vin,
                    VehId = a.VehId,
                    Personalized_F = StringUtil.equalsIgnoreCase(a.UseExistingPlate, "N") ? "N" : "Y",
                    UseExistPlateF = a.UseExistingPlate,
                    ExistingPlate = StringUtil.isBlank(a.ExistingPlate) ? String.Empty : a.ExistingPlate,
                    ReasonCode = a.Reason,
                    FeeOverride = a.FeeOverride ? "Y" : "N",
                    CabCardFeeOverride = a.CabCardFeeOverride ? "Y" : "N",
                    StckrFeeOverride = a.StkrFeeOverride ? "Y" : "N",
                    TearFeeOvrrd = a.TAFeeOverride ? "Y" : "N",
                    TmpAuthF = a.Ta ? "Y" : "N",
                    TmpAuthDaysNbr = a.Ta ? Convert.ToInt16(Constants.UtilSettings.TANoOfDays.Split(',')[0]) : Convert.ToInt16(0),
                    Decal = a.Sticker ? "Y" : "N",
                    Remanufacture = a.remanufacture ? "Y" : "N",
                    PlateType = StringUtil.isBlank(a.PlateType) ? String.Empty : a.PlateType,
                    VehicleType = StringUtil.isBlank(a.VehicleType) ? String.Empty : a.VehicleType,
                    PLATE_FEE_OVERRIDE_F = a.ReplacementPlateFeeOverride ? "Y" : "N",
                    SECOND_PLATE_F = a.SecondPlate ? "Y" : "N",
                    SECOND_PLATE_FEE_OVERRIDE_F = a.SecondPlateFeeOverride ? "Y" : "N"

                }).ToList();
                #endregion Fill vehSuppDtoList
            }
            #endregion Replace Regular Tag or Temporary Tag Fleet
            #region Replace Sticker
            else if (webContext.IrpFunction.Equals("RST"))
            {
                // A sticker replacement carries no plate choice, so the plate fields are fixed to
                // "N" and empty, and the vehicle verification date set by the proceed step is
                // passed on.
                vehSuppDtoList = model.ReplaceTagVMList.Select(a => new VehicleSuppSearchDto
                {
                    UnitNo = a.UnitNbr,
                    VinId = a.Vin,
                    VehId = a.VehId,
                    Personalized_F = "N",
                    UseExistPlateF = "N",
                    ExistingPlate = "",
                    ReasonCode = a.Reason,
                    FeeOverride = a.FeeOverride ? "Y" : "N",
                    CabCardFeeOverride = a.CabCardFeeOverride ? "Y" : "N",
                    TearFeeOvrrd = a.TAFeeOverride ? "Y" : "N",
                    StckrFeeOverride = a.StkrFeeOverride ? "Y" : "N",
                    TmpAuthF = a.Ta ? "Y" : "N",
                    TmpAuthDaysNbr = a.Ta ? Convert.ToInt16(Constants.UtilSettings.TANoOfDays.Split(',')[0]) : Convert.ToInt16(0),
                    Decal = a.Sticker ? "Y" : "N",
                    VehicleVerificationDate = a.VehicleVerificationDate != null ? StringUtil.ConvertToDateTime(a.VehicleVerificationDate) : StringUtil.ConvertToDateTime(String.Empty)
                }).ToList();
            }
            #endregion Replace Sticker
            #region Replace Cab Card
            else if (webContext.IrpFunction.Equals("RCC"))
            {
                // For a cab card replacement the row's FeeOverride checkbox is written to
                // CabCardFeeOverride, while FeeOverride itself is always "N".
                vehSuppDtoList = model.ReplaceTagVMList.Select(a => new VehicleSuppSearchDto
                {
                    UnitNo = a.UnitNbr,
                    VinId = a.Vin,
                    VehId = a.VehId,
                    UseExistPlateF = "N",
                    ExistingPlate = "",
                    ReasonCode = a.Reason,
                    FeeOverride = "N",
                    CabCardFeeOverride = a.FeeOverride ? "Y" : "N",
                    TearFeeOvrrd = a.TAFeeOverride ? "Y" : "N",
                    TmpAuthF = a.Ta ? "Y" : "N",
                    TmpAuthDaysNbr = a.Ta ? Convert.ToInt16(Constants.UtilSettings.TANoOfDays.Split(',')[0]) : Convert.ToInt16(0),
                    Decal = a.Sticker ? "Y" : "N"
                }).ToList();
            }
            #endregion Replace Cab Card
            return vehSuppDtoList;
        }

        /// <summary>
        /// Runs only when the posted model is valid; otherwise the same view is returned with the
        /// model as posted. ModelState is cleared first so that the view shows the rebuilt row
        /// values instead of the posted ones.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagProceedFromCommonEntry(ReplaceTagVM model)
        {
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                fillDocumentDDl(model);
                AppErrors errors = new AppErrors();
                List<ReplaceTagVM.ReplaceTagGridRowVM> lstReplaceTag = model.ReplaceTagVMList;
                SessionContext sessionContext = webContext.ToSessionContext();
                // The fleet is read once and used only to detect a permanent trailer fleet; a null
                // fleet leaves isPermanentTrlFlt false.
                FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

                // Fill ReplaceTag Grid Model
                lstReplaceTag = ReplaceTagFetchCheckedRowsFromGrid(model, errors, lstReplaceTag);

                // Order ReplaceTag Grid
                if (lstReplaceTag != null)
                {
                    // Sorts the confirm rows by unit number so the grid and the checks below
                    // follow unit order.
                    lstReplaceTag = lstReplaceTag.OrderBy(a => a.UnitNbr).ToList();
                }
                // Permanent Trailer Logic 
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RST") && fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet))
                    model.isPermanentTrlFlt = true;
                else
                    model.isPermanentTrlFlt = false;
                // Vehicle count validation
                if (StringUtil.equalsIgnoreCase(model.SupplementType, "RPT") && StringUtil.isBlank(model.Vehiclecount))
                {
                    // An "RPT" supplement needs a vehicle count: a blank value raises IRPMLG79,
                    // and a value that does not convert to more than zero, such as "0", raises
                    // IRPMLG80.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG79));
                }
                else if (StringUtil.equalsIgnoreCase(model.SupplementType, "RPT") && !StringUtil.isBlank(model.Vehiclecount) && !(StringUtil.ConvertToInt(model.Vehiclecount) > 0))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPMLG80, "0"));
                }

                // Each row fetches its registrant and vehicle details, so this loop makes two or
                // more service calls per selected vehicle.
                foreach (var checkedRow in lstReplaceTag)
                {
                    var registrantDto = _iVehicleQueryService.fetchRegistrantDetails(checkedRow.RegId);
                    var vehicleDetails = _iVehicleQueryService.fetchVehicleDetails(checkedRow.VehId);

                    // For base jurisdiction "MO" with "RTG", the row gets the registrant's plate
                    // type and the body-style description from the code table, and the second
                    // plate option is enabled when the registrant's gross weight group is in
                    // EnableSecondPlateWgtGrps.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RTG"))
                    {
                        checkedRow.PlateType = string.IsNullOrEmpty(registrantDto.PlateType) ? "" : registrantDto.PlateType;
                        checkedRow.VehicleType = string.IsNullOrEmpty(vehicleDetails.BodyStyleInd) ? "" : _iCodeTableQueryService.getCodeTableDesc("BDYSTYL", vehicleDetails.getBodyStyleInd().Trim(), webContext.UserLanguagePref);
                        if (Constants.EnableSecondPlateWgtGrps.Contains(registrantDto.getGrossWgtQ()))
                            checkedRow.IsSecondPlateEnabled = true;
                    }

                    // Only an "ID" sticker replacement on a permanent trailer fleet keeps the
                    // registrant's verification date; every other row gets DateTime.MinValue.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RST") && fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet))
                        checkedRow.VehicleVerificationDate = registrantDto.VehicleVerificationDate;
                    else
                        checkedRow.VehicleVerificationDate = DateTime.MinValue;
                    // Check Matrix
                    AppErrors veh_err = _iVehicleSupplementQueryService.editMatrix(sessionContext, checkedRow.VehId, registrantDto.WeightGroupNo);

                    // The first vehicle whose matrix check fails stops the loop, so later vehicles
                    // get neither the matrix check nor the notification check.
                    if (Constants.AppUtil.extractErrors(veh_err) != null)
                    {
                        errors.addAppErrors(veh_err);
                        break;
                    }

                    // Verify Vehicle Notification
                    errors.addAppErrors(_iSupplementQueryService.VerifiyVehicleNotification(StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToShort(model.FleetNo), checkedRow.Vin, webContext.IsInternal));
                }

                // The duplicate-plate check runs for every row, including those after a matrix
                // failure, so its errors add to any already collected.
                foreach (var veh in lstReplaceTag)
                {
                    AppErrors veh_err = _iSupplementQueryService.validateDuplicatePlate(sessionContext, veh.VehId);
                    // checking duplicate plate[.. on the main page]
                    if (veh_err != null)
                    {
                        errors.addAppErrors(veh_err);
                    }
                }

                //Drop down Data
                SupplementType_SelectedIndexChanged(model);

                // Any error keeps the current view type and shows the errors; with none,
                // SupplementType and Vehiclecount become read-only and the view moves to Confirm.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                else
                {
                    ReadOnlyFields[CelticGenericHtmlHelper.cIdForController(_ReplaceTagVMHelper, m => m.SupplementType).ToString()] = true;
                    ReadOnlyFields[CelticGenericHtmlHelper.cIdForController(_ReplaceTagVMHelper, m => m.Vehiclecount).ToString()] = true;

                    // Non-error messages collected during the checks are still shown on the
                    // confirm page.
                    if (Constants.AppUtil.extractMessages(errors) != null)
                    {
                        _CoreUtil.setModelErrors(Constants.AppUtil.extractMessages(errors), this.ModelState);
                    }

                    model.ViewType = ReplaceTagVM.ViewTypes.Confirm;
                }
            }
            // Every path, valid or not, renders the same ReplaceTag page with the updated model.
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.ReplaceTag.ToString(), model);
        }

        /// <summary>
        /// A null list becomes empty. On the Find view only rows with SelectFlag set are kept,
        /// while on other views all passed rows stay. For the three functions a non-empty list is
        /// replaced by rebuilt confirm rows and the dropdowns are bound; an empty list raises
        /// IRPVEH278 unless the supplement type is "NSF" or "RPT". Other function codes return the
        /// filtered rows unchanged.
        /// </summary>
        private List<ReplaceTagVM.ReplaceTagGridRowVM> ReplaceTagFetchCheckedRowsFromGrid(ReplaceTagVM model, AppErrors errors, List<ReplaceTagVM.ReplaceTagGridRowVM> checkedRows)
        {
            if (checkedRows == null)
                checkedRows = new List<ReplaceTagVM.ReplaceTagGridRowVM>();
            if (model.ViewType == ReplaceTagVM.ViewTypes.Find)
                checkedRows = checkedRows.Where(a => a.SelectFlag).ToList();
            if (webContext.IrpFunction.Equals("RTG") || webContext.IrpFunction.Equals("RST") || webContext.IrpFunction.Equals("RCC"))
            {
                if ((checkedRows != null) && (checkedRows.Count != 0))
                {
                    // The rebuilt rows come from service data matched by VIN, so values typed on
                    // the posted rows other than the VIN are not carried over.
                    model.ReplaceTagVMList = fillConfirmGridModelForReplacePlate(checkedRows);
                    //Drop down Data
                    ReplaceTagBindDropDownLists(model);
                    ExistingPlateDropdownList(model);
                    // Returns the list that now sits on the model, so the caller and the model
                    // refer to the same rows.
                    checkedRows = model.ReplaceTagVMList;
                }
                else if (model.SupplementType != "NSF" && model.SupplementType != "RPT")
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH278));
                }
            }
            return checkedRows;
        }

        /// <summary>
        /// Fill the Confirm Grid model to be passed to the View
        /// </summary>
        /// <param name="checkedReplaceTagGridRowList">Lst of the Grid rows checked by the user</param>
        [NonAction]
        private List<ReplaceTagVM.ReplaceTagGridRowVM> fillConfirmGridModelForReplacePlate(List<ReplaceTagVM.ReplaceTagGridRowVM> checkedReplaceTagGridRowList)
        {
            // Loads every active vehicle of the current supplement and fleet, using "%" for the
            // three search filters, then keeps only those whose VinId matches the Vin of some
            // checked row; the result follows the service's order, and each service row appears
            // once however many checked rows share its VIN.
            List<VehicleSuppSearchDto> vehsuppdto = new List<VehicleSuppSearchDto>();
            List<ReplaceTagVM.ReplaceTagGridRowVM> lstConfirmGrid = new List<ReplaceTagVM.ReplaceTagGridRowVM>();
            FleetDto fleetdto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            SessionContext sessionContext = webContext.ToSessionContext();

            bool isAplySrvTransCustomer = false;
            // The flag is true for the three replace functions and false for any other function
            // code.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RCC", "RTG", "RST"))
            {
                isAplySrvTransCustomer = true;
            }
            vehsuppdto = _iSupplementQueryService.getAllActiveVehicleduplicateplate(webContext.SupplementNbr, Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, "%", "%", "%", isAplySrvTransCustomer, sessionContext.IrpFunction);
            vehsuppdto = vehsuppdto.Where(a => checkedReplaceTagGridRowList.Any(b => b.Vin == a.VinId)).ToList();
            if (webContext.IrpFunction.Equals("RTG"))
            {
                // Plate expiration is blanked for permanent trailer and logo fleets, and for
                // external users the reason is set to "RTND" instead of the stored reason code.
                lstConfirmGrid = vehsuppdto.Select(a => new ReplaceTagVM.ReplaceTagGridRowVM
                {
                    Vin = a.VinId,
                    UnitNbr = a.UnitNo,
                    PlateNbr = a.PlateNo,
                    RegId = a.RegId,
                    VehId = a.VehId,
                    plateExpNbr = (StringUtil.equalsIgnoreCaseOr(fleetdto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type)) ? String.Empty : a.PlateExp1Date,
                    Plate = true,
                    UseExistingPlate = a.UseExistPlateF,
                    ExistingPlate = a.ExistingPlate,
                    Reason = !webContext.IsInternal ? "RTND" : a.ReasonCode,
                }).ToList();
            }
            else if (webContext.IrpFunction.Equals("RST"))
            {
                // The sticker option starts checked for every fleet type except a permanent
                // trailer fleet.
                lstConfirmGrid = vehsuppdto.Select(a => new ReplaceTagVM.ReplaceTagGridRowVM
                {
                    Vin = a.VinId,
                    UnitNbr = a.UnitNo,
                    PlateNbr = a.PlateNo,
                    RegId = a.RegId,
                    VehId = a.VehId,
                    Sticker = !StringUtil.equalsIgnoreCase(fleetdto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet),
                }).ToList();
            }
            else if (webContext.IrpFunction.Equals("RCC"))
            {
                // Cab card rows start selected.
                lstConfirmGrid = vehsuppdto.Select(a => new ReplaceTagVM.ReplaceTagGridRowVM
                {
                    Vin = a.VinId,
                    UnitNbr = a.UnitNo,
                    PlateNbr = a.PlateNo,
                    RegId = a.RegId,
                    VehId = a.VehId,
                    SelectFlag = true,
                }).ToList();
            }

            return lstConfirmGrid;
        }

        /// <summary>
        /// The default result redisplays the ReplaceTag page. The back-out runs only when the
        /// supplement has no vehicle supplement records; otherwise IRPSUPP10 is reported and
        /// nothing is backed out.
        /// </summary>
        [NonAction]
        private ActionResult ReplaceTagCancelSupplement(ReplaceTagVM model)
        {
            ActionResult actionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.ReplaceTag.ToString(), model);
            if (ModelState.IsValid)
            {
                AppErrors backout_errors = new AppErrors();
                SessionContext sessionContext = webContext.ToSessionContext();
                VehicleSupplementDto[] vehsupparray = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                if (vehsupparray.Length == 0)
                {
                    // The service transaction to back out is found through the current session
                    // number.
                    long oldservtransid = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
                    backout_errors.addAppErrors(_iIrpTransLogCommandService.backOut(Convert.ToInt32(oldservtransid), string.Empty, sessionContext, String.Empty, Constants.UtilSettings.BaseJuris, null));
                    // On success the returned messages move to webContext.AppErrors so the page
                    // reached through Quit can show them; on failure the page is redisplayed with
                    // the errors.
                    if (Constants.AppUtil.extractErrors(backout_errors) == null)
                    {
                        webContext.AppErrors.AddAppErrors(backout_errors);
                        actionResult = Quit();
                    }
                }
                else
                {
                    backout_errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP10));
                }
                // Errors or messages go into ModelState on every valid path, including the one
                // that ends with Quit.
                _CoreUtil.setModelErrors(backout_errors, this.ModelState);
            }
            return actionResult;
        }

        /// <summary>
        /// Finds the grid page that holds the vehicle matching the trimmed unit number, VIN or
        /// plate number; null search fields become empty strings.
        /// </summary>
        [NonAction]
        private ActionResult ValidateForFind(ReplaceTagVM model)
        {
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                AppErrors lstErrors = new AppErrors();
                int pageNbr = StringUtil.ConvertToInt(model.CurrentPage);
                // The current page number is passed by ref and updated by the search.
                lstErrors.addAppErrors(getPageNumberForGivenVehicleDetails(null, StringUtil.trimToEmpty(model.UnitNbr), StringUtil.trimToEmpty(model.Vin), StringUtil.trimToEmpty(model.PlateNbr), ref pageNbr));
                // The model's page changes only when the search returns no errors, so a failed
                // search leaves the grid on its previous page.
                if (Constants.AppUtil.extractErrors(lstErrors) == null)
                    model.CurrentPage = pageNbr.ToString();
                _CoreUtil.setModelErrors(lstErrors, this.ModelState);
            }
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.ReplaceTag.ToString(), model);
        }
        #endregion
    }
    #endregion Replace Tag
}
