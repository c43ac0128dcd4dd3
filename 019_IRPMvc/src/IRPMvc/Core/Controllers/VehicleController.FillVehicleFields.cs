/*
 * Fills the vehicle details view model in one of two ways: from a VIN decoder reached through the
 * UIC connector service, or from a stored vehicle record. It then marks which form fields are
 * editable or mandatory. Both fill methods write to the controller's editableFields and
 * mandatoryFields dictionaries, keyed by control ids from _VehicleDetailsVMHelper. The rules that
 * decide those flags come from webContext: internal or external user, IRP function code, trailer
 * fleet and intrastate fleet. The decoder path reports back through the ref isVehicleFound and
 * appErrors arguments. A separate helper builds the document-type dropdown, leaving out types
 * already attached, and sorts it by display text.
 */
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Models.VinDecoder;
using Utility.Core.Util;
using log4net;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using RMSAgent.Standard.Service;
using Utility.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.MVC;
using Utility.Standard.Vo.Enterprise;
using Microsoft.Extensions.Options;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {

        #region Fill vehicle fields

        /// <summary>
        /// Decodes model.VehDtlVin and copies the first decoded vehicle into the model.
        /// isVehicleFound is set to true only when the response holds at least one vehicle, and set
        /// to false only when decoding is skipped. If the service returns null or an empty vehicle
        /// list, the flag keeps the value the caller passed in. Decoder errors are appended to the
        /// caller's appErrors rather than replacing them.
        /// </summary>
        private void fillFieldsWithVinDecoder(VehicleDetailsVM model, FleetDto fleetDto, ref bool isVehicleFound, ref AppErrors appErrors)
        {
            // Decoding needs both a configured decoder client type and a non-blank VIN. If either
            // is missing, the else branch at the end puts the model back into ViewData and reports
            // not found.
            if ((StringUtil.isNotBlank(Constants.UtilSettings.VinDecoderClientType)) && (StringUtil.isNotBlank(model.VehDtlVin)))
            {
                SessionContext sessionCtx = this.webContext.ToSessionContext();

                DecodeVINRequestDto decodeVINRequestDto = new DecodeVINRequestDto
                {
                    VIN = model.VehDtlVin,
                    Context = sessionCtx
                };

                // Routes the call to the DecodeVIN operation of the VINDecoder interface. Enitity
                // is left empty, and the VIN and session context travel in the parameter DTO.
                UICInput uICInput = new UICInput
                {
                    ParameterDto = decodeVINRequestDto,
                    InterfaceName = "VINDecoder",
                    OperationName = "DecodeVIN",
                    UNAME = this.webContext.UserId,
                    Enitity = string.Empty,
                };

                // Supplement details come from the current web context. SupplementNbr is cast to
                // int and the VIN is passed upper-cased, while the request DTO keeps the VIN as
                // typed.
                uICInput.setStringForSuppDetails(this.webContext.AccountNumber, this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm,
                    (int)this.webContext.SupplementNbr, model.VehDtlVin.ToUpper());

                UICOutput vDecodeUicOutput = null;

                // A null result skips all handling below, so neither the model, the field flags
                // nor appErrors change.
                vDecodeUicOutput = _iUICConnectorQueryService.execute(uICInput, sessionCtx);

                if (vDecodeUicOutput != null)
                {

                    // When the decoder reports errors, they are merged into appErrors and no model
                    // field is filled.
                    if (Constants.AppUtil.extractErrors(vDecodeUicOutput.AppErrors) != null)
                    {
                        appErrors.addAppErrors(vDecodeUicOutput.AppErrors);

                        // Under the CT base jurisdiction only, a response that carries vehicles
                        // despite errors still counts as found. The caller can then tell a decode
                        // with errors apart from no decode at all.
                        if ((vDecodeUicOutput.ResponseDto != null) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                        {
                            DecodeVINResponseDto errorResponseDto = (DecodeVINResponseDto)vDecodeUicOutput.ResponseDto;

                            if ((errorResponseDto != null) && (errorResponseDto.VehicleVos.Count > 0))
                            {
                                isVehicleFound = true;
                            }
                        }
                    }
                    else
                    {
                        // Set to false only when the caller's appErrors already holds errors.
                        // Otherwise the field-state rules below run, even when no vehicle was
                        // decoded.
                        bool enableSelectedOnMakeModel = true;

                        // Messages that extractString yields while extractErrors finds none are
                        // copied into ModelState for display, and filling continues.
                        if (Constants.AppUtil.extractString(vDecodeUicOutput.AppErrors) != null)
                        {
                            this._CoreUtil.setModelErrors(vDecodeUicOutput.AppErrors, this.ModelState);
                        }

                        DecodeVINResponseDto vINResponseDto = (DecodeVINResponseDto)vDecodeUicOutput.ResponseDto;

                        if ((vINResponseDto != null) && (vINResponseDto.VehicleVos.Count > 0))
                        {
                            isVehicleFound = true;
                            // Only the first decoded vehicle fills the form. Any further matches
                            // are offered in the popup built below.
                            DecodeVINResponseDto.VehicleVo vehicleVo = vINResponseDto.VehicleVos[0];

                            if (StringUtil.isNotBlank(vehicleVo.VIN))
                            {

                                model.VehDtlBodyStyle = vehicleVo.BodyStyleInd;

                                // appErrors is the caller's accumulated list, so errors from
                                // earlier steps also count here. In that case the body style just
                                // set and the VIN are cleared, and the field-state rules are
                                // skipped.
                                if (Constants.AppUtil.extractErrors(appErrors) != null)
                                {
                                    model.VehDtlBodyStyle = null;
                                    enableSelectedOnMakeModel = false;
                                    model.VehDtlVin = null;
                                }
                                else
                                {
                                    model.PhxVehIdHField = vehicleVo.getPhoenixVehId().ToString();
                                    model.VehDtlVin = vehicleVo.VIN;
                                    model.VehDtlYear = vehicleVo.ModelCCYY;
                                    // Keeps the trimmed text before the first hyphen, so a fuel
                                    // value of "AB - text" becomes "AB".
                                    model.VehDtlFuleType = vehicleVo.FuelTypeInd.Split('-')[0].Trim();
                                    model.OwnerDtlName = StringUtil.isNotBlank(vehicleVo.Owner) ? vehicleVo.Owner : string.Empty;
                                    // A zero MSRP is shown as blank, not "0".
                                    model.MSRPPrice = vehicleVo.MsrpM == 0 ? string.Empty : vehicleVo.MsrpM.ToString();
                                    model.VehDtlModel = StringUtil.trimToEmpty(vehicleVo.ModelModelInd);

                                    // Axles are copied only when the count is positive and the
                                    // fleet is not intrastate. setCombinedAxle then recomputes the
                                    // combined axle value from the updated model.
                                    if (vehicleVo.Axles > 0 && !webContext.IsIntrastateFleet)
                                    {
                                        model.VehDtlAxles = vehicleVo.Axles.ToString();
                                        setCombinedAxle(model);
                                    }

                                    // Seats are filled only for body style "BS". Zero seats are
                                    // shown as blank.
                                    if (model.VehDtlBodyStyle == "BS")
                                    {
                                        model.VehDtlSeats = vehicleVo.Seats == 0 ? string.Empty : vehicleVo.Seats.ToString();
                                    }

                                    // A positive decoded weight is copied. When there is none, the
                                    // unladen weight field is locked for non-intrastate fleets,
                                    // although the rules further down may set its editable flag
                                    // again.
                                    if (vehicleVo.UnladenWeight > 0)
                                    {
                                        model.VehDtlUnladenWeight = vehicleVo.UnladenWeight.ToString();
                                    }
                                    else if (!webContext.IsIntrastateFleet) //Intrastate don't have Unladen
                                    {
                                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = false;
                                    }

                                    //Make
                                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                                    {
                                        // For CT, a make list entry matches when the text before
                                        // the first hyphen in its display text equals the decoder
                                        // make, ignoring case. For example, "abc - Name" matches
                                        // "ABC". The matched item's Value is stored, not the
                                        // decoder code, and the make is unchanged when nothing
                                        // matches.
                                        if ((model.CdTblMake != null) &&
                                            (model.CdTblMake.Exists(a => StringUtil.equalsIgnoreCase(a.Text.Split('-')[0].Trim(), vehicleVo.ModelMakeInd))))
                                        {
                                            List<SelectListItem> sListItem = model.CdTblMake.Where(a => StringUtil.equalsIgnoreCase(a.Text.Split('-')[0].Trim(), vehicleVo.ModelMakeInd)).ToList();
                                            if (sListItem != null)
                                            {
                                                model.VehDtlMake = sListItem[0].Value;
                                                model.VehDtlMakeCd = sListItem[0].Value;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //Make
                                        if ((model.CdTblMake != null) &&
                                             (model.CdTblMake.Exists(a => StringUtil.equalsIgnoreCase(a.Value, vehicleVo.ModelMakeInd))))
                                        {
                                            // Outside CT, the decoder make must equal an item
                                            // Value, ignoring case, and is stored exactly as
                                            // decoded.
                                            model.VehDtlMake = vehicleVo.ModelMakeInd;
                                            model.VehDtlMakeCd = vehicleVo.ModelMakeInd;
                                        }
                                    }
                                    
                                    if (StringUtil.isNotBlank(vehicleVo.TitleNo))
                                    {
                                        // Splits the title on hyphens: "12345-XY" gives title
                                        // number "12345" and jurisdiction "XY". A number of "0"
                                        // becomes blank, and a title without a hyphen leaves the
                                        // jurisdiction blank.
                                        model.VehDtlTitleNo = StringUtil.equalsIgnoreCase(vehicleVo.TitleNo.Split('-')[0], "0") ? string.Empty : vehicleVo.TitleNo.Split('-')[0];
                                        model.VehDtlTitleJurisdiction = vehicleVo.TitleNo.Contains("-") ? vehicleVo.TitleNo.Split('-')[1] : string.Empty;
                                    }

                                }

                            }

                            // With several matches, the shared VinDecoder partial view is rendered
                            // to a string, waiting on Result, and a popup flag is set so the page
                            // can let the user choose.
                            if (vINResponseDto.VehicleVos.Count > 1)
                            {
                                VinDecoderVM vinDecoderVM = new VinDecoderVM();
                                vinDecoderVM.VinDecoderResponseDtos = vINResponseDto.VehicleVos;
                                model.IsShowVinDecoderModalPopup = true;
                                model.VinDecoderModalPopupContent = this.RenderViewAsync("~/Views/Shared/PartialView/" + ControllerConstants.DisplayPage.VinDecoder + ".cshtml", vinDecoderVM, false).Result;
                            }
                        }

                        if (enableSelectedOnMakeModel)
                        {
                            // For these IRP function codes, the vehicle search validate button is
                            // disabled once the fields are filled.
                            if (StringUtil.equalsIgnoreCaseOr(this.webContext.IrpFunction, "AAC", "AFL", "AVE", "CVF", "CVN", "CMB", "AXV", "RWC", "EOD"))
                            {
                                this.editableFields[this.buttonPrefix + Buttons.VEHICLE_SEARCH_VALIDATE] = false;
                            }

                            // For internal users in function CVN, unladen weight is editable
                            // unless the fleet is a trailer fleet. Under other functions it is
                            // locked for non-intrastate fleets. Intrastate fleets keep whatever
                            // flag they already had.
                            if (webContext.IsInternal)
                            {
                                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CVN"))
                                {
                                    if (webContext.IsTrailerFleet)
                                    {
                                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = false;
                                    }
                                    else
                                    {
                                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = true;
                                    }
                                }
                                else if (!webContext.IsIntrastateFleet) //Intrastate don't have Unladen Weight
                                {
                                    this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = false;
                                }
                            }

                            // Unladen weight becomes required for every non-intrastate fleet,
                            // whether the field is editable or not.
                            if (!webContext.IsIntrastateFleet)
                            {
                                this.mandatoryFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = true;
                            }


                            // Axles follow the same internal-user pattern as unladen weight.
                            if (webContext.IsInternal)
                            {
                                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CVN"))
                                {
                                    if (webContext.IsTrailerFleet)
                                    {
                                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = false;
                                    }
                                    else
                                    {
                                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = true;
                                    }
                                }
                                else if (!webContext.IsIntrastateFleet) //Intrastate don't have Axles
                                {
                                    this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = false;
                                }
                            }
                            else
                            {

                                // External users cannot edit axles or body style when the decoder
                                // left them blank. A decoded value leaves the editable flag
                                // untouched.
                                if (model.VehDtlAxles is null || model.VehDtlAxles.Trim() == "")
                                {
                                    this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = false;
                                }

                                if (model.VehDtlBodyStyle is null || model.VehDtlBodyStyle.Trim() == "")
                                {
                                    this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlBodyStyle).ToString()] = false;
                                }
                            }

                            // Axles become required for every non-intrastate fleet.
                            if (!webContext.IsIntrastateFleet)
                            {
                                this.mandatoryFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = true;
                            }

                            
                        }

                    }
                }

            }
            else
            {
                // Reached when no decoder is configured or no VIN is entered. The model is handed
                // back to the view unchanged.
                this.ViewData.Model = model;
                isVehicleFound = false;
            }
        }

        /// <summary>
        /// Used to Set the Vehicle data obtained from DB to the Model to display in the Page
        /// </summary>
        /// <param name="vehicleDto"></param>
        /// <param name="found"></param>
        /// <param name="vehicleDetailsVM"></param>
        private void fillFieldsFromDataBase(VehicleDto vehicleDto, RegistrantDto registrantDto, bool found, VehicleDetailsVM vehicleDetailsVM)
        {
            // Copies the stored record into the model without any error check. Zero axle and
            // weight values become blank, and the fuel type is copied whole rather than split on a
            // hyphen.
            vehicleDetailsVM.VehDtlVin = vehicleDto.VIN;
            vehicleDetailsVM.VehDtlYear = vehicleDto.ModelCCYY;
            vehicleDetailsVM.VehDtlBodyStyle = vehicleDto.BodyStyleInd;
            vehicleDetailsVM.VehDtlAxles = vehicleDto.Axles > 0 ? vehicleDto.Axles.ToString() : string.Empty;

            if (vehicleDto.BodyStyleInd == "BS")
            {
                vehicleDetailsVM.VehDtlSeats = vehicleDto.Seats > 0 ? vehicleDto.Seats.ToString() : string.Empty;
            }

            // Body style "WR" sets CoSpecialTruck to "Y". Other body styles leave that field as it
            // was.
            if (vehicleDto.BodyStyleInd == "WR")
            {
                vehicleDetailsVM.CoSpecialTruck = "Y";
            }

            vehicleDetailsVM.VehDtlFuleType = vehicleDto.FuelTypeInd;
            vehicleDetailsVM.VehDtlUnladenWeight = vehicleDto.UnladenWeight > 0 ? vehicleDto.UnladenWeight.ToString() : string.Empty;
            // The purchase date is always cleared when loading from the record.
            vehicleDetailsVM.PurchaseDate = "";
            vehicleDetailsVM.MSRPPrice = vehicleDto.MsrpM == 0 ? string.Empty : vehicleDto.MsrpM.ToString();


            // setCombinedAxle runs for every non-intrastate fleet. For intrastate fleets it runs
            // only when the axle text converts to a number above zero.
            if (!webContext.IsIntrastateFleet || StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlAxles) > 0)
            {
                setCombinedAxle(vehicleDetailsVM);
            }
            //Checks whether the Make List box contains the vehicle Make from DB
            if (StringUtil.equalsIgnoreCase(vehicleDto.ModelMakeInd, "OTH") || vehicleDetailsVM.CdTblMake.Where(a => a.Value == vehicleDto.ModelMakeInd).Count() == 0)
            {
                // Profile data should not be overwritten
            }
            // Make, make code and model are taken from the record whether or not CdTblMake
            // contains that make.
            vehicleDetailsVM.VehDtlMake = vehicleDto.ModelMakeInd;
            vehicleDetailsVM.VehDtlMakeCd = vehicleDto.ModelMakeInd;
            vehicleDetailsVM.VehDtlModel = vehicleDto.ModelModelInd;

            // The same button and field rules as the decoder path, but applied unconditionally.
            // External users get no locking of blank axle or body style fields here.
            if (StringUtil.equalsIgnoreCaseOr(this.webContext.IrpFunction, "AAC", "AFL", "AVE", "CVF", "CVN", "CMB", "AXV", "RWC", "EOD"))
            {
                this.editableFields[this.buttonPrefix + Buttons.VEHICLE_SEARCH_VALIDATE] = false;
            }
            //To enable the MISC Unladen Weight textbox
            if (webContext.IsInternal)
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CVN"))
                {
                    if (webContext.IsTrailerFleet)
                    {
                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = false;
                    }
                    else
                    {
                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = true;
                    }
                }
                else if (!webContext.IsIntrastateFleet) //Intrastate don't have Unladen Weight
                {
                    this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = false;
                }
            }

            // Unladen weight becomes required for every non-intrastate fleet.
            if (!webContext.IsIntrastateFleet)
            {
                this.mandatoryFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlUnladenWeight).ToString()] = true;
            }

            // For internal users, axles follow the same CVN, trailer and intrastate rules as
            // unladen weight above.
            if (webContext.IsInternal)
            {
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CVN"))
                {
                    if (webContext.IsTrailerFleet)
                    {
                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = false;
                    }
                    else
                    {
                        this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = true;
                    }
                }
                else if (!webContext.IsIntrastateFleet) //Intrastate don't have Axles
                {
                    this.editableFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = false;
                }
            }

            // Axles become required for every non-intrastate fleet.
            if (!webContext.IsIntrastateFleet)
            {
                this.mandatoryFields[this._VehicleDetailsVMHelper.cIdForController(m => m.VehDtlAxles).ToString()] = true;
            }
        }

        #endregion Fill vehicle fields

        #region binddropdwons
        /// <summary>
        /// Method to bind Document dropdowns
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private void bindDocumentDropdowns(VehicleDetailsVM vehicleDetailsVM)
        {
            // Loads the VDOCTYP code table in the user's preferred language as select list items.
            List<SelectListItem> list = _iCodeTableQueryService.getAllCodeTable("VDOCTYP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            // Document types already attached to the vehicle are removed by matching DocumentCode
            // to item Value, so each type can be picked only once. A null documents list keeps
            // every type.
            if (vehicleDetailsVM.documents != null)
                list = list.Where(a => vehicleDetailsVM.documents.Any(b => b.DocumentCode == a.Value) == false).ToList();
            vehicleDetailsVM.CdTblPrimaryDocument = list;
            // Sorts after assignment; because the list is sorted in place, the model ends up
            // holding the sorted order.
            sortDropDown(vehicleDetailsVM.CdTblPrimaryDocument);
        }
        private void sortDropDown(List<SelectListItem> selectListItems)
        {
            // String.Compare uses the current culture and is case-sensitive. List.Sort is not
            // stable, so items with equal text may change order.
            selectListItems.Sort(delegate (SelectListItem a, SelectListItem b) { return String.Compare(a.Text, b.Text); });
        }

        #endregion binddropdwons
    }
}
