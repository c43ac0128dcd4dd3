/*
 * Builds the vehicle details page for an error-correction vehicle flow on the first GET and
 * dispatches button posts on postback. On first load it resets default flags, may restore a saved
 * screen, then reads the vehicle, registrant and supplement records from either the live or the
 * correction services. Which source it uses depends on the query string and on webContext's
 * IrpFunction and VehSupp codes. It then maps those records and permit credits into the view
 * model, sets button and field visibility, loads comments and picks the view to render. Two early
 * returns skip the closing BindPostUIState and SetErrors calls, so those paths must finish their
 * own error handling.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using IRPServiceLayer.Standard.ErrorCorrection.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using Unity;
using Utility.Core.Models;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Document;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.IRP;
using System.Net.Security;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json;
using System.Net.Http.Headers;
using Microsoft.Extensions.Configuration.UserSecrets;
using System.Reflection.Metadata;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using System.Transactions;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Html;
using static IRPMvc.Core.Controllers.VehicleController;
using System.Xml.Serialization;
using System.Web;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region HandleErrorCorrectionVehicle method


        /// <summary>
        /// Takes both the initial GET and every postback. IsPostBack chooses the branch. The result
        /// stays null unless a branch picks a view, in which case the plain VehicleDetails view is
        /// rendered at the end.
        /// </summary>
        private ActionResult HandleErrorCorrectionVehicle(IFormCollection incomingFormCollection)
        {
            ActionResult result = null;
            VehicleDetailsVM viewModel = new VehicleDetailsVM();
            // Model state is set up before the postback split, so both branches start from the
            // same state.
            DoVehicle_InitModelState(viewModel);
            SessionContext session = webContext.ToSessionContext();
            if (!IsPostBack)
            {
                DoVehicle_InitModel(viewModel);
                // First-load defaults. Values restored from a saved screen or mapped from loaded
                // records further down overwrite them.
                viewModel.SaftyChangeDuringYear = "N";
                viewModel.OldVehPlateStatus = "";
                viewModel.UTSpecialTruckFlag = "N";
                viewModel.CoSpecialTruck = "N";
                viewModel.CalrarioTrailerFlag = "N";
                // Only the EOD function gets this flag set to "Y". Other functions keep whatever
                // DoVehicle_InitModel left.
                if (webContext.IrpFunction.Equals("EOD")) viewModel.CalrarioDistanceFlag = "Y";
                viewModel.NewUsedF = "N";
                viewModel.IsTearIndicator = false;
                DoVehicle_InitBussinessRule(viewModel);
                // Moves errors queued on the web context by an earlier request into this request's
                // error list. The queue is then cleared so the same errors are not shown twice.
                this.errors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();

                // Copies the fleet and supplement keys out of the web context once. Later service
                // calls use these locals, while some calls still read webContext directly.
                int accountNo = Convert.ToInt32(webContext.AccountNumber);
                short fltNo = webContext.FleetNumber;
                short fleetCcyy = webContext.FleetExpCcYy;
                short fleetMm = webContext.FleetExpMm;
                short vehSuppNo = webContext.SupplementNbr;
                short originalSuppNbr = webContext.OldSupplementNbr;
                int corUid = webContext.CorUid;
                bool isValidGarbageData = false;

                // When the async flag is set, tries to restore fields saved earlier for this
                // account, fleet, expiry, supplement, the "VEHICLE" screen and the current session
                // ID.
                if (webContext.IsAync)
                {
                    TempFormDataDto tempFormData = _iFleetCommandService.fetchTempData(Convert.ToInt32(webContext.AccountNumber),
                        webContext.FleetNumber,
                        webContext.FleetExpCcYy,
                        webContext.FleetExpMm,
                        webContext.SupplementNbr,
                        "VEHICLE",
                        Utility.Core.SessionExtensions.Get<string>(this.session, "SessionID"));
                    if (tempFormData != null)
                    {
                        // The decryption is told how many fields to split the stored string into,
                        // and the array is sized to match.
                        int screenFieldCount = 145;
                        string[] screenData = new string[screenFieldCount];
                        DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
                        screenData = dtoEncryptDecrypt.stringDecryption(tempFormData.getScreenData(), screenFieldCount);
                        // The saved screen is applied only if its first field matches the current
                        // VIN, ignoring case. Data saved for a different vehicle is ignored.
                        if (StringUtil.equalsIgnoreCase(screenData[0], webContext.VinNo))
                        {
                            stringToVehicleDetailsVM(viewModel, screenData);
                        }
                    }
                }

                VehicleDto vehicle = null;
                RegistrantDto regTrans = null;
                CorrectionVehicleSupplementDto vehSupTrans = null;
                List<VehiclePermitCreditDto> vehPermitCreditDtoList = new List<VehiclePermitCreditDto>();
                // Fleet record used later by RegistrantDtoToMainPnl.
                FleetDto fleet = _iFleetQueryService.getFleet(accountNo, fltNo, fleetCcyy, fleetMm);

                // Falls back to an empty list when the model has no comments view model yet.
                List<CommentDtoVO> commentList = viewModel.commentsVM1 == null ? new List<CommentDtoVO>() : viewModel.commentsVM1.getCommentList();

                // Query-string values arrive encrypted and are decrypted through _serviceUtil
                // before use. PlateStatus goes straight into the hidden field that the EOU branch
                // falls back from further down.
                string vehicleId = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("VehicleId"));
                string fromSelection = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("FromSelection"));
                viewModel.DelReasonIndForUndoHField = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("PlateStatus"));
                // Fills the USDOT and address data as soon as a vehicle id is present. The same
                // call repeats after the records are mapped.
                if (vehicleId != null)
                {
                    viewModel.VehicleIdTxt = vehicleId;
                    DoVehicle_populateUsdotChangeAddr(viewModel, EventFired.PageLoad);
                }
                AppErrors appErrors = new AppErrors();

                // The CopyToVariables path takes priority over the vehicleId path. It takes the
                // registration key and VIN from a decrypted comma-separated value instead of a
                // vehicle id.
                if (StringUtil.isNotBlank(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("CopyToVariables"))))
                {
                    string copyToVariables = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("CopyToVariables")).ToString();
                    // Positions 0 to 4 hold the account number and the registration key parts, and
                    // position 6 holds the VIN. For "12,24,6,3,1,x,ABC" the account is 12 and the
                    // VIN is "ABC". A value with fewer than seven parts throws
                    // IndexOutOfRangeException, and a non-numeric key part throws FormatException.
                    string[] copyToVariablesArray = copyToVariables.Split(',');
                    int _accountNumber = 0;
                    short _registrationKeyYr = 0;
                    short _registrationKeyMonth = 0;
                    short _registrationKeyCheckDigit = 0;
                    short _registrationKeyVersion = 0;
                    _accountNumber = Convert.ToInt32(copyToVariablesArray[0]);
                    _registrationKeyYr = Convert.ToInt16(copyToVariablesArray[1]);
                    _registrationKeyMonth = Convert.ToInt16(copyToVariablesArray[2]);
                    _registrationKeyCheckDigit = Convert.ToInt16(copyToVariablesArray[3]);
                    _registrationKeyVersion = Convert.ToInt16(copyToVariablesArray[4]);
                    string _vin = copyToVariablesArray[6];
                    // The registrant is searched with the trimmed VIN, but the supplement lookup
                    // below gets the VIN untrimmed.
                    regTrans = _iVehicleQueryService.searchOnlyOnRegistration(_accountNumber, _registrationKeyYr,
                        _registrationKeyCheckDigit, _registrationKeyVersion, _vin.Trim(), "V");

                    // Takes the supplement with the highest supplement number for this
                    // registration and VIN. Vehicle details are then read by that supplement's
                    // vehicle id and sequence.
                    VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(_accountNumber,
                        _registrationKeyYr,
                        _registrationKeyCheckDigit,
                        _registrationKeyVersion,
                        _vin);
                    if (vehSuppDto != null)
                    {
                        vehicle = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.getVehId(), vehSuppDto.getSeqNo());
                        vehSupTrans = ConvertDtoToCorrectionDto.VehicleSupplementDtoToCorrectionVehicleSupplementDto(vehSuppDto);
                    }
                    else
                    {
                        // Without a supplement, the vehicle and supplement stay null, so the full
                        // mapping below is skipped and only the owner name can be shown.
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH000));
                    }
                    // Set even when the supplement lookup failed. The flag is passed to every
                    // panel mapper below.
                    isValidGarbageData = true;

                }
                else if (!StringUtil.isBlank(vehicleId))
                {
                    // The -1 is passed as the comment query's last argument. The comments loaded
                    // here are replaced by the page-load comment query further down whenever that
                    // query returns any.
                    var corrOrStatus = -1;
                    commentList = _iCommentQueryService.getCommentDtosForIRP(session, Convert.ToInt32(vehicleId), "VEH", corrOrStatus);
                    // An existing correction supplement is preferred. ForUpdateChk marks that one
                    // was found, and the original supplement is used only when it was not. If both
                    // lookups return null, the EOU and EOD branches below dereference vehSupTrans.
                    vehSupTrans = _iVehicleErrorCorrectionQueryService.getCorrVehSupDetails(session, Convert.ToInt32(vehicleId));
                    if (vehSupTrans != null)
                    {
                        viewModel.ForUpdateChk = true;
                    }
                    else
                    {
                        vehSupTrans = _iVehicleErrorCorrectionQueryService.getCorrOriVehSupDetails(session, Convert.ToInt32(vehicleId));
                    }


                    // EOU not reached from the selection page reads live vehicle and registrant
                    // data, shows FillAll, hides Cancel and clears ForUpdateChk, even when a
                    // correction supplement was found.
                    if (webContext.IrpFunction == "EOU")
                    {
                        if (fromSelection != "Y")
                        {
                            vehicle = _iVehicleQueryService.fetchVehicleDetails(vehSupTrans.getVehId(), vehSupTrans.getSeqNo());
                            regTrans = _iVehicleQueryService.fetchRegistrantDetails(vehSupTrans.getRegId());
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = true;
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.Cancel_Vehicle.ToString()] = false;
                            viewModel.ForUpdateChk = false;
                        }
                        else
                        {
                            // From the selection page, the AVE and DEV supplement types read live
                            // records. Any other type reads the correction copies keyed by the
                            // supplement's own correction uid.
                            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU") &&
                                StringUtil.equalsIgnoreCase(webContext.VehSupp, "AVE"))

                            {
                                vehicle = _iVehicleQueryService.fetchVehicleDetails(vehSupTrans.getVehId(), vehSupTrans.getSeqNo());
                                regTrans = _iVehicleQueryService.fetchRegistrantDetails(vehSupTrans.getRegId());


                            }
                            else if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "DEV"))
                            {
                                vehicle = _iVehicleQueryService.fetchVehicleDetails(vehSupTrans.getVehId(), vehSupTrans.getSeqNo());
                                regTrans = _iVehicleQueryService.fetchRegistrantDetails(vehSupTrans.getRegId());

                            }
                            else
                            {
                                vehicle = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(vehSupTrans.getCorUid(), vehSupTrans.getVehId(), vehSupTrans.getSeqNo());
                                regTrans = _iVehicleErrorCorrectionQueryService.fetchCorRegistrant(vehSupTrans.getCorUid(), vehSupTrans.getRegId());
                            }

                            // Loads every correction supplement for this fleet and the old
                            // supplement number under the same correction uid, to look for an AXF
                            // entry describing the old vehicle.
                            CorrectionVehicleSupplementDto[] corVehSups = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(webContext.AccountNumber,
                                webContext.FleetNumber,
                                webContext.FleetExpCcYy,
                                webContext.FleetExpMm,
                                webContext.OldSupplementNbr,
                                vehSupTrans.getCorUid());

                            if (corVehSups.Where(a => a.SrvcTypeInd == "AXF").ToList().Count > 0)
                            {
                                // With more than two entries, the list is narrowed to the AXF rows
                                // that share a service transaction with the row for this vehicle
                                // id. For example, rows for vehicles 5, 7 and 9 where 7 is this
                                // vehicle and shares transaction 40 with an AXF row leave only
                                // that AXF row. With no matching vehicle row, the [0] index
                                // throws.
                                if (corVehSups.Length > 2)
                                {
                                    int srvcTransId = corVehSups.Where(a => StringUtil.equalsIgnoreCase(a.VehID.ToString(), vehicleId)).Select(b => b.SrvcTransId).ToList()[0];
                                    corVehSups = corVehSups.Where(a => a.SrvcTransId == srvcTransId && a.SrvcTypeInd == "AXF").ToArray();

                                }
                                // Stays "0" when the registrant of the AXF row is not found, and
                                // the old-vehicle unit, plate and VIN stay unset.
                                viewModel.OldVehicleIdTxt = "0";
                                RegistrantDto tempregtrans = _iVehicleQueryService.fetchRegistrantDetails(corVehSups.Where(a => a.SrvcTypeInd == "AXF").ToArray()[0].RegId);
                                if (tempregtrans != null)
                                {
                                    viewModel.OldVehUnitNo = StringUtil.trimToEmpty(tempregtrans.getUnitNo());
                                    viewModel.OldVehPlateNo = StringUtil.trimToEmpty(tempregtrans.getPlateNbr());
                                    // The old vehicle comes from the correction copy with the
                                    // first AXF row's sequence number. Its VIN and vehicle id fill
                                    // the old-vehicle fields.
                                    VehicleDto temVeh = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(vehSupTrans.getCorUid(), tempregtrans.getVehId(), corVehSups.Where(a => a.SrvcTypeInd == "AXF").ToArray()[0].getSeqNo());
                                    viewModel.OldVehVIN = StringUtil.trimToEmpty(temVeh.getVin());
                                    viewModel.OldVehicleIdTxt = temVeh.getVehId().ToString();
                                }
                            }
                            // Entering from the selection page always hides FillAll and shows
                            // Cancel, whichever source was read.
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.Cancel_Vehicle.ToString()] = true;
                        }
                    }
                    else if (webContext.IrpFunction == "EOD")
                    {
                        // For EOD, live records are read only for a CVF supplement that has no
                        // correction copy. Otherwise the correction copies are read with the
                        // context's correction uid rather than the supplement's.
                        if (!viewModel.ForUpdateChk && webContext.VehSupp == "CVF")
                        {
                            vehicle = _iVehicleQueryService.fetchVehicleDetails(vehSupTrans.getVehId(), vehSupTrans.getSeqNo());
                            regTrans = _iVehicleQueryService.fetchRegistrantDetails(vehSupTrans.getRegId());

                        }
                        else
                        {
                            vehicle = _iVehicleErrorCorrectionQueryService.fetchCorVehicle(corUid, vehSupTrans.getVehId(), vehSupTrans.getSeqNo());
                            regTrans = _iVehicleErrorCorrectionQueryService.fetchCorRegistrant(corUid, vehSupTrans.getRegId());

                        }

                        if (!viewModel.ForUpdateChk)
                        {
                            // Applies only to AXV without a correction copy, and only when the
                            // first three characters of the fleet type match the permanent-trailer
                            // or logo fleet types. FleetType must then be at least three
                            // characters long.
                            if (webContext.VehSupp == "AXV" && StringUtil.equalsIgnoreCaseOr(viewModel.FleetType.Substring(0, 3), CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type))
                            {
                                RegistrantDto temp = _iVehicleQueryService.fetchRegistrantDetails(vehSupTrans.getRegId());
                                // The live registrant's issue date is compared against a fixed
                                // cutoff. Registrants issued on or after it are rejected with
                                // IRPSUPP75.
                                if (temp != null && temp.RegIssueDate >= new DateTime(2009, 7, 1).Date)
                                {
                                    // Builds the message argument as the three-character fleet
                                    // type code, a hyphen, and its code-table description in the
                                    // user's language.
                                    string fleettype = viewModel.FleetType.Substring(0, 3)
                                        + "-"
                                        + _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", viewModel.FleetType.Substring(0, 3),
                                            webContext.UserLanguagePref);
                                    errors.addAppError(new AppError(
                                        string.Format(
                                            Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP75),
                                            fleettype.Trim())));
                                    // FillAll is shown but disabled. The search handler renders
                                    // the response, and returning here skips the BindPostUIState
                                    // and SetErrors calls at the end of this method.
                                    viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = true;
                                    enabledPropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                                    result = HandleErrorCorrectionVehicleSearch(incomingFormCollection);
                                    return result;

                                }



                            }

                        }
                    }
                }

                // Panels are filled only when all three records were found. Partial data shows
                // just the owner name in the else branch.
                if ((vehicle != null) && (regTrans != null) && (vehSupTrans != null))
                {

                    if (vehicle != null)
                    {
                        VehicleDtoToMainPnl(viewModel, vehicle);
                    }
                    if (regTrans != null)
                    {
                        // The registrant mapper also receives the error list and the fleet, so it
                        // can add errors while mapping.
                        RegistrantDtoToMainPnl(viewModel, regTrans, isValidGarbageData, false, null, errors, fleet);
                    }
                    if (vehSupTrans != null)
                    {
                        CorrectionVehicleSupplementDtoToMainPnl(viewModel, vehSupTrans, isValidGarbageData);
                        // Under EOU, the supplement's delete reason is used only when the
                        // PlateStatus query value left the hidden field blank.
                        if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "EOU") && StringUtil.isBlank(viewModel.DelReasonIndForUndoHField))
                        {
                            viewModel.DelReasonIndForUndoHField = vehSupTrans.DelReasonInd;
                        }
                    }

                    // Permit credits come from the correction tables when a correction copy
                    // exists, and otherwise from the live tables with -1 as the supplement number.
                    // Both sources are mapped only when the base jurisdiction is "ID".
                    if (viewModel.ForUpdateChk)
                    {
                        List<CorrectionVehiclePermitCreditDto> vehPermitCreditDtoCorrection = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(accountNo,
                            fltNo,
                            fleetCcyy,
                            fleetMm,
                            vehSupTrans.SuppNo,
                            StringUtil.ConvertToInt(vehicleId), corUid);
                        if (vehPermitCreditDtoCorrection != null && vehPermitCreditDtoCorrection.Count > 0 &&
                            StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            CorrectionVehPermitCreditDtoDtoToMainPnl(viewModel, vehPermitCreditDtoCorrection, isValidGarbageData);
                        }
                    }
                    else
                    {
                        vehPermitCreditDtoList = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(accountNo,
                           fltNo,
                           fleetCcyy,
                           fleetMm,
                           -1,
                           StringUtil.ConvertToInt(vehicleId));
                        if (vehPermitCreditDtoList != null && vehPermitCreditDtoList.Count > 0
                            && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            // Live permit credits are converted to correction DTOs so that one
                            // mapper serves both sources.
                            CorrectionVehPermitCreditDtoDtoToMainPnl(viewModel, convertVehicelPermitDtoToCorrectionDto(vehPermitCreditDtoList), isValidGarbageData);
                        }
                    }

                    // Repeats the earlier USDOT and address call now that the mappers above have
                    // written the panel fields.
                    if (vehicleId != null)
                    {
                        viewModel.VehicleIdTxt = vehicleId;
                        DoVehicle_populateUsdotChangeAddr(viewModel, EventFired.PageLoad);
                    }

                }
                else
                {
                    if (regTrans != null)
                    {
                        viewModel.OwnerDtlName = StringUtil.trimToEmpty(regTrans.OwnerName);
                    }
                }
                if (webContext.IrpFunction == "EOU")
                {
                    // Reads the correction supplement again here only to decide, further down,
                    // whether the Cancel button is shown.
                    CorrectionVehicleSupplementDto corVehSup = _iVehicleErrorCorrectionQueryService.getCorrVehSupDetails(session, Convert.ToInt32(vehicleId));
                    // The transaction check runs only until the Cancel button carries the confirm
                    // text. It replaces the whole error list with its own result.
                    if (!StringUtil.equalsIgnoreCase(viewModel.CancelBtnText, cancelButtonText.ConfirmCancelVehilce))
                    {
                        errors = _iIrpTransLogQueryService.checkForTA(session, Convert.ToInt32(viewModel.VehicleIdTxt));
                        // Any overridable error or message stops the page load and renders the
                        // correction view. Outside the selection path it first turns Cancel into a
                        // confirm button and shows the errors. Returning here skips the closing
                        // BindPostUIState and SetErrors calls, so from the selection page these
                        // errors are never set on the page.
                        if (Constants.AppUtil.extractOverridableErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                        {
                            if (fromSelection != "Y")
                            {


                                viewModel.VisiblePropDictionary[buttonPrefix + Buttons.Cancel_Vehicle.ToString()] = true;
                                viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                                viewModel.CancelBtnText = cancelButtonText.ConfirmCancelVehilce;

                                SetErrors(errors);
                            }
                            result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                            return result;
                        }


                    }
                    else
                    {
                        // Once cancellation is being confirmed, remaining errors are queued on the
                        // web context for the next request instead of being shown now.
                        if (Constants.AppUtil.extractOverridableErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
                        {
                            webContext.AppErrors.AddAppErrors(errors);
                        }
                    }
                    if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "AXV"))
                    {
                        viewModel.OldVehicleDetailsPnl = true;
                        LoadOldVehicleDetails(viewModel);
                    }

                    // An "ON" base jurisdiction hides the old-vehicle panel even after the AXV
                    // branch has loaded it.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
                    {
                        viewModel.OldVehicleDetailsPnl = false;
                    }


                    // The view result keeps a reference to the same view model, so the visibility
                    // changes made after this line still reach the rendered page.
                    result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                    if (corVehSup != null) viewModel.VisiblePropDictionary[buttonPrefix + Buttons.Cancel_Vehicle.ToString()] = true;
                    else
                    {
                        viewModel.VisiblePropDictionary[buttonPrefix + Buttons.Cancel_Vehicle.ToString()] = false;
                    }

                    // Sets a delete reason on a new OldVehicleDto. It prefers the hidden field
                    // value and otherwise uses the supplement's value, so vehSupTrans must not be
                    // null here.
                    OldVehicleDto switchEmptySale = new OldVehicleDto();
                    switchEmptySale.DelReasonInd = !StringUtil.isBlank(viewModel.DelReasonIndForUndoHField)
                        ? viewModel.DelReasonIndForUndoHField.ToString()
                        : vehSupTrans.DelReasonInd != null || vehSupTrans.DelReasonInd != string.Empty
                            ? vehSupTrans.DelReasonInd : string.Empty;

                }
                else if (webContext.IrpFunction == "EOD")
                {
                    // For EOD, each supplement type sets its own panel and field visibility. Paths
                    // that leave the result null fall through to the plain VehicleDetails view at
                    // the end.
                    if (webContext.VehSupp == "DEV")
                    {
                        result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                        viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;

                    }
                    else if (webContext.VehSupp == "CVF")
                    {
                        viewModel.OldVehicleDetailsPnl = false;
                        if (viewModel.ForUpdateChk)
                        {
                            result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                            viewModel.IsNewPlateRequired = false;
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                            viewModel.OldVehicleDetailsPnl = false;
                            // Visibility and enabled flags are keyed by the control id that
                            // cIdForController builds from the view-model property expression.
                            viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.IsNewPlateRequired).ToString()] = false;
                        }
                        else
                        {
                            viewModel.OldVehicleDetailsPnl = false;
                            viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.IsNewPlateRequired).ToString()] = false;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "AVE"))
                    {
                        viewModel.OldVehicleDetailsPnl = false;
                        if (viewModel.ForUpdateChk)
                        {
                            result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                            viewModel.OldVehicleDetailsPnl = false;
                            viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.IsNewPlateRequired).ToString()] = false;
                        }
                        else
                        {
                            viewModel.OldVehicleDetailsPnl = false;
                            viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.IsNewPlateRequired).ToString()] = false;
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "AXV"))
                    {
                        viewModel.OldVehicleDetailsPnl = true;
                        viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                            m => m.CopyUnitNo).ToString()] = false;
                        // For AXV, the new-plate checkbox is shown but locked. It is cleared
                        // unless a correction copy exists or the existing plate is being reused.
                        if (!viewModel.ForUpdateChk && !viewModel.IsUseExistingPlate)
                        {
                            viewModel.IsNewPlateRequired = false;
                        }

                        viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = true;

                        enabledPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired).ToString()] = false;

                        viewModel.OldVehicleDetailsPnl = true;
                        // With a correction copy, the old vehicle is rebuilt from the correction
                        // supplement and the plate status is neither required nor shown. Without
                        // one, the old vehicle is loaded fresh and the plate status is marked
                        // required while staying hidden.
                        if (viewModel.ForUpdateChk)
                        {
                            convertToOldVehicleforEC(vehSupTrans, viewModel);
                            result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                            requiredPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.OldVehPlateStatus).ToString()] = false;
                            viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.OldVehPlateStatus).ToString()] = false;
                        }
                        else
                        {
                            LoadOldVehicleDetails(viewModel);
                            requiredPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldVehPlateStatus).ToString()] = true;
                            viewModel.VisiblePropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper,
                                m => m.OldVehPlateStatus).ToString()] = false;
                        }

                    }
                    else
                    {
                        // Other supplement types get the correction view only when a correction
                        // copy exists. Otherwise the plain details view is used.
                        if (viewModel.ForUpdateChk)
                        {
                            result = View(ControllerConstants.DisplayPage.VehicleDetailsEC.ToString(), viewModel);
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.FillAll.ToString()] = false;
                            viewModel.VisiblePropDictionary[buttonPrefix + Buttons.Cancel_Vehicle.ToString()] = true;
                        }
                    }
                }
                // Applies to CVF under either function: the VIN change field is enabled and the
                // copy-from panel is hidden.
                if (StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))
                {
                    enabledPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.ChangeVehVIN).ToString()] = true;
                    viewModel.CopyFromThisVehiclePnl = false;
                }
                int accessInd = -1;
                #region Set Comments on page load//
                // An empty vehicle id becomes 0. A null id also yields 0, because Convert.ToInt32
                // returns 0 for a null string.
                var status = vehicleId == "" ? 0 : Convert.ToInt32(vehicleId);
                List<CommentDtoVO> comments = _iCommentQueryService.getCommentDtosForIRP(session, status, "VEH", accessInd);

                // Page-load comments replace the model's list only when the query returns some. An
                // empty result keeps whatever the model already held.
                if (comments.Count > 0)
                {
                    viewModel.commentsVM1 = viewModel.commentsVM1 ?? new CommentsVM();
                    viewModel.commentsVM1.CommentList = viewModel.commentsVM1.SetCommentList(comments);
                }
                #endregion

                // Every function except EOU starts with an empty document list on the web context.
                if (!(webContext.IrpFunction == "EOU"))
                {
                    webContext.DocumentNameArray = new Dictionary<string, string>();
                }
                // For intrastate annual-trailer or logo fleets, the operation type is enabled but
                // not required. The title number also stops being required, but only for the logo
                // fleet type.
                if (webContext.IsIntrastateFleet)
                {
                    if (StringUtil.equalsIgnoreCaseOr(viewModel.fleetSelected.FltType, CMVFleetTypes.Annual_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type))
                    {
                        enabledPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OperationType).ToString()] = true;
                        if (!StringUtil.equalsIgnoreCaseOr(viewModel.fleetSelected.FltType, CMVFleetTypes.Annual_Trailer_Fleet))
                        {
                            requiredPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo).ToString()] = false;
                        }

                        requiredPropDictionary[WelvidexGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OperationType).ToString()] = false;
                    }


                }



            }
            else
            {
                // Binds the posted form into the fresh view model and blocks until binding ends.
                // Clearing ModelState makes the view render the model's values rather than the raw
                // posted ones.
                TryUpdateModelAsync(viewModel).Wait();
                ModelState.Clear();
                // Document add or remove is handled before the button switch. The switch has no
                // case for those buttons, so this result survives to the end.
                if (StringUtil.equalsIgnoreCaseOr(viewModel.form_button_Name.ToString(),
                  Buttons.Doc_Add.ToString(),
                  Buttons.Doc_Remove.ToString()))
                {
                    result = ErrorCorrVehicleDetails_Documents(viewModel, string.Empty);
                }
                // The pre-UI state is restored and the model initialised before any handler runs,
                // so the handlers see the bound values together with the page state.
                BindPreUIState(viewModel);
                InitModel(viewModel);

                // Documents already attached in the web context are shown again on each postback.
                if (webContext.DocumentNameArray.Count > 0)
                {
                    showDocument(viewModel);
                }
                // The service transaction id is refreshed from the session number before any
                // button handler runs.
                webContext.TransectionId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
                switch (viewModel.form_button_Name)
                {
                    // Navigation button events
                    case Buttons.SearchYear:
                        result = DoVehicle_Search(viewModel);
                        break;
                    case Buttons.AmendFindVehicle:
                        result = DoVehicle_AmendVehicleFind(viewModel);
                        break;
                    case Buttons.CopyFrom:
                        result = DoVehicle_OldVehicleCopyFrom(viewModel);
                        break;
                    case Buttons.VinOvrd:
                        result = VehicleDetails_VINOverride(viewModel, true);
                        break;
                    case Buttons.Additional_Info:
                        result = DoVehicle_Custom(viewModel);
                        break;
                    // Proceed and FillAll share one handler. Unlisted buttons leave the result as
                    // it was, which defaults to the details view below.
                    case Buttons.Proceed:   // the page's Proceed (Views/Vehicle/VehicleDetails.cshtml)
                    case Buttons.FillAll:
                        result = DoVehicle_Proceed(viewModel);

                        break;
                    case Buttons.Back_to_Selection:
                        result = DoVehicle_Back(viewModel);
                        break;
                    case Buttons.Refresh:
                        result = DoVehicle_Refresh(viewModel);
                        break;
                    case Buttons.AddrOverrideButton:
                        result = DoVehicle_AddrOverride(viewModel);
                        break;

                    case Buttons.Quit:
                        result = Quit();
                        break;
                }
            }

            // The fallback is the plain VehicleDetails view, not the error-correction view. Any
            // path that did not choose a view lands here.
            if (result == null)
            {
                result = View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), viewModel);
            }
            // The post-UI state and the collected errors are applied to every path that reaches
            // this point, including the fallback view.
            BindPostUIState(viewModel);
            SetErrors(errors);

            return result;
        }

        #endregion

    }
}
