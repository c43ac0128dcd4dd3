/*
 * Fills a temporary-authorization inquiry view model and routes the delete-vehicle screens'
 * postbacks. FillTearInquiry copies the request keys into the model as formatted strings. It then
 * queries the fleet, the vehicle supplement, the vehicle and the registrant, and builds a list of
 * per-jurisdiction weights from the mileage rows and weight-group data. The delete handlers bind
 * the posted form into a DeleteVehicleVM and dispatch on the button name to Proceed, Cancel, Back
 * and similar actions. Those actions validate through query services, back out transactions, or
 * pick the next view. ModelState and webContext are shared across the handlers to carry errors and
 * messages.
 */
#region Namespaces
using Microsoft.AspNetCore.Mvc;
using IRPMvc.Core.Controllers;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Utility.Core.Models.Supplement;
using Utility.Core.Util;
using Utility.Standard.Util;
using Unity;
using Utility.Core.MVC;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto.IRP;
using Utility.Core.Extensions;
using Utility.Core.Models;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// The model is filled in place, and the caller owns it. The numeric keys are zero-padded,
        /// so fleetno 7 gives "007" and expmonth 3 gives "03". The vehicle, registrant and weight
        /// fields are set only when a supplement is found. Within that, the registrant-derived
        /// fields are set only when a registrant is found. The fleet names and the address are
        /// filled whatever the supplement lookup returned.
        /// </summary>
        public void FillTearInquiry(int accountno, short fleetno, short expyear, short expmonth, short suppno, string vin, string unitno, string platenbr, TaInquiryViewVM model)
        {
            VehicleDto vehicleDto = null;
            RegistrantDto registrantDto = null;
            FleetDto fleetDto = null;
            AddressDto addressDto = null;

            model.AccountNbr = System.Convert.ToString(accountno);
            model.FleetNbr = fleetno.ToString("000");
            model.SupplementNbr = suppno.ToString("000");
            model.UnitNbr = System.Convert.ToString(unitno);
            model.VIN = System.Convert.ToString(vin);
            model.PlateNbr = System.Convert.ToString(platenbr);
            model.FleetExpirationMonth = System.Convert.ToString(expmonth.ToString("00"));
            fleetDto = _iVehicleQueryService.getFleet(accountno, fleetno, expyear, expmonth);
            model.FleetExpirationYear = expyear.ToString();
            // fleetDto may be null, in which case FltType falls back to an empty string. The same
            // null check later decides whether LegalName and DbaName are set.
            model.FltType = fleetDto != null ? fleetDto.FltType : string.Empty;
            // The supplement is looked up by account, fleet, expiration, supplement number and
            // VIN. A null result skips the whole vehicle, registrant and weight section and leaves
            // those model fields untouched.
            VehicleSupplementDto vehicleSupplementDto = _iVehicleQueryService.fetchVehicleSuppDetailsByVinInd(accountno, fleetno, expyear,
                                                                                expmonth, suppno, vin);
            SessionContext sessionContext = webContext.ToSessionContext();
            if (vehicleSupplementDto != null)
            {
                vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleSupplementDto.getVehId(), vehicleSupplementDto.getSeqNo());
                model.Year = vehicleDto.getModelCcYy().ToString();
                string makeInd = string.Empty;
                makeInd = _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", vehicleDto.ModelMakeInd, webContext.UserLanguagePref);
                // Make joins the code and its code-table description with a hyphen, so code "X"
                // with description "Desc" gives "X-Desc".
                model.Make = vehicleDto.ModelMakeInd + "-" + makeInd;
                registrantDto = _iVehicleQueryService.fetchRegistrantDetails(vehicleSupplementDto.getRegId());
                if (registrantDto != null)
                {
                    // DateTime.MinValue is treated as "no date" here and for the expiration and
                    // last-update timestamps, and it renders as an empty string.
                    model.IssueDate = registrantDto.getTmpAuthIssDt() == System.DateTime.MinValue ?
                                      string.Empty : StringUtil.DateToString(registrantDto.getTmpAuthIssDt());
                    model.ExpirationDate = registrantDto.getTmpAuthExpDt() == System.DateTime.MinValue ?
                                            string.Empty : StringUtil.DateToString(registrantDto.getTmpAuthExpDt());
                    model.LastUpdTs = registrantDto.getLastUpdTs() == System.DateTime.MinValue ? "" : registrantDto.getLastUpdTs().ToString(Constants.FullDateFormat);
                    // ViewBag receives the full user id, while the model gets the shortened form
                    // from TruncatedUserId.
                    ViewBag.LastUpdateUserId = registrantDto.getLastUpdUserId().ToString();
                    model.LastUpdUserId = Constants.AppUtil.TruncatedUserId(registrantDto.getLastUpdUserId().ToString());
                    model.TaNbr = registrantDto.getTmpAuthNbr().ToString();
                    model.UsdotNbr = registrantDto.getUsdotNo().ToString().PadLeft(9, '0');
                    // A zero TIN displays as empty. Any other value is left-padded to nine digits,
                    // so 12345 gives "000012345".
                    model.TIN = registrantDto.getTin() == 0 ? string.Empty : registrantDto.getTin().ToString().PadLeft(9, '0');
                    // This replaces the padded value assigned just above, so a zero USDOT number
                    // displays as empty rather than as nine zeros.
                    model.UsdotNbr = registrantDto.getUsdotNo() == 0 ? string.Empty : registrantDto.getUsdotNo().ToString().PadLeft(9, '0');

                    List<WeightDto> weightDtoToBeRetained = new List<WeightDto>();
                    List<string> jursDone = new List<string>();
                    MileageDto[] mileageDtos = _iMileageQueryService.searchMileage(accountno, fleetno, expyear, expmonth, suppno);
                    TaCabCardPrint taCabCardPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
                    taCabCardPrint.Init(sessionContext, 0, null);
                    // The sorted order of mileageDtos decides the order in which weights are
                    // collected. Only the base-jurisdiction reordering below changes that order
                    // later.
                    mileageDtos = _iMileageQueryService.sortMileageDto(mileageDtos, false);
                    WeightGroupDto weightGroupDtoInquiry = _iWeightGroupQueryService.fetchWeightGroupForInquiry(accountno, fleetno, registrantDto.getWgtGrpNo());
                    // The GVW shown comes from getGVW for the base jurisdiction. Only when that
                    // returns 0 and the fleet's CMV type equals INTRASTATE, ignoring case, does
                    // the registrant's gross weight replace it. A 0 for any other fleet type is
                    // displayed as "0".
                    int latestSupp = _iVehicleSupplementCommandSevice.getGVW(vehicleSupplementDto.getAccountNo(), vehicleSupplementDto.getFleetNo(), vehicleSupplementDto.getFltExpCcYy(), vehicleSupplementDto.getFltExpMm(), vehicleSupplementDto.getSupNo(), registrantDto.getWgtGrpNo(), Constants.UtilSettings.BaseJuris);
                    bool isBaseJurisExists = false;
                    if (latestSupp == 0 && fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        model.GVW = registrantDto.getGrossWgtQ().ToString();
                    }
                    else
                    {
                        model.GVW = latestSupp.ToString();
                    }
                    // First pass: for each mileage row whose type is not "N", fetch the stored
                    // weight selection for that jurisdiction. A selection is kept only if its
                    // SupNbr is at or below the requested supplement; with suppno 3, SupNbr 2 or 3
                    // is kept and 4 is dropped. isBaseJurisExists becomes true as soon as any row
                    // is kept, whatever its jurisdiction.
                    foreach (MileageDto mileageDto in mileageDtos)
                    {
                        if (mileageDto.getMileageType() != "N")
                        {
                            WeightDto weightDto = _iWeightGroupQueryService.fetchWeightGroupSelection(accountno, fleetno, registrantDto.getWgtGrpNo(), mileageDto.Jur, expyear, expmonth, suppno);
                            if (weightDto != null)
                            {
                                if (weightDto.SupNbr <= suppno)
                                {
                                    weightDtoToBeRetained.Add(weightDto);
                                    isBaseJurisExists = true;
                                }
                            }
                        }
                    }
                    // Second pass: every non-"N" jurisdiction without a kept weight gets a
                    // synthesized WeightDto. The flag is reset after each row so that each
                    // jurisdiction is checked on its own.
                    bool jurAlreadyAdded = false;

                    foreach (MileageDto mileageDto in mileageDtos)
                    {
                        if (mileageDto.getMileageType() != "N")
                        {
                            // The scan also sees entries synthesized earlier in this loop. A
                            // jurisdiction that appears in several mileage rows therefore yields
                            // only one weight entry.
                            foreach (WeightDto retJur in weightDtoToBeRetained)
                            {
                                if (mileageDto.Jur.Equals(retJur.Juris))
                                {
                                    jurAlreadyAdded = true;
                                    break;
                                }
                            }
                            if (jurAlreadyAdded == false)
                            {
                                WeightDto weightDto1 = new WeightDto();
                                // When a weight group exists, its old and current maximum gross
                                // weights are used. Otherwise the registrant's gross weight fills
                                // both the old and the current weight, and the registrant's year
                                // and supplement number are copied.
                                if (weightGroupDtoInquiry != null)
                                {
                                    weightDto1.setJuris(mileageDto.Jur);
                                    weightDto1.setOldWgtQ(weightGroupDtoInquiry.getOldMaxGrossWgtQ());
                                    weightDto1.setWgtQ(weightGroupDtoInquiry.getMaxGrossWgtQ());
                                    weightDto1.setFltExpCcYy(weightGroupDtoInquiry.getFltExpCcYy());
                                    weightDto1.setSupNbr(weightGroupDtoInquiry.getSupNbr());
                                    weightDtoToBeRetained.Add(weightDto1);
                                }
                                else
                                {
                                    weightDto1.setJuris(mileageDto.Jur);
                                    weightDto1.setOldWgtQ(registrantDto.getGrossWgtQ());
                                    weightDto1.setWgtQ(registrantDto.getGrossWgtQ());
                                    weightDto1.setFltExpCcYy(registrantDto.getFltExpCcYy());
                                    weightDto1.setSupNbr(registrantDto.getSupNo());
                                    weightDtoToBeRetained.Add(weightDto1);
                                }
                                jursDone.Add(mileageDto.Jur);
                            }
                            jurAlreadyAdded = false;
                        }
                    }
                    // These are the jurisdiction codes whose CountryCodeInd is "C". They are
                    // listed after every other jurisdiction.
                    List<string> canadaProvinces = _iCdJurQueryService.getAllJurisdiction().Where(a => a.CountryCodeInd == "C").Select(a => a.Jur).ToList();
                    // When any weight was kept, the base jurisdiction goes first and the rest
                    // follow in alphabetical order, so [TX, base, AZ] becomes [base, AZ, TX].
                    // Single throws InvalidOperationException unless the base jurisdiction appears
                    // exactly once in the list. When this block is skipped, the list stays in
                    // mileage order.
                    if (isBaseJurisExists)
                    {
                        WeightDto baseJurDto = weightDtoToBeRetained.Single(a => a.Juris == Constants.UtilSettings.BaseJuris);
                        List<WeightDto> retDto = new List<WeightDto>();
                        weightDtoToBeRetained = weightDtoToBeRetained.OrderBy(a => a.Juris).Where(a => a.Juris != Constants.UtilSettings.BaseJuris).ToList();
                        retDto.Insert(0, baseJurDto);
                        retDto.AddRange(weightDtoToBeRetained);
                        weightDtoToBeRetained = retDto;
                    }
                    // This loop adds the non-"C" jurisdictions and the next loop adds the "C"
                    // ones, and each loop keeps the relative order. For AL, a weight above 80000
                    // displays "QUAL", and exactly 80000 still shows the number.
                    foreach (WeightDto weight in weightDtoToBeRetained)
                    {
                        if (!canadaProvinces.Contains(weight.getJuris()))
                        {
                            JurWgt tmpJurWgt = new JurWgt();
                            tmpJurWgt.Jur = weight.getJuris();
                            if (weight.getJuris() == "AL"
                                && weight.getWgtQ() > 80000)
                            {
                                tmpJurWgt.Wgt = "QUAL";
                            }
                            else
                            {
                                tmpJurWgt.Wgt = weight.getWgtQ().ToString();
                            }
                            
                            model.JurWgtList.Add(tmpJurWgt);
                        }
                    }
                    foreach (WeightDto weight in weightDtoToBeRetained)
                    {
                        if (canadaProvinces.Contains(weight.getJuris()))
                        {
                            JurWgt tmpJurWgt = new JurWgt();
                            tmpJurWgt.Jur = weight.getJuris();
                            // For QC the text is built from the vehicle's combined axle count, so
                            // 5 gives "5 axles". For any other jurisdiction the weight is divided
                            // by 2.20462262 and rounded to the nearest integer by Convert.ToInt32,
                            // so 80000 gives 36287.
                            if (weight.getJuris() == "QC")
                            {
                                tmpJurWgt.Wgt = vehicleDto.getCombinedAxles().ToString() + " axles";
                            }
                            else
                            {
                                tmpJurWgt.Wgt = System.Convert.ToInt32(weight.getWgtQ() / 2.20462262).ToString();
                            }
                            
                            model.JurWgtList.Add(tmpJurWgt);
                        }
                    }
                }
            }
            if (fleetDto != null)
            {
                model.LegalName = fleetDto.RegistrantName;
                model.DbaName = fleetDto.DBA;
            }
            // The address is fetched whatever the vehicle lookup returned. When one is found,
            // Addressess is replaced with a single-entry list. A null Line1, CityDesc, ZIP or
            // CountyDesc would throw NullReferenceException at its ToString call.
            addressDto = _iAddressQueryService.getAddress(accountno, "P", "I", fleetno, expyear);

            if (addressDto != null)
            {
                model.Addressess = new List<AddressVM>();
                model.Addressess.Add(new AddressVM());
                model.Addressess[0].AddrLine1 = addressDto.Line1.ToString();
                model.Addressess[0].City = addressDto.CityDesc.ToString();
                model.Addressess[0].Jur = addressDto.JUR + " - " + _iCdJurQueryService.getIrpJurName(addressDto.JUR);
                model.Addressess[0].Zip = addressDto.ZIP.ToString();
                model.Addressess[0].County = addressDto.CountyDesc.ToString();
                model.Addressess[0].Country = addressDto.Country;
            }
        }

        /// <summary>
        /// This loads the FLTTYPE code table in the user's language and converts it into
        /// select-list items for the CMV fleet type dropdown. The true and "" arguments are passed
        /// straight to getSelectListItemsWithCode.
        /// </summary>
        public void bindAllDropdowns(TAInquiryVM model)
        {
            Dictionary<string, string> tempDict = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref);
            model.CmvFlTypeList = Constants.AppUtil.getSelectListItemsWithCode(tempDict,
                            true, "").ToSelectListItems();
        }
        /// <summary>
        /// Dropdowns are bound before the postback check, so both GET and POST responses carry
        /// them. A GET goes to InitializeForDeletevehicle. A POST binds the form into the model,
        /// blocking on Wait, and dispatches on form_button_Name. Quit returns immediately. Back,
        /// UpdateRecord, Previous, Next and any unmatched name leave actionResult null, and that
        /// null is what gets returned.
        /// </summary>
        private ActionResult HandleDeleteVehicle(IFormCollection incommingFormCollection)
        {
            DeleteVehicleVM model = new DeleteVehicleVM();
            model.DeletedVehicleVMList = new List<DeleteVehicleVM.VehicleListVM>();
            ActionResult actionResult = null;
            bindAllDropdowns(model);
            if (IsPostBack)
            {
                TryUpdateModelAsync(model).Wait();
                switch (model.form_button_Name)
                {
                    case Buttons.Back:
                        break;
                    case Buttons.Cancel:
                        actionResult = DeleteVehicle_Cancel(model, incommingFormCollection);
                        break;
                    case Buttons.UpdateRecord:
                        break;
                    case Buttons.Proceed:
                        actionResult = DeleteVehicle_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.Reload:
                        actionResult = InitializeForDeletevehicle(incommingFormCollection);
                        break;
                    case Buttons.Previous:
                        break;
                    case Buttons.Next:
                        break;
                    case Buttons.Done:
                        actionResult = DeleteVehicle_Done(model, incommingFormCollection);
                        break;
                    case Buttons.Find:
                        actionResult = DeleteVehicle_Find(model, incommingFormCollection);
                        break;
                    case Buttons.VehicleList:
                        actionResult = DeleteVehicle_VehicleList(model, incommingFormCollection);
                        break;
                }
                return actionResult;
            }
            else
            {
                actionResult = InitializeForDeletevehicle(incommingFormCollection);
                return actionResult;
            }
        }

        #region DeleteVehicle Actions
        /// <summary>
        /// Runs only when ModelState is valid, and clears it so that only the service errors that
        /// follow are shown. Validation has two stages, and the second runs only if the first
        /// produced no errors. On success the confirmation view DeleteVehicleView is shown with
        /// IsUpdate false. On failure the errors go into ModelState and the DeleteVehicle view is
        /// redisplayed.
        /// </summary>
        [NonAction]
        public ActionResult DeleteVehicle_Proceed(DeleteVehicleVM model, IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();
            SessionContext sessionContext = webContext.ToSessionContext();
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                appErrors = _iSupplementQueryService.ValidateForDeleteVehicle(model.ToDeleteVehicleVo(), sessionContext);
                // ValidateForDeleteVehicle has already seen the full list. Filtering to selected
                // rows only now means validateForDEV and the confirmation view receive only the
                // vehicles the user ticked.
                model.DeletedVehicleVMList = model.DeletedVehicleVMList.Where(a=>a.SelectFlag).ToList();
                List<DeleteVehicleDto> dto  =  ModelToDeleteVehicleDto(model);
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    appErrors.addAppErrors(_iVehicleQueryService.validateForDEV(dto,sessionContext));
                }
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {                   
                       
                    model.IsUpdate = false;
                    // Even with no errors, appErrors may carry message text, and any such text is
                    // copied into ModelState so the confirmation view can display it.
                    if (Constants.AppUtil.extractString(appErrors) != null)
                    {
                         _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                    return View("DeleteVehicleView", model);
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
            return View("DeleteVehicle", model);
        }

        [NonAction]
        protected ActionResult DeleteVehicle_Cancel(DeleteVehicleVM model, IFormCollection incommingFormCollection)
        {
            SessionContext sessionContext = webContext.ToSessionContext();
            ModelState.Clear();
            IIrpTransLogCommandService iIrpTransLogCommandService = _iIrpTransLogCommandService;
            AppErrors appErrors = new AppErrors();
            // The transaction to undo is the previous service transaction recorded for this
            // session number. That id is converted to int and also stored on the session context
            // after the back-out.
            int transId = System.Convert.ToInt32(_iTransLogQueryService.getOldServiceTransId(sessionContext.getSessionNbr()));
            appErrors = iIrpTransLogCommandService.backOut(transId, "", sessionContext, "",
                         Constants.UtilSettings.BaseJuris, null);
            sessionContext.setTransectionId(transId);

            // Errors keep the user on the DeleteVehicle view. Otherwise the messages are handed to
            // webContext.AppErrors so they survive the redirect to the General controller's
            // default page.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            else
            {
                webContext.AppErrors.AddAppErrors(appErrors);
                return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });
            }
            return View("DeleteVehicle", model);
        }

        [NonAction]
        public ActionResult DeleteVehicle_Back(DeleteVehicleVM model, IFormCollection incommingFormCollection)
        {
            // IsUpdate is false after a successful Proceed. In that case Back returns to the
            // editable DeleteVehicle view with dropdowns rebound, disabled properties reapplied
            // and every row reselected. Otherwise the rows are round-tripped through
            // DeleteVehicleDto conversion and the DeletedVehicleList view is shown.
            if (!model.IsUpdate)
            {
                ModelState.Clear();
                model =  bindAllDropdowns(model);
                model = setDisableProperties(model);
                model.DeletedVehicleVMList.ForEach(a => a.SelectFlag = true);
                return View("DeleteVehicle", model);
            }
            else
            {
                ModelState.Clear();
                List<DeleteVehicleDto> dto = ModelToDeleteVehicleDto(model);
                model.DeletedVehicleVMList = ConvertDeleteVehicleDtoToModel(dto);
                return View("DeletedVehicleList", model); 
            }
        }

        #endregion

        #region DeleteVehicleView Actions
        /// <summary>
        /// Unlike HandleDeleteVehicle, this binds the form before the postback check, so a GET also
        /// attempts binding. A GET then clears ModelState and returns DeleteVehicleView without
        /// passing a model. On a POST only Back and Proceed produce a result, and every other
        /// button returns null.
        /// </summary>
        private ActionResult HandleDeleteVehicleView(IFormCollection incommingFormCollection)
        {
            DeleteVehicleVM model = new DeleteVehicleVM();
            model.DeletedVehicleVMList = new List<DeleteVehicleVM.VehicleListVM>();
            ActionResult actionResult = null;
            TryUpdateModelAsync(model).Wait();
            bindAllDropdowns(model);
            if (IsPostBack)
            {                
                switch (model.form_button_Name)
                {
                    case Buttons.Cancel:
                        break;
                    case Buttons.Back:
                        actionResult = DeleteVehicle_Back(model, incommingFormCollection);
                        break;
                    case Buttons.UpdateRecord:
                        break;
                    case Buttons.Proceed:
                        actionResult = DeleteVehicleView_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        break;
                    case Buttons.Reload:
                        break;
                }
                return actionResult;
            }
            else
            {
                ModelState.Clear();
                   bindAllDropdowns(model);
                return View("DeleteVehicleView");
            }
        }
        #endregion
    }
}
