/*
 * Handles VIN correction for a fleet supplement. First a supplement key, taken from a search-grid
 * click or from typed fields, goes through a chain of checks. If no blocking error is left, and
 * any overridable ones have an authenticated override, a new supplement is opened and the user is
 * sent to the vehicle selection page. HandleVinCorrectionVehSelection then sends each posted
 * button on that page to its handler, and the two bind methods feed JSON rows to the page's
 * correction and cancel-vehicle grids. The steps share state through webContext, so the supplement
 * step must run before the selection page and the grids can find their keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Utility.Core;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models.Vehicle;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using Microsoft.AspNetCore.Hosting;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Vin Correction

        /// <summary>
        /// NonAction keeps routing from calling this method directly, so it runs only when other
        /// controller code calls it. Each check adds its result to one AppErrors collection.
        /// Blocking errors send the user back to the search view, and overridable errors need an
        /// authenticated override. If neither stops it, the method creates the VIN-correction
        /// supplement and redirects.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionSuppSearch_GridSelect(VinCorrectionSuppSearchVM model)
        {
            ActionResult objActionResult = null;
            ModelState.Clear();
            SessionContext irpSessionContext = webContext.ToSessionContext();
            DateTime suppEffDate = new DateTime();
            AppErrors objIrpErrors = new AppErrors();
            // These zero and empty defaults are replaced in the grid branch. In the typed-field
            // branch, suppInd and oldSuppNbr keep them.
            int accNbr = 0;
            short fltNbr = 0;
            short expCCYY = 0;
            short suppNbr = 0;
            string suppInd = "";
            short oldSuppNbr = 0;

            // grid_argument holds six '#'-separated parts: account#fleet#expiry
            // year#supplement#indicator#old supplement. For example, "1234#1#2024#3#V#2" gives
            // accNbr 1234, fltNbr 1, expCCYY 2024, suppNbr 3, suppInd "V" and oldSuppNbr 2. Fewer
            // parts throw an IndexOutOfRangeException, and a non-numeric part throws a
            // FormatException.
            if (model.grid_argument != null)
            {
                accNbr = Convert.ToInt32(model.grid_argument.Split('#')[0]);
                fltNbr = Convert.ToInt16(model.grid_argument.Split('#')[1]);
                expCCYY = Convert.ToInt16(model.grid_argument.Split('#')[2]);
                suppNbr = Convert.ToInt16(model.grid_argument.Split('#')[3]);
                suppInd = model.grid_argument.Split('#')[4];
                oldSuppNbr = Convert.ToInt16(model.grid_argument.Split('#')[5]);
                // The model fields are written back from the parsed numbers, so leading zeros are
                // dropped. For example, a fleet entered as "001" is shown again as "1".
                model.ExpirationYear = expCCYY.ToString();
                model.SupplementNo = suppNbr.ToString();
                model.FleetNo = fltNbr.ToString();
            }
            else
            {
                // In this branch oldSuppNbr stays 0. That 0 becomes both the fourth getFleet
                // argument and expMM below.
                accNbr = Convert.ToInt32(model.AccountNo);
                fltNbr = Convert.ToInt16(model.FleetNo);
                expCCYY = Convert.ToInt16(model.ExpirationYear);
                suppNbr = Convert.ToInt16(model.SupplementNo);
                model.ExpirationYear = expCCYY.ToString();
                model.SupplementNo = suppNbr.ToString();
                model.FleetNo = fltNbr.ToString();
            }
            // expMM carries the oldSuppNbr value. It is passed as the month argument of
            // getSupplement.
            short expMM = oldSuppNbr;
            FleetDto fleetDto = _iFleetQueryService.getFleet(accNbr, fltNbr, expCCYY, oldSuppNbr);
            // The non-deliverable address check runs only when the base jurisdiction is "ID" or
            // "CT", compared without regard to case.
            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID", "CT" }))
            {
                objIrpErrors.addAppErrors(_iSupplementQueryService.CheckforNonDeliverableAddress(fleetDto));
            }

            // A restricted CMV fleet whose fleet type is converter gear stops here. The IRPFLT117
            // message gets the fleet type description, and the search view is shown again.
            // isDisplayGrid can be set after View() is built because the view renders the same
            // model object only after the method returns.
            if (fleetDto.CMVFleetType == Constants.CMV_FLEET_TYPES.RESTRICTED)
            {
                if (StringUtil.equalsIgnoreCaseOr(fleetDto.FltType, new string[] { Constants.CMVFleetTypes.CONVERTER_GEAR }))
                {
                    string fleetDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref);
                    ModelState.AddModelError("", Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT117, new string[] { fleetDesc.Trim() }).Message);
                    objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSearch.ToString(), model);
                    model.isDisplayGrid = true;
                    return objActionResult;
                }
            }

            // The CVIEW check runs only for IRP function "VCV", for fleets with a positive USDOT
            // number, and only when IsCVIEWPrismAvailable is "Y" or the PROXY value.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "VCV" }))
            {
                if (fleetDto.UsdotNbr > 0)
                {
                    CviewRequestObj cviewRequest = new CviewRequestObj();
                    cviewRequest.USDOT = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString() : string.Empty;
                    cviewRequest.TIN = string.Empty;
                    cviewRequest.VIN = string.Empty;
                    cviewRequest.APPTYPE = "IRP";
                    cviewRequest.OFFICEID = webContext.OfficeId;

                    // The UIC connector request names the CVIEW interface and the
                    // GetSingleUSDOTSearchData operation, passes the user id, and tags the call
                    // with the VINCORR entity.
                    UICInput objInput = new UICInput
                    {
                        ParameterDto = cviewRequest,
                        InterfaceName = "CVIEW",
                        UNAME = webContext.UserId,
                        OperationName = "GetSingleUSDOTSearchData",
                        Enitity = Constants.Entity.VINCORR,
                    };

                    if (!StringUtil.isBlank(cviewRequest.USDOT) && StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new string[] { "Y", Constants.PROXY }))
                    {
                        UICOutput ocviewObj = _iUICConnectorQueryService.execute(objInput, irpSessionContext);
                        if (ocviewObj != null)
                        {
                            // Returned errors are reshaped before they join the shared list. For
                            // internal users, when any error has code GEN6001, every error whose
                            // message contains that code becomes overridable and is tied to the
                            // USDOT_NOT_SAFE_OTHER field.
                            if (Constants.AppUtil.extractErrors(ocviewObj.AppErrors) != null)
                            {
                                if (webContext.IsInternal && ocviewObj.AppErrors.IrpError.Any(a => StringUtil.equalsIgnoreCase(a.ErrorCode, Constants.ErrorMessages.GEN6001)))
                                {
                                    foreach (AppError ap in ocviewObj.AppErrors.IrpError)
                                    {
                                        if (ap.Message.Contains(Constants.ErrorMessages.GEN6001))
                                        {
                                            ap.IsError = false;
                                            ap.IsOverridable = true;
                                            ap.FieldName = Constants.CviewErrorCodes.USDOT_NOT_SAFE_OTHER;
                                        }
                                    }
                                }
                                // For intrastate fleets, when
                                // ShowAllCviewErrorsAsWarningForIntrastate is on, every CVIEW
                                // result is marked as neither an error nor overridable. It is then
                                // shown but can't block the step or ask for an override.
                                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                                {
                                    foreach (AppError ocviewObjError in ocviewObj.AppErrors.IrpError)
                                    {
                                        ocviewObjError.IsError = false;
                                        ocviewObjError.IsOverridable = false;
                                    }
                                }
                                objIrpErrors.addAppErrors(ocviewObj.AppErrors);
                            }
                        }
                    }
                }
            }
            // The supplement's key is copied into webContext here. chkExistsSuppl and getCan read
            // webContext below, so this copy must come before them.
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accNbr, fltNbr, expCCYY, expMM, suppNbr);
            webContext.AccountNumber = supplementDto.getAccountNbr();
            webContext.FleetNumber = supplementDto.getFltNbr();
            webContext.FleetExpCcYy = supplementDto.getFltExpCcYy();
            webContext.FleetExpMm = supplementDto.getFltExpMm();
            webContext.VehSupp = supplementDto.getSuppTypeInd();
            webContext.OldSupplementNbr = supplementDto.getSuppNbr();
            suppEffDate = supplementDto.getSuppEffDate();

            // IsTrailerFleet is only ever set to true here, for restricted CMV fleets or for the
            // Trailer fleet type. A value that is already true is left as it is.
            if ((fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED)) || StringUtil.equalsIgnoreCase(fleetDto.FltType, Constants.FleetTypes.Trailer))
            {
                webContext.IsTrailerFleet = true;
            }

            // The "ISUP" status check and the open-edit check both add to the shared error list.
            // The open-edit check uses the supplement's effective date read above.
            MT_Status_Check objMT_Status_Check = this._MT_Status_Check;
            objIrpErrors.addAppErrors(objMT_Status_Check.getStatusForIRP(irpSessionContext, "ISUP"));
            objIrpErrors.addAppErrors(_iSupplementQueryService.checkOpenEdit(irpSessionContext, StringUtil.trimToEmpty(""), Constants.UtilSettings.BaseJuris, suppEffDate));

            // webContext is refreshed from irpSessionContext before chkExistsSuppl reads its fleet
            // key.
            webContext.FromSessionContextVO(irpSessionContext);
            chkExistsSuppl(objIrpErrors);

            // The NSF check runs on the enterprise client found through the account's CAN.
            int can = _iAccountQueryService.getCan(webContext.AccountNumber);
            EntClientDto entClientDto = this._iCustomerQueryService.getEntClientDtoByCan(can);
            objIrpErrors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(entClientDto));

            // Status starts as true and turns false only when overridable errors exist and the
            // override model that the caller put in route data under "overrideAuthenticatorVM" is
            // not authenticated. Either way the overridable errors are attached to that model so
            // the view can show them.
            bool Status = true;
            if (Constants.AppUtil.extractOverridableErrors(objIrpErrors) != null)
            {
                model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                model.ShowOverrideAuthenticator = true;
                var passedOverride = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                if (passedOverride.IsAuthenticated)
                {
                    passedOverride.Errors = Constants.AppUtil.extractOverridableErrors(objIrpErrors);
                    model.overrideAuthenticatorVM = passedOverride;
                    Status = true;
                    model.ShowOverrideAuthenticator = false;
                }
                else
                {
                    passedOverride.Errors = Constants.AppUtil.extractOverridableErrors(objIrpErrors);
                    model.overrideAuthenticatorVM = passedOverride;
                    Status = false;
                }
            }

            // The supplement is created only when there is no blocking error and no pending
            // override. newSupplementForVinCorrection works on irpSessionContext, so webContext is
            // copied from it again before the status is set to "O" and the registrant and DBA
            // names are loaded.
            if (Constants.AppUtil.extractErrors(objIrpErrors) == null && Status)
            {
                _iSupplementCommandService.newSupplementForVinCorrection(irpSessionContext, suppEffDate, webContext.IPAddress);
                webContext.FromSessionContextVO(irpSessionContext);
                webContext.SupplementStatus = "O";
                EntClientDto entClientDt = new EntClientDto();
                int can1 = _iAccountQueryService.getCan(webContext.AccountNumber);
                entClientDt = _iCustomerQueryService.getEntClientDtoByCan(can1);
                webContext.RegistrantName = entClientDt.bussClient.BussName;
                webContext.DbaName = entClientDt.bussClient.dbaName;

                // Non-error messages are kept in webContext.AppErrors. The selection page shows
                // them once and then clears them.
                if (Constants.AppUtil.extractMessages(objIrpErrors) != null)
                {
                    webContext.AppErrors.AddAppErrors(objIrpErrors);
                }

                objActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VinCorrectionVehSelection });
            }
            else
            {
                // ModelState was cleared at the start, so only the errors gathered by this run are
                // shown on the search view.
                objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSearch.ToString(), model);
                this._CoreUtil.setModelErrors(objIrpErrors, ModelState);
            }
            model.isDisplayGrid = true;
            return objActionResult;
        }

        /// <summary>
        /// Looks up the next supplement number for the fleet in webContext, then loads the
        /// supplements of that number for the current IRP function. If any has a state indicator of
        /// "I" or "O" (trimmed, any case), GEN1349 is added with false as the AppError's second
        /// argument. For example, states "C" and "O" give one match, so the message is added. The
        /// nested query only filters supType by that state.
        /// </summary>
        private void chkExistsSuppl(AppErrors irpErrors)
        {
            short newSupplementNbr = _iSupplementQueryService.getNewSupplementNbr(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            SupplementDto[] supType = _iSupplementQueryService.fetchSupplementForSupType(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, newSupplementNbr, webContext.IrpFunction);
            List<string> SupCode = new List<string>();
            if (supType.Count<SupplementDto>() > 0)
            {
                SupCode = (from x in supType
                           where (from y in supType
                                  where StringUtil.equalsIgnoreCaseOr(y.SuppStateInd.Trim().ToUpper(), new string[] { "I", "O" })
                                  select y).Contains<SupplementDto>(x)
                           select x.SuppTypeInd).ToList();
                if (SupCode.Count > 0)
                {
                    irpErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1349), false));
                }
            }
        }

        #endregion

        #region Vin Correction VehSelection

        /// <summary>
        /// TryUpdateModelAsync binds the view model from the request's values, and Wait blocks
        /// until binding is done. On first load the page is built. On postback the button name
        /// picks the handler. btnClear and any button not listed leave the result null.
        /// </summary>
        [NonAction]
        public ActionResult HandleVinCorrectionVehSelection(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            VinCorrectionVehSelVM objVinCorrectionVehSelVM = new VinCorrectionVehSelVM();

            ActionResult objActionResult = null;

            var taskObj = TryUpdateModelAsync(objVinCorrectionVehSelVM);
            taskObj.Wait();
            if (IsPostBack)
            {
                switch (objVinCorrectionVehSelVM.form_button_Name)
                {
                    case Buttons.btnClear:
                        break;
                    case Buttons.btnProceed:
                        objActionResult = VinCorrectionVehSelection_Proceed(objVinCorrectionVehSelVM); break;
                    case Buttons.btnQuit:
                        objActionResult = Quit(); break;
                    case Buttons.btnSearch:
                        objActionResult = VinCorrectionVehSelection(); break;
                    // A grid click goes to the cancel-vehicle handler only when the target is
                    // "CancelVehicleGrid". Every other target is handled as a click in the
                    // correction grid.
                    case Buttons.BtnGrididclicked:
                        if (objVinCorrectionVehSelVM.grid_target == "CancelVehicleGrid")
                        {
                            objActionResult = VinCorrectionCancelVehicle_GridSelect(objVinCorrectionVehSelVM);
                        }
                        else
                        {
                            objActionResult = VinCorrectionVehSelection_GridSelect(objVinCorrectionVehSelVM);
                        }
                        break;
                    case Buttons.btnDone:
                        objActionResult = VinCorrectionVehSelection_Done(objVinCorrectionVehSelVM); break;
                    case Buttons.btnCancelVehicle:
                        objActionResult = VinCorrectionVehSelection_CancelVehicle(objVinCorrectionVehSelVM); break;
                    case Buttons.btnCancel:
                        objActionResult = VinCorrectionVehSelection_Cancel(objVinCorrectionVehSelVM); break;
                }
            }
            else
            {
                objActionResult = VinCorrectionVehSelection();
            }
            return objActionResult;
        }

        /// <summary>
        /// Done leaves VIN correction through the BILLING controller's ProcessRequest, which opens
        /// the Billing page.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehSelection_Done(VinCorrectionVehSelVM model)
        {
            ActionResult objActionResult = null;

            objActionResult = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = ControllerConstants.DisplayPage.Billing });

            return objActionResult;
        }

        /// <summary>
        /// Builds the selection page only from the fleet and supplement key in webContext. It fills
        /// the read-only header and counts the vehicles already corrected. The header fields are
        /// always disabled, and Done and Cancel Vehicle are disabled too while that count is zero.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehSelection()
        {
            ActionResult objActionResult = null;
            VinCorrectionVehSelVM model = new VinCorrectionVehSelVM();

            ModelState.Clear();
            List<string> lstDisabledProp = new List<string>();
            lstDisabledProp.Add(nameof(VinCorrectionVehSelVM.AccountNo));
            lstDisabledProp.Add(nameof(VinCorrectionVehSelVM.FleetNo));
            lstDisabledProp.Add(nameof(VinCorrectionVehSelVM.SupplementNo));
            lstDisabledProp.Add(nameof(VinCorrectionVehSelVM.CmvFlType));
            lstDisabledProp.Add(nameof(VinCorrectionVehSelVM.NoOfVehicles));
            lstDisabledProp.Add(nameof(VinCorrectionVehSelVM.USDOTNo));

            // When the first stored error is overridable, the whole stored list is cleared. That
            // keeps override warnings from the earlier step off this page.
            if (webContext.AppErrors != null)
            {
                if (webContext.AppErrors.Get() != null)
                {
                    if (webContext.AppErrors != null && webContext.AppErrors.Get().IrpError != null && webContext.AppErrors.Get().IrpError[0].IsOverridable)
                    {
                        webContext.AppErrors.Clear();
                    }
                }
            }

            int accountNo = Convert.ToInt32(webContext.AccountNumber);
            short fltNo = webContext.FleetNumber;
            short expCCYY = webContext.FleetExpCcYy;
            short expMM = webContext.FleetExpMm;
            short suppNo = webContext.SupplementNbr;
            FleetDto fleetDto = _iFleetQueryService.getFleet(accountNo, fltNo, expCCYY, expMM);

            string From = _serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("From"));

            // The USDOT number is padded to nine digits, so 12345 becomes "000012345", and zero or
            // less shows blank. Fleet and supplement numbers use three digits, so 7 becomes "007".
            model.USDOTNo = fleetDto.UsdotNbr > 0 ? fleetDto.UsdotNbr.ToString("000000000") : "";
            model.AccountNo = accountNo;
            model.FleetNo = fltNo.ToString("000");
            model.SupplementNo = suppNo.ToString("000");
            // The description comes from code table FLTTYPEI for intrastate fleets and from
            // FLTTYPE otherwise, and is shown in upper case.
            model.CmvFlType = _iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref).ToUpper();
            model.FleetExpiryMonth = expMM;
            model.FleetExpiryYear = expCCYY;
            model.Tin = fleetDto.TinNbr;
            model.DBA = fleetDto.DBA;
            model.RegistrantName = fleetDto.RegistrantName;
            SupplementDto suppDto = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), StringUtil.ConvertToShort(webContext.SupplementNbr));
            if (suppDto != null)
            {
                model.SupplementEffDate = suppDto.SuppEffDate;
            }
            // The header description is used when it is not blank after trimming. Otherwise the
            // plain supplement description is used.
            model.SupplementDesc = StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();

            int recordCount = 0;
            // Only rows with service type "VCF" are counted. For example, 5 vehicle rows of which
            // 2 are "VCF" give NoOfVehicles 2.
            VehicleSupplementDto[] vehSuppDtoArray = _iVehicleQueryService.fetchVehicleSuppDetails(accountNo, fltNo, expCCYY, expMM, suppNo);
            foreach (VehicleSupplementDto vehSuppDTO in vehSuppDtoArray)
            {
                if (vehSuppDTO.getSrvcTypeInd() == "VCF")
                    recordCount++;
            }
            model.NoOfVehicles = recordCount;

            // With no corrected vehicles, both the from and to programs point back to this page
            // before GetNextLocation reads webContext. That order decides where the tabs lead.
            if (recordCount == 0)
            {
                webContext.FromProgram = "VIN_COR_VEH_SELECTION";
                webContext.ToProgram = "VIN_COR_VEH_SELECTION";
            }
            TabAction objTabAction = _tabAction;
            string from = "VIN_COR_VEH_SELECTION";
            objTabAction.GetNextLocation(webContext, from);
            objTabAction.setTabAction(webContext);

            // Messages left by earlier steps, such as the supplement step or a successful
            // back-out, are moved into ModelState and cleared, so each one shows only once.
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();
            }

            // The disabled button ids are the button names with a "btn" prefix.
            if (recordCount <= 0)
            {
                lstDisabledProp.Add("btn" + Buttons.btnDone.ToString());
                lstDisabledProp.Add("btn" + Buttons.btnCancelVehicle.ToString());
            }
            
            model.setDisableProp(lstDisabledProp);
            // The cancel-vehicle grid opens at once when the cancel-vehicle view has set the
            // TempData flag to true.
            if (TempData["fromCancelVehicleView"] != null && (bool)TempData["fromCancelVehicleView"])
            {
                model.isDisplayCancelVehicleGrid = true;
            }

            objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSelection.ToString(), model);
            return objActionResult;
        }

        /// <summary>
        /// Backs out the transaction logged under the session's old service trans id. On success,
        /// any messages are queued in webContext and the user quits. Otherwise the errors are shown
        /// on this page.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehSelection_Cancel(VinCorrectionVehSelVM model)
        {
            ActionResult objActionResult = null;
            SessionContext irpSessionContext = webContext.ToSessionContext();
            int transId = Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(webContext.SessionNbr));
            AppErrors appErrors = _iIrpTransLogCommandService.backOut(transId, "", irpSessionContext, "", Constants.UtilSettings.BaseJuris, null);
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                webContext.AppErrors.AddAppErrors(appErrors);
                objActionResult = Quit();
            }
            else
            {
                this._CoreUtil.setModelErrors(appErrors, ModelState);
                objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSelection.ToString(), model);
            }
            return objActionResult;
        }

        /// <summary>
        /// When the posted model is valid, ModelState is cleared so the view renders the model's
        /// values, and the correction grid is shown.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehSelection_Proceed(VinCorrectionVehSelVM model)
        {
            ActionResult objActionResult = null;
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                model.isDisplayVinCorrectionGrid = true;
            }

            objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSelection.ToString(), model);
            return objActionResult;
        }

        /// <summary>
        /// Serves one page of the correction grid, filtered by the trimmed UnitNbr, Vin and
        /// PlateNbr form values. The page number is iDisplayStart / BlockSize + 1. For example,
        /// with BlockSize 50 and iDisplayStart 100 it asks for page 3. The service fills recCount
        /// with the total through the ref argument.
        /// </summary>
        public ActionResult bindVinCorrectionVehSelectionGrid(JQueryDataTableParamModel param)
        {
            string unitNbr = this.Request.Form["UnitNbr"].ToString().Trim();
            string Vin = this.Request.Form["Vin"].ToString().Trim();
            string PlateNbr = this.Request.Form["PlateNbr"].ToString().Trim();
           
            DataSet ds = new DataSet();
            int accNbr = Convert.ToInt32(webContext.AccountNumber);
            short fltNbr = webContext.FleetNumber;
            short expYear = webContext.FleetExpCcYy;
            short expMon = webContext.FleetExpMm;
            short oldSuppNbr = webContext.OldSupplementNbr;
            short suppNbr = webContext.SupplementNbr;
            string irpFunction = webContext.IrpFunction;

            int recCount = -1;
            string sortField = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;
            string[] vinCorrctionVehSelColumn = {"UNIT_NO",
                                  "VIN",
                                  "PLATE_NO"};
            // The column and direction from this call reach the service. VIN_ID is used when no
            // column is given; the page's UNIT_NO, VIN and PLATE_NO are the query's UNIT_NBR, VIN_ID, PLATE_NBR.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, vinCorrctionVehSelColumn, out sortField, out sortDirection);
            if (StringUtil.isBlank(sortField))
            {
                sortField = "VIN_ID";
            }
            else
            {
                sortField = sortField.Replace("UNIT_NO", "UNIT_NBR").Replace("PLATE_NO", "PLATE_NBR").Replace("VIN", "VIN_ID");
            }
            ds = _iSupplementQueryService.getAllVinCorrectionData(accNbr, fltNbr, expYear, oldSuppNbr, suppNbr, Vin, PlateNbr, unitNbr,
                                                                  param.iDisplayStart / Constants.UtilSettings.BlockSize + 1,
                                                                  sortField,
                                                                  sortDirection, Constants.UtilSettings.BlockSize, ref recCount);

            // Every row starts with an empty first cell. Spaces in the unit number become &nbsp;
            // so the grid keeps them when rendering HTML.
            var vinCorrCorrections = from t in ds.Tables[0].AsEnumerable()
                                     select new[] { 
                                     string.Empty,
                                     t.Field<object>("UNIT_NBR").ToString().Replace(" ", "&nbsp;"),
                                     t.Field<object>("VIN_ID").ToString(),
                                     t.Field<string>("PLATE_NBR").ToString(),
                                     t.Field<object>("VEH_ID").ToString(),
                                     t.Field<object>("SEQ_NBR").ToString()
                             };

            // The DataTables reply echoes sEcho and reports recCount as both the total and the
            // filtered count. isRetrieveFromServer is true only when recCount is above
            // CLIENT_SIDE_MAX_RECORDS. For example, a limit of 500 and 600 records give true.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recCount,
                iTotalDisplayRecords = recCount,
                aaData = vinCorrCorrections,
                isRetrieveFromServer = (recCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// grid_argument holds "vehId#seqNo#vehKey". For example, "501#2#ABC" gives vehId 501,
        /// seqNo 2 and key "ABC". The edit matrix runs only when the vehicle exists on the old
        /// supplement, using its registrant's weight group. The vehicle notification check always
        /// runs.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehSelection_GridSelect(VinCorrectionVehSelVM model)
        {
            ActionResult objActionResult = null;
            int vehId = -1;
            int vehSeqNo = -1;
            string vehKey = string.Empty;
            vehId = Convert.ToInt32(model.grid_argument.Trim().Split('#')[0]);
            vehSeqNo = Convert.ToInt32(model.grid_argument.Trim().Split('#')[1]);
            vehKey = model.grid_argument.Trim().Split('#')[2];
            SessionContext irpSessionContext = webContext.ToSessionContext();
            AppErrors appErrors = new AppErrors();
            VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSupplementDetails(Convert.ToInt32(irpSessionContext.getAccountNumber()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getOldSupplementNbr(), vehId);
            if (vehicleSupplementDto != null)
            {
                RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                appErrors.addAppErrors(_iVehicleSupplementQueryService.editMatrix(irpSessionContext, vehId, registrantDto.getWgtGrpNo()));
            }
            appErrors.addAppErrors(_iSupplementQueryService.VerifiyVehicleNotification(StringUtil.ConvertToInt(model.AccountNo), StringUtil.ConvertToShort(model.FleetNo), vehKey, webContext.IsInternal));
            // Any blocking error keeps the user on the selection page, with the errors shown.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                this._CoreUtil.setModelErrors(appErrors, ModelState);
                objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSelection.ToString(), model);
            }
            else
            {
                // Non-blocking messages are added to the session context's error list and to
                // ModelState before the redirect. The vehicle id and sequence number travel
                // encrypted.
                if (appErrors != null)
                    irpSessionContext.AppErrors.addAppErrors(Constants.AppUtil.extractMessages(appErrors));
                if (appErrors != null)
                    this._CoreUtil.setModelErrors(appErrors, ModelState);
                objActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VinCorrectionVehCorrection, VehicleId = _serviceUtil.getCelticEncrypted(vehId.ToString()), SeqNo = _serviceUtil.getCelticEncrypted(vehSeqNo.ToString()) });   // the names VinCorrectionVehDetails reads
            }

            return objActionResult;
        }

        /// <summary>
        /// grid_argument holds "vehId#seqNo" here. When the model is valid, the user goes to the
        /// cancel-vehicle page with both values and the "Y" cancel flag encrypted. Otherwise the
        /// selection page is shown again.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionCancelVehicle_GridSelect(VinCorrectionVehSelVM model)
        {
            ActionResult objActionResult = null;
            int vehId = -1;
            int vehSeqNo = -1;
            string irpFunction = webContext.IrpFunction;
            vehId = Convert.ToInt32(model.grid_argument.Trim().Split('#')[0]);
            vehSeqNo = Convert.ToInt32(model.grid_argument.Trim().Split('#')[1]);

            if (ModelState.IsValid)
            {
                objActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VinCorrectionCancelVehicle, VehicleId = _serviceUtil.getCelticEncrypted(vehId.ToString()), SeqNo = _serviceUtil.getCelticEncrypted(vehSeqNo.ToString()), cancelVehicle = _serviceUtil.getCelticEncrypted("Y") });   // the names VinCorrectiondVehSelectionView reads
            }
            else
            {
                objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSelection.ToString(), model);
            }
            return objActionResult;
        }

        /// <summary>
        /// Serves the cancel-vehicle grid with the fleet's old and new VINs, filtered by the
        /// trimmed form values.
        /// </summary>
        public ActionResult bindVinCorrectionCancelVehicleGrid(JQueryDataTableParamModel param)
        {
            string unitNbr = this.Request.Form["UnitNbr"].ToString().Trim();
            string Vin = this.Request.Form["Vin"].ToString().Trim();
            string PlateNbr = this.Request.Form["PlateNbr"].ToString().Trim();

            DataSet ds = new DataSet();
            int accNbr = webContext.AccountNumber;
            short fltNbr = webContext.FleetNumber;
            short expYear = webContext.FleetExpCcYy;
            short expMon = webContext.FleetExpMm;
            short suppNbr = webContext.SupplementNbr;

            int recCount = -1;
            string sortField = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;
            string[] vinCorrctionVehSelColumn = {"UNIT_NO",
                                  "VIN",
                                  "PLATE_NO",
                                  "VIN"};
            _CoreUtil.getSortExpressionsForDataTable(Request, param, vinCorrctionVehSelColumn, out sortField, out sortDirection);
            if(StringUtil.isBlank(sortField))
            {
                sortField = "VIN_ID";
            }
            ds = _iVehicleQueryService.getOldandNewVinData(accNbr, fltNbr, expYear, expMon, suppNbr, Vin, PlateNbr, unitNbr);

            // Each row is an empty cell, unit number, new VIN, plate, old VIN, new vehicle id and
            // new sequence number, in that order. The grid reads cells by position.
            var vinCorrCorrections = from t in ds.Tables[0].AsEnumerable()
                                     select new[] { 
                                     string.Empty,
                                     t.Field<object>("UNIT_NBR").ToString().Replace(" ","&nbsp;"),
                                     t.Field<object>("NewVinId").ToString(),
                                     t.Field<object>("PLATE_NBR").ToString(),
                                     t.Field<object>("OldVinId").ToString(),
                                     t.Field<object>("NewVehId").ToString(),
                                     t.Field<object>("NewSeqNbr").ToString()
                             };

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = recCount,
                iTotalDisplayRecords = recCount,
                aaData = vinCorrCorrections,
                isRetrieveFromServer = (recCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// When the posted model is valid, the correction grid is swapped for the cancel-vehicle
        /// grid.
        /// </summary>
        public ActionResult VinCorrectionVehSelection_CancelVehicle(VinCorrectionVehSelVM model)
        {
            ActionResult objActionResult = null;

            if (ModelState.IsValid)
            {
                ModelState.Clear();
                model.isDisplayVinCorrectionGrid = false;
                model.isDisplayCancelVehicleGrid = true;
            }

            objActionResult = View(ControllerConstants.DisplayPage.VinCorrectionVehSelection.ToString(), model);
            return objActionResult;
        }

        #endregion
    }
}
