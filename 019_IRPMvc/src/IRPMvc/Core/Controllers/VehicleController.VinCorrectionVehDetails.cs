/*
 * Runs the vehicle VIN correction screens. A dispatcher binds the posted form into
 * VehicleDetailsVM and sends each button to a handler: the initial load, an Update step that
 * searches the new VIN, or a Proceed step that validates the correction and may call the CVIEW
 * interface. Every step reads the fleet identity (account, fleet, expiration, supplement) from
 * webContext. Each step sets which controls are disabled or required, then renders either the VIN
 * changes page or the input page. Errors collect in AppErrors sets and go into ModelState, and
 * overridable ones pass through an override authenticator taken from RouteData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json.Linq;

using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.StringUtil;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region VIN Correction Screen IRPCHG-455
        /// <summary>
        /// Binds the posted form into a fresh VehicleDetailsVM, then picks the handler from
        /// form_button_Name on a postback; a first request gets the initial screen. Reset reuses
        /// the initial load, which blanks the new-VIN fields, so typed values are dropped.
        /// </summary>
        [NonAction]
        public ActionResult HandleVinCorrectionVehDetails(IFormCollection incommingFormCollection)
        {
            VehicleDetailsVM model = new VehicleDetailsVM();
            ActionResult returnView = null;
            // Wait blocks until binding finishes, so the switch reads a populated
            // form_button_Name.
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.VINCorrVehDetails_PROCEED:
                        returnView = VinCorrectionVehDetails_Proceed(model);
                        break;
                    case Buttons.btnVINCorrVehicleDetails_VINOverride:
                        returnView = VINCorrVehicleDetails_VINOverride(model);
                        break;
                    case Buttons.btnQuit:
                        returnView = Quit();
                        break;
                    case Buttons.VINCorrVehDetails_RESET:
                        returnView = VinCorrectionVehDetails();
                        break;
                    case Buttons.VinCorrectionVehDetails_Update:
                        returnView = VinCorrectionVehDetails_Update(model);
                        break;
                    case Buttons.VinCorrVehDetails_RETURN:
                        // Return leaves through a redirect to ProcessRequest with the
                        // error-correction page instead of rendering a view.
                        returnView = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.ERROR_CORRECTION });
                        break;
                }
            }
            else
            {
                returnView = VinCorrectionVehDetails();
            }
            return returnView;
        }

        /// <summary>
        /// Builds the first VIN correction view. The vehicle id and sequence number come from the
        /// query string and are decrypted; a blank result leaves the bound value in place. Header
        /// fields come from webContext and the fleet record. The new-VIN inputs start empty, with
        /// Proceed and VIN Override disabled.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehDetails()
        {
            ActionResult returnView = null;
            VehicleDetailsVM model = new VehicleDetailsVM();
            TryUpdateModelAsync(model).Wait();
            // Clearing ModelState lets the blanked values set below render instead of posted
            // values held in ModelState.
            ModelState.Clear();
            //IRPCHG-197
            string encVehicleId = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("VehicleId"));
            string encSeqNo = _serviceUtil.getCelticDecryptionForUrl(Constants.AppUtil.getQueryStringValue("SeqNo"));
            if (!StringUtil.isEmpty(encVehicleId))
            {
                model.VehicleIdTxt = encVehicleId;
            }
            if (!StringUtil.isEmpty(encSeqNo))
            {
                model.SeqNoTxt = encSeqNo;
            }
            int accountNo = Convert.ToInt32(webContext.AccountNumber);
            short fleetNo = webContext.FleetNumber;
            short expYear = webContext.FleetExpCcYy;
            short expMonth = webContext.FleetExpMm;
            short suppNo = webContext.SupplementNbr;
            short oldSuppNo = webContext.OldSupplementNbr;
            int vehicleCount = -1;
            // Counts vehicles on the current supplement (suppNo), not the old one.
            vehicleCount = _iVehicleQueryService.getVehiclesCount(accountNo, fleetNo, expYear, expMonth, suppNo);
            FleetDto fleet = _iFleetQueryService.getFleet(accountNo, fleetNo, expYear, expMonth);
            string orgName = fleet.getRegistrationName();
            AppErrors errors = new AppErrors();
            model.UsDotChangeAddress = new List<AddressVM>();
            // Adds one empty address entry at index 0; ParentPropertyName ties it to the
            // UsDotChangeAddress list, and its jurisdiction dropdown is filled from getJur(true).
            model.UsDotChangeAddress.Add(new AddressVM() { index = 0, ParentPropertyName = "UsDotChangeAddress" });
            model.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
            //IRPCHG-1049
            model.IrpFunction = DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(); 
            model.AccountNo = accountNo.ToString();
            // Fixed-width formats: fleet 7 gives "007", month 3 gives "03", supplement 12 gives
            // "012".
            model.FleetNo = fleetNo.ToString("000");
            model.ExpirationYear = expYear.ToString();
            model.ExpirationMonth = expMonth.ToString("00");
            model.SupplementNo = suppNo.ToString("000");
            showHideDetailsForVehicleView(model, model.IrpFunction);
            filVehicleInqiry(model);//IRPCHG-836
            model.IsTearIndicator = false;
            model.LegalName = fleet.RegistrantName;
            model.DbaName = fleet.DBA;
            model.SupplementDescription = webContext.SupplementDescHeader.ToUpper();
            //IRPCHG-1476
            model.CMVFleetType = fleet.CMVFleetType == CMV_FLEET_TYPES.RESTRICTED ? AppResources.lblCmv : AppResources.lblIRP;
            model.NoOfVehicle = vehicleCount.ToString();
            // The USDOT is padded to nine digits, so 12345 gives "000012345"; zero or a negative
            // value shows blank.
            model.USDOT = fleet.UsdotNbr > 0 ? fleet.UsdotNbr.ToString("000000000") : "";
            model.Tin = fleet.TinNbr;
            List<string> disabledProp = new List<string>();

            // IRPCHG-455
            disabledProp.Add("btn" + Buttons.VINCorrVehDetails_PROCEED.ToString());
            disabledProp.Add("btn" + Buttons.btnVINCorrVehicleDetails_VINOverride.ToString());
            model.setDisableProp(disabledProp);
            List<string> requiredProp = new List<string>();
            // NewVIN is the only input marked required here.
            requiredProp.Add("NewVIN");
            model.setRequiredProps(requiredProp);
            // Blanking the new vehicle values keeps a Reset from showing results of an earlier
            // Update.
            model.NewVIN = string.Empty;
            model.NewSystemVIN = string.Empty;
            model.NewVehDtlYear = string.Empty;
            model.NewVehDtlMake = string.Empty;
            disabledProp.Add("NewVehDtlMake");
            disabledProp.Add("NewVehDtlYear");
            // The second call passes the same list, now also holding make and year, which Update
            // fills from the vehicle search instead of typing.
            model.setDisableProp(disabledProp);
            returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);

            //EndRegion VIN Correction IRPCHG-454
            return returnView;
        }
        #endregion

        #region salesInfo IRPCHG 629
        /// <summary>
        /// Copies the garaged address into the confirmation fields and turns the stored
        /// jurisdiction code into its description; a null dto leaves the model untouched.
        /// </summary>
        private void FillGarageAddrConfirmPnl(McsIrRegOwnerAddrDto regGaragedAddrDto, VehicleInquiryDetailsVM model)
        {
            if (regGaragedAddrDto != null)
            {
                model.GrgPhysicalAddrStreet = regGaragedAddrDto.AddrLine1;
                model.GrgPhysicalAddrCity = regGaragedAddrDto.City;
                model.GrgPhysicalAddrZip = regGaragedAddrDto.Zip;
                model.GrgPhysicalAddrCounty = regGaragedAddrDto.Cnty;
                model.GrgPhysicalAddrJurisdiction = _iCodeTableQueryService.getJurisDescription(regGaragedAddrDto.Jur);
            }
        }
        /// <summary>
        /// Does the same for the owner address. Only the street is upper-cased, and the
        /// inside-city-limit flag is copied as stored.
        /// </summary>
        private void FillOwnerAddrConfirmPnl(McsIrRegOwnerAddrDto regOwnerAddrDto, VehicleInquiryDetailsVM model)
        {
            if (regOwnerAddrDto != null)
            {
                model.OwnerStreet = regOwnerAddrDto.AddrLine1.ToUpper();
                model.OwnerCity = regOwnerAddrDto.City;
                model.OwnerZip = regOwnerAddrDto.Zip;
                model.OwnerJurisdiction = _iCodeTableQueryService.getJurisDescription(regOwnerAddrDto.Jur);
                model.OwnerCounty = regOwnerAddrDto.Cnty;
                model.InsideCityLimit = regOwnerAddrDto.CityLimitF;
            }
        }
        /// <summary>
        /// Returns the DOCSTAT code table in the user's language preference; the empty dictionary
        /// created first is replaced by the service result.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues()
        {
            Dictionary<string, string> get = new Dictionary<string, string>();
            get = _iCodeTableQueryService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref);
            return get;
        }


        /// <summary>
        /// Maps a VehicleDto onto the inquiry model, turning body style, make, fuel type and color
        /// codes into descriptions from code tables in the user's language. Body style and fuel
        /// type codes are trimmed before lookup; the make code is looked up as stored.
        /// </summary>
        private void loadVehicleDtoDetails(VehicleDto vehicleDto, VehicleInquiryDetailsVM model)
        {
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService executor = _iCodeTableQueryService; CodeTableDto codeTableDto = null;
            model.VIN = vehicleDto.getVin();
            model.Year = vehicleDto.getModelCcYy();
            model.VehicleType = executor.getCodeTableDesc("BDYSTYL", vehicleDto.getBodyStyleInd().Trim(), webContext.UserLanguagePref);
            string makeDesc = string.Empty;
            // IRPCHG-767
            makeDesc = executor.getCodeTableDesc("VEHMAKE", vehicleDto.ModelMakeInd, webContext.UserLanguagePref);
            model.Make = makeDesc;
            model.FuelType = executor.getCodeTableDesc("FUELTYPE", vehicleDto.getFuelTypeInd().Trim(), webContext.UserLanguagePref);
            model.VIN = vehicleDto.getVin();
            model.Seats = vehicleDto.getSeats();
            model.Axles = vehicleDto.getAxles();
            model.CombineAxles = vehicleDto.getCombinedAxles();
            
            if (codeTableDto != null)
            {
                model.FuelType = executor.getCodeTableDescWithHyphen("FUELTYPE", vehicleDto.getFuelTypeInd(), webContext.UserLanguagePref);
            }
            else
            {
                model.FuelType = vehicleDto.getFuelTypeInd();
            }
            model.EmptyWeigt = vehicleDto.getUnladenWgt();
            model.Model = vehicleDto.ModelModelInd;
            // The color description uses the Color1 part picked out of the stored Color value by
            // getColor.
            model.Color = executor.getCodeTableDesc("COLOUR", Constants.AppUtil.getColor(vehicleDto.Color, Colours.Color1), webContext.UserLanguagePref);
        }
        #endregion
        //IRPCHG 469
        private void FillDocumentSection(List<DocumentsVo> DocumentsVoList, VehicleDetailsVM model)
        {
            clearDocumentControls();
            // Each document's status is looked up with hyphen formatting. Only documents whose
            // trimmed code is BOSL set the bill of sale status and reference number, and with
            // several such documents the last one in the list wins.
            foreach (DocumentsVo aItem in DocumentsVoList)
            {
                string documentDesc = string.Empty;
                documentDesc = _iCodeTableQueryService.getCodeTableDescWithHyphen("DOCSTAT", aItem.Status, webContext.UserLanguagePref);
                if (aItem.DocumentCode.Trim().Equals("BOSL"))
                {
                    model.BillOfSale = documentDesc;
                    model.BillOfSaleDocRefNbr = aItem.DocumentRefNo;
                }
            }
        }
        private void clearDocumentControls() { }
       
        #region vin Correction proceed IRPCHG-455
        //IRPCHG 417
        [NonAction]
        public ActionResult VinCorrectionVehDetails_Proceed(VehicleDetailsVM model)
        {
            // Validates a proposed VIN correction and picks the next page. With a valid model, it
            // checks the new VIN against the trailer rule and the vehicle service and adds a DC
            // parking fee check. When those pass, it may query CVIEW for the fleet's USDOT. Hard
            // errors return to the VIN changes page, and overridable ones raise the override panel
            // unless an override is already authenticated. Otherwise the input page is shown. The
            // collected errors end up in ModelState.
            ActionResult returnView = null;
            AppErrors dialogErrors = new AppErrors();
            // Stays true unless overridable errors still need authentication; in that case the VIN
            // changes page is shown with the override panel.
            bool isQueryStringPass = true;
            // First run all clientside validations
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                // Assumes the input page; the early hard-error path sets it back before rendering
                // the changes page.
                model.IrpFunction = DisplayPage.MAKE_INPUT_VEHICLE_VIN_CHANGES.ToString(); // IRPCHG-1049
                List<string> disabledProp = new List<string>();
                disabledProp.Add("btn" + Buttons.VinCorrectionVehDetails_Update.ToString());
                disabledProp.Add("NewVIN");
                disabledProp.Add("NewSystemVIN");
                disabledProp.Add("NewVehDtlYear");
                disabledProp.Add("NewVehDtlMake");
                // VIN Override is also locked once hfVINValidated is "V".
                string strToDisable = getVinOverrideButtonDisableIfVinValidated(model);
                if (isNotBlank(strToDisable))
                {
                    disabledProp.Add(strToDisable);
                }
                model.setDisableProp(disabledProp);

                FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

                // Convert.ToInt32 of a null string gives 0, so a missing model USDOT compares as
                // 0; any mismatch with the fleet USDOT sets IsBoldUsdot.
                if (fleetDto.UsdotNbr != Convert.ToInt32(model.VehDtlSafetyUsdot)) //IRPCHG-477
                {
                    model.IsBoldUsdot = true;
                }

                model.fleetSelected = fleetDto;
                SessionContext vinContext = webContext.ToSessionContext();
                fillDocumentDDl(model);
                int accntNoQue = Convert.ToInt32(webContext.AccountNumber);
                short fltNoQue = webContext.FleetNumber;
                short expCcyyQue = webContext.FleetExpCcYy;
                short expMmQue = webContext.FleetExpMm;
                // The supplement lookup uses the old supplement number, not the current one.
                short suppNoQue = webContext.OldSupplementNbr;
                string txtVIN_QUE = model.VehDtlVin;
                // Vehicles are found by the current VIN with blank plate inputs, and the first
                // match supplies the vehicle id; that supplement record's service type goes to the
                // model.
                List<VehicleDto> vehs = _iVehicleQueryService.getVehicleDtoByVinOrPlateNo(txtVIN_QUE, String.Empty, string.Empty);
                VehicleSupplementDto vehSupDto = _iVehicleQueryService.fetchVehicleSupplementDetails(accntNoQue, fltNoQue, expCcyyQue, expMmQue, suppNoQue, vehs[0].VehicleID);
                model.ServiceTypeCd = vehSupDto.SrvcTypeInd;
                AppErrors ors = new AppErrors();
                // For trailer body types, a new VIN with non-alphanumeric characters is refused
                // only when the max desired weight is over 2000. For example, 2500 with a hyphen
                // in the VIN adds GEN6016, while 1800 does not.
                if ( equalsIgnoreCaseOr(model.VehDtlBodyStyle, CustConst.TrailerFleetBodyTypes.ToArray()))
                {
                    if (!isAlphanumeric(model.NewVIN) && ConvertToInt(model.VehDtlMaxDesiredWeight) > 2000)
                    {
                        ors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN6016)));
                    }
                }
                // The service validation runs only when no trailer error was raised, and its
                // result replaces ors, so a trailer error and service errors are never reported
                // together.
                if (Constants.AppUtil.extractErrors(ors) == null)
                {
                    ors = _iVehicleQueryService.validateForVinCorrection(model.NewVIN, vehSupDto, vinContext);
                }
                // When the base jurisdiction is DC, any parking fee above zero adds IRPVEH444,
                // naming the current VIN and the fee.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC"))
                {
                    if (ConvertToDecimal(model.ParkingFee) > 0.00M)
                    {
                        ors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH444, model.VehDtlVin, model.ParkingFee));
                    }
                }

                // Any hard error stops here: the VIN changes page is shown again and CVIEW is not
                // called.
                if (Constants.AppUtil.extractErrors(ors) != null)
                {
                    model.IrpFunction = DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(); // IRPCHG-1049
                    returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);
                }
                else
                {
                    #region CVIEW
                    CviewRequestObj inputForCView = new CviewRequestObj();
                    // A positive USDOT is left-padded to nine digits, so "4567" becomes
                    // "000004567"; zero gives an empty string, which skips the CVIEW call below.
                    inputForCView.USDOT = Convert.ToInt32(model.VehDtlSafetyUsdot) > 0 ?
                        model.VehDtlSafetyUsdot.PadLeft(9, '0') : string.Empty;
                    inputForCView.TIN = string.Empty;
                    inputForCView.VIN = model.VehDtlVin;
                    inputForCView.APPTYPE = "IRP";
                    inputForCView.OFFICEID = webContext.OfficeId;
                    UICInput uICInputForCView = new UICInput()
                    {
                        ParameterDto = inputForCView,
                        InterfaceName = "CVIEW",
                        OperationName = "GetSingleUSDOTSearchData",
                        UNAME = webContext.UserId,
                        Enitity = Entity.VEHICLE
                    };
                    // CVIEW is queried only with a USDOT and only when IsCVIEWPrismAvailable is
                    // "Y" or PROXY.
                    if (!isBlank(inputForCView.USDOT)
                        && equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y", PROXY))
                    {

                        OverrideAuthenticatorVM overrideAuthenticatorVMBfr =((OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"]); // IRPCHG-482
                        // With an override already authenticated, the CVIEW call and every check
                        // that depends on its output are skipped.
                        if (!overrideAuthenticatorVMBfr.IsAuthenticated)
                        {
                            UICOutput uICOutputForCView = _iUICConnectorQueryService.execute(uICInputForCView, vinContext);
                            // The check date starts as today and is reset to DateTime.MinValue
                            // when the output's ErrorCode is "Error".
                            model.cviewCheckDt = DateTime.Today.Date;

                            if (Constants.AppUtil.extractErrors(uICOutputForCView.AppErrors) != null)
                            {
                                // Each CVIEW error goes into dialogErrors and into cviewError as
                                // FieldName#message pieces joined by {##}, so two errors give
                                // "F1#m1{##}F2#m2". getErrorMessageType may rewrite msg through
                                // ref before it is appended.
                                foreach (AppError appErrorForCView in uICOutputForCView.AppErrors.getIrpError())
                                {
                                    dialogErrors.addAppError(appErrorForCView);
                                    if (trimToEmpty(model.cviewError) != "")
                                    {
                                        model.cviewError = model.cviewError + "{##}";
                                    }
                                    string msg = appErrorForCView.getMessage();
                                    string type = Constants.AppUtil.getErrorMessageType(appErrorForCView, ref msg);
                                    model.cviewError = model.cviewError + appErrorForCView.FieldName + "#" + msg;
                                    if (equalsIgnoreCase(uICOutputForCView.ErrorCode, "Error"))
                                    {
                                        model.cviewCheckDt = DateTime.MinValue;
                                    }
                                }

                                // For intrastate fleets with
                                // ShowAllCviewErrorsAsWarningForIntrastate set, the CVIEW errors
                                // become non-overridable warnings.
                                if (equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && ShowAllCviewErrorsAsWarningForIntrastate) //IRPCHG-1476
                                {
                                    foreach (AppError appErrorForCView in uICOutputForCView.AppErrors.getIrpError())
                                    {
                                        appErrorForCView.IsError = false;
                                        appErrorForCView.IsOverridable = false;
                                    }
                                }
                            }

                            string statusMessage = string.Empty;
                            _iCViewQueryService.validateIntrastateUsdotTinForCView(uICOutputForCView, vinContext, false, true, ref statusMessage);

                            if (uICOutputForCView.AppErrors !=null && uICOutputForCView.AppErrors.IrpError != null)
                            {

                                // Only GEN28 entries are routed here: into dialogErrors for
                                // intrastate-warning fleets, otherwise into ors, where a hard
                                // GEN28 later sends the user back to the changes page.
                                foreach (AppError appErrorForCView in uICOutputForCView.AppErrors.IrpError)
                                {
                                    if (appErrorForCView.ErrorCode == "GEN28")
                                    {
                                        if (equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && ShowAllCviewErrorsAsWarningForIntrastate ) //IRPCHG-1476
                                        {
                                            dialogErrors.addAppError(appErrorForCView);
                                        }
                                        else
                                        {
                                            ors.addAppError(appErrorForCView);
                                        }
                                        
                                    }
                                }
                                
                            }
                        }
                    }

                    // For internal users in intrastate-warning mode, each dialog error becomes a
                    // non-overridable warning in ors. Otherwise hard errors become overridable
                    // warnings that stay in dialogErrors, and the remaining entries move to ors.
                    if (webContext.IsInternal && dialogErrors.IrpError != null)
                    {
                        if (dialogErrors.IrpError != null) //IRPCHG-482 IRPCHG-453
                        {
                            foreach (AppError errIntRole in dialogErrors.IrpError)
                            {
                                if (equalsIgnoreCase(fleetDto.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE) && ShowAllCviewErrorsAsWarningForIntrastate) //IRPCHG-1476
                                {
                                    errIntRole.IsOverridable = false;
                                    errIntRole.IsError = false;
                                    ors.addAppError(errIntRole);
                                }
                                else
                                {
                                    if (errIntRole.isError())
                                    {
                                        errIntRole.IsOverridable = true;
                                        errIntRole.IsError = false;
                                    }
                                    else
                                    {
                                        ors.addAppError(errIntRole);
                                    }
                                }

                            }
                        }
                    }
                    else if (!webContext.IsInternal && dialogErrors.IrpError != null)
                    {
                        // For external users, every dialog error is copied to ors unchanged, with
                        // no change to its override flags.
                        foreach (AppError errExtRole in dialogErrors.IrpError)
                        {
                            ors.addAppError(errExtRole);
                        }
                    }

                    // Overridable entries from both sets are gathered. With an authenticated
                    // override, ors is rebuilt from the errors and messages in that set, so the
                    // overridden items stop blocking. Without one, the dialog errors join ors, the
                    // authenticator receives the overridable list and the override panel is shown.
                    if (Constants.AppUtil.extractOverridableErrors(dialogErrors) != null || Constants.AppUtil.extractOverridableErrors(ors) != null)
                    {
                        AppErrors overridableErrors = new AppErrors();
                        overridableErrors.addAppErrors(Constants.AppUtil.extractOverridableErrors(ors));
                        overridableErrors.addAppErrors(Constants.AppUtil.extractOverridableErrors(dialogErrors));
                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        OverrideAuthenticatorVM overrideAuthenticatorVM = ((OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"]); // IRPCHG-482
                        if (overrideAuthenticatorVM.IsAuthenticated)
                        {
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            isQueryStringPass = true;
                            model.VisiblePnlOverride = false;
                            // Authentication has been successful, so any overridable errors can be ignored.
                            AppErrors errorsOnly = new AppErrors();
                            errorsOnly.addAppErrors(Constants.AppUtil.extractErrors(overridableErrors));
                            errorsOnly.addAppErrors(Constants.AppUtil.extractMessages(overridableErrors));
                            ors = errorsOnly;
                        }
                        else
                        {
                            ors.addAppErrors(dialogErrors);
                            overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(overridableErrors);
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            isQueryStringPass = false;
                            model.VisiblePnlOverride = true;
                            model.ShowOverrideAuthenticator = true;
                        }
                    }
                    else
                    {
                        model.VisiblePnlOverride = false;
                    }
                    #endregion


                    if (isQueryStringPass)
                    {
                        // The override panel is hidden only when dialogErrors holds no hard
                        // errors.
                        if (Constants.AppUtil.extractErrors(dialogErrors) == null)
                        {
                            model.VisiblePnlOverride = false;
                        }

                        OverrideAuthenticatorVM overrideAuthenticatorVM = ((OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"]); // IRPCHG-482
                        // The authenticator is attached only when the override is authenticated
                        // and a reason was selected.
                        if (overrideAuthenticatorVM.IsAuthenticated
                            && overrideAuthenticatorVM.selectedOverrideReason != null)
                        {
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        }
                        returnView = View(DisplayPage.MAKE_INPUT_VEHICLE_VIN_CHANGES.ToString(), model);
                        // A hard GEN28 error still sends the user back to the VIN changes page
                        // instead of the input page.
                        if (Constants.AppUtil.extractErrors(ors) != null)
                        {
                            if (ors.IrpError != null)
                            {
                                foreach (AppError ae in ors.IrpError)
                                {
                                    if (ae.isError() && ae.ErrorCode == "GEN28")
                                        returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);
                                }
                            }
                        }
                    }
                    else
                        returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);
                }
                // Runs after the view result is created; the result holds the same model object,
                // so these display settings still apply when it renders.
                showHideDetailsForVehicleView(model, model.IrpFunction);
                if (Constants.AppUtil.extractErrors(ors) != null)
                {
                    // Any hard error adds the IRPVEH416 message before ors is copied into
                    // ModelState.
                    ors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH416));
                }
                _CoreUtil.setModelErrors(ors, this.ModelState);
            }
            else
                returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);
            return returnView;
        }

        /// <summary>
        /// Returns the VIN Override button's control name when hfVINValidated is "V", otherwise an
        /// empty string that callers skip with isNotBlank.
        /// </summary>
        private string getVinOverrideButtonDisableIfVinValidated(VehicleDetailsVM model)
        {
            string buttonToDisable = string.Empty;
            if (model.hfVINValidated == "V")
            {
                buttonToDisable = "btn" + Buttons.btnVINCorrVehicleDetails_VINOverride.ToString();
            }
            return buttonToDisable;
        }
        /// <summary>
        /// Handles Update: checks the new VIN, searches for it with findVehicle and copies the
        /// results (fees, make, year, system VIN, validation flag) back to the model. Errors go
        /// into the shared errors set and into searchErrors, both pushed to ModelState. The VIN
        /// changes page is returned in every case.
        /// </summary>
        [NonAction]
        public ActionResult VinCorrectionVehDetails_Update(VehicleDetailsVM model)
        {
            ActionResult returnView = null;
            AppErrors searchErrors = new ();
            // IsValid only decides which controls get locked; the search below depends on the
            // errors set alone.
            IsValid = true;

            if (ModelState.IsValid)
            {
                ModelState.Clear();
            }
            else
            {
                IsValid = false;
            }
            
            List<string> disabledProp = new List<string>();

            // Intrastate fleets skip the alphanumeric check. For others, a VIN such as "1HG-123"
            // fails it, which adds IRPVEH006 and locks VIN Override.
            if (isNotBlank(model.NewVIN) && !model.IsIntrastate)//IRPCHG-1397
            {
                if (!isAlphanumeric(model.NewVIN.Trim()))
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH006)); //IRPCHG-1426
                    IsValid = false;
                    disabledProp.Add("btn" + Buttons.btnVINCorrVehicleDetails_VINOverride.ToString());
                }
            }

            // On success, Update and the new-VIN inputs lock; Proceed is not in this list, so it
            // stays enabled.
            if (IsValid)
            {
                disabledProp.Add("btn" + Buttons.VinCorrectionVehDetails_Update.ToString());
                disabledProp.Add("NewVIN");
                disabledProp.Add("NewVehDtlMake");
                disabledProp.Add("NewVehDtlYear");
                disabledProp.Add("NewSystemVIN");
            }

            int accountNo = Convert.ToInt32(webContext.AccountNumber);
            short fleetNo = webContext.FleetNumber;
            short expYear = webContext.FleetExpCcYy;
            short expMonth = webContext.FleetExpMm;
            short suppNo = webContext.SupplementNbr;
            short oldSuppNo = webContext.OldSupplementNbr;
            int vehicleCount = -1;
            vehicleCount = _iVehicleQueryService.getVehiclesCount(accountNo, fleetNo, expYear, expMonth, suppNo);
            fillDocumentDDl(model);  //IRPCHG-469
            filVehicleInqiry(model); //IRPCHG-836
            model.NoOfVehicle = vehicleCount.ToString();
            model.IsTearIndicator = false; //IRPCHG-987
            model.SupplementDescription = webContext.SupplementDescHeader.ToUpper();
            // This value is unpadded, so supplement 5 shows as "5" where the initial load shows
            // "005".
            model.SupplementNo = webContext.SupplementNbr.ToString();
            if(Constants.AppUtil.extractErrors(errors) == null)
            {
                // A separate model carries the search input, so only the fields copied back below
                // reach the page model.
                VehicleDetailsVM plateSearchInput = new VehicleDetailsVM();
                plateSearchInput.VehDtlVin = model.NewVIN;
                plateSearchInput.FleetType = model.FleetType;
                plateSearchInput.CdTblMake = model.CdTblMake;
                plateSearchInput.VehicleIdTxt = model.VehicleIdTxt;
                findVehicle(model.NewVIN, model.NewSystemVIN, plateSearchInput, searchErrors);
                //IRPCHG-1350
                model.InspectionFee = plateSearchInput.InspectionFee;
                model.ReinspectionFee = plateSearchInput.ReinspectionFee;
                model.LateInspectionFee = plateSearchInput.LateInspectionFee;
                //IRPCHG-1445
                model.ParkingFee = plateSearchInput.ParkingFee;
                model.NewVehDtlMake = plateSearchInput.NewVehDtlMake;
                model.NewVehDtlYear = plateSearchInput.NewVehDtlYear;
                model.NewSystemVIN = plateSearchInput.NewSystemVIN;
                model.NewVIN = plateSearchInput.NewVIN;
                // The search's hfVINValidated decides below whether VIN Override is locked.
                model.hfVINValidated = plateSearchInput.hfVINValidated;
            }
            string strToDisable = getVinOverrideButtonDisableIfVinValidated(model);
            if (isNotBlank(strToDisable))
            {
                disabledProp.Add(strToDisable);
            }
            model.setDisableProp(disabledProp);
            // SetErrors takes the validation errors, while the search errors go straight into
            // ModelState.
            SetErrors(errors);
            _CoreUtil.setModelErrors(searchErrors, this.ModelState);
            model.IrpFunction = DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(); // IRPCHG-1049
            showHideDetailsForVehicleView(model, model.IrpFunction);
            //IRPCHG- 1350
            IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
            _iFleetQueryService = this._iFleetQueryService;
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            model.fleetSelected = fleetDto;

            returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);
            return returnView;
        }

        #endregion
        #region VIN Correction View IRPCHG-456
        //IRPCHG 456
        public ActionResult HandleVinCorrectionVehDetailsView(IFormCollection incommingFormCollection)
        {
            // Dispatches the input page that Proceed renders: Proceed and Return are handled, and
            // a first request renders the input page with the bound model. It has no NonAction
            // attribute, unlike the other public handlers here.
            VehicleDetailsVM model = new VehicleDetailsVM();
            ActionResult returnView = null;
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.VINCorrVehDetails_PROCEED:
                        returnView = VinCorrectionVehDetailsView_Proceed(model);
                        break;
                    case Buttons.VinCorrVehDetails_RETURN:
                        returnView = VinCorrectionVehDetailsView_Back(model);
                        break;
                }
            }
            else
            {
                returnView = View(DisplayPage.MAKE_INPUT_VEHICLE_VIN_CHANGES.ToString(), model);
            }
            return returnView;
        }
        //IRPCHG 456
        public ActionResult VinCorrectionVehDetailsView_Back(VehicleDetailsVM model)
        {
            // Handles Return from the input page by rebuilding the VIN changes page. NewVIN stays
            // required, but every new-VIN input and the Update and VIN Override buttons are
            // locked, so the posted correction shows read-only. It also rechecks the bold USDOT
            // and reloads the document list.
            ActionResult returnView = null;
            // Clearing ModelState makes the view show the posted model values instead of stale
            // ModelState entries.
            ModelState.Clear();
            List<string> requiredProp = new List<string>();
            requiredProp.Add("NewVIN");
            model.setRequiredProps(requiredProp);
            List<string> disabledProp = new List<string>();
            disabledProp.Add("NewVIN");
            disabledProp.Add("btn" + Buttons.VinCorrectionVehDetails_Update.ToString());
            disabledProp.Add("btn" + Buttons.btnVINCorrVehicleDetails_VINOverride.ToString());
            disabledProp.Add("NewSystemVIN");
            disabledProp.Add("NewVehDtlYear");
            disabledProp.Add("NewVehDtlMake");
            model.setDisableProp(disabledProp);
            model.IrpFunction = DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(); // IRPCHG-1049
            showHideDetailsForVehicleView(model, model.IrpFunction);
            IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
            _iFleetQueryService = this._iFleetQueryService;
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            if (fleetDto.UsdotNbr != Convert.ToInt32(model.VehDtlSafetyUsdot))
            {
                model.IsBoldUsdot = true;
            }
            model.fleetSelected = fleetDto;
            fillDocumentDDl(model);
            returnView = View(DisplayPage.MAKE_VEHICLE_VIN_CHANGES.ToString(), model);
            return returnView;
        }
        #endregion
    }
}
