using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models.Billing;

namespace IRPMvc.Core.Controllers
{
    public partial class BillingController:BaseController
    {
        /// <summary>
        /// Returns the Billing view with errors in ModelState, a forward result from a predictor,
        /// or Quit. It reads account, fleet, expiry, supplement number, function, office and user
        /// from webContext, and takes fees, comments and the effective date from the model. When
        /// overridable errors exist, RouteData must carry an "overrideAuthenticatorVM" entry.
        /// </summary>
        private ActionResult btnProceedBilling(BillingVM model, IFormCollection incommingFormCollection)
        {
            // Fee validation runs before the ModelState check, so its errors decide which branch
            // runs. When ModelState is invalid, only the miscellaneous fee rows are reset before
            // the view is shown again.
            FeesCustomValidator_ServerValidate(model);
            if (ModelState.IsValid)
            {
                // Clearing ModelState removes earlier entries and attempted values, so errors
                // added later in this method are the only ones shown and fields render from the
                // model.
                ModelState.Clear();
                // webErrors gathers both blocking errors and informational messages; extractErrors
                // and extractMessages later tell them apart to decide whether to stop or continue.
                AppErrors webErrors = new AppErrors();

                // This single SessionContext snapshot is reused for the CVIEW calls, the
                // installment check and the reinstatement process. The REI branch copies its
                // session number and transaction id back into webContext afterwards.
                SessionContext context = webContext.ToSessionContext();

                List<CommentDtoVO> commentDtoVos;
                List<CommentDtoVO> suspFleetCommentDtoList;
                List<CommentDtoVO> suspAccountCommentDtoList;
                List<CommentDtoVO> videoCommentsListFromCommentsPnl;
                List<McsDocumentDto> docDtosToBeSaved;
                List<McsDocumentRelIrpDto> docRelDtosToBeSaved;
                List<DocumentsVo> selectedDocVos;

                // Any of the four comment panels may be missing from the post. An empty list
                // stands in for it, so the later Count check and the genBilling arguments never
                // see null. commentsVM3 feeds the fleet-suspension list, commentsVM1 the
                // account-suspension list and commentsVM4 the video list.
                commentDtoVos = model.commentsVM2 != null ? model.commentsVM2.getCommentList() : new List<CommentDtoVO>();
                suspFleetCommentDtoList = model.commentsVM3 != null ? model.commentsVM3.getCommentList() : new List<CommentDtoVO>();
                suspAccountCommentDtoList = model.commentsVM1 != null ? model.commentsVM1.getCommentList() : new List<CommentDtoVO>();
                videoCommentsListFromCommentsPnl = model.commentsVM4 != null ? model.commentsVM4.getCommentList() : new List<CommentDtoVO>();
                // These document lists are built once from the main panel and passed to genBilling
                // without changes.
                docDtosToBeSaved = FillDocumentDtosFromMainPnl(model);
                docRelDtosToBeSaved = FillDocumentDtoRelIrpDtosFromMainPnl(model);
                selectedDocVos = getDocumentVos(model);


                // The supplement is reloaded using the keys stored in webContext rather than the
                // posted model. convertToSupplementDto then applies the user id and the model's
                // values to it before any validation runs.
                var supplementDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                string userId = webContext.UserId;
                supplementDto = convertToSupplementDto(supplementDto, userId, model);

                // fleetDto supplies CMVFleetType, which decides whether CVIEW problems become
                // warnings for intrastate fleets, and it is also passed to genBilling.
                FleetDto fleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                // Comments are discarded when both the manual base-jurisdiction adjustment and the
                // mailing-fee adjustment convert to zero. For example, with "0" and "0" and two
                // comments entered, commentDtoVos becomes empty, so neither validate nor
                // genBilling receives them.
                if (StringUtil.ConvertToDecimal(model.ManualAdjBaseJur) == 0 && StringUtil.ConvertToDecimal(model.AdjustMailingFee) == 0 && commentDtoVos.Count > 0)
                {
                    commentDtoVos = new List<CommentDtoVO>();
                }

                // The escrow check applies only when there is at least one power vehicle, the
                // supplement type is AFL or AAC, the fleet number is 1 and the model's base
                // jurisdiction is not MO.
                if (model.NoOfPowerVehicle > 0 &&
                        StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, "AFL", "AAC") &&
                        supplementDto.FltNbr == 1 &&
                        !StringUtil.equalsIgnoreCase(model.BaseJuris, "MO"))
                {
                    // The required escrow is the first-vehicle amount plus the additional-vehicle
                    // amount for each further vehicle. With first amount F and additional amount
                    // A, three vehicles need F + 2A. A shortfall adds IRPBILL86, formatted with
                    // the required total, and the flow stops at the hard-error check further down.
                    decimal checkEscrowBalance = 0;
                    if (model.NoOfPowerVehicle == 1 && model.IRPEscrow < Constants.EscrowBalanceForFirstVehicle)
                        webErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL86), Constants.EscrowBalanceForFirstVehicle)));

                    else if (model.NoOfPowerVehicle > 1)
                    {
                        checkEscrowBalance = Constants.EscrowBalanceForFirstVehicle + ((model.NoOfPowerVehicle - 1) * Constants.EscrowBalanceForAdditionalVehicle);
                        if (model.IRPEscrow < checkEscrowBalance)
                            webErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL86), checkEscrowBalance)));
                    }
                }

                // The MaxNoOfVehAndMaxBal setting must contain an '@' separating two '#'-separated
                // lists, because index 1 of the split is read directly.
                var vehicleMaxLimitCombination = Constants.UtilSettings.MaxNoOfVehAndMaxBal.Split('@');
                var vehicleCnts = vehicleMaxLimitCombination[0].Split('#');
                var vehicleBals = vehicleMaxLimitCombination[1].Split('#');
                int authorizedNoOfVehicles = 0;

                // When TempAuthF is "N", the count is the number of vehicle supplements of this
                // supplement whose TmpAuthF is "Y". For example, five vehicle rows with two
                // flagged "Y" give 2. For any other TempAuthF value, every power vehicle in the
                // model counts.
                if (supplementDto.TempAuthF == "N")
                {
                    var vehicleSuppsForThisFleet = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr,
                                                         supplementDto.FltNbr,
                                                         supplementDto.FltExpCcYy,
                                                         supplementDto.FltExpMm,
                                                         supplementDto.SuppNbr).ToList();

                    var authorizedVehicleSupps = vehicleSuppsForThisFleet.Where(
                            a => (a.TmpAuthF == "Y")
                            ).ToList();

                    authorizedNoOfVehicles = authorizedVehicleSupps.Count;
                }
                else
                {
                    authorizedNoOfVehicles = model.NoOfPowerVehicle;
                }

                // CALL TO BILLING FACADE BEGINS
                // PERFORM VALIDATIONS
                var entInvoiceDto = _iBillingQueryService.convertToEntInvoiceDto(supplementDto, null, webContext.OfficeId);
                // validate is called with an invoice count of zero and a separate overrideErrors
                // collection. Errors it returns join webErrors; overridable ones are read from
                // overrideErrors.
                int invoiceCount = 0;
                // The override fee rows are built from the fee grid here and are used again only
                // in the genBilling call.
                var overrideSupfeeDto = convertToOverrideSupfeeDtoFromGrid(model);
                var overrideErrors = new AppErrors();

                webErrors.addAppErrors(_iBillingQueryService.validate(supplementDto, entInvoiceDto, invoiceCount, commentDtoVos, overrideErrors, webContext.ToSessionContext()));

                // The effective date typed on the page is validated and any problem is added to
                // webErrors.
                validateSupEffDate(webErrors, model.SupplementEffectiveDate.stringToDateTime());

                // This check applies only when the configured base jurisdiction is ID, the user
                // chose one-time mailing and the supplement state is O. An address of type "OM"
                // must then exist for the account, fleet and expiry year, otherwise GEN6014 is
                // added.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && model.IsUseOneTimeMailing && StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "O"))
                {
                    var entAddress = _iAddressQueryService.getAddress(StringUtil.ConvertToInt(model.AccountNo), "OM", "I", StringUtil.ConvertToShort(model.FleetNbr), model.FltExpYear);
                    if (entAddress == null)
                    {
                        webErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6014));
                    }
                }

                // First override gate. Overridable errors show the authenticator unless the
                // RouteData authenticator is already authenticated. In that case the errors are
                // attached to it, the panel is hidden and processing continues.
                if (Constants.AppUtil.extractOverridableErrors(overrideErrors) != null)
                {
                    model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    model.ShowOverrideAuthenticator = true;
                    // The authenticator state comes from RouteData, not the posted model, and it
                    // replaces the fresh instance assigned just above on both paths.
                    OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    if (overrideAuthenticatorVM.IsAuthenticated)
                    {
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overrideErrors);
                        model.ShowOverrideAuthenticator = false;
                        model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        // Accepting the override also writes the entered effective date into
                        // supplementDto. The later date comparison then finds the dates equal and
                        // does not raise the effective-date override again.
                        supplementDto.SuppEffDate = StringUtil.ConvertToDateTime(model.SupplementEffectiveDate);
                    }
                    else
                    {
                        model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overrideErrors);
                        model.ShowOverrideAuthenticator = true;
                        _CoreUtil.setModelErrors(overrideErrors, ModelState);
                        // Without authentication the overridable errors go to ModelState and the
                        // page returns with the authenticator visible, before any CVIEW call or
                        // billing.
                        return View("Billing", model);
                    }
                }

                // Any hard error collected so far, such as escrow, effective date, validate or
                // missing mailing address, stops the flow here.
                if (Constants.AppUtil.extractErrors(webErrors) != null)
                {
                    _CoreUtil.setModelErrors(webErrors, ModelState);
                    return View("Billing", model);
                }

                // webErrors1 holds CVIEW-related results apart from webErrors. Later only its
                // overridable errors and its messages are carried forward.
                AppErrors webErrors1 = new AppErrors();

                // Every function except REI goes through the supplement-state branches below; REI
                // goes to the reinstatement branch.
                if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "REI" }))
                {
                    //AFD Billing // Any Function Billing // One Year Billing // Current Month Billing // Change Fuel Type
                    if (supplementDto.getSuppStateInd().Equals("O") || supplementDto.getSuppStateInd().Equals("F"))
                    {
                        AppErrors errorsFromUIC = new AppErrors();
                        UICOutput uicOutput = null;
                        // The vehicle supplements of the current supplement are fetched again
                        // here. They are split by service type to decide which ones need CVIEW
                        // lookups.
                        var vehicleSuppsForThisFleet = _iVehicleQueryService.fetchVehicleSuppDetails(supplementDto.AccountNbr,
                                                             supplementDto.FltNbr,
                                                             supplementDto.FltExpCcYy,
                                                             supplementDto.FltExpMm,
                                                             supplementDto.SuppNbr);
                        if (Constants.AppUtil.extractErrors(errorsFromUIC) != null)
                        {
                            _CoreUtil.setModelErrors(webErrors, ModelState);
                            return View("Billing", model);
                        }

                        //CVIEW---//
                        if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU", "CFF", "CFN", "RCC", "RTG", "DEV", "RWC", "RNC", "AXV", "RST" }))
                        {
                            // CVIEW lookups run only for the function codes listed above.
                            // cviewInterstateDetected is passed by ref and may be set by the
                            // USDOT/TIN service.
                            bool cviewInterstateDetected = false;
                            if (vehicleSuppsForThisFleet.Length > 0)
                            {
                                // Vehicles whose SrvcTypeInd is DEV or AXF are kept apart, and
                                // only the others are sent to the USDOT/TIN service. Three
                                // vehicles with types DEV, AXF and any other value give one
                                // vehicle for CVIEW.
                                var InterStateVehiclesInPreview = vehicleSuppsForThisFleet.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "DEV", "AXF")).ToList();
                                var AxDVehiclesInPreview = vehicleSuppsForThisFleet.Where(a => StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "DEV", "AXF")).ToList();
                                if ((InterStateVehiclesInPreview != null && InterStateVehiclesInPreview.Count > 0) || (AxDVehiclesInPreview != null && AxDVehiclesInPreview.Count > 0))
                                {
                                    if (InterStateVehiclesInPreview != null && InterStateVehiclesInPreview.Count > 0)
                                    {
                                        AppErrors errors = new AppErrors();
                                        var registrantDtos = new List<RegistrantDto>();
                                        // The service returns entries keyed by USDOT number. It
                                        // also fills errors and registrantDtos by ref; the
                                        // registrants are updated after each lookup and errors is
                                        // reported after the loop.
                                        var cviewDetailsList = _iIRPCViewCommandService.getDistinctUsdotandTinListandcheckCviewDate(InterStateVehiclesInPreview,
                                            ControllerConstants.DisplayPage.IRP_BILLING, ref errors, ref registrantDtos, ref cviewInterstateDetected, webContext.ToSessionContext(), false);
                                        // call CVIEW only if there are applicable vehicles for which CVIEW has to be called
                                        if (cviewDetailsList.Count > 0)
                                        {
                                            foreach (var cviewDetails in cviewDetailsList)
                                            {
                                                var usdotNo = cviewDetails.Key;
                                                CviewRequestObj cviewreq = new CviewRequestObj();
                                                // A zero or negative USDOT is sent as an empty
                                                // string. TIN and VIN are always blank, so each
                                                // request searches by USDOT alone.
                                                cviewreq.USDOT = usdotNo > 0 ? usdotNo.ToString() : string.Empty;
                                                cviewreq.TIN = string.Empty;
                                                cviewreq.VIN = string.Empty;
                                                cviewreq.APPTYPE = "IRP";
                                                cviewreq.OFFICEID = webContext.OfficeId;
                                                // The request is routed to the CVIEW interface's
                                                // GetSingleUSDOTSearchData operation, tagged with
                                                // the user name and the billing entity.
                                                UICInput cviewUICInput = new UICInput() { ParameterDto = cviewreq, InterfaceName = "CVIEW", OperationName = "GetSingleUSDOTSearchData", UNAME = webContext.UserId, Enitity = Constants.Entity.BILLING };
                                                // The external call and the registrant updates
                                                // happen only when IsCVIEWPrismAvailable is "Y" or
                                                // the proxy value. With any other setting, these
                                                // USDOT entries leave the registrants unchanged.
                                                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                                                {
                                                    //Call CVIEW   
                                                    uicOutput = _iUICConnectorQueryService.execute(cviewUICInput, context);
                                                    // If RNC or RWC GEN0028 The USDOT number is not on file with CVIEW, message will be considered as warning
                                                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "RNC" }))
                                                    {
                                                        string message1 = string.Empty;
                                                        // For RWC and RNC, the intrastate USDOT/TIN
                                                        // validation runs on the CVIEW output before its
                                                        // errors are checked for GEN28.
                                                        _iCViewQueryService.validateIntrastateUsdotTinForCView(uicOutput, context, false, true, ref message1);
                                                        if (uicOutput.AppErrors != null && uicOutput.AppErrors.IrpError != null)
                                                        {
                                                            //GEN28
                                                            foreach (AppError err in uicOutput.AppErrors.IrpError)
                                                            {
                                                                // For RWC and RNC, a GEN28 error goes into webErrors
                                                                // as a blocking error, unless the fleet is
                                                                // intrastate and
                                                                // ShowAllCviewErrorsAsWarningForIntrastate is on.
                                                                if (err.ErrorCode == "GEN28")
                                                                {
                                                                    // Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                                    if (!StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) || !Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                                                        webErrors.addAppError(err);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    //End CVIEW Call and errors handling
                                                    //Updating CVIEW Error Text and Date into Registrant Table

                                                    bool isFromCView = false;
                                                    // cviewError builds the text stored on the
                                                    // registrant as FieldName#message pairs joined by
                                                    // "{##}". For example, two errors give
                                                    // "F1#first{##}F2#second".
                                                    string cviewError = "";
                                                    if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                                                    {
                                                        // Every error other than GEN28 is consolidated.
                                                        // GEN28 is also included when the intrastate-warning
                                                        // rule applies, so it is never both blocking and
                                                        // consolidated.
                                                        foreach (AppError err in uicOutput.AppErrors.getIrpError())
                                                        {
                                                            // Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                            if (err.ErrorCode != "GEN28" || (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate))
                                                            {
                                                                AppError consolidatedError = new AppError();
                                                                // Internal users get a "CVIEW OVERRIDE" error and
                                                                // external users get a plain one. In both cases the
                                                                // flags are true, except when the intrastate-warning
                                                                // rule applies, in which case they are false.
                                                                if (webContext.IsInternal)
                                                                {
                                                                    // START : Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                                                    {
                                                                        consolidatedError = new AppError("CVIEW OVERRIDE", err.getMessage(), false, false, webContext.IsInternal);
                                                                    }
                                                                    else
                                                                        consolidatedError = new AppError("CVIEW OVERRIDE", err.getMessage(), true, true, webContext.IsInternal);
                                                                }
                                                                else
                                                                {
                                                                    // START : Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                                                    {
                                                                        consolidatedError = new AppError(err.getMessage(), false);
                                                                    }
                                                                    else
                                                                        consolidatedError = new AppError(err.getMessage(), true);
                                                                }
                                                                webErrors1.addAppError(consolidatedError);
                                                                if (StringUtil.isNotBlank(cviewError)) cviewError = cviewError + "{##}";

                                                                string errorMessage = err.getMessage();
                                                                // errorMessage is passed by ref, so the stored text
                                                                // is whatever getErrorMessageType leaves in it after
                                                                // processing the original message.
                                                                string type = Constants.AppUtil.getErrorMessageType(err, ref errorMessage);
                                                                cviewError = cviewError + err.FieldName + "#" + errorMessage;

                                                                // START : Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                                if (err.FieldName == Constants.CviewErrorCodes.ERROR_FROM_CVIEW)
                                                                {
                                                                    isFromCView = true;
                                                                }
                                                                //End of Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                            }
                                                        }
                                                    }
                                                    //Update The date and error on the Registrant.
                                                    var filteredRegArray = registrantDtos.Where(a => a.UsdotNo == usdotNo).ToList();
                                                    // Each registrant with this USDOT gets the collected
                                                    // error text, the user and the current timestamp.
                                                    foreach (RegistrantDto regDto in filteredRegArray)
                                                    {
                                                        if (isFromCView)
                                                        {
                                                            // When an error came from CVIEW, the check date is
                                                            // set to DateTime.MinValue rather than today, so the
                                                            // registrant is not stamped as checked on this date.
                                                            regDto.CviewCheckDt = DateTime.MinValue;
                                                        }
                                                        else
                                                        {
                                                            regDto.CviewCheckDt = DateTime.Today.Date;
                                                        }
                                                        regDto.CviewError = cviewError;
                                                        regDto.LastUpdUserId = webContext.UserId;
                                                        regDto.LastUpdTs = DateTime.Now;
                                                        // Registrants are written right away for each USDOT,
                                                        // before the override gates and billing, so they
                                                        // stay updated even if the flow stops later.
                                                        _iVehicleCommandService.updateRegistrant(regDto);
                                                    }
                                                    // END : Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                }
                                            }
                                        }
                                        // Errors reported by the USDOT/TIN service are added after
                                        // all lookups. Internal users get "CVIEW OVERRIDE" errors,
                                        // whose flags follow the intrastate-warning rule.
                                        if (errors != null && errors.IrpError != null && Constants.AppUtil.extractString(errors) != null)
                                        {
                                            if (webContext.IsInternal)
                                            {
                                                // START : Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                                {
                                                    foreach (AppError err in errors.getIrpError())
                                                        webErrors1.addAppError(new AppError("CVIEW OVERRIDE", err.getMessage(), false, false, webContext.IsInternal));
                                                }
                                                else
                                                {
                                                    foreach (AppError err in errors.getIrpError())
                                                        webErrors1.addAppError(new AppError("CVIEW OVERRIDE", err.getMessage(), true, true, webContext.IsInternal));
                                                }
                                                // END : Enhancement #11 - CViewErrors-for-Intrastate-OOs-converted-as-warning.
                                            }
                                            else
                                            {
                                                // For external users, the service's errors are added
                                                // as they are, except that IsError is cleared on
                                                // each one when the intrastate-warning rule applies.
                                                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                                {
                                                    foreach (AppError err in errors.getIrpError())
                                                        err.IsError = false;
                                                }
                                                webErrors1.addAppErrors(errors);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // End --- Call CVIEW based on CMV type
                        // Performing validations on the collected cview errors.
                        var overrideableErrorsFromCView = new AppErrors();
                        // Overridable errors from both collections go to the second override gate.
                        // From webErrors1, only messages are merged into webErrors.
                        overrideableErrorsFromCView.addAppErrors(Constants.AppUtil.extractOverridableErrors(webErrors1));
                        overrideableErrorsFromCView.addAppErrors(Constants.AppUtil.extractOverridableErrors(webErrors));
                        webErrors.addAppErrors(Constants.AppUtil.extractMessages(webErrors1));
                        // Only the dates are compared. A changed effective date adds an
                        // overridable "OVRR SUP EFF DATE" error, but not after an accepted first
                        // override, which already copied the entered date into supplementDto.
                        if (model.SupplementEffectiveDate.stringToDateTime().Date != StringUtil.ConvertToDateTime(supplementDto.getSuppEffDate()).Date)
                        {
                            overrideableErrorsFromCView.addAppError(new AppError("OVRR SUP EFF DATE", Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1350, AppResources.lblSupplementEffectiveDate).getMessage(), true, true, webContext.IsInternal));
                        }

                        // Second override gate, which works like the first one but uses the CVIEW
                        // and date errors. Without authentication it returns the view before
                        // billing.
                        if (Constants.AppUtil.extractOverridableErrors(overrideableErrorsFromCView) != null)
                        {
                            model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                            model.ShowOverrideAuthenticator = true;
                            OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                            if (overrideAuthenticatorVM.IsAuthenticated)
                            {
                                overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overrideableErrorsFromCView);
                                model.ShowOverrideAuthenticator = false;
                                model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                supplementDto.SuppEffDate = StringUtil.ConvertToDateTime(model.SupplementEffectiveDate);
                            }
                            else
                            {
                                overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overrideableErrorsFromCView);
                                model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                                _CoreUtil.setModelErrors(overrideableErrorsFromCView, ModelState);
                                return View("Billing", model);
                            }
                        }

                        // Messages alone are written to ModelState and processing continues; only
                        // hard errors return the view here.
                        if (Constants.AppUtil.extractErrors(webErrors) != null ||
                            Constants.AppUtil.extractMessages(webErrors) != null)
                        {
                            _CoreUtil.setModelErrors(webErrors, ModelState);
                            if (Constants.AppUtil.extractErrors(webErrors) != null)
                            {
                                return View("Billing", model);
                            }
                        }
                        //CALL TO BILLING FACADE
                        var showFreeModePopup = false;
                        // Quarterly payment is fixed to false on this path. showFreeModePopup and
                        // errors1 are passed by ref and filled by genBilling.
                        bool isQuatPaym = false;                               
                        AppErrors errors1 = new AppErrors();
                        // genBilling's result replaces webErrors, so the checks below look only at
                        // what billing returned.
                        webErrors = genBilling(supplementDto, fleetDto, webContext.ToSessionContext(), userId, isQuatPaym,
                            overrideSupfeeDto, commentDtoVos, suspFleetCommentDtoList, videoCommentsListFromCommentsPnl, suspAccountCommentDtoList,
                            docDtosToBeSaved, docRelDtosToBeSaved, selectedDocVos, model, ref showFreeModePopup, ref errors1, model.scanDocumentNowOrLater);
                       
                        // Enh for No-Limit-to-Batch-Billing-of-Trip-Permit; added checks IsUIInternal  
                        if (!StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, "I") && model.NoOfPowerVehicle > StringUtil.ConvertToInt(Constants.UtilSettings.VehCntUpperLimit4BatchBillingWarning))
                        {
                            if (!webContext.IsInternal)
                            {
                                webErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL61, Constants.UtilSettings.VehCntUpperLimit4BatchBillingWarning));
                            }
                        }
                        bool forwardToErrors = true;
                        // When the only entry is an error whose message contains GEN4138, it goes
                        // to ModelState and the flow continues instead of returning the view
                        // early.
                        if ((Constants.AppUtil.extractErrors(webErrors) != null) && (webErrors.IrpError?.Count() == 1 && webErrors.IrpError.Any(a => a.Message.Contains("GEN4138"))))
                        {
                            forwardToErrors = false;
                            _CoreUtil.setModelErrors(webErrors, ModelState);
                        }
                        //quat paym are not handled because if installment scheduled - flow does not come here to print stickers.
                        if (showFreeModePopup)
                        {
                            return Quit();
                        }
                        // Any other hard error returns the view. Otherwise messages are queued in
                        // webContext and moved into ModelState by the final check of this method.
                        if ((Constants.AppUtil.extractErrors(webErrors) != null) && forwardToErrors)
                        {
                            _CoreUtil.setModelErrors(webErrors, ModelState);
                            return View("Billing", model);
                        }
                        else if ((Constants.AppUtil.extractMessages(webErrors) != null) && forwardToErrors)
                        {
                            webContext.AppErrors.AddAppErrors(webErrors);
                        }
                        // Results collected in errors1 during billing are queued in webContext. If
                        // any of them is a hard error, GEN1398 is added after them.
                        if ((Constants.AppUtil.extractMessages(errors1) != null) || (Constants.AppUtil.extractErrors(errors1) != null))
                        {
                            webContext.AppErrors.AddAppErrors(errors1);
                            if (Constants.AppUtil.extractErrors(errors1) != null)
                            {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1398));
                            }
                        }
                        
                        // The model is refreshed from the billing results and its disabled states
                        // are set again before the page is shown.
                        model = displayValue(model, webErrors);
                        model = setDisableProp(model);
                        // A pending IrpMessage is shown once through ModelState and then cleared,
                        // so it does not appear on the next request.
                        if (StringUtil.isNotBlank(webContext.IrpMessage))
                        {
                            errors.addAppError(webContext.IrpMessage);
                            _CoreUtil.setModelErrors(errors, ModelState);
                            webContext.IrpMessage = null;
                        }
                    }
                    //Int Quat Paym Redirection to Further Pages
                    else if (supplementDto.getSuppStateInd().Equals("I"))
                    {
                        /*
                                Added below Method call to check if the invoice being paid is being changed
                                during or after the current transaction due to other transaction.
                                Task #49670.
                            */
                        webErrors.addAppErrors(_iBillingQueryService.validateMaualAdj(supplementDto.InvoiceNbrInd));
                        
                        if (StringUtil.equalsIgnoreCase(supplementDto.QuatPaymF, "Y"))
                        {

                            // The installment manual-adjustment check runs only when QuatPaymF is
                            // "Y". It adds its results to those of the general manual-adjustment
                            // check.
                            webErrors.addAppErrors(_iBillingCommandService.validateMaualAdjForInstallment(supplementDto.InvoiceNbrInd, context));
                        }

                        if (Constants.AppUtil.extractErrors(webErrors) != null)
                        {
                            //For International work flow, Miscellaneous fee is hidden. In this case, when page is refreshed(because of error), miscleneous fee retains
                            //current year value instead of continuing with value from database.
                            foreach (var row in model.FeeDetailRows)
                            {
                                // Each fee row whose code is in MiscellaneousfeeType gets its
                                // amount from the code table, formatted with FEES_DISPLAY_FORMAT,
                                // before the view is redisplayed with errors.
                                if (StringUtil.equalsIgnoreCaseOr(row.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                                {
                                    CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(row.FeeCode);
                                    row.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Constants.FEES_DISPLAY_FORMAT);
                                }
                            }
                            _CoreUtil.setModelErrors(webErrors, ModelState);
                            return View("Billing", model);
                        }

                        if (Constants.AppUtil.extractMessages(webErrors) != null)
                        {
                            // Messages without errors are kept in webContext so the next page can
                            // show them.
                            webContext.AppErrors.AddAppErrors(webErrors);
                        }

                        // The invoice number from the model is stored in webContext for the pages
                        // reached through the predictor.
                        webContext.Invoicenumber = model.invoiceNbr;
                        // Create AR Tranaction for AVE, CVN Supplements for the Next Year Renewed Plates
                        if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(),
                            "AVE", "CVF", "CVN", "DEV"))
                        {
                            // For types AVE, CVF, CVN and DEV, GEN1116 is queued as a notice when
                            // a next-year renewal supplement exists for this fleet and expiry.
                            SupplementDto nextDecadeSupplement = _iSupplementQueryService.getNextYearRenewalSupplement(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm);
                            if (nextDecadeSupplement != null)
                            {
                                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1116));
                            }
                        }
                        AppErrors trError = new AppErrors();
                        // trError starts with IRPREP28 as a non-error. createInvoiceTaReport
                        // receives it by ref, and its return value replaces it before it is queued
                        // in webContext.
                        trError.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPREP28), false));
                        trError = createInvoiceTaReport(ref trError, model);
                        webContext.AppErrors.AddAppErrors(trError);

                        // An error correction's (or audit's) invoiced billing goes on through its own predictor, from its billing page, as ErrorCorrBilling_Proceed does.
                        if (IsErrorCorr || IsAudit) { _tabAction.GetNextLocation(webContext, "ERROR_BILLING"); return _errorProgramPredictor.getEditForwardErrorCorr(webContext); }
                        // Invoiced payments that are not error corrections or audits forward
                        // through the standard program predictor.
                        return _programPredictor.getEditForward(webContext);
                    }
                }
                else // REI recirculating happens here.
                {
                    // The reinstatement process works on the shared context and reports whether a
                    // reinstatement year was added to the supplement.
                    bool supplHasAddedReinstYear = _iBillingCommandService.reinstatementProcess(context);

                    //Copy Session and Application Attributes
                    webContext.SessionNbr = context.SessionNbr;
                    webContext.TransectionId = context.TransectionId;

                    // Both outcomes forward through the predictor. A true result replaces
                    // webContext's errors with IRPBILL01 as a non-error; a false result leaves
                    // IRPBILL02 in IrpMessage for display later.
                    if (supplHasAddedReinstYear)
                    {
                        webErrors1.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL01), false));
                        webContext.AppErrors.Set(webErrors1);
                        return _programPredictor.getEditForward(webContext);
                    }
                    else
                    {
                        webContext.IrpMessage = Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL02);
                        return _programPredictor.getEditForward(webContext);
                    }
                }
            }
            else
            {
                //For International work flow, Miscellaneous fee is hidden. In this case, when page is refreshed(because of error), miscleneous fee retains
                //current year value instead of continuing with value from database.
                foreach (var row in model.FeeDetailRows)
                {
                    // Invalid fee input skips all processing. Only the miscellaneous fee rows are
                    // reset before the view is shown again.
                    if (StringUtil.equalsIgnoreCaseOr(row.FeeCode, Constants.MiscellaneousfeeType.ToArray()))
                    {
                        CdSrvcFeeTypeDto cdSrvcFeeTypeDto = _iCodeTableQueryService.getCdSrvcTransDto(row.FeeCode);
                        row.SrvfeeAmt = cdSrvcFeeTypeDto.SrvcFeeAmt.ToString(Constants.FEES_DISPLAY_FORMAT);
                    }
                }
            }
            // Messages queued in webContext during this request are copied into ModelState and
            // then cleared, so they appear on this render only.
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                if (webContext.AppErrors != null) webContext.AppErrors.Clear();
            }            
            return View("Billing", model);
        }
    }
}
