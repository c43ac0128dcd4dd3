    /*
     * Handles two vehicle screens: cancelling a vehicle from the replace-tag flow and saving
     * distances on the renewal grid. The cancel action checks for incomplete Temporary Authority
     * transactions, lets an authenticated override pass overridable errors, and asks for a second
     * confirming post before it backs out the vehicle's supplement transaction. It then redirects
     * to the basic registration page, or rebuilds the cancel page through a details builder that
     * reads an encrypted grid argument and a grid list held in TempData. The renewal handler binds
     * the posted form and dispatches on the pressed button. Its save step validates every grid
     * row, collects only changed supplements and estimated-distance documents, and saves them in
     * one command call.
     */
    using GenServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Util;
    using IRPMvc.Core.Util;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Http;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Utility.Core.Interface;
    using Utility.Core.Models;
    using Utility.Core.Models.Vehicle;
    using Utility.Core.MVC;
    using Utility.Core.Util;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Util;
    using Microsoft.Extensions.Configuration;
    using Serilog;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using IRPServiceLayer.Standard.Service.ICommand;
    using IRPServiceLayer.Standard.Service.IQuery;
    using GenOutbound.Standard.Service.ICommand;
    using Resources = Utility.Standard.Resources;
    namespace IRPMvc.Core.Controllers
    {
        public partial class VehicleController : BaseController
        {
            #region attributes
            #endregion attributes
            #region replaceTag
            /// <summary>
            /// Works in two posts: the first runs the TA check and, if it yields only
            /// non-overridable messages, relabels the button to the confirm text; the second post
            /// carries that text, skips the check and goes on to the back-out.
            /// </summary>
            private ActionResult ReplaceTagCancelVehicle(ReplaceTagCancelVehicleVM model)
            {
                // Default result is the same page with the posted model, so an invalid ModelState
                // just redisplays what the user sent.
                ActionResult viewResult = View(ControllerConstants.DisplayPage.ReplaceTagCancelVehicle.ToString(), model);
                SessionContext sessionContext = webContext.ToSessionContext();
                if (ModelState.IsValid)
                {
                    // Clearing ModelState lets the page show only the business messages gathered
                    // below, not binding errors or stale posted values.
                    ModelState.Clear();
                    AppErrors appErrorsSummary = new AppErrors();
                    bool isValid = true;
                    // Once the button already carries the confirm text, the TA check is skipped,
                    // so its messages are not raised a second time after the user has confirmed.
                    if (!StringUtil.equalsIgnoreCase(model.CancelBtnText, Constants.cancelButtonText.ConfirmCancelVehilce))
                    {
                        //For TA VehCancel rule 3. If the vehicle has a Temporary Authority (TA) transactions incomplete, a validation  message INFORMATIONAL message: "Vehicle cannot be canceled because there is/are an incomplete Temporary Authority transaction(s) by the same customer."call TransLog check
                        appErrorsSummary.addAppErrors(_iIrpTransLogQueryService.checkForTA(sessionContext, Convert.ToInt32(model.VehicleInquiryDetailsVM.VehicleIdTxt)));
                    }
                    // Overridable errors show the override authenticator. Its state comes from the
                    // route data, which must hold an OverrideAuthenticatorVM under this key
                    // whenever such errors exist.
                    if (Constants.AppUtil.extractOverridableErrors(appErrorsSummary) != null)
                    {
                        model.ShowOverrideAuthenticator = true;
                        OverrideAuthenticatorVM overrideAuthenticatorFromRouteData =
                                 (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                        // An authenticated override lets processing continue with the overridable
                        // errors still in the summary. Without authentication the errors go to
                        // ModelState and the cancel stops.
                        if (overrideAuthenticatorFromRouteData.IsAuthenticated)
                        {
                            overrideAuthenticatorFromRouteData.Errors = Constants.AppUtil.extractOverridableErrors(appErrorsSummary);
                            isValid = true;
                        }
                        else
                        {
                            overrideAuthenticatorFromRouteData.Errors = Constants.AppUtil.extractOverridableErrors(appErrorsSummary);
                            _CoreUtil.setModelErrors(appErrorsSummary, ModelState);
                            isValid = false;
                        }
                        // The authenticator is put back on the model so the page can show it with
                        // the errors it must approve.
                        model.overrideAuthenticatorVM = overrideAuthenticatorFromRouteData;
                    }
                    // isValid starts true, so when no overridable errors were found the flow
                    // always reaches this block.
                    if (isValid)
                    {
                        // Hard errors stop the cancel. The vehicle details are rebuilt because the
                        // posted model does not carry the full inquiry data back.
                        if (Constants.AppUtil.extractErrors(appErrorsSummary) != null)
                        {
                            _CoreUtil.setModelErrors(appErrorsSummary, ModelState);
                            model.VehicleInquiryDetailsVM = ReplaceTagFillVehicleInquiryDetailsVM(model.VehicleInquiryDetailsVM.VehicleIdTxt);
                        }
                        else if (Constants.AppUtil.extractMessagesNonOverridable(appErrorsSummary) != null)
                        {
                            // Non-overridable messages are informational here. Setting the confirm
                            // text makes the next post skip the check and proceed to the back-out.
                            model.CancelBtnText = Constants.cancelButtonText.ConfirmCancelVehilce;
                            _CoreUtil.setModelErrors(appErrorsSummary, ModelState);
                            model.VehicleInquiryDetailsVM = ReplaceTagFillVehicleInquiryDetailsVM(model.VehicleInquiryDetailsVM.VehicleIdTxt);
                        }
                        else
                        {
                            // The lineage argument ties the back-out to this vehicle id under the
                            // "VEH" key.
                            Hashtable lineageArguments = new Hashtable();
                            lineageArguments.Add("VEH", Convert.ToInt32(model.VehicleInquiryDetailsVM.VehicleIdTxt));

                            //get vehicle supplement
                            VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                                                                     webContext.SupplementNbr, Convert.ToInt32(model.VehicleInquiryDetailsVM.VehicleIdTxt));
                            // The back-out needs the supplement's service transaction id. With no
                            // supplement row for this fleet, supplement and vehicle, IRPVEH000 is
                            // reported instead.
                            if (!ValidationUtil.isNull(vehicleSupplementDto))
                            {
                                // The back-out replaces the summary, so messages from the TA check
                                // are dropped and only the back-out's messages remain.
                                appErrorsSummary = _iIrpTransLogCommandService.backOut(vehicleSupplementDto.getSrvcTransId(), "IVEH", webContext.ToSessionContext(),
                                                                                       "", Constants.UtilSettings.BaseJuris, lineageArguments);
                                // On success the messages are stored in webContext rather than
                                // ModelState because ModelState does not survive the redirect.
                                // TempData carries the view type to the next request.
                                if (Constants.AppUtil.extractErrors(appErrorsSummary) == null)
                                {
                                    //add successful message to Appservices page and redirect to Basic Vehicle
                                    TempData["ViewType"] = ReplaceTagVM.ViewTypes.RedirectedBasicRegistrationPage;
                                    webContext.AppErrors.AddAppErrors(appErrorsSummary);
                                    // The redirect goes through ProcessRequest with the display
                                    // page and view type as route values, landing on the basic
                                    // registration page.
                                    viewResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                                    {
                                        displayPage = ControllerConstants.DisplayPage.BasicRegistrationPage,
                                        viewType = ReplaceTagVM.ViewTypes.RedirectedBasicRegistrationPage
                                    });
                                }
                                else
                                {
                                    //get errors from backout
                                    viewResult = ReplaceTagCancelVehicleDetails(model);
                                }
                            }
                            else
                            {
                                // IRPVEH000 is added to the same summary that is copied into
                                // ModelState after this branch.
                                appErrorsSummary.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH000));
                                model.VehicleInquiryDetailsVM = ReplaceTagFillVehicleInquiryDetailsVM(model.VehicleInquiryDetailsVM.VehicleIdTxt);
                            }
                            // Runs after the details view was built on a failed back-out. The view
                            // result executes after the action returns, so errors added here still
                            // show on that page.
                            _CoreUtil.setModelErrors(appErrorsSummary, ModelState);
                        }
                    }
                    else
                    {
                        //No authentication
                        model.VehicleInquiryDetailsVM = ReplaceTagFillVehicleInquiryDetailsVM(model.VehicleInquiryDetailsVM.VehicleIdTxt);
                    }
                }
                return viewResult;
            }
            /// <summary>
            /// Rebuilds the cancel page from scratch. The button reads the plain cancel text, and
            /// the vehicle id and replace-tag grid are taken from the request and TempData rather
            /// than from the posted model.
            /// </summary>
            [NonAction]
            private ActionResult ReplaceTagCancelVehicleDetails(ReplaceTagCancelVehicleVM model)
            {
                // When ModelState is invalid, this view with the incoming model is returned
                // unchanged.
                ActionResult viewResult = View(ControllerConstants.DisplayPage.ReplaceTagCancelVehicle.ToString(), model);
                if (ModelState.IsValid)
                {
                    ModelState.Clear();
                    model.CancelBtnText = Constants.cancelButtonText.CancelVehicle;
                    // The vehicle id comes from the "grid_argument" query value first, then from
                    // the same form field, and both are decrypted. If neither is present, "-1" is
                    // used as the vehicle id.
                    string stargrgStr = Constants.AppUtil.getQueryStringValue("grid_argument");
                    string currArg = StringUtil.isNotBlank(stargrgStr) ? _serviceUtil.getCelticDecryptionForUrl(stargrgStr) : StringUtil.isNotBlank(Request.Form["grid_argument"]) ? _serviceUtil.getCelticDecryptionForUrl(Request.Form["grid_argument"].ToString()) : (-1).ToString();
                    model.VehicleInquiryDetailsVM = ReplaceTagFillVehicleInquiryDetailsVM(currArg);
                    // The grid rows arrive as a serialized string in TempData. Reading TempData
                    // marks the entry for removal at the end of this request, so a later request
                    // will not find it unless it is kept or set again.
                    if (TempData["ReplaceTagVMList"] != null && StringUtil.isNotBlank(TempData["ReplaceTagVMList"].ToString()))
                    {
                        model.ReplaceTagVM = new ReplaceTagVM();
                        model.ReplaceTagVM.ReplaceTagVMList = new List<ReplaceTagVM.ReplaceTagGridRowVM>();
                        // The empty list made just before is passed to the deserializer along with
                        // the TempData string.
                        model.ReplaceTagVM.ReplaceTagVMList = SerializationUtil.DeSerializeObject<List<ReplaceTagVM.ReplaceTagGridRowVM>>(TempData["ReplaceTagVMList"].ToString(), model.ReplaceTagVM.ReplaceTagVMList);
                    }
                    else
                    {
                        // With no saved grid, an empty list is set so the page always has a
                        // non-null ReplaceTagVMList to render.
                        model.ReplaceTagVM = new ReplaceTagVM();
                        model.ReplaceTagVM.ReplaceTagVMList = new List<ReplaceTagVM.ReplaceTagGridRowVM>();
                    }
                    viewResult = View(ControllerConstants.DisplayPage.ReplaceTagCancelVehicle.ToString(), model);
                }
                return viewResult;
            }
            /// <summary>
            /// Builds a fresh VehicleDetailsVM from the fleet key in webContext plus the given
            /// vehicle id. Nothing from the posted model is reused, so every caller gets freshly
            /// loaded data.
            /// </summary>
            private VehicleDetailsVM ReplaceTagFillVehicleInquiryDetailsVM(string vehId)
            {
                VehicleDetailsVM model = new VehicleDetailsVM();
                model.AccountNo = webContext.AccountNumber.ToString();
                // Fleet number is zero-padded to three digits, e.g. 7 becomes "007".
                model.FleetNo = webContext.FleetNumber.ToString("000");
                model.ExpirationYear = webContext.FleetExpCcYy.ToString();
                model.ExpirationMonth = webContext.FleetExpMm.ToString();
                model.SupplementNo = webContext.SupplementNbr.ToString();
                model.VehicleIdTxt = vehId;
                // IrpFunction on the model is set to the cancel page, but the visibility call
                // below uses webContext.IrpFunction, so the two may differ.
                model.IrpFunction = ControllerConstants.DisplayPage.ReplaceTagCancelVehicle.ToString();
                // RegIdHField is read from the new model, which this method does not set before
                // the call.
                FillDomicileAddress(model, StringUtil.ConvertToInt(model.RegIdHField));

                // manage controls visibility
                showHideDetailsForVehicleView(model, webContext.IrpFunction);
                // fill vehicle inqyory
                filVehicleInqiry(model);

                return model;
            }
            #endregion replaceTag
            #region VehicleRenewalEntry
            /// <summary>
            /// Handle Vehicle Renewal Entry
            /// </summary>
            /// <param name="incommingFormCollection"></param>
            /// <returns></returns>
            public ActionResult HandleVehicleRenewalEntry(IFormCollection incommingFormCollection)
            {
                // A new view model is created on every request. On postback it is filled from the
                // form; otherwise it is displayed empty.
                VehicleRenewalEntryVM currentViewModel = new VehicleRenewalEntryVM();
                ActionResult viewResult = null;
                if (IsPostBack)
                {
                    // Model binding runs synchronously by blocking on the task, and dropdown lists
                    // are rebound before any handler runs so every view returned below has its
                    // lists.
                    this.TryUpdateModelAsync(currentViewModel).Wait();
                    bindAllDropdowns(currentViewModel);
                    // Dispatch depends only on the posted button name. Any unknown name falls to
                    // default and redisplays the page.
                    switch (currentViewModel.form_button_Name)
                    {
                        case Buttons.BillNoButton:
                            viewResult = VehicleRenewalEntry_Proceed(currentViewModel);
                            break;
                        case Buttons.UpdateValueButton:
                            viewResult = VehicleRenewalEntry_UpdateFromPreYear(currentViewModel);
                            break;
                        case Buttons.ViewDetailsButton:
                            viewResult = VehicleRenewalEntry_CheckRegistration(currentViewModel);
                            break;
                        case Buttons.ViewDetailsButton2:
                        // ViewDetailsButton2, CancelButton and withFEINButton all lead to the same
                        // cancel handler.
                        case Buttons.CancelButton:
                            viewResult = VehicleRenewalEntry_Cancel(currentViewModel);
                            break;
                        case Buttons.withFEINButton:
                            viewResult = VehicleRenewalEntry_Cancel(currentViewModel);
                            break;
                        case Buttons.SummaryButton:
                            viewResult = VehicleRenewalEntry_Done(currentViewModel);
                            break;
                        case Buttons.OkDefaultButton:
                        default:
                            //Nothing To do
                            viewResult = VehicleRenewalEntry(currentViewModel);
                            break;
                        case Buttons.QuitButton:
                            viewResult = Quit();
                            break;
                        case Buttons.RenewButton:
                            viewResult = VehicleRenewalEntry_SaveMileage(currentViewModel);
                            break;
                        // Refresh throws away the posted values and redisplays from a fresh model,
                        // so the grid is reloaded rather than echoed back.
                        case Buttons.REFRESH_MILEAGE:
                            currentViewModel = new VehicleRenewalEntryVM();
                            viewResult = VehicleRenewalEntry(currentViewModel);
                            break;
                    }
                }
                else
                {
                    // A first GET shows the page from an empty model.
                    viewResult = VehicleRenewalEntry(currentViewModel);
                }
                return viewResult;
            }

            /// <summary>
            /// This saves distances and estimated-distance document statuses from the renewal grid.
            /// It validates every row, then saves only the rows that differ from stored data, and
            /// always redisplays the renewal vehicle page (Vehicle_Renewal_Entry).
            /// </summary>
            private ActionResult VehicleRenewalEntry_SaveMileage(VehicleRenewalEntryVM model)
            {
                // sessionContext is passed to the save command, and its session number and
                // transaction id are copied back into webContext afterwards.
                SessionContext sessionContext = webContext.ToSessionContext();
                AppErrors appErrorsSummary = new AppErrors();
                // Each list gathers VINs for one rule so a single message can name every failing
                // row. Lists are de-duplicated before their message is built.
                List<string> vinsWithEmptyDistance = new List<string>();
                List<string> vinsWithActualDistanceNotConfirmed = new List<string>();
                List<string> vinsWithSuppDocStatusNotRequired = new List<string>();
                List<string> vinsWithInvalidAction = new List<string>();
                List<string> renewedVinList = new List<string>();
                List<string> vinsWithSuppDocStatusOutstanding = new List<string>();
                // With an invalid ModelState nothing is validated or saved; the page is
                // redisplayed with the summary, which is still empty.
                if (ModelState.IsValid)
                {
                    ModelState.Clear();
                    bindAllDropdowns(model);

                    // The fleet record is read once and supplies the fleet type used by the
                    // estimated-distance document rule for every row.
                    FleetDto fleetDto = _iFleetQueryService.getFleet(StringUtil.ConvertToInt(model.AccountNo),
                        StringUtil.ConvertToShort(model.FleetNo),
                        StringUtil.ConvertToShort(model.ExpirationYear),
                        StringUtil.ConvertToShort(model.ExpirationMonth));

                    // An empty or missing grid yields IRPERRCORR05 and skips the per-row rules.
                    if (model.VehicleTrackingGridRows == null || model.VehicleTrackingGridRows.Count == 0)
                    {
                        appErrorsSummary.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPERRCORR05));
                    }
                    else
                    {

                        // A distance of exactly "0" is out of range. The message below states the
                        // 1 to 999999999 bounds. These VINs are upper-cased but not trimmed,
                        // unlike the other lists.
                        vinsWithEmptyDistance = model.VehicleTrackingGridRows.Where(a => StringUtil.equalsIgnoreCase(a.Distance, 0.ToString())).Select(a => a.Vin.ToUpper()).ToList();

                        foreach (VehicleRenewalEntryVM.VehicleTrackingGridRowVM vehRow in model.VehicleTrackingGridRows)
                        {
                            // Distance and distance type must be filled in together. A row with
                            // only one of them set is reported under IRPVEH458.
                            if ((StringUtil.isNotBlank(vehRow.Distance) && StringUtil.isBlank(vehRow.DistanceType))
                                || (StringUtil.isBlank(vehRow.Distance) && StringUtil.isNotBlank(vehRow.DistanceType)))
                            { //MLG08
                                vinsWithInvalidAction.Add(vehRow.Vin.Trim().ToUpper());
                            }
                            // Actual ("A") distances of 62000 or more in weight whose value ends
                            // with one of the configured comma-separated suffixes need the
                            // confirmation box ticked; unticked rows are listed for IRPMLG75.
                            List<string> lastThreeAmounts = Constants.DistanceEndsValueForActual.Split(',').ToList();
                            if (lastThreeAmounts.Any(x => vehRow.Distance != null && vehRow.Distance.EndsWith(x)) &&
                                StringUtil.equalsIgnoreCase(vehRow.DistanceType, "A") &&
                                StringUtil.ConvertToInt(vehRow.Weight) >= 62000)
                            { //MLG75
                                if (!vehRow.ActualDistConfirmation)
                                    vinsWithActualDistanceNotConfirmed.Add(vehRow.Vin.Trim().ToUpper());
                            }
                            // Only for the three listed fleet types: an estimated ("E") distance
                            // whose document status is NOTREQUIRED is rejected under IRPVEH402.
                            if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power))
                            { //IRPVEH385 MLG50	
                                if (StringUtil.equalsIgnoreCase(vehRow.DistanceType, "E")
                                    && StringUtil.equalsIgnoreCase(vehRow.EstimatedDistanceDocument, Constants.DocumentStatus.NOTREQUIRED))
                                {
                                    // A null weight is skipped here, so rows with no declared
                                    // weight are not reported under this rule.
                                    if (vehRow.Weight != null && (StringUtil.ConvertToInt(vehRow.Weight) >= 62000))
                                    {// validation occurs only when the declared weighted is correct
                                        vinsWithSuppDocStatusNotRequired.Add(vehRow.Vin.Trim().ToUpper());
                                    }
                                }
                            }
                        }
                        //IRPVEH475
                        if (vinsWithEmptyDistance.Count > 0)
                        {
                            // Message example: two rows for the same VIN with distance "0" produce
                            // one GEN05 message ending with that VIN once inside the brackets.
                            vinsWithEmptyDistance = vinsWithEmptyDistance.Distinct().ToList();
                            appErrorsSummary.addAppError(String.Format(Constants.UtilSettings.ErrorMessages("GEN05"), Resources.AppResources.lblDistance,
                                    1.ToString(), 999999999.ToString()) +
                                " For VIN ID: [" + StringUtil.getCommaSeparatedStringFromList(vinsWithEmptyDistance.ToList()) + "].");
                        }
                        if (vinsWithInvalidAction.Count > 0)
                        {
                            vinsWithInvalidAction = vinsWithInvalidAction.Distinct().ToList();
                            appErrorsSummary.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH458),
                                Resources.AppResources.lblDistance, Resources.AppResources.lblDistanceType) +
                                " For VIN ID: [" + StringUtil.getCommaSeparatedStringFromList(vinsWithInvalidAction.ToList()) + "].");
                        }
                        // IRPMLG75: END
                        if (vinsWithActualDistanceNotConfirmed.Count > 0)
                        {
                            vinsWithActualDistanceNotConfirmed = vinsWithActualDistanceNotConfirmed.Distinct().ToList();
                            // Unlike the other rule messages, this one is built as an AppError
                            // with its second argument set to true.
                            appErrorsSummary.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPMLG75) +
                                " For VIN ID: [" + StringUtil.getCommaSeparatedStringFromList(vinsWithActualDistanceNotConfirmed.ToList()) + "]."), true));
                        }
                        if (vinsWithSuppDocStatusNotRequired.Count > 0)
                        {
                            vinsWithSuppDocStatusNotRequired = vinsWithSuppDocStatusNotRequired.Distinct().ToList();
                            appErrorsSummary.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH402),
                                Resources.AppResources.lblEstimatedDistanceDocument) +
                                " For VIN ID: [" + StringUtil.getCommaSeparatedStringFromList(vinsWithSuppDocStatusNotRequired.ToList()) + "].");
                        }
                    }
                    // The save runs only when the summary holds no errors. Rows are then read by
                    // index so the grid can be updated in place.
                    if (Constants.AppUtil.extractErrors(appErrorsSummary) == null)
                    {
                        List<VehicleSupplementDto> vehicleSupplementDto = new List<VehicleSupplementDto>();
                        List<McsDocumentDto> mcsDocumentDto = new List<McsDocumentDto>();
                        // Each row loads its stored supplement and its EDS documents, and any
                        // changes are queued. Nothing is written until the single command call
                        // after the loop.
                        for (int k = 0; k < model.VehicleTrackingGridRows.Count; k++)//  model.VehicleTrackingGridRows.Count models number
                        {

                            //get vehicle supplement
                            VehicleSupplementDto Input = _iVehicleQueryService.fetchVehicleSupplementDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,
                                                                                              webContext.SupplementNbr, StringUtil.ConvertToInt(model.VehicleTrackingGridRows[k].VehId));
                            // A row counts as changed if a non-zero entered distance differs from
                            // the stored mileage, or the type or confirmation flag differs. Stored
                            // 0 compares as blank, so stored 0 and entered "5000" differ, while
                            // stored 15000 and entered "15000" do not.
                            if (Input != null && ((StringUtil.ConvertToInt(model.VehicleTrackingGridRows[k].Distance) != 0 &&
                                !StringUtil.equalsIgnoreCase(model.VehicleTrackingGridRows[k].Distance, Input.Mileage.ToString() == "0" ? "" : Input.Mileage.ToString()))
                                || !StringUtil.equalsIgnoreCase(model.VehicleTrackingGridRows[k].DistanceType, Input.MileageType)
                                || !StringUtil.equalsIgnoreCase(model.VehicleTrackingGridRows[k].ActualDistConfirmation ? "Y" : "N", Input.ActualDistanceVerified)))
                            {
                                //update supplement values
                                Input.VehID = StringUtil.ConvertToInt(model.VehicleTrackingGridRows[k].VehId);
                                // Mileage is overwritten with the entered value even when only the
                                // type or flag changed. A blank entry converts here through
                                // ConvertToInt.
                                Input.Mileage = StringUtil.ConvertToInt(model.VehicleTrackingGridRows[k].Distance);
                                Input.MileageType = model.VehicleTrackingGridRows[k].DistanceType;
                                Input.ActualDistanceVerified = model.VehicleTrackingGridRows[k].ActualDistConfirmation ? "Y" : "N";
                                Input.OfficeId = webContext.OfficeId;
                                Input.LastUpdTs = DateTime.Now;
                                Input.LastUpdUserId = webContext.UserId;
                                renewedVinList.Add(model.VehicleTrackingGridRows[k].Vin);
                                vehicleSupplementDto.Add(Input);
                            }
                            // Documents are fetched per vehicle through the "VEH" relation and
                            // then narrowed to the "EDS" document type.
                            List<McsDocumentRelIrpDto> vehicleMcsDocumentDto = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber,
                                                                                        (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy,
                                                                                        (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, StringUtil.ConvertToInt(model.VehicleTrackingGridRows[k].VehId), "VEH");
                            vehicleMcsDocumentDto = vehicleMcsDocumentDto.Where(x => StringUtil.equalsIgnoreCase(x.DocType, "EDS")).ToList();
                            foreach (var doc in vehicleMcsDocumentDto)
                            {
                                var mcsDoc = _iDocumentQueryService.getMcsDocumentDto(doc.DocNbr);

                                // This comparison of the stored status with the grid's status is
                                // case-sensitive, unlike the other string checks in this method.
                                // Only documents whose status changed are queued.
                                if (mcsDoc.DocStatInd != model.VehicleTrackingGridRows[k].EstimatedDistanceDocument)
                                {
                                    // An Outstanding document on an actual-distance row is changed
                                    // to NOTREQUIRED in the grid itself, so the redisplayed page
                                    // shows the saved value. The VIN is listed for the IRPVEH471
                                    // notice.
                                    if (StringUtil.equalsIgnoreCase(model.VehicleTrackingGridRows[k].EstimatedDistanceDocument, Constants.DocumentStatus.OUTSTANDING)
                                        && StringUtil.equalsIgnoreCase(model.VehicleTrackingGridRows[k].DistanceType, "A"))
                                    {
                                        model.VehicleTrackingGridRows[k].EstimatedDistanceDocument = Constants.DocumentStatus.NOTREQUIRED;
                                        vinsWithSuppDocStatusOutstanding.Add(model.VehicleTrackingGridRows[k].Vin);
                                    }
                                    // The document takes the grid's status, which may have just
                                    // been switched, and its VIN joins the renewed list beside any
                                    // supplement change.
                                    mcsDoc.DocStatInd = model.VehicleTrackingGridRows[k].EstimatedDistanceDocument;
                                    renewedVinList.Add(model.VehicleTrackingGridRows[k].Vin);
                                    mcsDocumentDto.Add(mcsDoc);
                                }
                            }
                        }

                        // Supplements and documents are saved together in one call. Both lists may
                        // be empty, and the call is still made.
                        _iVehicleCommandService.insertVehicleMileageOnIntrastateRenewalSupplement(vehicleSupplementDto, mcsDocumentDto, sessionContext); //action

                        // Copies the session number and transaction id from sessionContext back
                        // into webContext, carrying forward whatever the save left there.
                        webContext.SessionNbr = sessionContext.SessionNbr;
                        webContext.TransectionId = sessionContext.TransectionId;

                        // The Outstanding-to-NOTREQUIRED notice goes out after the save, so it
                        // reports a change that has already been stored.
                        if (vinsWithSuppDocStatusOutstanding.Count > 0)
                        {
                            vinsWithSuppDocStatusOutstanding = vinsWithSuppDocStatusOutstanding.Distinct().ToList();
                            appErrorsSummary.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH471),
                                Resources.AppResources.lblEstimatedDistanceDocument) +
                                " For VIN ID: [" + StringUtil.getCommaSeparatedStringFromList(vinsWithSuppDocStatusOutstanding.ToList()) + "].");
                        }

                        // Success lists each renewed VIN once, even when both its supplement and a
                        // document changed. With nothing changed, IRPSUPP06 is shown instead.
                        if ((vehicleSupplementDto.Count > 0) || mcsDocumentDto.Count > 0)
                        {
                            renewedVinList = renewedVinList.Distinct().ToList();
                            appErrorsSummary.addAppError(String.Format(Constants.UtilSettings.ErrorMessages("GEN4173"),
                                Resources.AppResources.lblvehicle)
                                + " For VIN ID: [" + StringUtil.getCommaSeparatedStringFromList(renewedVinList.ToList()) + "].");
                        }
                        else
                        {
                            appErrorsSummary.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP06)));
                        }
                    }
                }
                // All collected messages, errors and success notices alike, reach the page through
                // ModelState.
                _CoreUtil.setModelErrors(appErrorsSummary, ModelState);
                return View(ControllerConstants.DisplayPage.Vehicle_Renewal_Entry.ToString(), model);   // the renewal page's grid (VehicleMaintenance's model is VehicleDetailsVM: a 500)
            }
        #endregion
        }
    }
