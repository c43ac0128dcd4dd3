/*
 * Builds and processes the vehicle details page of a supplement. On a first GET it creates a fresh
 * VehicleDetailsVM, restores or loads the vehicle, and sets which fields are visible and editable
 * from the IRP function, the base jurisdiction, the user type and the fleet type. On a postback it
 * rebinds the posted model and hands it to the handler for the pressed button. State passes
 * through the shared webContext (account, fleet, supplement, function, VehSupp, errors, documents)
 * and through the model's VisiblePropDictionary and DisablePropDictionary, keyed by
 * cIdForController field ids or by buttonPrefix plus a button name. Later blocks can overwrite
 * earlier ones, so block order decides each field's final state.
 */
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Core.Models.VinDecoder;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Resources;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Entry point for the vehicle details screen, for both the first GET and every postback.
        /// It returns the action result chosen by a button handler, or the VehicleDetails view when
        /// no handler produced one. On Quit it returns Quit()'s result as is, without the shared
        /// post-processing at the end. The posted form parameter is not read here: postback values
        /// come from Request.Form and TryUpdateModelAsync.
        /// </summary>
        private ActionResult HandleVehicleDetails(IFormCollection incommingFormCollection)
        {
            // Stays null until a branch or a button handler picks a result. A null left at the end
            // means the default VehicleDetails view is rendered.
            ActionResult actionResult = null;
            // Decided from the raw form before any model binding, because model-state setup,
            // UI-state binding and the closing post-processing are all skipped when Quit is
            // pressed.
            bool isQuitRequested = false;
            // Set only when the update branch finds a supplement row for the requested vehicle.
            // When it is set, the vehicle-count lookup that decides IsFirstVehicle is skipped.
            bool isVehicleLoaded = false;
            // Reads the button name straight from Request.Form and compares it to Quit
            // case-insensitively. A GET can never count as Quit, because IsPostBack must be true
            // first.
            if (IsPostBack && Request.Form["form_button_Name"].ToString() != null && Request.Form["form_button_Name"].ToString().equalsIgnoreCase(Buttons.Quit.ToString()))
            {
                isQuitRequested = true;
            }
            // A new model is built on every request; on postback its values come from
            // TryUpdateModelAsync further down, not from any earlier instance.
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            // Runs on GET and postback alike, keyed by the account, fleet, expiry year and month
            // and supplement number held in webContext. The result is read without a null check,
            // so a missing supplement fails here.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, webContext.FleetNumber,
                webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // A reinstatement supplement rewrites both Action and SupplementDescHeader. On a first
            // load that header later selects the reinstatement branch of the function-specific
            // rules, unless the AXV or VCV branch matches first.
            if (supplementDto.NonUseF == Constants.Reinstatement)
            {
                webContext.Action = "VEHICLE REINSTATEMENT";
                webContext.SupplementDescHeader = "VEHICLE REINSTATEMENT";
            }
            if (!isQuitRequested)
            {
                // Model-state setup runs for every request except a Quit postback, so a Quit is
                // never validated or prepared.
                VehicleDetails_InitModelState(vehicleDetailsVM);
            }
            // First-load path: everything up to the View call assembles the page from defaults,
            // query-string parameters, stored temp data and database lookups.
            if (!IsPostBack)
            {
                // The document list is reset only on a first load. Entries added during postbacks
                // stay in webContext until the next GET, and the closing block calls showDocument
                // whenever the list is not empty.
                webContext.DocumentNameArray = new Dictionary<string, string>();
                InitModel(vehicleDetailsVM);
                // Keeps the incoming query string on the model, in the form SetQueryString
                // returns, so that later posts and redirects can carry the same parameters.
                vehicleDetailsVM.ModelQueryString = SetQueryString(Request.QueryString);
                // Flag defaults for a new entry. Restored temp data or a loaded vehicle can
                // overwrite them below, because those steps run afterwards.
                vehicleDetailsVM.SaftyChangeDuringYear = "N";
                vehicleDetailsVM.OldVehPlateStatus = "UAT";
                vehicleDetailsVM.UTSpecialTruckFlag = "N";
                vehicleDetailsVM.CalrarioTrailerFlag = "N";
                vehicleDetailsVM.CoSpecialTruck = "N";
                vehicleDetailsVM.McoF = "N";
                // Dropdowns are bound before any data is loaded, so the restore and load steps
                // below can select values inside already-filled lists. The weight group list is
                // loaded with a null second argument here.
                bindDocumentDropdowns(vehicleDetailsVM);
                loadWeightGroupDdl(vehicleDetailsVM, null);
                // The listed functions default CalrarioDistanceFlag to Y, and all others default
                // it to N.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "AVE",
                    "AXV", "AAC", "AFL", "RWC", "CMB","CVF","CVN","XFF" }))
                {
                    vehicleDetailsVM.CalrarioDistanceFlag = "Y";
                }
                else
                {
                    vehicleDetailsVM.CalrarioDistanceFlag = "N";
                }
                // NewUsedF defaults to N for every function, unlike CalrarioDistanceFlag just
                // above.
                vehicleDetailsVM.NewUsedF = "N";
                // Business rules are applied after the defaults are set. Any application errors
                // they leave in webContext are copied into this request's errors and then cleared,
                // so each message is shown once and does not come back on the next request.
                InitBussinessRule(vehicleDetailsVM);
                errors.addAppErrors(webContext.AppErrors.Get());
                if (webContext.AppErrors != null) webContext.AppErrors.Clear();
                // VehicleId, SeqNo, Update and CopyToVariables arrive encrypted in the query
                // string and are decrypted through _serviceUtil before use. The vehicle id is then
                // converted to an int for the comment lookup.
                String vehicleIdFromFind = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("VehicleId"));
                String seqNoFromFind = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("SeqNo"));
                int commentId = -1;
                int vehicleId = Utility.Standard.Util.StringUtil.ConvertToInt(vehicleIdFromFind);                
                // Fetches the stored comments of type VEH for this vehicle, with -1 passed as the
                // comment id.
                List<CommentDtoVO> cdvList = _iCommentQueryService.getCommentDtosForIRP(webContext.ToSessionContext(), vehicleId, "VEH", commentId);
                // The comments view model is replaced only when at least one comment exists. With
                // an empty result, commentsVM1 stays as InitModel left it.
                if (cdvList.Count > 0)
                {
                    vehicleDetailsVM.commentsVM1 = new CommentsVM() { editComment = new CommentsModel() { commentType = "VEH" }, CommentList = new List<CommentsModel>() };
                    vehicleDetailsVM.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(cdvList).ToVMs();
                }
                String updateFromFind = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("Update"));
                // For XFF, Done and Cancel are hidden unless Update decrypts to exactly Y.
                // Example: an Update value that is neither Y nor N still hides both buttons here,
                // but it then loads the vehicle through the general update branch below instead of
                // the old-vehicle path.
                if (webContext.IrpFunction == "XFF" && updateFromFind != "Y")
                {
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.Done.ToString()] = false;
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.Cancel.ToString()] = false;
                }
                // Records whether the form was restored from saved screen data. The USDOT address
                // setup, the township reselect and the WY checkbox defaults below all depend on
                // it, so restored user input is not overwritten.
                bool isFoundInFormTempData = false;
                // Saved screen data is consulted only for asynchronous contexts (IsAync) and never
                // for RWC. The lookup key is the account, fleet, expiry, supplement, the screen
                // name VEHICLE and the current session id.
                if (webContext.IsAync)
                {
                    if (webContext.IrpFunction != "RWC")
                    {
                        TempFormDataDto td = _iFleetCommandService.fetchTempData(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                        webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, "VEHICLE", session.Id);
                        if (td != null)
                        {
                            // The decryption call splits the stored screen data into this many
                            // slots, and stringToVehicleDetailsVM reads the fields from those
                            // positions.
                            int size = 206;
                            String[] screenData = new String[size];
                            DtoEncryptDecrypt des = new DtoEncryptDecrypt();
                            // The preallocated array is replaced by the decryption result; only
                            // the returned array is used.
                            screenData = des.stringDecryption(td.getScreenData(), size);
                            // Restores the saved screen only when its first field matches the
                            // current VinNo, ignoring case. Data saved for another VIN in the same
                            // session and supplement is ignored.
                            if (StringUtil.equalsIgnoreCase(screenData[0], webContext.VinNo))
                            {
                                stringToVehicleDetailsVM(vehicleDetailsVM, screenData);
                                isFoundInFormTempData = true;
                            }
                        }
                    }
                }

                // Update mode needs both a vehicle id and a sequence number from the find screen.
                // If either is blank, the page stays in add mode and Proceed stays visible.
                if (StringUtil.isNotBlank(vehicleIdFromFind) && StringUtil.isNotBlank(seqNoFromFind))
                {
                    // Storing the ids on the model makes the later supplement lookups use this
                    // vehicle instead of id 0.
                    vehicleDetailsVM.VehicleIdTxt = vehicleIdFromFind;
                    vehicleDetailsVM.SeqNoTxt = seqNoFromFind;
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.Proceed.ToString()] = false;
                    // XFF with Update N loads the vehicle through loadVehicleFromOldVehicleFtf.
                    // Errors from that call go into the same errors collection that SetErrors
                    // shows at the end.
                    if (webContext.IrpFunction == "XFF" && updateFromFind == "N")
                    {
                        loadVehicleFromOldVehicleFtf(vehicleDetailsVM, errors);
                    }
                    else if (webContext.IrpFunction == "VCV")
                    {
                        // VIN correction reads the vehicle from the old supplement number, not the
                        // current one. It marks the model as not for update and passes true as the
                        // sixth DtoToMainPnl argument, where the general update branch passes
                        // false.
                        IVehicleQueryService objVehicleQuery = _iVehicleQueryService;
                        // VehicleIdTxt was set just above from a non-blank value, so the
                        // blank-to-0 fallback does not apply on this path. A value that is not a
                        // whole number after trimming makes Convert.ToInt32 throw FormatException.
                        VehicleSupplementDto vehicleSupplementDto = objVehicleQuery.fetchVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                       webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.OldSupplementNbr, Convert.ToInt32(StringUtil.isBlank(vehicleDetailsVM.VehicleIdTxt) ? "0" : StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt)));
                        if (vehicleSupplementDto != null)
                        {
                            VehicleDto vehicleDto = objVehicleQuery.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                            RegistrantDto registrantDto = objVehicleQuery.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                            vehicleDetailsVM.ForUpdateChk = false;
                            // The panels are filled only when the registrant and the vehicle were
                            // both found. If either lookup returns null, the model keeps its
                            // defaults, but ForUpdateChk has already been set.
                            if (registrantDto != null && vehicleDto != null && vehicleSupplementDto != null)
                            {
                                DtoToMainPnl(vehicleDetailsVM, registrantDto, vehicleDto, vehicleSupplementDto, false, true, null, errors);
                            }
                        }
                    }
                    else
                    {
                        // General update path: fetches the vehicle from the current supplement,
                        // sets the cancel button text for cancelling a vehicle, and marks the
                        // model for update. Other code relies on ForUpdateChk to lock fields and
                        // hide VIN override.
                        vehicleDetailsVM.CancelBtnText = Constants.cancelButtonText.CancelVehicle;
                        IVehicleQueryService objVehicleQuery = _iVehicleQueryService;
                        VehicleSupplementDto vehicleSupplementDto = objVehicleQuery.fetchVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                       webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, Convert.ToInt32(StringUtil.isBlank(vehicleDetailsVM.VehicleIdTxt) ? "0" : StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt)));

                        if (vehicleSupplementDto != null)
                        {
                            VehicleDto vehicleDto = objVehicleQuery.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                            RegistrantDto registrantDto = objVehicleQuery.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                            vehicleDetailsVM.ForUpdateChk = true;
                            if (registrantDto != null && vehicleDto != null && vehicleSupplementDto != null)
                            {
                                DtoToMainPnl(vehicleDetailsVM, registrantDto, vehicleDto, vehicleSupplementDto, false, false, null, errors);
                                // For an AXV update, the loaded vehicle is also copied into the
                                // old-vehicle fields, after DtoToMainPnl has filled the main
                                // panel.
                                if (webContext.IrpFunction == "AXV")
                                {
                                    convertToOldVehicle(vehicleDto, registrantDto, vehicleSupplementDto, vehicleDetailsVM);
                                }
                            }

                            // Set as soon as a supplement row exists, even when the vehicle or
                            // registrant lookup returned null, so the vehicle-count defaults below
                            // are skipped for any vehicle found in this supplement.
                            isVehicleLoaded = true;
                            // In update mode the purchase date is shown only for base jurisdiction
                            // WY. The two effective-date checkboxes are shown for every
                            // jurisdiction.
                            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                            {
                                vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDate)] = true;
                            }
                            vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SetEffectiveDateToPurchaseDate)] = true;
                            vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDateWithinSupEffMMYY)] = true;
                        }

                    }
                }

                // For AAC, the tear indicator and NoOfDays are shown when the base jurisdiction is
                // CT and the user is external, or when it is WY whatever the user type. The
                // parentheses make the CT rule apply only to external users.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[]{
                    "AAC"}))
                {
                    if (("CT".EqualsIgnoreCaseOr(Constants.UtilSettings.BaseJuris) && !webContext.IsInternal) ||
                        "WY".EqualsIgnoreCaseOr(Constants.UtilSettings.BaseJuris))
                    {
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsTearIndicator)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NoOfDays)] = true;
                    }
                }

                // Add-type functions, or CMB whose VehSupp is AVE, get the effective-date and
                // credit-waive fields for demo mode or the listed base jurisdictions. VehSupp here
                // still holds its value from before the supplement lookup further down refreshes
                // it.
                if (webContext.IrpFunction.equalsIgnoreCaseOr(new String[] { "AVE", "AFL", "AAC", "AXV" }) ||
                    (webContext.IrpFunction.equalsIgnoreCaseOr(new String[] { "CMB" }) && webContext.VehSupp == "AVE"))
                {
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris
                                             , new String[]{"WV","ID","DC","CT","AB","BC"}))
                    {

                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SetEffectiveDateToPurchaseDate)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDateWithinSupEffMMYY)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.BaseJurCreditWaiveF)] = true;
                    }

                    // DC receives the same three visible fields whatever the IsDemo setting.
                    if ("DC".EqualsIgnoreCase(Constants.UtilSettings.BaseJuris))
                    {
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SetEffectiveDateToPurchaseDate)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDateWithinSupEffMMYY)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.BaseJurCreditWaiveF)] = true;

                    }
                }


                // For intrastate fleets of the annual trailer, rental trailer, logo or permanent
                // trailer types, OperationType is shown and editable. The title number is made
                // editable for all of these types except the annual trailer fleet. fleetSelected
                // must already be set by InitModel, because its FltType is read without a null
                // check.
                if (webContext.IsIntrastateFleet)
                {
                    if (vehicleDetailsVM.fleetSelected.FltType.equalsIgnoreCaseOr(new string[]
                    {
                        Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                        Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                        Constants.CMVFleetTypes.Logo_Fleet_Type,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet
                    }))
                    {

                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OperationType)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OperationType)] = false;
                        if (!vehicleDetailsVM.fleetSelected.FltType.equalsIgnoreCaseOr(new string[]
                        {
                            Constants.CMVFleetTypes.Annual_Trailer_Fleet
                        })){

                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo)] = false;
                        }
                    }

                }

                // USDOT change-address setup runs as a page-load event only when nothing was
                // restored, so restored address input is kept.
                if (!isFoundInFormTempData)
                {
                    populateUsdotChangeAddr(vehicleDetailsVM, EventFired.PageLoad);

                }
                // After a restore the township list is rebuilt. The saved township is then
                // reselected only if its id is non-empty, converts to a non-zero number and exists
                // in the list; these checks keep FirstOrDefault from returning null before
                // Selected is set.
                if (isFoundInFormTempData)
                {
                    Bind_DomicileAddress_town(vehicleDetailsVM);
                    if (!String.IsNullOrEmpty(vehicleDetailsVM.DomicileAddress[0].TownShipId) && StringUtil.ConvertToInt(vehicleDetailsVM.DomicileAddress[0].TownShipId) != 0
                        && vehicleDetailsVM.DomicileAddress[0].TownshipList.Any(x => x.Value == vehicleDetailsVM.DomicileAddress[0].TownShipId))
                    {
                        vehicleDetailsVM.DomicileAddress[0].TownshipList.FirstOrDefault(x => x.Value == vehicleDetailsVM.DomicileAddress[0].TownShipId).Selected = true;
                    }
                }


                // A third supplement lookup for the current supplement and VehicleIdTxt; a blank
                // id is sent as 0. When a row is found, webContext.VehSupp is replaced by its
                // service type indicator, which the function-specific branches below read.
                VehicleSupplementDto vhSupDetails = _iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                       webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, Convert.ToInt32(StringUtil.isBlank(vehicleDetailsVM.VehicleIdTxt) ? "0" : StringUtil.trimToEmpty(vehicleDetailsVM.VehicleIdTxt)));
                if (vhSupDetails != null)
                {
                    webContext.VehSupp = vhSupDetails.SrvcTypeInd;
                    // Same rule as the update branch: the purchase date is shown only for WY, the
                    // two effective-date checkboxes for every jurisdiction.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                    {
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDate)] = true;
                    }
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SetEffectiveDateToPurchaseDate)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDateWithinSupEffMMYY)] = true;
                }

                // With no vehicle loaded, the count of vehicles already in the supplement decides
                // IsFirstVehicle. For WY, unless the form was restored, the second and later
                // vehicles default PurchaseDateWithinSupEffMMYY to true, and the first vehicle
                // defaults SetEffectiveDateToPurchaseDate to true.
                if (!isVehicleLoaded)
                {
                    int cnt = _iVehicleQueryService.getVehiclesCount(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                      webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    if (cnt > 0)
                    {
                        vehicleDetailsVM.IsFirstVehicle = false;
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY") && !isFoundInFormTempData)
                        {
                            vehicleDetailsVM.PurchaseDateWithinSupEffMMYY = true;
                        }
                    }
                    else
                    {
                        vehicleDetailsVM.IsFirstVehicle = true;
                        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY") && !isFoundInFormTempData)
                        {

                            vehicleDetailsVM.SetEffectiveDateToPurchaseDate = true;

                        }
                    }
                }
                // The branches below are an else-if chain, so only the first match applies, in
                // this order: AXV, VCV, reinstatement header, the CVF group, CVN, XFF, RWC.
                // Example: a reinstatement supplement under CVF takes the reinstatement branch and
                // skips the CVF rules.
                if (webContext.IrpFunction == "AXV")
                {
                    // Old-vehicle inputs are editable only when adding, because the argument is
                    // the negation of ForUpdateChk. The read-only old-vehicle display fields are
                    // shown only in update mode.
                    enableOldVehicleDetails(!vehicleDetailsVM.ForUpdateChk, vehicleDetailsVM);
                    vehicleDetailsVM.OldVehicleDetailsPnl = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CopyUnitNo)] = false;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.plateReturnDate)] = true;
                    if (vehicleDetailsVM.ForUpdateChk)
                    {
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldVehUnitNo)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldVehVIN)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldVehPlateNo)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldChangeVehSystemVin)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldVehCurrentPermitNo)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OldVehPlateStatus)] = true;
                    }
                }
                else if (webContext.IrpFunction == "VCV")
                {
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VehicleBack.ToString()] = false;
                    DisableForVinCorrection(vehicleDetailsVM);
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VehicleList.ToString()] = false;
                }
                else if (webContext.SupplementDescHeader != null && webContext.SupplementDescHeader == "VEHICLE REINSTATEMENT")
                {
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.GVWAdjustmentAmount)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyFee)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyStateFeeAmount)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyPlateExpiration)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo1)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount1)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate1)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo2)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount2)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate2)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo3)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount3)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate3)] = true;
                    vehicleDetailsVM.CopyFromThisVehiclePnl = false;
                    vehicleDetailsVM.AmmendVehiclePnl = vehicleDetailsVM.ForUpdateChk ? false : true;
                }
                else if (webContext.IrpFunction == "CVF" || webContext.IrpFunction == "CMB" &&
                    webContext.VehSupp == "CVF" || (webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF") )
                {
                    vehicleDetailsVM.CopyFromThisVehiclePnl = false;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PlatNo)] = false;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PlatNo)] = true;
                    // The county and permit fields are locked only when VehSupp itself is CVF. A
                    // plain CVF function whose VehSupp is something else keeps them editable.
                    if (webContext.VehSupp != null && StringUtil.equalsIgnoreCase(webContext.VehSupp.ToString(), "CVF"))
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.GVWAdjustmentAmount)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyFee)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyStateFeeAmount)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyPlateExpiration)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo1)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount1)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate1)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo2)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount2)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate2)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo3)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount3)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate3)] = true;
                    }
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                    // For a trailer fleet doing RWC with VehSupp CVF, the tear indicator is
                    // cleared and locked, so the tear-indicator block later in the method, which
                    // reads IsTearIndicator, sees false.
                    if (webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF")
                    {
                        if (webContext.IsTrailerFleet)
                        {
                            vehicleDetailsVM.IsTearIndicator = false;
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsTearIndicator)] = true;
                        }

                    }
                    // Adding shows the amend panel. Updating locks IsNewPlateRequired instead and
                    // leaves the panel as it was.
                    if (!vehicleDetailsVM.ForUpdateChk)
                    {
                        vehicleDetailsVM.AmmendVehiclePnl = true;
                    }
                    else
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                    }
                }

                else if (webContext.IrpFunction == "CVN")
                {
                    // CVN locks weight, fuel, flag, county, permit and body fields. The axles,
                    // combined axles, prices and purchase date stay editable for trailer fleets,
                    // and the purchase date also stays editable for base jurisdiction ID.
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlWeightGroupNo)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlFuleType)] = true;
                    vehicleDetailsVM.CopyFromThisVehiclePnl = false;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CalrarioTrailerFlag)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CalrarioDistanceFlag)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.UTSpecialTruckFlag)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NewUsedF)] = true;

                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.GVWAdjustmentAmount)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyFee)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyStateFeeAmount)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyPlateExpiration)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo1)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount1)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate1)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo2)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount2)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate2)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo3)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount3)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate3)] = true;

                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CoSpecialTruck)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.McoF)] = true;

                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlUnladenWeight)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlSeats)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.HorsePowerBuses)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.Luggage)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlBodyStyle)] = true;

                    if (!webContext.IsTrailerFleet)
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlAxles)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlCombinedAxles)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchasePrice)] = true;
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDate)] = true;
                        }
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.FactoryPrice)] = true;
                    }
                    // IsNewPlateRequired is shown for CVN. It is locked when updating, and also
                    // for base jurisdiction MO even when adding.
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;

                    if (!vehicleDetailsVM.ForUpdateChk)
                    {
                        vehicleDetailsVM.AmmendVehiclePnl = true;
                    }
                    else
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                    }

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                    }
                    // PlateDisposition is editable only when IsNewPlateRequired is checked and the
                    // entry under the literal key IsNewPlateRequired is not disabled. Example:
                    // checked and disabled, or unchecked, locks PlateDisposition; checked and
                    // enabled unlocks it. The check runs only when the amend panel is shown, which
                    // in this branch means not updating.
                    if (vehicleDetailsVM.AmmendVehiclePnl)
                    {
                        Boolean val = vehicleDetailsVM.IsNewPlateRequired;
                        if (val && vehicleDetailsVM.DisablePropDictionary["IsNewPlateRequired"])
                        {
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PlateDisposition)] = true;
                        }
                        else if (!val)
                        {
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PlateDisposition)] = true;
                        }
                        else
                        {
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PlateDisposition)] = false;
                        }

                    }
                }
                else if (webContext.IrpFunction == "XFF")
                {
                    // XFF locks nearly every vehicle, owner, county, permit and price field, while
                    // the Back and List buttons are made visible. For DC the tear indicator and
                    // the inspection fees with their override fields are shown.
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.ChargeReplaceVehiclePermitF)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.StkrFeeOverride)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlMake)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlMakeOther)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlFuleType)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlUnladenWeight)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchasePrice)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PurchaseDate)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.FactoryPrice)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NewUsedF)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CalrarioTrailerFlag)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CalrarioDistanceFlag)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.UTSpecialTruckFlag)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CoSpecialTruck)] = true;
                    vehicleDetailsVM.CopyFromThisVehiclePnl = false;
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VehicleBack.ToString()] = true;
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VehicleList.ToString()] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.ExistingPlate)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlTitleJurisdiction)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlIsChangeUsdotAddress)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SaftyChangeDuringYear)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OwnerDtlName)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlYear)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlBodyStyle)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlAxles)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OwnerPhoneNo)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SpecialOverLengthPermit)] = true;
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsTearIndicator)] = true;
                    }
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.LeaseOrOwner)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.GVWAdjustmentAmount)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlSeats)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.Luggage)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.HorsePowerBuses)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlColor)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlColortxt)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.MSRPPrice)] = true;

                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyPlateExpiration)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyFee)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyStateFeeAmount)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CoSpecialTruck)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo1)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount1)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate1)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo2)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount2)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate2)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitNo3)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CreditPermitAmount3)] = true;
                    vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PermitIssueDate3)] = true;
                    vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;

                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                    {
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.InspectionFee)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.ReinspectionFee)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.LateInspectionFee)] = true;

                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.InspectionFeeOverride)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.ReInspectionFeeOverride)] = true;
                        vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.LateInspectionFeeOverride)] = true;
                    }

                    // XFF in update mode also locks IsNewPlateRequired, after it has been made
                    // visible just above.
                    if (vehicleDetailsVM.ForUpdateChk)
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                    }
                    // The fleet record decides the IFTA account number field: an IftaNoAcctF of N
                    // locks it, Y unlocks it, and any other value leaves it as earlier code set
                    // it. The fleet is read without a null check.
                    FleetDto flt = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                      webContext.FleetExpCcYy, webContext.FleetExpMm);
                    if (flt.IftaNoAcctF == "N")
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IftaAcctNbr)] = true;
                    }
                    else if (flt.IftaNoAcctF == "Y")
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IftaAcctNbr)] = false;
                    }
                }
                else if (webContext.IrpFunction == "RWC")
                {
                    // The RWC branch looks up the code-table description of the VehSupp value in
                    // the user's language. When VehSupp is CVF it hides the copy panel, shows the
                    // amend panel only when adding, locks the plate number, and writes false into
                    // the Done entry of DisablePropDictionary.
                    String suppDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", webContext.VehSupp, webContext.UserLanguagePref);
                    if (webContext.VehSupp == "CVF")
                    {
                        vehicleDetailsVM.CopyFromThisVehiclePnl = false;
                        if (!vehicleDetailsVM.ForUpdateChk)
                        {
                            vehicleDetailsVM.AmmendVehiclePnl = true;
                        }
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.PlatNo)] = true;
                        vehicleDetailsVM.DisablePropDictionary[buttonPrefix + Buttons.Done.ToString()] = false;
                    }
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VehicleList.ToString()] = false;
                }
                // Outside the else-if chain, so RWC and CMB always hide the VehicleList button,
                // whichever branch ran.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] { "RWC", "CMB" }))
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VehicleList.ToString()] = false;
                // Taken together, NoOfDays ends up locked for external users and unlocked for
                // internal users whenever the tear indicator is set. Example: an internal user on
                // RWC reaches the second case, where the ternary yields false.
                if (vehicleDetailsVM.IsTearIndicator)
                {
                    if (!webContext.IsInternal && webContext.IrpFunction == "RWC")
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NoOfDays)] = true;
                    }
                    else
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NoOfDays)] = webContext.IsInternal? false : true;
                    }
                }
                // Loads the previous service transaction id for the session number into
                // webContext.TransectionId.
                ITransLogQueryService _objTransLogqueryService = _iTransLogQueryService;
                webContext.TransectionId = _objTransLogqueryService.getOldServiceTransId(webContext.SessionNbr);


                // A CopyToVariables parameter copies another vehicle into the form, except for
                // CVN, CVF, XFF, and RWC or CMB with VehSupp CVF. The decrypted value is split on
                // commas; the sixth and seventh fields are the vehicle id and sequence, so fewer
                // than seven fields throws IndexOutOfRangeException.
                if (StringUtil.isNotBlank(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("CopyToVariables"))))
                {
                    if (!((webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF") ||
                    (webContext.IrpFunction == "CMB" && webContext.VehSupp == "CVF") ||
                        webContext.IrpFunction == "CVN" || webContext.IrpFunction == "CVF" || webContext.IrpFunction == "XFF"))
                    {
                        String vehicleInfo = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("CopyToVariables")).ToString();
                        String[] vehArr = vehicleInfo.Split(',');
                        String vehId = vehArr[5];
                        String seqId = vehArr[6];
                        FillVehicleDetailsOnFind(vehicleDetailsVM, vehId, seqId, vehicleInfo, errors);
                    }

                }
                // AAC and AFL record VEHICLE as both the source and the target program in
                // webContext.
                if (webContext.IrpFunction.equalsIgnoreCaseOr(new String[]{
                        "AAC","AFL"}))
                {
                    this.webContext.ToProgram = "VEHICLE";
                    this.webContext.FromProgram = "VEHICLE";
                }
                // Extra locks for external users. CVN locks the USDOT change-address inputs
                // through their literal field keys, along with weight, tear indicator and the
                // safety flag. IsNewPlateRequired is locked only when a role is set and it is not
                // the service-provider role. AXV locks the GVW adjustment amount.
                if (!webContext.IsInternal)
                {
                    if (webContext.IrpFunction == "CVF")
                    {
                    }
                    else if (webContext.IrpFunction == "CVN")
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlIsChangeUsdotAddress)] = true;
                        vehicleDetailsVM.DisablePropDictionary["UsDotChangeAddress[0].AddrLine1"] = true;
                        vehicleDetailsVM.DisablePropDictionary["UsDotChangeAddress[0].Zip"] = true;
                        vehicleDetailsVM.DisablePropDictionary["UsDotChangeAddress[0].Jur"] = true;
                        vehicleDetailsVM.DisablePropDictionary["UsDotChangeAddress[0].City"] = true;
                        vehicleDetailsVM.DisablePropDictionary["UsDotChangeAddress[0].Country"] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlWeightGroupNo)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlMaxDesiredWeight)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsTearIndicator)] = true;
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.SaftyChangeDuringYear)] = true;

                        if (webContext.Role != null && !webContext.Role.Equals(Constants.Rooll.SRVC_PRVDR))
                        {
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.IsNewPlateRequired)] = true;
                        }
                    }
                    else if (webContext.IrpFunction == "AXV")
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.GVWAdjustmentAmount)] = true;
                    }
                }

                // RWC or RNC with base jurisdiction MT always adds message IRPVEH428, with a bold
                // resource label as its argument. It is added to this request's errors, which
                // SetErrors shows at the end.
                if ((StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new String[] {
                        "RWC", "RNC" })) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MT"))
                {

                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH428, new string[] { "<b>" + AppResources.lblimp + "</b>" }).getMessage());

                }
                // The view result keeps a reference to the model, so the VIN override visibility
                // and BindPostUIState changes made in the closing block still reach the rendered
                // page.
                actionResult = View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
            }
            else
            {
                // Postback path: the posted fields are bound synchronously into the new model, and
                // dropdowns are rebound because their lists are not part of the post.
                TryUpdateModelAsync(vehicleDetailsVM).Wait();
                bindDocumentDropdowns(vehicleDetailsVM);
                // Clearing ModelState makes the rendered inputs show the model's current values,
                // including any a handler changes, instead of the raw posted values.
                ModelState.Clear();
                // The Documents buttons get their result here. The switch below has no case for
                // them, so this result stands unless Quit is also detected.
                if (vehicleDetailsVM.form_button_Name.ToString().equalsIgnoreCaseOr(new string[] { Buttons.Documents.ToString(), Buttons.VehicleDocuments.ToString() }))
                {
                    actionResult = VehicleDetails_Documents(vehicleDetailsVM, "");
                }
                if (!isQuitRequested)
                {
                    // UI state is bound before InitModel, and both are skipped on Quit. The
                    // tear-indicator and intrastate-fleet rules are applied again because the
                    // postback model started from scratch.
                    BindPreUIState(vehicleDetailsVM);
                    InitModel(vehicleDetailsVM);
                    if (vehicleDetailsVM.IsTearIndicator && webContext.IsInternal)
                    {
                        vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.NoOfDays)] = false;
                    }
                    // Same fleet-type rule as the first load. On postback the county plate and
                    // county fee are also made visible.
                    if (webContext.IsIntrastateFleet)
                    {
                        if (vehicleDetailsVM.fleetSelected.FltType.equalsIgnoreCaseOr(new string[]{Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                            Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                            Constants.CMVFleetTypes.Logo_Fleet_Type,
                            Constants.CMVFleetTypes.Permanent_Trailer_Fleet}))
                        {
                            vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OperationType)] = true;
                            vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.OperationType)] = false;
                            if (!vehicleDetailsVM.fleetSelected.FltType.equalsIgnoreCaseOr(new string[]{Constants.CMVFleetTypes.Annual_Trailer_Fleet}))
                            {
                                vehicleDetailsVM.DisablePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlTitleNo)] = false;
                            }
                            vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.VehDtlCountyPlate)] = true;
                            vehicleDetailsVM.VisiblePropDictionary[CelticGenericHtmlHelper.cIdForController(_VehicleDetailsVMHelper, m => m.CountyFee)] = true;
                        }

                    }
                }
                // Dispatch on the bound button name: VehicleSearch, VehicleFind and VehicleRefresh
                // share one search handler, and VehicleDone calls the refresh handler. A button
                // with no case, VinDecoder included, leaves actionResult as it was.
                switch (vehicleDetailsVM.form_button_Name)
                {
                    case Buttons.VinOverride:
                        actionResult = VehicleDetails_VINOverride(vehicleDetailsVM, false);
                        break;
                    case Buttons.VehicleAmend:
                        actionResult = VehicleDetails_AmendVehicleFind(vehicleDetailsVM);
                        break;
                    case Buttons.Cancel:
                        actionResult = VehicleDetails_Cancel(vehicleDetailsVM);
                        break;
                    case Buttons.VehicleSearch:
                    case Buttons.VehicleFind:
                        actionResult = VehicleDetails_Search(vehicleDetailsVM);
                        break;
                    case Buttons.VehicleRefresh:
                        actionResult = VehicleDetails_Search(vehicleDetailsVM);
                        break;
                    case Buttons.Done:
                        actionResult = VehicleDetails_Done(vehicleDetailsVM);
                        break;
                    case Buttons.VehicleCustom:
                        actionResult = VehicleDetails_Custom(vehicleDetailsVM);
                        break;
                    case Buttons.VehicleCopyFrom:
                        actionResult = VehicleDetails_OldVehicleCopyFrom(vehicleDetailsVM);
                        break;
                    case Buttons.Proceed:
                        actionResult = VehicleDetails_Proceed(vehicleDetailsVM);
                        break;
                    // Quit's result is returned as is, because the closing block is skipped when
                    // isQuitRequested is set.
                    case Buttons.Quit:
                        actionResult = Quit();
                        break;
                    case Buttons.VehicleDone:
                        actionResult = VehicleDetails_Refresh(vehicleDetailsVM);
                        break;
                    case Buttons.VehicleList:
                        actionResult = VehicleDetails_VehicleList(vehicleDetailsVM);
                        break;
                    case Buttons.VehicleBack:
                        actionResult = VehicleDetails_Back(vehicleDetailsVM);
                        break;
                    case Buttons.VinDecoder:
                        VinDecoderVM vinDecoderVM = new VinDecoderVM();
                        break;
                    case Buttons.AddrOverride:
                        actionResult = VehicleDetails_AddrOverride(vehicleDetailsVM);
                        break;
                }
            }
            // Shared post-processing for every non-Quit request, GET or postback.
            if (!isQuitRequested)
            {
                // Any document names gathered in webContext, on this request or an earlier
                // postback, are shown through showDocument.
                if (webContext.DocumentNameArray.Count > 0)
                {
                    showDocument(vehicleDetailsVM);
                }
                // In update mode the VIN override button is always hidden. When adding under AVE,
                // AAC or AFL, or with VehSupp AVE, it is shown for internal users or base
                // jurisdiction ID. Otherwise it keeps its earlier visibility.
                if (!vehicleDetailsVM.ForUpdateChk)
                {
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AAC", "AFL" })
                   || StringUtil.equalsIgnoreCase(webContext.VehSupp, "AVE"))
                    {
                        if (webContext.IsInternal || "ID".EqualsIgnoreCase(Constants.UtilSettings.BaseJuris))
                            vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VinOverride.ToString()] = true;
                    }
                }
                else
                {
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.VinOverride.ToString()] = false;
                }
                // The fallback view covers postbacks whose button produced no result.
                // BindPostUIState and SetErrors then run in that order, after the result is chosen
                // and before the method returns.
                if (actionResult == null) actionResult = View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), vehicleDetailsVM);
                BindPostUIState(vehicleDetailsVM);
                SetErrors(errors);
            }
            return actionResult;
        }
    }
}
