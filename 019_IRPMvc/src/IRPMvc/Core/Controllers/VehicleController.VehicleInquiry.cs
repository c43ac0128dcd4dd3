/*
 * Handles the vehicle inquiry screen: a posted form is bound to a VehicleDetailsVM, and the button
 * the user pressed picks the next view. Proceed checks the criteria, checks a non-internal user's
 * access to the account and fleet, writes an inquiry event to the event log, and then runs the
 * vehicle search to fill the model's registrant and vehicle lists for the grid. A first visit,
 * Clear or a new inquiry rebuilds a blank form whose dropdowns come from code tables, while Back
 * and Quit leave through Quit. A separate field-by-field comparison of two vehicle detail models
 * records changed property names in the shared highlightedProperties collection.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;  
using System.Linq;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using EventLog = Utility.Standard.Util.Constants.EventLog;
namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Methods

        /// <summary>
        /// Adds to highlightedProperties the name of each listed field whose value differs between
        /// the two models. Names come from cNameFor over a lambda rather than string literals, so
        /// renaming a property on VehicleDetailsVM keeps these entries in step. The test is
        /// symmetric, so swapping the arguments marks the same fields.
        /// </summary>
        [NonAction]
        private void CompareVehicleDetailsForHighlightFields(VehicleDetailsVM vehicleDetailsHistDto, VehicleDetailsVM VehicleDetailsVM)
        {
            if (vehicleDetailsHistDto.CountyPlateExpiration != VehicleDetailsVM.CountyPlateExpiration)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CountyPlateExpiration).ToString());
            }
            if (vehicleDetailsHistDto.VehDtlCountyPlate != VehicleDetailsVM.VehDtlCountyPlate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.VehDtlCountyPlate).ToString());
            }
            if (vehicleDetailsHistDto.CountyFee != VehicleDetailsVM.CountyFee)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CountyFee).ToString());
            }
            if (vehicleDetailsHistDto.OwnerPhoneNo != VehicleDetailsVM.OwnerPhoneNo)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.OwnerPhoneNo).ToString());
            }
            if (vehicleDetailsHistDto.LeaseOrOwner != VehicleDetailsVM.LeaseOrOwner)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.LeaseOrOwner).ToString());
            }
            if (vehicleDetailsHistDto.IsVenityPlate != VehicleDetailsVM.IsVenityPlate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.IsVenityPlate).ToString());
            }
            if (vehicleDetailsHistDto.IsUseExistingPlate != VehicleDetailsVM.IsUseExistingPlate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.IsUseExistingPlate).ToString());
            }
            if (vehicleDetailsHistDto.ExistingPlate != VehicleDetailsVM.ExistingPlate)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.ExistingPlate).ToString());
            }
            if (vehicleDetailsHistDto.PlateFeeOverride != VehicleDetailsVM.PlateFeeOverride)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PlateFeeOverride).ToString());
            }
            if (vehicleDetailsHistDto.CabCardFeeOverride != VehicleDetailsVM.CabCardFeeOverride)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CabCardFeeOverride).ToString());
            }
            if (vehicleDetailsHistDto.TAFeeOverride != VehicleDetailsVM.TAFeeOverride)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.TAFeeOverride).ToString());
            }
            if (vehicleDetailsHistDto.IsNewPlateRequired != VehicleDetailsVM.IsNewPlateRequired)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.IsNewPlateRequired).ToString());
            }
            // The flag and its string form are compared separately, so a change in either one
            // marks its own name.
            if (vehicleDetailsHistDto.IsNewPlateRequiredString != VehicleDetailsVM.IsNewPlateRequiredString)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.IsNewPlateRequiredString).ToString());
            }
            if (vehicleDetailsHistDto.StkrFeeOverride != VehicleDetailsVM.StkrFeeOverride)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.StkrFeeOverride).ToString());
            }
            if (vehicleDetailsHistDto.LateFeeOverride != VehicleDetailsVM.LateFeeOverride)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.LateFeeOverride).ToString());
            }
            if (vehicleDetailsHistDto.CitationF != VehicleDetailsVM.CitationF)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CitationF).ToString());
            }
            if (vehicleDetailsHistDto.Remanufactured != VehicleDetailsVM.Remanufactured)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.Remanufactured).ToString());
            }
            if (vehicleDetailsHistDto.BaseJurCreditWaiveF != VehicleDetailsVM.BaseJurCreditWaiveF)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.BaseJurCreditWaiveF).ToString());
            }
            if (vehicleDetailsHistDto.OverrideAdministrativeFee != VehicleDetailsVM.OverrideAdministrativeFee)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.OverrideAdministrativeFee).ToString());
            }
            if (vehicleDetailsHistDto.OfficeId != VehicleDetailsVM.OfficeId)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.OfficeId).ToString());
            }
            // Last-updated user and timestamp are compared like any other field, so a save by
            // another user or at another time marks them even when no data field changed.
            if (vehicleDetailsHistDto.LastUpdatedUserID != VehicleDetailsVM.LastUpdatedUserID)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.LastUpdatedUserID).ToString());
            }
            if (vehicleDetailsHistDto.LastUpdatedTimeStamp != VehicleDetailsVM.LastUpdatedTimeStamp)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.LastUpdatedTimeStamp).ToString());
            }
            if (vehicleDetailsHistDto.CopyUnitNo != VehicleDetailsVM.CopyUnitNo)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.CopyUnitNo).ToString());
            }
            if (vehicleDetailsHistDto.PlateDisposition != VehicleDetailsVM.PlateDisposition)
            {
                highlightedProperties.Add(_VehicleDetailsVMHelper.cNameFor(a => a.PlateDisposition).ToString());
            }
        }

        /// <summary>
        /// Leaves the vehicle details screen through the shared Quit handling.
        /// </summary>
        [NonAction]
        public ActionResult vehicleDetails_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Shows the vehicle view again with the model exactly as it was posted.
        /// </summary>
        [NonAction]
        public ActionResult VehicleView_Back(VehicleDetailsVM vehicleDetailsVM,
           IFormCollection formCollection)
        {
            return View(DisplayPage.VehicleView.ToString(), vehicleDetailsVM);
        }

        /// <summary>
        /// Entry point for the inquiry screen. It binds the request into a fresh model, dispatches
        /// on the pressed button, passes the chosen result's model name to the IRP web logic, and
        /// returns that result.
        /// </summary>
        [NonAction]
        public ActionResult HandleVehicleInquiry(IFormCollection incommingFormCollection)
        {
            VehicleDetailsVM model = new VehicleDetailsVM();
            ActionResult showUIView = null;

            // TryUpdateModelAsync fills the new model from the request and records validation
            // failures in ModelState, which VehicleInquiry_Proceed reads next. Wait blocks the
            // request thread until binding has finished.
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                // form_button_Name holds the value of the button the user pressed, and it is
                // matched against the Buttons constants.
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        {
                            // Runs the search. The result is null when model validation failed.
                            showUIView = VehicleInquiry_Proceed(model, incommingFormCollection);
                            break;
                        }
                    case Buttons.btnBack:   // VEHICLE INQUIRY's Back: the menu
                    case Buttons.Quit:
                        {
                            showUIView = VehicleInquiry_Quit();
                            break;
                        }
                    case Buttons.btnClear:   // its Clear: the blank form
                    case Buttons.vehicle_inquiry:
                        {
                            // Builds a blank form, which is why Clear shares this branch with a
                            // new inquiry.
                            showUIView = VehicleInquiry();
                            break;
                        }
                    case Buttons.view_vehicle:
                        {
                            break;
                        }
                    case Buttons.next_vehicle_page:
                        {
                            break;
                        }
                    case Buttons.prev_vehicle_page:
                        {
                            break;
                        }
                    case Buttons.FirstVehPage:
                        {
                            break;
                        }
                    case Buttons.LastVehPage:
                        {
                            break;
                        }
                    case Buttons.next_vehicle:
                        {
                            break;
                        }
                    case Buttons.prev_vehicle:
                        {
                            break;
                        }
                    case Buttons.FirstVeh:
                        {
                            break;
                        }
                    case Buttons.LastVeh:
                        {
                            break;
                        }
                    case Buttons.vehicle_maint:
                        {
                            break;
                        }
                }
            }
            else
            {
                showUIView = VehicleInquiry();
            }
            // The model name is read back from whichever result was chosen, so the IRP web logic
            // runs for the view actually being returned.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(showUIView), webContext);
            return showUIView;
        }
       
        /// <summary>
        /// Stamps the event with the IRP application type and the current workstation, then inserts
        /// it through the event log command service using the session context.
        /// </summary>
        public void SetMcsEventLog(McsEventLogDto mcsEventLogDto)
        {
            logger.debug("Entering VehicleController.SetMcsEventLog()");
            mcsEventLogDto.ApplicationType = "IRP";
            mcsEventLogDto.WorkStationId = webContext.WorkstationId;
            try
            {
                _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, webContext.ToSessionContext());
            }
            catch (Exception e)
            {
                logger.fatal("Exception in VehicleController.SetMcsEventLog(): " + e.Message, e);
                // The failure is logged and rethrown with the method name in the message. A caller
                // such as VehicleInquiry_Proceed therefore stops before searching when the event
                // cannot be stored.
                throw new Exception("Exception in VehicleController.SetMcsEventLog(): " + e.Message, e);
            }
            finally
            {
                
            }
            logger.debug("Exiting VehicleController.SetMcsEventLog()");
        }

        /// <summary>
        /// Runs a vehicle search from the posted criteria and returns the inquiry view with
        /// results, the inquiry view with access errors, or null when model validation failed.
        /// </summary>
        [NonAction]
        public ActionResult VehicleInquiry_Proceed(VehicleDetailsVM model,
            IFormCollection incommingFormCollection)
        {
            ActionResult showUIView = null;
            
            if (this.ModelState.IsValid)
            {
                // Clearing ModelState makes the view render from the model's current values
                // instead of the raw posted ones, and it drops earlier messages so that only the
                // access errors added below appear.
                this.ModelState.Clear();
                AppErrors errors = new AppErrors();

                McsEventLogDto mcsEventLogDto = new McsEventLogDto();
                // Blank criteria become 0 for the event log. For example, FleetNo "" gives 0 and
                // "12" gives 12, while a non-numeric value makes Convert throw FormatException.
                int acctno = model.AccountNo == null ? 0 : Convert.ToInt32(model.AccountNo);
                short flNbr = string.IsNullOrEmpty(model.FleetNo) ? Convert.ToInt16(0) : Convert.ToInt16(model.FleetNo);
                short flExpCCYY = model.ExpirationYear == null ? Convert.ToInt16(0) : Convert.ToInt16(model.ExpirationYear);
                string titleNo = (model.VehDtlTitleNo == null) ? "" : model.VehDtlTitleNo;

                // VIN, plate, unit and fuel type are trimmed for the event log, so " ABC " is
                // logged as "ABC". The status and title are logged as entered.
                string vin = (model.CopyVIN != null) ? model.CopyVIN.Trim() : "";
                string plateNo = (model.CopyPlateNo != null) ? model.CopyPlateNo.Trim() : "";
                string unitNo = (model.CopyUnitNo != null) ? model.CopyUnitNo.Trim() : "";
                string fuelType = (model.VehDtlFuleType == null) ? "" : model.VehDtlFuleType.Trim();
                var strVehicleStatus = (model.vehStatus != null) ? model.vehStatus : string.Empty;
                var codeTable = _iCodeTableQueryService;
                var sessionContext = webContext.ToSessionContext();
                // The dropdown lists are not part of the posted form, so they are loaded again
                // from the code tables in the user's language before the view is returned.
                model.CdTblFuelType = Constants.AppUtil.getSelectListItemsWithCode(
                codeTable.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref), true,"").ToSelectListItems();
                getVehicleStatusList(model);
                model.CdTblMcsIpLevel = Constants.AppUtil.getSelectListItemsWithCode(
                _iCodeTableQueryService.getAllCodeTable("IOOSMSGS", webContext.UserLanguagePref), true, "").ToSelectListItems();
                // Unlike VehicleInquiry, which shows only one fleet type table, the results page
                // lists both tables. The FLTTYPEI entries are appended after the FLTTYPE ones, and
                // the second load passes false where the first passes true.
                List<SelectListItem> lstCMVFleetTypeforOOS = Constants.AppUtil.getSelectListItemsWithCode (
                _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref),true,"").ToSelectListItems();
                List<SelectListItem> lstCMVFleetTypeforNoOOS = Constants.AppUtil.getSelectListItemsWithCode (
                _iCodeTableQueryService.getAllCodeTable("FLTTYPEI", webContext.UserLanguagePref),false,"").ToSelectListItems();
                
                foreach (var item in lstCMVFleetTypeforNoOOS)
                {
                    lstCMVFleetTypeforOOS.Add(item);
                }
                // Every fleet type label is upper-cased while its value is kept, so a posted
                // selection still matches its option.
                model.CdTblCMVFleetType = lstCMVFleetTypeforOOS.AsEnumerable().Select(t => new SelectListItem { Text = t.Text.ToUpper(), Value = t.Value }).ToList();
                
                // Internal users will search without restrictions on OOS flags
                if (!this.webContext.IsInternal)
                {
                    // Checks whether this user may see the given account, fleet and expiration
                    // year. Any error is copied into ModelState and the inquiry view is returned
                    // at once, with the grid hidden, no event logged and no search run.
                    errors = _webUserUtilityIRP.checkForServiceProvider(acctno, flNbr, flExpCCYY, sessionContext);
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        model.isDisplayFlGrid = false;
                        _CoreUtil.setModelErrors(errors, ModelState);
                        showUIView = View(DisplayPage.VehicleInquiry.ToString(), model);
                        return showUIView;
                    }
                    else
                    {
                        model.isDisplayFlGrid = true;
                    }
                }

                mcsEventLogDto.AccountNbr = acctno;
                mcsEventLogDto.FlNbr = flNbr;
                mcsEventLogDto.FlExpCcyy = flExpCCYY;
                mcsEventLogDto.VinI = vin;
                mcsEventLogDto.PlateNbr = plateNo;
                // Joins the criteria with CmndStrSep in a fixed order: account, fleet, year, VIN,
                // plate, unit, fuel type, status and title. Account 1234, fleet 2, year 0 and the
                // rest blank give "1234", "2" and "0" followed by six empty pieces.
                mcsEventLogDto.Eventdata = mcsEventLogDto.AccountNbr.ToString() + Constants.CmndStrSep +
                mcsEventLogDto.FlNbr + Constants.CmndStrSep +
                mcsEventLogDto.FlExpCcyy + Constants.CmndStrSep +
                vin + Constants.CmndStrSep +
                plateNo + Constants.CmndStrSep +
                unitNo + Constants.CmndStrSep +
                fuelType + Constants.CmndStrSep +
                strVehicleStatus + Constants.CmndStrSep +
                titleNo;
                // DateTime.Now records the server's local time, not UTC.
                mcsEventLogDto.EventTs = DateTime.Now;
                mcsEventLogDto.EventType = EventLog.VEHICLE_INQUIRY;
                // The event is written before the search runs, so a search that throws still
                // leaves a logged inquiry.
                SetMcsEventLog(mcsEventLogDto);
                model.isDisplayFlGrid = true;
                // Keeps the raw, untrimmed criteria joined with "#", and null fields contribute
                // empty text. AccountNo 1234 with FleetNo "2" and everything else null gives
                // "1234#2######".
                model.SearchDataForInquiry = model.AccountNo + "#" + model.FleetNo + "#" +
                    model.ExpirationYear + "#" + model.CopyVIN + "#" + model.CopyPlateNo + "#" +
                    model.CopyUnitNo + "#" + model.VehDtlFuleType + "#" + model.vehStatus;
                // Fills the model's registrant and vehicle lists, which are then rendered in the
                // inquiry view's grid.
                BindGridandTree(model);
                showUIView = View(DisplayPage.VehicleInquiry.ToString(), model);
            }
            else
            {
                // A null result is returned when ModelState is invalid, and it reaches
                // HandleVehicleInquiry unchanged.
                showUIView = null;
            }
            return showUIView;
        }
        /// <summary>
        /// Converts the criteria into search arguments, calls the vehicle query service, and copies
        /// each result row into the model as one RegistrantDto and one matching VehicleDto.
        /// </summary>
        [NonAction]
        private void BindGridandTree(VehicleDetailsVM model)
        {
            int count = -1;
            string regType = string.Empty;
            // Here -1 marks a blank criterion. A null account, or a fleet or year that converts to
            // 0 (including a null string), is passed as -1.
            int accountNbr = model.AccountNo != null ? Convert.ToInt32(model.AccountNo) : -1;
            short flNbr = Convert.ToInt16(model.FleetNo) == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(model.FleetNo);
            short flCCYY = Convert.ToInt16(model.ExpirationYear) == 0 ? Convert.ToInt16(-1) : Convert.ToInt16(model.ExpirationYear);
            // Blank text criteria are sent as empty strings, and any other value is trimmed.
            string vin = StringUtil.isNotBlank(model.CopyVIN) ? StringUtil.trimToEmpty(model.CopyVIN) : string.Empty;
            string plateNo = StringUtil.isNotBlank(model.CopyPlateNo) ? StringUtil.trimToEmpty(model.CopyPlateNo) : string.Empty;
            string unitNbr = StringUtil.isNotBlank(model.CopyUnitNo) ? StringUtil.trimToEmpty(model.CopyUnitNo) : string.Empty;
            string fuelType = StringUtil.isNotBlank(model.VehDtlFuleType) ? StringUtil.trimToEmpty(model.VehDtlFuleType) : string.Empty;
            string vehicleStatus = StringUtil.isNotBlank(model.vehStatus) ? StringUtil.trimToEmpty(model.vehStatus) : string.Empty;
            string mcsipLevel = StringUtil.isNotBlank(model.McsipLevel) ? StringUtil.trimToEmpty(model.McsipLevel) : string.Empty;
            DataSet regVehicleDs = null;
            int pgnationStart = Constants.UtilSettings.BlockSize;
            int totalRecords = -1;
            var registrantDto = new RegistrantDto();
            var vehicleQueryService = _iVehicleQueryService;
            try
            {
                // Results are sorted by ACCOUNT_NBR ascending. BlockSize is passed as the paging
                // argument, and the service reports the overall match count through totalRecords
                // by ref.
                regVehicleDs = vehicleQueryService.commonSearchVehicle(accountNbr, -1, flNbr, flCCYY, vin, plateNo, null,
                                unitNbr, vehicleStatus, fuelType, mcsipLevel,1, "ACCOUNT_NBR", Utility.Standard.Vo.Enterprise.SortDirection.ASC, pgnationStart, ref totalRecords,"",false);
            }
            catch (Exception e)
            {
                logger.fatal("Exception occured in VehicleController.BindGridandTree()-" + e);
                // The service error is logged and rethrown with this method's name, so the inquiry
                // request fails rather than showing an empty grid.
                throw new Exception("Exception @ VehicleController.BindGridandTree() @ " + e.Message, e);
            }

            for (int i = 0; i < regVehicleDs.Tables.Count; i++)
            {
                if (regVehicleDs.Tables[0].Rows.Count > 0)
                {
                    // Both lists are replaced with new ones before filling, so results from an
                    // earlier search on the same model are not carried over. When the first table
                    // has no rows, both lists are left as they were.
                    model.RegistrantDto =new List<RegistrantDto>();
                    model.VehicleDto = new List<Utility.Standard.Dto.IRP.VehicleDto>();
                    RegistrantDto regisDto = null;
                    Utility.Standard.Dto.IRP.VehicleDto vehDto = null;
                    // One RegistrantDto and one VehicleDto are added per row, so the same index in
                    // both lists describes the same vehicle row. Convert throws on a DBNull in the
                    // numeric columns.
                    foreach (DataRow regVehicleDr in regVehicleDs.Tables[0].Rows)
                    {
                        regisDto = new RegistrantDto();
                        vehDto = new Utility.Standard.Dto.IRP.VehicleDto();
                        regisDto.AccountNo = Convert.ToInt32(regVehicleDr["ACCOUNT_NBR"]);
                        regisDto.FleetNo = Convert.ToInt16(regVehicleDr["FL_NBR"]);
                        regisDto.FlExpCcYy = Convert.ToInt16(regVehicleDr["FL_EXP_CCYY"]);
                        regisDto.FltExpMm = Convert.ToInt16(regVehicleDr["FL_EXP_MM"]);
                        vehDto.VIN = regVehicleDr["VIN_ID"].ToString();
                        regisDto.PlateNbr = regVehicleDr["PLATE_NBR"].ToString();
                        regisDto.UnitNo = regVehicleDr["UNIT_NBR"].ToString();
                        vehDto.FuelTypeInd = regVehicleDr["FUEL_TYPE_IND"].ToString();
                        vehDto.LcsVehicleStatus = regVehicleDr["VEH_STATUS_IND"].ToString();
                        model.RegistrantDto.Add(regisDto);
                        model.VehicleDto.Add(vehDto);
                    }
                }
                else
                {
                    AppErrors appErrors = new AppErrors();
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1000));
                }
            }
        }
        /// <summary>
        /// Method to get vehicle status list from anothr method call 
        /// and details in the list kept in the model 
        /// </summary>
        /// <param name="model">VehicleDetailsVM object</param>
        private void getVehicleStatusList(VehicleDetailsVM model)
        {
            // Turns the fixed active/deleted status pairs into the status dropdown on the model.
            // The "ACT" argument goes in the position where the code-table lists pass an empty
            // string.
            Dictionary<string, string> vehicleStatusList = getVehicleStatusList();
            model.CdTblVehicleStatus = Constants.AppUtil.getSelectListItemsWithOutCode(vehicleStatusList, true, "ACT").ToSelectListItems();
        }

        /// <summary>
        /// Builds the status choices in code instead of loading them from a code table.
        /// Dictionary.Add would throw ArgumentException if the two status constants were equal.
        /// </summary>
        [NonAction]
        private Dictionary<string, string> getVehicleStatusList()
        {
            Dictionary<string, string> vehicleStatusList = new Dictionary<string, string>();
            vehicleStatusList.Add(VehicleStatus.ACTIVE, "Active Vehicle");
            vehicleStatusList.Add(VehicleStatus.DELETED, "Delete Vehicle");            
            return vehicleStatusList;
        }
        /// <summary>
        /// Builds a fresh inquiry form with every criterion empty and all dropdowns loaded in the
        /// user's language.
        /// </summary>
        [NonAction]
        public ActionResult VehicleInquiry()
        {
            VehicleDetailsVM model = new VehicleDetailsVM();
            var codeTable = _iCodeTableQueryService;
            model.CdTblFuelType = Constants.AppUtil.getSelectListItemsWithCode(
            codeTable.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref), true, "").ToSelectListItems();
            getVehicleStatusList(model);
            model.CdTblMcsIpLevel = Constants.AppUtil.getSelectListItemsWithCode(
            _iCodeTableQueryService.getAllCodeTable("IOOSMSGS", webContext.UserLanguagePref), true, "").ToSelectListItems();
            Dictionary<string, string> lstCMVFleetType;
            // Intrastate fleet sessions see only the FLTTYPEI fleet types and other sessions only
            // FLTTYPE. The labels keep their code-table case here.
            if (webContext.IsIntrastateFleet)
            {
                lstCMVFleetType = _iCodeTableQueryService.getAllCodeTable("FLTTYPEI", webContext.UserLanguagePref);
            }
            else
            {
                lstCMVFleetType = _iCodeTableQueryService.getAllCodeTable("FLTTYPE", webContext.UserLanguagePref);
            }
            model.CdTblCMVFleetType = Constants.AppUtil.getSelectListItemsWithCode(lstCMVFleetType, true,"").ToSelectListItems();
            // Because Clear is routed here after a post, clearing ModelState stops the posted
            // values and errors from being shown again on the blank form.
            this.ModelState.Clear();
            return View("VehicleInquiry", model);
        }
        /// <summary>
        /// Leaves the inquiry screen through the shared Quit handling. Both Back and Quit on the
        /// inquiry form arrive here.
        /// </summary>
        [NonAction]
        public ActionResult VehicleInquiry_Quit()
        {
            return Quit();
        }
        #endregion Methods
    }
}
