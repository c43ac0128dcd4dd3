/*
 * Drives the VIN correction and vehicle maintenance screens of the vehicle controller.
 * HandleVinCorrectionVehSelectionView and HandleVehicleMaintenance bind the posted form into a
 * VehicleDetailsVM and dispatch on the pressed button. When the request is not a postback, they
 * show the page's first display instead. The VIN correction path loads the vehicle, its newest
 * supplement, its registrant and its linked documents, saves them through the supplement command
 * service and redirects to vehicle maintenance with a message queued in webContext.AppErrors.
 * Cancelling backs the vehicle transaction out, after a transaction-authorization check that a
 * confirmed cancel skips; the fleet, expiration and supplement keys come from webContext, which
 * these methods both read and update.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Core.MVC;
using Utility.Core.Extensions;
using Utility.Core.Models.Address;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Saves a VIN correction. It loads the vehicle by the VIN shown on the details page, gives
        /// it model.NewVIN and passes it to insertVehicleForVinCorrection in one call, together
        /// with the vehicle's newest supplement, its registrant and its linked documents. On return
        /// it copies the session number and transaction id back to webContext, queues the IRPVEH281
        /// message and redirects to the vehicle maintenance display.
        /// </summary>
        public ActionResult VinCorrectionVehDetailsView_Proceed(Utility.Core.Models.Vehicle.VehicleDetailsVM model)
        {
            ActionResult vehicleDetailsForUpdateView = null;
            SessionContext sessionContext1 = this.webContext.ToSessionContext();
            if (this.webContext.TransectionId < 0)
                this.webContext.TransectionId = 0;
            if (this.webContext.SessionNbr < 0)
                this.webContext.SessionNbr = 0;
            // The lookup uses the VIN the vehicle currently has on the page (VehDtlVin); the same
            // object then receives the new VIN before it is saved.
            VehicleDto forUpdVehicle = this._iVehicleQueryService.fetchVehicleDetails(model.VehDtlVin);
            forUpdVehicle.setVin(model.NewVIN);
            int accountNumber = Convert.ToInt32(this.webContext.AccountNumber);
            short fleetNumber = this.webContext.FleetNumber;
            short expirationYy = this.webContext.FleetExpCcYy;
            short expirationMm = this.webContext.FleetExpMm;
            short supplementNumber = this.webContext.OldSupplementNbr;
            // The supplement row is the one with the highest supplement number for this account,
            // fleet, expiration and vehicle id, so the correction is applied to the vehicle's most
            // recent supplement rather than to webContext.SupplementNbr.
            VehicleSupplementDto forUpdateVehicleSupplementDto = this._iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(this.webContext.AccountNumber, this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm, Convert.ToInt32(model.VehicleIdTxt), new string[0], new string[0]);
            RegistrantDto registrantDto = this._iVehicleQueryService.fetchRegistrantDetails(forUpdateVehicleSupplementDto.getRegId());
            ISupplementQueryService supplementQueryService = this._iSupplementQueryService;
            ISupplementCommandService supplementCommandService = this._iSupplementCommandService;
            List<DocumentsVo> documentsVoList = new List<DocumentsVo>();
            // Documents are looked up for the vehicle under OldSupplementNbr with the "VEH"
            // relation type. Each relation row is joined to its document by DocNbr and reduced to
            // a DocumentsVo, and a null list leaves documentsVoList empty.
            List<McsDocumentRelIrpDto> mcsDocumentRelIrpList = this._iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(accountNumber, (int)fleetNumber, (int)expirationYy, (int)expirationMm, (int)supplementNumber, Convert.ToInt32(model.VehicleIdTxt), "VEH");

            if (mcsDocumentRelIrpList != null)
            {
                foreach (McsDocumentRelIrpDto docRelIRP in mcsDocumentRelIrpList)
                {
                    McsDocumentDto mcsDocument = this._iDocumentQueryService.getMcsDocumentDto(docRelIRP.DocNbr);
                    DocumentsVo documentsVo = convertToDocumentsVoForNew(mcsDocument, docRelIRP);
                    documentsVoList.Add(documentsVo);
                }
            }
            McsEventLogDto mcsEventLogDto1 = (McsEventLogDto)null;

            // The CVIEW check date and error are copied to the registrant only when an override
            // reason was entered; with a blank reason the registrant keeps the values it was
            // loaded with.
            if (StringUtil.isNotBlank(model.OverrideReason))
            {
                registrantDto.CviewCheckDt = model.cviewCheckDt;
                registrantDto.CviewError = model.cviewError;
            }
            // Check boxes are stored as "Y"/"N" flags and the fee text boxes are converted with
            // StringUtil.ConvertToDecimal, both the original and the current fees, so the saved
            // supplement carries what the page posted.
            forUpdateVehicleSupplementDto.VINOverrideF = model.VINOverride ? "Y" : "N";
            forUpdateVehicleSupplementDto.InspectionFee = StringUtil.ConvertToDecimal(model.InspectionFee);
            forUpdateVehicleSupplementDto.ReInspectionFee = StringUtil.ConvertToDecimal(model.ReinspectionFee);
            forUpdateVehicleSupplementDto.LateInspectionFee = StringUtil.ConvertToDecimal(model.LateInspectionFee);
            forUpdateVehicleSupplementDto.OriginalInspectionFee = StringUtil.ConvertToDecimal(model.OriginalInspectionFee);
            forUpdateVehicleSupplementDto.OriginalReInspectionFee = StringUtil.ConvertToDecimal(model.OriginalReinspectionFee);
            forUpdateVehicleSupplementDto.OriginalLateInspectionFee = StringUtil.ConvertToDecimal(model.OriginalLateInspectionFee);
            forUpdateVehicleSupplementDto.ParkingFee = StringUtil.ConvertToDecimal(model.ParkingFee);
            forUpdateVehicleSupplementDto.InspectionFeeOvrrd = model.InspectionFeeOverride ? "Y" : "N";
            forUpdateVehicleSupplementDto.ReInspectionFeeOvrrd = model.ReInspectionFeeOverride ? "Y" : "N";
            forUpdateVehicleSupplementDto.LateInspectionFeeOvrrd = model.LateInspectionFeeOverride ? "Y" : "N";

            // The event log argument is passed as null here; sessionContext1 is handed to the
            // service and read back right after the call.
            supplementCommandService.insertVehicleForVinCorrection(sessionContext1, forUpdateVehicleSupplementDto, forUpdVehicle, this.webContext.IPAddress, documentsVoList, mcsEventLogDto1, registrantDto);

            // Copying these back keeps later requests of this session on the session number and
            // transaction id that the save produced.
            this.webContext.SessionNbr = sessionContext1.SessionNbr;
            this.webContext.TransectionId = sessionContext1.TransectionId;

            this.webContext.AppErrors.AddAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPVEH281).getMessage(), false));    

            vehicleDetailsForUpdateView = (ActionResult)this.RedirectToAction("ProcessRequest", "VEHICLE", new
            {
                displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenance
            });
           
            return vehicleDetailsForUpdateView;
        }

        /// <summary>
        /// Maps a document and its relation row to the DocumentsVo used by the save: the reference
        /// number as text and the status come from the document, and the document code comes from
        /// the relation's DocType.
        /// </summary>
        private DocumentsVo convertToDocumentsVoForNew(McsDocumentDto mcsDocumentDto, McsDocumentRelIrpDto mcsDocumentsRelIrpDto)
        {
            return new DocumentsVo()
            {
                DocumentRefNo = mcsDocumentDto.DocRefNbr.ToString(),
                Status = mcsDocumentDto.DocStatInd,
                DocumentCode = mcsDocumentsRelIrpDto.DocType
            };
        }
        /// <summary>
        /// Entry point for the VIN correction selection page. A postback is routed by
        /// form_button_Name to Cancel or Back, and any other button leaves the result null; a first
        /// visit builds the page through VinCorrectiondVehSelectionView.
        /// </summary>
        public ActionResult HandleVinCorrectionVehSelectionView(IFormCollection incommingFormCollection)
        {
            Utility.Core.Models.Vehicle.VehicleDetailsVM model = new Utility.Core.Models.Vehicle.VehicleDetailsVM();
            ActionResult vehDetailsView = null;
            // Waits for model binding to finish because the switch below reads
            // model.form_button_Name.
            this.TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
               
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Cancel:

                        vehDetailsView = VinCorrectionVehSelectionView_Cancel(model);

                        break;


                    case Utility.Core.Util.Buttons.Back:

                        vehDetailsView = VinCorrectionVehSelectionView_Back(model);

                        break;
                }
            }
            else
                vehDetailsView = VinCorrectiondVehSelectionView(model);

            return vehDetailsView;
        }

        /// <summary>
        /// Builds the vehicle maintenance function view for the vehicle named in the query string.
        /// VehicleId, SeqNo and isUpdate are passed through getCelticDecryptionForUrl before use,
        /// and the fleet keys are read from webContext.
        /// </summary>
        public ActionResult VinCorrectiondVehSelectionView(Utility.Core.Models.Vehicle.VehicleDetailsVM model)
        {
            ActionResult viewResult = null;

            string irpFunction = webContext.IrpFunction;
            int acctNo = webContext.AccountNumber;

            short fltNo = webContext.FleetNumber;
            short expCcYy = webContext.FleetExpCcYy;

            short expMm = webContext.FleetExpMm;
            short supNo = webContext.SupplementNbr;
            string vehId = _serviceUtil.getCelticDecryptionForUrl(AppUtil.getQueryStringValue("VehicleId"));
            string seqNo = _serviceUtil.getCelticDecryptionForUrl(AppUtil.getQueryStringValue("SeqNo"));
            string isUpdate = _serviceUtil.getCelticDecryptionForUrl(AppUtil.getQueryStringValue("isUpdate"));

            // Only an isUpdate of "Y" or "y" sets ForUpdateChk; a missing or different value
            // clears it.
            if (StringUtil.isNotBlank(isUpdate) && StringUtil.equalsIgnoreCase(isUpdate, "Y"))
                model.ForUpdateChk = true;
            else
                model.ForUpdateChk = false;

            // Query string values replace the bound model values only when present, so a request
            // without them keeps what the form sent.
            if (!StringUtil.isEmpty(vehId))
                model.VehicleIdTxt = vehId;
            if (!StringUtil.isEmpty(seqNo))
                model.SeqNoTxt = seqNo;

            AppErrors errors = new AppErrors();
            // The page gets exactly one address entry, at index 0, and its jurisdiction drop-down
            // is filled here.
            model.UsDotChangeAddress = new List<AddressVM>();
            model.UsDotChangeAddress.Add(new AddressVM() { index = 0, ParentPropertyName="UsDotChangeAddress"});
            model.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();

            model.IrpFunction = Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceFunctionView.ToString();

            model.AccountNo = acctNo.ToString();
            // Keys are zero padded for display: fleet 7 becomes "007", month 3 becomes "03" and
            // supplement 12 becomes "012".
            model.FleetNo = fltNo.ToString("000");

            model.ExpirationYear = expCcYy.ToString();
            model.ExpirationMonth = expMm.ToString("00");

            model.SupplementNo = supNo.ToString("000");
            // IrpFunction must be set before this call because it is the function name passed in.
            showHideDetailsForVehicleView(model, model.IrpFunction);

            filVehicleInqiry(model);

            model.IsTearIndicator = false;
            model.SupplementDescription = webContext.SupplementDescHeader.ToUpper();
            model.CancelBtnText = Utility.Standard.Resources.AppResources.btnCancel;

            if (AppUtil.extractErrors(errors) != null)
                _CoreUtil.setModelErrors(errors, this.ModelState);

            viewResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceFunctionView.ToString(), model);

            return viewResult;
        }


        /// <summary>
        /// Leaves the selection page for vehicle maintenance. TempData keeps the
        /// fromCancelVehicleView flag for exactly the next request, which the redirect produces.
        /// </summary>
        public ActionResult VinCorrectionVehSelectionView_Back(Utility.Core.Models.Vehicle.VehicleDetailsVM model)
        {
            ActionResult vehDetailsView = null;

            TempData["fromCancelVehicleView"] = true;

            vehDetailsView = (ActionResult)this.RedirectToAction("ProcessRequest", "VEHICLE", new
            {
                displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenance
            });

            return vehDetailsView;
        }

        /// <summary>
        /// Cancels the vehicle transaction by backing it out. On the first press, checkForTA runs;
        /// if it returns errors or messages and no authenticated override is present, the page is
        /// shown again with the button text changed to ConfirmCancelVehilce. Otherwise backOut
        /// runs: on success ENTINV20 is queued and the user is redirected to vehicle maintenance,
        /// and on failure the page is rebuilt with the backout errors.
        /// </summary>
        public ActionResult VinCorrectionVehSelectionView_Cancel(Utility.Core.Models.Vehicle.VehicleDetailsVM model)
        {
            ActionResult vehCancelView = null;
            SessionContext sessionContext1 = this.webContext.ToSessionContext();
            int serviceId = 0;
            // serviceId stays 0 when no supplement row is found for the current SupplementNbr and
            // vehicle, and backOut then receives 0.
            VehicleSupplementDto vehicleSupplementDto = this._iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm, this.webContext.SupplementNbr, Convert.ToInt32(model.VehicleIdTxt));

            if (vehicleSupplementDto != null)
            {
                serviceId = vehicleSupplementDto.getSrvcTransId();
            }

            Hashtable vehTrans = new Hashtable();
            // The single "VEH" entry, keyed to the vehicle id, is passed to backOut so that the
            // back-out is tied to this vehicle.
            vehTrans.Add("VEH", model.VehicleIdTxt);

            IRPServiceLayer.Standard.Service.IQuery.IIrpTransLogQueryService irpTransLogQueryService = _iIrpTransLogQueryService;
            bool isTAnotAllowed = true;

            /* Check for Transaction Authorization */
            if (!StringUtil.equalsIgnoreCase(model.CancelBtnText, Constants.cancelButtonText.ConfirmCancelVehilce))
                errors = irpTransLogQueryService.checkForTA(sessionContext1, Convert.ToInt32(model.VehicleIdTxt));

            // Either errors or plain messages from the check lead into the override handling.
            if (AppUtil.extractErrors(errors) != null || AppUtil.extractMessages(errors) != null)
            {
                model.overrideAuthenticatorVM = new Utility.Core.Models.OverrideAuthenticatorVM();
                Utility.Core.Models.OverrideAuthenticatorVM overrideModelVM = (Utility.Core.Models.OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];
                // An authenticated override keeps isTAnotAllowed true, so the back-out proceeds
                // with the overridable errors attached to the override model. Otherwise the errors
                // are kept for display and the cancel stops.
                if (overrideModelVM.IsAuthenticated == true)
                {
                    overrideModelVM.Errors = AppUtil.extractOverridableErrors(errors);
                    model.overrideAuthenticatorVM = overrideModelVM;
                    isTAnotAllowed = true;
                    model.VisiblePnlOverride = false;
                }
                else
                {
                    errors.addAppErrors(errors);
                    overrideModelVM.Errors = AppUtil.extractOverridableErrors(errors);
                    model.overrideAuthenticatorVM = overrideModelVM;
                    isTAnotAllowed = false;
                }
            }
            else
                isTAnotAllowed = true;

            if (!isTAnotAllowed)
            {
                // The view is built first and the model is changed afterwards; the change still
                // shows because the result renders after the action returns. ModelState is cleared
                // so the new button text renders instead of the posted one, and the errors are
                // added back after the clear so that the clear does not remove them.
                vehCancelView = VinCorrectiondVehSelectionView(model);
                ModelState.Clear();
                model.CancelBtnText = Constants.cancelButtonText.ConfirmCancelVehilce;
                _CoreUtil.setModelErrors(errors, this.ModelState);
            }
            else
            {
                // Only errors in the returned object decide success; messages alone still count as
                // a successful back-out.
                AppErrors errorsBackout = _iIrpTransLogCommandService.backOut(serviceId, "IVEH", sessionContext1, "", Utility.Standard.Util.Constants.UtilSettings.BaseJuris, vehTrans);

                if (AppUtil.extractErrors(errorsBackout) == null)
                {
                    // The message goes into webContext.AppErrors rather than ModelState because
                    // ModelState does not survive the redirect.
                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.ENTINV20), false));                    

                    vehCancelView = (ActionResult)this.RedirectToAction("ProcessRequest", "VEHICLE", new
                    {
                        displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.VehicleMaintenance
                    });
                }
                else
                {                    
                    _CoreUtil.setModelErrors(errorsBackout, this.ModelState);

                    // After a failed back-out the page is rebuilt the way
                    // VinCorrectiondVehSelectionView does it, but without reading the query
                    // string, so the posted vehicle id and other model values are reused.
                    model.UsDotChangeAddress = new List<AddressVM>();
                    model.UsDotChangeAddress.Add(new AddressVM() { index = 0, ParentPropertyName = "UsDotChangeAddress" });
                    model.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();

                    model.IrpFunction = Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceFunctionView.ToString();
                  
                    showHideDetailsForVehicleView(model, model.IrpFunction);

                    filVehicleInqiry(model);

                    model.IsTearIndicator = false;
                    model.SupplementDescription = webContext.SupplementDescHeader;

                    vehCancelView = View(Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceFunctionView.ToString(), model);
                }
            }

            return vehCancelView;
        }
        private void disableEnableForIntrastateForVinCorrection(bool visible)
        {

        }

        /// <summary>
        /// Shows the VIN correction details page again after a VIN has been checked. The fleet is
        /// reloaded to flag a USDOT number that differs and to fill the document list. When
        /// hfVINValidated is "O", the value VINCorrValidateVINToOverride sets when the new VIN
        /// matched no vehicle, the VIN is marked as overridden, the state moves to "V" and
        /// IRPVEH397 is added.
        /// </summary>
        private ActionResult VINCorrVehicleDetails_VINOverride(Utility.Core.Models.Vehicle.VehicleDetailsVM model)
        {
            this.ModelState.Clear();
            IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService fleetQueryService = _iFleetQueryService;
            FleetDto fleetDto1 = fleetQueryService.getFleet(Convert.ToInt32(model.AccountNo), Convert.ToInt16(model.FleetNo), Convert.ToInt16(model.ExpirationYear), Convert.ToInt16(model.ExpirationMonth));

            // IsBoldUsdot is only ever set to true here; matching numbers leave whatever value was
            // posted.
            if (fleetDto1.UsdotNbr != Convert.ToInt32(model.VehDtlSafetyUsdot))
                model.IsBoldUsdot = true;

            model.fleetSelected = fleetDto1;
            fillDocumentDDl(model);

            int accountNumber = Convert.ToInt32(model.AccountNo);
            short fleetNumber = Convert.ToInt16(model.FleetNo);
            short expirationYy = webContext.FleetExpCcYy;
            short expirationMm = webContext.FleetExpMm;
            short supplementNumber = webContext.OldSupplementNbr;

            string NewVIN = model.VehDtlVin;

            if (model.hfVINValidated == "O")
            {
                model.VINOverride = true;
                model.hfVINValidated = "V";
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH397));
            }
            model.IrpFunction = Utility.Standard.Util.ControllerConstants.DisplayPage.Title_VinCorrectionVehDetailsView.ToString();
            showHideDetailsForVehicleView(model, model.IrpFunction);

            // The validate button and the NewVIN field are always locked. The override button is
            // also locked once the state is "V", which includes the case just switched from "O";
            // for example, "O" becomes "V" and all three are disabled.
            List<string> disableProps = new List<string>();
            disableProps.Add("btn" + Utility.Core.Util.Buttons.ValidateVIN.ToString());
            disableProps.Add("NewVIN");
            if (model.hfVINValidated == "V")
            {
                disableProps.Add("btn" + Utility.Core.Util.Buttons.OverrideVIN.ToString());
            }
            model.setDisableProp(disableProps);
            // Everything collected in the errors field, including IRPVEH397, goes into ModelState
            // before the view is returned.
            _CoreUtil.setModelErrors(errors, this.ModelState);
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.Title_VinCorrectionVehDetailsView.ToString(), model);
        }
        /// <summary>
        /// Looks up vehicles that carry the new VIN and records the outcome in hfVINValidated for
        /// the next postback. No match adds IRPVEH398 with the VIN label and the upper-cased VIN in
        /// brackets (a NewVIN of "abc123" shows as "[ABC123]") and sets "O", which
        /// VINCorrVehicleDetails_VINOverride turns into an override. One or more matches set "V".
        /// </summary>
        private void VINCorrValidateVINToOverride(ref AppErrors errors, Utility.Core.Models.Vehicle.VehicleDetailsVM vehicleDetailsVM)
        {
            var vehiclesWithVin = _iVehicleQueryService.getVehicleDtoByVinOrPlateNo(vehicleDetailsVM.NewVIN, "", "");

            if (vehiclesWithVin.Count == 0)
            {
                string val1 = Utility.Standard.Resources.AppResources.lblVin + " [" + vehicleDetailsVM.NewVIN.ToString().ToUpper() + "]";
                string val2 = Utility.Standard.Resources.AppResources.lblVin;
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH398, new string[] { val1, val2 }));
                vehicleDetailsVM.hfVINValidated = "O";
            }
            else
                vehicleDetailsVM.hfVINValidated = "V";
        }


        /// <summary>
        /// Entry point for the vehicle maintenance search page. Proceed and the page's Search both
        /// run VehicleMaintenance_Proceed, while Clear and a first visit build an empty inquiry.
        /// Quit leaves through Quit, and Help leaves the result null. The model name of whatever
        /// result was produced is then passed, together with webContext, to DoWebProLogicForIrpOO.
        /// </summary>
        [NonAction]
        public ActionResult HandleVehicleMaintenance(IFormCollection incommingFormCollection)
        {
			Utility.Core.Models.Vehicle.VehicleDetailsVM model = new Utility.Core.Models.Vehicle.VehicleDetailsVM();
            ActionResult vehMaintView = null;

            this.TryUpdateModelAsync(model).Wait();
            if (IsPostBack) {
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Help:

                        break;


                    case Utility.Core.Util.Buttons.Proceed:
                    case Utility.Core.Util.Buttons.VehMaintSearch:   // the page's Search

                        vehMaintView = VehicleMaintenance_Proceed(model, incommingFormCollection);

                        break;
                    
                    case Utility.Core.Util.Buttons.Quit:

                        vehMaintView = VehicleMaintenance_Quit();

                        break;
                    
                    case Utility.Core.Util.Buttons.Clear:

                        vehMaintView = VehicleMaintenanceInquiry();

                        break;
                }

            }
            else
                vehMaintView = VehicleMaintenanceInquiry();

            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(vehMaintView), webContext);

			return vehMaintView;
        }

        /// <summary>
        /// Checks the search criteria and turns on the results grid. The fleet type and status
        /// drop-downs are filled again first, because a posted form carries back only the selected
        /// values.
        /// </summary>
        [NonAction]
        public ActionResult VehicleMaintenance_Proceed(Utility.Core.Models.Vehicle.VehicleDetailsVM model, IFormCollection incommingFormCollection)
        {
         
           bindFleetTypesForVehicleMaintenance(model);
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService = _iCodeTableQueryService;
            model.CdTblVehicleStatus = AppUtil.getSelectListItemsWithCode(codeTableQueryService.getAllCodeTable("VEHSTAT", webContext.UserLanguagePref), true, "").ToSelectListItems();

            // GEN1001 is added only when all nine criteria are null; a single filled field is
            // enough to search.
            if ((object)model.AccountNo == null && (object)model.ExpirationYear == null && (object)model.FleetNo == null && (object)model.CopyPlateNo == null && (object)model.CopyVIN == null && (object)model.VehDtlSafetyUsdot == null && (object)model.CopyUnitNo == null && (object)model.CMVFleetType == null && (object)model.vehStatus == null)
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1001));
          
            IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService accountQueryService = _iAccountQueryService;
            // Convert.ToInt32 turns a null AccountNo into 0, so this lookup then asks for account
            // 0. GEN1179 is added when the account found has ContactSupervisorF set to "Y".
            AccountDto accountDtoFromService1 = accountQueryService.getAccount((long)Convert.ToInt32(model.AccountNo));

            if (accountDtoFromService1 != null && StringUtil.equalsIgnoreCase(accountDtoFromService1.ContactSupervisorF, "Y"))
                errors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.GEN1179));
            // Any error up to this point returns the page with the grid hidden, before the service
            // provider check runs.
            if (AppUtil.extractErrors(errors) != null)
            {
                model.isDisplayFlGrid = false;
                _CoreUtil.setModelErrors(errors, this.ModelState);
                return View(Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceView.ToString(), model);
            }
            else
            {
                // Only external users are checked as a service provider for the searched account,
                // and null criteria become 0 for that check. The result replaces the errors field,
                // and isDisplayFlGrid is set true only when the check passes.
                if (!webContext.IsInternal)
                {                    
                        WebUserUtilityIRP webUserUtilityIrp = _webUserUtilityIRP;
						int accountNo = (object)model.AccountNo != null ? Convert.ToInt32((object)model.AccountNo) : 0;
                        short fleetNo = (object)model.FleetNo != null ? Convert.ToInt16((object)model.FleetNo) : (short)0;
                        short expirationYear = (object)model.ExpirationYear != null ? Convert.ToInt16((object)model.ExpirationYear) : (short)0;
                        this.errors = webUserUtilityIrp.checkForServiceProvider(accountNo, fleetNo, expirationYear, webContext.ToSessionContext());
                        if (AppUtil.extractErrors(this.errors) != null)
                    {
                        model.isDisplayFlGrid = false;
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        return View(Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceView.ToString(), model);
                    }
                    else
                        model.isDisplayFlGrid = true;
                }
                // A valid ModelState is cleared so that inputs render from the model rather than
                // from posted values, and IsDisplayGrid turns the grid on.
                if (this.ModelState.IsValid)
                {
                    this.ModelState.Clear();
                    model.IsDisplayGrid = true;
                }

                // Messages left in webContext.AppErrors by an earlier request are shown once with
                // this page.
                if (AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    errors.addAppErrors(webContext.AppErrors.Get());
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    // Cleared so the messages are not displayed in two places while navigating from one vehicle to another
                    webContext.AppErrors.Clear();
                }

				return View(Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceView.ToString(), model);

            }

                      
        }

        [NonAction]
        public ActionResult VehicleMaintenance_Quit()
        {
            return this.Quit();
        }
        /// <summary>
        /// Builds an empty search page: a new model, the fleet type and vehicle status lists, the
        /// grid hidden, and ModelState cleared so that no posted value or error is rendered.
        /// </summary>
        public ActionResult VehicleMaintenanceInquiry()
        {
           
            Utility.Core.Models.Vehicle.VehicleDetailsVM model = new Utility.Core.Models.Vehicle.VehicleDetailsVM();
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService = _iCodeTableQueryService;
            bindFleetTypesForVehicleMaintenance(model);
            model.CdTblVehicleStatus = AppUtil.getSelectListItemsWithCode(codeTableQueryService.getAllCodeTable("VEHSTAT", webContext.UserLanguagePref), true, "").ToSelectListItems();
            model.isDisplayFlGrid = false;
            ModelState.Clear();
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.vehicleMaintenanceView.ToString(), model);
        }

        /// <summary>
        /// Fills the fleet type drop-down from the FLTTYPE code table and appends the FLTTYPEI
        /// entries when Constants.IsIntrastateAllowed is set. The list is then replaced by copies
        /// whose text is upper-cased and whose value is unchanged; the copies carry only Text and
        /// Value.
        /// </summary>
        private void bindFleetTypesForVehicleMaintenance(Utility.Core.Models.Vehicle.VehicleDetailsVM model)
        {
            List<SelectListItem> selectListItemList = AppUtil.getSelectListItemsWithCode(this._iCodeTableQueryService.getAllCodeTable("FLTTYPE", this.webContext.UserLanguagePref), true, "").ToSelectListItems();
            if (Constants.IsIntrastateAllowed)
            {
                List<SelectListItem> collection = AppUtil.getSelectListItemsWithCode(this._iCodeTableQueryService.getAllCodeTable("FLTTYPEI", this.webContext.UserLanguagePref), false, "").ToSelectListItems();
                selectListItemList.AddRange((IEnumerable<SelectListItem>)collection);
            }
            model.CdTblCMVFleetType = selectListItemList;
            model.CdTblCMVFleetType = ((IEnumerable<SelectListItem>)model.CdTblCMVFleetType).AsEnumerable<SelectListItem>().Select<SelectListItem, SelectListItem>((Func<SelectListItem, SelectListItem>)(t => new SelectListItem()
            {
                Text = t.Text.ToUpper(),
                Value = t.Value
            })).ToList<SelectListItem>();

        }

    }
}
