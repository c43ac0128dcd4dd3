/*
 * Handles the permit details page's address override, trailer, vehicle find and proceed postbacks,
 * most of them re-rendering the permit details view and Proceed moving on to permit issue. Address
 * handling turns view-model addresses into AddressDto lists and compares them field by field with
 * a snapshot kept in a hidden string field from the previous post. Single-letter flags on the
 * model (empty, N, V, O) then decide whether to report an error, run address validation, or record
 * an override in the activity log. The snapshot is rebuilt after each pass, so the next post
 * compares against what was just shown. Messages collect in AppErrors and are copied into
 * ModelState, which most actions clear first so the view renders the model's updated values
 * instead of the posted ones.
 */
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Interface;
using Utility.Core.Models.Address;
using Utility.Core.Models.Permit;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers;
public partial class IRPPermitController : BaseController
{
    #region Permits IRP

    /// <summary>
    /// Re-checks the vehicle owner ("O") addresses against the snapshot in HdnVehAddressString. If
    /// an address was validated ("V") and has since changed, the flag is switched to override
    /// ("O"), and an override message and an activity-log entry are produced. For example, flag "V"
    /// with ZIP edited since the last post becomes "O", adds PERMIT17 and logs "OVERRIDE ADDRESS"
    /// under the CAN.
    /// </summary>
    private ActionResult PermitDetails_VehAddrOverride(PermitDetailsVM model)
    {
        if (ModelState.IsValid)
        {
            // HTML helpers prefer ModelState values over model values, so clearing lets the flags
            // and strings changed below show up in the view.
            ModelState.Clear();
            bindAllDropDown(model);

            // Declared outside the loop, so once one owner address sets it, later iterations keep
            // that value unless another non-blank Line1 overwrites it.
            string currAddValidate = string.Empty;
            AppErrors appErrors = new AppErrors();

            List<AddressDto> currAddDtos = GetVehAddressDtos(model);
            // After this filter every entry is of type "O", so the type checks inside the loop
            // always pass.
            currAddDtos = currAddDtos.Where(m => m.TypeInd.equalsIgnoreCaseOr(new[] { "O" })).ToList();
            string prevAddressString = string.Empty;
            List<AddressDto> prevAddDtos = new List<AddressDto>();
            string currAddressString = "";

            for (int i = 0; i < currAddDtos.Count; i++)
            {
                // The snapshot is parsed on every iteration, but it gives the same list each time
                // because HdnVehAddressString is only rewritten after the loop.
                if (model.HdnVehAddressString.isNotBlank())
                {
                    prevAddressString = model.HdnVehAddressString;
                    prevAddDtos = extractPreviousAddressDtos(prevAddressString);
                }


                if (currAddDtos[i].TypeInd.equalsIgnoreCase("O"))
                {
                    if (!currAddDtos[i].Line1.isEmptyTrim())
                    {
                        // An owner address with a Line1 but no validation flag yet gets
                        // IRPERRCORR76, and flag "N" gets IRPERRCORR77. Flags "V" and "O" add
                        // nothing here.
                        if (model.HdnVehAddValidate == "")
                        {
                            appErrors.addAppError(
                                new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR76))
                            );
                            //Show error
                        }
                        else if (model.HdnVehAddValidate == "N")
                        {
                            appErrors.addAppError(
                                new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR77))
                            );
                            //Show error
                        }
                        currAddValidate = model.HdnVehAddValidate;
                    }
                }
                // Passes the current validation flag, which stays empty unless some owner address
                // had a non-blank Line1.
                SetValueToHiddenFields(currAddDtos[i].TypeInd, "O", new[] { currAddValidate }, model);
                AddressDto prevAddDto = null;
                for (int j = 0; j < prevAddDtos.Count; j++)
                {
                    // Matches on the type indicator with a case-sensitive comparison. If no
                    // previous entry of the same type exists, prevAddDto stays null and the change
                    // check below is skipped.
                    if (currAddDtos[i].TypeInd == prevAddDtos[j].TypeInd)
                    {
                        prevAddDto = prevAddDtos[j];
                        break;
                    }
                }
                // Nulls become empty strings so the Trim and Equals calls below do not throw. The
                // previous entry's fields come from string splitting and are never null.
                currAddDtos[i].Line1 = currAddDtos[i].Line1 == null ? "" : currAddDtos[i].Line1;
                currAddDtos[i].Line2 = currAddDtos[i].Line2 == null ? "" : currAddDtos[i].Line2;
                currAddDtos[i].JUR = currAddDtos[i].JUR == null ? "" : currAddDtos[i].JUR;
                currAddDtos[i].ZIP = currAddDtos[i].ZIP == null ? "" : currAddDtos[i].ZIP;
                currAddDtos[i].CityDesc = currAddDtos[i].CityDesc == null ? "" : currAddDtos[i].CityDesc;
                currAddDtos[i].Country = currAddDtos[i].Country == null ? "" : currAddDtos[i].Country;
                currAddDtos[i].CountyDesc = currAddDtos[i].CountyDesc == null ? "" : currAddDtos[i].CountyDesc;
                if (prevAddDto != null && currAddDtos[i].TypeInd.equalsIgnoreCase("O"))
                {
                    // Fields are compared after trimming but case-sensitively, so "Main St "
                    // equals "Main St" while "main st" does not. A change only matters when the
                    // flag is currently "V".
                    if ((!currAddDtos[i].Line1.Trim().Equals(prevAddDto.Line1.Trim())
                      || !currAddDtos[i].Line2.Trim().Equals(prevAddDto.Line2.Trim())
                      || !currAddDtos[i].JUR.Trim().Equals(prevAddDto.JUR.Trim())
                      || !currAddDtos[i].ZIP.Trim().Equals(prevAddDto.ZIP.Trim())
                      || !currAddDtos[i].CityDesc.Trim().Equals(prevAddDto.CityDesc.Trim())
                      || !currAddDtos[i].Country.Trim().Equals(prevAddDto.Country.Trim())
                      || !currAddDtos[i].CountyDesc.Trim().Equals(prevAddDto.CountyDesc.Trim()))
                       && (model.HdnVehAddValidate.equalsIgnoreCaseOr(new[] { "V" })))
                    {
                        model.HdnVehAddValidate = "O";
                    }
                }
                if (currAddDtos[i].TypeInd.equalsIgnoreCase("O"))
                {
                    if (model.HdnVehAddValidate == "O")
                    {
                        // PERMIT17 is added with the second AppError argument false, unlike the
                        // IRPERRCORR errors above. This runs for every owner address while the
                        // flag is "O", not only on the post where it was switched.
                        appErrors.addAppError(
                            new AppError(UtilSettings.ErrorMessages("PERMIT17"), false)
                        );

                        _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT),
                              webContext.UserId,
                              webContext.OfficeId,
                              webContext.WorkstationId,
                              webContext.IPAddress,
                              "OVERRIDE ADDRESS",
                              model.Can.ConvertToInt(),
                              0,
                              0,
                              0,
                              webContext.ToSessionContext());
                    }
                }

                // The snapshot is rebuilt from the current, null-normalised DTOs so the next post
                // compares against what the user sees now.
                currAddressString += getAddressStringFromDto(currAddDtos[i]);
            }
            model.HdnVehAddressString = currAddressString;

            // When extractErrors finds anything, ModelState is only filled if getIrpError has
            // entries. Otherwise any messages alone are copied.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                if (appErrors.getIrpError().Length > 0)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            else if (AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
        }
        else
        {
            // An invalid model is re-rendered with its drop-downs rebound, without touching
            // ModelState.
            bindAllDropDown(model);
            return View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
        }
    }
    #region Override Code
    /// <summary>
    /// Works like the owner override above, but for mailing ("M") entries of Addressess, using
    /// HdnAddressString as the snapshot, HdnMailAddValidate as the flag and PERMIT16 as the
    /// override message.
    /// </summary>
    private ActionResult PermitDetails_AddrOverride(PermitDetailsVM model)
    {
        if (ModelState.IsValid)
        {

            ModelState.Clear();

            bindAllDropDown(model);

            string currAddValidate = "";
            AppErrors appErrors = new AppErrors();

            List<AddressDto> currAddDtos = GetAddressDtos(model);
            currAddDtos = currAddDtos.Where(m => m.TypeInd.equalsIgnoreCaseOr(new[] { "M" })).ToList();
            string prevAddressString = string.Empty;
            List<AddressDto> prevAddDtos = new List<AddressDto>();
            string currAddressString = "";

            for (int i = 0; i < currAddDtos.Count; i++)
            {
                if ((model.HdnAddressString != null) && (model.HdnAddressString != ""))
                {
                    prevAddressString = model.HdnAddressString;
                    prevAddDtos = extractPreviousAddressDtos(prevAddressString);
                }

                if (currAddDtos[i].TypeInd.equalsIgnoreCase("M"))
                {
                    if (!currAddDtos[i].Line1.isEmptyTrim())
                    {
                        // A mailing address already marked validated needs no error. Empty and "N"
                        // flags raise IRPERRCORR76 and IRPERRCORR77 respectively.
                        if (model.HdnMailAddValidate == "V")
                        {

                        }
                        else if (model.HdnMailAddValidate == "")
                        {
                            appErrors.addAppError(
                                new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR76))
                            );
                            //Show error
                        }
                        else if (model.HdnMailAddValidate == "N")
                        {
                            appErrors.addAppError(
                                new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPERRCORR77))
                            );
                            //Show error
                        }
                        currAddValidate = model.HdnMailAddValidate;
                    }
                }

                // Passes "O" as the second argument here, as the owner version does.
                SetValueToHiddenFields(currAddDtos[i].TypeInd, "O", new[] { currAddValidate }, model);
                AddressDto prevAddDto = null;

                for (int j = 0; j < prevAddDtos.Count; j++)
                {
                    if (currAddDtos[i].TypeInd == prevAddDtos[j].TypeInd)
                    {
                        prevAddDto = prevAddDtos[j];
                        break;
                    }
                }

                // Normalises nulls to empty strings so the trimmed comparison below cannot throw
                // on a missing field.
                currAddDtos[i].Line1 = currAddDtos[i].Line1 == null ? "" : currAddDtos[i].Line1;
                currAddDtos[i].Line2 = currAddDtos[i].Line2 == null ? "" : currAddDtos[i].Line2;
                currAddDtos[i].JUR = currAddDtos[i].JUR == null ? "" : currAddDtos[i].JUR;
                currAddDtos[i].ZIP = currAddDtos[i].ZIP == null ? "" : currAddDtos[i].ZIP;
                currAddDtos[i].CityDesc = currAddDtos[i].CityDesc == null ? "" : currAddDtos[i].CityDesc;
                currAddDtos[i].Country = currAddDtos[i].Country == null ? "" : currAddDtos[i].Country;
                currAddDtos[i].CountyDesc = currAddDtos[i].CountyDesc == null ? "" : currAddDtos[i].CountyDesc;
                if (prevAddDto != null && currAddDtos[i].TypeInd.equalsIgnoreCase("M"))
                {
                    // Only a validated ("V") mailing address that differs from the snapshot in any
                    // trimmed field is switched to override.
                    if ((!currAddDtos[i].Line1.Trim().Equals(prevAddDto.Line1.Trim())
                      || !currAddDtos[i].Line2.Trim().Equals(prevAddDto.Line2.Trim())
                      || !currAddDtos[i].JUR.Trim().Equals(prevAddDto.JUR.Trim())
                      || !currAddDtos[i].ZIP.Trim().Equals(prevAddDto.ZIP.Trim())
                      || !currAddDtos[i].CityDesc.Trim().Equals(prevAddDto.CityDesc.Trim())
                      || !currAddDtos[i].Country.Trim().Equals(prevAddDto.Country.Trim())
                      || !currAddDtos[i].CountyDesc.Trim().Equals(prevAddDto.CountyDesc.Trim()))
                      && (model.HdnMailAddValidate.equalsIgnoreCaseOr(new[] { "V" })))
                    {
                        model.HdnMailAddValidate = "O";
                    }
                }
                if (currAddDtos[i].TypeInd.equalsIgnoreCase("M"))
                {
                    if (model.HdnMailAddValidate == "O")
                    {
                        // Every mailing address whose flag is "O" adds PERMIT16 and writes an
                        // "OVERRIDE ADDRESS" activity entry keyed by the CAN.
                        appErrors.addAppError(
                            new AppError(UtilSettings.ErrorMessages("PERMIT16"), false)
                        );

                        _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT),
                              webContext.UserId,
                              webContext.OfficeId,
                              webContext.WorkstationId,
                              webContext.IPAddress,
                              "OVERRIDE ADDRESS",
                              model.Can.ConvertToInt(),
                              0,
                              0,
                              0,
                              webContext.ToSessionContext());
                    }
                }

                currAddressString += getAddressStringFromDto(currAddDtos[i]);
            }
            // Stores the rebuilt snapshot for the next post's comparison.
            model.HdnAddressString = currAddressString;

            if (AppUtil.extractErrors(appErrors) != null)
            {
                if (appErrors.getIrpError().Length > 0)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            else if (AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
        }
        else
        {
            bindAllDropDown(model);
            return View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
        }
    }

    /// <summary>
    /// This method will add a row from the copy fields to the Trailer details table
    /// and reject it when more than 2 trailers are already listed
    /// </summary>
    /// <param name="model"></param>
    /// <returns></returns>
    private ActionResult PermitDetails_AddTrailers(PermitDetailsVM model)
    {
        // rActionResult is never assigned below.
        ActionResult rActionResult = null;
        ModelState.Clear();
        AppErrors appErrors = new AppErrors();
        // A missing list is created so Count and Add can be used without a null check.
        if (model.TrailerDetailRows == null) model.TrailerDetailRows = new List<PermitDetailsVM.TrailerDetailRow>();

        // The check is Count > 2, so a list with 2 rows receives a third, while a list with 3 or
        // more rows gets PERMIT12 and nothing is added.
        if (model.TrailerDetailRows.Count > 2)
        {
            appErrors.addAppError(UtilSettings.ApplicationMessages("PERMIT12"));
            _CoreUtil.setModelErrors(appErrors, ModelState);
        }
        else
        {
            // The new row copies the make, VIN and model year from the copy fields. The copy
            // fields themselves are left as they are.
            PermitDetailsVM.TrailerDetailRow trailerDetailRow = new PermitDetailsVM.TrailerDetailRow();
            trailerDetailRow.TrailerMake = model.CopyTrailerMake;
            trailerDetailRow.TrailerVIN = model.CopyTrailerVIN;
            trailerDetailRow.TrailerModelYear = model.CopyTrailerModelYear;
            model.TrailerDetailRows.Add(trailerDetailRow);

        }


        return rActionResult;
    }

    /// <summary>
    /// This method will record an override of the trailer VIN validation and redisplay the permit details
    /// </summary>
    /// <param name="permitDetailsVM"></param>
    /// <param name="incommingFormCollection"></param>
    /// <returns></returns>
    private ActionResult PermitDetails_TrlVINOverride(PermitDetailsVM permitDetailsVM, IFormCollection incommingFormCollection)
    {
        // Cleared unconditionally, so the view shows the model values even when no override is
        // recorded.
        ModelState.Clear();

        // Only acts when the trailer VIN flag is "O". It then marks the override and sets the flag
        // to "V".
        if (permitDetailsVM.hfTrlVINValidated == "O")
        {
            permitDetailsVM.TrlVINOverride = true;
            permitDetailsVM.hfTrlVINValidated = "V";

            // Effective Year
            short effYear = StringUtil.ConvertToShort(DateTime.Today.Year.ToString());

            // Permit Nbr
            string permitNbr = permitDetailsVM.PermitNo;
            string activityCode = StringUtil.isBlank(permitDetailsVM.PermitType)? string.Empty : _PermitQueryService.getPermitActivityCode(permitDetailsVM.PermitType, webContext.IrpFunction);
            string permitType = StringUtil.isBlank(permitDetailsVM.PermitType) ? string.Empty : permitDetailsVM.PermitType;

            // Logs "TRAILER VIN OVERRIDE" with the account number, supplement number, permit type
            // and permit number taken from webContext and the model.
            _ActivityLog.addActivityToLog(Convert.ToChar(Utility.Standard.Util.AppType.ENT_PERMIT),
                webContext.UserId,
                webContext.OfficeId,
                webContext.WorkstationId,
                webContext.IPAddress,
                "TRAILER VIN OVERRIDE",
                webContext.AccountNumber,
                (int)webContext.SupplementNbr,
                permitType,
                effYear,
                0,
                0,
                0,
                permitNbr,
                string.Empty,
                string.Empty,
                0,
                webContext.ToSessionContext());

            // Added to the controller-level appErrors field, not to a local collection.
            appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH397));
        }
        return View(ControllerConstants.DisplayPage.PermitDetails.ToString(), permitDetailsVM);
    }
    #endregion
    /// <summary>
    /// This Method will Collect VIN and Unit# and Find the vehicle with given details
    /// </summary>
    /// <param name="model"></param>
    /// <param name="incommingFormCollection"></param>
    /// <returns></returns>
    /// 
    [NonAction]
    private ActionResult PermitDetails_Find(PermitDetailsVM model, IFormCollection incommingFormCollection)
    {
        // The view assigned inside the branches is replaced by the one built at the end, so every
        // path renders PermitDetails.
        ActionResult rActionResult = null;
        if (ModelState.IsValid)
        {
            //Clear Model States
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();

            int inputValue = 0;

            #region Fee bit convert

            // Copies the hidden waive values onto the fee rows. The first row gets hdnWaiveF1 and
            // every later row gets hdnWaiveF2.
            if (model.FeeDetailRows != null && model.FeeDetailRows.Count > 0)
            {
                int i = 1;
                foreach (var item in model.FeeDetailRows)
                {
                    item.WaiveF = i == 1 ? model.hdnWaiveF1 : model.hdnWaiveF2;
                    i = i + 1;
                }
            }

            #endregion

            // When isPageBlank returns false, the search is refused with ENTPERMIT23 and no VIN
            // inputs are checked.
            if (!isPageBlank(model))
            {
                appErrors.addAppError(
                    UtilSettings.ApplicationMessages("ENTPERMIT23"));
                rActionResult = View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
            }
            else
            {
                // Check inputs
                if (model.copyVIN.isNotBlank())
                {
                    // inputValue counts how many of the two VIN fields are filled, so it ends at
                    // 0, 1 or 2.
                    inputValue++;
                }
                if (model.SystemVin.isNotBlank())
                {
                    inputValue++;
                }

                // No VIN gives ENTCLT113 and both VINs give ENTPERMIT24. Only exactly one VIN
                // reaches findVehicle, which receives both values plus the unit number.
                if (inputValue == 0)
                {
                    appErrors.addAppError(
                        UtilSettings.ApplicationMessages("ENTCLT113").getMessage());
                }
                else if (inputValue == 1)
                {

                    findVehicle(
                         model.copyVIN
                        , model.SystemVin
                        , model.CopyUnitNo
                        , model
                        , appErrors);
                }
                else if (inputValue > 1)
                {
                    appErrors.addAppError(
                        UtilSettings.ErrorMessages("ENTPERMIT24"));
                }
            }
            // Errors or plain messages are both copied into ModelState so the re-rendered page
            // shows them.
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }

        rActionResult = View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
        return rActionResult;
    }

    /// <summary>
    ///  This method Collects account number from session otherwise from Input fields, previous permit and
    /// carries out the search. If vehicle is found permit process continues, otherwise vehicle information will be collected.
    /// </summary>
    /// <param name="model"></param>
    /// <param name="incommingFormCollection"></param>
    /// <returns></returns>

    [NonAction]
    private ActionResult PermitDetails_Proceed(PermitDetailsVM model, IFormCollection incommingFormCollection)
    {
        // Clear the global View's data to avoid its display
        ModelState.Clear();

        ActionResult rActionResult = null;
        // Starts from an empty shared collection, takes over errors queued on webContext, then
        // clears webContext's copy so they are shown only once.
        appErrors.clear();
        appErrors.addAppErrors(webContext.AppErrors.Get());
        webContext.AppErrors.Clear();

        bindAllDropDown(model);

        // The session permit number becomes the previous permit number only when it is exactly 12
        // characters long.
        if (webContext.PermitNo.Length == 12)
        {
            model.PreviousPermitNbr = webContext.PermitNo;
        }


        // Server validation runs first. The client is only loaded when ModelState stays valid and
        // no errors were collected.
        PermitDetails_ServerValidate(model);
        if (ModelState.IsValid && AppUtil.extractErrors(appErrors) == null)
        {
            ModelState.Clear();

            appErrors.clear();

            // Pulls in anything queued on webContext again after the reset, then clears it.
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();


            EntClientDto clientDto = new EntClientDto();
            // The CAN string is converted to an int to look up the client, whose details
            // fillPermitView copies into the model.
            int can = Convert.ToInt32(model.Can);
            clientDto = this._entClientQueryService.getEntDetalsByCAN(can);

            fillPermitView(model, clientDto);

            if (AppUtil.extractErrors(appErrors) == null)
            {
                // The ZIP of the first two addresses is reformatted with each address's own
                // jurisdiction. Null ZIPs are left as they are.
                if (model.Addressess.Count > 0)
                {
                    if (model.Addressess[0].Zip != null)
                    {
                        model.Addressess[0].Zip = AppUtil.convertZipCode(model.Addressess[0].Zip, model.Addressess[0].Jur);
                    }
                    if (model.Addressess.Count > 1 && model.Addressess[1].Zip != null)
                    {
                        model.Addressess[1].Zip = AppUtil.convertZipCode(model.Addressess[1].Zip, model.Addressess[1].Jur);
                    }
                }
            }
            // A first address whose jurisdiction is not in Constants.AllowedPhyscialJur adds
            // IRPACC22, which keeps the user on the details page.
            if (model.Addressess != null && model.Addressess[0] != null && !StringUtil.equalsIgnoreCaseOr(model.Addressess[0].Jur, Constants.AllowedPhyscialJur))
            {
                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPACC22));
            }
            // Any error returns to PermitDetails. A clean pass moves on to the PermitIssue view
            // with the filled model.
            if (AppUtil.extractErrors(appErrors) != null)
            {
                return View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
            }
            else
            {
                rActionResult = View(ControllerConstants.DisplayPage.PermitIssue.ToString(), model);

            }

        }
        else
        {

            rActionResult = View(ControllerConstants.DisplayPage.PermitDetails.ToString(), model);
        }

        return rActionResult;
    }




    private List<AddressDto> GetAddressDtos(PermitDetailsVM model)
    {
        List<AddressDto> addrDtos = new List<AddressDto>();
        if ((model.Addressess.Count() > 0))
        {
            foreach (AddressVM item in model.Addressess)
            {
                // CountyCode counts toward "not blank", but the DTO receives County as CountyDesc
                // and no county code.
                if ((item.AddrLine1.isNotBlank() || item.City.isNotBlank() || item.Jur.isNotBlank() || item.Zip.isNotBlank()) || item.CountyCode.isNotBlank())
                {
                    AddressDto addrDto = new AddressDto();
                    addrDto.TypeInd = item.AddressType;
                    addrDto.Line1 = item.AddrLine1;
                    addrDto.Line2 = item.AddrLine2;
                    addrDto.CityDesc = item.City;
                    addrDto.JUR = item.Jur;
                    addrDto.CountyDesc = item.County;
                    addrDto.ZIP = item.Zip;
                    addrDto.Country=item.Country;
                    // Anything other than true, including an unset value, maps to "N".
                    addrDto.IsNonDeliverableAddr= item.IsNonDeliverableAddr == true ? "Y" : "N";
                    addrDtos.Add(addrDto);
                }
            }
        }

        return addrDtos;
    }
    #region For Vehicle Owner Start

    /// <summary>
    /// Same mapping as GetAddressDtos, applied to VehicleOwnerDetails. A null or empty list yields
    /// an empty result.
    /// </summary>
    private List<AddressDto> GetVehAddressDtos(PermitDetailsVM model)
    {
        List<AddressDto> addrDtos = new List<AddressDto>();
        if (model.VehicleOwnerDetails != null && model.VehicleOwnerDetails.Count() > 0)
        {
            foreach (AddressVM item in model.VehicleOwnerDetails)
            {
                if ((item.AddrLine1.isNotBlank() || item.City.isNotBlank() || item.Jur.isNotBlank() || item.Zip.isNotBlank()) || item.CountyCode.isNotBlank())
                {
                    AddressDto addrDto = new AddressDto();
                    addrDto.TypeInd = item.AddressType;
                    addrDto.Line1 = item.AddrLine1;
                    addrDto.Line2 = item.AddrLine2;
                    addrDto.CityDesc = item.City;
                    addrDto.JUR = item.Jur;
                    addrDto.CountyDesc = item.County;
                    addrDto.ZIP = item.Zip;
                    addrDto.Country = item.Country;
                    addrDto.IsNonDeliverableAddr = item.IsNonDeliverableAddr == true ? "Y" : "N";
                    addrDtos.Add(addrDto);
                }
            }
        }

        return addrDtos;
    }


    #endregion

    /// <summary>
    /// Decides for each address whether it must be (re)validated and records the outcome in the
    /// mailing flag, the override flag and the returned AppErrors. An address is revalidated when
    /// it has no snapshot entry, differs in any trimmed field, or is a mailing address whose flag
    /// is neither "V" nor "O". Otherwise an "O" flag adds PERMIT16 and marks the address as
    /// overridden.
    /// </summary>
    private AppErrors validateAddresses(List<AddressDto> addressDtos, PermitDetailsVM model)
    {
        AppErrors appErrors = new AppErrors();
        List<AddressDto> prevAddDtos = new List<AddressDto>();
        string currAddressString = "";
        string prevAddressString = "";
        string typeOfAdr = "";
        // With no snapshot yet, a blank mailing entry stands in. A mailing address with any
        // non-blank field therefore counts as changed, while an all-empty one matches.
        if (model.HdnAddressString != null && model.HdnAddressString != "")
        {
            prevAddressString = model.HdnAddressString;
            prevAddDtos = extractPreviousAddressDtos(prevAddressString);
        }
        else
        {
            AddressDto prevPAddresDto = new AddressDto();
            SetBlankAddressDto(prevPAddresDto, "M");
            prevAddDtos.Add(prevPAddresDto);
           
        }

        for (int currAddIndex = 0; currAddIndex < addressDtos.Count; currAddIndex++)
        {
            AddressDto prev_addr = null;
            for (int i = 0; i < prevAddDtos.Count; i++)
            {
                if (addressDtos[currAddIndex].TypeInd == prevAddDtos[i].TypeInd)
                {
                    prev_addr = prevAddDtos[i];
                    break;
                }
            }

            // Only "M" sets the label. Any other type keeps the label from an earlier iteration,
            // which starts out empty.
            switch (addressDtos[currAddIndex].TypeInd)
            {
                case "M":
                    typeOfAdr = AppResources.lblMailingAddress;
                    break;
            }

            addressDtos[currAddIndex].Line1 = addressDtos[currAddIndex].Line1 == null ? "" : addressDtos[currAddIndex].Line1;
            addressDtos[currAddIndex].Line2 = addressDtos[currAddIndex].Line2 == null ? "" : addressDtos[currAddIndex].Line2;
            addressDtos[currAddIndex].JUR = addressDtos[currAddIndex].JUR == null ? "" : addressDtos[currAddIndex].JUR;
            addressDtos[currAddIndex].ZIP = addressDtos[currAddIndex].ZIP == null ? "" : addressDtos[currAddIndex].ZIP;
            addressDtos[currAddIndex].CityDesc = addressDtos[currAddIndex].CityDesc == null ? "" : addressDtos[currAddIndex].CityDesc;
            addressDtos[currAddIndex].Country = addressDtos[currAddIndex].Country == null ? "" : addressDtos[currAddIndex].Country;
            addressDtos[currAddIndex].CountyDesc = addressDtos[currAddIndex].CountyDesc == null ? "" : addressDtos[currAddIndex].CountyDesc;

            // Example: flag "V" and the same trimmed fields as the snapshot skip validation and go
            // to the else branch. Flag "N" or an edited ZIP forces revalidation.
            if (!(prev_addr != null
                && addressDtos[currAddIndex].Line1.Trim().Equals(prev_addr.Line1.Trim())
                && addressDtos[currAddIndex].Line2.Trim().Equals(prev_addr.Line2.Trim())
                && addressDtos[currAddIndex].JUR.Trim().Equals(prev_addr.JUR.Trim())
                && addressDtos[currAddIndex].ZIP.Trim().Equals(prev_addr.ZIP.Trim())
                && addressDtos[currAddIndex].CityDesc.Trim().Equals(prev_addr.CityDesc.Trim())
                && addressDtos[currAddIndex].Country.Trim().Equals(prev_addr.Country.Trim())
                && addressDtos[currAddIndex].CountyDesc.Trim().Equals(prev_addr.CountyDesc.Trim()))



                || ((addressDtos[currAddIndex].TypeInd == "M")
                && !StringUtil.equalsIgnoreCaseOr(model.HdnMailAddValidate, new[] { "V", "O" })))
            {
                // Set to true and never changed, so the error path below always marks the hidden
                // fields with "E".
                bool IsOwnerAddress = true;
                AppErrors retAppErrrors = new AppErrors();
                AddressDto addressDto = addressDtos[currAddIndex];
                // The address proxy is skipped entirely when the validation type is "N". For base
                // jurisdiction CT it runs only for mailing addresses outside the "update_fleet"
                // function, and for other bases it runs for every address.
                if (!StringUtil.equalsIgnoreCase("N", UtilSettings.AddressValidationType))
                {
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "CT"))
                    {
                        CallAddressProxy(ref addressDto, retAppErrrors, model);
                    }
                    else
                    {
                        if (StringUtil.equalsIgnoreCase(addressDto.TypeInd, "M") && !StringUtil.equalsIgnoreCase(webContext.IrpFunction, "update_fleet"))
                            CallAddressProxy(ref addressDto, retAppErrrors, model);
                    }
                }

                // CallAddressProxy takes the DTO by ref, so the possibly replaced instance is
                // written back into the list.
                addressDtos[currAddIndex] = addressDto;
                string zip = AppUtil.convertZipCode(addressDtos[currAddIndex].ZIP, UtilSettings.BaseJuris);
                // With proxy validation off, an address in the base jurisdiction is still checked
                // for a consistent ZIP, city and county, and fails with ENTCLT131.
                if (StringUtil.equalsIgnoreCase("N", UtilSettings.AddressValidationType) && StringUtil.equalsIgnoreCase(addressDtos[currAddIndex].JUR, UtilSettings.BaseJuris))
                {
                    if (!_CodeTableQueryService.checkZipCountyAndCityValidity(zip, addressDtos[currAddIndex].CityDesc, addressDtos[currAddIndex].CountyDesc, addressDtos[currAddIndex].JUR))
                    {
                        retAppErrrors.addAppError(UtilSettings.ApplicationMessages("ENTCLT131"));
                    }
                }
                if (AppUtil.extractErrors(retAppErrrors) == null)
                {
                    // A clean mailing address is marked validated, except under the "CFF"
                    // function, where the flag is left unchanged.
                    if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CFF"))
                    {

                        if (addressDtos[currAddIndex].TypeInd == "M")
                        {
                            model.HdnMailAddValidate = "V";
                            
                        }

                    }
                    // Entries returned even on success are passed on with the second argument
                    // false, each tagged with the address label, for example "message [Mailing
                    // Address]".
                    if (retAppErrrors.getIrpError() != null)
                    {
                        foreach (AppError error in retAppErrrors.getIrpError())
                        {
                            appErrors.addAppError(new AppError(error.getMessage() + " [" + typeOfAdr + "]", false));
                        }
                    }
                }
                else
                {
                    // Failures are copied as errors with the label suffix, and the hidden
                    // validation fields for that address type are reset.
                    foreach (var error in retAppErrrors.getIrpError())
                    {
                        appErrors.addAppError(error.getMessage() + " [" + typeOfAdr + "]");
                    }

                    if (!IsOwnerAddress)
                        SetValueToHiddenFields(addressDtos[currAddIndex].TypeInd, "N", new[] { "V", "N", " " }, model);
                    else
                        SetValueToHiddenFields(addressDtos[currAddIndex].TypeInd, "E", new[] { "V", "N", " " }, model);
                }
            }
            else {
                if (StringUtil.equalsIgnoreCase(addressDtos[currAddIndex].TypeInd, "M"))
                {
                    if (model.HdnMailAddValidate == "O")
                    {
                        appErrors.addAppError(
                            new AppError(UtilSettings.ErrorMessages("PERMIT16"), false)
                        );
                        // The override flag is always written on the second entry of Addressess,
                        // whichever address is being processed.
                        model.Addressess[1].addressOverridenFlag = "Y";
                    }
                    else
                    {
                        model.Addressess[1].addressOverridenFlag = "N";
                    }

                }
            }

            currAddressString += getAddressStringFromDto(addressDtos[currAddIndex]);
            // The snapshot is rewritten after every address, so it ends up holding all the
            // addresses processed in this call.
            model.HdnAddressString = currAddressString;
        }

        // Guarantees the flag is "Y" or "N" after validation even when no unchanged mailing
        // address set it.
        if (StringUtil.isBlank(model.Addressess[1].addressOverridenFlag))
        {
            model.Addressess[1].addressOverridenFlag = "N";
        }

        return appErrors;
    }

    /// <summary>
    /// Fills every comparable field, including CountyCode, with empty strings so trimmed
    /// comparisons against this entry never hit null.
    /// </summary>
    private void SetBlankAddressDto(AddressDto prevPAddresDto, string addressType)
    {
        prevPAddresDto.TypeInd = addressType;
        prevPAddresDto.Line1 = "";
        prevPAddresDto.Line2 = "";
        prevPAddresDto.JUR = "";
        prevPAddresDto.ZIP = "";
        prevPAddresDto.CityDesc = "";
        prevPAddresDto.Country = "";
        prevPAddresDto.CountyDesc = "";
        prevPAddresDto.CountyCode = "";
    }

    private List<AddressDto> extractPreviousAddressDtos(string preAddressString)
    {
        List<AddressDto> prevAddDtos = new List<AddressDto>();
        string[] addList = preAddressString.Split('\n');
        for (int i = 0; i < addList.Length; i++)
        {
            // Empty lines, such as one after a trailing newline, are skipped.
            if (addList[i] != null && addList[i].Length > 0)
            {
                string[] addParams = addList[i].Split(Constants.CmndStrSep);
                AddressDto prevAddDto = null;
                // Only "M" and "O" lines are kept, matched case-insensitively. A kept line must
                // have at least eight fields, or the indexing below throws.
                if (StringUtil.equalsIgnoreCaseOr(addParams[0], new[] { "M", "O" }))
                {
                    prevAddDto = new AddressDto();
                    prevAddDto.TypeInd = addParams[0];
                    prevAddDto.Line1 = addParams[1];
                    prevAddDto.Line2 = addParams[2];
                    prevAddDto.JUR = addParams[3];
                    prevAddDto.ZIP = addParams[4];
                    prevAddDto.CityDesc = addParams[5];
                    prevAddDto.Country = addParams[6];
                    prevAddDto.CountyDesc = addParams[7];
                    prevAddDtos.Add(prevAddDto);
                }
            }
        }
        return prevAddDtos;
    }

    #endregion
}
