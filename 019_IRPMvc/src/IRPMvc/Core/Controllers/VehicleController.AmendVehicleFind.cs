/*
 * Looks up one vehicle of the current fleet for amendment from a single search field and fills the
 * VehicleDetails view model for it. The one filled field, with its letter code, drives a
 * supplement check and then one of three registration queries, chosen by the IRP function and
 * action held in webContext. A found registration is mapped onto the model, its comments are
 * loaded and the plate-disposition field is switched on or off. For some functions the vehicle is
 * then fetched again through the UIC connector, and each stored attribute is compared with the
 * returned one: a difference overwrites the model field and adds an IRPACC27 message. Messages go
 * to two places, the local appErrors and the controller's errors collection. The local ones are
 * merged into errors at the end, after inspection data and webContext errors are added.
 */
namespace IRPMvc.Core.Controllers
{
    using global::Utility.Core.MVC;
    using global::Utility.Core.Extensions;
    using global::Utility.Core.Models.Fleet;
    using global::Utility.Standard.Dto.IRP;
    using global::Utility.Core.Models.Vehicle;
    using global::Utility.Standard.Util;
    using global::Utility.Standard.Vo.Enterprise;
    using global::Utility.Standard.Resources;
    using global::Utility.Core.Models.Comments;
    using global::Utility.Core.Util;
    using global::Utility.Standard.Dto.UIC;
    using global::Utility.Standard.Dto.UIC.LCS;
    using IRPServiceLayer.Standard;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.Extensions.Options;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static global::Utility.Standard.Util.Constants;
    using static global::Utility.Standard.Util.ControllerConstants;

    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Finds the vehicle to amend by exactly one of VIN, plate number, unit number or system VIN and fills the
        /// VehicleDetails page with its registration details and comments.
        /// For CVF, CVN and AFT (or RWC/CMB with a CVF supplement) the vehicle is compared with the licensing system
        /// and every differing attribute is taken over and reported. Inspection data is added when that interface is available.
        /// </summary>
        /// <param name="vehicleDetailsVM">The search input and the view model to fill.</param>
        /// <returns>The VehicleDetails view.</returns>
        private ActionResult VehicleDetails_AmendVehicleFind(VehicleDetailsVM vehicleDetailsVM)
        {
            // This stays null on every path that reaches the end, so the result is the
            // VehicleDetails view. The only other exit is the early return when CopyVIN is not
            // alphanumeric.
            ActionResult actionResult = null;
            // When model validation fails, no search is made and the view is returned with the
            // posted values and their validation errors.
            if (ModelState.IsValid)
            {
                // Clearing ModelState makes the view render the values set on the model below
                // rather than the posted ones, because ASP.NET Core HTML helpers prefer ModelState
                // entries over model properties.
                ModelState.Clear();
                // cnt counts the filled search fields. The tmp values keep the raw inputs for the
                // previous-year reinstatement query. lst collects the trimmed inputs in the order
                // V, T, U, S, and searchCriteria joins their letters. For example, VIN and unit
                // number both filled give cnt 2 and searchCriteria "VU".
                int cnt = 0;
                string tmpVIN = "";
                string tmpPlate = "";
                string tmpUnitNo = "";
                string tmpSysVin = "";
                List<string> lst = new List<string>();
                string searchCriteria = string.Empty;
                // These hold the trimmed value and letter of the last filled field. They are read
                // only when cnt is 1, so they then describe the single input.
                string LowerCodeFleetType = "";
                string strInputTypeOfVeh = "";
                // appErrors gathers this method's messages and is added to the controller's errors
                // only at the end. sesContext is reused for the comment query.
                AppErrors appErrors = new AppErrors();
                SessionContext sesContext = webContext.ToSessionContext();

                // When isPageBlank reports false, IRPVEH005 goes straight to errors and no search
                // or final merge takes place.
                if (!isPageBlank(vehicleDetailsVM))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH005)));
                    errors.addAppErrors(appErrors);

                }
                else
                {
                    // Both flags are read after the lookup to decide whether PlateDisposition is
                    // enabled. Resetting them here means only the current lookup can turn that
                    // field on.
                    vehicleDetailsVM.IsUseExistingPlate = false;
                    vehicleDetailsVM.IsNewPlateRequired = false;
                    // Each of the four blocks below handles one input the same way: it counts it,
                    // keeps the raw value, adds the trimmed value to lst and appends its letter.
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehVIN))
                    {
                        cnt += 1;
                        tmpVIN = vehicleDetailsVM.ChangeVehVIN;
                        lst.Add((StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehVIN)));
                        searchCriteria = searchCriteria + "V";

                        LowerCodeFleetType = vehicleDetailsVM.ChangeVehVIN.Trim();
                        strInputTypeOfVeh = "V";
                       
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehPlateNo))
                    {
                        cnt += 1;
                        searchCriteria = searchCriteria + "T";
                        tmpPlate = vehicleDetailsVM.ChangeVehPlateNo;
                        lst.Add((StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehPlateNo)));

                        LowerCodeFleetType = vehicleDetailsVM.ChangeVehPlateNo.Trim();
                        strInputTypeOfVeh = "T";

                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehUnitNo))
                    {
                        cnt += 1;
                        tmpUnitNo = vehicleDetailsVM.ChangeVehUnitNo;
                        lst.Add((StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehUnitNo)));
                        searchCriteria = searchCriteria + "U";
                        LowerCodeFleetType = vehicleDetailsVM.ChangeVehUnitNo.Trim();
                        strInputTypeOfVeh = "U";
                    }
                    if (!StringUtil.isBlank(vehicleDetailsVM.ChangeVehSystemVin))
                    {
                        cnt += 1;
                        tmpSysVin = vehicleDetailsVM.ChangeVehSystemVin;
                        lst.Add((StringUtil.trimToEmpty(vehicleDetailsVM.ChangeVehSystemVin)));
                        searchCriteria = searchCriteria + "S";
                        LowerCodeFleetType = vehicleDetailsVM.ChangeVehSystemVin.Trim();
                        strInputTypeOfVeh = "S";
                    }
                    // Exactly one search field must be filled. None gives GEN1104 and two or more
                    // give IRPVEH007. In both cases dt stays null, so the lookup, comparison and
                    // inspection steps are skipped.
                    if (cnt == 0)
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104)));
                    }
                    else if (cnt > 1)
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH007)));
                    }
                    else if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {

                        // The supplement query uses the fleet keys from webContext plus the single
                        // trimmed input and its letter.
                        VehicleSupplementDto vehSuppDto = _vehicleSupplementDao.getVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, LowerCodeFleetType, strInputTypeOfVeh);
                        RegistrantDto dt = null;
                        // A supplement whose service type is CVF, CVN or AVE (case-insensitive)
                        // blocks the amendment with IRPVEH157. dt then stays null, so neither the
                        // comparison nor the inspection step runs.
                        if (vehSuppDto != null && StringUtil.equalsIgnoreCaseOr(vehSuppDto.getSrvcTypeInd(), new string[] { "CVF", "CVN", "AVE" }))
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH157)));
                        }
                        else
                        {


                            // The registration query depends on the function. RWC uses the renewal
                            // query, an AVE "VEHICLE REINSTATEMENT" uses the reinstatement
                            // queries, and every other function uses fetchActiveRegDetails with
                            // its last argument false.
                            if (webContext.IrpFunction == "RWC")
                            {
                                dt = _iVehicleQueryService.fetchActiveRegDetailsRenewal(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, lst, searchCriteria);
                            }
                            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AVE") && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                            {
                                // When the current-year reinstatement query finds nothing, the
                                // previous-year query is tried. It takes -1 in the month position,
                                // the raw untrimmed inputs and the supplement number instead of
                                // lst and searchCriteria.
                                dt = _iVehicleQueryService.GetRegDetailsForVehicleReinstatement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, lst, searchCriteria);
                                if (dt == null)
                                    dt = _iVehicleQueryService.GetRegDetailsForVehicleReinstatementForPreviousYear(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, -1, tmpVIN, tmpPlate, tmpUnitNo, webContext.SupplementNbr);

                            }

                            else
                            {
                                dt = _iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, lst, searchCriteria, false);
                            }

                            // When no registration is found, IRPVEH000 is reported. dt stays null,
                            // which later skips the comparison and inspection steps.
                            if (dt == null)
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH000)));
                            }
                            else
                            {

                                // For CVN, the HVUT fields are filled using the keys of the found
                                // registration, not those from webContext.
                                if (webContext.IrpFunction == "CVN")
                                {
                                    fillHVUTforCVN(vehicleDetailsVM: vehicleDetailsVM, AccountNo: dt.AccountNo, FleetNo: dt.FleetNo, FltExpCcYy: dt.FlExpCcYy, FltExpMm: dt.FltExpMm, SupNo: dt.SupNo, VehId: dt.VehicleID);
                                }
                                // A registration with status "SUS" is reported but not mapped onto
                                // the model. IRPVEH221 gets the trimmed VIN, the account, the
                                // fleet padded to three digits, the expiry year and the month
                                // padded to two digits. For example, fleet 7 and month 3 appear as
                                // "007" and "03".
                                if (dt.RegStsCd == "SUS")
                                {
                                    VehicleDto vo = _iVehicleQueryService.fetchVehicleDetails(dt.getVehId());

                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH221), vo.VIN.Trim(), dt.getAccountNo(), dt.getFleetNo().ToString("000"), dt.getFltExpCcYy(), dt.getFltExpMm().ToString("00")), true));
                                    // This packs the search for later reuse as
                                    // "values,criteria,VIN". For example, lst ["1ABC"], criteria
                                    // "V" and VIN "XYZ" give "1ABC,V,XYZ".
                                    vehicleDetailsVM.typeOfParameterWirhValue = string.Join(",", lst) + "," + searchCriteria + "," + vo.VIN.Trim();
                                    vehicleDetailsVM.VehDtlVin = vo.VIN.Trim();
                                }
                                else
                                {
                                    // The registrant is mapped onto the model together with lst
                                    // and searchCriteria. The VehDtlVin checked next is the result
                                    // of that mapping.
                                    registrantToVehicleDetails(vehicleDetailsVM, _iVehicleQueryService, dt, true, appErrors, lst, searchCriteria);

                                    // Comments are loaded only when the mapping produced a VIN.
                                    if (dt != null && !StringUtil.isBlank(vehicleDetailsVM.VehDtlVin))
                                    {
                                        List<CommentDtoVO> comments = _iCommentQueryService.getCommentDtosForIRP(sesContext, dt.VehicleID, "VEH", -1);
                                        // With no comments, commentsVM1 is left as it was.
                                        // Otherwise a fresh "VEH" comment model is built and its
                                        // placeholder list is replaced by the converted comments.
                                        if (comments.Count > 0)
                                        {
                                            vehicleDetailsVM.commentsVM1 = new CommentsVM()
                                            {
                                                editComment = new CommentsModel()
                                                {
                                                    commentType = "VEH"
                                                },
                                                CommentList = new List<CommentsModel>()
                                            };
                                            vehicleDetailsVM.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(comments).ToVMs();
                                        }
                                    }

                                    // A reinstatement adds the GEN6025 message with the mapped
                                    // VIN. Every other function clears ExistingPlate instead.
                                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AVE") && StringUtil.equalsIgnoreCase(webContext.Action, "VEHICLE REINSTATEMENT"))
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(global::Utility.Standard.Util.Constants.ErrorMessages.GEN6025, vehicleDetailsVM.VehDtlVin));
                                    }

                                    else
                                    {
                                        vehicleDetailsVM.ExistingPlate = string.Empty;
                                    }
                                }
                            }

                            // The ValueDict entry, keyed by the generated id of PlateDisposition,
                            // is set true or false from the two plate flags. When it is false the
                            // value is also emptied, so a stale disposition is not shown. This
                            // also runs when no registration was found, and then the flags are
                            // still false.
                            if (vehicleDetailsVM.IsUseExistingPlate || vehicleDetailsVM.IsNewPlateRequired)
                            {
                                ValueDict[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PlateDisposition).ToString()] = true;
                            }
                            else
                            {
                                ValueDict[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.PlateDisposition).ToString()] = false;
                                vehicleDetailsVM.PlateDisposition = "";
                            }
                        }
                        // The comparison runs whenever a registration was found and the function
                        // qualifies. That includes a "SUS" registration, because dt is not null
                        // then either. It is skipped when the supplement check blocked the lookup.
                        if (dt != null && (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CVF", "CVN", "AFT" })
                              || (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "CMB" }) && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))))
                        {

                            // This default object is replaced only when the connector returns a
                            // response.
                            LcsVehicleDto lcsVehicle = new LcsVehicleDto();
                            // The comparison uses the vehicle as stored under the highest
                            // supplement of this registration. When no supplement row exists, the
                            // whole comparison is skipped.
                            VehicleSupplementDto validate = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(dt.getAccountNo(), dt.getFleetNo(), dt.getFltExpCcYy(), dt.getFltExpMm(), dt.getVehId());
                            if (validate != null)
                            {
                                VehicleDto vehDetails = _iVehicleQueryService.fetchVehicleDetails(dt.VehicleID, validate.SeqNo);
                                // The fleet is read with the account, fleet and expiry values now
                                // on the model, converted from their string form.
                                FleetDto fleetDtoDetails = _iFleetQueryService.getFleet(StringUtil.ConvertToInt(vehicleDetailsVM.AccountNo), StringUtil.ConvertToShort(vehicleDetailsVM.FleetNo), StringUtil.ConvertToShort(vehicleDetailsVM.ExpirationYear), StringUtil.ConvertToShort(vehicleDetailsVM.ExpirationMonth));
                                int isCombination = 0;
                                string checkCondition = string.Empty;
                                // The alphanumeric check on CopyVIN applies only to fleets whose
                                // CMV type is not intrastate. A failure adds IRPVEH006 and returns
                                // at once, so appErrors is not merged into errors and the
                                // inspection step does not run.
                                if (StringUtil.isNotBlank(vehicleDetailsVM.CopyVIN) && !StringUtil.equalsIgnoreCase(fleetDtoDetails.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                                {
                                    if (!StringUtil.isAlphanumeric(vehicleDetailsVM.CopyVIN.Trim()))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH006));
                                        return View(DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
                                    }
                                }
                                // isCombination counts the available identifiers, and
                                // checkCondition keeps the last one counted. CopyVIN alone gives 1
                                // and "Vin", and a system id alone gives 1 and "SystemVin". Both
                                // give 2, and then no request is sent and nothing is compared.
                                if (StringUtil.isNotBlank(vehicleDetailsVM.CopyVIN))
                                {
                                    isCombination++;
                                    checkCondition = "Vin";
                                }
                                if (StringUtil.isNotBlank(vehDetails.getPhoenixVehId().ToString()))
                                {
                                    isCombination++;
                                    checkCondition = "SystemVin";
                                }
                                UICInput input = null;
                                UICOutput lcsOutput = null;
                                // With no identifier, GEN1104 is reported and lcsOutput stays
                                // null.
                                if (isCombination == 0)
                                {
                                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104));

                                }
                                else if (isCombination == 1)
                                {
                                    // CopyUnitNo is trimmed when it has text, and left unchanged
                                    // otherwise.
                                    vehicleDetailsVM.CopyUnitNo = StringUtil.isNotBlank(vehicleDetailsVM.CopyUnitNo) ? vehicleDetailsVM.CopyUnitNo.Trim() : vehicleDetailsVM.CopyUnitNo;
                                    // The request always carries the vehicle's system id with an
                                    // empty plate; the vin is sent only when CopyVIN was counted,
                                    // and searchCriteria reflects which input was counted.
                                    LcsGetVehicleRegInfoRequest parameterDto = new LcsGetVehicleRegInfoRequest
                                    {
                                        plate = new String(""),
                                        systemVin = Convert.ToInt32(vehDetails.getPhoenixVehId()),
                                        vin = checkCondition == "Vin" ? vehicleDetailsVM.CopyVIN.Trim() : string.Empty,
                                        searchCriteria = checkCondition
                                    };

                                    // The request goes to the GetVehicleRegInfo operation of
                                    // VELLENOService under the current user id.
                                    input = new UICInput
                                    {
                                        ParameterDto = parameterDto,
                                        InterfaceName = "VELLENOService",
                                        UNAME = webContext.UserId,
                                        OperationName = "GetVehicleRegInfo"
                                    };
                                    lcsOutput = _iUICConnectorQueryService.execute(input, webContext.ToSessionContext());
                                }
                                    // lcsOutput is null unless exactly one identifier was counted,
                                    // and then nothing below runs.
                                    if (lcsOutput != null)
                                    {
                                        // Messages returned by the interface are added to errors
                                        // together with IRPVEH280. The response is still compared
                                        // afterwards.
                                        if (Constants.AppUtil.extractMessages(lcsOutput.AppErrors) != null)
                                        {
                                            errors.addAppErrors(lcsOutput.AppErrors);
                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH280));
                                        }

                                        if (lcsOutput.ResponseDto != null)
                                        {
                                            lcsVehicle = (LcsVehicleDto)lcsOutput.ResponseDto;
                                            if (lcsVehicle != null)
                                            {
                                                // appErrors now refers to the collection that
                                                // CheckingWithLcsSystem returns. The inspection step
                                                // and the final merge add to that collection.
                                                appErrors = CheckingWithLcsSystem(lcsVehicle);

                                                // Each check below compares the stored value with
                                                // the returned one, trimmed and ignoring case. When
                                                // they differ, the model field takes the returned
                                                // value and IRPACC27 gets the field label twice plus
                                                // the new value. For axles, the combined-axle value
                                                // is also recomputed from the new axles and the
                                                // current body style.
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.Axles.ToString().Trim(), lcsVehicle.Axles.Trim()))
                                                {
                                                    vehicleDetailsVM.VehDtlAxles = lcsVehicle.Axles;
                                                    vehicleDetailsVM.VehDtlCombinedAxles = LoadCombineAxle(vehicleDetailsVM.VehDtlAxles, vehicleDetailsVM.VehDtlBodyStyle);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblAxles, AppResources.lblAxles, lcsVehicle.Axles }));
                                                }
                                                // Coded fields are shown as "code - description",
                                                // with the description looked up in the code table
                                                // for the user's language.
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.LcsBodyType.Trim(), lcsVehicle.BodtType.Trim()))
                                                {
                                                    vehicleDetailsVM.LcsBodyType = lcsVehicle.BodtType + " - " + _iCodeTableQueryService.getCodeTableDesc("LBDYSTYL", lcsVehicle.BodtType, webContext.UserLanguagePref);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblVehType, AppResources.lblVehType, lcsVehicle.BodtType }));
                                                }
                                                // The hidden body-style field always takes the
                                                // returned body type, whether or not it differs.
                                                vehicleDetailsVM.BodyStyleHField = lcsVehicle.BodtType;
                                                // Brand is not compared when the stored brand is
                                                // "-". A null returned brand leaves the field empty
                                                // but is still reported.
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.LcsVehicleBrand.Trim(), lcsVehicle.Brand) && (!vehDetails.LcsVehicleBrand.Trim().Equals("-")))
                                                {
                                                    vehicleDetailsVM.VehicleBrand = (lcsVehicle.Brand != null) ? lcsVehicle.Brand + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHBRAND", lcsVehicle.Brand, webContext.UserLanguagePref) : string.Empty;

                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblVehicleBrand, AppResources.lblVehicleBrand, lcsVehicle.Brand }));
                                                }
                                                // Only the first three characters of the returned
                                                // colour are compared. For example, "BLUE" is
                                                // compared as "BLU" and null as an empty string. The
                                                // model, however, shows the full returned code.
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.Color.Trim(), ((lcsVehicle.Colour ?? string.Empty).PadRight(3).Substring(0, 3).Trim())))
                                                {
                                                    vehicleDetailsVM.VehDtlColor = lcsVehicle.Colour + " - " + _iCodeTableQueryService.getCodeTableDesc("COLOUR", lcsVehicle.Colour, webContext.UserLanguagePref);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblColour, AppResources.lblColour, lcsVehicle.Colour }));
                                                }
                                                // The stored weight is a number rendered with
                                                // ToString and compared as text with the returned
                                                // string.
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.UnladenWeight.ToString().Trim(), lcsVehicle.EmptyWeight.Trim()))
                                                {
                                                    vehicleDetailsVM.VehDtlUnladenWeight = lcsVehicle.EmptyWeight;
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblUnladenWeight, AppResources.lblUnladenWeight, lcsVehicle.EmptyWeight }));
                                                }
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.FuelTypeInd.Trim(), lcsVehicle.FuelType.Trim()))
                                                {
                                                    vehicleDetailsVM.VehDtlFuleType = lcsVehicle.FuelType + " - " + _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", lcsVehicle.FuelType, webContext.UserLanguagePref);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblFuelType, AppResources.lblFuelType, lcsVehicle.FuelType }));
                                                }
                                                // The plate is taken over without comparison and
                                                // becomes null when no plate information is
                                                // returned. The permit number is filled only when
                                                // the model has none.
                                                vehicleDetailsVM.PlatNo = lcsVehicle.LcsPlateInfo?.Plate;
                                                if (string.IsNullOrEmpty(vehicleDetailsVM.PermitNo1))
                                                {
                                                    vehicleDetailsVM.PermitNo1 = lcsVehicle.PermitNbr;
                                                }
                                                // On a VIN mismatch the page keeps the stored VIN.
                                                // IRPACC27 shows the licensing-system VIN and
                                                // IRPACC67 the kept one. Nothing is reported when
                                                // IsVELLENOAvailable is "N".
                                                if (!(StringUtil.equalsIgnoreCase(vehDetails.VIN.Trim(), lcsVehicle.Vin.Trim())))
                                                {
                                                    if (!(_utilSettings.IsVELLENOAvailable == "N"))
                                                    {
                                                        vehicleDetailsVM.VehDtlVin = vehDetails.VIN;
                                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblVin, AppResources.lblVin, lcsVehicle.Vin }));

                                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC67, new[] { vehDetails.VIN }));

                                                    }
                                                }
                                                // The title jurisdiction is always set to the
                                                // description of the base jurisdiction.
                                                vehicleDetailsVM.VehDtlTitleJurisdiction = _iCodeTableQueryService.getJurisDescription(Constants.UtilSettings.BaseJuris);


                                                // Owner name and operating-as name are compared with
                                                // the registrant row dt, not with the stored
                                                // vehicle.
                                                if (!StringUtil.equalsIgnoreCase(dt.OwnerName.Trim(), lcsVehicle.RegInfo.Name.Trim()))
                                                {
                                                    vehicleDetailsVM.OwnerDtlName = lcsVehicle.RegInfo.Name;
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.txtOwner, AppResources.txtOwner, lcsVehicle.RegInfo.Name }));
                                                }
                                                if (!StringUtil.equalsIgnoreCase(dt.OperatingAs.Trim(), lcsVehicle.RegInfo.OperatingAs))
                                                {
                                                    vehicleDetailsVM.DbaName = lcsVehicle.RegInfo.OperatingAs;
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblOperatingAs, AppResources.lblOperatingAs, lcsVehicle.RegInfo.OperatingAs }));
                                                }
                                                //VELLENO - Address


                                                McsIrRegOwnerAddrDto addrDtoP = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", dt.RegID);
                                                // The physical ("P") and mailing ("M") addresses of
                                                // the registration are read. Each block below runs
                                                // only when its stored address exists.
                                                McsIrRegOwnerAddrDto addrDtoM = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", dt.RegID);

                                                // The physical address text is rebuilt from the
                                                // returned parts, joined with ", ". For example, "1
                                                // Main St", "Town", "A1A" and "X1" give "1 Main St,
                                                // Town, A1A, X1". If the first line is empty, the
                                                // text starts with the separator of the next part.
                                                // Each differing part is reported under the
                                                // owner-address label.
                                                if (addrDtoP != null)
                                                {
                                                    vehicleDetailsVM.OwnerAddress = string.Empty;
                                                    if (!StringUtil.isEmpty(lcsVehicle.RegInfo.AddrLine1))
                                                    {
                                                        vehicleDetailsVM.OwnerAddress += lcsVehicle.RegInfo.AddrLine1;
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.AddrLine1.Trim(), addrDtoP.AddrLine1.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblOwnerAddr, AppResources.lblAddressLine1, lcsVehicle.RegInfo.AddrLine1 }));
                                                        }
                                                    }
                                                    if (!StringUtil.isEmpty(lcsVehicle.RegInfo.City))
                                                    {
                                                        vehicleDetailsVM.OwnerAddress += (", " + lcsVehicle.RegInfo.City);
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.City.Trim(), addrDtoP.City.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblOwnerAddr, AppResources.lblCity, lcsVehicle.RegInfo.City }));
                                                        }
                                                    }
                                                    if (!StringUtil.isEmpty(lcsVehicle.RegInfo.PostalCode))
                                                    {
                                                        vehicleDetailsVM.OwnerAddress += (", " + lcsVehicle.RegInfo.PostalCode);
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.PostalCode, addrDtoP.Zip))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblOwnerAddr, AppResources.lblPostalZipCode, lcsVehicle.RegInfo.PostalCode }));

                                                        }
                                                    }
                                                    if (!StringUtil.isEmpty(lcsVehicle.RegInfo.Jur))
                                                    {
                                                        vehicleDetailsVM.OwnerAddress += (", " + lcsVehicle.RegInfo.Jur);
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.Jur.Trim(), addrDtoP.Jur.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblOwnerAddr, AppResources.lblJurisdiction, lcsVehicle.RegInfo.Jur }));
                                                        }
                                                    }
                                                }
                                                // The mailing address is built the same way, but
                                                // parts that are only whitespace are skipped here.
                                                if (addrDtoM != null)
                                                {
                                                    vehicleDetailsVM.OwnerMailAddress = string.Empty;
                                                    if (!StringUtil.isEmptyTrim(lcsVehicle.RegInfo.MailAddrLine1))
                                                    {
                                                        vehicleDetailsVM.OwnerMailAddress += lcsVehicle.RegInfo.MailAddrLine1;
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.MailAddrLine1.Trim(), addrDtoM.AddrLine1.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblMailingAddress, AppResources.lblAddressLine1, lcsVehicle.RegInfo.MailAddrLine1 }));
                                                        }
                                                    }

                                                    if (!StringUtil.isEmptyTrim(lcsVehicle.RegInfo.MailCity))
                                                    {
                                                        vehicleDetailsVM.OwnerMailAddress += (", " + lcsVehicle.RegInfo.MailCity);
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.MailCity.Trim(), addrDtoM.City.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblMailingAddress, AppResources.lblCity, lcsVehicle.RegInfo.MailCity }));
                                                        }
                                                    }

                                                    if (!StringUtil.isEmptyTrim(lcsVehicle.RegInfo.MailPostalCode))
                                                    {
                                                        vehicleDetailsVM.OwnerMailAddress += (", " + lcsVehicle.RegInfo.MailPostalCode);
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.MailPostalCode.Trim(), addrDtoM.Zip.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblMailingAddress, AppResources.lblPostalZipCode, lcsVehicle.RegInfo.MailPostalCode }));

                                                        }
                                                    }

                                                    if (!StringUtil.isEmptyTrim(lcsVehicle.RegInfo.MailJur))
                                                    {
                                                        vehicleDetailsVM.OwnerMailAddress += (", " + lcsVehicle.RegInfo.MailJur);
                                                        if (!StringUtil.equalsIgnoreCase(lcsVehicle.RegInfo.MailJur.Trim(), addrDtoM.Jur.Trim()))
                                                        {
                                                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblMailingAddress, AppResources.lblJurisdiction, lcsVehicle.RegInfo.MailJur }));
                                                        }
                                                    }

                                                }




                                                // COMPARE - VALUES
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.getModelCcYy().Trim(), lcsVehicle.Year.Trim()))
                                                {
                                                    // Year, make, model and status follow the same
                                                    // overwrite-and-report pattern as the fields above.
                                                    vehicleDetailsVM.VehDtlYear = lcsVehicle.Year;
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblYear, AppResources.lblYear, lcsVehicle.Year }));
                                                }
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.getModelMakeInd().Trim(), lcsVehicle.Make.Trim()))
                                                {
                                                    vehicleDetailsVM.VehDtlMake = lcsVehicle.Make;
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblMake, AppResources.lblMake, lcsVehicle.Make }));
                                                }
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.ModelModelInd.Trim(), lcsVehicle.Model))
                                                {
                                                    vehicleDetailsVM.VehDtlModel = lcsVehicle.Model;
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblModel, AppResources.lblModel, lcsVehicle.Model }));
                                                }
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.LcsVehicleStatus.Trim(), lcsVehicle.Status.Trim()))
                                                {
                                                    vehicleDetailsVM.VehicleStatus = lcsVehicle.Status + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHSTAT", lcsVehicle.Status, webContext.UserLanguagePref);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblvehicleStats, AppResources.lblvehicleStats, lcsVehicle.Status }));
                                                }
                                                // Insurance expiry and insurer are copied from the
                                                // fleet only when the model has none, with the date
                                                // in Constants.DateFormat. The IFTA account always
                                                // comes from the fleet.
                                                vehicleDetailsVM.InsuranceExpiryDate = StringUtil.isBlank(vehicleDetailsVM.InsuranceExpiryDate) ? fleetDtoDetails.InsExpDt.ToString(Constants.DateFormat) : vehicleDetailsVM.InsuranceExpiryDate;
                                                vehicleDetailsVM.InsuranceComName = StringUtil.isBlank(vehicleDetailsVM.InsuranceComName) ? fleetDtoDetails.InsuranceComName : vehicleDetailsVM.InsuranceComName;
                                                vehicleDetailsVM.IftaAcctNbr = fleetDtoDetails.IftaAcctNbr;
                                                // The hidden system-id field is set only when the
                                                // returned id differs from the stored one.
                                                if (!vehDetails.getPhoenixVehId().Equals(lcsVehicle.SystemVin))
                                                {
                                                    vehicleDetailsVM.PhxVehIdHField = lcsVehicle.SystemVin.ToString();
                                                }
                                                vehicleDetailsVM.LcsPlateStatus = lcsVehicle.LcsPlateInfo?.Status;
                                                vehicleDetailsVM.StkrType = " ";
                                                // The RIN is compared as text. A null returned RIN
                                                // never matches, and Convert.ToInt32 turns it into
                                                // 0.
                                                if (!dt.OwnerRin.ToString().Equals(lcsVehicle.Rin))
                                                {
                                                    vehicleDetailsVM.OwnerRin = Convert.ToInt32(lcsVehicle.Rin);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblOwnerRin, AppResources.lblOwnerRin, lcsVehicle.Rin }));
                                                }
                                                // A missing cylinder count is treated as "0" for the
                                                // comparison, and Convert.ToInt16 turns null into 0.
                                                if (!StringUtil.equalsIgnoreCase(vehDetails.CylindersN.ToString(), lcsVehicle.Cylinders == null ? "0" : lcsVehicle.Cylinders))
                                                {
                                                    vehicleDetailsVM.Cylinders = Convert.ToInt16(lcsVehicle.Cylinders);
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC27, new[] { AppResources.lblCylinders, AppResources.lblCylinders, lcsVehicle.Cylinders }));
                                                }

                                                // Old permit and deletion date are taken over
                                                // unconditionally. ExistingPlate is cleared and the
                                                // Retrieve button is disabled once a comparison has
                                                // been done.
                                                vehicleDetailsVM.OldVehCurrentPermitNo = lcsVehicle.LcsPlateInfo?.OldPermitNo;
                                                vehicleDetailsVM.OldVehDeletionDate = lcsVehicle.LcsPlateInfo?.OldValEndDate;
                                                vehicleDetailsVM.ExistingPlate = "";
                                                ButtonDict[buttonPrefix + Buttons.Retrieve.ToString()] = false;

                                            }



                                        }
                                    }
                            }
                        }
                        // Inspection data is added only when that interface is available and a
                        // registration was found. The inspection fee is cleared for every function
                        // except RWC before the fees are validated.
                        if (Constants.InterfacesAvailable.IsVIDInspectionInterfaceAvailable && dt != null)
                        {
                            fillFieldsWithVIDInspection(vehicleDetailsVM, ref appErrors, true);
                            if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                            {
                                vehicleDetailsVM.InspectionFee = "";
                            }
                            appErrors.addAppErrors(validateInspectionFeesOfVehicle(_iVehicleQueryService,dt, vehicleDetailsVM));
                        }
                    }
                    // Errors already held in webContext are copied message by message into
                    // appErrors, so they appear with this page's messages.
                    if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
                    {

                        if (webContext.AppErrors.Get().IrpError.Length > 0)
                        {
                            for (int i = 0; i < webContext.AppErrors.Get().IrpError.Length; i++)
                            {
                                appErrors.addAppError(webContext.AppErrors.Get().IrpError[i].Message);
                            }
                        }
                    }
                    // appErrors is merged into errors only when it holds messages or errors.
                    if (Constants.AppUtil.extractMessages(appErrors) != null || Constants.AppUtil.extractErrors(appErrors) != null)
                    {
                        errors.addAppErrors(appErrors);
                    }
                }
            }
            if (actionResult == null)
            {
                // Every path that reaches this point returns the VehicleDetails view with the
                // model as filled above.
                actionResult = View(DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
            }
            return actionResult;
        }
    }
}
