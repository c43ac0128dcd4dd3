/*
 * Handles the vehicle module's screens: one entry point takes the posted form and the requested
 * display page, and hands each page to its own handler or redirects to billing. The fleet vehicle
 * screen (FLEET_VEHICLE) is handled here in full. It reads the account, fleet, expiry and
 * supplement keys from webContext, lists the supplement's vehicles through a paged grid endpoint,
 * and checks each USDOT number through the UIC connector. It can require an override sign-in,
 * stores the temporary authority choices on each vehicle supplement, and then moves on to billing.
 * Cancel backs the session's transaction out and quits.
 */
using IRPMvc.Core.ActionFilters;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Utility.Core;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using Newtonsoft.Json.Linq;
using static Utility.Core.Models.BaseViewModel;
using GenOutbound.Standard.UICService.Service.IQuery;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// The ServiceFilter attribute resolves OverrideAuthenticateFilter from dependency
        /// injection and runs it around every page this entry point dispatches to, not only the
        /// fleet vehicle page.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Stays null when no case matches and for COPY_REG, so the caller then receives a null
            // result.
            ActionResult actionResult = null;
            // Set before dispatch so every handler below sees the module name in the shared web
            // context.
            webContext.ModuleName = "Vehicle";

            // Several display pages share one handler because they are different ways of arriving
            // at the same screen: its first load, its own form post, or a return from a page
            // further on.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.VEHICLE_DETAILS://intra vehicle screen
                case ControllerConstants.DisplayPage.VehicleListForAdd:   // a vehicle added on the combined (CMB) or renewal vehicle page (its Proceed, action AVE)
                    actionResult = HandleVehicleDetails(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_DETAILS_VIEW://intra vehicle view screen
                    actionResult = HandleVehicleDetailsView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VehicleView://interstate PC vehicle view screen
                    actionResult = HandleVehicleView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_SELECTION:
                case ControllerConstants.DisplayPage.VehicleList:   // the vehicle page's VehicleList, Back and a vehicle's Cancel hand on to the supplement's vehicle list
                    actionResult = HandleVehicleSelection(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_EMISSION:
                    actionResult = HandleVehicleEmission(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE:
                    actionResult = HandleErrorCorrectionVehicle(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_VIEW:
                    actionResult = HandleErrorCorrectionVehicleView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_CORR_CLICK_OK:   // after a correction's save or undo (DoVehicleView_Proceed): the search again, its count and the queued message
                case ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_SEARCH:
                    actionResult = HandleErrorCorrectionVehicleSearch(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_SELECT:
                    actionResult = HandleErrorCorrectionVehicleSelect(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_INQUIRY:
                    actionResult = HandleVehicleInquiry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VIN_CORRECTION_SUPP_SEARCH:
                    actionResult = HandleVinCorrectionSuppSearch(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VIN_CORRECTION_VEH_SELECTION:
                case ControllerConstants.DisplayPage.VinCorrectionVehSelection:   // the supplement picked (VinCorrectionSuppSearch_GridSelect)
                case ControllerConstants.DisplayPage.VehicleMaintenance:   // a vehicle's new VIN saved, or back from its cancel (VinCorrectionVehDetailsView_Proceed, VinCorrectionVehSelectionView_Back)
                    actionResult = HandleVinCorrectionVehSelection(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_TRANSACTION_INQUIRY:
                    actionResult = HandleVehicleTransactionInquiry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VIN_CORRECTION_VEH_DETAILS:
                case ControllerConstants.DisplayPage.VinCorrectionVehCorrection:   // a vehicle picked for its new VIN (VinCorrectionVehSelection_GridSelect)
                    actionResult = HandleVinCorrectionVehDetails(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_MAINTENANCE:
                    actionResult = HandleVehicleMaintenance(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VIN_CORRECTION_VEH_DETAILS_VIEW:
                    actionResult = HandleVinCorrectionVehDetailsView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VIN_CORRECTION_VEH_SELECTION_VIEW:
                case ControllerConstants.DisplayPage.VinCorrectionCancelVehicle:   // a corrected vehicle picked in the cancel grid (VinCorrectionCancelVehicle_GridSelect), and its page's form
                    actionResult = HandleVinCorrectionVehSelectionView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.REPLACE_TAG_VIEW: //Replace Tag
                case ControllerConstants.DisplayPage.BasicRegistrationPage:   // a replaced vehicle cancelled (ReplaceTagCancelVehicle): back to the replace plate page, its message
                    actionResult = HandleReplaceTag(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.REPLACE_TAG_CANCEL: //Replace Tag - Cancel Vehicle
                    actionResult = HandleReplaceTagCancelVehicle(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.vehfleetedit_s:   // the renewal's (RWC) weight groups done: its vehicles (WeightGroupController)
                case ControllerConstants.DisplayPage.REPLACE_VEHICLE_RENEW: //Replacement vehicle Renewal Entryapp
                case ControllerConstants.DisplayPage.RENEWAL_ACTIVITY:   // WIP resumes a renewal (RWC) at its vehicles by this name (WIPController)
                    actionResult = HandleVehicleRenewalEntry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_USDOT_INQUIRY://dot vehicle inquiry
                    actionResult = HandleUSDOTVehicleInquiry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.VEHICLE_CABCARD_FAIL_INQUIRY:
                    actionResult = HandleVehicleCabCardFailInquiry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.TA_INQUIRY: //Temporary Authority Vehicle TA Inquiry
                    actionResult = HandleTAInquiry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.FLEET_TO_FLEET_VEHICLE_SELECTION:
                case ControllerConstants.DisplayPage.VEHICLE_SEARCH_RES:   // a fleet-to-fleet transfer's vehicle saved (VehicleDetailsView_Proceed, XFF): back to its selection
                    actionResult = HandleFleetToFleetVehicleSelection(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DELETE_VEHICLE:
                case ControllerConstants.DisplayPage.VehicleListForDelete:   // a vehicle deleted on the combined (CMB) or renewal vehicle page (its Proceed, action DEV)
                    actionResult = HandleDeleteVehicle(incommingFormCollection);
                    break;
                // Neither page has a handler here; both go straight to the BILLING controller's
                // ProcessRequest with displayPage BILLING, and the posted form is not passed
                // along.
                case ControllerConstants.DisplayPage.VehicleRenewalandRecordAuth:   // the combined (CMB) or renewal vehicle page's Done (VehicleRenewalEntry_Done): on to its billing
                case ControllerConstants.DisplayPage.FTOF_EDITFEE:   // the fleet-to-fleet transfer's Next (FleetToFleetVehicleSelection_Done, XFF): its fees on billing
                    actionResult = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = ControllerConstants.DisplayPage.BILLING });
                    break;
                case ControllerConstants.DisplayPage.DELETE_VEHICLE_VIEW:
                    actionResult = HandleDeleteVehicleView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DELETED_VEHICLE_LIST:
                case ControllerConstants.DisplayPage.DeletedVehicleList:   // the list's own hand-on (InitialiZeDeletedVehicleList)
                case ControllerConstants.DisplayPage.DeletedVehiclesScreen:   // the list page's form (its Update, Quit)
                    actionResult = HandleDeletedVehicleList(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.DELETED_VEHICLE_CANCEL:
                    actionResult = HandleCancelDeletedvehicle(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ERROR_CORRECTION_INQUIRY:
                    actionResult = HandleErrorCorrVehicleInquiry(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.ERROR_CORRECTION_VEHICLE_INQ_VIEW:
                    actionResult = HandleErrorCorrVehicleInquiryView(incommingFormCollection);
                    break;

                // Takes no form collection; HandleFleetVehicle binds its view models itself from
                // the request.
                case ControllerConstants.DisplayPage.FLEET_VEHICLE:
                    actionResult = HandleFleetVehicle();
                    break;

                case ControllerConstants.DisplayPage.DELETE_VEHICLE_GVW:
                    actionResult = HandleDelVehicleGVW();
                    break;

                case ControllerConstants.DisplayPage.COPY_REG: // Copy Regisration
                    break;
            }
            return actionResult;
        }

        #region Handle FleetVehicle
        /// <summary>
        /// Decides between first load and postback, and on postback acts on the button name bound
        /// into the view model. The disable flags are applied last to whichever model instance ends
        /// up being shown.
        /// </summary>
        private ActionResult HandleFleetVehicle()
        {
            FleetVehicleVM fleetVehicleVM = new FleetVehicleVM();
            VehicleDetailsVM vehVM = new VehicleDetailsVM();
            ActionResult actionResult = null;
            // Both models are bound from the same request values; .Wait() blocks until binding
            // finishes because this method is synchronous.
            TryUpdateModelAsync<FleetVehicleVM>(fleetVehicleVM).Wait();
            TryUpdateModelAsync<VehicleDetailsVM>(vehVM).Wait();
            if (IsPostBack)
            {
                switch (fleetVehicleVM.form_button_Name)
                {
                    case Buttons.SEARCH:
                        actionResult = ValidateForFleetVehicleSearch(fleetVehicleVM);
                        break;

                    case Buttons.PROCEED:
                        actionResult = FleetVehicleProceed(fleetVehicleVM);
                        break;

                    case Buttons.NEXT:
                        // Next clears ModelState and starts from a fresh model, so posted values
                        // and validation errors from the previous vehicle do not flow back into
                        // the reloaded page.
                        this.ModelState.Clear();
                        fleetVehicleVM = new FleetVehicleVM();
                        actionResult = LoadFleetVehicleDetails(fleetVehicleVM);
                        break;

                    case Buttons.CANCEL:
                        actionResult = FleetVehicleCancel(fleetVehicleVM);
                        break;

                    case Buttons.QUIT:
                        actionResult = Quit();
                        break;

                    // NONE, or any button not listed, leaves actionResult null.
                    case Buttons.NONE:
                        break;
                }
            }
            else
            {
                // On a first visit (not a postback), the page starts with empty search fields and
                // page 1.
                actionResult = LoadFleetVehicleDetails(fleetVehicleVM);
            }
            // Runs after the branch so that, after Next, the flags land on the new model that
            // LoadFleetVehicleDetails passed to the view.
            fleetVehicleVM.setDisableProp(DisableControles());
            return actionResult;
        }

        /// <summary>
        /// Undoes the session's pending transaction. If the back-out reports errors, the user stays
        /// on the fleet vehicle page and the errors are shown. If not, any informational messages
        /// are queued on webContext.AppErrors for the next page, and the user leaves through Quit.
        /// </summary>
        private ActionResult FleetVehicleCancel(FleetVehicleVM model)
        {
            AppErrors appErr = null;
            ActionResult actionRes = View(ControllerConstants.DisplayPage.FLEET_VEHICLE.ToString(), model);
            // Looks up the earlier service transaction id recorded for this session number; that
            // id is what the back-out works on.
            long srvTransId = _iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr);
            // Convert.ToInt32 throws an OverflowException if the long id is beyond the int range.
            appErr = _iIrpTransLogCommandService.backOut(Convert.ToInt32(srvTransId), string.Empty, webContext.ToSessionContext(), string.Empty, Constants.UtilSettings.BaseJuris, null);
            // Errors win over messages: if any errors exist, the messages are not queued and Quit
            // is not called.
            if (appErr.extractErrors() != null)
                _CoreUtil.setModelErrors(appErr, ModelState);
            else
            {
                if (appErr.extractMessages() != null)
                    webContext.AppErrors.AddAppErrors(appErr);
                actionRes = Quit();
            }
            return actionRes;
        }

        /// <summary>
        /// Saves the fleet vehicle page. It checks the temporary authority rules, runs the USDOT
        /// lookups and records their outcome on the registrants, and resolves any overridable
        /// errors through the override sign-in. It then writes each vehicle's temporary authority
        /// flags and redirects to APPLY_BILLING. Any stop along the way returns the fleet vehicle
        /// view built at the top.
        /// </summary>
        [NonAction]
        private ActionResult FleetVehicleProceed(FleetVehicleVM model)
        {
            ActionResult actionRes = View(ControllerConstants.DisplayPage.FLEET_VEHICLE.ToString(), model);
            // With invalid model state nothing is saved and the page is shown again with the
            // posted values.
            if (this.ModelState.IsValid)
            {
                // Cleared so that the errors added later in this method are the only ones the
                // returned view shows.
                this.ModelState.Clear();
                model.IsDisplayGrid = true;
                AppErrors prAppErrors = new AppErrors();
                SessionContext sContext = webContext.ToSessionContext();
                // The supplement's vehicle rows for the current account, fleet, expiry and
                // supplement. They drive both the USDOT lookups and the per-vehicle updates
                // further down.
                List<VehicleSupplementDto> suppDetails = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr).ToList();
                AccountDto acDto = _iAccountQueryService.fetchAccount(Convert.ToInt64(webContext.AccountNumber));
                #region TAX 34
                // Applies only when the account's TearSusF is "Y" and TearSusDate is today or
                // later. In that case no grid row may ask for temporary authority.
                if (acDto != null && acDto.TearSusF == "Y" && acDto.TearSusDate >= DateTime.Now.Date)
                {
                    if (model.FleetVehVMList.Count > 0)
                    {
                        foreach (FleetVehicleVM.FleetVehGridRowVM fleetVehGridRowVM in model.FleetVehVMList)
                        {
                            // Each row with IsProvideTa adds its own IRPBILL74 application
                            // message, so three such rows produce three copies.
                            if (fleetVehGridRowVM.IsProvideTa)
                            {
                                prAppErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL74));
                            }
                        }
                    }
                    // On any such error the method stops before any lookup or update is made.
                    if (prAppErrors.extractErrors() != null)
                    {
                        _CoreUtil.setModelErrors(prAppErrors, ModelState);
                        return actionRes;
                    }
                }
                #endregion                
                //Start of CVIEW Process
                bool isCviewValid = false;
                AppErrors cviewAppErrors = new AppErrors();
                UICOutput uicOutput = null;
                AppErrors crtAppErrors = new AppErrors();
                List<RegistrantDto> usdotList = new List<RegistrantDto>();
                // Returns the distinct USDOT numbers (the pair keys) to check. Through ref
                // parameters it also fills crtAppErrors with date-check errors or messages, and
                // fills usdotList with the registrants that carry those numbers.
                List<KeyValuePair<int, int>> usdotNos = _iIRPCViewCommandService.getDistinctUsdotandTinListandcheckCviewDate(suppDetails, ControllerConstants.DisplayPage.FLEET_VEHICLE, ref crtAppErrors, ref usdotList, ref isCviewValid, webContext.ToSessionContext());
                // An empty list means no USDOT number needs a lookup; the else branch then decides
                // between going straight to billing and showing a message.
                if (usdotNos.Count > 0)
                {
                    foreach (KeyValuePair<int, int> usdotitem in usdotNos)
                    {
                        int usdotNo = usdotitem.Key;
                        CviewRequestObj req = new CviewRequestObj();
                        // A zero or negative number becomes an empty USDOT; such a request is
                        // built but never sent, because of the check that follows.
                        req.USDOT = usdotNo > 0 ? usdotNo.ToString() : string.Empty;
                        req.TIN = string.Empty;
                        req.VIN = model.Vin;
                        req.APPTYPE = Constants.AppTypes.IRP;
                        req.OFFICEID = webContext.OfficeId;
                        UICInput uicInput = new UICInput() { ParameterDto = req, InterfaceName = UICConstants.InterfaceName.CVIEW, OperationName = UICConstants.OperationName.CVIEW.GetSingleUSDOTSearchData, UNAME = webContext.UserId, Enitity = Utility.Standard.Util.Constants.Entity.VEHICLE };

                        // The connector is called only for a positive USDOT number, and only when
                        // IsCVIEWPrismAvailable equals "Y" or PrismConstant.PROXY, ignoring case.
                        if (usdotNo > 0)//cmp 351
                        {
                            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y", PrismConstant.PROXY))
                            {
                                uicOutput = _iUICConnectorQueryService.execute(uicInput, sContext);
                                bool isCviewFail = false;
                                string cviewErrorFromToHistory = "";
                                // Each connector error is converted for display and also appended
                                // to a history text that is stored on the registrants.
                                if (uicOutput.AppErrors.extractErrors() != null)
                                {
                                    foreach (AppError err in uicOutput.AppErrors.getIrpError())
                                    {
                                        AppError errorObj = new AppError();
                                        // Internal users get the error built with the
                                        // CVIEW_OVERRIDE code around the connector's message;
                                        // external users get an error from the message alone.
                                        if (webContext.IsInternal)
                                        {
                                            errorObj = new AppError(Constants.ErrorMessages.CVIEW_OVERRIDE, err.getMessage(), false, true, webContext.IsInternal);
                                        }
                                        else
                                        {
                                            errorObj = new AppError(err.getMessage(), true);
                                        }
                                        cviewAppErrors.addAppError(errorObj);
                                        // Entries are joined by SPLIT_SYMBOL_TO. For example,
                                        // errors on fields A and B give "A#text1", then the
                                        // separator, then "B#text2".
                                        if (StringUtil.isNotBlank(cviewErrorFromToHistory))
                                        {
                                            cviewErrorFromToHistory += Utility.Standard.Util.Constants.Symbols.SPLIT_SYMBOL_TO;//"{##}"
                                        }
                                        // getErrorMessageType may rewrite btn through its ref
                                        // parameter, so the history stores the text as it is after
                                        // that call rather than the raw message.
                                        string btn = err.getMessage();
                                        string btntype = Constants.AppUtil.getErrorMessageType(err, ref btn);
                                        cviewErrorFromToHistory = cviewErrorFromToHistory + err.FieldName + "#" + btn;
                                        // A single error whose FieldName is ERROR_FROM_CVIEW marks
                                        // the whole lookup for this USDOT number as failed.
                                        if (err.FieldName == Utility.Standard.Util.Constants.CviewErrorCodes.ERROR_FROM_CVIEW)
                                        {
                                            isCviewFail = true;
                                        }
                                    }
                                }
                                //Update Registration's CviewDt and CviewErr
                                List<RegistrantDto> regUsdotDetails = usdotList.Where(a => a.UsdotNo == usdotNo).ToList();
                                // Each registrant that carries this USDOT number gets the same
                                // check date and history text, and each is saved through
                                // updateRegistrant.
                                foreach (RegistrantDto rcRegist in regUsdotDetails)
                                {
                                    // A failed lookup stores DateTime.MinValue instead of today's
                                    // date, so the registrant does not appear to have been checked
                                    // today.
                                    if (isCviewFail)
                                    {
                                        rcRegist.CviewCheckDt = DateTime.MinValue;
                                    }
                                    else
                                    {
                                        rcRegist.CviewCheckDt = System.DateTime.Today.Date;
                                    }
                                    rcRegist.CviewError = cviewErrorFromToHistory;
                                    rcRegist.LastUpdUserId = webContext.UserId;
                                    rcRegist.LastUpdTs = System.DateTime.Now;
                                    _iVehicleCommandService.updateRegistrant(rcRegist);
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With nothing to look up and no date-check errors, the page goes straight to
                    // billing; the temporary authority flags below are not written on this path.
                    if (Constants.AppUtil.extractErrors(crtAppErrors) == null) //no cview error exist then
                    {
                        actionRes = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = ControllerConstants.DisplayPage.APPLY_BILLING });
                        return actionRes;
                    }
                    else
                    {
                        // Messages without blocking errors are placed in IrpMessage and the page
                        // is shown again. If there are neither errors nor messages, control falls
                        // through to the merge below.
                        if (Constants.AppUtil.extractMessages(crtAppErrors) != null) //There is no Cview data for selected Vehicle, so need to show message only
                        {
                            webContext.IrpMessage = Constants.AppUtil.extractString(crtAppErrors);
                            return actionRes;
                        }
                    }
                }
                // Merges the date-check results into the connector errors so that both go through
                // the same override decision.
                if (crtAppErrors != null && crtAppErrors.IrpError != null)
                {
                    if (Constants.AppUtil.extractString(crtAppErrors) != null)
                    {
                        if (webContext.IsInternal)
                        {
                            foreach (AppError err in crtAppErrors.getIrpError())
                            {
                                // The fourth argument is false for intrastate fleets and true
                                // otherwise; the other arguments match the connector errors built
                                // above.
                                cviewAppErrors.addAppError(new AppError(Constants.ErrorMessages.CVIEW_OVERRIDE, err.getMessage(), false, (webContext.IsIntrastateFleet) ? false : true, webContext.IsInternal));
                            }
                        }
                        else
                        {
                            // External users receive the date-check errors unchanged.
                            cviewAppErrors.addAppErrors(crtAppErrors);
                        }
                    }
                }
                // Stays true unless an internal user has overridable errors and has not signed in
                // to override them. External users with overridable errors continue with the save
                // and are shown no sign-in.
                bool hasNoOverridableErrors = true;
                if (cviewAppErrors.extractOverridableErrors() != null)
                {
                    if (webContext.IsInternal)
                    {
                        // Shows the sign-in panel; it is hidden again below once the override is
                        // authenticated.
                        model.ShowOverrideAuthenticator = true;
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        // The override state is read from route data under
                        // "overrideAuthenticatorVM" and cast directly. The errors to be overridden
                        // are attached to it in both branches.
                        OverrideAuthenticatorVM oa = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                        // An authenticated override lets the save go on; otherwise
                        // hasNoOverridableErrors becomes false and the errors are shown with the
                        // sign-in panel.
                        if (oa.IsAuthenticated)
                        {
                            oa.Errors = cviewAppErrors.extractOverridableErrors();
                            model.overrideAuthenticatorVM = oa;
                            hasNoOverridableErrors = true;
                            model.ShowOverrideAuthenticator = false;
                        }
                        else
                        {
                            oa.Errors = cviewAppErrors.extractOverridableErrors();
                            model.overrideAuthenticatorVM = oa;
                            hasNoOverridableErrors = false;
                        }
                    }
                    else
                    {
                        model.ShowOverrideAuthenticator = false;
                    }
                }

                // Writes the temporary authority choices onto each vehicle supplement, matching
                // grid rows to vehicles by VIN.
                if (hasNoOverridableErrors)
                {
                    foreach (VehicleSupplementDto vehsupp in suppDetails)
                    {
                        // The vehicle record is fetched only to get its VIN, which is then matched
                        // against the grid rows.
                        VehicleDto vehDto = _iVehicleQueryService.fetchVehicleDetails(vehsupp.getVehId(), vehsupp.getSeqNo());
                        bool isTaApplicable = false; bool IsTaFeeOverride = false;
                        // With no grid rows, no supplement is updated, but the redirect to billing
                        // still happens.
                        if (model.FleetVehVMList != null && model.FleetVehVMList.Count > 0)
                        {
                            if (model.FleetVehVMList.Exists(a =>a.IsProvideTa && a.Vin == vehDto.VIN))
                            {
                                isTaApplicable = true;
                            }
                            // Each fee override is also written to the activity log under
                            // TA_OVERRIDE, keyed by the account, fleet and expiry shown on the
                            // page.
                            if (model.FleetVehVMList.Exists(a =>a.IsTaFeeOverride && a.Vin == vehDto.VIN))
                            {
                                IsTaFeeOverride = true;
                                _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(webContext.IsIntrastateFleet),
                                               webContext.UserId,
                                               webContext.OfficeId,
                                               webContext.WorkstationId,
                                               webContext.IPAddress,
                                               Constants.ErrorMessages.TA_OVERRIDE,
                                               StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToInt(model.FleetNo),
                                               StringUtil.ConvertToInt(model.FltExpYear), StringUtil.ConvertToInt(model.FltExpMonth),
                                               sContext);
                            }

                            // Built from vehsupp before the field changes below; it is passed to
                            // updateVehSuppwithTranslog together with the changed vehsupp.
                            VehicleSupplementDto Prevsuppobj = new VehicleSupplementDto(vehsupp);
                            #region TAX 38
                            // The allowed days come from the first entry of the comma-separated
                            // TANoOfDays setting; a setting of "10,20" would give 10. Without
                            // temporary authority the days are set to 0.
                            if (isTaApplicable)
                                vehsupp.TmpAuthDaysNbr = StringUtil.ConvertToShort(Constants.UtilSettings.TANoOfDays.Split(',')[0]);
                            else
                                vehsupp.TmpAuthDaysNbr = 0;
                            #endregion
                            // Both flags are stored as "Y" or "N", the form that
                            // fillFleetVehicleGridJquery reads back when it builds the grid.
                            vehsupp.TearFeeOvrrd = IsTaFeeOverride == true ? "Y" : "N";
                            vehsupp.TmpAuthF = isTaApplicable == true ? "Y" : "N";
                            vehsupp.LastUpdTs = DateTime.Now;
                            vehsupp.LastUpdUserId = webContext.UserId;
                            _iVehicleCommandService.updateVehSuppwithTranslog(Prevsuppobj, vehsupp, webContext.ToSessionContext());
                        }
                        // Assigned on each pass of the loop. When suppDetails has no rows,
                        // actionRes keeps the fleet vehicle view.
                        actionRes = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = ControllerConstants.DisplayPage.APPLY_BILLING });
                    }
                }
                else
                {
                    // Only the unresolved overridable path reaches here; its errors are moved into
                    // ModelState so they appear on the page.
                    _CoreUtil.setModelErrors(cviewAppErrors, ModelState);
                    return actionRes;
                }
            }
            return actionRes;
        }

        /// <summary>
        /// Copies the session's account, fleet, expiry and supplement keys onto the given object
        /// and returns that same instance.
        /// </summary>
        [NonAction]
        private McsDocumentRelIrpDto getDocumentRelIrpDto(McsDocumentRelIrpDto mcsDocRelIrpDto)
        {
            mcsDocRelIrpDto.AccountNbr = webContext.AccountNumber;
            mcsDocRelIrpDto.FlNbr = webContext.FleetNumber;
            mcsDocRelIrpDto.FlExpCcyy = webContext.FleetExpCcYy;
            mcsDocRelIrpDto.FlExpMm = webContext.FleetExpMm;
            mcsDocRelIrpDto.SupNbr = webContext.SupplementNbr;
            return mcsDocRelIrpDto;
        }

        /// <summary>
        /// Checks the unit, VIN and plate search values through
        /// getPageNumberForGivenVehicleDetails. Lookup errors go to ModelState; otherwise the grid
        /// is shown. The grid rows themselves come from fillFleetVehicleGridJquery.
        /// </summary>
        [NonAction]
        private ActionResult ValidateForFleetVehicleSearch(FleetVehicleVM model)
        {
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                //Intentionally not handled in the way two search buttons have been handled, because thsi functionality is not so vitsl.
                int currentPage = StringUtil.ConvertToInt(model.CurrentPage);
                AppErrors pageNbrForAppErrors = new AppErrors();
                // A null table parameter is passed because this is the full-page search; the page
                // number is updated through the ref argument.
                pageNbrForAppErrors.addAppErrors(this.getPageNumberForGivenVehicleDetails(null, StringUtil.trimToEmpty(model.UnitNbr),
                                                                         StringUtil.trimToEmpty(model.Vin),
                                                                         StringUtil.trimToEmpty(model.PlateNbr), ref currentPage)
                                    );
                // Any error keeps the grid hidden and shows the lookup errors instead.
                if (pageNbrForAppErrors.extractErrors() != null)
                {
                    _CoreUtil.setModelErrors(pageNbrForAppErrors, this.ModelState);
                }
                else
                {
                    model.IsDisplayGrid = true;
                }
            }
            return View(ControllerConstants.DisplayPage.FLEET_VEHICLE.ToString(), model);
        }

        /// <summary>
        /// Resets the search to page 1 with empty unit, VIN and plate filters. It counts the
        /// supplement's vehicles and fills the header fields from the session.
        /// </summary>
        [NonAction]
        private ActionResult LoadFleetVehicleDetails(FleetVehicleVM model)
        {
            ActionResult action = null;
            List<VehicleSupplementDto> suppDetails = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr).ToList();
            List<FleetVehicleVM.FleetVehGridRowVM> fleetVehGridRowVM = new List<FleetVehicleVM.FleetVehGridRowVM>();
            model.CurrentPage = "1";
            model.UnitNbr = "";
            model.Vin = "";
            model.PlateNbr = "";

            // NoOfVeh is the number of supplement rows for the session keys, whatever the search
            // fields hold.
            model.NoOfVeh = suppDetails.Count;
            // Messages queued by an earlier step, such as a cancel, are moved into this page's
            // errors and the queue is cleared, so each one is shown only once.
            errors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            this.fillCommonInfoForFleetVehicle(model);
            // The view keeps a reference to this model and renders after the action returns, so
            // the errors set and the IsDisplayGrid flag assigned below still reach the page.
            action = View(ControllerConstants.DisplayPage.FLEET_VEHICLE.ToString(), model);
            this.SetErrors(errors);
            model.IsDisplayGrid = true;

            return action;
        }

        /// <summary>
        /// Fills the page header from the session keys and the fleet record. The supplement's
        /// effective date is added only when the supplement is found, and the fleet type
        /// description comes from the intrastate or the general table.
        /// </summary>
        [NonAction]
        private void fillCommonInfoForFleetVehicle(FleetVehicleVM model)
        {
            int accNbr = Convert.ToInt32(webContext.AccountNumber);
            short fNbr = Convert.ToInt16(webContext.FleetNumber);
            short fyr = Convert.ToInt16(webContext.FleetExpCcYy);
            short fmnth = Convert.ToInt16(webContext.FleetExpMm);
            short suppNbr = Convert.ToInt16(webContext.SupplementNbr);
            FleetDto acFnDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            model.AccountNo = accNbr.ToString();
            // Padded to three digits, so fleet 7 shows as "007"; the month below uses two digits,
            // so 3 becomes "03".
            model.FleetNo = fNbr.ToString("000");
            model.RegistrantName = acFnDto.RegistrantName;
            model.DbaName = webContext.DbaName;
            // The header description is preferred; the plain description is used only when the
            // header is blank. Both are shown in upper case.
            model.SupplementDesc = StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
            model.FltExpMonth = fmnth.ToString("00");
            model.FltExpYear = fyr.ToString();
            model.SupplementNo = suppNbr.ToString("000");
            // A positive USDOT number is padded to nine digits, so 12345 shows as "000012345";
            // zero or less shows as blank.
            model.USDOTNo = acFnDto.UsdotNbr > 0 ? acFnDto.UsdotNbr.ToString("000000000") : "";
            model.Tin = acFnDto.TinNbr;
            SupplementDto suppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), StringUtil.ConvertToShort(webContext.SupplementNbr));
            if (suppDto != null)
            {
                model.SupplementEffDate = suppDto.SuppEffDate;
            }
            // Intrastate fleets take their type description from FLEET_TYPE_INTRASTATE, and all
            // other fleets from FLEET_TYPE. In both cases it is looked up in the user's language
            // and shown in upper case.
            if (StringUtil.equalsIgnoreCase(acFnDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
            {
                model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(CodeTables.CTReference.FLEET_TYPE_INTRASTATE, acFnDto.FltType, webContext.UserLanguagePref).ToUpper();
            }
            else
            {
                model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen(CodeTables.CTReference.FLEET_TYPE, acFnDto.FltType, webContext.UserLanguagePref).ToUpper();
            }
        }

        /// <summary>
        /// Returns one page of the fleet vehicle grid as JSON for the data table, filtered by unit,
        /// VIN and permit, and sorted by the chosen column.
        /// </summary>
        public ActionResult fillFleetVehicleGridJquery(JQueryDataTableParamModel param)
        {
            FleetVehicleVM model = new FleetVehicleVM();
            // Bound from the posted values, because the grid request carries the search fields
            // alongside the table parameters.
            TryUpdateModelAsync<FleetVehicleVM>(model).Wait();
            model.UnitNbr = (StringUtil.isNotBlank(model.UnitNbr) ? model.UnitNbr : string.Empty);
            model.Vin = (StringUtil.isNotBlank(model.Vin) ? model.Vin : string.Empty);
            model.PermitNo1 = (StringUtil.isNotBlank(model.PermitNo1) ? model.PermitNo1 : string.Empty);
            // Turns the first record index into a 1-based page number. With a BLOCK_SIZE of 20,
            // StartRecordNo 40 gives page 3, and 0 gives page 1.
            int currentPage = (StringUtil.ConvertToInt(this.Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            Buttons button = Buttons.PROCEED;
            int accNbr = Convert.ToInt32(webContext.AccountNumber);
            short fNbr = Convert.ToInt16(webContext.FleetNumber);
            short fyr = Convert.ToInt16(webContext.FleetExpCcYy);
            short fmnth = Convert.ToInt16(webContext.FleetExpMm);
            short suppNbr = Convert.ToInt16(webContext.SupplementNbr);
            // A blank or unrecognised Button value leaves the enum at its default after TryParse
            // fails, so only an exact SEARCH triggers the lookup below.
            Enum.TryParse((this.Request.Form["Button"].ToString()).isBlank() == true ? string.Empty : this.Request.Form["Button"].ToString().trim(), out button);
            AppErrors pageNbrForAppErrors = new AppErrors();
            if (button == Buttons.SEARCH)
            {
                // Kept so that a failed lookup shows the page the user was already on, rather than
                // a page number the lookup may have changed.
                int lastPage = currentPage;
                pageNbrForAppErrors.addAppErrors(this.getPageNumberForGivenVehicleDetails(param, model.UnitNbr,
                                                                         model.Vin,
                                                                         model.PermitNo1, ref currentPage));
                if (pageNbrForAppErrors.extractErrors() != null)
                {
                    currentPage = lastPage;
                }
            }

            int totalCount = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.Ascending;

            // Data table column index 0, 1 or 2 maps to these database columns. With no sort
            // chosen, the grid falls back to UNIT_NBR.
            string[] columnSortExpression = new string[] { "UNIT_NBR", "VIN_ID", "PLATE_NBR" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, columnSortExpression, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "UNIT_NBR";
            }

            string model_UnitNbr = StringUtil.trimToEmpty(model.UnitNbr);
            string model_Vin = StringUtil.trimToEmpty(model.Vin);
            string model_PermitNo1 = StringUtil.trimToEmpty(model.PermitNo1);
            //Spira : 5129- States messages should be cleared when user presses proceed button, In any conditions
            if (pageNbrForAppErrors.extractErrors() != null)
            {
                // After a failed search the filters are dropped, so the grid shows the unfiltered
                // list at the previous page instead of an empty result.
                model_UnitNbr = string.Empty;
                model_Vin = string.Empty;
                model_PermitNo1 = string.Empty;
            }
            // The page size passed here comes from the BlockSize setting; totalCount is filled
            // through the ref argument with the number of matching rows.
            List<VehicleSelectionDto> fltSelectDetails = _iVehicleQueryService.fetchFleetVehicleSelectionDtos(sortExpression, sortDirection, accNbr, fNbr, fyr, fmnth, suppNbr, currentPage,
                                                                                                            Convert.ToInt32(Constants.UtilSettings.BlockSize), model_UnitNbr, model_Vin, model_PermitNo1, ref totalCount);
            // Each row has six cells: unit, VIN, plate, the temporary authority flag, the fee
            // override flag, and the temporary authority flag again. The flags are turned from "Y"
            // into "true" and anything else into "false".
            var result = from t in fltSelectDetails
                         select new[] { t.UnitNo.ToString(), t.Vin.ToString(), t.PlateNo.ToString(), (t.TmpAuthF.ToString() == "Y") ? "true" : "false", (t.TmpAthFeeOvrrdF.ToString() == "Y") ? "true" : "false", (t.TmpAuthF.ToString() == "Y") ? "true" : "false" };

            // The total is sent as both the total and the filtered count, with the computed page
            // number and a flag that is true when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new JQueryDataTableParamResponse<string[]>(param.sEcho, totalCount, totalCount, result, currentPage, (totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))));
        }

        #endregion
    }
}
