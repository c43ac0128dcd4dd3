/*
 * Fills the permit-details view model for the IRP permit screens. fillFieldsWithVinDecoder sends
 * the VIN to a decoder interface through the UIC connector. It copies the decoded vehicle into the
 * model and enables or disables the fee-calculation button through disablePropList. FillMainPnl
 * builds the main panel from the client DTO, the session context and any existing permit
 * supplement and permit records. When there is no supplement, it may call FillDefaultModel to
 * compute a permit number, a duration, an expiry date and a single fee row. FillAddress maps
 * client addresses into fixed physical and mailing slots, and returnPermitDetails renders the
 * result.
 */
using GenOutbound.Standard.UICService.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.VINDecoder;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;


using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Log = Serilog.Log;
using Utility.Core.Models.Permit;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Utility.Core.Models.VinDecoder;

namespace EntMvc.Core.Controllers;
public partial class IRPPermitController : BaseController
{
    /// <summary>
    /// Results reach the caller through the model, the two ref arguments, ModelState and
    /// disablePropList. isVehicleFound is set to false only when the decoder is not configured or
    /// the VIN is blank; in the other paths it is either set to true or left at its incoming value.
    /// </summary>
    private void fillFieldsWithVinDecoder(PermitDetailsVM model, ref Boolean isVehicleFound, ref AppErrors appErrors)
    {
        // Decoding is skipped unless both a decoder client type is configured and the model has a
        // non-blank VIN; the else branch handles that case.
        if (StringUtil.isNotBlank(Constants.UtilSettings.VinDecoderClientType) && StringUtil.isNotBlank(model.VIN))
        {
            DecodeVINRequestDto decodeVINRequestDto = new DecodeVINRequestDto()
            {
                VIN = model.VIN,
                Context = webContext.ToSessionContext()
            };
            // The connector receives the decode request identified by these interface and
            // operation names, with the current user as UNAME.
            UICInput uicInput = new UICInput()
            {
                ParameterDto = decodeVINRequestDto,
                InterfaceName = "VINDecoder",
                OperationName = "DecodeVIN",
                UNAME = webContext.UserId,
                Enitity = String.Empty
            };
            UICOutput uicOutput = null;
            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());

            // When the connector returns null, nothing changes: isVehicleFound keeps its incoming
            // value and the fee button state is left as it was.
            if (uicOutput != null)
            {
                // This branch is taken when the output carries errors. They are merged into the
                // caller's appErrors, yet the returned vehicles are still inspected.
                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                {
                    appErrors.addAppErrors(uicOutput.AppErrors);

                    DecodeVINResponseDto decodeVINResponseDto = (DecodeVINResponseDto)uicOutput.ResponseDto;
                    if (decodeVINResponseDto.VehicleVos != null && decodeVINResponseDto.VehicleVos.Count > 0)
                    {
                        // The disposition check looks only at the first vehicle and is
                        // case-insensitive. A cancelled, revoked or suspended registration blanks
                        // BodyType and VIN so they cannot be used, and the fee-calculation button
                        // is disabled.
                        if (StringUtil.equalsIgnoreCaseOr(decodeVINResponseDto.VehicleVos[0].RegDisposition, new string[] { "Cancelled", "Revoked", "Suspended" }))
                        {
                            model.BodyType = null;
                            model.VIN = null;
                            disablePropList[buttonPrefix + Buttons.BtnCalcFees.ToString()] = true;
                        }
                        // Found is reported only if the accumulated appErrors, checked after the
                        // merge above, hold no errors.
                        if (Constants.AppUtil.extractErrors(appErrors) == null) isVehicleFound = true;
                    }
                }
                else
                {
                    // Messages that extractString finds in the output are copied into ModelState
                    // so the view can show them; they are not added to appErrors.
                    if (Constants.AppUtil.extractString(uicOutput.AppErrors) != null)
                    {
                        _CoreUtil.setModelErrors(uicOutput.AppErrors, this.ModelState);
                    }

                    // The response is cast directly, so it must be a DecodeVINResponseDto.
                    DecodeVINResponseDto decodeVINResponseDto = (DecodeVINResponseDto)uicOutput.ResponseDto;
                    if (decodeVINResponseDto.VehicleVos != null && decodeVINResponseDto.VehicleVos.Count > 0)
                    {
                        isVehicleFound = true;
                        // Only the first vehicle fills the model, even when several are returned;
                        // the rest are offered through the popup below.
                        DecodeVINResponseDto.VehicleVo vehicleVo = decodeVINResponseDto.VehicleVos[0];
                        model.BodyType = vehicleVo.BodyStyleInd;
                        // Errors already present in the caller's appErrors cause the decoded data
                        // to be discarded, so BodyType is cleared right after being set and VIN is
                        // cleared too.
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            model.BodyType = null;
                            model.VIN = null;
                        }
                        else
                        {
                            model.VIN = vehicleVo.VIN;
                            model.modelYear = vehicleVo.ModelCCYY;

                            // The make list is reloaded before matching. Make is reset to empty so
                            // that a make with no match in the list leaves the field blank rather
                            // than stale.
                            loadMakeDdl(model);
                            model.Make = String.Empty;

                            // For a CT base jurisdiction, list items are matched on the text
                            // before the first hyphen. For example, item text "ABC - Sample"
                            // matches ModelMakeInd "abc", and that item's Value becomes both Make
                            // and PermitDtlMakeCd.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                            {
                                if (model.CdTblMake != null && model.CdTblMake.Exists(a => StringUtil.equalsIgnoreCase(a.Text.Split('-')[0].Trim(), vehicleVo.ModelMakeInd)))
                                {
                                    List<SelectListItem> CdTblMakeSelected = model.CdTblMake.Where(a => StringUtil.equalsIgnoreCase(a.Text.Split('-')[0].Trim(), vehicleVo.ModelMakeInd)).ToList();
                                    // Where().ToList() never yields null, and the Exists check
                                    // above guarantees at least one element, so index 0 is
                                    // present.
                                    if (CdTblMakeSelected != null)
                                    {
                                        model.Make = CdTblMakeSelected[0].Value;
                                        model.PermitDtlMakeCd = CdTblMakeSelected[0].Value;
                                    }
                                }
                            }
                            else
                            {
                                // Other jurisdictions compare list values directly with the
                                // decoder's make code. The decoder's own string is stored, so its
                                // casing may differ from the list value it matched.
                                if (model.CdTblMake != null && model.CdTblMake.Exists(a => StringUtil.equalsIgnoreCase(a.Value, vehicleVo.ModelMakeInd)))
                                {
                                    model.Make = vehicleVo.ModelMakeInd;
                                }
                            }
                        }
                        // When several vehicles decode from one VIN, all of them are rendered into
                        // the shared popup partial as an HTML string. .Result blocks synchronously
                        // until the render completes.
                        if (decodeVINResponseDto.VehicleVos.Count > 1) 
                        {
                            VinDecoderVM vinDecoderVM = new VinDecoderVM();
                            vinDecoderVM.VinDecoderResponseDtos = decodeVINResponseDto.VehicleVos;
                            model.IsShowVinDecoderModalPopup = true;
                            model.VinDecoderModalPopupContent = this.RenderViewAsync("~/Views/Shared/PartialView/" + ControllerConstants.DisplayPage.VinDecoderModalPopup.ToString() + ".cshtml", vinDecoderVM, true).Result;
                        }
                    }
                    // In the no-error branch the fee button is enabled whether or not any vehicle
                    // came back.
                    disablePropList[buttonPrefix + Buttons.BtnCalcFees.ToString()] = false;
                }
            }
        }
        else
        {
            // The model is placed in ViewData so the view still has it when decoding is skipped.
            ViewData.Model = model;
            isVehicleFound = false;
        }
    }

    /// <summary>
    /// Always returns the shared PermitDetails view with the given model; the IsPostBack test has
    /// an empty body and changes nothing.
    /// </summary>
    private ActionResult returnPermitDetails(PermitDetailsVM model)
    {
        if (!IsPostBack)
        {
        }

        return View("~/Views/Permit/PermitDetails.cshtml", model);
    }

    
    /// <summary>
    /// Seeds one "P" and one "M" slot so the list always holds both, even when the client has no
    /// addresses. Each client address replaces the slot of the same type, and addresses of any
    /// other type are dropped. With duplicate types, the last one wins, because it matches the slot
    /// the earlier one already replaced.
    /// </summary>
    private void FillAddress(PermitDetailsVM model, EntClientDto entClientDto)
    {
        List<EntClientAddressDto> entClientAddressDto = entClientDto.address;
        model.Addressess = new List<AddressVM>();
        AddressVM P = new AddressVM();
        P.AddressType = "P";
        model.Addressess.Add(P);
        AddressVM M = new AddressVM();
        M.AddressType = "M";
        model.Addressess.Add(M);

        foreach (EntClientAddressDto AddressDto in entClientAddressDto)
        {
            AddressVM smallVM = new AddressVM();
            smallVM.AddrLine1 = AddressDto.addrlineOne;
            smallVM.AddrLine2 = AddressDto.addrlineTwo;
            smallVM.City = AddressDto.city;
            smallVM.Country = AddressDto.country;
            smallVM.County = AddressDto.county;
            smallVM.Zip = AddressDto.zip;
            smallVM.AddressType = AddressDto.addrType;
            smallVM.Jur = AddressDto.juris;
            for (int i = 0; i < model.Addressess.Count; i++)
            {
                if (model.Addressess[i].AddressType == smallVM.AddressType)
                {
                    model.Addressess[i] = smallVM;
                    break;
                }
            }
            // AttnTo is set after insertion but still shows, because the list slot holds the same
            // object reference.
            smallVM.AttnTo = AddressDto.AttnTo;
        }
    }
    /// <summary>
    /// Reassigning model only rebinds the local parameter. The caller sees the changes only if
    /// setModelFromEntClientDto returns the same instance it was given.
    /// </summary>
    private void FillMainPnl(WebSessionContext webContext, EntClientDto entClientDto, PermitDetailsVM model)
    {
        AppErrors appErrors = new AppErrors();
        // Filling Hidden and InternalWidget
        model = setModelFromEntClientDto(webContext, entClientDto, model);
        int acct = Convert.ToInt32(webContext.AccountNumber);
        int fleet = webContext.FleetNumber;
        int fleetExp = webContext.FleetExpCcYy;// FleetExpCcyy
        int extFleetExp = webContext.ExtFleetExpCcYy;  // ExtFleetExpCcYy
        int supNbr = 0;
        supNbr = webContext.SupplementNbr;
        // The transaction type is always "INDIVIDUAL" here, whatever path follows.
        model.TransactionType = String.Format("{0}", "INDIVIDUAL");
        // A TBT permit shows the old vehicle beside the new one. The old VIN, unit, plate and
        // owner come from the session's old VIN and old fleet expiry, and make and year come from
        // the first vehicle found for that VIN.
        if (StringUtil.equalsIgnoreCase(model.PermitType, "TBT"))
        {
            List<VehicleDto> smallVehDtos = _searchVehForPermitQuery.getVehicleDtoByVinOrPlateNo(webContext.OldVinId, String.Empty, String.Empty);
            RegistrantDto regDto = _searchVehForPermitQuery.fetchActiveRegDetails(Convert.ToInt32(model.Can), webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, new List<string>() { webContext.OldVinId }, "V", false);
            if (regDto != null)
            {
                model.OVIN = webContext.OldVinId;
                model.OUnitNbr = regDto.UnitNo;
                model.OPlate = regDto.PlateNbr;
                model.OOwnerTxt = regDto.OwnerName;
            }
            if (smallVehDtos.Count > 0)
            {
                model.OMake = smallVehDtos[0].ModelMakeInd;
                model.OYear = smallVehDtos[0].ModelCCYY;
            }
            // Loads the physical ("P") and mailing ("M") owner address records for the supplement
            // under the old fleet expiry year.
            McsPmtOwnerAddrDto ownAdrDtoFrom = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(Convert.ToInt32(model.Can), Convert.ToInt16(webContext.OldFleetExpCcYy), StringUtil.ConvertToShort((supNbr).ToString()), Convert.ToChar("P"));
            McsPmtOwnerAddrDto ownAdrDtoTo = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(Convert.ToInt32(model.Can), Convert.ToInt16(webContext.OldFleetExpCcYy), StringUtil.ConvertToShort((supNbr).ToString()), Convert.ToChar("M"));
            string sAddr = String.Empty;
            string dAddr = String.Empty;
            if (ownAdrDtoFrom != null)
            {
                if (!StringUtil.isEmpty(ownAdrDtoFrom.AddrLine1)) sAddr = sAddr + ownAdrDtoFrom.AddrLine1;
                if (!StringUtil.isEmpty(ownAdrDtoFrom.AddrLine2)) sAddr = sAddr + ownAdrDtoFrom.AddrLine2;
                if (!StringUtil.isEmpty(ownAdrDtoFrom.City)) sAddr = sAddr + ", " + ownAdrDtoFrom.City;
                if (!StringUtil.isEmpty(ownAdrDtoFrom.Zip)) sAddr = sAddr + " , " + Constants.AppUtil.convertZipCode(ownAdrDtoFrom.Zip, ownAdrDtoFrom.Jur);
                if (!StringUtil.isEmpty(ownAdrDtoFrom.Jur)) sAddr = sAddr + ", " + ownAdrDtoFrom.Jur;
                if (!StringUtil.isEmpty(ownAdrDtoFrom.County)) sAddr = sAddr + ", " + ownAdrDtoFrom.County;
            }
            if (ownAdrDtoTo != null)
            {
                if (!StringUtil.isEmpty(ownAdrDtoTo.AddrLine1)) dAddr = dAddr + ownAdrDtoTo.AddrLine1;
                if (!StringUtil.isEmpty(ownAdrDtoTo.AddrLine2)) dAddr = dAddr + ownAdrDtoTo.AddrLine2;
                if (!StringUtil.isEmpty(ownAdrDtoTo.City)) dAddr = dAddr + ", " + ownAdrDtoTo.City;
                if (!StringUtil.isEmpty(ownAdrDtoTo.Zip)) dAddr = dAddr + " , " + Constants.AppUtil.convertZipCode(ownAdrDtoTo.Zip, ownAdrDtoTo.Jur);
                if (!StringUtil.isEmpty(ownAdrDtoTo.Jur)) dAddr = dAddr + ", " + ownAdrDtoTo.Jur;
                if (!StringUtil.isEmpty(ownAdrDtoTo.County)) dAddr = dAddr + ", " + ownAdrDtoTo.County;
                // Only the mailing string includes AttnTo; the physical string never does.
                if (!StringUtil.isEmpty(ownAdrDtoTo.AttnTo)) dAddr = dAddr + ", " + ownAdrDtoTo.AttnTo;
            }
            model.OOwnerPAdd = sAddr;
            model.OOwnerMAdd = dAddr;
        }

        // Normalises the scan choice: a blank value becomes "N", and any non-blank value, even
        // "N", becomes "Y".
        if (StringUtil.isBlank(model.scanDocumentNowOrLater))
        {
            model.scanDocumentNowOrLater = "N";
        }
        else
        {
            model.scanDocumentNowOrLater = "Y";
        }

        // A supplement found by account, fleet expiry year, fleet and supplement number means an
        // existing permit is being shown. When none is found, the else branch prepares a new
        // permit with defaults.
        PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitSuppDto(acct, fleetExp, fleet, supNbr);

        if (permitSuppDto != null)
        {
            // The permit lookup uses the extended fleet expiry year rather than fleetExp.
            PermitDto permitDto = _PermitQueryService.getPermitDto(permitSuppDto.getStartPermitNbr(), permitSuppDto.getPermitType(), extFleetExp, acct, supNbr);
            if (StringUtil.equalsIgnoreCaseOr(permitSuppDto.getPermitType(), new String[] { "TBT", "UWT"}))
            {
                List<McsDocumentRelIrpDto> documents = new List<McsDocumentRelIrpDto>();
                List<CommentDtoVO> comments = new List<CommentDtoVO>();
                // Documents and comments are fetched only for UWT; a TBT permit keeps the empty
                // lists, so no document section is filled.
                if (permitSuppDto.PermitType != "TBT")
                {
                    documents = _DocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, 0, (int)webContext.FleetExpCcYy, 0, permitSuppDto.SupNo, 0, permitSuppDto.PermitType);
                    comments = _CommentQueryService.getCommentDtosForIRP(webContext.ToSessionContext(), 0, permitSuppDto.PermitType, 0);
                }
                if (documents.Count > 0)
                {
                    FillDocumentSection(documents, model);
                }
                // Without a permit record, both dates become DateTime.MinValue converted with the
                // current culture.
                model.EffDate = Convert.ToString((permitDto != null ? permitDto.getPermitEffDate() : DateTime.MinValue));
                model.ExpDate = Convert.ToString((permitDto != null ? permitDto.getPermitExpDate() : DateTime.MinValue));
                // The detailed permit block is filled only when the supplement's trip-permit flag
                // is "S".
                if (permitDto != null && StringUtil.equalsIgnoreCaseOr(permitSuppDto.getTripPermit(),new String[] { "S"}))
                {
                    model.Can = StringUtil.ConvertToInt(permitDto.getCan().ToString());
                    model.RegistrantTypeID =entClientDto.regType == null ? String.Empty : entClientDto.regType;
                    model.TripPermit =StringUtil.equalsIgnoreCase(permitSuppDto.getTripPermit(), "G") ? "Permitting Service" : "Individual";
                    // PermitType becomes a display string of the form "code - full name", which no
                    // longer equals the bare code used in comparisons elsewhere.
                    model.PermitType =string.Format("{0} - {1}", permitDto.getPermitType().Trim(), GetPermitFullName(permitDto.getPermitType().Trim()));
                    model.PermittingPerson = permitDto.Requestor;
                    model.Lessee = permitDto.Lessor;
                    // The same address building as the TBT block above, but keyed by the permit
                    // record's own account, fleet expiry year and supplement number.
                    McsPmtOwnerAddrDto ownAdrDtoFrom = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(permitDto.Can, Convert.ToInt16(permitDto.FleetExpCcyy), Convert.ToInt16(permitDto.SupNo), Convert.ToChar("P"));
                     McsPmtOwnerAddrDto ownAdrDtoTo = _PermitSuppQueryService.getMcsPmtOwnerAddrDto(permitDto.Can, Convert.ToInt16(permitDto.FleetExpCcyy), Convert.ToInt16(permitDto.SupNo),Convert.ToChar("M"));
                    string sAddr = String.Empty;
                    string dAddr = String.Empty;
                    if (ownAdrDtoFrom != null)
                    {
                        if (!StringUtil.isEmpty(ownAdrDtoFrom.AddrLine1)) sAddr = sAddr + ownAdrDtoFrom.AddrLine1;
                        if (!StringUtil.isEmpty(ownAdrDtoFrom.AddrLine2)) sAddr = sAddr + ownAdrDtoFrom.AddrLine2;
                        if (!StringUtil.isEmpty(ownAdrDtoFrom.City)) sAddr = sAddr + ", " + ownAdrDtoFrom.City;
                        if (!StringUtil.isEmpty(ownAdrDtoFrom.Zip)) sAddr = sAddr + " , " + Constants.AppUtil.convertZipCode(ownAdrDtoFrom.Zip, ownAdrDtoFrom.Jur);
                        if (!StringUtil.isEmpty(ownAdrDtoFrom.Jur)) sAddr = sAddr + ", " + ownAdrDtoFrom.Jur;
                        if (!StringUtil.isEmpty(ownAdrDtoFrom.County)) sAddr = sAddr + ", " + ownAdrDtoFrom.County;
                    }
                    if (ownAdrDtoTo != null)
                    {
                        if (!StringUtil.isEmpty(ownAdrDtoTo.AddrLine1)) dAddr = dAddr + ownAdrDtoTo.AddrLine1;
                        if (!StringUtil.isEmpty(ownAdrDtoTo.AddrLine2)) dAddr = dAddr + ownAdrDtoTo.AddrLine2;
                        if (!StringUtil.isEmpty(ownAdrDtoTo.City)) dAddr = dAddr + ", " + ownAdrDtoTo.City;
                        if (!StringUtil.isEmpty(ownAdrDtoTo.Zip)) dAddr = dAddr + " , " + Constants.AppUtil.convertZipCode(ownAdrDtoTo.Zip, ownAdrDtoTo.Jur);
                        if (!StringUtil.isEmpty(ownAdrDtoTo.Jur)) dAddr = dAddr + ", " + ownAdrDtoTo.Jur;
                        if (!StringUtil.isEmpty(ownAdrDtoTo.County)) dAddr = dAddr + ", " + ownAdrDtoTo.County;
                        if (!StringUtil.isEmpty(ownAdrDtoTo.AttnTo)) dAddr = dAddr + ", " + ownAdrDtoTo.AttnTo;
                    }
                    model.OwnerPhyAddr = sAddr;
                    model.OwnerMailAddr = dAddr;
                    model.IdentificationDetails = permitDto.IdentificationDetails;
                    // IDViewed is true only for an exact "Y"; any other value, including null or
                    // "y", gives false.
                    model.IDViewed = permitDto.IdViewed == "Y" ? true : false;
                }
            }
            appErrors = new AppErrors();
            // A non-blank EDC code is replaced by its DELTYPE description in the user's preferred
            // language.
            if (!StringUtil.isEmptyTrim(model.EDC ?? string.Empty)) model.EDC = _CodeTableQueryService.getCodeTableDesc("DELTYPE", model.EDC, webContext.UserLanguagePref);
        }
        else
        {
            // Without a supplement, the expiry comes from the session's supplement description. An
            // unladen-weight permit expires 9 days after today, and a breakdown permit expires 14
            // days after the model's effective date.
            if (webContext.SupplementDesc == "IRPUNLADENWGTPERMIT")
            {
                model.ExpDate = StringUtil.DateToString(DateTime.Today.AddDays(9));
            }
            else if (webContext.SupplementDesc == "TEMPORARY BREAKDOWN PERMIT")
            {
                DateTime permEffDate = StringUtil.ConvertToDateTime(model.EffDate);
                DateTime permExpDate = permEffDate.AddDays(14);
                model.ExpDate = StringUtil.DateToString(permExpDate);
            }
            // The vendor flag forces the permit type to HSP before defaults are filled.
            // FillDefaultModel then clears ExpDate, overriding any expiry set just above.
            if (model.VendorF)
            {
                model.PermitType = "HSP";
                FillDefaultModel(webContext, model);
            }
            else
            {
                if (StringUtil.equalsIgnoreCase(model.PermitType, "HMP"))
                {
                    FillDefaultModel(webContext, model);
                }
            }
        }
    }
    /// <summary>
    /// The fee type code comes from the permit type, the vendor flag and "NPMT". That code selects
    /// the admin fee record that later supplies the single fee row.
    /// </summary>
    private void FillDefaultModel(WebSessionContext webContext, PermitDetailsVM model)
    {
        CdSrvcFeeTypeDto cdSrvcFeeTypeDto = null;
        String retVal = _permitSupFeeQueryService.getFeeTypeByPermitType(model.PermitType, String.Empty, model.VendorF, "NPMT");
        cdSrvcFeeTypeDto = _CodeTableQueryService.FetchRecordByAdminFeeType(retVal);
        // A permit number is built only when both the session number and the type are present. It
        // is the type code, then the session number passed through PadNumbers with width 7, then
        // the last two digits of the current year.
        if (StringUtil.isNotBlank(webContext.PermitNo) && StringUtil.isNotBlank(model.PermitType)) model.PermitNo = string.Format("{0}{1}{2}", model.PermitType, StringUtil.PadNumbers(webContext.PermitNo, 7), DateTime.Now.ToString("yy"));
        CdPmtTypeDto[] permitTypes = _PermitQueryService.getPermitTypes(String.Empty).ToArray();
        if (permitTypes != null && permitTypes.Count() > 0)
        {
            // The match on the permit-type code is exact and case-sensitive. An unknown type
            // leaves Duration, HdnDurationInDays and NumberOfPermits unchanged.
            CdPmtTypeDto permitType = permitTypes.FirstOrDefault(p => p.PermitType == model.PermitType);
            if (permitType != null)
            {
                model.Duration = permitType.DurationType;//Duration Type
                model.HdnDurationInDays = permitType.Duration;//Duration
                model.NumberOfPermits = "1"; //# of Permit always 1
            }
        }
        model.ExpDate = String.Empty;
        // An HMP permit expires on 31 December of its effective year. The day-month order follows
        // the jurisdiction: "31/12/" for Canadian, "12/31/" otherwise. The first six characters of
        // EffDate are swapped for that prefix, so "04/09/YYYY" becomes "12/31/YYYY". An EffDate
        // shorter than six characters throws ArgumentOutOfRangeException.
        if (StringUtil.equalsIgnoreCase(model.PermitType, "HMP"))
        {
            string monthDay = String.Empty;
            if (Constants.IsCanadianJurisdiction)
            {
                monthDay = string.Format("{0}{1}{2}{3}", "31", "/", "12", "/");
            }
            else
            {
                monthDay = string.Format("{0}{1}{2}{3}", "12", "/", "31", "/");
            }
            model.ExpDate = string.Format("{0}{1}", monthDay, model.EffDate.Substring(monthDay.Length, model.EffDate.Length - monthDay.Length));
        }
        decimal feeAmt = 0;
        model.FeeDetailRows = new List<PermitDetailsVM.FeeDetailRow>();
        PermitDetailsVM.FeeDetailRow row1 = new PermitDetailsVM.FeeDetailRow();

        // Without a fee record, FeeDetailRows stays empty and TotalAmtDue is left unchanged. With
        // one, the amount is formatted through FEES_DISPLAY_FORMAT and parsed back, giving the
        // displayed precision, while OriginalFeeAmount keeps the raw value.
        if (cdSrvcFeeTypeDto != null)
        {
            feeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt;
            row1.FeeCode = cdSrvcFeeTypeDto.FeeGlCd;
            row1.FeeAmount = StringUtil.ConvertToDecimal(feeAmt.ToString(Constants.FEES_DISPLAY_FORMAT));
            row1.OriginalFeeAmount = cdSrvcFeeTypeDto.SrvcFeeAmt;
            row1.FeeDescription = cdSrvcFeeTypeDto.CdDesc;
            row1.SrvFeeType = cdSrvcFeeTypeDto.SrvcFeeType;
            row1.WaiveF = false;
            row1.TotalDue = StringUtil.ConvertToDecimal(feeAmt.ToString(Constants.FEES_DISPLAY_FORMAT));
            model.TotalAmtDue = StringUtil.ConvertToDecimal(feeAmt.ToString(Constants.FEES_DISPLAY_FORMAT));
            model.FeeDetailRows.Add(row1);
        }
    }
    /// <summary>
    /// Asks the permit query service whether the session's location ID is a vendor location and
    /// returns its answer unchanged.
    /// </summary>
    private bool CheckForVendorLocation(WebSessionContext webContext)
    {
        bool retVal = false;
        retVal = _PermitQueryService.CheckForVendorLocation(webContext.LocId);
        return retVal;
    }

    
}
