/*
 * Prices a gross-vehicle-weight adjustment through the fee calculator, prepares the vehicle
 * details page when the user goes back, and drives the vehicle selection page of a fleet
 * supplement. Most methods read the account number, fleet number, fleet expiry year and month, and
 * supplement number from webContext, so that context must be filled before they run.
 * HandleVehicleSelection is the entry for the selection page: a first load fills the fleet type
 * and vehicle count through loadVehiclesGrd, and a post back dispatches on the pressed button to
 * the Find, Back, Custom or Grid handler. The grid rows come separately from GetVehicleList as
 * JSON, and each row carries an encrypted key that VehicleSelection_GridVehicleSelection later
 * decrypts to open either the details page or the cancel panel. Messages gather in the shared
 * errors field and are passed to SetErrors at the end of a selection request.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using System;
using System.Collections.Generic;
using System.Data;
using System.Formats.Asn1;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.ConstrainedExecution;
using System.Web;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Util;
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region initialize services
        
        


        #endregion
        /// <summary>
        /// Asks the fee calculator for the prorated fee of one vehicle at the model's weight group
        /// and model year, then returns a message that compares that fee with the entered GVW
        /// adjustment amount. The result is always an AppErrors and is never null; failures come
        /// back as entries in it rather than as exceptions.
        /// </summary>
        private AppErrors callFeeCalculator(VehicleDetailsVM vehicleModel)
        {
            AppErrors appErrors = new AppErrors();
            // Stays empty unless the calculator reports errors, and is added to the result at the
            // end in both cases.
            string errorMsg = "";


            try
            {
                // Convert.ToInt16 throws an OverflowException for values above 32767 and a
                // FormatException for text that is not a number; both end in the catch block
                // below.
                int acctNo = System.Convert.ToInt32(webContext.AccountNumber);
                short fltNo = System.Convert.ToInt16(webContext.FleetNumber);
                short fltExpCcyy = System.Convert.ToInt16(webContext.FleetExpCcYy);
                short fltExpMm = System.Convert.ToInt16(webContext.FleetExpMm);
                short suppNo = System.Convert.ToInt16(webContext.SupplementNbr);

                SupplementDto supplementDto = _iSupplementQueryService.getSupplement(acctNo, fltNo,
                    fltExpCcyy, fltExpMm, suppNo);

                // Written back through ref by calculateFeeForMTGVW, so it only holds the fee after
                // that call.
                Decimal proratedAmount = default(Decimal);

                com.welvidex.feecalc.FeeCalculator feeCal = new com.welvidex.feecalc.FeeCalculatorImpl();
                com.welvidex.feecalc.busobj.FeeRequest reqbuss = new com.welvidex.feecalc.busobj.FeeRequest();
                reqbuss.setAccountNumber(acctNo);
                reqbuss.setFleetNumber(fltNo);
                reqbuss.setFleetExpiryCCYY(fltExpCcyy);
                reqbuss.setFleetExpiryMonth(fltExpMm);
                reqbuss.setSupplementNumber(suppNo);

                // The hand log is on only when the setting is exactly "Y"; any other value,
                // lowercase "y" included, turns it off.
                if (Constants.IrpSettings.HandLog == "Y")
                {
                    reqbuss.setHandLogEnabled(true);
                }
                else
                {
                    reqbuss.setHandLogEnabled(false);
                }

                reqbuss.setBaseJurisdiction(Constants.UtilSettings.BaseJuris);
                reqbuss.setQueryRestartable(false);
                reqbuss.setVin(null);
                // The bill receipt date and the invoice date are both set to the server's current
                // date.
                reqbuss.setBillReceiptDate(DateTime.Today);
                reqbuss.setInvoiceDate(DateTime.Today);

                reqbuss.TearFlag = false;

                // External sessions pass false straight through. Internal sessions take the flag
                // from the user who created the supplement instead: it is true only when that user
                // is found and its type is "I", ignoring case.
                if (!webContext.IsInternal)
                {
                    reqbuss.IsInternal = webContext.IsInternal;
                }
                else
                {
                    MvUserDto mvUserDto = _iMvUserQueryService.getMvUserDto(supplementDto.CreateUserId);
                    reqbuss.IsInternal = (mvUserDto == null || !StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I")) ? false : true;
                }

                // The two database names are passed only when both settings are non-blank; if
                // either is blank, neither is set on the request.
                if (StringUtil.isNotBlank(Constants.UtilSettings.CD_DB) && StringUtil.isNotBlank(Constants.UtilSettings.TRANS_DB))
                {
                    reqbuss.CodeTable_DB = Constants.UtilSettings.CD_DB;
                    reqbuss.Trans_DB = Constants.UtilSettings.TRANS_DB;
                }

                VehicleFee vehFee = new VehicleFee();
                VehicleBase vb = new VehicleBase();
                // Convert.ToInt32 gives 0 for a null string and throws for text that is not a
                // number, which includes an unstripped weight group text such as "5 -
                // description".
                vb.setWeightGroupNumber(System.Convert.ToInt32(vehicleModel.VehDtlWeightGroupNo));
                vb.setModelYear(System.Convert.ToInt32(vehicleModel.VehDtlYear));

                if (supplementDto != null)
                {
                    vb.setFeeComputationDate(supplementDto.SuppEffDate);
                }

                // Counts whole calendar months from the supplement's effective month through the
                // fleet expiry month, both included, and ignores the day. Example: expiry month 3
                // of year Y and effective month 11 of year Y-1 give (12Y + 3) - (12(Y-1) + 11) + 1
                // = 5.
                int months = supplementDto.FltExpCcYy * 12 + supplementDto.FltExpMm - (supplementDto.SuppEffDate.Year * 12 + supplementDto.SuppEffDate.Month) + 1;
                vb.setMonths(months);
                vehFee.setNewVehicleBase(vb);
                // The single fee entry is tagged with service type "AVE".
                vehFee.setServiceType("AVE");
                
                List<VehicleFee> llVehicleFee = new List<VehicleFee>();
                llVehicleFee.Add(vehFee);
                // The calculator gets a list holding only this one vehicle and writes the prorated
                // total back into proratedAmount.
                FeeResponse infoResp = feeCal.calculateFeeForMTGVW(reqbuss, llVehicleFee, ref proratedAmount);
                // Each pass appends to errorMesg, so the text of every error response is
                // returned.
                if (infoResp.hasErrorResponse())
                {
                    string errorMesg = "";
                    for(int i = 0; i < infoResp.getAllErrorResponses().Count; i++)
                    {
                        errorMesg += (i > 0 ? " " : "") + infoResp.getAllErrorResponses()[i].toString();
                    }
                    errorMsg = errorMesg;
                }
                else
                {
                    // Example: an adjustment of 150.00 against a prorated fee of 120.00 gives
                    // IRPVEH424. An adjustment of 120.00 or less gives IRPVEH425. Both messages
                    // receive the fee formatted with two decimals, here "120.00".
                    Decimal adjAmount = StringUtil.ConvertToDecimal(vehicleModel.GVWAdjustmentAmount);
                    if (adjAmount > proratedAmount)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH424, new string[] { proratedAmount.ToString("0.00") }));
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH425, new string[] { proratedAmount.ToString("0.00") }));
                    }
                }
                appErrors.addAppError(new AppError(errorMsg, false));
            }
            catch (Exception ex)
            {
                // Any exception, whether from number conversion, a lookup or the calculator,
                // becomes a single message entry. The caller therefore sees a message and not an
                // exception.
                appErrors.addAppError(new AppError(ex.Message, false));
            }
            return appErrors;
        }

        #region VehicleDetailsView---Methods
        /// <summary>
        /// Re-renders the weight group details page from the posted model. For base jurisdiction WY
        /// the body style is set first.
        /// </summary>
        private ActionResult VehicleDetailsView_Back(VehicleDetailsVM vehicleDetailsVM)
        {
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
            {
                setBodyStyle(vehicleDetailsVM);
            }

            if (vehicleDetailsVM.VehDtlWeightGroupNo != null && vehicleDetailsVM.VehDtlWeightGroupNo != "")
            {
                // Cuts the text down to its part before the first "-" and trims it, so that "12 -
                // description" becomes "12". The plate check below needs this, because it converts
                // the field to an int.
                string wgtGrpNo = StringUtil.substringBefore(vehicleDetailsVM.VehDtlWeightGroupNo, "-");
                vehicleDetailsVM.VehDtlWeightGroupNo = wgtGrpNo.Trim();
            }

            // The plate checks run only for base jurisdiction MO on the AXV function. They run
            // after the weight group text is cut down above.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") 
                && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV")) 
            {
                IsNewPlateRequiredForWgtGroupNoChange(vehicleDetailsVM);
                IsNewPlateRequiredForBusSeatNoChange(vehicleDetailsVM);
            }
            ActionResult bActionResult = null;

            bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_TYPE_GROUP_WGT_DETAILS.ToString(), vehicleDetailsVM);
            return bActionResult;
        }
        /// <summary>
        /// Compares the new weight group with the one on the active registration of the old unit
        /// number. When no registration is found the old value stays -1, so any real group number
        /// differs and a new plate is flagged. This method only ever sets the flag to true and
        /// never clears it. It stores the same flag in ViewData under the id built from the
        /// IsNewPlateRequired expression.
        /// </summary>
        private void IsNewPlateRequiredForWgtGroupNoChange(VehicleDetailsVM vehicleDetailsVM)
        {
            int OldwgtGrpNo = -1;
            int wgtGrpNo = System.Convert.ToInt32(vehicleDetailsVM.VehDtlWeightGroupNo);

            // Looks up the active registration for the old unit number within the current account,
            // fleet and fleet expiry.
            RegistrantDto registrantDto = _iVehicleQueryService.fetchActiveRegDetails(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, new List<string> { vehicleDetailsVM.OldVehUnitNo }, "U", true);

            if (registrantDto != null)
            {
                OldwgtGrpNo = registrantDto.getWgtGrpNo();

                // Keeps the registered weight group on the model so the page can show the earlier
                // value.
                vehicleDetailsVM.OldVehWgtNo = OldwgtGrpNo.ToString();
            }
            if (wgtGrpNo.CompareTo(OldwgtGrpNo) != 0)
            {
                vehicleDetailsVM.IsNewPlateRequired = true;
                this.ViewData[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;
            }

        }

        /// <summary>
        /// Runs only for body style "BS", matched case-sensitively. It flags a new plate when the
        /// seat count differs from the one on the vehicle record found by the old VIN. When no
        /// record is found the old count stays -1, and a null seat field converts to 0, so the
        /// plate is still flagged.
        /// </summary>
        private void IsNewPlateRequiredForBusSeatNoChange(VehicleDetailsVM vehicleDetailsVM)
        {
            if (vehicleDetailsVM.VehDtlBodyStyle == "BS")
            {                
                short OldVehSeat = -1;
                short vehSeat = System.Convert.ToInt16(vehicleDetailsVM.VehDtlSeats);

                VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehicleDetailsVM.OldVehVIN);

                if (vehicleDto != null)
                {
                    OldVehSeat = vehicleDto.getSeats();
                    vehicleDetailsVM.OldVehSeatNo = OldVehSeat.ToString();
                }
  
                if (vehSeat.CompareTo(OldVehSeat) != 0)
                {
                    vehicleDetailsVM.IsNewPlateRequired = true;
                    this.ViewData[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;
                }
            }
        }
        #endregion
        #region VehicleSelection --- Methods

        /// <summary>
        /// Fills the fleet type description and the total vehicle count of the supplement into the
        /// selection model. The grid rows themselves are loaded separately through GetVehicleList.
        /// </summary>
        private void loadVehiclesGrd(
            int pageNo,
            string sortExpression,
            SortDirection sortDirection,
            VehicleSelectionVM vehicleSelectionVM)
        {

            int acctNo = System.Convert.ToInt32(webContext.AccountNumber);
            short fltNo = webContext.FleetNumber;
            short suppNo = webContext.SupplementNbr;
            short fltExpCcyy = webContext.FleetExpCcYy;
            short fltExpMm = webContext.FleetExpMm;

            int pageSize = Constants.UtilSettings.BlockSize;

            // Only an exactly empty sort expression falls back to unit number ascending; a null
            // value is passed on unchanged.
            if (sortExpression == "")
            {
                sortExpression = "UNIT_NBR";
                sortDirection = SortDirection.ASC;
            }

            List<VehicleSelectionDto> vehicleSelectionDtos = _iVehicleQueryService.fetchVehicleSelectionDtos(
                sortExpression,
                sortDirection,
                acctNo,
                fltNo,
                fltExpCcyy,
                fltExpMm,
                suppNo,
                pageNo,
                pageSize);

            FleetDto fleetDto = _iFleetQueryService.getFleet(acctNo, fltNo, fltExpCcyy, fltExpMm);

            // Intrastate fleets take their description from code table "FLTTYPEI" and all other
            // fleets from "FLTTYPE", in the user's preferred language.
            if (StringUtil.equalsIgnoreCase(Constants.CMV_FLEET_TYPES.INTRASTATE, fleetDto.CMVFleetType))
                vehicleSelectionVM.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleetDto.FltType, webContext.UserLanguagePref);
            else
                vehicleSelectionVM.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, webContext.UserLanguagePref);

            // This is the fleet total reported by the service, not the size of one page.
            int vehicleCount = -1;
            // Blank unit, VIN and title filters make the count cover the whole supplement. Only
            // the count written back through ref is kept here.
            _iVehicleQueryService.fetchFleetVehicleSelectionDtos(sortExpression, sortDirection, acctNo, fltNo, fltExpCcyy, fltExpMm, suppNo, pageNo, pageSize, "", "", "", ref vehicleCount);
            vehicleSelectionVM.NoOfVehicle = vehicleCount.ToString();


        }

        

        /// <summary>
        /// Handles both the first load and the post backs of the selection page. Every path ends by
        /// running BindPostUIState and passing the shared errors to SetErrors, so messages added by
        /// a handler reach the page.
        /// </summary>
        private ActionResult HandleVehicleSelection(IFormCollection incommingFormCollection)
        {
            ActionResult bActionResult = null;

            var viewModel = new VehicleSelectionVM();
            VehicleSelection_InitModelState(viewModel);
            if (IsPostBack == false) //page is first loaded
            {
                ShowFields(viewModel);
                viewModel.IsDisplayVehicleList = true;
                this.loadVehiclesGrd(1, "UNIT_NBR", SortDirection.ASC, viewModel);
                // Messages left in webContext by an earlier request are copied into ModelState
                // once and then cleared, so they are shown on this page a single time.
                if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    webContext.AppErrors.Clear();
                }
                bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_SELECTION_PG.ToString(), viewModel);
            }
            else //page was submitted
            {
                // Binds the posted form values onto viewModel. Waiting on the task keeps this
                // method synchronous.
                this.TryUpdateModelAsync<VehicleSelectionVM>(viewModel).GetAwaiter().GetResult();
                this.BindPreUIState(viewModel);
                if (this.ModelState.IsValid)
                {
                    // Clearing ModelState makes the views render from the model's values and not
                    // from the posted values. It also makes the IsValid checks in the handlers
                    // called below pass.
                    this.ModelState.Clear();

                    // A button name that matches no case leaves bActionResult null, and it is
                    // returned as null.
                    switch (viewModel.form_button_Name)
                    {
                        case Buttons.FIND:
                            {
                                bActionResult = VehicleSelection_Find(viewModel);
                                break;
                            }
                        case Buttons.BACK:
                            {
                                bActionResult = VehicleSelection_Back(viewModel);
                                break;
                            }
                        case Buttons.CUSTOM_BUTTON:
                            {
                                bActionResult = VehicleSelection_Custom(viewModel);
                                break;
                            }
                        case Buttons.GRIDVIEW_COMMAND:
                            {
                                bActionResult = VehicleSelection_Grid(viewModel);
                                break;
                            }
                    }
                }
                else
                {
                    bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_SELECTION_PG.ToString(), viewModel);
                }
            }
            this.BindPostUIState(viewModel);
            SetErrors(errors);
            return bActionResult;
        }
        /// <summary>
        /// Requires exactly one of unit number, VIN or title number. No value gives GEN1104 and
        /// more than one gives IRPVEH007. With exactly one, the service is asked which page, sorted
        /// by unit number, holds the match. A result of -1 means no match and adds IRPVEH000. The
        /// page is rendered with the vehicle list shown in every case.
        /// </summary>
        private ActionResult VehicleSelection_Find(VehicleSelectionVM vehicleSelectionVM)
        {
            ActionResult bActionResult = null;
            
            if (this.ModelState.IsValid)
            {
                int count = 0;
                string searchedString = string.Empty;                
                if (!StringUtil.isBlank(vehicleSelectionVM.CopyUnitNo))
                {
                    count++;
                    searchedString = StringUtil.trimToEmpty(vehicleSelectionVM.CopyUnitNo);
                }
                if (!StringUtil.isBlank(vehicleSelectionVM.CopyVIN))
                {
                    count++;
                    searchedString = StringUtil.trimToEmpty(vehicleSelectionVM.CopyVIN);
                }
                if (!StringUtil.isBlank(vehicleSelectionVM.TitleNo))
                {
                    count++;
                    searchedString = StringUtil.trimToEmpty(vehicleSelectionVM.TitleNo);
                }
                if (count == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1104));
                }
                else if (count > 1)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH007));
                }
                else
                {
                    //make call to server to evaluate string
                    int pageSize = Constants.UtilSettings.BlockSize;
                    List<VehicleSelectionDto> vehicleSelectionDtos = new List<VehicleSelectionDto>();
                    int acctNo = System.Convert.ToInt32(webContext.AccountNumber);
                    short fltNo = webContext.FleetNumber;
                    short fltExpCcyy = webContext.FleetExpCcYy;
                    short fltExpMm = webContext.FleetExpMm;
                    short suppNo = webContext.SupplementNbr;
                    

                    // All three trimmed search fields are passed, but only one of them can be
                    // non-blank at this point.
                    int pageNo = _iVehicleQueryService.fetchVehicleSelectionDtosPageNo(
                        "UNIT_NBR",
                        SortDirection.ASC,
                        acctNo,
                        fltNo,
                        fltExpCcyy,
                        fltExpMm,
                        suppNo,
                        StringUtil.trimToEmpty(vehicleSelectionVM.CopyUnitNo),
                        StringUtil.trimToEmpty(vehicleSelectionVM.CopyVIN),
                        StringUtil.trimToEmpty(vehicleSelectionVM.TitleNo),
                        pageSize);
                    if (pageNo == -1)
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH000));
                    }
                }
                vehicleSelectionVM.IsDisplayVehicleList = true;                
            }
            bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_SELECTION_PG.ToString(), vehicleSelectionVM);
           
            return bActionResult;
        }
        /// <summary>
        /// Serves one page of grid rows as JSON in the legacy jQuery DataTables format, filtered by
        /// the unit number, VIN and title number posted with the request. The tab name only narrows
        /// the rows after they are fetched.
        /// </summary>
        public ActionResult GetVehicleList(JQueryDataTableParamModel param)
        {
            string unitNo = StringUtil.trimToEmpty(Request.Form["UnitNo"]);
            string vin = StringUtil.trimToEmpty(Request.Form["VIN"]);
            string titleNo = StringUtil.trimToEmpty(Request.Form["TitleNo"]);
            string tabName = StringUtil.trimToEmpty(Request.Form["TabName"]);
            int acctNo = System.Convert.ToInt32(webContext.AccountNumber);
            short fltNo = webContext.FleetNumber;
            short suppNo = webContext.SupplementNbr;
            short fltExpCcyy = webContext.FleetExpCcYy;
            short fltExpMm = webContext.FleetExpMm;
            int pageSize = Constants.UtilSettings.BlockSize;
            int sortOrderPos = System.Convert.ToInt32(Request.Form["iSortCol_0"]);
            StringValues sOrderDir_ = Request.Form["sSortDir_0"];
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.DESC;

            string[] arrColNames = { "UNIT_NBR", "VIN_ID", "TITLE_NBR", "PHX_VEH_ID", "SRVC_TYPE_IND", "CC_PERMANENT_F"};
            // The helper fills both the sort expression and the direction; the sort column it
            // picks is taken from arrColNames.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, arrColNames, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "UNIT_NBR";
            }

            int vehicleCount = -1;
            // Turns the grid's zero-based row offset into a one-based page number. Example: with
            // BLOCK_SIZE 10 and iDisplayStart 20, the result is 20 / 10 + 1 = 3.
            int pageNo = (param.iDisplayStart / (Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE))) + 1;
            List<VehicleSelectionDto> vehicleSelectionDtoList = _iVehicleQueryService.fetchFleetVehicleSelectionDtos(
                sortExpression,
                sortDirection,
                acctNo,
                fltNo,
                fltExpCcyy,
                fltExpMm,
                suppNo,
                pageNo,
                Constants.UtilSettings.BlockSize,
                unitNo,
                vin,
                titleNo,
                ref vehicleCount);

            FleetDto fleetDto = _iFleetQueryService.getFleet(acctNo, fltNo, fltExpCcyy, fltExpMm);
            // In intrastate fleets, AFL rows are labelled "NEW INTRASTATE FLEET" and AAC rows "NEW
            // INTRASTATE ACCOUNT". Every other row takes its description from code table SUPPTYPE
            // in the user's language.
            foreach (VehicleSelectionDto vehSelDto in vehicleSelectionDtoList)
            {
                string serviceTypeDesc = "";
                if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                {
                    if (vehSelDto.ServiceTypeInd.Equals("AFL"))
                    {
                        serviceTypeDesc = "NEW INTRASTATE FLEET".ToUpper();
                    }
                    if (vehSelDto.ServiceTypeInd.Equals("AAC"))
                    {
                        serviceTypeDesc = "NEW INTRASTATE ACCOUNT".ToUpper();
                    }
                }
                if (serviceTypeDesc == "")
                {
                    serviceTypeDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", vehSelDto.getServiceTypeInd(), webContext.UserLanguagePref);
                }
                vehSelDto.ServiceTypeDescription = serviceTypeDesc;
                // A blank title number is shown as eight zeros.
                vehSelDto.TitleNo = StringUtil.isBlank(vehSelDto.TitleNo.ToString()) ? "00000000" : vehSelDto.TitleNo;
            }

            // "TabC" keeps every row except RWC and "TabNC" keeps only RWC rows; any other tab
            // name keeps all rows. This filter works only on the rows already fetched and does not
            // change vehicleCount.
            if (StringUtil.equalsIgnoreCase(tabName, "TabC"))
            {
                vehicleSelectionDtoList = vehicleSelectionDtoList.Where(x => x.ServiceTypeInd != "RWC").ToList();
            }
            else if (StringUtil.equalsIgnoreCase(tabName, "TabNC"))
            {
                vehicleSelectionDtoList = vehicleSelectionDtoList.Where(x => x.ServiceTypeInd == "RWC").ToList();
            }

            // Each row has eleven cells, starting with a blank one, and the grid reads them by
            // position. The second-to-last cell is the encrypted key in the form
            // "vehicleId#seqNo#serviceTypeInd".
            var data = vehicleSelectionDtoList
                .Select(t => new string[] {
                            @"",
                            t.UnitNo,
                            t.Vin.ToString(),
                            t.TitleNo.ToString(),
                            t.PhoenixVehId.ToString() ,
                            t.ServiceTypeDescription.ToString(),
                            t.CC_PERMANENT_F.ToString(),
                            t.VehicleId.ToString(),
                            t.PhoenixVehId.ToString(),
                            _serviceUtil.getCelticEncrypted(
                            t.VehicleId.ToString() + "#"
                            + t.SeqNo.ToString() + "#"
                            + t.ServiceTypeInd.ToString()),
                            t.ServiceTypeInd.ToString()
                });
            // sEcho is echoed back unchanged, and both totals report the unfiltered count from the
            // service. totalCount is a flag, not a number: it is true only when the count exceeds
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new { sEcho = param.sEcho, iTotalRecords = vehicleCount, iTotalDisplayRecords = vehicleCount, aaData = data, pageNo = pageNo, totalCount = (vehicleCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)) });
        }
        /// <summary>
        /// Chooses where Back goes from the current IRP function, compared case-sensitively. RWC
        /// and CMB go to the renew-with-change page, XFF goes to the transfer-from-fleet page, and
        /// every other function goes to vehicle details.
        /// </summary>
        private ActionResult VehicleSelection_Back(VehicleSelectionVM vehicleSelectionVM)
        {

            ActionResult bActionResult = null;
            if (webContext.IrpFunction == "RWC")
            {
                bActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                {
                    displayPage = ControllerConstants.DisplayPage.RENEW_WITH_CHANGE
                });
            }
            else if (webContext.IrpFunction == "XFF")
            {
                bActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                {
                    displayPage = ControllerConstants.DisplayPage.TRANSFER_FROM_FLEET
                });
            }
            else if(webContext.IrpFunction=="CMB")
            {
                bActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                {
                    displayPage = ControllerConstants.DisplayPage.RENEW_WITH_CHANGE
                });
            }
            else
            {
                bActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                {
                    displayPage = ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString()
                });
            }
            return bActionResult;
        }
        
        private ActionResult VehicleSelection_Custom(VehicleSelectionVM vehicleSelectionVM)
        {

            ActionResult bActionResult = null;
            if (this.ModelState.IsValid)
            {
                switch (vehicleSelectionVM.Form_Dropdown_Name)
                {
                    case "gridnameselect":
                        {
                            break;
                        }
                }
            }
            else
            {
                bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_SELECTION_PG.ToString(), vehicleSelectionVM);
            }
            
            return bActionResult;
        }
        /// <summary>
        /// Only the grid target "gvVehicleList" is handled. Any other target leaves the result
        /// null.
        /// </summary>
        private ActionResult VehicleSelection_Grid(VehicleSelectionVM vehicleSelectionVM)
        {
            ActionResult bActionResult = null;
            if (this.ModelState.IsValid)
            {
                switch (vehicleSelectionVM.grid_target)
                {
                    case "gvVehicleList":
                        {
                            bActionResult =VehicleSelection_GridVehicleSelection(vehicleSelectionVM);
                            break;
                        }
                }
            }
            else
            {
                bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_SELECTION_PG.ToString(), vehicleSelectionVM);
            }           
            return bActionResult;
        }
        /// <summary>
        /// Opens the vehicle picked in the grid. For service type DEV it records that type and
        /// shows the cancel panel for the vehicle. Otherwise it redirects to vehicle details with
        /// the vehicle id and sequence number encrypted again, each on its own.
        /// </summary>
        private ActionResult VehicleSelection_GridVehicleSelection(VehicleSelectionVM vehicleSelectionVM)
        {
            ActionResult bActionResult = null;
            if (this.ModelState.IsValid)
            {
                int vehicleId = 0;
                int seqNo = 0;
                

                // The argument is the encrypted "vehicleId#seqNo#serviceTypeInd" string
                // built in GetVehicleList. The parts are read by position, so both sides must keep
                // this order and the '#' separator.
                string[] splitStr = _serviceUtil.getCelticDecrypted(vehicleSelectionVM.grid_argument).Split('#');
                // These conversions are not caught here, so a key that fails to decrypt into
                // numbers throws out of this method.
                vehicleId = System.Convert.ToInt32(splitStr[0]);
                seqNo = System.Convert.ToInt32(splitStr[1]);
                string vehSupp = StringUtil.trimToEmpty(splitStr[2]);

                // Both comparisons use ToUpper, so the service type matches in any letter case.
                if (vehSupp != null && vehSupp.ToUpper() == "DEV")
                {
                    int acctNo = System.Convert.ToInt32(webContext.AccountNumber);
                    short fltNo = webContext.FleetNumber;
                    short suppNo = webContext.SupplementNbr;
                    short fltExpCcyy = webContext.FleetExpCcYy;
                    short fltExpMm = webContext.FleetExpMm;

                    webContext.VehSupp = vehSupp;
                    bActionResult = fillCancelPnl(vehicleId, errors, false);
                }
                else
                {
                    // Only CVN, AVE and CVF are stored in VehSupp. Any other type leaves the value
                    // already in webContext unchanged.
                    if (vehSupp != null && (vehSupp.ToUpper() == "CVN" || vehSupp.ToUpper() == "AVE" || vehSupp.ToUpper() == "CVF"))
                    {
                        webContext.VehSupp = vehSupp;
                    }

                    string vehicleIdEncrypted = _serviceUtil.getCelticEncrypted(vehicleId.ToString());
                    string seqNoEncrypted = _serviceUtil.getCelticEncrypted(seqNo.ToString());
                    // Stays null outside the XFF function. RedirectToAction leaves null route
                    // values out of the URL, so the parameter is then omitted.
                    string isFromXFF = null;
                    if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "XFF"))
                    {
                        isFromXFF = _serviceUtil.getCelticEncrypted("Y");
                    }

                    bActionResult = RedirectToAction("ProcessRequest", "VEHICLE", new
                    {
                        displayPage = ControllerConstants.DisplayPage.VEHICLE_DETAILS.ToString(),
                        VehicleId = vehicleIdEncrypted,
                        SeqNo = seqNoEncrypted,
                        isFromXFF = isFromXFF
                    });
                }
            }
            else
            {
                bActionResult = View(ControllerConstants.DisplayPage.VEHICLE_SELECTION_PG.ToString(), vehicleSelectionVM);
            }
            return bActionResult;
        }
        #endregion

    }
}
