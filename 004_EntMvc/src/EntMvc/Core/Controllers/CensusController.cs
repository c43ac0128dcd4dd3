/*
 * Serves the census, carrier and vehicle pages. ProcessRequest picks a handler from the
 * displayPage value, and each handler binds a view model from the request and branches on its
 * form_button_Name, while the get*List actions return JSON pages of rows for data tables. Each
 * list row carries a key value that getZenleVikForUrl builds from the page name and key fields
 * joined by Constants.CmndStrSep. The view handlers read an "id" query-string value, pass it
 * through getCelticDecryptionForUrl, split it on CmndStrSep and read the keys by position in that
 * same order. A census record moves from CENSUS_ADD to CENSUS_VIEW and then to
 * CensusSearchView_Proceed, which inserts or updates it and returns to CENSUS_SEARCH, with edit
 * mode carried between requests by the session keys "Id" and "search" and by webContext.Name2.
 */
using Utility.Core.Models.OO.Vehicle;
using EntMvc.Core.ActionFilters;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Census;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using ResAppResources = Utility.Standard.Resources.AppResources;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("CarrierSearch,CensusSearch,VehicleSearch")]
    public class CensusController : BaseController
    {
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICdJurQueryService _cdJurQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        /// <summary>
        /// The command service is used only by CensusSearchView_Proceed to insert or update a
        /// census row. The query service below supplies every census, carrier and vehicle lookup
        /// and every list fetch in this controller.
        /// </summary>
        private readonly IPrismCensusCommandService _PrismCensusCommandService;
        private readonly IPrismCensusQueryService _PrismCensusQueryService;
        /// <summary>
        /// Supplies getZenleVikForUrl, which builds the row key values in the list actions, and
        /// getCelticDecryptionForUrl, whose result the view handlers split on CmndStrSep. The split
        /// positions read there assume the field order that the list actions use.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private static readonly AppLogger logger = new AppLogger(typeof(CensusController));
        /// <summary>
        /// Used to copy collected AppErrors into ModelState and to read data-table sort settings
        /// from the request.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Route value for this controller; the Add button on the census search page redirects back
        /// to ProcessRequest here through it.
        /// </summary>
        public static string ControllerName {
            get { return "Census"; }
        }

        /// <summary>
        /// Most dependencies are only passed on to BaseController. The controller keeps the census,
        /// code-table, jurisdiction and session-activity services plus the two utility objects for
        /// its own use.
        /// </summary>
        public CensusController(IMcsSessionActivityCommandService mcsSessionActivityCommandService, ICdJurQueryService cdJurQueryService, ICodeTableQueryService codeTableQueryService, IPrismCensusCommandService prismCensusCommandService, IPrismCensusQueryService prismCensusQueryService, ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _cdJurQueryService = cdJurQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _PrismCensusCommandService = prismCensusCommandService;
            _PrismCensusQueryService = prismCensusQueryService;
        }

        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incomingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Each display page maps to one handler: CENSUS_ADD goes to CensusSearch_Add and
            // CENSUS_VIEW goes to HandleCensusSearchView. Any page not listed here yields a null
            // result.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CARRIER_SEARCH:
                    return HandleCarrierSearch(incomingFormCollection);
                case ControllerConstants.DisplayPage.CARRIERSEARCH_VIEW:
                    return HandleCarrierSearchView(incomingFormCollection);
                case ControllerConstants.DisplayPage.CENSUS_SEARCH:
                    return HandleCensusSearch(incomingFormCollection);
                case ControllerConstants.DisplayPage.CENSUS_ADD:
                    return CensusSearch_Add(incomingFormCollection);
                case ControllerConstants.DisplayPage.CENSUS_VIEW:
                    return HandleCensusSearchView(incomingFormCollection);
                case ControllerConstants.DisplayPage.VEHICLE_SEARCH:
                    return HandleVehicleSearch(incomingFormCollection);
                case ControllerConstants.DisplayPage.VEHICLE_VIEW:
                    return HandleVehicleSearchView(incomingFormCollection);
                default:
                    return null;
            }
        }

        private ActionResult HandleVehicleSearch(IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;
            VehicleSearchVM mdlVehicleSearch = new VehicleSearchVM();
            // Binding has to run before the switch, because the pressed button is read from the
            // bound form_button_Name. .Wait() blocks until the async binder has finished, so the
            // model is complete when it is read.
            TryUpdateModelAsync(mdlVehicleSearch).Wait();
            // When IsPostBack is false, the blank search form with its drop-downs is shown. A
            // button that has no case leaves the result null.
            if (IsPostBack)
            {
                switch (mdlVehicleSearch.form_button_Name)
                {
                    case Buttons.CLK_PROCEED:
                        actionResult = VehicleSearch_Proceed(mdlVehicleSearch, incomingFormCollection);
                        break;
                    case Buttons.CLK_REFRESH:
                        actionResult = VehicleSearch();
                        break;
                    case Buttons.CLK_QUIT:
                        return Quit();                        
                    default:
                        actionResult = null;
                        break;
                }
            }
            else
            {
                actionResult = VehicleSearch();
            }
            return actionResult;
        }

        private ActionResult VehicleSearch_Proceed(VehicleSearchVM mdlVehicleSearch, IFormCollection incomingFormCollection)
        {
            AppErrors Errors = new AppErrors();
            // Clearing here discards the binding results, so only the messages added below reach
            // the view.
            this.ModelState.Clear();
            string USDotNumber = mdlVehicleSearch.USDOTNo;
            string Vin = mdlVehicleSearch.VIN;
            string Plate = mdlVehicleSearch.Plate;
            string RegJur = mdlVehicleSearch.RegJur;
            string TragetHistInd = mdlVehicleSearch.TargetHistIndId;
            // At least one criterion is required. USDOTNo counts as given whenever it is non-null,
            // while VIN, plate, target indicator and jurisdiction count only when they are not
            // blank after trimming.
            if (USDotNumber == null && StringUtil.isEmptyTrim(Vin) && StringUtil.isEmptyTrim(Plate) && StringUtil.isEmptyTrim(TragetHistInd) && StringUtil.isEmptyTrim(RegJur))
            {
                Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            else
            {
                // Only the exact string "0" is rejected, and the message receives the DOT-number
                // label and the bounds 1 and 999999999; a value such as "00" passes this check.
                if (USDotNumber == "0")
                {
                    Errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, ResAppResources.lblUSDotNo, "1", "999999999"));
                }
            }
            // This method runs no query itself. It only sets isDisplayGrid, false when any message
            // was collected and true otherwise, and it rebuilds the drop-down lists before
            // rendering the search page again.
            if (Constants.AppUtil.extractErrors(Errors) != null)
            {
                _CoreUtil.setModelErrors(Errors, this.ModelState);
                mdlVehicleSearch.isDisplayGrid = false;
            }
            else
            {
                mdlVehicleSearch.isDisplayGrid = true;
            }
            BindDropDownForVehicle(mdlVehicleSearch);
            return View(ControllerConstants.DisplayPage.VEHICLE_SEARCH.ToString(), mdlVehicleSearch);
        }

        private ActionResult HandleVehicleSearchView(IFormCollection incomingFormCollection)
        {
            VehicleSearchVM mdlVehicleSearch = new VehicleSearchVM();
            TryUpdateModelAsync(mdlVehicleSearch).Wait();
            this.ModelState.Clear();
            string Id = Constants.AppUtil.getQueryStringValue("id");
            if (StringUtil.isNotBlank(Id))
            {
                // The key value is split on CmndStrSep. Position 0 holds the page name, and
                // positions 1 to 4 hold the DOT number, VIN, plate and registration jurisdiction,
                // in the order getVehicleList joins them. Convert.ToInt32 throws if position 1 is
                // not numeric.
                string Idpass = _ServiceUtil.getCelticDecryptionForUrl(Id);
                string[] Ids = Idpass.Split(Constants.CmndStrSep);
                int UsDotNo = Convert.ToInt32(Ids[1]);
                string Vin = Ids[2];
                string Plate = Ids[3];
                string RegJur = Ids[4];
                PrismVehicleDto prismVehicleDto = _PrismCensusQueryService.checkPrismVehicleForRegJur(UsDotNo, Vin, Plate, RegJur);
                fillVehicleModel(prismVehicleDto, mdlVehicleSearch);
            }
            return View(ControllerConstants.DisplayPage.VEHICLE_VIEW.ToString(), mdlVehicleSearch);
        }

        private void fillVehicleModel(PrismVehicleDto prismVehicleDto, VehicleSearchVM mdlVehicleSearch)
        {
            // The DOT number is left-padded to nine digits, so 1234 becomes "000001234". The
            // jurisdiction is shown as its code, a hyphen and the name from getIrpJurName, and the
            // make is shown as the code, a hyphen and the description from the code table.
            mdlVehicleSearch.USDOTNo = prismVehicleDto.US_DOT_NBR.ToString().PadLeft(9, '0');
            mdlVehicleSearch.VIN = prismVehicleDto.VIN.ToString();
            mdlVehicleSearch.Plate = prismVehicleDto.PLATE_NBR.ToString();
            mdlVehicleSearch.RegJur = prismVehicleDto.REG_JUR.ToString() + '-' + _cdJurQueryService.getIrpJurName(prismVehicleDto.REG_JUR);
            mdlVehicleSearch.RegistrationEffDate = StringUtil.DateToString(prismVehicleDto.REG_EFFECTIVE_DT);
            mdlVehicleSearch.RegistrationExpDate = StringUtil.DateToString(prismVehicleDto.REG_EXPIRY_DT);
            mdlVehicleSearch.Make = prismVehicleDto.MAKE.Trim() + '-' + _CodeTableQueryService.getCodeTableDesc("VEHMAKE", prismVehicleDto.MAKE, webContext.UserLanguagePref);
            mdlVehicleSearch.Modelyear = prismVehicleDto.MODEL_YEAR.ToString();
            // DateTime.MinValue marks an absent file-creation date, and such a date is shown as an
            // empty string instead of a formatted date.
            mdlVehicleSearch.PrismCarrierFileCreatedDate = prismVehicleDto.CAR_FILE_CREATED_DT == System.DateTime.MinValue ? "" : StringUtil.DateToString(prismVehicleDto.CAR_FILE_CREATED_DT);
            mdlVehicleSearch.PrismVehicleFileCreateDate = prismVehicleDto.VEH_FILE_CREATED_DT == System.DateTime.MinValue ? "" : StringUtil.DateToString(prismVehicleDto.VEH_FILE_CREATED_DT);
            Dictionary<String, String> CodeMap = _CodeTableQueryService.getAllCodeTable("TARGETHIST", webContext.UserLanguagePref);
            mdlVehicleSearch.TargetHistIndList = Constants.AppUtil.getSelectListItemsWithCode(CodeMap, true, "").ToSelectListItems();
            // TargetHistIndId receives the matching item's display Text, not its code. The loop
            // does not stop at a match, so with repeated codes the last match wins, and with no
            // match the field stays as it was.
            foreach (SelectListItem TagetHistInd in mdlVehicleSearch.TargetHistIndList)
            {
                if (TagetHistInd.Value == prismVehicleDto.TARGET_HIST_IND)
                {
                    mdlVehicleSearch.TargetHistIndId = TagetHistInd.Text;
                }
            }
            mdlVehicleSearch.TargetHistDate = StringUtil.DateToString(prismVehicleDto.TARGET_HIST_DT);
        }

        private ActionResult HandleCensusSearch(IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;
            this.ModelState.Clear();
            CensusSearchVM mdlCensusSearch = new CensusSearchVM();
            TryUpdateModelAsync(mdlCensusSearch).Wait();
            if (IsPostBack)
            {
                switch (mdlCensusSearch.form_button_Name)
                {
                    case Buttons.CLK_PROCEED:
                        actionResult = CensusSearch_Proceed(mdlCensusSearch, incomingFormCollection);
                        break;
                    case Buttons.CLK_QUIT:
                        return Quit();                    
                    case Buttons.CLK_REFRESH:
                        actionResult = CensusSearch(ControllerConstants.DisplayPage.CENSUS_SEARCH);
                        break;
                    // The request-inquiry button and any button without a case leave the result
                    // null.
                    case Buttons.CLK_REQUEST_INQUIRY:
                        break;
                    case Buttons.CLK_ADD:
                        // Add does not render here. It redirects to ProcessRequest with
                        // displayPage CENSUS_ADD and no id, so the add form arrives as a fresh
                        // request without postback and resets any earlier edit state.
                        actionResult = RedirectToAction("ProcessRequest", ControllerName, new { displayPage = ControllerConstants.DisplayPage.CENSUS_ADD.ToString() });
                        break;
                    default:
                        actionResult = null;
                        break;
                }
            }
            else
            {
                actionResult = CensusSearch(ControllerConstants.DisplayPage.CENSUS_SEARCH);
            }
            return actionResult;
        }

        private ActionResult CensusSearch_Add(IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;
            this.ModelState.Clear();
            CensusSearchVM mdlCensusSearch = new CensusSearchVM();
            // The TIN-type list is bound before model binding, so it is present on every branch,
            // including the default case that re-renders the posted add form.
            BindTinDropDown(mdlCensusSearch);
            TryUpdateModelAsync(mdlCensusSearch).Wait();
            if (IsPostBack)
            {
                switch (mdlCensusSearch.form_button_Name)
                {
                    case Buttons.CLK_PROCEED:
                        actionResult = CensusSearch_Add_Proceed(mdlCensusSearch, incomingFormCollection);
                        break;
                    // Back returns an empty search page, not the record being edited.
                    case Buttons.CLK_BACK:
                        actionResult = CensusSearch(ControllerConstants.DisplayPage.CENSUS_SEARCH);
                        break;
                    case Buttons.CLK_REFRESH:
                        actionResult = CensusSearch_Refresh();
                        break;
                    case Buttons.CLK_REQUEST_INQUIRY:
                        break;
                    default:
                        actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
                        break;
                }
            }
            else
            {
                mdlCensusSearch = new CensusSearchVM();
                BindTinDropDown(mdlCensusSearch);
                // An id in the query string switches the form into edit mode. The id and search
                // values are stored in session so that Refresh and later requests can reload the
                // same record.
                string id = Constants.AppUtil.getQueryStringValue("id");
                string search = Constants.AppUtil.getQueryStringValue("search");
                if (StringUtil.isNotBlank(id))
                {
                    Utility.Core.SessionExtensions.Set<string>(session, "search", search);
                    Utility.Core.SessionExtensions.Set<string>(session, "Id", id);
                    string Idpass = _ServiceUtil.getCelticDecryptionForUrl(id);
                    string[] Ids = Idpass.Split(Constants.CmndStrSep);
                    string tinType = string.Empty;
                    int usdotNo = 0;
                    if (Ids != null && Ids.Length > 0)
                    {
                        // Position 1 of the split key is the DOT number, which matches the
                        // CENSUS_SEARCH and DOT-number layout built in getCensusList.
                        usdotNo = StringUtil.ConvertToInt(Ids[1]);
                        PrismCensusDto prismCensusDto = _PrismCensusQueryService.checkPrismCensus(usdotNo);
                        fillCensusModel(prismCensusDto, mdlCensusSearch);
                        // Zip codes are put back into the form through convertZipCodeForDatabase,
                        // the same conversion CensusSearchView_Proceed applies before storing
                        // them.
                        if (mdlCensusSearch.ZIP != null)
                        {
                            mdlCensusSearch.ZIP = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.ZIP);
                        }
                        if (mdlCensusSearch.MailingZip != null)
                        {
                            mdlCensusSearch.MailingZip = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.MailingZip);
                        }
                        // The raw TIN_TYPE code replaces the EIN or SSN label that fillCensusModel
                        // set.
                        mdlCensusSearch.TinType = prismCensusDto.TIN_TYPE;
                        mdlCensusSearch.isUpdate = true;
                        string updateCensus = "UpdateCensus";
                        // CensusSearch_Add_Proceed later checks this "UpdateCensus" value to keep
                        // the posted form in update mode.
                        webContext.Name2 = updateCensus;
                    }
                }
                // In edit mode the record is loaded a second time through the session id, which
                // also marks USDOTNo as disabled. Without an id, the session id and Name2 are
                // reset so that an earlier edit does not carry over into a new add.
                if (mdlCensusSearch.isUpdate)
                {
                    if (Utility.Core.SessionExtensions.Get<string>(session, "Id") != null)
                    {
                        string Id = Utility.Core.SessionExtensions.Get<string>(session, "Id");
                        getDataFromDatabaseUsingSession(Id, mdlCensusSearch);
                        if (mdlCensusSearch.ZIP != null)
                        {
                            mdlCensusSearch.ZIP = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.ZIP);
                        }
                        if (mdlCensusSearch.MailingZip != null)
                        {
                            mdlCensusSearch.MailingZip = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.MailingZip);
                        }
                    }
                }
                else
                {
                    Utility.Core.SessionExtensions.Set<string>(session, "Id", "");
                    webContext.Name2 = string.Empty;
                }
                // UpdateDate shows the current time on the form, which overwrites the stored
                // update date in edit mode. CensusSearchView_Proceed later parses this field into
                // UPDATED_DT.
                mdlCensusSearch.UpdateDate = StringUtil.DateTimeToString(System.DateTime.Now);
                actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
            }
            return actionResult;
        }

        private ActionResult CensusSearch_Add_Proceed(CensusSearchVM mdlCensusSearch, IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;
            this.ModelState.Clear();
            AppErrors error = new AppErrors();
            string uSDotNo = mdlCensusSearch.USDOTNo;
            string tin = mdlCensusSearch.TIN;
            string Zip = mdlCensusSearch.ZIP;
            string mailingZip = mdlCensusSearch.MailingZip;

            // A missing DOT number and a missing TIN each add their own message, so both can be
            // reported together.
            if (uSDotNo == null || tin == null)
            {
                if (uSDotNo == null) error.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH142));
                if (tin == null) error.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1076));
            }
            // Only the exact string "0" is rejected for either number; a blank or padded zero is
            // not caught here.
            if (uSDotNo == "0")
            {
                error.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225));
            }
            if (tin == "0")
            {
                error.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1076));
            }
            // Each non-blank zip is checked against its own state code: the physical zip with
            // PhysicalStateCode and the mailing zip with MailingStateCode.
            if (StringUtil.isNotBlank(Zip))
            {
                error.addAppErrors(Constants.AppUtil.validateZipCode(mdlCensusSearch.PhysicalStateCode, Zip, ResAppResources.lblAddress));
            }
            if (StringUtil.isNotBlank(mailingZip))
            {
                error.addAppErrors(Constants.AppUtil.validateZipCode(mdlCensusSearch.MailingStateCode, mailingZip, ResAppResources.lblAddress));
            }
            if (Constants.AppUtil.extractErrors(error) != null)
            {
                _CoreUtil.setModelErrors(error, this.ModelState);
                actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
            }
            else
            {
                PrismCensusDto prismCensusDto = new PrismCensusDto();
                // USDOTNo is non-null at this point, but Convert.ToInt32 still throws if the value
                // is not numeric after trimming.
                prismCensusDto.USDOT_NBR = Convert.ToInt32(mdlCensusSearch.USDOTNo.Trim());

                if (prismCensusDto != null)
                {
                    // The Name2 flag set when an edit was opened restores update mode, even if
                    // isUpdate was not posted back.
                    if (StringUtil.equalsIgnoreCase(webContext.Name2, "UpdateCensus"))
                    {
                        mdlCensusSearch.isUpdate = true;
                    }
                    if (mdlCensusSearch.isUpdate)
                    {
                        // For an update the existing record is not looked up again. Both numbers
                        // are padded to nine digits ("1234" becomes "000001234"), each zip is
                        // converted for display with its state code, and the confirmation view is
                        // shown.
                        mdlCensusSearch.USDOTNo = mdlCensusSearch.USDOTNo.ToString().PadLeft(9, '0').Trim();
                        mdlCensusSearch.TIN = mdlCensusSearch.TIN.ToString().PadLeft(9, '0').Trim();
                        if (mdlCensusSearch.ZIP != null)
                        {
                            mdlCensusSearch.ZIP = Constants.AppUtil.convertZipCode(mdlCensusSearch.ZIP, mdlCensusSearch.PhysicalStateCode);
                        }
                        if (mdlCensusSearch.MailingZip != null)
                        {
                            mdlCensusSearch.MailingZip = Constants.AppUtil.convertZipCode(mdlCensusSearch.MailingZip, mdlCensusSearch.MailingStateCode);
                        }
                        actionResult = View(ControllerConstants.DisplayPage.CENSUS_VIEW.ToString(), mdlCensusSearch);                        
                    }
                    else
                    {
                        // For a new record, an existing census row with the same DOT number stops
                        // the add with message GEN1299 on the add form.
                        PrismCensusDto prismCensus = _PrismCensusQueryService.checkPrismCensus(prismCensusDto.USDOT_NBR);
                        if (prismCensus != null)
                        {
                            error.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1299"));
                            if (Constants.AppUtil.extractErrors(error) != null)
                            {
                                _CoreUtil.setModelErrors(error, this.ModelState);
                                actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
                            }
                        }
                        else
                        {
                            // The insert path pads the numbers to nine digits but leaves the zips
                            // as entered before showing the confirmation view.
                            mdlCensusSearch.USDOTNo = mdlCensusSearch.USDOTNo.ToString().PadLeft(9, '0').Trim();
                            mdlCensusSearch.TIN = mdlCensusSearch.TIN.ToString().PadLeft(9, '0').Trim();
                            actionResult = View(ControllerConstants.DisplayPage.CENSUS_VIEW.ToString(), mdlCensusSearch);
                        }
                    }
                }
                else
                    actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
            }

            return actionResult;
        }

        private ActionResult HandleCensusSearchView(IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;
            CensusSearchVM mdlCensusSearch = new CensusSearchVM();
            // Binding runs before ModelState is cleared, so the posted values are in the model
            // while their binding results are dropped.
            TryUpdateModelAsync(mdlCensusSearch).Wait();
            this.ModelState.Clear();
            if (IsPostBack)
            {
                switch (mdlCensusSearch.form_button_Name)
                {
                    // Proceed on the confirmation view performs the save.
                    case Buttons.CLK_PROCEED:
                        actionResult = CensusSearchView_Proceed(mdlCensusSearch, incomingFormCollection);
                        break;                    
                    // Back returns to the add form with the posted values. It rebinds the TIN list
                    // and turns the zips back into the form the add page uses. A button that has
                    // no case leaves the result null.
                    case Buttons.CLK_BACK:
                        BindTinDropDown(mdlCensusSearch);
                        if (mdlCensusSearch.ZIP != null)
                        {
                            mdlCensusSearch.ZIP = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.ZIP);
                        }
                        if (mdlCensusSearch.MailingZip != null)
                        {
                            mdlCensusSearch.MailingZip = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.MailingZip);
                        }
                        actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
                        break;
                }
            }
            else
            {
                mdlCensusSearch = new CensusSearchVM();
                // Without a postback, the record named by the id query value is loaded and shown
                // in CENSUS_VIEW. With no id, the view gets an empty model.
                string id = Constants.AppUtil.getQueryStringValue("id");
                string search = Constants.AppUtil.getQueryStringValue("search");
                if (StringUtil.isNotBlank(id))
                {
                    string Idpass = _ServiceUtil.getCelticDecryptionForUrl(id);
                    string[] Ids = Idpass.Split(Constants.CmndStrSep);
                    string tinType = string.Empty;
                    int usdotNo = 0;
                    if (Ids != null && Ids.Length > 0)
                    {
                        usdotNo = StringUtil.ConvertToInt(Ids[1]);
                        PrismCensusDto prismCensusDto = _PrismCensusQueryService.checkPrismCensus(usdotNo);
                        fillCensusModel(prismCensusDto, mdlCensusSearch);
                    }
                }
                actionResult = View(ControllerConstants.DisplayPage.CENSUS_VIEW.ToString(), mdlCensusSearch);
            }
            return actionResult;
        }

        private void fillCensusModel(PrismCensusDto prismCensusDto, CensusSearchVM mdlCensusSearch)
        {
            // ToString("000000000") pads the DOT number to nine digits, so 1234 gives "000001234".
            // Most text fields are trimmed without a null check, so the DTO must carry non-null
            // values there. INTERSTATE, INTERSTATE_HAZ, INTRASTATE, INTRASTATE_HAZ and MCSIP_STEP
            // fall back to "" when null.
            mdlCensusSearch.USDOTNo = prismCensusDto.USDOT_NBR.ToString("000000000").Trim();
            mdlCensusSearch.IccNbr1 = prismCensusDto.ICC_NBR1.ToString().Trim();
            mdlCensusSearch.IccNbr2 = prismCensusDto.ICC_NBR2.ToString().Trim();
            mdlCensusSearch.IccNbr3 = prismCensusDto.ICC_NBR3.ToString().Trim();
            // TIN type E is shown as EIN and S as SSN, compared case-insensitively. Any other code
            // leaves TinType unchanged.
            if (prismCensusDto.TIN_TYPE.ToString().ToUpper() == "E")
            {
                mdlCensusSearch.TinType = "EIN";
            }
            else if (prismCensusDto.TIN_TYPE.ToString().ToUpper() == "S")
            {
                mdlCensusSearch.TinType = "SSN";
            }
            mdlCensusSearch.TIN = prismCensusDto.TIN_NBR.ToString().PadLeft(9, '0').Trim();
            mdlCensusSearch.LegalName = prismCensusDto.LEGAL_NAME.ToString().Trim();
            mdlCensusSearch.DBA = prismCensusDto.DBA_NAME.ToString().Trim();
            mdlCensusSearch.PhysicalStreet = prismCensusDto.PHYS_STREET.ToString().Trim();
            mdlCensusSearch.PhysicalCity = prismCensusDto.PHYS_CITY.Trim();
            // A blank physical zip stays empty; otherwise it is converted for display using the
            // physical state code. The mailing zip below is only trimmed.
            mdlCensusSearch.ZIP = prismCensusDto.PHYS_ZIP_CD.Trim() == "" ? "" : Constants.AppUtil.convertZipCode(prismCensusDto.PHYS_ZIP_CD, prismCensusDto.PHYS_STATE_CD);
            mdlCensusSearch.PhysicalStateCode = prismCensusDto.PHYS_STATE_CD.Trim();
            mdlCensusSearch.PhysicalCountyCode = prismCensusDto.PHYS_COUNTY_CD.Trim();
            // A phone number of exactly 10 characters after trimming is shown in 3-3-4 groups, so
            // "1234567890" becomes "123-456-7890". Any other length, and null, passes through
            // unchanged.
            mdlCensusSearch.OfficePhoneNo = (prismCensusDto.OFF_PHONE_NBR != null && prismCensusDto.OFF_PHONE_NBR.Trim().Length == 10) ? prismCensusDto.OFF_PHONE_NBR.Substring(0, 3) + "-" + prismCensusDto.OFF_PHONE_NBR.Substring(3, 3) + "-" + prismCensusDto.OFF_PHONE_NBR.Substring(6) : prismCensusDto.OFF_PHONE_NBR;
            mdlCensusSearch.MailingStreet = prismCensusDto.MAIL_STREET.Trim();
            mdlCensusSearch.MailingCity = prismCensusDto.MAIL_CITY.Trim();
            mdlCensusSearch.MailingZip = prismCensusDto.MAIL_ZIP_CD.Trim();
            mdlCensusSearch.MailingStateCode = prismCensusDto.MAIL_STATE_CD.Trim();
            mdlCensusSearch.MailingCountyCode = prismCensusDto.MAIL_COUNTY_CD.Trim();
            mdlCensusSearch.CarrierStatusCode = prismCensusDto.CARRIER_STATUS_CD.Trim();
            mdlCensusSearch.CreatedDate = StringUtil.DateToString(prismCensusDto.CREATED_DT);
            mdlCensusSearch.AddedDate = StringUtil.DateToString(prismCensusDto.ADDED_DT);
            mdlCensusSearch.UpdateDate = StringUtil.DateToString(prismCensusDto.UPDATED_DT);
            mdlCensusSearch.UserId = prismCensusDto.USER_ID.Trim();
            mdlCensusSearch.CarrierType = prismCensusDto.CARRIER_TYPE.Trim();
            mdlCensusSearch.Interstate = prismCensusDto.INTERSTATE == null ? "" : prismCensusDto.INTERSTATE.Trim();
            mdlCensusSearch.InterstateHaz = prismCensusDto.INTERSTATE_HAZ == null ? "" : prismCensusDto.INTERSTATE_HAZ.Trim();
            mdlCensusSearch.Intrastate = prismCensusDto.INTRASTATE == null ? "" : prismCensusDto.INTRASTATE.Trim();
            mdlCensusSearch.IntrastateHaz = prismCensusDto.INTRASTATE_HAZ == null ? "" : prismCensusDto.INTRASTATE_HAZ.Trim().Trim();
            mdlCensusSearch.McsipStep = prismCensusDto.MCSIP_STEP == null ? "" : prismCensusDto.MCSIP_STEP.Trim();
            mdlCensusSearch.McsipDate = StringUtil.DateToString(prismCensusDto.MCSIP_DT);
            mdlCensusSearch.SafeStateScore = prismCensusDto.SAFESTAT_SCORE.Trim();
            mdlCensusSearch.SafeStateDate = StringUtil.DateToString(prismCensusDto.SAFESTAT_DATE);
            mdlCensusSearch.NameAlpha = prismCensusDto.NAME_ALPHA.Trim();
            mdlCensusSearch.Mcs150UpdateDate = StringUtil.DateToString(prismCensusDto.MCS150_UPD_DATE);
        }

        private ActionResult CensusSearchView_Proceed(CensusSearchVM mdlCensusSearch, IFormCollection incomingFormCollection)
        {
            ActionResult actionResult = null;

            // The DTO is rebuilt entirely from the posted fields, so every column written comes
            // from the confirmation form and not from a fresh read of the stored row.
            PrismCensusDto prismCensusDto = new PrismCensusDto();
            AppErrors error = new AppErrors();
            prismCensusDto.USDOT_NBR = Convert.ToInt32(mdlCensusSearch.USDOTNo.Trim());
            // Null text fields become "", which keeps the DTO free of nulls in those columns. A
            // missing zip becomes a single space " " instead.
            prismCensusDto.ICC_NBR1 = mdlCensusSearch.IccNbr1 ?? "";
            prismCensusDto.ICC_NBR2 = mdlCensusSearch.IccNbr2 ?? "";
            prismCensusDto.ICC_NBR3 = mdlCensusSearch.IccNbr3 ?? "";
            prismCensusDto.TIN_TYPE = mdlCensusSearch.TinType ?? "";
            prismCensusDto.TIN_NBR = mdlCensusSearch.TIN;
            prismCensusDto.LEGAL_NAME = mdlCensusSearch.LegalName ?? "";
            prismCensusDto.DBA_NAME = mdlCensusSearch.DBA ?? "";
            prismCensusDto.PHYS_STREET = mdlCensusSearch.PhysicalStreet ?? "";
            prismCensusDto.PHYS_CITY = mdlCensusSearch.PhysicalCity ?? "";
            prismCensusDto.PHYS_ZIP_CD = mdlCensusSearch.ZIP == null ? " " : Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.ZIP);
            prismCensusDto.PHYS_STATE_CD = mdlCensusSearch.PhysicalStateCode ?? "";
            prismCensusDto.PHYS_COUNTY_CD = mdlCensusSearch.PhysicalCountyCode ?? "";
            // Hyphens are stripped, so "123-456-7890" is stored as "1234567890". This reverses the
            // display format that fillCensusModel applies.
            prismCensusDto.OFF_PHONE_NBR = mdlCensusSearch.OfficePhoneNo == null ? "" : mdlCensusSearch.OfficePhoneNo.Trim().Replace("-", "");
            prismCensusDto.MAIL_STREET = mdlCensusSearch.MailingStreet ?? "";
            prismCensusDto.MAIL_CITY = mdlCensusSearch.MailingCity ?? "";
            prismCensusDto.MAIL_ZIP_CD = mdlCensusSearch.MailingZip == null ? " " : Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.MailingZip);
            prismCensusDto.MAIL_STATE_CD = mdlCensusSearch.MailingStateCode ?? "";
            prismCensusDto.MAIL_COUNTY_CD = mdlCensusSearch.MailingCountyCode ?? "";
            prismCensusDto.CARRIER_STATUS_CD = mdlCensusSearch.CarrierStatusCode ?? "";
            // Dates formatted by StringUtil.DateToString are parsed back with
            // StringUtil.stringToDateTime, and null dates are passed to it as "".
            prismCensusDto.CREATED_DT = StringUtil.stringToDateTime(mdlCensusSearch.CreatedDate ?? "");
            prismCensusDto.ADDED_DT = StringUtil.stringToDateTime(mdlCensusSearch.AddedDate ?? "");
            prismCensusDto.UPDATED_DT = StringUtil.stringToDateTime(mdlCensusSearch.UpdateDate ?? "");
            prismCensusDto.USER_ID = mdlCensusSearch.UserId ?? "";
            prismCensusDto.CARRIER_TYPE = mdlCensusSearch.CarrierType ?? "";
            prismCensusDto.INTERSTATE = mdlCensusSearch.Interstate ?? "" ;
            prismCensusDto.INTERSTATE_HAZ = mdlCensusSearch.InterstateHaz ?? "";
            prismCensusDto.INTRASTATE = mdlCensusSearch.Intrastate ?? "";
            prismCensusDto.INTRASTATE_HAZ = mdlCensusSearch.IntrastateHaz ?? "";
            prismCensusDto.MCSIP_STEP = mdlCensusSearch.McsipStep ?? "";
            prismCensusDto.MCSIP_DT = StringUtil.stringToDateTime(mdlCensusSearch.McsipDate ?? "");
            prismCensusDto.SAFESTAT_SCORE = mdlCensusSearch.SafeStateScore ?? "";
            prismCensusDto.SAFESTAT_DATE = StringUtil.stringToDateTime(mdlCensusSearch.SafeStateDate ?? "");
            prismCensusDto.NAME_ALPHA = mdlCensusSearch.NameAlpha ?? "";
            prismCensusDto.MCS150_UPD_DATE = StringUtil.stringToDateTime(mdlCensusSearch.Mcs150UpdateDate ?? "");
            prismCensusDto.FILE_TYPE = "C";
            prismCensusDto.RECORD_TYPE = "";
            // The audit fields take the current time and the user and workstation ids from
            // webContext.
            prismCensusDto.LAST_UPD_TS = System.DateTime.Now;
            prismCensusDto.LAST_UPD_USERID = webContext.UserId;
            prismCensusDto.WorkStationId = webContext.WorkstationId;
            // isUpdate chooses between update and insertPrismCensusDto. The matching outcome
            // message, IRPACC59 or IRPACC58, is added to the AppErrors list.
            if (mdlCensusSearch.isUpdate)
            {
                _PrismCensusCommandService.update(prismCensusDto);
                error.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC59));
            }
            else
            {
                _PrismCensusCommandService.insertPrismCensusDto(prismCensusDto);
                error.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPACC58));
            }
            // The outcome message reaches the page through ModelState, the same path that
            // validation errors use.
            if (Constants.AppUtil.extractString(error) != null)
            {
                _CoreUtil.setModelErrors(error, this.ModelState);
            }
            if (mdlCensusSearch.ZIP != null)
            {
                mdlCensusSearch.ZIP = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.ZIP);
            }
            if (mdlCensusSearch.MailingZip != null)
            {
                mdlCensusSearch.MailingZip = Constants.AppUtil.convertZipCodeForDatabase(mdlCensusSearch.MailingZip);
            }
            // After saving, the search view is rendered with the saved model instead of a fresh
            // one. The zips are turned back into their stored form first.
            actionResult = View(ControllerConstants.DisplayPage.CENSUS_SEARCH.ToString(), mdlCensusSearch);
            return actionResult;
        }

        private ActionResult CensusSearch_Proceed(CensusSearchVM mdlCensusSearch, IFormCollection incomingFormCollection)
        {
            AppErrors Errors = new AppErrors();
            string USDotNumber = mdlCensusSearch.USDOTNo;
            string DBA = mdlCensusSearch.DBA;
            string Zip = mdlCensusSearch.ZIP;
            string LegalName = mdlCensusSearch.LegalName;
            // The same rule of at least one criterion applies as in the vehicle search, here over
            // DOT number, DBA, zip and legal name. This method neither clears ModelState nor
            // rebinds drop-downs.
            if (USDotNumber == null && StringUtil.isEmptyTrim(DBA) && StringUtil.isEmptyTrim(Zip) && StringUtil.isEmptyTrim(LegalName))
            {
                Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            else
            {
                if (USDotNumber == "0")
                {
                    Errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, ResAppResources.lblUSDotNo, "1", "999999999"));
                }
            }
            if (Constants.AppUtil.extractErrors(Errors) != null)
            {
                _CoreUtil.setModelErrors(Errors, this.ModelState);
                mdlCensusSearch.isDisplayGrid = false;
            }
            else
            {
                mdlCensusSearch.isDisplayGrid = true;
            }
            return View(ControllerConstants.DisplayPage.CENSUS_SEARCH.ToString(), mdlCensusSearch);
        }

        private ActionResult CensusSearch(ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null; ;
            this.ModelState.Clear();
            CensusSearchVM mdlCensusSearch = new CensusSearchVM();
            // Always renders a new empty model. Only CENSUS_ADD and CENSUS_SEARCH produce a view;
            // any other page returns null.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CENSUS_ADD:
                    actionResult = View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
                    break;
                case ControllerConstants.DisplayPage.CENSUS_SEARCH:
                    actionResult = View(ControllerConstants.DisplayPage.CENSUS_SEARCH.ToString(), mdlCensusSearch);
                    break;
                default:
                    actionResult = null;
                    break;
            }
            return actionResult;
        }

        private ActionResult VehicleSearch()
        {
            this.ModelState.Clear();
            VehicleSearchVM mdlVehicleSearch = new VehicleSearchVM();
            // The search form needs its target/history and jurisdiction lists on every render,
            // including the first.
            BindDropDownForVehicle(mdlVehicleSearch);
            return View(ControllerConstants.DisplayPage.VEHICLE_SEARCH.ToString(), mdlVehicleSearch);
        }

        private void BindDropDownForVehicle(VehicleSearchVM mdlVehicleSearch)
        {
            Dictionary<String, String> CodeMap = _CodeTableQueryService.getAllCodeTable("TARGETHIST", webContext.UserLanguagePref);
            mdlVehicleSearch.TargetHistIndList = Constants.AppUtil.getSelectListItemsWithCode(CodeMap, true, "").ToSelectListItems();
            Dictionary<String, String> jurMap = new Dictionary<String, String>();
            // Dictionary.Add throws ArgumentException on a repeated jurisdiction code, so
            // getAllJurisdiction must return each Jur once.
            List<CdJurDto> cdJurDtoList = _cdJurQueryService.getAllJurisdiction();
            foreach (CdJurDto cdJur in cdJurDtoList)
            {
                jurMap.Add(cdJur.Jur, cdJur.JurName);
            }
            mdlVehicleSearch.RegJurList = mdlVehicleSearch.RegJurList = Constants.AppUtil.getSelectListItemsWithCode(jurMap, true, "").ToSelectListItems();
        }

        private void BindTinDropDown(CensusSearchVM mdlCensusSearch)
        {
            Dictionary<String, String> CodeMap = _CodeTableQueryService.getAllCodeTable("ENTITYTYP", webContext.UserLanguagePref);
            List<SelectListItem> TinList = Constants.AppUtil.getSelectListItemsWithCode(CodeMap, true, "").ToSelectListItems();
            // The item with value "I" is removed from the TIN-type choices. break leaves the loop
            // right after Remove, because continuing to enumerate a List after changing it throws
            // InvalidOperationException. Only the first "I" item is removed.
            foreach (SelectListItem tinInd in TinList)
            {
                if (tinInd.Value.Equals("I"))
                {
                    TinList.Remove(tinInd);
                    break;
                }
            }
            mdlCensusSearch.TinTypeList = TinList;
        }

        private ActionResult HandleCarrierSearchView(IFormCollection incomingFormCollection)
        {
            CarrierSearchVM mdlCarrierSearch = new CarrierSearchVM();
            TryUpdateModelAsync(mdlCarrierSearch).Wait();
            this.ModelState.Clear();
            string Id = Constants.AppUtil.getQueryStringValue("id");
            if (StringUtil.isNotBlank(Id))
            {
                // Positions follow getCarrierList: 1 holds the formatted target/history date and 2
                // the DOT number. The date is parsed and reformatted with ToShortDateString, which
                // follows the current culture, before it is passed to
                // checkPrismCarrierForTargetDate.
                string Idpass = _ServiceUtil.getCelticDecryptionForUrl(Id);
                string[] Ids = Idpass.Split(Constants.CmndStrSep);
                int UsDotNo = Convert.ToInt32(Ids[2]);
                string TgDate = StringUtil.ConvertToDateTime(Ids[1]).ToShortDateString();
                PrismCarrierDto prismCarrierDto = _PrismCensusQueryService.checkPrismCarrierForTargetDate(UsDotNo, TgDate);
                // fillModel fills the same model instance it returns, so its return value is not
                // needed here.
                fillModel(prismCarrierDto, mdlCarrierSearch);
            }
            return View(ControllerConstants.DisplayPage.CARRIERSEARCH_VIEW.ToString(), mdlCarrierSearch);
        }

        private CarrierSearchVM fillModel(PrismCarrierDto prismCarrierDto, CarrierSearchVM model)
        {
            // The DOT number is padded to nine digits, but the TIN is only trimmed, unlike the
            // census view, which pads it.
            model.USDOTNo = prismCarrierDto.US_DOT_NBR.ToString().PadLeft(9, '0');
            if (prismCarrierDto.TIN_TYPE.ToString().ToUpper() == "E")
            {
                model.TinType = "EIN";
            }
            else if (prismCarrierDto.TIN_TYPE.ToString().ToUpper() == "S")
            {
                model.TinType = "SSN";
            }
            model.TIN = prismCarrierDto.TIN.ToString().Trim();
            model.Legalname = prismCarrierDto.LEGAL_NAME.ToString().Trim();
            model.DBA = prismCarrierDto.DBA_NAME.ToString().Trim();
            model.PhysicalStreet = prismCarrierDto.PHYS_STREET.ToString().Trim();
            model.PhysicalCity = prismCarrierDto.PHYS_CITY.Trim();
            model.ZIP = prismCarrierDto.PHYS_ZIP_CD.Trim();
            model.PhysicalStateCode = prismCarrierDto.PHYS_STATE_CD.Trim();
            model.PhysicalCountyCode = prismCarrierDto.PHYS_COUNTY_CD.Trim();
            model.CreatedDate = StringUtil.DateToString(prismCarrierDto.CREATED_DT);
            model.McsipStep = prismCarrierDto.MCSIP_STEP == null ? "" : prismCarrierDto.MCSIP_STEP.Trim();
            model.McsipDate = StringUtil.DateToString(prismCarrierDto.MCSIP_STEP_DT);
            model.SafeStateInd = prismCarrierDto.SAFE_STAT_IND.Trim();
            model.SafeStateDate = StringUtil.DateToString(prismCarrierDto.SAFE_STAT_DT);
            model.MCMISLastUpdateDate = StringUtil.DateToString(prismCarrierDto.MCMIS_LAST_UPD_DT);
            model.MCIMSLastUpdateUserId = prismCarrierDto.MCMIS_LAST_UPD_USERID.Trim();
            Dictionary<String, String> CodeMap = _CodeTableQueryService.getAllCodeTable("TARGETHIST", webContext.UserLanguagePref);
            model.TargetHistIndList = Constants.AppUtil.getSelectListItemsWithCode(CodeMap, true, "").ToSelectListItems();
            // As in the vehicle view, the matched item's Text is stored, and the last match wins.
            foreach (SelectListItem TagetHistInd in model.TargetHistIndList)
            {
                if (TagetHistInd.Value == prismCarrierDto.TARGET_HIST_IND)
                {
                    model.TargetHistIndId = TagetHistInd.Text;
                }
            }
            // TARGET_HIST_DT is run through ConvertToDateTime before it is formatted for display.
            model.TargetHistDate = StringUtil.DateToString(StringUtil.ConvertToDateTime(prismCarrierDto.TARGET_HIST_DT));
            return model;
        }

        private ActionResult HandleCarrierSearch(IFormCollection incomingFormCollection)
        {
            this.ModelState.Clear();
            CarrierSearchVM model = new CarrierSearchVM();
            TryUpdateModelAsync(model).Wait();
            ActionResult actionResult = null;
            if (IsPostBack)
            {
                // There is no default case, so request-inquiry and any unlisted button return a
                // null result.
                switch (model.form_button_Name)
                {
                    case Buttons.CLK_PROCEED:
                        actionResult = CarrierSearch_Proceed(model, incomingFormCollection);
                        break;
                    case Buttons.CLK_QUIT:
                        return Quit();
                    case Buttons.CLK_REFRESH:
                        actionResult = CarrierSearch();
                        break;
                    case Buttons.CLK_REQUEST_INQUIRY:
                        break;
                }
            }
            else
            {
                actionResult = CarrierSearch();
            }
            return actionResult;
        }

        private ActionResult CarrierSearch_Proceed(CarrierSearchVM model, IFormCollection incomingFormCollection)
        {
            AppErrors Errors = new AppErrors();
            string USDotNumber = model.USDOTNo;
            string DBA = model.DBA;
            string Zip = model.ZIP;
            string TIN = model.TIN;
            string TragetHistInd = model.TargetHistIndId;
            // TIN counts as missing only when it is null or exactly empty, while DBA, zip and
            // target indicator are checked after trimming. A TIN made of spaces therefore
            // satisfies the rule.
            if (USDotNumber == null && StringUtil.isEmptyTrim(DBA) && (TIN == string.Empty || TIN == null) && StringUtil.isEmptyTrim(Zip) && StringUtil.isEmptyTrim(TragetHistInd))
            {
                Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT105"));
            }
            else
            {
                if (USDotNumber == "0")
                {
                    Errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, ResAppResources.lblUSDotNo, "1", "999999999"));
                }
            }
            if (Constants.AppUtil.extractErrors(Errors) != null)
            {
                _CoreUtil.setModelErrors(Errors, this.ModelState);
                model.isDisplayGrid = false;
            }
            else
            {
                model.isDisplayGrid = true;
            }
            // The target/history list is rebuilt before the search page renders again.
            BindDropDown(model);
            return View(ControllerConstants.DisplayPage.CARRIER_SEARCH.ToString(), model);
        }

        private ActionResult CarrierSearch()
        {
            this.ModelState.Clear();
            CarrierSearchVM model = new CarrierSearchVM();
            BindDropDown(model);
            return View(ControllerConstants.DisplayPage.CARRIER_SEARCH.ToString(), model);
        }

        private ActionResult CensusSearch_Refresh()
        {
            this.ModelState.Clear();
            CensusSearchVM mdlCensusSearch = new CensusSearchVM();
            BindTinDropDown(mdlCensusSearch);
            // Refresh discards unsaved edits. In edit mode the record is reloaded from the session
            // id; otherwise an empty add form with only the TIN list is shown.
            if (StringUtil.isNotBlank(Utility.Core.SessionExtensions.Get<string>(session, "Id")))
            {
                string Id = Utility.Core.SessionExtensions.Get<string>(session, "Id").ToString();
                getDataFromDatabaseUsingSession(Id, mdlCensusSearch);
            }
            return View(ControllerConstants.DisplayPage.CENSUS_ADD.ToString(), mdlCensusSearch);
        }

        public void BindDropDown(CarrierSearchVM model)
        {
            Dictionary<String, String> CodeMap = _CodeTableQueryService.getAllCodeTable("TARGETHIST", webContext.UserLanguagePref);
            // The carrier search page needs only the target/history list, and both renders of that
            // page in this controller call this method.
            model.TargetHistIndList = Constants.AppUtil.getSelectListItemsWithCode(CodeMap, true, "").ToSelectListItems();
        }

        public ActionResult getCarrierList(JQueryDataTableParamModel param)
        {
            int TotalRecordCount = 0;
            // StartIndex is a 1-based block number, not a row offset. With a BlockSize of 50,
            // integer division turns iDisplayStart 0 into 1, 50 into 2 and 120 into 3.
            int StartIndex = (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1;
            string SortExpression = string.Empty;
            SortDirection SortOrder = SortDirection.DESC;
            /* Add additional sortable columns here */
            String[] arrSortableColumns = { "US_DOT_NBR", "PHYS_ZIP_CD", "DBA_NAME", "TARGET_HIST_IND", "TARGET_HIST_DT" };
            // getSortExpressionsForDataTable picks the sort column and direction from the request
            // against the list above. When it yields no column, the rows are sorted by US_DOT_NBR.
            _CoreUtil.getSortExpressionsForDataTable(Request, param, arrSortableColumns, out SortExpression, out SortOrder);
            if (StringUtil.isBlank(SortExpression))
            {
                SortExpression = "US_DOT_NBR"; // Filtered By US_DOT_NBR
            }
            // The block size passed to the query comes from BLOCK_SIZE, a different setting from
            // the BlockSize used to compute StartIndex.
            int BlockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            bool hasMoreRecords;
            // Blank filter fields are sent as 0. A DOT number or TIN that is not numeric makes
            // Convert.ToInt32 throw.
            int USDotNumber = Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["USDOT"]);
            int tin = Request.Form["TIN"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["TIN"]);
            string dbaName = Request.Form["DbaName"].ToString().Trim();
            string Id = Request.Form["Id"].ToString().Trim();
            string zip = Request.Form["Zip"].ToString().Trim();
            // The hasMoreRecords output of the query is not used; the JSON flag is computed from
            // the total count instead.
            DataSet prismCarrierDtos = _PrismCensusQueryService.fetchPrismCarrierDtos(StartIndex, BlockSize, SortExpression, SortOrder, tin, USDotNumber, dbaName, zip, Id, out hasMoreRecords, ref TotalRecordCount);
            // Each row becomes a string array. It holds the key value from CARRIER_SEARCH, the
            // date and the DOT number joined by CmndStrSep, then the DOT number padded to nine
            // digits or blank when 0, the DBA name, the zip, the indicator as T-TARGET for "T" and
            // H_HISTORY otherwise, and the date. The query is deferred, so the rows are converted
            // only when the JSON result is serialized.
            var searchDtoList = from t in prismCarrierDtos.Tables[0].AsEnumerable()
                                select new string[]
                                {
                                    _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CARRIER_SEARCH.ToString() + Constants.CmndStrSep + StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("TARGET_HIST_DT"))) + Constants.CmndStrSep + (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString()),
                                    (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("US_DOT_NBR").ToString().PadLeft(9, '0'),
                                    (t.Field<object>(("DBA_NAME")) ?? string.Empty).ToString(),
                                    (t.Field<object>(("PHYS_ZIP_CD")) ?? string.Empty).ToString(),                                    
                                    (t.Field<object>("TARGET_HIST_IND").ToString() == "T" ? "T-TARGET" : "H_HISTORY").ToString(),
                                    t.Field<object>("TARGET_HIST_DT") != null ? StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("TARGET_HIST_DT"))) : string.Empty
                                };
            // sEcho is returned unchanged, and the total and display counts are both the full
            // count. hasMoreRecords is true when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = TotalRecordCount,
                iTotalDisplayRecords = TotalRecordCount,
                aaData = searchDtoList,
                hasMoreRecords = (TotalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        public ActionResult getCensusList(JQueryDataTableParamModel param)
        {
            int TotalRecordCount = 0;
            int StartIndex = (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1;
            string SortExpression = string.Empty;
            SortDirection SortOrder = SortDirection.DESC;
            /* Add additional sortable columns here */
            String[] arrSortableColumns = { "TIN_NBR", "US_DOT_NBR", "DBA_NAME", "LEGAL_NAME", "PHYS_ZIP_CD", "OFF_PHONE_NBR" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, arrSortableColumns, out SortExpression, out SortOrder);
            if (StringUtil.isBlank(SortExpression))
            {
                SortExpression = "US_DOT_NBR"; // Filtered By US_DOT_NBR
            }
            int BlockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            bool hasMoreRecords;
            // This search reads no TIN field, and a fixed -1 is passed in the TIN position of the
            // query. The legal name is passed last.
            int USDotNO = Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["USDOT"]);
            string legalName = Request.Form["LegalName"].ToString().Trim();
            string dbaName = Request.Form["DbaName"].ToString().Trim();
            string zip = Request.Form["Zip"].ToString().Trim();
            DataSet prismCensusDtos = _PrismCensusQueryService.fetchPrismCensusDtos(StartIndex, BlockSize, SortExpression, SortOrder, -1, USDotNO, dbaName, zip, out hasMoreRecords, ref TotalRecordCount, legalName);
            // The same key value, built from CENSUS_SEARCH and the DOT number, fills the first and
            // last columns. TIN and DOT number are padded to nine digits or blank when 0, the zip
            // is converted for display with the state code, and a 10-character phone is shown as
            // 123-456-7890.
            var searchDtoList = from t in prismCensusDtos.Tables[0].AsEnumerable()
                                select new string[]
                                {
                                    _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CENSUS_SEARCH.ToString() + Constants.CmndStrSep + (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString()),
                                    (t.Field<object>(("TIN_NBR")) ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("TIN_NBR").ToString().PadLeft(9, '0'),
                                    (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("US_DOT_NBR").ToString().PadLeft(9, '0'),
                                    (t.Field<object>(("DBA_NAME")) ?? string.Empty).ToString(),
                                    (t.Field<object>(("LEGAL_NAME")) ?? string.Empty).ToString(),
                                    t.Field<object>("PHYS_ZIP_CD").ToString() == "" ? "" : Constants.AppUtil.convertZipCode(t.Field<object>("PHYS_ZIP_CD").ToString(), t.Field<object>("PHYS_STATE_CD").ToString()),
                                    (t.Field<object>(("OFF_PHONE_NBR")) ?? string.Empty).ToString().Trim().Length == 10 ?  t.Field<object>("OFF_PHONE_NBR").ToString().Substring(0, 3) + "-" + t.Field<object>("OFF_PHONE_NBR").ToString().Substring(3, 3) + "-" + t.Field<object>("OFF_PHONE_NBR").ToString().Substring(6) : t.Field<object>("OFF_PHONE_NBR").ToString(),
                                    _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.CENSUS_SEARCH.ToString() + Constants.CmndStrSep + (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString())
                                };
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = TotalRecordCount,
                iTotalDisplayRecords = TotalRecordCount,
                aaData = searchDtoList,
                hasMoreRecords = (TotalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        public ActionResult getVehicleList(JQueryDataTableParamModel param)
        {
            int TotalRecordCount = 0;
            int StartIndex = (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1;
            string SortExpression = string.Empty;
            SortDirection SortOrder = SortDirection.DESC;
            /* Add additional sortable columns here */
            String[] arrSortableColumns = { "VIN", "US_DOT_NBR", "PLATE_NBR", "REG_JUR", "TARGET_HIST_IND", "TARGET_HIST_DT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, arrSortableColumns, out SortExpression, out SortOrder);
            if (StringUtil.isBlank(SortExpression))
            {
                // Unlike the other two lists, this one sorts by VIN when the request names no sort
                // column.
                SortExpression = "VIN"; // Filtered By VIN
            }
            int BlockSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            bool hasMoreRecords;
            // The form field names differ from the carrier and census lists: USDOTNo, VIN,
            // PlateNo, Id and Jurisdiction.
            int USDotNumber = Request.Form["USDOTNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["USDOTNo"]);
            string Vin = Request.Form["VIN"].ToString().Trim();
            string Plate = Request.Form["PlateNo"].ToString().Trim();
            string Id = Request.Form["Id"].ToString().Trim();
            string Jurisdiction = Request.Form["Jurisdiction"].ToString().Trim();
            DataSet prismCensusDtos = _PrismCensusQueryService.fetchVehicleCensusDtos(StartIndex, BlockSize, SortExpression, SortOrder, USDotNumber, Vin, Plate, Jurisdiction, Id, out hasMoreRecords, ref TotalRecordCount);
            // The key value joins VEHICLE_SEARCH, the DOT number, VIN, plate and jurisdiction, the
            // five positions HandleVehicleSearchView splits; a null field is written there as 0. A
            // null TARGET_HIST_DT is passed to ConvertToDateTime as "".
            var searchDtoList = from t in prismCensusDtos.Tables[0].AsEnumerable()
                                select new string[]
                                {
                                    _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.VEHICLE_SEARCH.ToString() + Constants.CmndStrSep + (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString() + Constants.CmndStrSep + (t.Field<object>(("VIN")) ?? 0).ToString() + Constants.CmndStrSep + (t.Field<object>(("PLATE_NBR")) ?? 0).ToString() + Constants.CmndStrSep + (t.Field<object>(("REG_JUR")) ?? 0).ToString()),
                                    (t.Field<object>(("VIN")) ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("VIN").ToString(),
                                    (t.Field<object>(("US_DOT_NBR")) ?? 0).ToString() == "0" ? string.Empty : t.Field<object>("US_DOT_NBR").ToString().PadLeft(9, '0'),
                                    (t.Field<object>(("PLATE_NBR")) ?? string.Empty).ToString(),
                                    (t.Field<object>(("REG_JUR")) ?? string.Empty).ToString(),
                                    (t.Field<object>("TARGET_HIST_IND").ToString() == "T" ? "T-TARGET" : "H_HISTORY").ToString(),
                                    StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("TARGET_HIST_DT") ?? string.Empty))
                                };
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = TotalRecordCount,
                iTotalDisplayRecords = TotalRecordCount,
                aaData = searchDtoList,
                hasMoreRecords = (TotalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        public void getDataFromDatabaseUsingSession(string Id, CensusSearchVM model)
        {
            // Id is the query-string value that CensusSearch_Add stored in session. After
            // splitting, position 1 is the DOT number, as in the census list key.
            string Idpass = _ServiceUtil.getCelticDecryptionForUrl(Id);
            string[] Ids = Idpass.Split(Constants.CmndStrSep);
            string tinType = string.Empty;
            int usdotNo = 0;
            if (Ids != null && Ids.Length > 0)
            {
                usdotNo = StringUtil.ConvertToInt(Ids[1]);
                PrismCensusDto prismCensusDto = _PrismCensusQueryService.checkPrismCensus(usdotNo);
                fillCensusModel(prismCensusDto, model);
                // TinType is set to the stored code, replacing the EIN or SSN label from
                // fillCensusModel, and USDOTNo is passed to setDisableProp as the field to disable
                // in edit mode.
                model.TinType = prismCensusDto.TIN_TYPE;
                List<string> lstDisabelFld = new List<string>();
                lstDisabelFld.Add("USDOTNo");
                model.setDisableProp(lstDisabelFld);
            }
        }
    }
}
