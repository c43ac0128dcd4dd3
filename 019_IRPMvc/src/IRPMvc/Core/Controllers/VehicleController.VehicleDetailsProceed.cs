/*
 * Validates a vehicle-details submission in two stages and chooses which page comes back. The
 * first stage runs server validation, an optional E12 inquiry, plate, parking-fee and
 * supplement-state checks, and then CVIEW USDOT and PRISM lookups. The lookup results are held in
 * a local list and later sorted into blocking errors, warnings or override candidates. When
 * nothing blocks, the VEHICLE_INTERMEDIATE view is chosen, and that choice triggers the second
 * stage: document-status rules, county and permit credit checks, change detection for RWC with
 * CVF, and reformatting of the weight group label. Every stage reads and appends to the
 * controller-level errors collection. It also depends on webContext and on an
 * "overrideAuthenticatorVM" entry in RouteData, which must already be set, so the order of the
 * steps decides which messages survive to the page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using IRPMvc.Core;
using IRPMvc.Core.Controllers;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.DependencyInjection;
using Unity;
using Unity.Resolution;
using Utility;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Core.MVC;
using AppResources = Utility.Standard.Resources.AppResources;
using Constants = Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using StringUtil = Utility.Standard.Util.StringUtil;
using AppError = Utility.Standard.Util.AppError;
using AppErrors = Utility.Standard.Util.AppErrors;

using Utility.Standard;

using Microsoft.AspNetCore.Mvc;


namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        //VehicleController.cs
        private ActionResult VehicleDetails_Proceed(VehicleDetailsVM model)
        {
            // Stays null until a branch picks a view; any path that leaves it null falls back to
            // VEHICLE_DETAILS just before the intermediate-page checks.
            ActionResult viewResult = null;
            // Server validation runs first so that the ModelState and errors checks below already
            // see its results.
            VehicleDetails_ServerValidate(model);

            // Converted once and reused for every service validate and UIC connector call below.
            Utility.Standard.Util.SessionContext sCtx = webContext.ToSessionContext();
            // Starts true so that, when no overridable message turns up, the intermediate view is
            // still chosen; it is set to false only when an internal user has overridable messages
            // and has not yet authenticated an override.
            bool IsOverride = true;
            // Holds CVIEW and PRISM results apart from errors, so each can be routed to blocking,
            // warning or override handling before it is merged.
            AppErrors appErrors = new AppErrors();

            // Gets the last-added timestamp if present, otherwise the last-update timestamp,
            // otherwise an empty string; with the added value blank and the update value set, the
            // update value is used.
            string plateRegAddedTS = null;
            // Cleared only by the permanent-registration-added-today rule below, which skips the
            // E12 inquiry.
            bool isCallForCviewRequired = true;

            if (model.LastRegAddedTS != null && model.LastRegAddedTS != "")
            {
                plateRegAddedTS = model.LastRegAddedTS;
            }
            else
            {
                plateRegAddedTS = (model.LastRegUpdateTS != null && model.LastRegUpdateTS != "") ? model.LastRegUpdateTS : "";
            }


            // The comparison below is plain string equality against today in dd/MM/yyyy form, so a
            // timestamp only matches when it uses exactly that format with no time part.
            string currentDate = System.DateTime.Now.ToString("dd/MM/yyyy");
            // A cc_permanent value of "Y" (any case) together with a registration added today
            // turns off the E12 inquiry for this submission.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(model.cc_permanent, "Y") && plateRegAddedTS == currentDate)
            {
                isCallForCviewRequired = false;
            }

            // The E12 inquiry is attempted only while ModelState is valid and no blocking error is
            // recorded.
            if (ModelState.IsValid && Constants.AppUtil.extractErrors(errors) == null)
            {
                // External users get the inquiry for the six listed functions; for RWC it
                // additionally requires VehSupp to be AVE or CVF, and every other listed function
                // calls it unconditionally.
                if (!webContext.IsInternal && (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "CVF", "CVN", "RTG", "RWC" })))
                {
                    if (isCallForCviewRequired)
                    {
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
                        {
                            if (StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "AVE", "CVF" }))
                            {
                                CallE12Inquiry(model);
                            }
                        }
                        else
                        {
                            CallE12Inquiry(model);
                        }
                    }
                }
                else if (webContext.IsInternal && (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "AXT", "CVF", "CVN", "RTG", "RWC", "AAC", "AFL", "CMB", "XFF" })))
                {
                    // Still honours the same-day permanent-registration skip computed above.
                    if (isCallForCviewRequired)
                        CallE12Inquiry(model);
                }
            }


            // The same check is repeated so that anything the E12 inquiry records in ModelState or
            // errors stops the rest of the validation and sends control to the else branch.
            if (ModelState.IsValid && Constants.AppUtil.extractErrors(errors) == null)
            {
                // ModelState and errors are emptied and then refilled only with the messages
                // carried in webContext.AppErrors, so every check below starts from that set.
                ModelState.Clear();
                errors.clear();
                errors.addAppErrors(webContext.AppErrors.Get());
                IVehicleQueryService _ivehicleService = this._iVehicleQueryService;
                List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentDtoList = model.commentsVM1 == null ? new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>() : model.commentsVM1.getCommentList();

                //Fetch Fleet Details 
                Utility.Standard.Dto.IRP.FleetDto fleetinfo = this._iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
                // For a tear indicator, the new expiry is the later of the supplement effective
                // date and today, plus NoOfDays minus one. With a past effective date and NoOfDays
                // of 30 this gives today plus 29 days, and if the fleet expires sooner, IRPVEH314
                // is added.
                if (model.IsTearIndicator)
                {
                    // The fleet expiry is built from its year, month and day parts, so the fleet
                    // lookup must have returned a fleet with valid date parts.
                    DateTime fltExpDate = new DateTime((int)fleetinfo.FltExpYear, (int)fleetinfo.FltExpMonth, (int)fleetinfo.FltExpDay);
                    DateTime suppExpDate = StringUtil.ConvertToDateTime(model.SuppEffectiveDate).Date >= System.DateTime.Now.Date ? StringUtil.ConvertToDateTime(model.SuppEffectiveDate).Date : System.DateTime.Now.Date;
                    DateTime neworiginalExpDate = suppExpDate.AddDays(Convert.ToInt32(model.NoOfDays) - 1);

                    if (neworiginalExpDate > fltExpDate)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH314));
                    }
                }

                // Only intrastate fleets get the actual-distance suffix check and the vehicle
                // notification check.
                if (webContext.IsIntrastateFleet)
                {
                    // The suffix check applies when the desired weight is at least 62000, the
                    // distance type is "A", the actual distance has not been confirmed, and the
                    // function is neither EOD nor AUD.
                    if (StringUtil.ConvertToInt(model.VehDtlMaxDesiredWeight) >= 62000 && model.Distance != null && model.DistanceType != null && StringUtil.equalsIgnoreCase(model.DistanceType, "A") && !model.ActualDistConfirmation && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "EOD", "AUD" }))
                    {

                        // The configured value is a comma-separated list of suffixes, and a
                        // distance ending with any one of them raises IRPMLG75.
                        List<string> distanceEndsValue = Constants.DistanceEndsValueForActual.Split(',').ToList<string>();
                        bool isWarning = false;

                        // The flag passed to AppError is true for AAC, AFL, AVE, AXV and RWC, and
                        // for CMB only when VehSupp is AVE; every other function passes false.
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AAC", "AFL", "AVE", "AXV", "RWC" }) || (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CMB" }) && StringUtil.equalsIgnoreCase(webContext.VehSupp, "AVE")))
                        {
                            isWarning = true;
                        }

                        if (distanceEndsValue.Any(x => model.Distance.EndsWith(x)))
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG75), isWarning));
                        }
                    }
                    // Notification results are added for every intrastate fleet, whether or not
                    // the distance check fired.
                    errors.addAppErrors(this._iSupplementQueryService.VerifiyVehicleNotification(StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToShort(model.FleetNo), model.VehDtlVin, webContext.IsInternal));
                }

                // Converting Model to VehicleDto,VehicleSupplementDto and RegistrantDto
                Utility.Standard.Dto.IRP.VehicleDto vehicleDto = MainPanelToVehicleDto(model);
                // These three DTOs, built from the posted model, feed the duplicate-plate check,
                // the service validation and the factory-price lookup below.
                Utility.Standard.Dto.IRP.VehicleSupplementDto vehicleSupplementDto = MainPnlToSuppDto(model);
                Utility.Standard.Dto.IRP.RegistrantDto registrantDto = MainPnlToRegistrantDto(model);
                // The four field validators each add their own messages, and none of them stops
                // the ones after it.
                errors.addAppErrors(this.ValidateIftaAccountNumber(model.IftaAcctNbr));
                errors.addAppErrors(ValidateVehicleStatus(model.VehicleStatus));
                errors.addAppErrors(this.ValidateCombinedAxles(model));
                errors.addAppErrors(this.ValidateInsuranceExpiryDate(model.InsuranceExpiryDate));

                // Duplicate-plate check: runs only when a plate number was entered and the
                // function is not AXV.
                if (!StringUtil.isBlank(registrantDto.getPlateNbr()))
                {
                    if (!(StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV")))
                    {
                        // Loads every vehicle entry on the same account, fleet, expiry and
                        // supplement number so that their plates can be compared with the one
                        // entered.
                        Utility.Standard.Dto.IRP.VehicleSupplementDto[] vehicleSuppDtoArray = this._iVehicleQueryService.fetchVehicleSuppDetails(
                                    vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(),
                                    vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(),
                                     vehicleSupplementDto.getSupNo());
                        // Each entry costs two more service lookups, one for its registrant and
                        // one for its vehicle.
                        for (int i = 0; i < vehicleSuppDtoArray.Length; i++)
                        {
                            Utility.Standard.Dto.IRP.RegistrantDto registrant1Dto = (this._iVehicleQueryService.fetchRegistrantDetails(vehicleSuppDtoArray[i].getRegId()));
                            Utility.Standard.Dto.IRP.VehicleDto vehicleDtoSupp = this._iVehicleQueryService.fetchVehicleDetails(vehicleSuppDtoArray[i].getVehId(), vehicleSuppDtoArray[i].getSeqNo());
                            if (registrant1Dto != null && !StringUtil.isBlank(registrant1Dto.getPlateNbr()))
                            {
                                // A clash needs a different trimmed VIN, the same trimmed plate
                                // and a service type other than DEV; for example, VIN A with plate
                                // "X1" against VIN B with plate "X1 " matches after trimming.
                                if ((StringUtil.trimToEmpty(vehicleDto.getVin()) != StringUtil.trimToEmpty(vehicleDtoSupp.getVin())) && (StringUtil.trimToEmpty(registrantDto.getPlateNbr()) == StringUtil.trimToEmpty(registrant1Dto.getPlateNbr())) && !StringUtil.equalsIgnoreCase(vehicleSuppDtoArray[i].getSrvcTypeInd(), "DEV"))
                                {
                                    AppError appError = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH155));
                                    errors.addAppError(appError);
                                    // Stops at the first clash so IRPVEH155 is added only once.
                                    break;
                                }
                            }
                        }
                    }
                }

                // Parking-fee rule: with base jurisdiction DC and function CVF, CVN or XFF, or
                // with VehSupp CVF, the entered fee must equal the fee on the latest supplement of
                // the active registration; in every other case any positive fee is rejected.
                if ((StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC") && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CVF", "CVN", "XFF" })) || StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF")) //for CVF and DC
                {
                    List<string> vinList = new List<string>();
                    Utility.Standard.Dto.IRP.VehicleSupplementDto vehSuppParking = null;
                    Utility.Standard.Dto.IRP.RegistrantDto activeRegDetails = null;
                    // The active-registration lookup takes a list of VINs, here only the vehicle
                    // being edited.
                    vinList.Add(model.VehDtlVin);
                    // XFF looks the vehicle up under the old fleet number, RWC under the old
                    // expiry year, and every other function under the current fleet and expiry.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "XFF" }))
                    {
                        activeRegDetails = this._iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber),
                    webContext.OldFleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, vinList, "V", false);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC" }))
                    {
                        activeRegDetails = this._iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber),
                   webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.FleetExpMm, vinList, "V", false);
                    }
                    else
                    {
                        activeRegDetails = this._iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber),
                     webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, vinList, "V", false);
                    }

                    // With no active registration, vehSuppParking stays null and no parking-fee
                    // comparison is made.
                    if (activeRegDetails != null)
                    {
                        vehSuppParking = _ivehicleService.fetchVehicleSupplementWithMaxSupNbr(activeRegDetails.AccountNo,
                            activeRegDetails.FleetNo, activeRegDetails.getFltExpCcYy(), activeRegDetails.FltExpMm, activeRegDetails.getVehId());
                    }
                    // The stored fee is compared with the entered text converted to decimal, and a
                    // mismatch adds IRPVEH444 naming the VIN and the entered fee.
                    if (vehSuppParking != null && !vehSuppParking.ParkingFee.Equals(StringUtil.ConvertToDecimal(model.ParkingFee)))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH444, new[] { model.VehDtlVin, model.ParkingFee }));
                    }
                }
                else
                {
                    // Outside the cases above, a fee is not allowed at all, so any converted value
                    // above zero adds IRPVEH444.
                    if (StringUtil.ConvertToDecimal(model.ParkingFee) > 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH444, new[] { model.VehDtlVin, model.ParkingFee }));
                    }
                }

                Utility.Standard.Dto.IRP.OldVehicleDto vehicleFactOemDto = null;
                // The current supplement is fetched only to read its state indicator for the
                // update check.
                Utility.Standard.Dto.IRP.SupplementDto supplementDto = this._iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                if (model.ForUpdateChk && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), new string[] { "F", "I" })) //check for supp_state_ind = 'F' or supp_state_ind = 'I'
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH133));
                }
                else if ((webContext.IrpFunction == "AXV")) //when handling the AXV Vehicle transaction if any
                {
                    // AXV validation uses the overload that also takes an old-vehicle DTO built
                    // from the same model and passes an empty string as the last argument.
                    vehicleFactOemDto = MainPnlToOldVehicleDto(model);
                    errors.addAppErrors(_ivehicleService.validate(vehicleFactOemDto, vehicleDto, registrantDto, vehicleSupplementDto, sCtx, model.ForUpdateChk ? "Y" : "N", string.Empty));
                    // A new-plate flag of "Y" on the supplement DTO marks the model as needing a
                    // new plate, and the plate-return document rule below depends on that.
                    if (vehicleSupplementDto.NewPlateF == "Y")
                    {
                        model.IsNewPlateRequired = true;
                    }

                    // Plate-return rules apply only when the setting is on: a return date after
                    // today adds IRPVEH289; document status "N" with a new plate required, or
                    // status "C" with no return date, adds IRPVEH290.
                    if (Constants.IsPlateReturnDate)
                    {
                        DateTime tempPlateReturnDate = StringUtil.ConvertToDateTime(model.plateReturnDate);
                        if (tempPlateReturnDate.Date > System.DateTime.Today)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH289, new[] { AppResources.lblPlateReturnDate }));
                        }
                        if (model.PlateReturndoc == "N" && model.IsNewPlateRequired)
                        { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH290, new[] { AppResources.lblplatereturndocument })); }
                        else if (model.PlateReturndoc == "C" && model.plateReturnDate == null)
                        { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH290, new[] { AppResources.lblPlateReturnDate })); }
                    }
                }
                else
                {
                    // Every other function is validated with the overload that receives the
                    // caller's IP address as its last argument.
                    errors.addAppErrors(_ivehicleService.validate(vehicleDto, registrantDto, vehicleSupplementDto, sCtx, model.ForUpdateChk ? "Y" : "N", webContext.IPAddress));
                }

                // CVIEW and PRISM lookups happen only when nothing so far is blocking.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // Code for CVIEW 
                    bool fireCvEvent = true;
                    Utility.Standard.Dto.UIC.UICOutput uicOutput = null;
                    // A blank USDOT becomes 0, which later leaves the request USDOT empty and
                    // stops the single-USDOT search.
                    int usdot = StringUtil.isNotBlank(model.VehDtlSafetyUsdot) ? StringUtil.ConvertToInt(StringUtil.trimToEmpty(model.VehDtlSafetyUsdot)) : 0;
                    // IsBoldUsdot is set when the vehicle's safety USDOT differs numerically from
                    // the model's USDOT field.
                    if (StringUtil.ConvertToInt(model.VehDtlSafetyUsdot) == StringUtil.ConvertToInt(model.USDOT))
                    {
                        model.IsBoldUsdot = false;
                    }
                    else { model.IsBoldUsdot = true; }
                    // Looks up the existing supplement row for this VIN so that a CVIEW result
                    // already checked today can be reused instead of calling again.
                    Utility.Standard.Dto.IRP.VehicleSupplementDto veiichleSupp = this._iVehicleQueryService.fetchVehicleSuppDetailsByVinInd(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, model.VehDtlVin);
                    if (veiichleSupp != null)
                    {
                        Utility.Standard.Dto.IRP.RegistrantDto existingRegDto = this._iVehicleQueryService.fetchRegistrantDetails(veiichleSupp.getRegId());
                        // Reuse needs the stored check date to be today, single-call mode set to
                        // "Y", and the stored USDOT and TIN to match the entered ones; any
                        // difference leaves fireCvEvent true.
                        if (existingRegDto != null && existingRegDto.CviewCheckDt.Date == System.DateTime.Today.Date && StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsCVIEWCallSingleTime, "Y")
                            && existingRegDto.UsdotNo == usdot && existingRegDto.TIN == Convert.ToInt32(StringUtil.trimToEmpty(model.VehDtlSafetyTin))
                            )
                        {
                            // Reusing the stored result suppresses the live search and copies the
                            // stored check date and error text back onto the model.
                            fireCvEvent = false;
                            model.cviewCheckDt = existingRegDto.CviewCheckDt;
                            model.cviewError = existingRegDto.CviewError;
                            if (StringUtil.isNotBlank(existingRegDto.CviewError))
                            {
                                AppErrors cviewAppErrors = new AppErrors();
                                cviewAppErrors.addAppErrors(this._iIRPCViewQueryService.getCviewErrorsFromRegDto(existingRegDto.CviewError, Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_DETAILS, this.webContext.ToSessionContext()));
                                // Stored CVIEW text has the form "field#message", with "{##}"
                                // between entries; the field name before the first '#' is applied
                                // to every restored error so they all attach to that field.
                                string tableInlineId = model.cviewError.Split('#')[0];
                                foreach (AppError cviewError in cviewAppErrors.IrpError)
                                {
                                    cviewError.FieldName = tableInlineId;
                                }
                                appErrors.addAppErrors(cviewAppErrors);
                            }
                        }
                    }

                    Utility.Standard.Dto.UIC.CviewRequestObj reqstObj = new Utility.Standard.Dto.UIC.CviewRequestObj();
                    // The USDOT is left-padded to nine digits, so 12345 becomes "000012345"; a
                    // zero USDOT sends an empty string.
                    reqstObj.USDOT = usdot > 0 ? usdot.ToString().PadLeft(9, '0') : string.Empty;
                    reqstObj.TIN = string.Empty;
                    reqstObj.VIN = model.VehDtlVin;
                    reqstObj.APPTYPE = "IRP";
                    reqstObj.OFFICEID = webContext.OfficeId;
                    Utility.Standard.Dto.UIC.UICInput uicInput = new Utility.Standard.Dto.UIC.UICInput() { ParameterDto = reqstObj, InterfaceName = "CVIEW", OperationName = "GetSingleUSDOTSearchData", UNAME = webContext.UserId, Enitity = Constants.Entity.VEHICLE };
                    Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch cviewSingleUSDOTSearch = null;

                    // With base jurisdiction MO, body styles FT and ST skip the live CVIEW search.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && StringUtil.equalsIgnoreCaseOr(model.VehDtlBodyStyle, new string[] { "FT", "ST" }))
                    {
                        fireCvEvent = false;
                    }
                    // The live search runs only when CVIEW/Prism availability is "Y" or PROXY, no
                    // same-day result was reused, and the USDOT is positive.
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }) && fireCvEvent && usdot > 0)
                    {
                        // Expects RouteData to carry the override view model; when an override is
                        // already authenticated, the live search is not repeated.
                        OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                        if (!overrideAuthenticatorVM.IsAuthenticated)
                        {
                            uicOutput = this._iUICConnectorQueryService.execute(uicInput, sCtx);
                            if (uicOutput != null && uicOutput.ResponseDto != null)
                            {
                                // The check date is stamped as today only when a response object
                                // actually came back.
                                model.cviewCheckDt = System.DateTime.Today.Date;
                                cviewSingleUSDOTSearch = (Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch)uicOutput.ResponseDto;
                            }
                            if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                            {
                                // Each returned error goes into appErrors and is also appended to
                                // model.cviewError; for example, errors F1/m1 and F2/m2 build
                                // "F1#m1{##}F2#m2".
                                foreach (AppError cviewErrors in uicOutput.AppErrors.getIrpError())
                                {
                                    appErrors.addAppError(cviewErrors);
                                    if (StringUtil.trimToEmpty(model.cviewError) != "")
                                    {
                                        model.cviewError = model.cviewError + "{##}";
                                    }
                                    string errorMessage = cviewErrors.getMessage();
                                    // The message is passed by reference, so the text stored below
                                    // is whatever this call leaves in errorMessage.
                                    string messageType = Constants.AppUtil.getErrorMessageType(cviewErrors, ref errorMessage);
                                    model.cviewError = model.cviewError + cviewErrors.FieldName + "#" + errorMessage;
                                    if (StringUtil.equalsIgnoreCase(uicOutput.ErrorCode, "Error"))
                                    {
                                        // Resetting the date to MinValue also keeps the same-day
                                        // reuse check above from matching this result on the next
                                        // submission.
                                        model.cviewCheckDt = DateTime.MinValue;// Erred Response shouldn't be stored.
                                    }

                                }
                            }
                            string strUSDOTTINValid = string.Empty;
                            // The intrastate USDOT/TIN validation works on uicOutput, and its
                            // results are read back from uicOutput.AppErrors in the loop below.
                            this._iCViewQueryService.validateIntrastateUsdotTinForCView(uicOutput, sCtx, false, true, ref strUSDOTTINValid);
                            if (uicOutput.AppErrors != null && uicOutput.AppErrors.IrpError != null)
                            {
                                foreach (AppError errCview in uicOutput.AppErrors.IrpError)
                                {
                                    // Only GEN28 entries are routed here: intrastate fleets with
                                    // the show-as-warning setting keep them in appErrors, and
                                    // every other fleet gets them straight in errors as blocking.
                                    if (errCview.ErrorCode == "GEN28")
                                    {
                                        if (StringUtil.equalsIgnoreCase(fleetinfo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                        {
                                            appErrors.addAppError(errCview);
                                        }
                                        else
                                        {
                                            errors.addAppError(errCview);
                                        }
                                    }
                                }
                            }
                            if (uicOutput.ResponseDto != null)
                            {
                                Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch cviewResponse = (Utility.Standard.Dto.UIC.CVIEWSingleUSDOTSearch)uicOutput.ResponseDto;
                                int uicTin = StringUtil.ConvertToInt(cviewResponse.CVIEWSingleUSDOTSearchData.CviewTIN);
                                // TIN mismatch check: needs an entered TIN and a response flag of
                                // "Y"; the response TIN is compared numerically with the trimmed
                                // entry.
                                if (StringUtil.isNotBlank(model.VehDtlSafetyTin) && cviewResponse.CVIEWSingleUSDOTSearchData.ValidationFlag == "Y")
                                {
                                    if (!(uicTin == Convert.ToInt32(StringUtil.trimToEmpty(model.VehDtlSafetyTin))))
                                    {
                                        // The mismatch becomes a vehicle-page warning built from
                                        // ENTCLT135 with the USDOT and the entered TIN, and is
                                        // recorded in cviewError in the same "field#message" form.
                                        AppError appError = new AppError(Constants.CviewErrorCodes.WARNING_ON_VEHICLE_PAGE, String.Format(Constants.UtilSettings.ErrorMessages("ENTCLT135"), usdot, StringUtil.trimToEmpty(model.VehDtlSafetyTin)), true, false, webContext.IsInternal);
                                        appErrors.addAppError(appError);
                                        if (StringUtil.trimToEmpty(model.cviewError) != "")
                                        {
                                            model.cviewError = model.cviewError + "{##}";
                                        }
                                        string errorMessage = appError.getMessage();
                                        string messageType = Constants.AppUtil.getErrorMessageType(appError, ref errorMessage);
                                        model.cviewError = model.cviewError + appError.FieldName + "#" + errorMessage;
                                    }
                                }
                            }


                        }
                    }

                    // CVIEW Prism
                    if (StringUtil.isNotBlank(vehicleDto.VIN))
                    {
                        // The PRISM lookup builds a fresh request from the DTO's VIN, with the
                        // same nine-digit USDOT padding, and calls the CviewPrismVehicleByVin
                        // operation.
                        reqstObj = new Utility.Standard.Dto.UIC.CviewRequestObj();
                        reqstObj.USDOT = usdot > 0 ? usdot.ToString().PadLeft(9, '0') : string.Empty;
                        reqstObj.TIN = string.Empty;
                        reqstObj.VIN = vehicleDto.VIN;
                        reqstObj.APPTYPE = "IRP";
                        reqstObj.OFFICEID = webContext.OfficeId;
                        uicInput = new Utility.Standard.Dto.UIC.UICInput() { ParameterDto = reqstObj, InterfaceName = "CVIEW", OperationName = "CviewPrismVehicleByVin", UNAME = webContext.UserId, Enitity = Constants.Entity.VEHICLE };
                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                        {
                            // The lookup is skipped once an override reason has been selected on
                            // the model.
                            if (model.selectedOverrideReason == null)
                            {
                                uicOutput = this._iUICConnectorQueryService.execute(uicInput, sCtx);
                                if (uicOutput != null) // show error in red band without blocking
                                {
                                    // A missing response gives -1, which can never equal a USDOT
                                    // of zero or more, so the equality flag is false.
                                    int prismTargetedResponseUSDOT = uicOutput.ResponseDto == null ? -1 : StringUtil.ConvertToInt(((Utility.Standard.Dto.UIC.PRISMTargetedVehicleSearch)uicOutput.ResponseDto).PRISMTargetedVehicleSearchData.SAFETY_CARRIER);


                                    // Passed as both flags of the targeted-vehicle AppError
                                    // created below.
                                    bool bIsUsdotEqual = (usdot == prismTargetedResponseUSDOT);

                                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null || Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                                    {
                                        foreach (AppError cviewErrors in uicOutput.AppErrors.getIrpError())
                                        {
                                            // Entries that are neither errors nor overridable go
                                            // straight into errors; all others are rewrapped as
                                            // "CVIEW VEH IS TARGETED" entries in appErrors.
                                            if (!(cviewErrors.isError()) && !(cviewErrors.IsOverridable))
                                            { errors.addAppError(cviewErrors); }
                                            else
                                            { appErrors.addAppError(new AppError("CVIEW VEH IS TARGETED", cviewErrors.getMessage(), bIsUsdotEqual, bIsUsdotEqual, webContext.IsInternal)); }
                                        }
                                    }
                                }
                            }
                        }

                        else if (model.VisiblePnlOverride)
                        {
                            // When CVIEW/Prism is unavailable, any override reason is cleared and
                            // the override panel is hidden.
                            model.OverrideReason = string.Empty;
                            model.VisiblePnlOverride = false;
                        }
                    }

                    // Internal users: intrastate fleets with the warning setting have every entry
                    // forced to a non-overridable warning and copied into errors; otherwise error
                    // entries become overridable warnings and stay only in appErrors for the
                    // override panel, and the rest are copied into errors.
                    if (webContext.IsInternal && appErrors.IrpError != null)
                    {
                        if (appErrors.IrpError != null)
                        {
                            foreach (AppError errCview in appErrors.IrpError)
                            {
                                if (StringUtil.equalsIgnoreCase(fleetinfo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                {
                                    errCview.IsOverridable = false;
                                    errCview.IsError = false;
                                    errors.addAppError(errCview);
                                }
                                else
                                {
                                    if (errCview.isError())
                                    {
                                        errCview.IsOverridable = true;
                                        errCview.IsError = false;
                                    }
                                    else { errors.addAppError(errCview); }
                                }
                            }
                        }
                    }
                    else if (!webContext.IsInternal && appErrors.IrpError != null)
                    {
                        // External users: every entry is copied into errors, and intrastate fleets
                        // with the warning setting first have it downgraded to a non-overridable
                        // warning.
                        foreach (AppError cviewErrors in appErrors.IrpError)
                        {
                            if (StringUtil.equalsIgnoreCase(fleetinfo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                            {
                                cviewErrors.IsOverridable = false;
                                cviewErrors.IsError = false;
                            }
                            errors.addAppError(cviewErrors);
                        }
                    }
                    // Continues only if the merge above left nothing blocking.
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        //validating VehiculeFactOEm Dto in case of AXV
                        if ((webContext.IrpFunction == "AXV"))
                        {
                            // AXV repeats the old-vehicle validation and refreshes the USDOT
                            // change addresses before the override decision.
                            vehicleFactOemDto = MainPnlToOldVehicleDto(model);
                            errors.addAppErrors(_ivehicleService.validate(vehicleFactOemDto, vehicleDto, registrantDto, vehicleSupplementDto, sCtx, model.ForUpdateChk ? "Y" : "N", string.Empty));
                            if (vehicleSupplementDto.NewPlateF == "Y")
                            {
                                model.IsNewPlateRequired = true;
                            }
                            this.populateUsdotChangeAddr(model, EventFired.Proceed);
                        }
                        else
                        {
                            if ((webContext.IrpFunction == "XFF"))
                            {
                                // XFF checks whether the old fleet allows the edit, using the
                                // vehicle ID text converted to an integer.
                                errors.addAppErrors(this.checkOldFleetEdit(Convert.ToInt32(model.VehicleIdTxt)));
                            }
                        }
                        // The override decision is needed only when either list holds an
                        // overridable message.
                        if (Constants.AppUtil.extractOverridableErrors(appErrors) != null || Constants.AppUtil.extractOverridableErrors(errors) != null)
                        {
                            // internal only
                            if (webContext.IsInternal && Constants.AppUtil.extractErrors(errors) == null) // CVIEW intrastate eeror
                            {
                                // Pending context messages are moved into appErrors and cleared
                                // from webContext so they are not carried into the next request.
                                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                                if (this.webContext.AppErrors != null)
                                    this.webContext.AppErrors.Clear();
                                // Collects the overridable messages from both lists, so the
                                // authenticator can show or clear them together.
                                AppErrors overrideAppErrors = new AppErrors();
                                overrideAppErrors.addAppErrors(Constants.AppUtil.extractOverridableErrors(errors));
                                overrideAppErrors.addAppErrors(Constants.AppUtil.extractOverridableErrors(appErrors));
                                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                                // An already authenticated override replaces errors with only the
                                // blocking errors and plain messages from the override set, which
                                // drops the overridden ones so processing can continue.
                                if (overrideAuthenticatorVM.IsAuthenticated)
                                {

                                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    IsOverride = true;
                                    model.VisiblePnlOverride = false;
                                    AppErrors newErrors = new AppErrors();
                                    newErrors.addAppErrors(Constants.AppUtil.extractErrors(overrideAppErrors));
                                    newErrors.addAppErrors(Constants.AppUtil.extractMessages(overrideAppErrors));
                                    errors = newErrors;
                                }
                                else
                                {
                                    // Without authentication, appErrors is merged into errors and
                                    // the panel is shown; IsOverride becomes false, so no
                                    // intermediate view is chosen and the details page returns.
                                    errors.addAppErrors(appErrors);
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overrideAppErrors);
                                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    IsOverride = false;
                                    model.VisiblePnlOverride = true;
                                    model.ShowOverrideAuthenticator = true;
                                }
                            }
                            else
                            {
                                model.VisiblePnlOverride = false;
                            }
                        }


                        // The intermediate view is chosen only while IsOverride is still true.
                        if (IsOverride)
                        {

                            // The panel is hidden when appErrors holds no blocking entry.
                            if (Constants.AppUtil.extractErrors(appErrors) == null)
                            {
                                model.VisiblePnlOverride = false;
                            }

                            OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                            // An authenticated override with a selected reason is kept on the
                            // model so the intermediate page can carry it forward.
                            if (overrideAuthenticatorVM.IsAuthenticated && overrideAuthenticatorVM.selectedOverrideReason != null)
                            {
                                model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            }
                            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))
                            {
                                // For AXV with a zero factory price, a price is looked up from
                                // body style, model year, axle count and unladen weight.
                                if (registrantDto.FactoryPrice == 0M)
                                {
                                    decimal factoryPriceRewiring = this._iVehicleQueryService.fetchFactoryPrice(vehicleDto.getBodyStyleInd(),
                                                                 vehicleDto.getModelCcYy(), vehicleDto.getAxles(), vehicleDto.UnladenWeight);
                                    registrantDto.setFactoryPrice(factoryPriceRewiring);
                                }
                            }
                            else
                            {
                                // Other functions refresh the USDOT change addresses and left-pad
                                // the entered USDOT to nine digits.
                                this.populateUsdotChangeAddr(model, EventFired.Proceed);
                                if (!StringUtil.isBlank(model.VehDtlSafetyUsdot))
                                {
                                    model.VehDtlSafetyUsdot = model.VehDtlSafetyUsdot.PadLeft(9, '0');
                                }
                            }
                            // Choosing this view is what triggers the intermediate-page document
                            // checks after this block.
                            viewResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_INTERMEDIATE.ToString(), model);
                        }
                    }
                    else
                    {
                        // With blocking errors present, only internal users with blocking CVIEW
                        // entries see the override panel; in every other case it is hidden.
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            if (webContext.IsInternal)
                            {
                                model.VisiblePnlOverride = true;
                                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                                if (overrideAuthenticatorVM.IsAuthenticated)
                                {
                                    // The authenticated case records the overridable entries on
                                    // the authenticator, but viewResult stays null, so the details
                                    // page is still returned.
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    IsOverride = true;
                                    model.VisiblePnlOverride = false;
                                }
                                else
                                {
                                    errors.addAppErrors(appErrors);
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(appErrors);
                                    model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    IsOverride = false;
                                }
                            }
                            else
                            {
                                model.VisiblePnlOverride = false;
                            }
                        }
                        else
                        {
                            model.VisiblePnlOverride = false;
                        }
                    }
                    // For body styles other than BS, ST and TL on non-intrastate fleets, the
                    // wizard flags the FactoryPrice field when the price is zero and clears the
                    // flag otherwise.
                    if (!(StringUtil.equalsIgnoreCaseOr(model.VehDtlBodyStyle, new string[] { "BS", "ST", "TL" })) && !webContext.IsIntrastateFleet)
                    {
                        if (registrantDto.FactoryPrice.Equals(0M))
                        {
                            this.NotifyErrorFieldIdsForWizard[this._VehicleDetailsVMHelper.cIdForController(m => m.FactoryPrice).ToString()] = true;
                        }
                        else
                        { this.NotifyErrorFieldIdsForWizard[this._VehicleDetailsVMHelper.cIdForController(m => m.FactoryPrice).ToString()] = false; }
                    }
                    // A positive price, including one just looked up for AXV, is copied back to
                    // the model for display.
                    if (registrantDto.FactoryPrice > 0)
                    {
                        model.FactoryPrice = registrantDto.FactoryPrice.ToString();
                    }
                }
            }
            else
            {
                // Reached when ModelState is invalid or the E12 stage left blocking errors:
                // ModelState is cleared and the override panel is hidden.
                this.ModelState.Clear();
                model.VisiblePnlOverride = false;
            }
            // VEHICLE_DETAILS is the default whenever no branch chose a view.
            if (viewResult == null)
                viewResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString(), model);

            // The cast relies on viewResult always being a ViewResult; the checks below run only
            // for the intermediate view.
            if (StringUtil.equalsIgnoreCase(((ViewResult)viewResult).ViewName, Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_INTERMEDIATE.ToString()))
            {
                // Intrastate fleets of the three listed fleet types using estimated distance with
                // the estimate document marked not required get IRPVEH402 when the desired weight
                // is at least 62000.
                if (webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCaseOr(model.fleetSelected.FltType, new string[] { Utility.Standard.Util.Constants.CMVFleetTypes.Foreign_Power_Fleet, Utility.Standard.Util.Constants.CMVFleetTypes.Full_Fee_Fleet, Utility.Standard.Util.Constants.CMVFleetTypes.Full_Fee_Power }) && StringUtil.equalsIgnoreCase(model.DistanceType, "E")
                    && StringUtil.equalsIgnoreCase(model.EstimatedDistanceStatementdoc, Utility.Standard.Util.Constants.DocumentStatus.NOTREQUIRED))
                {
                    if (model.VehDtlMaxDesiredWeight != null && StringUtil.ConvertToInt(model.VehDtlMaxDesiredWeight) >= 62000)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH402, new string[] { AppResources.lblEstimatedDistanceDocument }));
                    }
                }
                // Intrastate fleets other than foreign power that title the vehicle outside the
                // base jurisdiction must not mark proof of ownership as not required; otherwise
                // IRPVEH358 names the fleet type's description.
                if (webContext.IsIntrastateFleet && !StringUtil.equalsIgnoreCaseOr(model.fleetSelected.FltType, new string[] { Utility.Standard.Util.Constants.CMVFleetTypes.Foreign_Power_Fleet }) && StringUtil.isNotBlank(model.VehDtlTitleJurisdiction) && !StringUtil.equalsIgnoreCase(model.VehDtlTitleJurisdiction, Constants.UtilSettings.BaseJuris) && StringUtil.equalsIgnoreCase(model.ProofOfOwnership, Utility.Standard.Util.Constants.DocumentStatus.NOTREQUIRED))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH358, new string[] { AppResources.lblPrfOwnrshp, "ID", _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", model.fleetSelected.FltType, this.webContext.UserLanguagePref) }));
                }
                // The fleet is fetched again here because the earlier fleetinfo is scoped to the
                // first validation block.
                Utility.Standard.Dto.IRP.FleetDto fleetinfo = this._iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
                // Outside demo mode and the ID, AB and BC jurisdictions, a vehicle USDOT that
                // differs from the fleet's requires a lease agreement other than not required;
                // otherwise IRPVEH395 is added.
                if (!(Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new String[] { "ID", "AB", "BC" })))
                {
                    if (fleetinfo != null)
                    {
                        if (StringUtil.ConvertToInt(fleetinfo.UsdotNbr) != StringUtil.ConvertToInt(model.VehDtlSafetyUsdot))
                        {
                            if (StringUtil.equalsIgnoreCase(model.LeaseAgreement, Constants.DocumentStatus.NOTREQUIRED))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH395));// this will display the error message at  global level
                            }
                        }
                    }

                }

                // The remaining document rules run only while nothing is blocking.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // With the same USDOT on both fields and a lease/owner value other than L or
                    // S, an outstanding lease agreement adds IRPVEH419.
                    if (StringUtil.ConvertToInt(model.USDOT) == StringUtil.ConvertToInt(model.VehDtlSafetyUsdot))
                    {

                        if (!StringUtil.equalsIgnoreCaseOr(model.LeaseOrOwner, new string[] { "L", "S" }))
                        {
                            if (StringUtil.equalsIgnoreCase(model.LeaseAgreement, Constants.DocumentStatus.OUTSTANDING))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH419, new string[] { AppResources.lblLeaseAgreement }));// this will display the error message at  global level
                            }
                        }
                    }
                    // With base jurisdiction DC and differing USDOT values, an outstanding lease
                    // contract adds IRPVEH445.
                    if (StringUtil.ConvertToInt(model.USDOT) != StringUtil.ConvertToInt(model.VehDtlSafetyUsdot))
                    {
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                        {
                            if (StringUtil.equalsIgnoreCase(model.LeaseContract, Constants.DocumentStatus.OUTSTANDING))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH445, new string[] { AppResources.lblLeaseContract }));
                            }
                        }
                    }
                    // County registration marked outstanding with all four county fields blank is
                    // reset to not required, and IRPVEH439 reports the change.
                    if (StringUtil.equalsIgnoreCase(model.CountyReg, Constants.DocumentStatus.OUTSTANDING)
                        && StringUtil.isBlank(model.CountyFee)
                        && StringUtil.isBlank(model.CountyStateFeeAmount)
                        && StringUtil.isBlank(model.CountyPlateExpiration)
                        && StringUtil.isBlank(model.VehDtlCountyPlate))
                    {
                        model.CountyReg = Constants.DocumentStatus.NOTREQUIRED;
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH439));
                    }

                    // Safety responsibility form rules apply only in demo mode or the listed
                    // jurisdictions, and need the fleet record.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new String[] { "ID", "DC", "CT", "AB", "BC" }))
                    {
                        if (fleetinfo != null)
                        {
                            // Intrastate fleets have an outstanding form reset to not required,
                            // with an IRPWEBP46 message built with a false flag; other fleets with
                            // a matching USDOT and an outstanding form get IRPVEH419.
                            if (StringUtil.equalsIgnoreCase(fleetinfo.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                            {
                                if (StringUtil.equalsIgnoreCase(model.SafetyResponsibilityForm, Constants.DocumentStatus.OUTSTANDING))
                                {
                                    model.SafetyResponsibilityForm = Constants.DocumentStatus.NOTREQUIRED;
                                    errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, new string[] { AppResources.lblSafetyResponsibilityForm, model.VehDtlVin }).getMessage(), false));
                                }
                            }
                            else
                            {
                                if (StringUtil.ConvertToInt(fleetinfo.UsdotNbr) == StringUtil.ConvertToInt(model.VehDtlSafetyUsdot) && StringUtil.equalsIgnoreCase(model.SafetyResponsibilityForm, Constants.DocumentStatus.OUTSTANDING))
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH419, new[] { AppResources.lblSafetyResponsibilityForm }));
                                }
                            }
                        }
                    }
                    // Actual distance with an outstanding estimate document resets that document
                    // to not required, and internal users also get IRPVEH471; trailer and logo
                    // fleet types get the same reset with an IRPWEBP46 message instead.
                    if (model.DistanceType != null && StringUtil.equalsIgnoreCase(model.DistanceType, "A") && StringUtil.equalsIgnoreCase(model.EstimatedDistanceStatementdoc, Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING))
                    {
                        if (webContext.IsInternal)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH471, new string[] { AppResources.lblEstimatedDistanceDocument }));
                        }
                        model.EstimatedDistanceStatementdoc = Utility.Standard.Util.Constants.DocumentStatus.NOTREQUIRED;
                    }
                    else if (StringUtil.equalsIgnoreCase(model.EstimatedDistanceStatementdoc, Utility.Standard.Util.Constants.DocumentStatus.OUTSTANDING) && StringUtil.equalsIgnoreCaseOr(fleetinfo.FltType, new string[] { Constants.CMVFleetTypes.Annual_Trailer_Fleet, Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Rental_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type }))
                    {
                        model.EstimatedDistanceStatementdoc = Utility.Standard.Util.Constants.DocumentStatus.NOTREQUIRED;
                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPWEBP46, new string[] { AppResources.lblEstimatedDistanceDocument, model.VehDtlVin }).getMessage(), false));
                    }
                }
                // The county credit check runs whether or not the document rules added errors.
                this.CheckForCountyCreditConsumed(model, errors);

                // These lists and flags stay empty or false unless the RWC with CVF branch below
                // fills them; empty values mean nothing changed.
                IList comparelistreg = new ArrayList();
                IList comparelistveh = new ArrayList();
                IList comparelistcomment = new ArrayList();
                bool commentsChanged = false;
                bool documentsChanged = false;
                bool UsdotTinChanged = false;
                // For base jurisdiction ID, each of the three permit slots is checked for being
                // already consumed, and the results are kept separately.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                {

                    bool chekstatus = false;
                    chekstatus = CheckForPermitConsumed(model, errors, model.PermitNo1);
                    bool chekstatus2 = false;
                    chekstatus2 = CheckForPermitConsumed(model, errors, model.PermitNo2);
                    bool chekstatus3 = false;
                    chekstatus3 = CheckForPermitConsumed(model, errors, model.PermitNo3);

                    // The permit credit window ends now and starts PermitCreditDays from now; a
                    // setting of -30 would make it start thirty days ago.
                    DateTime backdate = System.DateTime.Now.AddDays(StringUtil.ConvertToDouble(Constants.UtilSettings.PermitCreditDays));

                    // Only the slots found consumed are looked up again and have their required
                    // credit fields checked against the permit found in the window.
                    if (chekstatus | chekstatus2 | chekstatus3)
                    {

                        if (chekstatus)
                        {

                            Utility.Standard.Dto.Enterprise.PermitDto permitdto = this._iPermitQueryService.getActivePermitDtoForPermitCredit(model.PermitNo1, backdate, System.DateTime.Now);
                            CheckReqFieldForPmtCredit(model, permitdto, errors, model.PermitIssueDate1, model.CreditPermitAmount1, model.PermitNo1, AppResources.lblcreditpermitamt1, AppResources.lblcreditpermitissuedate1, AppResources.lblcreditpermitno1);
                        }
                        if (chekstatus2)
                        {
                            Utility.Standard.Dto.Enterprise.PermitDto permitdto2 = this._iPermitQueryService.getActivePermitDtoForPermitCredit(model.PermitNo2, backdate, System.DateTime.Now);
                            CheckReqFieldForPmtCredit(model, permitdto2, errors, model.PermitIssueDate2, model.CreditPermitAmount2, model.PermitNo2, AppResources.lblcreditpermitamt2, AppResources.lblcreditpermitissuedate2, AppResources.lblcreditpermitno2);
                        }
                        if (chekstatus3)
                        {
                            Utility.Standard.Dto.Enterprise.PermitDto permitdto3 = this._iPermitQueryService.getActivePermitDtoForPermitCredit(model.PermitNo3, backdate, System.DateTime.Now);
                            CheckReqFieldForPmtCredit(model, permitdto3, errors, model.PermitIssueDate3, model.CreditPermitAmount3, model.PermitNo3, AppResources.lblcreditpermitamt3, AppResources.lblcreditpermitissuedate3, AppResources.lblcreditpermitno3);
                        }

                    }

                    // Each slot whose existence flag is the exact string "False" gets the
                    // not-exist validation, with that slot's consumed result and label.
                    if (model.Permitexit1 == "False")
                    {
                        checkPermitISNotExist_validation(model.Permitexit1, chekstatus, model.PermitNo1, (AppResources.lblcreditpermitno1), model);
                    }

                    if (model.Permitexit2 == "False")
                    {
                        checkPermitISNotExist_validation(model.Permitexit2, chekstatus2, model.PermitNo2, (AppResources.lblcreditpermitno2), model);
                    }

                    if (model.Permitexit3 == "False")
                    {
                        checkPermitISNotExist_validation(model.Permitexit3, chekstatus3, model.PermitNo3, (AppResources.lblcreditpermitno3), model);
                    }

                }

                // Any blocking error returns the details page; otherwise addresses are normalised
                // and change detection runs.
                if (Constants.AppUtil.extractErrors(errors) != null)
                    viewResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString(), model);
                else
                {
                    // Zip codes are normalised for the jurisdiction of at most the first two USDOT
                    // change addresses, skipping null zips.
                    if (model.UsDotChangeAddress.Count > 0)
                    {
                        if (model.UsDotChangeAddress[0].Zip != null)
                        {
                            model.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCode(model.UsDotChangeAddress[0].Zip, model.UsDotChangeAddress[0].Jur);
                        }
                        if (model.UsDotChangeAddress.Count > 1 && model.UsDotChangeAddress[1].Zip != null)
                        {
                            model.UsDotChangeAddress[1].Zip = Constants.AppUtil.convertZipCode(model.UsDotChangeAddress[1].Zip, model.UsDotChangeAddress[1].Jur);
                        }
                    }
                    if (model.DomicileAddress != null)
                    {
                        // Only the first domicile address is used, so a non-null list is expected
                        // to hold at least one entry.
                        if (StringUtil.isNotBlank(model.DomicileAddress[0].Zip))
                        {
                            model.DomicileAddress[0].Zip = Constants.AppUtil.convertZipCode(model.DomicileAddress[0].Zip, model.DomicileAddress[0].Jur);
                        }
                    }
                    if (model.DomicileAddress != null && model.DomicileAddress[0].TownshipList.Count > 0)
                    {
                        // Finds the township entry whose value equals the current Township; its
                        // value becomes the ID and its text replaces Township, and both are
                        // mirrored onto the model.
                        var result = model.DomicileAddress[0].TownshipList.Where(x => x.Value == model.DomicileAddress[0].Township).ToList();
                        if (result.Count > 0)
                        {
                            model.DomicileAddress[0].TownShipId = result[0].Value;
                            model.DomicileAddress[0].Township = result[0].Text;
                            model.TownShipId = model.DomicileAddress[0].TownShipId;
                            model.Township = model.DomicileAddress[0].Township;
                        }
                    }
                    // RWC with VehSupp CVF must actually change something: the entered data is
                    // compared with the latest supplement of the active registration under the old
                    // expiry year.
                    if ((webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF"))
                    {
                        Utility.Standard.Dto.IRP.VehicleDto OldVehicleDto = this.MainPanelToVehicleDto(model);
                        Utility.Standard.Dto.IRP.VehicleSupplementDto oldVehSuppDto = this.MainPnlToSuppDto(model);
                        if (!string.IsNullOrEmpty(model.PlateDisposition))
                        {
                            // A non-empty plate disposition is carried as the delete reason so
                            // that the comparison includes it.
                            oldVehSuppDto.DelReasonInd = model.PlateDisposition;
                        }
                        Utility.Standard.Dto.IRP.RegistrantDto oldRegDto = this.MainPnlToRegistrantDto(model);

                        List<string> vinList = new List<string>();
                        vinList.Add(model.VehDtlVin);
                        Utility.Standard.Dto.IRP.VehicleSupplementDto vehSupp = null;
                        Utility.Standard.Dto.IRP.RegistrantDto activeRegDetails = this._iVehicleQueryService.fetchActiveRegDetails(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber, webContext.OldFleetExpCcYy, webContext.FleetExpMm, vinList, "V", false);
                        // The registration check is keyed by the active registration's vehicle ID,
                        // so the active-registration lookup must return a record.
                        Utility.Standard.Dto.IRP.RegistrantDto registrantDto1 = this._iVehicleQueryService.registrationCheck(activeRegDetails.getVehId());
                        if (registrantDto1 != null)
                        {
                            vehSupp = this._iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(registrantDto1.AccountNo,
                                registrantDto1.FleetNo, registrantDto1.getFltExpCcYy(), registrantDto1.FltExpMm, registrantDto1.getVehId());
                        }

                        if (vehSupp != null)
                        {
                            // Each Compare returns the differences found; any non-empty list
                            // counts as a change in the final check.
                            comparelistreg = this.Compare(oldVehSuppDto, vehSupp);
                            Utility.Standard.Dto.IRP.VehicleDto vehDto = this._iVehicleQueryService.fetchVehicleDetails(vehSupp.VehID, vehSupp.SeqNo);
                            comparelistveh = this.Compare(OldVehicleDto, vehDto);
                            if (registrantDto1 != null)
                            {
                                comparelistcomment = this.Compare(oldRegDto, registrantDto1);
                            }
                        }
                        List<Utility.Standard.Vo.Enterprise.CommentDtoVO> commentList = model.commentsVM1 == null ? new List<Utility.Standard.Vo.Enterprise.CommentDtoVO>() : model.commentsVM1.getCommentList();
                        List<Utility.Standard.Vo.Enterprise.CommentDtoVO> dbCommentList = this._iCommentQueryService.getCommentDtosForIRP(this.webContext.ToSessionContext(), activeRegDetails.getVehId(), "VEH", -1);


                        // Comments count as changed when the counts differ, when an entered
                        // comment number has no match in the database, or when a matched comment's
                        // text differs; with entered numbers 1 and 2 against stored 1 and 3,
                        // comment 2 is unmatched, so they changed.
                        if (!(commentList.Count() == dbCommentList.Count()))
                            commentsChanged = true;
                        if (!commentsChanged && commentList.Count() > 0 && dbCommentList.Count() > 0)
                        {
                            foreach (Utility.Standard.Vo.Enterprise.CommentDtoVO commentDto in commentList)
                            {
                                if (commentsChanged)
                                {
                                    break;
                                }

                                bool isCommentMatched = false;
                                foreach (Utility.Standard.Vo.Enterprise.CommentDtoVO dbCommentDto in dbCommentList)
                                {

                                    if (commentDto.CommentNbr == dbCommentDto.CommentNbr)
                                    {
                                        isCommentMatched = true;
                                        if (!StringUtil.equals(dbCommentDto.CommentTxt, commentDto.CommentTxt))
                                        {
                                            commentsChanged = true;
                                            break;
                                        }
                                    }

                                }
                                if (!isCommentMatched)
                                {
                                    commentsChanged = true;
                                    break;
                                }
                            }
                        }

                        List<Utility.Standard.Vo.Enterprise.DocumentsVo> documentList = this.getDocumentVos(model);
                        List<Utility.Standard.Vo.Enterprise.DocumentsVo> dbdocumentList = new List<Utility.Standard.Vo.Enterprise.DocumentsVo>();
                        // Stored documents are rebuilt as DocumentsVo objects so they can be
                        // matched against the entered list field by field.
                        var mcsRelIrpList = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListForDelVeh(registrantDto1.AccountNo, (int)registrantDto1.FleetNo, (int)registrantDto1.FlExpCcYy, (int)registrantDto1.FltExpMm, 0, registrantDto1.VehicleID, "VEH");
                        foreach (Utility.Standard.Dto.IRP.McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsRelIrpList)
                        {
                            Utility.Standard.Dto.Enterprise.McsDocumentDto mcsDocumentDto = this._iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);
                            Utility.Standard.Vo.Enterprise.DocumentsVo documentVo = new Utility.Standard.Vo.Enterprise.DocumentsVo();
                            documentVo.DocNo = mcsDocumentDto.DocNbr;
                            documentVo.DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString();
                            documentVo.Status = mcsDocumentDto.DocStatInd;
                            documentVo.DocumentCode = mcsDocumentRelIrpDto.DocType;
                            if (StringUtil.isNotBlank(mcsDocumentRelIrpDto.DocType))
                            {
                                documentVo.DocumentDesc = this._iCodeTableQueryService.getCodeTableDescWithHyphen("VDOCTYP", documentVo.DocumentCode, this.webContext.UserLanguagePref);
                            }
                            documentVo.DocumentStatuses = this.getDocumentStatues(model);
                            documentVo.ShowStatus = this._iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", documentVo.Status, this.webContext.UserLanguagePref);
                            dbdocumentList.Add(documentVo);
                        }

                        // Documents count as changed when the counts differ, when an entered
                        // document number is missing from the database, or when a matched
                        // document's code differs; status is not compared.
                        if (!(documentList.Count() == dbdocumentList.Count()))
                            documentsChanged = true;
                        if (!documentsChanged && documentList.Count() > 0 && dbdocumentList.Count() > 0)
                        {
                            foreach (Utility.Standard.Vo.Enterprise.DocumentsVo documentVo in documentList)
                            {
                                if (documentsChanged)
                                {
                                    break;
                                }

                                bool isdocMatched = false;
                                foreach (Utility.Standard.Vo.Enterprise.DocumentsVo dbdocumentVo in dbdocumentList)
                                {

                                    if (documentVo.DocNo == dbdocumentVo.DocNo)
                                    {
                                        isdocMatched = true;
                                        if (!StringUtil.equals(dbdocumentVo.DocumentCode, documentVo.DocumentCode))
                                        {
                                            documentsChanged = true;
                                            break;
                                        }
                                    }

                                }
                                if (!isdocMatched)
                                {
                                    documentsChanged = true;
                                    break;
                                }
                            }
                        }
                    }

                    // The fleet's insurance expiry, insurance company and IFTA account are
                    // compared with the entered values, case-insensitively, and any difference
                    // sets the change flag.
                    Utility.Standard.Dto.IRP.FleetDto fleetDetails = this._iFleetQueryService.getFleet(StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToShort(model.FleetNo), StringUtil.ConvertToShort(model.ExpirationYear), StringUtil.ConvertToShort(model.ExpirationMonth));
                    // Formatting with the shared date format makes the stored expiry comparable as
                    // text with the model's entry.
                    string insuranceExpirationDate = fleetDetails.InsExpDt.ToString(Constants.DateFormat);
                    string insuranceComanyName = fleetDetails.InsuranceComName;
                    string iftaAccountNumber = fleetDetails.IftaAcctNbr;
                    if (!(StringUtil.equalsIgnoreCase(insuranceExpirationDate, model.InsuranceExpiryDate) && StringUtil.equalsIgnoreCase(insuranceComanyName, model.InsuranceComName)) || !(StringUtil.equalsIgnoreCase(iftaAccountNumber, model.IftaAcctNbr)))
                    {
                        UsdotTinChanged = true;
                    }
                }
                // RWC with CVF and no registration, vehicle, comment, document or fleet change
                // adds IRPSUPP06 and returns the details page.
                if ((webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF") && !(comparelistreg.Count > 0 || comparelistveh.Count > 0 || comparelistcomment.Count > 0 || commentsChanged || documentsChanged || UsdotTinChanged))
                { errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP06)); viewResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString(), model); }

                // With no blocking errors, a weight group number is rewritten as
                // number-kilograms-Q value; group 3 with 36287 kg and a Q value of 80000 becomes
                // "3-36287-80000".
                if (Constants.AppUtil.extractErrors(errors) == null && model.VehDtlWeightGroupNo != null && model.VehDtlWeightGroupNo != "")
                {
                    string existedWeightGroupKey = model.VehDtlWeightGroupNo.ToString();
                    Utility.Standard.Dto.IRP.WeightGroupDto wght = this._iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, Convert.ToInt32(model.VehDtlWeightGroupNo), webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    if (wght != null)
                    {
                        // The rewrite happens only when the weight group is found; otherwise the
                        // plain number is left as entered.
                        model.VehDtlWeightGroupNo = existedWeightGroupKey + "-" + wght.MaxGrossWgtKgs.ToString() + "-" + wght.getMaxGrossWgtQ().ToString();
                    }
                }
            }
            // Returns the view chosen by the last branch that set one: the intermediate page when
            // every stage passed, otherwise the details page.
            return viewResult;
        }
    }
}
