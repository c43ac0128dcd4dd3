/*
 * Validates a vehicle-details form posted with the Proceed event and chooses either the
 * add-vehicle confirmation view or the add-vehicle entry view. After server validation, only the
 * "EOD" function does work: the form is mapped into vehicle, registrant and correction DTOs and
 * run through error-correction validation. CVIEW/PRISM lookups through the UIC connector then
 * collect their messages in a local errs collection. errs is merged into the controller-wide
 * errors collection differently for internal users, external users and intrastate fleets. Override
 * handling reads the authenticator model stored in RouteData and can hold back the confirmation
 * view. Once confirmation is chosen, document, USDOT and permit checks run and can switch the
 * result back to the entry view. A null result means no view was chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Serilog;
using Unity;
using Unity.Microsoft.DependencyInjection;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using LienDetails = Utility.Standard.Dto.IRP.LienDetails;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region DoVehicle_Proceed
        /// <summary>
        /// Handler for doVehicle_Proceed that checks all necessary vehicle data before confirmation
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        /// <returns>View after process</returns>
        private ActionResult DoVehicle_Proceed(VehicleDetailsVM vehicleDetailsVM)
        {
            // Set only where a confirmation or entry view is picked. It stays null on failed
            // validation, for functions other than "EOD", and while an internal override is
            // pending.
            ActionResult actionResult = null;
            // Populates ModelState and the shared errors collection. The gate below needs both to
            // be free of blocking errors before any further processing.
            VehicleDetails_ServerValidate(vehicleDetailsVM);

            // In this method a null from extractErrors is taken to mean that no blocking error is
            // present. Warnings alone do not stop the flow.
            if (ModelState.IsValid && Constants.AppUtil.extractErrors(errors) == null)
            {
                // Clearing ModelState makes the returned views render the values now in
                // vehicleDetailsVM rather than the raw posted values.
                ModelState.Clear();
                // Earlier warnings are dropped so that errors is rebuilt from the messages
                // migrated out of webContext below.
                errors.clear();

                //Migrate IRP Errors to new IsErrrors
                //Begin
                errors.addAppErrors(webContext.AppErrors.Get());
                // The context's messages are cleared once copied, so from here on errors is the
                // only collection this request adds to.
                webContext.AppErrors.Clear();
                //End

                List<CommentDtoVO> comments = vehicleDetailsVM.commentsVM1 == null ? new List<CommentDtoVO>() : vehicleDetailsVM.commentsVM1.getCommentList();
                int AccountNumber = Convert.ToInt32(webContext.AccountNumber);
                short FleetNumber = webContext.FleetNumber;
                short FleetExpCcYy = webContext.FleetExpCcYy;
                short FleetExpMm = webContext.FleetExpMm;
                short SupplementNbr = webContext.SupplementNbr;
                int CorUid = webContext.CorUid;
                string IrpFunction = webContext.IrpFunction;
                // Starts true. It becomes false only for an internal user whose override is not
                // yet authenticated, and that blocks the confirmation view.
                bool callOverdridePopup = true;
                // Holds CVIEW/PRISM messages apart from errors. They are moved into errors later,
                // with their IsError and IsOverridable flags rewritten according to user type and
                // fleet type.
                AppErrors errs = new AppErrors();
                // One session snapshot is passed to every service call made in this method.
                SessionContext sessionContext = webContext.ToSessionContext();


                // The fleet record supplies the expiry date for the tear-indicator check and is
                // also passed into the correction-supplement mapping.
                FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber),
                                                                      Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));

                //batch950  preventing tear indicator trailer from adding
                if (vehicleDetailsVM.IsTearIndicator)
                {
                    // The expiry date is built at midnight of the fleet's expiry day. The DateTime
                    // constructor throws if the stored year, month and day do not form a valid
                    // date.
                    DateTime fleetExpDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
                    DateTime currentDate = DateTime.Now;

                    // The comparison includes the time of day, so any moment on the expiry day
                    // itself is already later than the midnight expiry date and adds the message.
                    if (currentDate > fleetExpDate)
                    {
                        // The message text is taken from the IRPVEH295 setting and formatted with
                        // 0 as its single argument.
                        AppError appError = new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH295), 0), false);
                        errors.addAppError(appError);
                    }
                }
                //end

                DoVehicle_populateUsdotChangeAddr(vehicleDetailsVM, EventFired.Proceed);

                // Only this function value builds DTOs and can produce a view. For any other value
                // the method returns null.
                if (IrpFunction == "EOD")
                {
                    // These DTO instances are shared by every later validate call, by the
                    // factory-price lookup and by the factory-price copy near the end. Values set
                    // on them carry forward.
                    VehicleDto vehicleDto = MainPanelToVehicleDto(vehicleDetailsVM);
                    RegistrantDto registrantDto = MainPnlToRegistrantDto(vehicleDetailsVM);
                    CorrectionVehicleSupplementDto correctionVehicleSupplementDto = MainPnlToCorrectionVehicleSupplementDto(vehicleDetailsVM, fleetDto);
                    UsdotAddrChangeDto usdotAddrChangeDto = FillUsDotChangeAddrDtoFromMainPnl(vehicleDetailsVM);

                    // Applies only when the configured base jurisdiction is "DC", compared without
                    // regard to case.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        // The fee string is converted to a decimal, and only a positive amount
                        // adds IRPVEH444 with the VIN and the fee as arguments.
                        if (StringUtil.ConvertToDecimal(vehicleDetailsVM.ParkingFee) > 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH444, new string[] { vehicleDetailsVM.VehDtlVin, vehicleDetailsVM.ParkingFee }));
                        }
                    }

                    AppErrors errorsTemp = new AppErrors();
                    if (errorsTemp.getIrpError() != null)
                    {
                        foreach (AppError savedError in errorsTemp.getIrpError())
                        {
                            errors.addAppError(new AppError(savedError.getMessage() + " [" + AppResources.lblUsdotChangAddr + "]"));
                        }
                    }


                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        if (StringUtil.ConvertToDecimal(vehicleDetailsVM.ParkingFee) > 0)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH444, new string[] { vehicleDetailsVM.VehDtlVin, vehicleDetailsVM.ParkingFee }));
                        }
                    }
                    // An exact, case-sensitive match on "O", unlike the case-insensitive
                    // comparisons used elsewhere.
                    if (StringUtil.equals(vehicleDto.getColor(), "O"))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH070));
                    }

                    AppErrors errorsTemporary = new AppErrors();
                    OldVehicleDto oldVehicleDto = null;
                    // The supplement is read only to learn its state indicator for the update
                    // check that follows.
                    SupplementDto supplementDto = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                                                  webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    // When ForUpdateChk is set and the supplement state is "F" or "I", IRPVEH133
                    // is added and the error-correction validation is skipped for this pass.
                    if (vehicleDetailsVM.ForUpdateChk && StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "F", "I"))
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH133));
                    }
                    else
                    {
                        if (webContext.IrpFunction == "AXV")
                        {
                            oldVehicleDto = MainPnlToOldVehicleDto(vehicleDetailsVM);
                            errors.addAppErrors(_iVehicleErrorCorrectionQueryService.validate(oldVehicleDto, vehicleDto, registrantDto, correctionVehicleSupplementDto, sessionContext,
                                                                                              vehicleDetailsVM.ForUpdateChk ? "Y" : "N", ""));
                        }
                        else
                        {
                            // ForUpdateChk is sent to the service as "Y" or "N". The trailing
                            // false is passed through to addAppErrors unchanged.
                            errors.addAppErrors(_iVehicleErrorCorrectionQueryService.validate(vehicleDto, registrantDto, correctionVehicleSupplementDto, sessionContext,
                                                                                              vehicleDetailsVM.ForUpdateChk ? "Y" : "N", ""), false);
                        }
                    }

                    if (webContext.IsIntrastateFleet)
                    {
                        // All five conditions must hold: weight at or above 62000 after string
                        // conversion, Distance and DistanceType present, type "A", and actual
                        // distance not yet confirmed. The null check on Distance protects the
                        // EndsWith call below.
                        if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight) >= 62000 && vehicleDetailsVM.Distance != null && vehicleDetailsVM.DistanceType != null &&
                            StringUtil.equalsIgnoreCase(vehicleDetailsVM.DistanceType, "A") && !vehicleDetailsVM.ActualDistConfirmation)
                        {
                            // The setting is split on commas without trimming, so a space after a
                            // comma becomes part of the suffix that is compared.
                            List<string> DistanceTex = Constants.DistanceEndsValueForActual.Split(',').ToList();
                            // IRPMLG75 is added as soon as Distance ends with any one suffix in
                            // the list.
                            if (DistanceTex.Any(x => vehicleDetailsVM.Distance.EndsWith(x)))
                            {
                                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPMLG75), true));
                            }
                        }
                    }

                    // batch - 1703Inter CVIEW prism check begin
                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        // Cleared when today's stored CVIEW result for the same USDOT and TIN can
                        // be reused, so the remote service is not called a second time.
                        bool callCviewService = true;
                        UICOutput dto = null;
                        // A blank safety USDOT gives 0. A value of 0 suppresses the remote calls
                        // below and leaves the request's USDOT empty.
                        int intUSDOTNbr = StringUtil.isNotBlank(vehicleDetailsVM.VehDtlSafetyUsdot) ? StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot.Trim()) : 0;
                        // The two values are compared as integers, so "000123" and "123" count as
                        // equal and IsBoldUsdot stays false.
                        if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot) != StringUtil.ConvertToInt(vehicleDetailsVM.USDOT))
                        {
                            vehicleDetailsVM.IsBoldUsdot = true;
                        }
                        else
                        {
                            vehicleDetailsVM.IsBoldUsdot = false;
                        }
                        // Looks up an existing supplement row for this VIN. A null result, as for
                        // a vehicle not yet saved, means there is no stored CVIEW result to reuse.
                        VehicleSupplementDto vehSupplDto = _iVehicleQueryService.fetchVehicleSuppDetailsByVinInd(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, vehicleDetailsVM.VehDtlVin);

                        if (vehSupplDto != null)
                        {
                            var regisDto = _iVehicleQueryService.fetchRegistrantDetails(vehSupplDto.getRegId());
                            // Reuse needs a registrant whose check date is today, the single-call
                            // setting set to "Y", and a matching USDOT. The TIN must also match,
                            // and because && short-circuits, the TIN string is converted only
                            // after every earlier condition holds.
                            if (regisDto != null && regisDto.CviewCheckDt.Date == DateTime.Today.Date && StringUtil.equalsIgnoreCase(Constants.UtilSettings.IsCVIEWCallSingleTime, "Y") && regisDto.UsdotNo == intUSDOTNbr && regisDto.TIN == Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyTin)))
                            {
                                // The stored date and error text are copied onto the model so the
                                // page shows the earlier result instead of a fresh one.
                                callCviewService = false;
                                vehicleDetailsVM.cviewCheckDt = regisDto.CviewCheckDt;
                                vehicleDetailsVM.cviewError = regisDto.CviewError;
                                if (StringUtil.isNotBlank(regisDto.CviewError))
                                {
                                    // The serialized error text is turned back into AppErrors,
                                    // which land in errs so that they follow the same warning and
                                    // override rules as live results.
                                    errs.addAppErrors(_iIRPCViewQueryService.getCviewErrorsFromRegDto(regisDto.CviewError, ControllerConstants.DisplayPage.VEHICLE_DETAILS, webContext.ToSessionContext()));
                                    // The field name is the text before the first '#'. For stored
                                    // text "A#x{##}B#y", Split gives "A", and every error in errs
                                    // is tagged with field "A".
                                    string fieldName = vehicleDetailsVM.cviewError.Split('#')[0];
                                    foreach (var cViewError in errs.IrpError)
                                    {
                                        cViewError.FieldName = fieldName;
                                    }
                                }
                            }


                        }

                        //create and set the required attributes in input dto for uic interface
                        CviewRequestObj cViewRequest = new CviewRequestObj();
                        // TIN is left empty, so this request searches by USDOT, VIN, application
                        // type and office only.
                        cViewRequest.USDOT = intUSDOTNbr > 0 ? intUSDOTNbr.ToString() : string.Empty;
                        cViewRequest.TIN = string.Empty;
                        cViewRequest.VIN = vehicleDetailsVM.VehDtlVin;
                        cViewRequest.APPTYPE = "IRP";
                        cViewRequest.OFFICEID = webContext.OfficeId;

                        // Defect#6210
                        UICInput uicInputDTO = new UICInput() { ParameterDto = cViewRequest, InterfaceName = UICConstants.InterfaceName.CVIEW, OperationName = UICConstants.OperationName.CVIEW.GetSingleUSDOTSearchData, UNAME = webContext.UserId, Enitity = Constants.Entity.VEHICLE };
                        // Defect#6210
                        if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y", Constants.PROXY) && callCviewService && intUSDOTNbr > 0)
                        {

                            // The lookup runs only when the PRISM setting is "Y" or PROXY, no
                            // stored result was reused and the USDOT is positive. It is also
                            // skipped when RouteData holds an already authenticated override, as
                            // on a resubmission after authentication.
                            OverrideAuthenticatorVM overrideAuthenticatorVMn = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                            if (!overrideAuthenticatorVMn.IsAuthenticated)
                            {
                                UICOutput uicOutput = _iUICConnectorQueryService.execute(uicInputDTO, sessionContext);
                                // Stamped with today first. It is reset to DateTime.MinValue below
                                // when the response code is "Error", so the reuse check above will
                                // not match on the next submit.
                                vehicleDetailsVM.cviewCheckDt = DateTime.Today.Date;
                                // Each returned message is added to errs and appended to
                                // cviewError as FieldName#description, with "{##}" between
                                // entries: two errors give "F1#d1{##}F2#d2".
                                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                                {
                                    foreach (var error in uicOutput.AppErrors.getIrpError())
                                    {
                                        errs.addAppError(error);
                                        if (StringUtil.trimToEmpty(vehicleDetailsVM.cviewError) != "")
                                        {
                                            vehicleDetailsVM.cviewError = vehicleDetailsVM.cviewError + "{##}";
                                        }
                                        string errorDescription = error.getMessage();
                                        // The description is passed by ref, so the text stored in
                                        // cviewError is whatever getErrorMessageType leaves in it.
                                        string errorMessageType = Constants.AppUtil.getErrorMessageType(error, ref errorDescription);
                                        vehicleDetailsVM.cviewError = vehicleDetailsVM.cviewError + error.FieldName + "#" + errorDescription;
                                        if (StringUtil.equalsIgnoreCase(uicOutput.ErrorCode, "Error"))
                                        {
                                            vehicleDetailsVM.cviewCheckDt = DateTime.MinValue;
                                        }
                                    }
                                }


                                //Intrastate CVIEW processing
                                String errorDescriptionPrism = string.Empty;
                                // Runs before the loop below, which reads uicOutput.AppErrors for
                                // entries with code GEN28.
                                _iCViewQueryService.validateIntrastateUsdotTinForCView(uicOutput, sessionContext, false, true, ref errorDescriptionPrism);
                                if (uicOutput?.AppErrors != null && uicOutput.AppErrors.IrpError != null)
                                {
                                    foreach (AppError iError in uicOutput.AppErrors.IrpError)
                                    {
                                        // Only GEN28 entries are routed here. For an intrastate
                                        // fleet with the warnings-only flag set they go to errs,
                                        // where they are later downgraded; otherwise they go
                                        // straight into errors.
                                        if (iError.ErrorCode == "GEN28")
                                        {
                                            // For Intrastate users if the flag is true then treat all same as warnings.
                                            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.fleetSelected.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)
                                                && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                            {
                                                errs.addAppError(iError);
                                            }
                                            else
                                            {
                                                errors.addAppError(iError);
                                            }
                                        }
                                    }
                                }
                                //Intrastate CVIEW processing End

                                //start IRP Defect 8795
                                if (uicOutput != null && uicOutput.ResponseDto != null)
                                {
                                    CVIEWSingleUSDOTSearch singleUSDOTSearch = (CVIEWSingleUSDOTSearch)uicOutput.ResponseDto;
                                    // Stays 0 when the response has a blank TIN. A user-entered
                                    // TIN then counts as a mismatch whenever ValidationFlag is
                                    // "Y".
                                    int cviewTIN = 0;
                                    if (StringUtil.isNotBlank(singleUSDOTSearch.CVIEWSingleUSDOTSearchData.CviewTIN))
                                    {
                                        cviewTIN = Convert.ToInt32(singleUSDOTSearch.CVIEWSingleUSDOTSearchData.CviewTIN);
                                    }
                                    // The mismatch check runs only when the user entered a TIN and
                                    // the response's ValidationFlag is exactly "Y".
                                    if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlSafetyTin) && singleUSDOTSearch.CVIEWSingleUSDOTSearchData.ValidationFlag == "Y")
                                    {
                                        // The TINs are compared as integers. Entered "123456789"
                                        // against a response TIN of 0 is a mismatch and adds the
                                        // ENTCLT135 warning.
                                        if (cviewTIN != Convert.ToInt32(vehicleDetailsVM.VehDtlSafetyTin.Trim()))
                                        {
                                            string errorCodeDate = Constants.CviewErrorCodes.WARNING_ON_VEHICLE_PAGE;
                                            string errorMessageDate = Constants.UtilSettings.ErrorMessages("ENTCLT135");
                                            // The message is formatted with the USDOT number and
                                            // the trimmed TIN, and the warning code for the
                                            // vehicle page is attached.
                                            var apperror = new AppError(errorCodeDate, string.Format(errorMessageDate, new string[] { intUSDOTNbr.ToString(), StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyTin) }), true, false, webContext.IsInternal);
                                            errs.addAppError(apperror);

                                            // The warning is appended to cviewError in the same
                                            // FieldName#description form, with "{##}" separators,
                                            // that the stored-result path above splits on.
                                            if (StringUtil.trimToEmpty(vehicleDetailsVM.cviewError) != "")
                                            {
                                                vehicleDetailsVM.cviewError = vehicleDetailsVM.cviewError + "{##}";
                                            }
                                            string errorDescription = apperror.getMessage();
                                            string errorMessageType = Constants.AppUtil.getErrorMessageType(apperror, ref errorDescription);
                                            vehicleDetailsVM.cviewError = vehicleDetailsVM.cviewError + apperror.FieldName + "#" + errorDescription;
                                        }
                                    }
                                }
                                //end IRP Defect 8795


                                //Added for HQ CAT - start

                                if (StringUtil.isNotBlank(vehicleDto.VIN))
                                {
                                    // The request and input objects are rebuilt for the second
                                    // lookup, which keys on the mapped DTO's VIN and uses the
                                    // "CviewPrismVehicleByVin" operation.
                                    cViewRequest = new CviewRequestObj();
                                    cViewRequest.USDOT = intUSDOTNbr > 0 ? intUSDOTNbr.ToString() : string.Empty;
                                    cViewRequest.TIN = string.Empty;
                                    cViewRequest.VIN = vehicleDto.VIN;
                                    cViewRequest.APPTYPE = "IRP";
                                    cViewRequest.OFFICEID = webContext.OfficeId;
                                    uicInputDTO = new UICInput() { ParameterDto = cViewRequest, InterfaceName = UICConstants.InterfaceName.CVIEW, OperationName = "CviewPrismVehicleByVin", UNAME = webContext.UserId, Enitity = Constants.Entity.VEHICLE };

                                    // This lookup needs the setting to be exactly "Y". PROXY,
                                    // which was enough for the USDOT search, is not enough here.
                                    if (StringUtil.equalsIgnoreCase("Y", Constants.UtilSettings.IsCVIEWPrismAvailable))
                                    {
                                        List<LienDetails> lienDetailsList = new List<LienDetails>();
                                        dto = _iUICConnectorQueryService.execute(uicInputDTO, sessionContext);
                                        if (dto != null)
                                        {
                                            // The safety carrier reported for the vehicle is
                                            // converted to an int and compared with the USDOT the
                                            // user entered.
                                            int USDOTNbrResp = StringUtil.ConvertToInt(((PRISMTargetedVehicleSearch)dto.ResponseDto).PRISMTargetedVehicleSearchData.SAFETY_CARRIER);
                                            bool isCurrentCarrierOneProcessing = intUSDOTNbr == USDOTNbrResp ? true : false;

                                            // A blocking PRISM message stays blocking only when
                                            // the vehicle's safety carrier equals the entered
                                            // USDOT. With entered 111 and reported 222 it becomes
                                            // a warning. Every message is added to errs.
                                            if (Constants.AppUtil.extractErrors(dto.AppErrors) != null)
                                            {
                                                foreach (AppError appError in dto.AppErrors.getIrpError())
                                                {
                                                    if (appError.IsError)
                                                    {
                                                        appError.IsError = isCurrentCarrierOneProcessing;
                                                    }
                                                    errs.addAppError(appError);
                                                }
                                            }
                                        }


                                    }
                                    else if (vehicleDetailsVM.VisiblePnlOverride)
                                    {
                                        // When the PRISM lookup is not enabled as "Y", a visible
                                        // override panel is hidden and its reason cleared, so no
                                        // stale override is carried forward.
                                        vehicleDetailsVM.OverrideReason = string.Empty;
                                        vehicleDetailsVM.VisiblePnlOverride = false;
                                    }
                                }
                                //Added for HQ CAT - end 
                                if (webContext.IsInternal && errs.IrpError != null)
                                {
                                    if (errs.IrpError != null)
                                    {
                                        // For internal users, intrastate fleets with the
                                        // warnings-only flag get every errs entry turned into a
                                        // plain warning and copied to errors. Otherwise blocking
                                        // entries become overridable warnings that stay only in
                                        // errs, and non-blocking entries are copied to errors.
                                        foreach (AppError iError in errs.IrpError)
                                        {
                                            // For Intrastate users if the flag is true then treat all same as warnings.
                                            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.fleetSelected.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)
                                                && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                            {
                                                // Set the IsError false for all errors and pass them
                                                iError.IsError = false;
                                                iError.IsOverridable = false;
                                                errors.addAppError(iError);
                                            }
                                            else
                                            {
                                                //Added for HQ CAT - start
                                                if (iError.isError())
                                                {
                                                    // These entries are not added to errors here. The
                                                    // override logic below picks them up from errs
                                                    // through extractOverridableErrors.
                                                    iError.IsOverridable = true;
                                                    iError.IsError = false;
                                                }
                                                else
                                                {
                                                    errors.addAppError(iError);
                                                }
                                                //Added for HQ CAT - end
                                            }
                                        }
                                    }
                                }
                                else if (!webContext.IsInternal && errs.IrpError != null)
                                {
                                    // For external users every errs entry is copied into errors.
                                    // Blocking CVIEW/PRISM errors therefore stay blocking unless
                                    // the intrastate warnings-only rule downgrades them first.
                                    foreach (AppError iError in errs.IrpError)
                                    {
                                        // For Intrastate users if the flag is true then treat all same as warnings.
                                        if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.fleetSelected.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)
                                            && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                        {
                                            // Set the IsError false for all errors and pass them
                                            iError.IsError = false;
                                            iError.IsOverridable = false;
                                        }

                                        errors.addAppError(iError);
                                    }
                                }
                            }
                        }
                    }
                    // batch - 1703Inter CVIEW prism check end

                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        // Reached only when no blocking error exists so far. Errors added inside
                        // this block do not stop the confirmation view chosen below, but the
                        // post-checks at the end switch the view back to the entry page when any
                        // blocking error is present.
                        if (webContext.VehSupp == "AXV")
                        {
                            oldVehicleDto = MainPnlToOldVehicleDto(vehicleDetailsVM);
                            errors.addAppErrors(_iVehicleErrorCorrectionQueryService.validate(oldVehicleDto, vehicleDto, registrantDto, correctionVehicleSupplementDto, sessionContext,
                                                                                     vehicleDetailsVM.ForUpdateChk ? "Y" : "N", ""));

                            // The flag is only ever raised here and never cleared, so a value
                            // already true on the model stays true.
                            if (StringUtil.equalsIgnoreCase(correctionVehicleSupplementDto.NewPlateF, "Y"))
                            {
                                vehicleDetailsVM.IsNewPlateRequired = true;
                            }
                            DateTime platereturndate = StringUtil.ConvertToDateTime(vehicleDetailsVM.plateReturnDate);

                            // A plate return date later than today adds IRPVEH289. The comparison
                            // is on the date part only, so today itself is allowed.
                            if (StringUtil.ConvertToDateTime(vehicleDetailsVM.plateReturnDate).Date > DateTime.Today)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH289, new string[] { AppResources.lblPlateReturnDate }));
                            }

                            // Document status "N" while a new plate is required flags the missing
                            // document. Status "C" without a return date flags the missing date
                            // instead.
                            if (vehicleDetailsVM.PlateReturndoc == "N" && vehicleDetailsVM.IsNewPlateRequired)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH290, new string[] { AppResources.lblplatereturndocument }));

                            }
                            else if (vehicleDetailsVM.PlateReturndoc == "C" && vehicleDetailsVM.plateReturnDate == null)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH290, new string[] { AppResources.lblPlateReturnDate }));
                            }
                        }

                        //Added for HQ CAT
                        if (Constants.AppUtil.extractOverridableErrors(errs) != null || Constants.AppUtil.extractOverridableErrors(errors) != null)
                        {
                            if (webContext.IsInternal)
                            {
                                // tempErrors collects only the overridable messages from both
                                // collections, and both branches below build on it.
                                AppErrors tempErrors = new AppErrors();
                                tempErrors.addAppErrors(Constants.AppUtil.extractOverridableErrors(errors));
                                tempErrors.addAppErrors(Constants.AppUtil.extractOverridableErrors(errs));
                                vehicleDetailsVM.VisiblePnlOverride = true;
                                vehicleDetailsVM.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                                // RouteData must carry an OverrideAuthenticatorVM. Its
                                // IsAuthenticated flag decides whether the pending overrides count
                                // as accepted.
                                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                                if (overrideAuthenticatorVM.IsAuthenticated)
                                {
                                    vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    callOverdridePopup = true;
                                    vehicleDetailsVM.VisiblePnlOverride = false;
                                    // remove overridable errors for backup purpose.
                                    AppErrors Xerrors = new AppErrors();
                                    // After authentication, errors is replaced by a collection
                                    // built only from tempErrors, so anything in errors that was
                                    // not overridable is dropped from here on.
                                    Xerrors.addAppErrors(Constants.AppUtil.extractErrors(tempErrors));
                                    Xerrors.addAppErrors(Constants.AppUtil.extractMessages(tempErrors));
                                    errors = Xerrors;
                                }
                                else
                                {
                                    // Without authentication, errs is merged into errors, the
                                    // overridable list goes to the authenticator, and
                                    // callOverdridePopup becomes false so the confirmation view is
                                    // not chosen.
                                    errors.addAppErrors(errs);
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(tempErrors);
                                    vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    callOverdridePopup = false;
                                    vehicleDetailsVM.VisiblePnlOverride = true;
                                    vehicleDetailsVM.ShowOverrideAuthenticator = true;
                                }
                            }
                            else
                            {
                                // External users never see the override panel. Their overridable
                                // messages stay wherever they were collected.
                                vehicleDetailsVM.VisiblePnlOverride = false;
                            }
                        }
                        //Added for HQ CAT
                        if (callOverdridePopup)
                        {
                            // The override panel is hidden once neither collection holds a
                            // blocking error.
                            if (Constants.AppUtil.extractErrors(errs) == null && Constants.AppUtil.extractErrors(errors) == null)
                            {
                                vehicleDetailsVM.VisiblePnlOverride = false;
                            }
                            OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                            // An authenticated override with a selected reason is carried onto the
                            // model so the confirmation page can show it.
                            if (overrideAuthenticatorVM.IsAuthenticated && overrideAuthenticatorVM.selectedOverrideReason != null)
                            {
                                vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            }
                            if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "AXV"))
                            {
                                // A zero factory price is looked up from body style, model year,
                                // axles and unladen weight. The lookup writes to registrantDto,
                                // and the price is copied to the model further down.
                                if (registrantDto.FactoryPrice == 0M)
                                {
                                    decimal factoryPrice = _iVehicleQueryService.fetchFactoryPrice(vehicleDto.getBodyStyleInd(), vehicleDto.getModelCcYy(), vehicleDto.getAxles(), vehicleDto.UnladenWeight);
                                    registrantDto.setFactoryPrice(factoryPrice);
                                }
                                vehicleDetailsVM.OldVehicleDetailsPnl = true;
                            }
                            else
                            {
                                populateUsdotChangeAddr(vehicleDetailsVM, EventFired.Proceed);
                                // A non-blank safety USDOT is left-padded with zeros to nine
                                // characters, for example "12345" becomes "000012345". Longer
                                // values are not truncated.
                                vehicleDetailsVM.VehDtlSafetyUsdot = (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlSafetyUsdot)) ? (vehicleDetailsVM.VehDtlSafetyUsdot).PadLeft(9, '0') : vehicleDetailsVM.VehDtlSafetyUsdot;
                            }
                            // The confirmation view is chosen here, but the post-checks at the end
                            // of the method can still replace it with the entry view.
                            actionResult = View(ControllerConstants.DisplayPage.ADD_VEHICLE_CONFIRM.ToString(), vehicleDetailsVM);
                        }
                    }
                    else
                    {
                        // Blocking errors are present. Overridable CVIEW messages may still open
                        // the override panel for internal users.
                        if (Constants.AppUtil.extractOverridableErrors(errs) != null)
                        {
                            callOverdridePopup = true;

                            if (webContext.IsInternal)
                            {
                                vehicleDetailsVM.VisiblePnlOverride = true;
                                vehicleDetailsVM.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                                OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];

                                // With an authenticated override, the authenticator receives the
                                // overridable list and callOverdridePopup stays true. The blocking
                                // errors already in errors remain and keep the confirmation view
                                // from being chosen.
                                if (overrideAuthenticatorVM.IsAuthenticated)
                                {
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errs);
                                    vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    callOverdridePopup = true;
                                    vehicleDetailsVM.VisiblePnlOverride = false;
                                }
                                else
                                {
                                    // Without authentication, errs is merged into errors,
                                    // ENTCLT140 is added, and callOverdridePopup becomes false.
                                    errors.addAppErrors(errs);
                                    // HQ CAT
                                    overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errs);
                                    vehicleDetailsVM.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                    callOverdridePopup = false;
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT140"));
                                }
                            }
                            else
                            {
                                vehicleDetailsVM.VisiblePnlOverride = false;
                            }
                        }


                        // The error-correction validation runs on this path as well, and its
                        // results are appended to errors with the same trailing false.
                        errors.addAppErrors(_iVehicleErrorCorrectionQueryService.validate(vehicleDto, registrantDto, correctionVehicleSupplementDto, sessionContext,
                                                                                          vehicleDetailsVM.ForUpdateChk ? "Y" : "N", ""), false);
                        // The old-vehicle panel is reset and then shown only for "AXV".
                        vehicleDetailsVM.OldVehicleDetailsPnl = false;
                        if (webContext.VehSupp == "AXV")
                        {
                            vehicleDetailsVM.OldVehicleDetailsPnl = true;
                        }
                    }

                    if (!StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, "BS"))
                    {
                        // For body styles other than "BS", a non-zero factory price clears the
                        // FactoryPrice entry in erroneousValues. Decimal Equals compares by value,
                        // so 0.00M and 0M are the same here.
                        if (!registrantDto.FactoryPrice.Equals(0.00M))//erroneous value should not be removed in this context
                        {
                            erroneousValues[_VehicleDetailsVMHelper.cIdForController(m => m.FactoryPrice).ToString()] = false;
                        }
                    }

                    // Only a positive price overwrites the model's string field, so a zero price
                    // leaves the user's entry in place.
                    if (registrantDto.FactoryPrice > 0M)
                    {
                        vehicleDetailsVM.FactoryPrice = registrantDto.FactoryPrice.ToString();
                    }

                    // The page fields are normalised only when no popup is pending and no blocking
                    // error remains.
                    if (callOverdridePopup)
                    {
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {

                            // Only the first two USDOT change addresses are normalised. Each zip
                            // is reformatted according to its own jurisdiction.
                            if (vehicleDetailsVM.UsDotChangeAddress.Count > 0)
                            {
                                if (vehicleDetailsVM.UsDotChangeAddress[0].Zip != null)
                                {
                                    vehicleDetailsVM.UsDotChangeAddress[0].Zip = Constants.AppUtil.convertZipCode(vehicleDetailsVM.UsDotChangeAddress[0].Zip, vehicleDetailsVM.UsDotChangeAddress[0].Jur);
                                }
                                if (vehicleDetailsVM.UsDotChangeAddress.Count > 1)
                                {
                                    if (vehicleDetailsVM.UsDotChangeAddress[1].Zip != null)
                                    {
                                        vehicleDetailsVM.UsDotChangeAddress[1].Zip = Constants.AppUtil.convertZipCode(vehicleDetailsVM.UsDotChangeAddress[1].Zip, vehicleDetailsVM.UsDotChangeAddress[1].Jur);
                                    }
                                }

                            }

                            if (vehicleDetailsVM.DomicileAddress != null)
                            {
                                if (StringUtil.isNotBlank(vehicleDetailsVM.DomicileAddress[0].Zip))
                                {
                                    vehicleDetailsVM.DomicileAddress[0].Zip = Constants.AppUtil.convertZipCode(vehicleDetailsVM.DomicileAddress[0].Zip, vehicleDetailsVM.DomicileAddress[0].Jur);
                                }

                                // The selected township value is resolved to its list item. For
                                // Township "12" and an item with Value "12" and Text "X",
                                // TownShipId becomes "12" and Township becomes "X", on both the
                                // address and the model.
                                if (vehicleDetailsVM.DomicileAddress[0].TownshipList.Count > 0)
                                {
                                    List<SelectListItem> TownshipListItem = vehicleDetailsVM.DomicileAddress[0].TownshipList.Where(x => x.Value == vehicleDetailsVM.DomicileAddress[0].Township).ToList();
                                    if (TownshipListItem.Count > 0)
                                    {
                                        vehicleDetailsVM.DomicileAddress[0].TownShipId = TownshipListItem[0].Value;
                                        vehicleDetailsVM.DomicileAddress[0].Township = TownshipListItem[0].Text;

                                        vehicleDetailsVM.TownShipId = vehicleDetailsVM.DomicileAddress[0].TownShipId;
                                        vehicleDetailsVM.Township = vehicleDetailsVM.DomicileAddress[0].Township;
                                    }
                                }
                            }
                            // On the confirmation page the Edit button is shown and the USDOT
                            // refresh button is hidden.
                            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnEdit.ToString()] = true;
                            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.btnRefresh_USDOT.ToString()] = false;

                            actionResult = View(ControllerConstants.DisplayPage.ADD_VEHICLE_CONFIRM.ToString(), vehicleDetailsVM);
                        }
                    }
                }

            }

            if (actionResult != null)
            {
                // The cast assumes every non-null result is a ViewResult, and every view assigned
                // in this method is one. The post-checks run only for the confirmation view.
                if (StringUtil.equalsIgnoreCase(((ViewResult)actionResult).ViewName, ControllerConstants.DisplayPage.ADD_VEHICLE_CONFIRM.ToString()))
                {
                    int iDocCount = 0;
                    // For intrastate fleets of the three listed fleet types using estimated
                    // distance ("E"), IRPVEH402 is added when the distance statement is marked not
                    // required and the weight is at least 62000.
                    if (webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power) && StringUtil.equalsIgnoreCase(vehicleDetailsVM.DistanceType, "E") && StringUtil.equalsIgnoreCase(vehicleDetailsVM.EstimatedDistanceStatementdoc, DocumentStatus.NOTREQUIRED))
                    {
                        if (vehicleDetailsVM.VehDtlMaxDesiredWeight != null && StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight) >= 62000)
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH402, new string[] { AppResources.lblEstimatedDistanceDocument }));
                        }
                    }
                    // An intrastate foreign power fleet with the current base-state registration
                    // document marked not required adds IRPVEH357. The fleet type's description
                    // comes from code table "FLTTYPEI" in the user's language.
                    if (webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCase(vehicleDetailsVM.fleetSelected.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet) && StringUtil.equalsIgnoreCase(vehicleDetailsVM.CurrentbaseStateRegdoc, DocumentStatus.NOTREQUIRED))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH357, new string[] { AppResources.lblCurrentBaseStateRegDocument, _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", Constants.CMVFleetTypes.Foreign_Power_Fleet, webContext.UserLanguagePref) }));
                    }
                    // Other intrastate fleet types titled outside the base jurisdiction need proof
                    // of ownership. Marking it not required adds IRPVEH358.
                    if (webContext.IsIntrastateFleet && !StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.fleetSelected.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet) && StringUtil.isNotBlank(vehicleDetailsVM.VehDtlTitleJurisdiction) && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlTitleJurisdiction, Constants.UtilSettings.BaseJuris) && StringUtil.equalsIgnoreCase(vehicleDetailsVM.ProofOfOwnership, DocumentStatus.NOTREQUIRED))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH358, new string[] { AppResources.lblPrfOwnrshp, "ID", _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", vehicleDetailsVM.fleetSelected.FltType, webContext.UserLanguagePref) }));
                    }
                    // Intrastate haul-for-hire operations need the insurance document. Marking it
                    // not required adds IRPVEH352.
                    if (webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCase(vehicleDetailsVM.OperationType, OperationType.HaulForHire) && StringUtil.equalsIgnoreCase(vehicleDetailsVM.InsuranceDocument, DocumentStatus.NOTREQUIRED))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH352, new string[] { AppResources.lblInsuranceDocument, _iCodeTableQueryService.getCodeTableDesc("OPRTYPE", OperationType.HaulForHire, webContext.UserLanguagePref) }));
                    }
                    // fetch fleet dto with USDOT
                    FleetDto fleet = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
                    // The fleet is read again here so its USDOT can be compared with the vehicle's
                    // safety USDOT below.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID", "AB", "BC"))//DefectId 7883 these jurisdictions are able to modify the USDOT number
                    {
                        if (fleet != null)
                        {
                            if (StringUtil.isNotEmpty(vehicleDetailsVM.VehDtlSafetyUsdot))
                            {
                                // In these jurisdictions a differing safety USDOT, with the safety
                                // responsibility form marked not required, adds IRPVEH384 for
                                // internal users. Intrastate fleets get it with the flag false.
                                if (StringUtil.ConvertToInt(fleet.UsdotNbr) != StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot))
                                {
                                    if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.SafetyResponsibilityForm, DocumentStatus.NOTREQUIRED) && webContext.IsInternal)
                                    {
                                        bool IsErrorFlag = true;
                                        if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                                        {
                                            IsErrorFlag = false;
                                        }
                                        errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH384).getMessage(), IsErrorFlag));
                                    }
                                }
                            }
                            else if (StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot) == 0 && StringUtil.equalsIgnoreCase(vehicleDetailsVM.SafetyResponsibilityForm, DocumentStatus.OUTSTANDING) && webContext.IsIntrastateFleet) //Modified for site issue
                            {
                                // This branch is reached only when the safety USDOT is empty. For
                                // intrastate fleets an outstanding safety form is reset to not
                                // required, and IRPWEBP46 is added with the flag false.
                                vehicleDetailsVM.SafetyResponsibilityForm = DocumentStatus.NOTREQUIRED;
                                errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPWEBP46, new string[] { AppResources.lblSafetyResponsibilityForm, vehicleDetailsVM.VehDtlVin }).getMessage(), false));
                            }
                        }
                    }
                    else
                    {
                        if (fleet != null)
                        {
                            // Elsewhere any numeric difference between the fleet USDOT and the
                            // safety USDOT, a blank one included, adds IRPVEH395 when the lease
                            // agreement is marked not required.
                            if (StringUtil.ConvertToInt(fleet.UsdotNbr) != StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot))
                            {
                                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.LeaseAgreement, DocumentStatus.NOTREQUIRED))
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH395));
                                }
                            }
                        }
                    }

                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        // When the account and safety USDOT match and the vehicle is not leased
                        // ("L" or "S"), an outstanding lease agreement adds IRPVEH419.
                        if (StringUtil.ConvertToInt(vehicleDetailsVM.USDOT) == StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlSafetyUsdot))
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.LeaseOrOwner, "L", "S"))
                            {
                                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.LeaseAgreement, DocumentStatus.OUTSTANDING))
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH419, new string[] { AppResources.lblLeaseAgreement }));
                                }
                            }
                        }
                    }

                    // The county credit check reports through the same errors collection, so it
                    // can also force the entry view below.
                    CheckForCountyCreditConsumed(vehicleDetailsVM, errors);

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        // The credit window end is now plus the PermitCreditDays setting: with
                        // "30" it is thirty days ahead. It is passed with the current time to each
                        // active-permit lookup.
                        DateTime creditdays = DateTime.Now.AddDays(StringUtil.ConvertToDouble(Constants.UtilSettings.PermitCreditDays));
                        bool isPermitConsumed1 = false;
                        // Each of the three permit slots is checked on its own. Only slots that
                        // report consumption go on to the permit lookup and required-field checks
                        // with that slot's own fields and labels.
                        isPermitConsumed1 = CheckForPermitConsumed(vehicleDetailsVM, errors, vehicleDetailsVM.PermitNo1);
                        bool isPermitConsumed2 = false;
                        isPermitConsumed2 = CheckForPermitConsumed(vehicleDetailsVM, errors, vehicleDetailsVM.PermitNo2);
                        bool isPermitConsumed3 = false;
                        isPermitConsumed3 = CheckForPermitConsumed(vehicleDetailsVM, errors, vehicleDetailsVM.PermitNo3);
                        if (isPermitConsumed1)
                        {
                            PermitDto permitDto = _iPermitQueryService.getActivePermitDtoForPermitCredit(vehicleDetailsVM.PermitNo1, creditdays, DateTime.Now);
                            CheckReqFieldForPmtCredit(vehicleDetailsVM, permitDto, errors, vehicleDetailsVM.PermitIssueDate1, vehicleDetailsVM.CreditPermitAmount1, vehicleDetailsVM.PermitNo1, AppResources.lblcreditpermitamt1, AppResources.lblcreditpermitissuedate1, AppResources.lblcreditpermitno1);
                        }
                        if (isPermitConsumed2)
                        {
                            PermitDto permitDto2 = _iPermitQueryService.getActivePermitDtoForPermitCredit(vehicleDetailsVM.PermitNo2, creditdays, DateTime.Now);
                            CheckReqFieldForPmtCredit(vehicleDetailsVM, permitDto2, errors, vehicleDetailsVM.PermitIssueDate2, vehicleDetailsVM.CreditPermitAmount2, vehicleDetailsVM.PermitNo2, AppResources.lblcreditpermitamt2, AppResources.lblcreditpermitissuedate2, AppResources.lblcreditpermitno2);
                        }
                        if (isPermitConsumed3)
                        {
                            PermitDto permitDto3 = _iPermitQueryService.getActivePermitDtoForPermitCredit(vehicleDetailsVM.PermitNo3, creditdays, DateTime.Now);
                            CheckReqFieldForPmtCredit(vehicleDetailsVM, permitDto3, errors, vehicleDetailsVM.PermitIssueDate3, vehicleDetailsVM.CreditPermitAmount3, vehicleDetailsVM.PermitNo3, AppResources.lblcreditpermitamt3, AppResources.lblcreditpermitissuedate3, AppResources.lblcreditpermitno3);
                        }
                        // The exact string "False" triggers the not-exist validation for that
                        // slot, and the slot's consumed flag is passed along.
                        if (vehicleDetailsVM.Permitexit1 == "False")
                        {
                            checkPermitISNotExist_validation(vehicleDetailsVM.Permitexit1, isPermitConsumed1, vehicleDetailsVM.PermitNo1, AppResources.lblcreditpermitno1, vehicleDetailsVM);
                        }
                        if (vehicleDetailsVM.Permitexit2 == "False")
                        {
                            checkPermitISNotExist_validation(vehicleDetailsVM.Permitexit2, isPermitConsumed2, vehicleDetailsVM.PermitNo2, AppResources.lblcreditpermitno2, vehicleDetailsVM);
                        }
                        if (vehicleDetailsVM.Permitexit3 == "False")
                        {
                            checkPermitISNotExist_validation(vehicleDetailsVM.Permitexit3, isPermitConsumed3, vehicleDetailsVM.PermitNo3, AppResources.lblcreditpermitno3, vehicleDetailsVM);
                        }

                    }





                    // Any blocking error added since the confirmation was chosen sends the user
                    // back to the entry view with the same model.
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        actionResult = View(ControllerConstants.DisplayPage.ADD_VEHICLE.ToString(), vehicleDetailsVM);
                    }
                    else
                    {
                        // Counts the outstanding bill-of-sale and plate-return documents when the
                        // confirmation view stands.
                        if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BillOfSale, DocumentStatus.OUTSTANDING))
                            iDocCount++;
                        if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.PlateReturndoc, DocumentStatus.OUTSTANDING))
                            iDocCount++;
                    }



                }
            }

            // May be null, as described for actionResult, and the caller has to handle that case.
            return actionResult;
        }
        #endregion
    }
}
