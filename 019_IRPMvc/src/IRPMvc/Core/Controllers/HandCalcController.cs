/*
 * Serves the hand-calculation screens. An input page turns a fleet supplement's key into a vehicle
 * pick list, and a details page lays out the fee log for the chosen vehicle, one jurisdiction at a
 * time. ProcessRequest routes each display page to a handler. The handler binds a fresh
 * HandCalculatorVM from the request and, on postback, branches on the button named in
 * form_button_Name. Data comes from a new MCSFeeDriverSql built on the configured CD_DB and
 * TRANS_DB settings, plus the supplement query service. GenerateTable turns the fee log records
 * into flat header and value rows, then groups them into sections for the view. The fleet key
 * travels in the model between posts (account, fleet, expiration year and month, supplement), and
 * each step rebuilds its queries from those fields.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.log;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Controllers;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.HandCalculator;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
using Constants = Utility.Standard.Util.Constants;


namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// All page handling here starts from the ProcessRequest override. The handler methods carry
    /// [NonAction], so none of them, including the public HandleHandCalcNew, is routed as an action
    /// of its own.
    /// </summary>
    [SecurityURlCopyValidate("HandCalcInput")]
    public class HandCalcController  : BaseController
    {
        /// <summary>
        /// Writes the Excel hand log in ExportToExcel.
        /// </summary>
        private readonly HandLogReport _handLogReport;
        /// <summary>
        /// Looks up the supplement whose type indicator and date feed GenerateTable.
        /// </summary>
        private readonly ISupplementQueryService _iSupplementQueryService;
        /// <summary>
        /// Used in HandCalcLoad to decrypt the query-string values of the fleet key.
        /// </summary>
        private readonly ServiceUtil _serviceUtil;
        /// <summary>
        /// Supplies the CD_DB and TRANS_DB settings that each MCSFeeDriverSql is built with.
        /// </summary>
        private readonly IUtilSettings _UtilSettings;
		/// <summary>
		/// Copies application errors into ModelState and produces the report URL for the Excel
		/// export.
		/// </summary>
		private readonly ICoreUtil _CoreUtil;
		/// <summary>
		/// Shared by all instances; used only to record a failure to read the fee library's
		/// version.
		/// </summary>
		private static readonly AppLogger logger = new AppLogger(typeof(HandCalcController));

		/// <summary>
		/// Most dependencies are passed straight to BaseController; only the five stored below are
		/// used by this class itself.
		/// </summary>
		public HandCalcController(HandLogReport handLogReport, ISupplementQueryService iSupplementQueryService, ServiceUtil serviceUtil, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IAppUtil appUtil, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _serviceUtil = serviceUtil;
            _UtilSettings = utilSettings;
			_CoreUtil = coreUtil;
			_iSupplementQueryService = iSupplementQueryService;
            _handLogReport = handLogReport;
        }

        /// <summary>
        /// Fixed controller name, exposed statically so it can be read without an instance.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "HandCalc";
            }
        }

        /// <summary>
        /// Routes a display page to its handler. Pages other than the three listed return null, as
        /// does any handler branch that leaves its result unset.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult retVal = null;
            switch (displayPage)
            {
                case DisplayPage.HandCalCInput:
                case DisplayPage.HandCalculation:   // the payment page's hand calculation link (HandCalPoppupScript) names the input page so
                    retVal = HandleHandCalCInput();
                    break;
                case DisplayPage.HandCalcNew:
                    retVal = HandleHandCalcNew();
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Handles the input page. It binds a fresh model from the request, fills the fleet key on
        /// first load, and on postback acts on the pressed button.
        /// </summary>
        [NonAction]
        private ActionResult HandleHandCalCInput()
        {
            HandCalculatorVM model = new HandCalculatorVM();
            ActionResult retVal = null;
            // Blocks until model binding finishes. The binding result is ignored, so fields that
            // fail to bind keep the values a new model starts with.
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case (Buttons.OnClickBtnProceed):
                        retVal = HandCalcProceed(model);
                        break;
                    // Cancel leaves retVal null, the same result as an unknown button.
                    case (Buttons.OnClickBtnCancel):
                        break;
                    default:
                        retVal = (ActionResult)null;
                        break;
                }
            }
            else
            {
                retVal = HandCalcLoad(model);
            }
            return retVal;
        }

        /// <summary>
        /// An AccountNo of 0 means the account did not arrive in the bound model, so the whole
        /// fleet key is taken from the query string instead, each value decrypted and converted.
        /// The input page is shown either way.
        /// </summary>
        [NonAction]
        private ActionResult HandCalcLoad(HandCalculatorVM model)
        {
            if (model.AccountNo == 0)
            {
                model.AccountNo = StringUtil.ConvertToInt(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("CAN")));
                model.FleetNbr = StringUtil.ConvertToShort(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("FLNO")));
                model.FltExpYear = StringUtil.ConvertToShort(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("EXPCCYY")));
                model.FltExpMonth = StringUtil.ConvertToShort(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("EXPMM")));
                model.SupplementNo = StringUtil.ConvertToShort(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("SUPPNO")));
                return View("~/Views/HandCalculator/HandCalcInput.cshtml", model);
            }
            else
            {
                return View("~/Views/HandCalculator/HandCalcInput.cshtml", model);
            }
        }

        /// <summary>
        /// Fills the vehicle drop-down for the fleet key held in the model and turns on the
        /// calculation query panel, then redisplays the input page.
        /// </summary>
        [NonAction]
        private ActionResult HandCalcProceed(HandCalculatorVM model)
        {
            // Clearing ModelState makes the view render the model's values rather than the posted
            // ones, and drops errors left from binding.
            ModelState.Clear();
            HandCalcJurisVinDAORequest handCalcJurisVinDAORequest = new HandCalcJurisVinDAORequest();
            handCalcJurisVinDAORequest.setCarrierAcctNumber(model.AccountNo);
            handCalcJurisVinDAORequest.setFleetExpCCYY(model.FltExpYear);
            handCalcJurisVinDAORequest.setFleetExpMM(model.FltExpMonth);
            handCalcJurisVinDAORequest.setFleetNumber(model.FleetNbr);
            handCalcJurisVinDAORequest.setSupplementNumber(model.SupplementNo);
            // A new driver is created on every call; HandCalcProceed and GenerateTable each build
            // their own.
            MCSFeeDriverSql driver = new MCSFeeDriverSql(this._UtilSettings.CD_DB, this._UtilSettings.TRANS_DB);
            HandCalcJurisVinDAOResponse handCalcJurisVinDAOResponse = driver.getHandCalcJurisVinInfo(handCalcJurisVinDAORequest);
            // The vehicle list from the first query is passed on to getVinMapping, whose map
            // becomes the options shown.
            List<string> vehiclesList = handCalcJurisVinDAOResponse.getVehiclesList();

            Dictionary<int, string> vinMap = driver.getVinMapping(model.AccountNo, model.FleetNbr, model.FltExpYear, model.FltExpMonth, model.SupplementNo, vehiclesList);
            model.SelVehList = new List<SelectListItem>();
            // Each entry becomes an option whose text is the map value and whose value is the
            // integer key as a string. For example, entry {7, "ABC"} gives Text "ABC" and Value
            // "7".
            foreach (var vin in vinMap)
            {
                SelectListItem item = new SelectListItem();
                item.Text = vin.Value;
                item.Value = vin.Key.ToString();
                model.SelVehList.Add(item);
            }
            // Apart from the filled list, this flag is the only difference from the first-load
            // rendering of the same view.
            model.ShowCalcQueryPanel = true;
			return View("~/Views/HandCalculator/HandCalcInput.cshtml", model);
        }

        /// <summary>
        /// Handles the details page with the same bind-then-branch pattern as the input page. A
        /// plain GET goes straight to the calculation, so the request must already carry the fleet
        /// key and SelectedVehicle; otherwise the vehicle check sends the user back to the input
        /// page.
        /// </summary>
        [NonAction]
        public ActionResult HandleHandCalcNew()
        {
            HandCalculatorVM model = new HandCalculatorVM();
            ActionResult retVal = null;
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case (Buttons.OnClickBtnProceed):
                        retVal = HandCalcNew(model);
                        break;
                    // Export writes the file first, then redisplays the details with a rebuilt
                    // table.
                    case (Buttons.OnClickBtnExportToExcel):
                        retVal = ExportToExcel(model);
                        break;
                    // Back rebuilds the vehicle list and returns to the input page.
                    case (Buttons.OnClCkBtnHandCalcNewBack):
                        retVal = HandCalcNew_Back(model);
                        break;
                    default:
                        retVal = (ActionResult)null;
                        break;
                }
            }
            else
            {
                retVal = HandCalcNew(model);
            }
            return retVal;
        }

        /// <summary>
        /// Reuses HandCalcProceed, so going back re-queries the vehicles rather than restoring an
        /// earlier list.
        /// </summary>
        [NonAction]
        private ActionResult HandCalcNew_Back(HandCalculatorVM model)
        {
            return HandCalcProceed(model);
        }

        /// <summary>
        /// Checks that a vehicle was chosen, records the fee library's product version on the
        /// model, builds the table, and shows the jurisdiction details page.
        /// </summary>
        [NonAction]
        private ActionResult HandCalcNew(HandCalculatorVM model)
        {
            // Without a vehicle, ModelState is cleared and replaced by the single required-vehicle
            // error before the input page is redisplayed. The vehicle list is not re-queried on
            // this path.
            if (string.IsNullOrEmpty(model.SelectedVehicle))
            {
                ModelState.Clear();
                AppErrors apperrors = new AppErrors();
                apperrors.addAppError(new AppError { IsError = true, Message = "Vehicle is required." });
                this._CoreUtil.setModelErrors(apperrors, ModelState);
                return View("~/Views/HandCalculator/HandCalcInput.cshtml", model);
            }
            else
            {
                // Starts empty so the catch block can log whatever path was found before a
                // failure.
                var feeDLLLocation = string.Empty;
                try
                {
                    // The version is read from the version resource of the file that holds the
                    // assembly defining FeeDriver. ProductVersion can differ from the assembly
                    // version.
                    feeDLLLocation = System.Reflection.Assembly.GetAssembly(typeof(FeeDriver)).Location;
                    var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(feeDLLLocation);
                    var fileVersion = versionInfo.ProductVersion;
                    model.FeeDllVersion = fileVersion;
                }
                catch (System.Exception)
                {
                    // Any failure in the lookup sets the fixed "1.0" and logs the path. That path
                    // is empty if the failure came before Location returned.
                    model.FeeDllVersion = "1.0";
                    logger.fatal("fee dll path:" + feeDLLLocation);
                }
                // GenerateTable runs only after the vehicle check, because it sends
                // SelectedVehicle as the VIN in every per-jurisdiction query.
                GenerateTable(model);
				return View("~/Views/HandCalculator/HandCalcJurDetails.cshtml", model);
            }
        }

        /// <summary>
        /// Writes the hand log workbook to a per-request path, passes the resulting report URL to
        /// the page through ViewBag.JavaScript, and redisplays the details with a freshly built
        /// table.
        /// </summary>
        [NonAction]
        private ActionResult ExportToExcel(HandCalculatorVM model)
        {
            var excelPath = SetExcelFileName(model, Constants.IrpSettings.HandLogTempFilePath);
            // The workbook is built from the posted model through toHandCalculatorVo. The table
            // for this request is generated only afterwards, in returnHandCalcNew.
            _handLogReport.getExcel(model.toHandCalculatorVo(), excelPath);
            //get the report path information and pass it to javascript for the generated excel hand log
            System.IO.FileInfo fi = new System.IO.FileInfo(excelPath);
            string printUrl;
            // The file path is resolved to its full form before being handed over; the report URL
            // comes back through printUrl.
            this._CoreUtil.ShowOrPrintReport(fi.FullName, "Hand Log Report", @"D", Utility.Standard.Util.Constants.UtilSettings.AppUrl, out printUrl, this.webContext, null);
            // ViewBag.JavaScript carries the report URL to the rendered details page.
            this.ViewBag.JavaScript = printUrl;
            return returnHandCalcNew(model);
        }

        /// <summary>
        /// Builds the output path in tempPath's directory. The name is the template's base name,
        /// then account, fleet, expiration year, expiration month, supplement, a millisecond
        /// timestamp and the user id, joined by underscores, then the template's extension. For
        /// template "Log.xlsx", account 100, fleet 2 and supplement 3, the name is
        /// "Log_100_2_&lt;year&gt;_&lt;month&gt;_3_&lt;timestamp&gt;_&lt;user&gt;.xlsx".
        /// </summary>
        private string SetExcelFileName(HandCalculatorVM model, string tempPath)
        {
            // With no session context the user part is empty, so the name ends in an underscore
            // just before the extension.
            SessionContext retVal = this.webContext.ToSessionContext();

            return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(tempPath),
                    string.Format("{0}_{1}_{2}_{3}_{4}_{5}_{6}_{7}{8}",
                            System.IO.Path.GetFileNameWithoutExtension(tempPath),
                            model.AccountNo,
                            model.FleetNbr,
                            model.FltExpYear,
                            model.FltExpMonth,
                            model.SupplementNo,
                            DateTime.Now.ToString("MM.dd.yyyy.hh.mm.ss.fff"),
                            retVal == null ? string.Empty : retVal.UserId,
                            System.IO.Path.GetExtension(tempPath)));
        }

        /// <summary>
        /// Shared finish for the export path: it rebuilds the table and shows the details view,
        /// like HandCalcNew's success branch but without the version lookup or the vehicle check.
        /// </summary>
        [NonAction]
        private ActionResult returnHandCalcNew(HandCalculatorVM model)
        {
            GenerateTable(model);
            return View("~/Views/HandCalculator/HandCalcJurDetails.cshtml", model);
        }

        /// <summary>
        /// Builds the details page content in two passes. The first loop queries the fee log once
        /// per jurisdiction and appends flat rows, with IsHeader marking section titles and
        /// IsFinalRow marking totals; fleet and vehicle rows come only with the first jurisdiction.
        /// The second loop folds the flat rows into HandCalcSections, each header collecting the
        /// rows that follow it.
        /// </summary>
        private void GenerateTable(HandCalculatorVM model)
        {
            HandCalcJurisVinDAORequest handCalcJurisVinDAORequest = new HandCalcJurisVinDAORequest();
            handCalcJurisVinDAORequest.setCarrierAcctNumber(model.AccountNo);
            handCalcJurisVinDAORequest.setFleetExpCCYY(model.FltExpYear);
            handCalcJurisVinDAORequest.setFleetExpMM(model.FltExpMonth);
            handCalcJurisVinDAORequest.setFleetNumber(model.FleetNbr);
            handCalcJurisVinDAORequest.setSupplementNumber(model.SupplementNo);
            MCSFeeDriverSql driver = new MCSFeeDriverSql(this._UtilSettings.CD_DB, this._UtilSettings.TRANS_DB);
            HandCalcJurisVinDAOResponse handCalcJurisVinDAOResponse = driver.getHandCalcJurisVinInfo(handCalcJurisVinDAORequest);
            // Jurisdictions come from the same fleet-key query that HandCalcProceed uses for
            // vehicles. With an empty list, no rows and no sections are produced.
            List<string> jurisdictionList = handCalcJurisVinDAOResponse.getJurisdictionList();
            string jurisdiction = (string)null;
            string vehicleId = model.SelectedVehicle;
            List<LogRecordEntry> handCalcLogRecords = (List<LogRecordEntry>)null;
            HandCalcDAORequest handCalcDaoRequest = (HandCalcDAORequest)null;
            // Fetched once for all jurisdictions. It may be null, in which case SupplementType is
            // null and the renewal date row is skipped.
            var supplement = _iSupplementQueryService.getSupplement(model.AccountNo, model.FleetNbr, model.FltExpYear, model.FltExpMonth, model.SupplementNo);
            model.SupplementType = supplement?.SuppTypeInd;
            model.HandCalcSectionVMList = new List<HandCalcSectionVM>();
            List<HandCalcSectionVM> sectionRows = new List<HandCalcSectionVM>();
            for (int index = 0; index < jurisdictionList.Count; ++index)
            {
                jurisdiction = jurisdictionList[index].ToString();
                // A new request per jurisdiction. The casts show the fleet-key setters belong to
                // HandCalcJurisVinDAORequest, which this request type extends; the jurisdiction
                // and the selected vehicle as VIN are added on top.
                handCalcDaoRequest = new HandCalcDAORequest();
                ((HandCalcJurisVinDAORequest)handCalcDaoRequest).setCarrierAcctNumber(model.AccountNo);
                ((HandCalcJurisVinDAORequest)handCalcDaoRequest).setFleetExpCCYY(model.FltExpYear);
                ((HandCalcJurisVinDAORequest)handCalcDaoRequest).setFleetExpMM(model.FltExpMonth);
                ((HandCalcJurisVinDAORequest)handCalcDaoRequest).setFleetNumber(model.FleetNbr);
                ((HandCalcJurisVinDAORequest)handCalcDaoRequest).setSupplementNumber(model.SupplementNo);
                handCalcDaoRequest.setJuris(jurisdiction);
                handCalcDaoRequest.setVin(vehicleId);
                handCalcLogRecords = driver.getHandCalcLogRecords(handCalcDaoRequest);
                // The log records are split three ways: account-level into records1, fee-level
                // into records2 and vehicle-level into records3.
                List<LogRecordEntry> records1 = HandLogViewUtil.getRecords(handCalcLogRecords, HandCalcKeys.ACCOUNT_LEVEL);
                List<LogRecordEntry> records2 = HandLogViewUtil.getRecords(handCalcLogRecords, HandCalcKeys.FEE_LEVEL);
                List<LogRecordEntry> records3 = HandLogViewUtil.getRecords(handCalcLogRecords, HandCalcKeys.VEHICLE_LEVEL);
                // Index 0 only: the account, fleet and vehicle blocks are taken from the first
                // jurisdiction's records and are not repeated for later ones.
                if (index == 0)
                {
                    // Another header follows this one straight away, so it collects no rows and
                    // the grouping pass below leaves it out of HandCalcSections.
                    sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(AppResources.hdrAccountDetails, "")));
                    sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(AppResources.hdrNewFleetDetails, string.Empty)));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblAccountNo, model.AccountNo.ToString())));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFleetNumber, model.FleetNbr.ToString())));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFleetExpirationYear, model.FltExpYear.ToString())));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFleetExpirationMonth, model.FltExpMonth.ToString())));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblSupplementNumber, model.SupplementNo.ToString())));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblCLRSupplementType, HandLogViewUtil.get(records1, HandCalcKeys.SUPPLEMENT_TYPE))));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFeeCompType, HandLogViewUtil.get(records1, HandCalcKeys.IMPLEMENTATION_TYPE))));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblCarrierType, HandLogViewUtil.get(records1, HandCalcKeys.NEW_CARRIERTYPE))));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblCommodityClass, HandLogViewUtil.get(records1, HandCalcKeys.NEW_COMMADITYCLASS))));
                    sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblExchRate, HandLogViewUtil.get(records1, HandCalcKeys.EXCHANGE_RATE))));
                    if (supplement != null)
                    {
                        // The renewal effective date row is added only for supplement type "RWC",
                        // compared without regard to case.
                        if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "RWC"))
                        {
                            sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblRenewalFeeEffectiveDate, Utility.Standard.Util.StringUtil.DateToString(supplement.AAVTSmartDt))));
                        }
                    }
                    string oldFleetExists = HandLogViewUtil.get(records1, HandCalcKeys.OLD_FLEET_EXISTS);
                    // Exact, case-sensitive match on "YES".
                    if ("YES".Equals(oldFleetExists))
                    {
                        sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(AppResources.lblOldFleetDetails, string.Empty)));
                        // Taken together, the two checks add the old fleet number, year, month and
                        // supplement rows only when the implementation type starts with
                        // FLEET_TRANSFER and the supplement type is not CHANGE_CARRIER_TYPE.
                        if (SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(records1, HandCalcKeys.SUPPLEMENT_TYPE)) || HandLogViewUtil.get(records1, HandCalcKeys.IMPLEMENTATION_TYPE).StartsWith(SupplementServiceTypes.FLEET_TRANSFER))
                        {
                            if (!SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(records1, HandCalcKeys.SUPPLEMENT_TYPE)))
                            {
                                sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblOldFleetNo, HandLogViewUtil.get(records1, HandCalcKeys.OLD_FLEETNUMBER))));
                                sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblOldFleetExpYear, HandLogViewUtil.get(records1, HandCalcKeys.OLD_REGYEAR))));
                                sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblOldFleetExpMonth, HandLogViewUtil.get(records1, HandCalcKeys.OLD_REGMONTH))));
                                sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblOldSuppNo, HandLogViewUtil.get(records1, HandCalcKeys.OLD_SUPPLEMENTNUMBER))));
                            }
                        }
                        // Old carrier type and commodity class appear whenever an old fleet
                        // exists, whatever the supplement type.
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblOldCarrierType, HandLogViewUtil.get(records1, HandCalcKeys.OLD_CARRIERTYPE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblOldCommodityClass, HandLogViewUtil.get(records1, HandCalcKeys.OLD_COMMADITYCLASS))));
                    }
                    // Throughout this method, a value of "&nbsp;" from HandLogViewUtil.get is
                    // treated as absent. A vehicle block is added only when its vehicle id has a
                    // value.
                    if (!"&nbsp;".Equals(HandLogViewUtil.get(records3, HandCalcKeys.NEW_VEHICLEID)) && index == 0)
                    {
                        sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(AppResources.lblNewVehInfo, string.Empty)));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblVehicleId, HandLogViewUtil.get(records3, HandCalcKeys.NEW_VEHICLEID))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblVin, HandLogViewUtil.get(records3, HandCalcKeys.NEW_VIN))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblServiceType, HandLogViewUtil.get(records3, HandCalcKeys.SERVICE_TYPE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblModelYear, HandLogViewUtil.get(records3, HandCalcKeys.NEW_MODELYEAR))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblUnladenWeight, HandLogViewUtil.get(records3, HandCalcKeys.NEW_UNLADENWEIGHT))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFactoryPrice, HandLogViewUtil.get(records3, HandCalcKeys.NEW_FACTORYPRICE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblAxles, HandLogViewUtil.get(records3, HandCalcKeys.NEW_AXELS))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblCombineAxles, HandLogViewUtil.get(records3, HandCalcKeys.NEW_COMBINED_AXELS))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblNoOfSeats, HandLogViewUtil.get(records3, HandCalcKeys.NEW_SEATS))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblEffectiveDate, HandLogViewUtil.get(records3, HandCalcKeys.NEW_FEECOMPUTATIONDATE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFuelType, HandLogViewUtil.get(records3, HandCalcKeys.NEW_FUELTYPE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblVehicleType, HandLogViewUtil.get(records3, HandCalcKeys.NEW_VEHICLETYPE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblWeightGroupNo, HandLogViewUtil.get(records3, HandCalcKeys.NEW_WEIGHTGROUPNUMBER))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblPurchaseDate, HandLogViewUtil.get(records3, HandCalcKeys.NEW_PURCHASEDATE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblNoOfMonths, HandLogViewUtil.get(records3, HandCalcKeys.NEW_MONTHS))));
                    }
                    // The old vehicle block is built the same way from the OLD_ keys; either
                    // vehicle block can appear without the other.
                    if (!"&nbsp;".Equals(HandLogViewUtil.get(records3, HandCalcKeys.OLD_VEHICLEID)) && index == 0)
                    {
                        sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(AppResources.hdrOldVehInfo, string.Empty)));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblVehicleId, HandLogViewUtil.get(records3, HandCalcKeys.OLD_VEHICLEID))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblVin, HandLogViewUtil.get(records3, HandCalcKeys.OLD_VIN))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblModelYear, HandLogViewUtil.get(records3, HandCalcKeys.OLD_MODELYEAR))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblUnladenWgt, HandLogViewUtil.get(records3, HandCalcKeys.OLD_UNLADENWEIGHT))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFactoryPrice, HandLogViewUtil.get(records3, HandCalcKeys.OLD_FACTORYPRICE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblAxles, HandLogViewUtil.get(records3, HandCalcKeys.OLD_AXELS))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblCombineAxles, HandLogViewUtil.get(records3, HandCalcKeys.OLD_COMBINED_AXELS))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblNoOfSeats, HandLogViewUtil.get(records3, HandCalcKeys.OLD_SEATS))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblEffectiveDate, HandLogViewUtil.get(records3, HandCalcKeys.OLD_FEECOMPUTATIONDATE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblFuelType, HandLogViewUtil.get(records3, HandCalcKeys.OLD_FUELTYPE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblVehType, HandLogViewUtil.get(records3, HandCalcKeys.OLD_VEHICLETYPE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblWeightGroupNo, HandLogViewUtil.get(records3, HandCalcKeys.OLD_WEIGHTGROUPNUMBER))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblPurchaseDate, HandLogViewUtil.get(records3, HandCalcKeys.OLD_PURCHASEDATE))));
                        sectionRows.Add(this.createRow(false, false, new KeyValuePair<string, string>(AppResources.lblNoOfMonths, HandLogViewUtil.get(records3, HandCalcKeys.OLD_MONTHS))));
                    }
                }
                // Per-jurisdiction fee sections start here and run for every index. New fee
                // details need a new vehicle id, and each fee-level record gives one row through
                // newFeeRowForModel. Records it filters out still add a row, holding a pair whose
                // key and value are null.
                if (!"&nbsp;".Equals(HandLogViewUtil.get(records3, HandCalcKeys.NEW_VEHICLEID)))
                {
                    sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(jurisdiction + " " + AppResources.hdrFeeCalcNewFeeDetails, string.Empty)));
                    for (int i = 0; i < records2.Count; ++i)
                        sectionRows.Add(this.createRow(false, false, this.newFeeRowForModel(records2, i, model.DisplayKeyValue)));
                }
                // Old fee details appear when there is an old vehicle id, or for a
                // CHANGE_CARRIER_TYPE supplement even without one, using oldFeeRowForModel on the
                // same fee records.
                if (!"&nbsp;".Equals(HandLogViewUtil.get(records3, HandCalcKeys.OLD_VEHICLEID)) || SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(records1, HandCalcKeys.SUPPLEMENT_TYPE)))
                {
                    sectionRows.Add(this.createRow(true, false, new KeyValuePair<string, string>(jurisdiction + " " + AppResources.hdrFeeCalcOldFeeDetails, string.Empty)));
                    for (int i = 0; i < records2.Count; ++i)
                        sectionRows.Add(this.createRow(false, false, this.oldFeeRowForModel(records2, i, model.DisplayKeyValue)));
                }
                // The final block needs a new vehicle id plus either an old vehicle id or a
                // CHANGE_CARRIER_TYPE supplement. finalRow first adds the other FINAL records;
                // then the compute and before-round totals follow, each shown blank when get
                // returns "&nbsp;".
                if (!"&nbsp;".Equals(HandLogViewUtil.get(records3, HandCalcKeys.NEW_VEHICLEID)) && (!"&nbsp;".Equals(HandLogViewUtil.get(records3, HandCalcKeys.OLD_VEHICLEID)) || SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(HandLogViewUtil.get(records1, HandCalcKeys.SUPPLEMENT_TYPE))))
                {
                    for (int i = 0; i < records2.Count; ++i)
                        this.finalRow(records2, i, model.DisplayKeyValue, sectionRows);
                    sectionRows.Add(this.createRow(false, true, new KeyValuePair<string, string>(AppResources.hdrFinalFeeComp,
                        HandLogViewUtil.get(records2, HandCalcKeys.FINAL_FEE_COMPUTE) == "&nbsp;" ? "" : HandLogViewUtil.get(records2, HandCalcKeys.FINAL_FEE_COMPUTE))));
                    sectionRows.Add(this.createRow(false, true, new KeyValuePair<string, string>(AppResources.hdrFinalFeeCompBeforeRound,
                        HandLogViewUtil.get(records2, HandCalcKeys.FINAL_FEE_BEFORE_ROUND) == "&nbsp;" ? "" : HandLogViewUtil.get(records2, HandCalcKeys.FINAL_FEE_BEFORE_ROUND))));
                }
                // The after-round total is added for every jurisdiction, with "&nbsp;" shown as
                // blank. It has no header of its own, so it joins whichever section header
                // precedes it.
                sectionRows.Add(this.createRow(false, true, new KeyValuePair<string, string>(AppResources.hdrFinalFeeAfterRound,
                    HandLogViewUtil.get(records2, HandCalcKeys.FINAL_FEE_AFTER_ROUND) == "&nbsp;" ? "" : HandLogViewUtil.get(records2, HandCalcKeys.FINAL_FEE_AFTER_ROUND))));
            }
            // The flat list is kept on the model alongside the grouped sections built below.
            model.HandCalcSectionVMList = sectionRows;
            model.HandCalcSections = new List<HandCalcSections>();
            // Starts as a placeholder with no header. It is replaced at the first header row, and
            // when any rows exist the first row is always a header, so nothing is ever added to
            // the placeholder.
            HandCalcSections handCalcSections1 = new HandCalcSections();
            // rowNumber lets the last row close the open section. Example: rows H1, H2, a, b, H3,
            // c give sections H2{a, b} and H3{c}; H1 is dropped when H2 arrives because it has no
            // rows.
            int rowNumber = 0;
            foreach (HandCalcSectionVM handCalcSectionVm in sectionRows)
            {
                ++rowNumber;
                if (handCalcSectionVm.IsHeader)
                {
                    // A section is kept only if it has a non-blank header and at least one row.
                    if (handCalcSections1 != null && Utility.Standard.Util.StringUtil.isNotBlank(handCalcSections1.HeaderKey) && handCalcSections1.ChildItems.Count > 0)
                        model.HandCalcSections.Add(handCalcSections1);
                    handCalcSections1 = new HandCalcSections();
                    handCalcSections1.HeaderKey = handCalcSectionVm.keyValuePair.Key;
                    handCalcSections1.ChildItems = new List<HandCalcSectionVM>();
                }
                else
                    handCalcSections1.ChildItems.Add(handCalcSectionVm);
                // The last row always closes the open section without that check. In practice the
                // last row is the after-round total, never a header.
                if (rowNumber == sectionRows.Count)
                    model.HandCalcSections.Add(handCalcSections1);
            }
        }

        /// <summary>
        /// Factory for one flat row. isheader starts a new section in the grouping pass, and
        /// isFinalRow marks totals.
        /// </summary>
        public HandCalcSectionVM createRow(bool isheader, bool isFinalRow, KeyValuePair<string, string> pair)
        {
            HandCalcSectionVM handCalcSectionVM = new HandCalcSectionVM();
            handCalcSectionVM.IsFinalRow = isFinalRow;
            handCalcSectionVM.IsHeader = isheader;
            handCalcSectionVM.keyValuePair = pair;
            return handCalcSectionVM;
        }

        /// <summary>
        /// The key is upper-cased first, so "Date", "date" and "DATE" all trigger reformatting of
        /// the value through ConvertToDateTime and DateToString. Other keys pass through unchanged.
        /// </summary>
        public KeyValuePair<string, string> createRowForJur(string key, string val)
        {
            if (key.ToUpper().Contains("DATE"))
            {
                val = StringUtil.DateToString(StringUtil.ConvertToDateTime(val));
            }
            return new KeyValuePair<string, string>(key, val);
        }

        /// <summary>
        /// Turns fee record i into a label-value pair for the new fee section. It returns the
        /// default pair (null key and value) when the record is not shown. getRecord supplies the
        /// key in record[0] and the value in record[1]. Only the exact string "No" selects the
        /// first branch; any other option, null included, takes the else branch.
        /// </summary>
        public KeyValuePair<string, string> newFeeRowForModel(
          List<LogRecordEntry> feeList,
          int i,
          string displayKeyOption)
        {
            KeyValuePair<string, string> retrunPair = new KeyValuePair<string, string>();
            string[] record = HandLogViewUtil.getRecord(feeList, i);
            if ("No".Equals(displayKeyOption))
            {
                // "No" hides keys ending in KEY. The other branch keeps them and also allows DISC
                // keys.
                if (!record[0].EndsWith("KEY"))
                {
                    if (record[0].StartsWith("NEW") && !record[1].Equals("&nbsp;"))
                    {
                        // The length test guards Substring(0, 8) and also drops NEW keys of nine
                        // characters or fewer. "NEW_LAST_X" becomes "LAST_X" by removing the
                        // four-character "NEW_", while "NEW_FEE_AMT" stays as it is.
                        if (record[0].Length > 9)
                        {
                            if (record[0].Substring(0, 8).Equals("NEW_LAST"))
                                record[0] = record[0].Substring(4);
                            retrunPair = this.createRowForJur(record[0].ToString(), record[1].ToString());
                        }
                    }
                }
            }
            else
            {
                if (record[0].StartsWith("NEW") && !record[1].Equals("&nbsp;"))
                {
                    if (record[0].Length > 9)
                    {
                        if (record[0].Substring(0, 8).Equals("NEW_LAST"))
                            record[0] = record[0].Substring(4);
                        retrunPair = this.createRowForJur(record[0].ToString(), record[1].ToString());
                    }
                }
                // A DISC key with a real value is shown with no length check. It is reachable only
                // when the option is not "No".
                if (record[0].StartsWith("DISC") && !record[1].Equals("&nbsp;"))
                    retrunPair = this.createRowForJur(record[0].ToString(), record[1].ToString());
            }
            return retrunPair;
        }

        /// <summary>
        /// Counterpart of newFeeRowForModel for the old fee section, taking OLD and CREDIT keys. It
        /// has no DISC case, and its two option branches differ only in hiding KEY-suffixed keys.
        /// </summary>
        public KeyValuePair<string, string> oldFeeRowForModel(
          List<LogRecordEntry> feeList,
          int i,
          string displayKeyOption)
        {
            KeyValuePair<string, string> retrunPair = new KeyValuePair<string, string>();
            string[] record = HandLogViewUtil.getRecord(feeList, i);
            if ("No".Equals(displayKeyOption))
            {
                if (!record[0].EndsWith("KEY"))
                {
                    // Because && binds tighter than ||, an OLD key is taken even when its value is
                    // "&nbsp;"; only CREDIT keys need a real value. Both then need more than nine
                    // characters, and "OLD_LAST..." loses its "OLD_" prefix.
                    if (record[0].StartsWith("OLD") || record[0].StartsWith("CREDIT") && !record[1].Equals("&nbsp;"))
                    {
                        if (record[0].Length > 9)
                        {
                            if (record[0].Substring(0, 8).Equals("OLD_LAST"))
                                record[0] = record[0].Substring(4);
                            retrunPair = this.createRowForJur(record[0].ToString(), record[1].ToString());
                        }
                    }
                }
            }
            else
            {
                if (record[0].StartsWith("OLD") || record[0].StartsWith("CREDIT") && !record[1].Equals("&nbsp;"))
                {
                    if (record[0].Length > 9)
                    {
                        if (record[0].Substring(0, 8).Equals("OLD_LAST"))
                            record[0] = record[0].Substring(4);
                        retrunPair = this.createRowForJur(record[0].ToString(), record[1].ToString());
                    }
                }
            }
            return retrunPair;
        }

        /// <summary>
        /// Appends fee record i as a final row when its key starts with FINAL, except the three
        /// total keys. GenerateTable adds those totals itself, in a fixed order, after this loop.
        /// </summary>
        public void finalRow(
          List<LogRecordEntry> feeList,
          int i,
          string displayKeyOption,
          List<HandCalcSectionVM> sectionVMList)
        {
            string[] record = HandLogViewUtil.getRecord(feeList, i);
            if (!record[0].StartsWith("FINAL") || record[0].Equals(HandCalcKeys.FINAL_FEE_COMPUTE) || record[0].Equals(HandCalcKeys.FINAL_FEE_BEFORE_ROUND) || record[0].Equals(HandCalcKeys.FINAL_FEE_AFTER_ROUND))
                return;
            sectionVMList.Add(this.createRow(false, true, new KeyValuePair<string, string>(record[0].ToString(), record[1].ToString())));
        }
    }
}
