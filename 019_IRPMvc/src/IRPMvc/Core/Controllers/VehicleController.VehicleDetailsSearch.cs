/*
 * Drives part of the vehicle details page. It reacts to a change of the HST sale type, builds
 * township choices for a domicile address, looks up a vehicle in the LCS system through the UIC
 * connector and fills the view model from the result, and decides whether a combined axle count
 * applies. Per-field flags go into ViewData, keyed by the id that
 * _VehicleDetailsVMHelper.cIdForController derives from a property expression, so the view can
 * match each flag to the model property it concerns. Code lists and descriptions come from the
 * code table query service in the user's preferred language, and problems are reported through the
 * controller's shared errors collection.
 */
using System.Linq;

namespace IRPMvc.Core.Controllers
{
    using System;
    using System.Data;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Fees;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Models;
    using Utility.Core;
    using Utility.Core.Extensions;
    using Utility.Core.MVC;
    using Utility.Core.Util;
    using Utility.Standard;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.UIC;
    using Utility.Standard.Dto.UIC.LCS;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using static Utility.Standard.Util.Constants;
    using IRPSL = IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService;
    using TableService = GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService;
    using UIC = GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService;
    using Microsoft.Extensions.Options;
    using DTO = Utility.Core.Models.Vehicle;
    using IRPDTO = Utility.Standard.Dto.IRP;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.Extensions.Configuration;
    using Utility.Standard.Vo;

    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Resets the HST-related inputs of the posted model to fit the chosen sale type and writes
        /// a true or false ViewData flag for each affected field id. The caller must render the
        /// same model afterwards, since the method returns nothing and all of its effects land in
        /// the model and ViewData.
        /// </summary>
        public void HstSalesTypeDdl_SelectedIndexChanged(DTO.VehicleDetailsVM vehicleDetailsVM)
        {
            // A local alias for the injected code table service, so every branch fetches exemption
            // lists through the same instance.
            TableService tableService = _iCodeTableQueryService;
            string hSalTyp = vehicleDetailsVM.HstSalTyp;
            // The cases differ in which number fields are cleared and flagged, which code table
            // fills HSTExemptionCode and which label heads it. Every branch writes false for the
            // HstExemptionCd flag.
            switch (hSalTyp)
            {
                // "R" clears the four dealer numbers and flags them true, flags HstNbr false but
                // keeps its value, and loads the HSTEXMP codes.
                case "R":
                    vehicleDetailsVM.HstSellDealerNbr = "";
                    vehicleDetailsVM.HstSellDealerOvrNbr = "";
                    vehicleDetailsVM.HstBuyerDealerNbr = "";
                    vehicleDetailsVM.HstBuyerDealerOvrNbr = "";
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerOvrNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerOvrNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstNbr).ToString()] = false;
                    // Builds the exemption drop-down from the HSTEXMP table, passing true and an
                    // empty string to getSelectListItemsWithCode before converting the result to
                    // MVC select items.
                    vehicleDetailsVM.HSTExemptionCode = tableService.getAllCodeTable("HSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true, "").ToSelectListItems();
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstExemptionCd).ToString()] = false;
                    vehicleDetailsVM.HstRstLabel = AppResources.lblHSTExemptionCode;
                    break;

                // "D" is the opposite of "R": HstNbr is cleared and flagged true, while the dealer
                // numbers keep their values and are flagged false.
                case "D":
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstNbr).ToString()] = true;
                    vehicleDetailsVM.HstNbr = "";
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerOvrNbr).ToString()] = false;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerNbr).ToString()] = false;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerNbr).ToString()] = false;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerOvrNbr).ToString()] = false;
                    vehicleDetailsVM.HSTExemptionCode = tableService.getAllCodeTable("HSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true, "").ToSelectListItems();
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstExemptionCd).ToString()] = false;
                    vehicleDetailsVM.HstRstLabel = AppResources.lblHSTExemptionCode;
                    break;

                // "N" clears the HST number and all four dealer numbers and flags them all true,
                // then picks the exemption list from the purchase location.
                case "N":
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstNbr).ToString()] = true;
                    vehicleDetailsVM.HstNbr = "";
                    vehicleDetailsVM.HstSellDealerNbr = "";
                    vehicleDetailsVM.HstSellDealerOvrNbr = "";
                    vehicleDetailsVM.HstBuyerDealerNbr = "";
                    vehicleDetailsVM.HstBuyerDealerOvrNbr = "";
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerOvrNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerOvrNbr).ToString()] = true;
                    // Inside this case HstSalTyp is "N", so this check passes and the RST list,
                    // sorted by Value, and the RST label are loaded first.
                    if (vehicleDetailsVM.HstSalTyp != "OT")
                    {
                        vehicleDetailsVM.HSTExemptionCode = tableService.getAllCodeTable("RSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true, "").OrderBy((SelectListItemVo b) => b.Value).ToList().ToSelectListItems();
                        vehicleDetailsVM.HstRstLabel = AppResources.lblRstExemption;
                    }
                    // A purchase location of "OT" then overwrites the RST list and label with the
                    // HSTEXMP list and the HST label. With "ON" or any other value, the RST choice
                    // set just above stays.
                    if (vehicleDetailsVM.PurchLocation == "OT")
                    {
                        vehicleDetailsVM.HSTExemptionCode = tableService.getAllCodeTable("HSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true, "").ToSelectListItems();
                        vehicleDetailsVM.HstRstLabel = AppResources.lblHSTExemptionCode;
                    }
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstExemptionCd).ToString()] = false;
                    break;

                // "I" clears and flags the same fields as "N" but does not reload HSTEXMP/RST
                // codes, so HSTExemptionCode keeps whatever list the model already carried. Only
                // the label changes.
                case "I":
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstNbr).ToString()] = true;
                    vehicleDetailsVM.HstNbr = "";
                    vehicleDetailsVM.HstSellDealerNbr = "";
                    vehicleDetailsVM.HstSellDealerOvrNbr = "";
                    vehicleDetailsVM.HstBuyerDealerNbr = "";
                    vehicleDetailsVM.HstBuyerDealerOvrNbr = "";
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerOvrNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerOvrNbr).ToString()] = true;
                    // The two opposite tests on "ON" mean exactly one label is set. For example,
                    // "ON" gives the RST label, and "QC" or null gives the HST label.
                    if (vehicleDetailsVM.PurchLocation == "ON")
                    {
                        vehicleDetailsVM.HstRstLabel = AppResources.lblRstExemption;
                    }
                    if (vehicleDetailsVM.PurchLocation != "ON")
                    {
                        vehicleDetailsVM.HstRstLabel = AppResources.lblHSTExemptionCode;
                    }
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstExemptionCd).ToString()] = false;
                    break;

                // Any other sale type, including null or empty, clears every number field and
                // flags it true, and empties the exemption list instead of reloading it.
                default:
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstNbr).ToString()] = true;
                    vehicleDetailsVM.HstNbr = "";
                    vehicleDetailsVM.HstSellDealerNbr = "";
                    vehicleDetailsVM.HstSellDealerOvrNbr = "";
                    vehicleDetailsVM.HstBuyerDealerNbr = "";
                    vehicleDetailsVM.HstBuyerDealerOvrNbr = "";
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstSellDealerOvrNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstBuyerDealerOvrNbr).ToString()] = true;
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.HstExemptionCd).ToString()] = false;
                    // Clear empties the existing list in place, so HSTExemptionCode must already
                    // hold a list when this branch runs.
                    vehicleDetailsVM.HSTExemptionCode.Clear();
                    vehicleDetailsVM.HstRstLabel = AppResources.lblHSTExemptionCode;
                    break;
            }
        }

        #region PrivateMethods

        /// <summary>
        /// Fills the township drop-down of the first domicile address. It tries the townships whose
        /// town name equals the address city, falls back to a distinct township list, and hands the
        /// result to AppUtil.getTownshipSelectListItems.
        /// </summary>
        private void Bind_DomicileAddress_town(DTO.VehicleDetailsVM model)
        {
            // Indexes element 0, so DomicileAddress must hold at least one entry before this runs,
            // or the indexer throws.
            string selectedTown = model.DomicileAddress[0].City;
            List<TownshipDto> townshipList = new List<TownshipDto>();
            List<TownshipDto> selectedTownList = new List<TownshipDto>();
            // The township source is a freshly created list, so the count test decides whether any
            // of the filtering and binding below takes place.
            if (townshipList != null && townshipList.Count > 0)
            {
                if (!StringUtil.isEmptyTrim(selectedTown))
                {
                    // Matching uses ordinary string equality on AddrTownName, so it is
                    // case-sensitive and untrimmed. A blank city skips the filter and leaves the
                    // match list empty.
                    selectedTownList = townshipList.Where((TownshipDto a) => a.AddrTownName == selectedTown).ToList();
                }
                // With no match, the fallback offers every distinct township instead, so the
                // drop-down is not left empty just because the city is unknown or blank.
                if (selectedTownList == null || selectedTownList.Count == 0)
                {
                    selectedTownList = GetTownshipList(townshipList);
                }
                if (selectedTownList != null)
                {
                    // The boolean given to getTownshipSelectListItems depends on the count. It is
                    // false when exactly one township remains and true for zero or several.
                    if (selectedTownList.Count == 1)
                    {
                        model.DomicileAddress[0].TownshipList = Constants.AppUtil.getTownshipSelectListItems(selectedTownList.ToArray<TownshipDto>(), false, "").ToSelectListItems();
                    }
                    else
                    {
                        model.DomicileAddress[0].TownshipList = Constants.AppUtil.getTownshipSelectListItems(selectedTownList.ToArray<TownshipDto>(), true, "").ToSelectListItems();
                    }
                }
            }
        }

        /// <summary>
        /// Reduces township rows to distinct (TownshipId, TownshipName) pairs ordered by name, and
        /// returns new DTOs with only those two properties set.
        /// </summary>
        private List<TownshipDto> GetTownshipList(List<TownshipDto> townshipList)
        {
            List<TownshipDto> _townships = new List<TownshipDto>();
            TownshipDto TownshipDto = new TownshipDto();
            // Grouping on the anonymous pair removes rows that repeat a township under different
            // towns. For example, rows (7,"Beta"), (3,"Alpha"), (7,"Beta") become (3,"Alpha"),
            // (7,"Beta"). Pairs with the same name keep their first-seen order because OrderBy is
            // stable.
            var _list = townshipList.GroupBy((TownshipDto x) => new { x.TownshipId, x.TownshipName }).Select(d => new { d.Key.TownshipId, d.Key.TownshipName }).OrderBy(x => x.TownshipName).ToList();
            foreach (var _town in _list)
            {
                TownshipDto = new TownshipDto();
                TownshipDto.TownshipId = _town.TownshipId;
                TownshipDto.TownshipName = _town.TownshipName;
                _townships.Add(TownshipDto);
            }
            return _townships;
        }

        /// <summary>
        /// Handles the search for a vehicle to copy. It validates the page state and the VIN
        /// inputs, calls GetVehicleRegInfo on the VELLENOService interface through the UIC
        /// connector when exactly one identifier was given, and copies the returned LCS vehicle,
        /// with fleet insurance data, into the model.
        /// </summary>
        private ActionResult VehicleDetails_Search(DTO.VehicleDetailsVM model)
        {
            ActionResult _postAction = null;
            AppErrors _errors = new AppErrors();
            SessionContext _sessionContext = webContext.ToSessionContext();
            string _srchType = string.Empty;
            LcsVehicleDto _vehicleDto = new LcsVehicleDto();
            // When model binding failed, nothing is looked up and the page is redisplayed with the
            // existing validation messages.
            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the view render the values this method writes into the
                // model instead of the values originally posted for the same fields.
                ModelState.Clear();
                // The fleet is loaded before any input checks because both the VIN format rule and
                // the insurance fields read from it. The keys are converted from the model's
                // string fields.
                FleetDto _fleet = _iFleetQueryService.getFleet(StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToShort(model.FleetNo), StringUtil.ConvertToShort(model.ExpirationYear), StringUtil.ConvertToShort(model.ExpirationMonth));
                int _Vin = 0;
                // isPageBlank returning false stops the search with IRPVEH005, before any VIN is
                // examined.
                if (!isPageBlank(model))
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH005));
                }
                else
                {
                    // The alphanumeric check on the trimmed CopyVIN applies only to fleets whose
                    // CMV type is not intrastate. For example, "1FT-123" fails for an interstate
                    // fleet but passes on to the lookup for an intrastate one.
                    if (StringUtil.isNotBlank(model.CopyVIN) && !StringUtil.equalsIgnoreCase(_fleet.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && !StringUtil.isAlphanumeric(model.CopyVIN.Trim()))
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH006));
                    }
                    else
                    {
                        // _Vin counts the identifiers supplied, and _srchType keeps the last one
                        // seen. CopyVIN alone gives count 1 and "vin", and a system VIN alone
                        // gives 1 and "SystemVin".
                        if (StringUtil.isNotBlank(model.CopyVIN))
                        {
                            _Vin++;
                            _srchType = "vin";
                        }
                        if (StringUtil.isNotBlank(model.ToVehicleSystemVIN))
                        {
                            _Vin++;
                            _srchType = "SystemVin";
                        }
                        UICInput _input = null;
                        UICOutput _uicOutput = null;
                        // A count of 0 reports GEN1104. With a count of 2 neither branch runs, so
                        // no lookup is made, no error is added and the page is simply redisplayed.
                        if (_Vin == 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104));
                        }
                        else if (_Vin == 1)
                        {
                            // The unit number is trimmed only when it has content, so a null or
                            // blank value is written back unchanged.
                            string _unitNo = StringUtil.isNotBlank(model.CopyUnitNo) ? model.CopyUnitNo.Trim() : model.CopyUnitNo;
                            model.CopyUnitNo = _unitNo;
                            LcsGetVehicleRegInfoRequest _regInfo = new LcsGetVehicleRegInfoRequest
                            {
                                plate = model.CopyPlateNo,
                                vin = model.CopyVIN,
                                systemVin = StringUtil.ConvertToInt(model.ToVehicleSystemVIN),
                                searchCriteria = _srchType
                            };
                            _input = new UICInput
                            {
                                ParameterDto = _regInfo,
                                InterfaceName = "VELLENOService",
                                UNAME = webContext.UserId,
                                OperationName = "GetVehicleRegInfo"
                            };
                            // The request carries the plate, the VIN, the system VIN converted to
                            // int and the search type. The user id goes in UNAME, and the session
                            // context is rebuilt from webContext for the call.
                            _uicOutput = _iUICConnectorQueryService.execute(_input, webContext.ToSessionContext());
                        }
                        if (_uicOutput != null)
                        {
                            // Connector messages are copied into the page errors together with
                            // IRPVEH226. Any response DTO is still mapped afterwards, so the page
                            // can show the data and the messages together.
                            if (Constants.AppUtil.extractMessages(_uicOutput.AppErrors) != null)
                            {
                                errors.addAppErrors(_uicOutput.AppErrors);
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH226));
                            }
                            if (_uicOutput.ResponseDto != null)
                            {
                                // The response is cast directly, so any ResponseDto of another
                                // type throws InvalidCastException instead of being skipped.
                                _vehicleDto = (LcsVehicleDto)_uicOutput.ResponseDto;
                                if (_vehicleDto != null)
                                {
                                    _errors = CheckingWithLcsSystem(_vehicleDto);
                                    model.VehDtlAxles = _vehicleDto.Axles;
                                    // Coded fields are shown as the code, then " - ", then its
                                    // description from the named code table. For example, a colour
                                    // code "BLK" becomes "BLK - " followed by the COLOUR
                                    // description. BodyStyleHField keeps the bare code.
                                    model.LcsBodyType = _vehicleDto.BodtType + " - " + _iCodeTableQueryService.getCodeTableDesc("LBDYSTYL", _vehicleDto.BodtType, webContext.UserLanguagePref);
                                    model.BodyStyleHField = _vehicleDto.BodtType;
                                    model.VehicleBrand = ((_vehicleDto.Brand != null) ? (_vehicleDto.Brand + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHBRAND", _vehicleDto.Brand, webContext.UserLanguagePref)) : string.Empty);
                                    model.VehDtlColor = _vehicleDto.Colour + " - " + _iCodeTableQueryService.getCodeTableDesc("COLOUR", _vehicleDto.Colour, webContext.UserLanguagePref);
                                    model.Cylinders = Convert.ToInt16(_vehicleDto.Cylinders);
                                    model.VehDtlUnladenWeight = _vehicleDto.EmptyWeight;
                                    model.VehDtlFuleType = _vehicleDto.FuelType + " - " + _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", _vehicleDto.FuelType, webContext.UserLanguagePref);
                                    model.PlatNo = ((_vehicleDto.LcsPlateInfo != null) ? _vehicleDto.LcsPlateInfo.Plate : null);
                                    model.PermitNo1 = _vehicleDto.PermitNbr;
                                    model.VehDtlVin = _vehicleDto.Vin;
                                    model.VehDtlTitleJurisdiction = _iCodeTableQueryService.getJurisDescription(Constants.UtilSettings.BaseJuris);
                                    model.OwnerDtlName = _vehicleDto.RegInfo.Name;
                                    model.DbaName = _vehicleDto.RegInfo.OperatingAs;
                                    model.OwnerAddress = string.Empty;
                                    // The owner address joins only the non-empty parts, and each
                                    // later part is preceded by ", ". For example, AddrLine1 "1
                                    // Main St", an empty City, PostalCode "K1A" and Jur "ON" give
                                    // "1 Main St, K1A, ON".
                                    if (!StringUtil.isEmpty(_vehicleDto.RegInfo.AddrLine1)) model.OwnerAddress += _vehicleDto.RegInfo.AddrLine1;
                                    if (!StringUtil.isEmpty(_vehicleDto.RegInfo.City)) model.OwnerAddress += (", " + _vehicleDto.RegInfo.City);
                                    if (!StringUtil.isEmpty(_vehicleDto.RegInfo.PostalCode)) model.OwnerAddress += (", " + _vehicleDto.RegInfo.PostalCode);
                                    if (!StringUtil.isEmpty(_vehicleDto.RegInfo.Jur)) model.OwnerAddress += (", " + _vehicleDto.RegInfo.Jur);
                                    model.OwnerMailAddress = string.Empty;
                                    // The mailing address follows the same joining pattern but
                                    // uses isEmptyTrim, so parts that are only whitespace are
                                    // skipped as well.
                                    if (!StringUtil.isEmptyTrim(_vehicleDto.RegInfo.MailAddrLine1)) model.OwnerMailAddress += _vehicleDto.RegInfo.MailAddrLine1;
                                    if (!StringUtil.isEmptyTrim(_vehicleDto.RegInfo.MailCity)) model.OwnerMailAddress += (", " + _vehicleDto.RegInfo.MailCity);
                                    if (!StringUtil.isEmptyTrim(_vehicleDto.RegInfo.MailPostalCode)) model.OwnerMailAddress += (", " + _vehicleDto.RegInfo.MailPostalCode);
                                    if (!StringUtil.isEmptyTrim(_vehicleDto.RegInfo.MailJur)) model.OwnerMailAddress += (", " + _vehicleDto.RegInfo.MailJur);
                                    model.VehDtlYear = _vehicleDto.Year;
                                    model.VehDtlMake = _vehicleDto.Make;
                                    model.VehDtlModel = _vehicleDto.Model;
                                    model.VehicleStatus = _vehicleDto.Status + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHSTAT", _vehicleDto.Status, webContext.UserLanguagePref);
                                    // DateTime.MinValue marks an unset insurance expiry and is
                                    // shown as an empty string. Any other date is formatted with
                                    // DateFormat.
                                    model.InsuranceExpiryDate = _fleet.InsExpDt == DateTime.MinValue ? "" : _fleet.InsExpDt.ToString(DateFormat);
                                    model.InsuranceComName = _fleet.InsuranceComName;
                                    model.IftaAcctNbr = _fleet.IftaAcctNbr;
                                    model.LcsPlateStatus = ((_vehicleDto.LcsPlateInfo != null) ? _vehicleDto.LcsPlateInfo.Status : null);
                                    model.StkrType = " ";
                                    model.OwnerRin = Convert.ToInt32(_vehicleDto.Rin);
                                    // A new plate is required only when plate info is present and
                                    // its NewPlateInd is exactly "Y". A missing plate record
                                    // counts as not required.
                                    if (_vehicleDto.LcsPlateInfo != null && _vehicleDto.LcsPlateInfo.NewPlateInd == "Y")
                                    {
                                        model.IsNewPlateRequired = true;
                                    }
                                    else
                                    {
                                        model.IsNewPlateRequired = false;
                                    }

                                    model.ExistingPlate = "";
                                    model.PhxVehIdHField = _vehicleDto.SystemVin.ToString();
                                    // The renewal button flag is set false once a vehicle has been
                                    // loaded, and the raw plate info object is kept on the model
                                    // for later steps.
                                    ViewData[buttonPrefix + Buttons.Renewal] = false;
                                    model.lcsPlateInfo = _vehicleDto.LcsPlateInfo;
                                }
                            }
                        }
                        // _errors holds the result of the LCS cross-check. When that result
                        // contains errors, IRPACC36 is appended to the same local collection.
                        if (Constants.AppUtil.extractErrors(_errors) != null)
                        {
                            _errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC36));
                        }
                    }
                }
            }
            // _postAction is assigned nowhere else, so every path ends by rendering the
            // VehicleDetails view with the model, filled or not.
            if (_postAction == null)
            {
                _postAction = View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), model);
            }
            return _postAction;
        }

        /// <summary>
        /// Returns 'axle' value if the bodyStyle is not a Truck-Tractor else returns undefined (empty string)
        /// </summary>
        /// <param name="axle">number of axles</param>
        /// <param name="bodyStyle">body style code</param>
        private string LoadCombineAxle(string axle, string bodyStyle)
        {
            // The result starts empty and is replaced only in the non-"TT" branch. A blank axle
            // therefore returns "" and writes no ViewData flag.
            string _JSonAxle = string.Empty;
            if (StringUtil.isNotBlank(axle))
            {
                // The body style comparison ignores case. For example, ("3","tt") returns "" and
                // flags VehDtlCombinedAxles false, while ("3","SB") returns "3" and flags it true.
                if (StringUtil.equalsIgnoreCase(bodyStyle, "TT"))
                {
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.VehDtlCombinedAxles).ToString()] = false;
                    axle = string.Empty;
                }
                else
                {
                    ViewData[_VehicleDetailsVMHelper.cIdForController((DTO.VehicleDetailsVM a) => a.VehDtlCombinedAxles).ToString()] = true;
                    _JSonAxle = axle;
                }
            }
            // The returned value comes from _JSonAxle alone, not from the axle parameter, so
            // clearing axle in the "TT" branch has no effect on the result.
            return _JSonAxle;
        }

        #endregion
    }
}
