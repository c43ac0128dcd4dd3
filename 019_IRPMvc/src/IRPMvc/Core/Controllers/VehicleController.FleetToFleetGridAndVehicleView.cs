/*
 * Picks the vehicles that can be moved from one fleet into the session's current fleet on a
 * supplement, and routes requests for the vehicle details page. loadVehiclesGrd finds the fleet
 * whose effective period contains the supplement effective date, runs the supplement and status
 * checks, and stores that fleet in webContext's Old fleet fields. loadVehiclesGrd2 then serves the
 * grid pages as jQuery DataTables JSON, so it must run after loadVehiclesGrd has set those fields.
 * getPageNumberForGivenVehicleDetailsForFTF checks the search criteria that loadVehiclesGrd2 uses
 * for Find. HandleVehicleView dispatches posted buttons or, on first load, calls VehicleView,
 * which rebuilds the page from the encrypted id in the query string.
 */
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard;
using IRPServiceLayer.Standard;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Mvc;
using RMSAgent.Standard;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using Unity;
using System.Xml.Serialization;
using Utility.Standard.Util;
using Utility.Core.Interface;
using Utility.Core.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Newtonsoft.Json;
using System.Net.Http;
using System.IO.Compression;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Vo.Enterprise;

using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Vehicle;
using Utility.Core.Extensions;
using Serilog;
using Utility.Standard.Dto.IRP;

using Microsoft.AspNetCore.Mvc.RazorPages;

using Newtonsoft.Json.Linq;

using Constants = Utility.Standard.Util.Constants;
using StringUtil = Utility.Standard.Util.StringUtil;
using SortDirection = Utility.Standard.Vo.Enterprise.SortDirection;
using Buttons = Utility.Core.Util.Buttons;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;
using System.Text.Encodings.Web;
using Microsoft.Extensions.Configuration.UserSecrets;
using System.Drawing.Imaging;
using System.ComponentModel.Design;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;
using Fees;
using Newtonsoft.Json.Linq;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Timers;
using System.Transactions;
using System.Xml.Serialization;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Vehicle Controller.
    /// </summary>
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Resolves the selected fleet and checks it before any grid page is served. The vehicle
        /// list fetched here only decides whether the list is shown; loadVehiclesGrd2 builds the
        /// rows that are displayed.
        /// </summary>
        private void loadVehiclesGrd(int pageNo, FleetToFleetVehicleSelectionVM fleetToFleetVehicleSelectionVM)
        {

            int recordsMatching = 0;
            // The page size comes from the shared BlockSize setting, so this check fetches pages
            // of the same size as the grid.
            int pageSize = Constants.UtilSettings.BlockSize;
            // errors is shared controller state, so it is cleared first to stop messages from an
            // earlier step blocking this check.
            errors.clear();

            List<VehicleSelectionDto> lstVehicles = new List<VehicleSelectionDto>();
            int accountNbr = Convert.ToInt32(webContext.AccountNumber);
            IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService suppService = _iSupplementQueryService;
            IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService     fleetService = _iFleetQueryService;

            SessionContext context = webContext.ToSessionContext();
            int accountNo = Convert.ToInt32(webContext.AccountNumber);
            // These are the session's current fleet and expiration. The fleet the vehicles come
            // from is resolved further down from the view model's fleet number.
            short fltNbr = webContext.FleetNumber;
            short fltExpYear = webContext.FleetExpCcYy;
            short fltExpMonth = webContext.FleetExpMm;
            // The supplement effective date from the view model decides which record of the
            // selected fleet applies.
            DateTime dtSuppEffDt = StringUtil.ConvertToDateTime(fleetToFleetVehicleSelectionVM.SuppEffectiveDate);
            List<FleetDto> lstFleets = new List<FleetDto>();
            FleetDto fleetDto = new FleetDto();
            // Fetches the fleet records the service returns for the chosen fleet number and
            // account. The loop below keeps the one whose period covers the supplement date.
            lstFleets = fleetService.getFleetDtosbyFleetNbr(Convert.ToInt32(fleetToFleetVehicleSelectionVM.FleetNo), Convert.ToInt32(fleetToFleetVehicleSelectionVM.AccountNo));
            foreach (FleetDto fltObj in lstFleets)
            {
                // The expiration date is assembled from the record's separate year, month and day
                // fields.
                DateTime expDt = new DateTime(fltObj.FltExpYear, fltObj.FltExpMonth, fltObj.FltExpDay);
                // Both ends are inclusive. For example, a record effective 2023-07-01 and expiring
                // 2024-06-30 matches a supplement date of 2024-06-30. If several records match,
                // the last one wins. If none match, fleetDto stays a new FleetDto and its default
                // values are used below.
                if ((fltObj.FltEffDate <= dtSuppEffDt) && (dtSuppEffDt <= expDt))
                {
                    fleetDto = fltObj;
                }
            }
            short suppNbr = webContext.SupplementNbr;
            short fleetNo = fleetDto.FleetNbr;
            short fleetExpMon = fleetDto.FltExpMonth;
            short fleetExpYr = fleetDto.FltExpYear;

            // Saves the resolved fleet in the session. loadVehiclesGrd2 and the Find search read
            // these Old fields as the fleet the vehicles are taken from.
            webContext.OldFleetNumber = fleetDto.FleetNbr;
            webContext.OldFleetExpCcYy = fleetDto.FltExpYear;
            webContext.OldFleetExpMm = fleetDto.FltExpMonth;

            // Collects the supplement service's checks for this fleet number. The number is
            // trimmed before it is converted to a short.
            errors.addAppErrors(suppService.validateForFTF(context, Convert.ToInt16(StringUtil.trimToEmpty(fleetToFleetVehicleSelectionVM.FleetNo))));
            string suppStatCodeString = string.Empty;
            SessionContext sessionContext = new SessionContext();
            sessionContext.setAccountNumber(webContext.AccountNumber);
            sessionContext.setFleetNumber(webContext.OldFleetNumber);
            sessionContext.setFleetExpCcYy(webContext.OldFleetExpCcYy);
            sessionContext.setFleetExpMm(webContext.OldFleetExpMm);
            sessionContext.setSupplementNbr(webContext.SupplementNbr);
            sessionContext.UserLanguagePref = webContext.UserLanguagePref;
            var statusService = _MT_Status_Check;
            // Adds the errors from the status service's ISUP check against the current session
            // context.
            errors.addAppErrors(statusService.getStatusForIRP(webContext.ToSessionContext(), "ISUP"));
            // If either check left an error, the vehicle list and the find row are hidden and no
            // vehicles are queried.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) != null)
            {
                fleetToFleetVehicleSelectionVM.IsDisplayVehicleList = false;
                fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"]= false;

            }
            else
            {
                // The SUS reason code is passed to the query as the exclusion list.
                string[] excludeReason = new string[] { "SUS" };
                // Fetches the first page of vehicles from the resolved fleet, sorted by unit
                // number ascending. recordsMatching receives the total count through ref.
                lstVehicles = _iVehicleQueryService.fetchActiveVehicleForFTF("UNIT_NBR", SortDirection.ASC, accountNbr, fleetNo, fleetExpYr, fleetExpMon, suppNbr, fltNbr, fltExpYear, fltExpMonth, excludeReason, pageNo, pageSize, ref recordsMatching);


                // With no vehicles, the GEN1100 message is added and the find row is hidden.
                // IsDisplayVehicleList keeps whatever value the view model already had.
                if (lstVehicles == null || lstVehicles.Count == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1100));
                    fleetToFleetVehicleSelectionVM.VisiblePropDictionary["findRow"] = false;
                }
                else
                {
                   
                    // At least one vehicle qualifies, so the grid is shown and loadVehiclesGrd2
                    // fills it.
                    fleetToFleetVehicleSelectionVM.IsDisplayVehicleList = true;
                   

                }
            }
        }




        /// <summary>
        /// loads grid using web api. In addition, it validates data too.
        /// </summary>
        /// <param name="param"></param>
        /// <returns>Grid data as JsonResult</returns>
        public ActionResult loadVehiclesGrd2(JQueryDataTableParamModel param)
        {
            // Serves one DataTables page. The source fleet comes from the Old fleet fields that
            // loadVehiclesGrd set, and the target fleet comes from the current session fleet.
            List<VehicleSelectionDto> lstVehicles = new List<VehicleSelectionDto>();
            // This local errors hides the controller's shared field, so messages here go only into
            // this response's errMsg.
            Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();
            string[] excludeReason = new string[] { "SUS" };
            short suppNbr = webContext.SupplementNbr;
            // Here fleetNo is the session's current fleet, which is the opposite of its meaning in
            // loadVehiclesGrd.
            short fleetNo = webContext.FleetNumber;
            short fleetExpYr = webContext.FleetExpCcYy;
            short fleetExpMon = webContext.FleetExpMm;
            int recordsMatching = 0;
            int startIndex = 0;
            int pageSize = Constants.UtilSettings.BlockSize;
            SortDirection direction = SortDirection.ASC;
            string sortingText = string.Empty;
            // The sort helper accepts only these column names, which keeps the sort expression
            // limited to known columns.
            string[] supportedColumns = new string[] { "UNIT_NBR", "VIN_ID", "PLATE_NBR", "VEH_ID" };
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, supportedColumns, out sortingText, out direction);
            // With no sort column from the request, the grid sorts by unit number, the same order
            // loadVehiclesGrd uses.
            if (StringUtil.isBlank(sortingText))
            {
                sortingText = "UNIT_NBR";
            }
 	        // Converts the zero-based start record into a one-based page with integer division.
 	        // For example, with a block size of 25, StartRecordNo 50 gives 50 / 25 + 1 = 3.
 	        int pageNoViewItem = StringUtil.ConvertToInt(this.Request.Form["StartRecordNo"].ToString()) / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            // A blank form value becomes an empty string and a filled one is trimmed. The later
            // empty-string comparisons rely on this.
            string unitNbr = StringUtil.isBlank(this.Request.Form["UnitNo"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["UnitNo"].ToString());
            string vinId = StringUtil.isBlank(this.Request.Form["VIN"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["VIN"].ToString());
            string plateNbr = StringUtil.isBlank(this.Request.Form["PlateNo"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["PlateNo"].ToString());
            Buttons button = Buttons.Proceed;
            // The posted Button value decides whether this request is a Find search or a plain
            // page request.
            Enum.TryParse<Buttons>(StringUtil.isBlank(this.Request.Form["Button"].ToString()) ? string.Empty : StringUtil.trim(this.Request.Form["Button"].ToString()), out button);

            //get the page number for the Given vin and title number
            //also get the list based on above parameters
            if (button == Buttons.Find)
            {
                int prevPageNo = pageNoViewItem;
                string vinOrTitle = "";
                // Checks that exactly one criterion was given and that the vehicle is not already
                // on the supplement. A failure skips the filtered fetch.
                errors.addAppErrors(getPageNumberForGivenVehicleDetailsForFTF(param, unitNbr, vinId, plateNbr, sortingText, direction, ref pageNoViewItem));
                if (Utility.Standard.Util.Constants.AppUtil.extractErrors(errors) == null)
                {
                    // Each later check overwrites the label, so plate takes priority over unit
                    // number and unit number over VIN. Validation allows only one criterion
                    // anyway.
                    if (vinId != "")
                        vinOrTitle = " - VIN: " + vinId;
                    if (unitNbr != "") 
                        vinOrTitle = " - Unit No.: " + unitNbr;
                    if (plateNbr != "") 
                        vinOrTitle = " - Plate: " + plateNbr;
                    lstVehicles = _iVehicleQueryService.fetchActiveVehicleForFTF(sortingText, direction, webContext.AccountNumber, webContext.OldFleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, 
                        suppNbr, fleetNo, fleetExpYr, fleetExpMon, unitNbr, vinId, plateNbr, 
                        excludeReason, param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1, pageSize, ref recordsMatching);
                    // An empty result adds IRPVEH000 with the criterion label appended, such as "
                    // - Plate: ABC1".
                    if (lstVehicles.Count == 0)
                    {
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPVEH000).ToString() + vinOrTitle);
                    }

                }
            }
            // Runs when Find was not pressed, validation failed or the filtered search found
            // nothing, and loads the unfiltered page instead.
            if (lstVehicles.Count == 0) 
                lstVehicles = _iVehicleQueryService.fetchActiveVehicleForFTF(sortingText, direction, webContext.AccountNumber, webContext.OldFleetNumber, webContext.OldFleetExpCcYy, webContext.OldFleetExpMm, suppNbr, fleetNo, fleetExpYr, fleetExpMon, excludeReason, param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1, pageSize, ref recordsMatching);
            // The total stays -1 when the page is empty. Otherwise it is the total that the
            // service reported through ref.
            int iTotalRecords = -1;
            if (lstVehicles.Count > 0)
            {
                iTotalRecords = recordsMatching;
            }
            // This runs whether or not Find was pressed, so any typed criterion narrows the
            // fetched page in memory. The total then becomes the filtered count and the page
            // resets to 1.
            if ((StringUtil.isNotBlank(vinId)
                || StringUtil.isNotBlank(unitNbr)) 
                || StringUtil.isNotBlank(plateNbr))
            {
                if (StringUtil.isNotBlank(vinId))
                {
                    // An exact match against the upper-cased input, so "1hgcm" matches only a
                    // stored "1HGCM". VIN is checked before plate, and plate before unit number.
                    lstVehicles = lstVehicles.Where(a => a.Vin == vinId.ToUpper()).ToList();
                }
                else if (StringUtil.isNotBlank(plateNbr)) 
                {
                    lstVehicles = lstVehicles.Where(a => a.PlateNo == plateNbr.ToUpper()).ToList();
                }
                else if (StringUtil.isNotBlank(unitNbr))
                {
                    lstVehicles = lstVehicles.Where(a => a.UnitNo == unitNbr.ToUpper()).ToList();
                }
                pageNoViewItem = 1;
                iTotalRecords = lstVehicles.Count;

            }

            // Each row is a string array. The first cell is empty, spaces in the unit number
            // become &nbsp;, and the last cell is the "VehicleId#SeqNo" pair encrypted by
            // getCelticEncrypted.
            var result = from t in lstVehicles
                         select new[] { ""
                                , t.UnitNo.ToString().Replace(" ","&nbsp;")
                                , t.Vin.ToString()
                                , t.PlateNo.ToString()
                                , t.TitleNo.ToString()
                                ,_serviceUtil.getCelticEncrypted(t.VehicleId.ToString() + "#" + t.SeqNo.ToString())
                             };

            // The response uses the DataTables fields sEcho, iTotalRecords, iTotalDisplayRecords
            // and aaData. client_side is true when the total exceeds CLIENT_SIDE_MAX_RECORDS, and
            // pageNo and errMsg are extra values for the page's script.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalDisplayRecords = iTotalRecords,
                iTotalRecords = iTotalRecords,
                aaData = result,
                client_side = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                pageNo = pageNoViewItem,
                errMsg = Utility.Standard.Util.Constants.AppUtil.extractString(errors)
            });
        }

        /// <summary>
        /// Validates the given unit number, VIN or plate number and reports a vehicle that is already on the supplement.
        /// </summary>
        /// <returns>errors found while validating the search criteria</returns>
        [NonAction]
        private Utility.Standard.Util.AppErrors getPageNumberForGivenVehicleDetailsForFTF(JQueryDataTableParamModel param, string unitNbr, string vin, string plateNbr, string sortingText, SortDirection dir, ref int pageNo)
        {
            // Builds a new error list, so the caller merges only these results.
            Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();

            // Counts the non-blank criteria after trimming. Zero gives GEN1368, more than one
            // gives IRPVEH007, and exactly one goes on to the supplement lookup.
            int cnt = 0;
            if (Utility.Standard.Util.StringUtil.isNotBlank(StringUtil.trimToEmpty(unitNbr)))
            {
                cnt++;
            }
            if (Utility.Standard.Util.StringUtil.isNotBlank(StringUtil.trimToEmpty(vin)))
            {
                cnt++;
            }
            if (Utility.Standard.Util.StringUtil.isNotBlank(StringUtil.trimToEmpty(plateNbr)))
            {
                cnt++;
            }
            if (cnt == 0)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1368));
            }
            else if (cnt > 1)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH007));
            }
            else
            {
                List<VehicleSelectionDto> lstVehicles = new List<VehicleSelectionDto>();
                string vinOrTitle = "";
                // Builds the same label as loadVehiclesGrd2, and the last non-empty criterion
                // wins.
                if (vin != "")
                    vinOrTitle = " - VIN: " + vin;
                if (unitNbr != "")
                    vinOrTitle = " - Unit No.: " + unitNbr;
                if (plateNbr != "")
                    vinOrTitle = " - Plate: " + plateNbr;

                int accountNbr = Convert.ToInt32(webContext.AccountNumber);
                short fltNbr = webContext.FleetNumber;
                short fltExpYr = webContext.FleetExpCcYy;
                short fltExpMon = webContext.FleetExpMm;
                short suppNbr = webContext.SupplementNbr;
                short fltNbrOld = webContext.OldFleetNumber;
                short fltExpMonOld = webContext.OldFleetExpMm;

                // Looks for the vehicle on the current fleet and supplement, using upper-cased
                // criteria and an empty final argument. Any hit means the vehicle is already
                // there, and IRPVEH245 is reported with the label.
                VehicleSupplementDto[] oVehSupp = _iVehicleQueryService.searchVehicleSupp(accountNbr, fltNbr,fltExpYr,fltExpMon,suppNbr,vin.ToUpper(),plateNbr.ToUpper(),unitNbr.ToUpper(), "" );
                if (oVehSupp != null && oVehSupp.Length > 0)
                {
                   errors.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH245).getMessage() + vinOrTitle));
                }
            }
            return errors;
        }

        /// <summary>
        /// Counts the vehicle records on the current supplement. For example, with three records of
        /// which two have service type AFT, it returns 2 under the RWC function and 3 otherwise.
        /// </summary>
        private int getVehicleCount()
        {
            int cnt = 0;
            VehicleSupplementDto[] oVehSuppDto = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm,webContext.SupplementNbr);
            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.IrpFunction.RWC))
            {
                // The loop condition checks for null, so a null array gives 0 for RWC.
                for (int i = 0; (oVehSuppDto != null) && (i < oVehSuppDto.Length); i++)
                {
                    if (StringUtil.equalsIgnoreCase(oVehSuppDto[i].getSrvcTypeInd(), Constants.RecordAction.AFT))
                    {
                        cnt = cnt + 1;
                    }
                }
            }
            else
            {
                cnt = oVehSuppDto.Length;
            }
            return cnt;
        }

        /// <summary>
        /// Handles the details from the Vehicle inquiry, vehicle detail, vehicle maintenance.
        /// </summary>
        /// <param name="incomingFormCollection"></param>
        /// <returns>ActionResult</returns>
        private ActionResult HandleVehicleView(Microsoft.AspNetCore.Http.IFormCollection incomingFormCollection)
        {
            // Builds a fresh view model with a single US DOT change address at index 0.
            // ParentPropertyName ties that address to its collection, and JurList fills its
            // jurisdiction choices.
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
            vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = nameof(vehicleDetailsVM.UsDotChangeAddress) });
            vehicleDetailsVM.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur( true).ToSelectListItems();

            if (vehicleDetailsVM.ShowHideFieldsDetails == null) vehicleDetailsVM.ShowHideFieldsDetails = new VehicleDetailsVM.ShowHideDetails();
            // Clears model state so that validation results from earlier binding do not reach the
            // view.
            this.ModelState.Clear();
            ActionResult result = null;
            if (IsPostBack)
            {
                // Binds the posted form onto the new model and blocks until binding finishes, so
                // form_button_Name is set before the switch reads it.
                TryUpdateModelAsync<VehicleDetailsVM>(vehicleDetailsVM).GetAwaiter().GetResult();
                // Only Back, Proceed and Quit produce a result. Every other listed button, and any
                // unlisted value, leaves result null.
                switch (vehicleDetailsVM.form_button_Name)
                {
                    case Buttons.AddContact:
                        break;
                    case Buttons.Back:
                        result = VehicleView_Back(vehicleDetailsVM,incomingFormCollection);
                        break;
                    case Buttons.Cancel:
                        break;
                    case Buttons.ContactSelect:
                        break;
                    case Buttons.EditContact:
                        break;
                    case Buttons.EditZip:
                        break;
                    case Buttons.Fees:
                        break;
                    case Buttons.Proceed:
                        result = VehicleView_Proceed(vehicleDetailsVM,incomingFormCollection);
                        break;
                    case Buttons.Quit:
                        result = vehicleDetails_Quit();
                        break;
                    case Buttons.Email:
                        break;
                    case Buttons.Find:
                        break;
                    case Buttons.Print:
                        break;
                    case Buttons.RowChecked:
                        break;
                    case Buttons.RowOperation:
                        break;
                    case Buttons.Save:
                        break;
                    case Buttons.FTP:
                        break;
                    case Buttons.Delete:
                        break;
                    case Buttons.ConfirmDelete:
                        break;
                    case Buttons.Next:
                        break;
                }
            }
            else
            {
                // On a first load there is no posted button, so the page is built from the query
                // string.
                result = VehicleView(vehicleDetailsVM);
            }
            return result;
        }


        /// <summary>
        /// Loads the vehicle details page and formats the zip codes of its addresses.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        public ActionResult VehicleView(VehicleDetailsVM vehicleDetailsVM)
        {
            // Fills the model from the query-string id first, so the zip codes formatted below are
            // the loaded ones.
            VehicleView_Load(vehicleDetailsVM);

            // Indexes the first US DOT address without a check, so the caller must have added it,
            // as HandleVehicleView does.
            vehicleDetailsVM.UsDotChangeAddress[0].Zip = (Constants.AppUtil.convertZipCode(vehicleDetailsVM.UsDotChangeAddress[0].Zip, vehicleDetailsVM.UsDotChangeAddress[0].Jur));


            // The domicile zip is formatted only when the list exists and its first zip is
            // non-blank.
            if (vehicleDetailsVM.DomicileAddress != null && StringUtil.isNotBlank(vehicleDetailsVM.DomicileAddress[0].Zip))
            {
                vehicleDetailsVM.DomicileAddress[0].Zip = (Constants.AppUtil.convertZipCode(vehicleDetailsVM.DomicileAddress[0].Zip, vehicleDetailsVM.DomicileAddress[0].Jur));

            }


            return View(ControllerConstants.DisplayPage.Vtr229.ToString(), vehicleDetailsVM);
        }


        /// <summary>
        /// Decrypts the id query parameter and splits it on CmndStrSep. The first part names the
        /// page, and each page type reads the remaining parts at fixed positions.
        /// </summary>
        public void VehicleView_Load(VehicleDetailsVM vehicleDetailsVM)
        {

            string queryStringId = Constants.AppUtil.getQueryStringValue("id");
            string queryStringSearch = Constants.AppUtil.getQueryStringValue("search");
            if (StringUtil.isNotBlank(queryStringId))
            {
                string decryptedText = _serviceUtil.getCelticDecryptionForUrl(queryStringId);
                // The number of parts is not checked. Every branch indexes up to part 6 or 7, so
                // the token must carry at least that many parts.
                string[] strCelticDecryption = decryptedText.Split(Constants.CmndStrSep, StringSplitOptions.None);

                if (strCelticDecryption != null && strCelticDecryption.Length > 0)
                {
                    //Vehicle Inquiry Details
                    if (strCelticDecryption[0].Trim().Equals(ControllerConstants.DisplayPage.VehicleInquiry.ToString()))
                    {
                        vehicleDetailsVM.IrpFunction = ControllerConstants.DisplayPage.VehicleInquiry.ToString();
                        vehicleDetailsVM.AccountNo = strCelticDecryption[1];
                        // The fleet number is padded to three digits, so "7" becomes "007". This
                        // part must be numeric or Convert.ToInt32 throws.
                        vehicleDetailsVM.FleetNo = (Convert.ToInt32(strCelticDecryption[2])).ToString("000");
                        vehicleDetailsVM.ExpirationYear = strCelticDecryption[3];
                        vehicleDetailsVM.SupplementNo = strCelticDecryption[4];
                        // Part 5 is skipped. The month is at 6 and the vehicle id at 7, while year
                        // and supplement are at 3 and 4.
                        vehicleDetailsVM.ExpirationMonth = strCelticDecryption[6];
                        vehicleDetailsVM.VehicleIdTxt = strCelticDecryption[7];
                        if (!StringUtil.equalsIgnoreCase(strCelticDecryption[0], "History"))
                        {
                            filVehicleInqiry(vehicleDetailsVM);
                        }
                        showHideDetailsForVehicleView(vehicleDetailsVM, vehicleDetailsVM.IrpFunction);
                    }
                    //Vehicle Transaction Inquiry
                    else if (strCelticDecryption[0].Trim().Equals(ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString()))
                    {
                        vehicleDetailsVM.IrpFunction = ControllerConstants.DisplayPage.VehicleTransactionInquiry.ToString();
                        vehicleDetailsVM.AccountNo = strCelticDecryption[1];
                        vehicleDetailsVM.FleetNo = (Convert.ToInt32(strCelticDecryption[2])).ToString("000");
                        // The transaction inquiry layout differs: month is at 3, year at 4,
                        // supplement at 5 and the vehicle id at 6, which passes through
                        // ConvertToInt before being stored as text.
                        vehicleDetailsVM.ExpirationMonth = strCelticDecryption[3];
                        vehicleDetailsVM.ExpirationYear = strCelticDecryption[4];
                        vehicleDetailsVM.SupplementNo = strCelticDecryption[5];
                        int vehicleId = StringUtil.ConvertToInt(strCelticDecryption[6]);
                        vehicleDetailsVM.VehicleIdTxt = vehicleId.ToString();
                        if (!StringUtil.equalsIgnoreCase(strCelticDecryption[1], "History"))
                        {
                            filVehicleInqiry(vehicleDetailsVM);
                            showHideDetailsForVehicleView(vehicleDetailsVM, vehicleDetailsVM.IrpFunction);
                        }
                    }
                    //Vehicle Maintenance
                    else if (strCelticDecryption[0].Trim().Equals(ControllerConstants.DisplayPage.VehicleMaintenance.ToString()))
                    {
                        vehicleDetailsVM.IrpFunction = ControllerConstants.DisplayPage.VehicleMaintenance.ToString();
                        // Only the maintenance branch writes the page name to the session's
                        // SupplementDesc. It also sets the show/hide flags before filling the
                        // details, the reverse of the other branches.
                        webContext.SupplementDesc = ControllerConstants.DisplayPage.VehicleMaintenance.ToString();
                        vehicleDetailsVM.AccountNo = strCelticDecryption[1];
                        vehicleDetailsVM.FleetNo = (Convert.ToInt32(strCelticDecryption[2])).ToString("000");
                        vehicleDetailsVM.ExpirationYear = strCelticDecryption[3];
                        vehicleDetailsVM.SupplementNo = strCelticDecryption[4];
                        vehicleDetailsVM.ExpirationMonth = strCelticDecryption[6];
                        vehicleDetailsVM.VehicleIdTxt = strCelticDecryption[7];
                        showHideDetailsForVehicleView(vehicleDetailsVM, vehicleDetailsVM.IrpFunction);
                        fillVehicleMaintenanceDetails(vehicleDetailsVM);
                    }
                    //USDOT Inquiry
                    else if (strCelticDecryption[0].Trim().Equals(ControllerConstants.DisplayPage.USDOTInquiry.ToString()))
                    {
                        vehicleDetailsVM.IrpFunction = ControllerConstants.DisplayPage.USDOTInquiry.ToString();
                        vehicleDetailsVM.AccountNo = strCelticDecryption[1];
                        // The USDOT and cab card fail branches store the fleet number exactly as
                        // it appears in the token, without padding.
                        vehicleDetailsVM.FleetNo = strCelticDecryption[2];
                        vehicleDetailsVM.ExpirationYear = strCelticDecryption[3];
                        vehicleDetailsVM.SupplementNo = strCelticDecryption[4];
                        vehicleDetailsVM.ExpirationMonth = strCelticDecryption[6];
                        vehicleDetailsVM.VehicleIdTxt = strCelticDecryption[7];
                        vehicleDetailsVM.InquiryPageHraderRightSide = Utility.Standard.Resources.AppResources.hdrVehicleUSDotInquiry;
                        showHideDetailsForVehicleView(vehicleDetailsVM, vehicleDetailsVM.IrpFunction);
                        if (!StringUtil.equalsIgnoreCase(strCelticDecryption[0], "History"))
                        {
                            filVehicleInqiry(vehicleDetailsVM);
                        }
                    }
                    //CabCardFail
                    else if (strCelticDecryption[0].Trim().Equals(ControllerConstants.DisplayPage.CabCardFailInquiry.ToString()))
                    {
                        vehicleDetailsVM.IrpFunction = ControllerConstants.DisplayPage.CabCardFailInquiry.ToString();
                        vehicleDetailsVM.AccountNo = strCelticDecryption[1];
                        vehicleDetailsVM.FleetNo = strCelticDecryption[2];
                        vehicleDetailsVM.ExpirationYear = strCelticDecryption[3];
                        vehicleDetailsVM.SupplementNo = strCelticDecryption[4];
                        vehicleDetailsVM.ExpirationMonth = strCelticDecryption[6];
                        vehicleDetailsVM.VehicleIdTxt = strCelticDecryption[7];
                        // The cab card fail branch always fills the inquiry details, with no
                        // History check.
                        vehicleDetailsVM.InquiryPageHraderRightSide = Utility.Standard.Resources.AppResources.hdrVehicleCabCardFailInquiry;
                        showHideDetailsForVehicleView(vehicleDetailsVM, vehicleDetailsVM.IrpFunction);

                        filVehicleInqiry(vehicleDetailsVM);
                    }
                }
            }
        }


        /// <summary>
        /// Rebinds the posted vehicle details and redirects to the request processing action.
        /// </summary>
        /// <param name="mdlVehicleInquiryDetails"></param>
        [NonAction]
        public ActionResult VehicleView_Proceed(VehicleDetailsVM mdlVehicleInquiryDetails, Microsoft.AspNetCore.Http.IFormCollection incomingFormCollection)
        {
            // Builds a new model with one US DOT address and its jurisdiction list, then binds the
            // posted form onto it. The parameters passed in are not read.
            VehicleDetailsVM vehicleDetailsVM = new VehicleDetailsVM();
            if (vehicleDetailsVM.UsDotChangeAddress == null)
            {
                vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
                vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM { index = 0, ParentPropertyName = nameof(vehicleDetailsVM.UsDotChangeAddress) });
            }


            vehicleDetailsVM.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur( true).ToSelectListItems();
            TryUpdateModelAsync<VehicleDetailsVM>(vehicleDetailsVM).GetAwaiter().GetResult();
            // Redirects to VEHICLE's ProcessRequest with the VehicleDetails page and the bound
            // model as route values.
            return RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VehicleDetails, field2 = vehicleDetailsVM });
        }
    }

}
