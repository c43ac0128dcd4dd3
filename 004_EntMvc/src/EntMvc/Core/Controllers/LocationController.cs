/*
 * Handles the location pages: adding or updating a location record, searching locations, and
 * assigning a user's permit-issue location. ProcessRequest picks a handler from the DisplayPage.
 * Each handler binds a fresh LocationVM from the posted form. On a postback it dispatches on
 * form_button_Name; otherwise it renders the first page of its flow. A location goes from LOCATION
 * (edit) to LOCATION_VIEW (confirm) and is then inserted or updated, and for updates the record id
 * travels between requests in the session key "LocId". The permit flow goes from the
 * PERMIT_LOCATION grid to PERMIT_LOCATION_MAIN, with the user id carried encrypted in the "userId"
 * query value, then to PERMIT_LOCATION_CONFIRM, which writes the user record; getLocationSearch,
 * BindUpdateLocationGrid and FillDropDownByOfficeType return JSON for the page grids and
 * dropdowns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Address;
using Utility.Core.Models.Location;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
	public class LocationController : BaseController
	{
		readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
		readonly ICdJurQueryService _cdJurQueryService;
		readonly ICodeTableQueryService _CodeTableQueryService;
		readonly IMvUserQueryService _MvUserQueryService;
		readonly IMvUserCommandService _MvUserCommandService;
		readonly IMvUserRoleQueryService _MvUserRoleQueryService;
		readonly ICdCountyQueryService _cdCountyQueryService;
		readonly ICdLocationQueryService _CdLocationQueryService;
		readonly ICdLocationCommandService _CdLocationCommandService;
		readonly ServiceUtil _ServiceUtil;
		readonly ICoreUtil _CoreUtil;
		/// <summary>
		/// Used only to build control names and markup for BankCode, EffectiveDate, Printer and
		/// LocationId, so the disable lists match the names the views render.
		/// </summary>
		HtmlHelper<LocationVM> _locationVMHelper = null;
		readonly IMvRoleQueryService _MvRoleQueryService;
		readonly IMcsInventoryQueryService _McsInventoryQueryService;
        /// <summary>
        /// Used by other controllers as the route name when they redirect into this controller.
        /// </summary>
        public static string ControllerName
		{
			get { return DisplayPage.LOCATION.ToString(); }
		}
		#region constructor
		/// <summary>
		/// Passes the shared view and HTTP infrastructure to BaseController and keeps the query and
		/// command services this controller calls.
		/// </summary>
		public LocationController(IMcsSessionActivityCommandService mcsSessionActivityCommandService,
			ICdJurQueryService cdJurQueryService,
			ICodeTableQueryService codeTableQueryService,
			IMvUserQueryService mvUserQueryService,
			IMvUserCommandService mvUserCommandService,
			IMvUserRoleQueryService mvUserRoleQueryService,
			ICdCountyQueryService cdCountyQueryService,
			ICdLocationQueryService cdLocationQueryService,
			ICdLocationCommandService cdLocationCommandService,
			IMvRoleQueryService mvRoleQueryService,
			IMcsInventoryQueryService mcsInventoryQueryService,
			ServiceUtil serviceUtil,
			Utility.Standard.Interface.IUtilSettings utilSettings,
			IHttpContextAccessor httpContextAccessor,
			IHtmlGenerator htmlGenerator,
			ICompositeViewEngine compositeViewEngine,
			IModelMetadataProvider modelMetadataProvider,
			IViewBufferScope viewBufferScope,
			IActionContextAccessor actionContextAccessor,
			Microsoft.Extensions.Options.IOptions<MvcViewOptions> options,
			ICoreUtil coreUtil,
			HtmlHelper<LocationVM> LocationVMHelper,
			IWebHostEnvironment webHostEnvironment) :
			base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment,mcsSessionActivityCommandService)
		{
			_ServiceUtil = serviceUtil;
			_CoreUtil = coreUtil;
			_locationVMHelper = LocationVMHelper;
			_McsInventoryQueryService = mcsInventoryQueryService;
			_MvRoleQueryService = mvRoleQueryService;
			_MvUserCommandService = mvUserCommandService;
			_MvUserQueryService = mvUserQueryService;
			_CodeTableQueryService = codeTableQueryService;
			_mcsSessionActivityCommandService = mcsSessionActivityCommandService;
			_cdJurQueryService = cdJurQueryService;
			_MvUserRoleQueryService = mvUserRoleQueryService;
			_cdCountyQueryService = cdCountyQueryService;
			_CdLocationQueryService = cdLocationQueryService;
			_CdLocationCommandService = cdLocationCommandService;
        }
		#endregion constructor

		#region public
		/// <summary>
		/// Returns null for any page other than the six location pages listed here.
		/// </summary>
		public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
		{
			switch (displayPage)
			{
				case DisplayPage.LOCATION:
					return HandleLocation(incommingFormCollection);
				
				case DisplayPage.LOCATION_VIEW:
					return HandleLocationView(incommingFormCollection);
				
				case DisplayPage.LOCATION_SEARCH:
					return HandleLocationSeach(incommingFormCollection);
				case DisplayPage.PERMIT_LOCATION:
					return HandlePermitLocation(incommingFormCollection);

				case DisplayPage.PERMIT_LOCATION_MAIN:
					return HandlePermitLocationMain(incommingFormCollection);
				case DisplayPage.PERMIT_LOCATION_CONFIRM:
					return HandlePermitLocationConfirm(incommingFormCollection);

				default:
					break;
			}
			return null;
		}

		#endregion public

		#region Location

		/// <summary>
		/// Entry for the LOCATION edit page, used both for a new location and for updating one
		/// chosen on the search page.
		/// </summary>
		[NonAction]
		public ActionResult HandleLocation(IFormCollection incommingFormCollection)
		{
			LocationVM model = new LocationVM();
			ActionResult actionResult = null;
			// Blocks until binding finishes so that OfficeType and Addressess from the post are in
			// place before bindDropDown reads them.
			TryUpdateModelAsync(model).Wait();
			// Dropdown lists are not posted back, so they are rebuilt on every request, including
			// postbacks.
			bindDropDown(model);
			if (IsPostBack)
			{
				switch (model.form_button_Name)
				{
					// REFRESH leaves actionResult null, so this request returns no view.
					case Buttons.REFRESH:
						break;
					case Buttons.NEXT:
						actionResult = LocationDetails_Proceed(model, incommingFormCollection);
						break;
					case Buttons.QUIT:
						return Quit();
						
					case Buttons.REFRESH_SCREEN:
						actionResult = LocationDetails_Refresh();
						break;
				}
			}
			else
			{
				// Must run before LocationDtoToModel: it sets EffectiveDate to today, and for an
				// update the stored date then overwrites it.
				setDisabledProperties(model);
				// Default close time for a new location, which LocationModelToDto later parses
				// into BusCloseTime.
				model.BusinessdayCloseTime = "23:00:00";
				// SEARCH_LOCATION is the update mode; LocationSeach stores the chosen id in the
				// session before redirecting here.
				if (webContext.IrpFunction.Equals(WebAppFunctions.SEARCH_LOCATION))
				{
					// get the location id from the http session
					string sLocId = session.Get<string>("LocId");
					CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(sLocId);
					LocationDtoToModel(model, cdLocationDto);
				}
				actionResult = LocationDetail(model);
			}

			return actionResult;
		}

		/// <summary>
		/// Entry for the LOCATION_VIEW confirm page; it only acts on a postback, so a plain GET
		/// returns null.
		/// </summary>
		[NonAction]
		public ActionResult HandleLocationView(IFormCollection incommingFormCollection)
		{
			LocationVM model = new LocationVM();
			ActionResult actionResult = null;
			TryUpdateModelAsync(model).Wait();
			bindDropDown(model);
			if (IsPostBack)
			{
				if (ModelState.IsValid)
				{
					// Clearing ModelState makes the view render the model's values, such as the
					// converted zip, instead of the posted attempted values.
					ModelState.Clear();
				}
				// LocationDetails_Proceed converts the zip for display with convertZipCode; it is
				// turned back into database form here before it is saved or shown again.
				if (StringUtil.isNotBlank(model.Addressess[0].Zip))
				{
					model.Addressess[0].Zip = Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[0].Zip);
				}
				switch (model.form_button_Name)
				{
					case Buttons.NEXT:
						actionResult = LocationView_btnProceed(model, incommingFormCollection);
						break;
					case Buttons.BACK:
						// BACK re-renders the edit page with the posted values so the user can
						// keep editing.
						actionResult = View(DisplayPage.LOCATION.ToString(), model);
						break;
				}
			}
			return actionResult;
		}

		/// <summary>
		/// Entry for the LOCATION_SEARCH page; both the first load and REFRESH_SCREEN go through
		/// LocationSeach.
		/// </summary>
		[NonAction]
		public ActionResult HandleLocationSeach(IFormCollection incommingFormCollection)
		{
			LocationVM model = new LocationVM();
			ActionResult actionResult = null;
			TryUpdateModelAsync(model).Wait();
			bindDropDown(model);
			if (IsPostBack)
			{
				switch (model.form_button_Name)
				{
					case Buttons.SEARCH_RECORDS:
						actionResult = LocationSearch_btnSearch(model, incommingFormCollection);
						break;
					case Buttons.BACK:
						actionResult = View(DisplayPage.LOCATION.ToString(), model);
						break;
					case Buttons.QUIT:
						return Quit();
					case Buttons.REFRESH_SCREEN:
						actionResult = LocationSeach(model);
						break;
				}
			}
			else
			{
				actionResult = LocationSeach(model);
			}
			return actionResult;
		}

		/// <summary>
		/// Resets the search page by redirecting to a fresh GET after clearing the model state.
		/// </summary>
		public ActionResult LocationSearch_btnRefresh()
		{
			ModelState.Clear();
			return RedirectToAction("ProcessRequest", DisplayPage.LOCATION_SEARCH.ToString(), new { displayPage = DisplayPage.LOCATION_SEARCH });
		}


		/// <summary>
		/// Only turns on the grid; the rows themselves come from getLocationSearch through JSON.
		/// </summary>
		private ActionResult LocationSearch_btnSearch(LocationVM model, IFormCollection incommingFormCollection)
		{
			if (ModelState.IsValid)
			{
				ModelState.Clear();
				// IsDisplayGrid stays false when the model is invalid, so the page comes back
				// without a grid.
				model.IsDisplayGrid = true;
			}
			return View(DisplayPage.LOCATION_SEARCH.ToString(), model);
		}

		[NonAction]
		private ActionResult LocationDetail(LocationVM model)
		{
			setRequiredFields(model);
			return View(DisplayPage.LOCATION.ToString(), model);
		}

		/// <summary>
		/// The names listed here are the LocationVM property names the view marks as required.
		/// </summary>
		private void setRequiredFields(LocationVM model)
		{
			List<string> requiredProps = new List<string>();
			requiredProps.Add("LocationId");
			requiredProps.Add("LocationName");
			requiredProps.Add("EffectiveDate");
			requiredProps.Add("CountyName");
			model.setRequiredProps(requiredProps);
		}
		/// <summary>
		/// A non-empty UpdateLocId means a row was chosen in the grid, so the page switches to
		/// update mode; otherwise the search page is reset.
		/// </summary>
		[NonAction]
		private ActionResult LocationSeach(LocationVM model)
		{
			if (model.UpdateLocId != null && model.UpdateLocId != String.Empty)
			{
				// Set the location Id in the web session
				session.Set<string>("LocId", _ServiceUtil.getCelticDecryptionForUrl(model.UpdateLocId));
				// Redirect to the LOCATION page in update mode
				return RedirectToAction("ProcessRequest", DisplayPage.LOCATION.ToString(), new { displayPage = DisplayPage.LOCATION });
			}
			else
			{
				ModelState.Clear();
				// Replaces the bound model so the search criteria come back empty, and rebinds the
				// dropdowns because the new model has none.
				model = new LocationVM();
				bindDropDown(model);
				return View(DisplayPage.LOCATION_SEARCH.ToString(), model);
			}
		}


		/// <summary>
		/// Moves on to LOCATION_VIEW only when model binding succeeds and validateLocation returns
		/// no errors; otherwise it returns to LOCATION with the errors placed in ModelState.
		/// </summary>
		[NonAction]
		public ActionResult LocationDetails_Proceed(LocationVM model, IFormCollection incomingFormCollection)
		{
			string sNextView = DisplayPage.LOCATION_VIEW.ToString();
			if (ModelState.IsValid)
			{
				AppErrors appErrors = new AppErrors();
				appErrors = validateLocation(LocationModelToDto(model), webContext, model);
				if (Constants.AppUtil.extractErrors(appErrors) != null)
				{
					_CoreUtil.setModelErrors(appErrors, ModelState);
					sNextView = DisplayPage.LOCATION.ToString();
				}
			}
			else
			{
				sNextView = DisplayPage.LOCATION.ToString();
			}

			if (sNextView == DisplayPage.LOCATION_VIEW.ToString())
			{
				// The zip is reformatted for display according to the address jurisdiction only
				// when going to the confirm page; HandleLocationView converts it back.
				if (StringUtil.isNotBlank(model.Addressess[0].Zip))
				{
					model.Addressess[0].Zip = Constants.AppUtil.convertZipCode(model.Addressess[0].Zip, model.Addressess[0].Jur);
				}
			}
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.DC))
			{
				// For the DC jurisdiction, the entry in disablePropList keyed by the BankCode
				// textbox markup is set to true, so the field shows as disabled on the next view.
				disablePropList[WelvidexGenericHtmlHelper.cTextBoxFor(_locationVMHelper, m => m.BankCode).ToString()] = true;
			}
			return View(sNextView, model);
		}

		/// <summary>
		/// ADD_LOCATION inserts a new record; any other function updates an existing one. Both
		/// paths put a message in webContext.IrpMessage and redirect to the general main page.
		/// </summary>
		[NonAction]
		public ActionResult LocationView_btnProceed(LocationVM model, IFormCollection incomingFormCollection)
		{
			CdLocationDto cdLocationDto = LocationModelToDto(model);
			if (webContext.IrpFunction.Equals(WebAppFunctions.ADD_LOCATION))
			{
				_CdLocationCommandService.insertCdLocationDto(cdLocationDto, webContext.ToSessionContext());
				webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages("ENTCLT169", new string[] { model.LocationName }).getMessage();
				
			}
			else
			{
				_CdLocationCommandService.updateCdLocationDto(cdLocationDto, webContext.ToSessionContext());
				webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages("ENTCLT95", new string[] { "Location", model.LocationName }).getMessage();
				// remove the location id in the web session
				if (session.Get<string>("LocId") != null) session.Set<string>("LocId", null);
			}

			// Redirect to the main web page
			return RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = DisplayPage.GENERAL_MAIN });
		}

		/// <summary>
		/// Redirects to a fresh GET of the LOCATION page, which reapplies the defaults from
		/// HandleLocation.
		/// </summary>
		[NonAction]
		public ActionResult LocationDetails_Refresh()
		{
			ModelState.Clear();
			return RedirectToAction("ProcessRequest", DisplayPage.LOCATION.ToString(), new { displayPage = DisplayPage.LOCATION });
		}

		/// <summary>
		/// JSON source for the location search grid. It returns every match at once: both record
		/// counts equal the list size and no paging is applied here.
		/// </summary>
		public ActionResult getLocationSearch(JQueryDataTableParamModel param)
		{
			// A blank or whitespace-only criterion becomes an empty string; any other value is
			// passed on untrimmed.
			string strLocId = Request.Form["LocationId"].ToString().Trim() == string.Empty ? "" : Request.Form["LocationId"].ToString();
			string offType = Request.Form["OfficeType"].ToString().Trim() == string.Empty ? "" : Request.Form["OfficeType"].ToString();
			int totalRecordCount = -1;
			List<CdLocationDto> cdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList(strLocId, string.Empty, string.Empty, offType, 0, webContext.ToSessionContext());
			totalRecordCount = cdLocationDtoList.Count;
			// Columns are id, name, office type and county, and the fifth column holds the id
			// passed through getZenleVikForUrl for use in the row's link.
			IEnumerable<string[]> empData = from x in cdLocationDtoList
											select new[] { x.LocId, x.LocName, x.OffType, x.CntyName, _ServiceUtil.getZenleVikForUrl(x.LocId) };
			return Json(new
			{
				sEcho = param.sEcho,
				iTotalRecords = totalRecordCount,
				iTotalDisplayRecords = totalRecordCount,
				aaData = empData,
				isError = false
			});
		}

		/// <summary>
		/// Maps a weekday list item to its DayOfWeek number for sorting. The day name is the text
		/// between the first and second hyphen, so for a text such as "2 - MONDAY" it gets
		/// "MONDAY", which becomes "Monday" and then 1.
		/// </summary>
		private int getWeekDayValFromListItem(SelectListItem listItem)
		{
			string dayName = listItem.Text.Split('-')[1].Trim();
			if(webContext.UserLanguagePref == "F")
            {

				// For French users the French day name is looked up in the WEEKDAY code table and
				// replaced by its English text, because Enum.Parse only knows English names.
				var dayCodeTable = _CodeTableQueryService.getCodeTableByTableF("WEEKDAY", dayName);
				if (dayCodeTable != null)
				{
					dayName = dayCodeTable.getTableE();
				}
			}
			
			// Puts the name in title case so it matches the DayOfWeek member names; Enum.Parse
			// throws if the result is still not a day name.
			dayName = dayName.Substring(0,1).ToUpper() + dayName.Substring(1).ToLower();

			
			return (int)Enum.Parse(typeof(DayOfWeek), dayName);
		}

		/// <summary>
		/// Fills every dropdown on the location pages and ensures Addressess[0] exists as the
		/// primary ("P") address with a jurisdiction list. It reads model.OfficeType, so the caller
		/// must bind the posted form first.
		/// </summary>
		private void bindDropDown(LocationVM model)
		{
			List<SelectListItem> locations = new List<SelectListItem>();
			model.BuNumberList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("BUSDCLOSE", webContext.UserLanguagePref), false, "1").ToSelectListItems();
			model.WeekdayStartList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("WEEKDAY", webContext.UserLanguagePref), false, "").ToSelectListItems();
			// Sorting by DayOfWeek puts Sunday first and Saturday last, whatever order the code
			// table returns.
			model.WeekdayStartList.Sort(delegate (SelectListItem a, SelectListItem b)
			{
				return getWeekDayValFromListItem(a).CompareTo(getWeekDayValFromListItem(b));
			});
			model.DenReqList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref), false, "").ToSelectListItems();
			// The office type and region choices are the distinct non-empty values from the "F"
			// location list, each with a blank first entry.
			List<CdLocationDto> locList = _CdLocationQueryService.getCdLocationDtoList("F");

			model.OfficeTypeList = locList.Where(x => !string.IsNullOrEmpty(x.OffType)).Select(x => x.OffType).Distinct().Select(x => new SelectListItem { Value = x, Text = x }).ToList();
			model.OfficeTypeList.Insert(0, new SelectListItem { Text = "", Value = "" });
			model.RegionList = locList.Where(x => !string.IsNullOrEmpty(x.Region)).Select(x => x.Region).Distinct().Select(x => new SelectListItem { Value = x, Text = x }).ToList();
			model.RegionList.Insert(0, new SelectListItem { Text = "", Value = "" });
			// In TN the office type is forced to "F" whenever that choice exists, replacing any
			// posted value before the location list below is filtered; setDisabledProperties also
			// locks the field in that case.
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.TN)) {
				if(model.OfficeTypeList.Any(a => a.Value == "F")) {
					model.OfficeType = "F";
                }
            }

			model.DistrictList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable("DIST_TYPES", webContext.UserLanguagePref), false, "").ToSelectListItems();

			// Bank code uses the same yes/no list instance as DenReq.
			model.BankCodeList = model.DenReqList;

			locations.Add(new SelectListItem { Text = "", Value = "" });
			List<CdLocationDto> allLocList = _CdLocationQueryService.getCdLocationDtoList("B");

			List<CdLocationDto> allLocListOp = new List<CdLocationDto>();
			// Only "P" and "F" filter and sort by name; any other value, including blank, keeps
			// the full "B" list in its service order.
			if (model.OfficeType == "P")
			{
				allLocListOp = allLocList.Where(a => a.OffType == "P").OrderBy(a => a.LocName).ToList();
			}
			else if (model.OfficeType == "F")
			{
				allLocListOp = allLocList.Where(a => a.OffType == "F").OrderBy(a => a.LocName).ToList();
			}
			else
			{
				allLocListOp = allLocList;
			}

			foreach (CdLocationDto value in allLocListOp)
			{
				// Each item's value is the location id and its text is "id-name".
				locations.Add(new SelectListItem() { Value = value.LocId, Text = value.LocId + "-" + value.LocName });
			}

			model.LocationList = locations;
			// A first GET has no addresses, so one primary address is created with an empty
			// jurisdiction selected.
			if (model.Addressess == null)
			{
				model.Addressess = new List<AddressVM>();
				model.Addressess.Add(new AddressVM { index = 0, ParentPropertyName = "Addressess", AddressType = "P"});
				model.Addressess[0].JurList = _cdJurQueryService.getJur().ToSelectListItems();
				model.Addressess[0].JurList.Insert(0, new SelectListItem() { Text = "", Value = "" });
				model.Addressess[0].Jur = model.Addressess[0].JurList[0].Value;
			}
			else
			{
				// On a postback the jurisdiction list is rebuilt, and index, ParentPropertyName
				// and AddressType are reset so the rendered field names bind back into
				// Addressess[0]; a posted Jur is kept unless it is empty.
				if (model.Addressess[0] != null)
				{
					model.Addressess[0].JurList = _cdJurQueryService.getJur().ToSelectListItems();
					model.Addressess[0].JurList.Insert(0, new SelectListItem() { Text = "", Value = "" });
					model.Addressess[0].index = 0;
					model.Addressess[0].ParentPropertyName = "Addressess";
					model.Addressess[0].AddressType = "P";
					if(model.Addressess[0].Jur == null || model.Addressess[0].Jur == "") model.Addressess[0].Jur = model.Addressess[0].JurList[0].Value;
				}
			}
		}

		/// <summary>
		/// Builds the list of fields the LOCATION view shows as disabled and sets the effective
		/// date to today. EffectiveDate is always disabled; Printer is disabled in WY, LocationId
		/// in update mode, OfficeType in TN when "F" exists, and BankCode in DC.
		/// </summary>
		[NonAction]
		private void setDisabledProperties(LocationVM model)
		{
			List<string> disableProps = new List<string>();
			disableProps.Add(WelvidexGenericHtmlHelper.cNameFor(_locationVMHelper, m => m.EffectiveDate).ToString());
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.WY)) {
				disableProps.Add(WelvidexGenericHtmlHelper.cNameFor(_locationVMHelper, m => m.Printer).ToString());
            }
			model.EffectiveDate = StringUtil.DateToString(DateTime.Today);
			if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, WebAppFunctions.SEARCH_LOCATION))
			{
				disableProps.Add(WelvidexGenericHtmlHelper.cNameFor(_locationVMHelper, m => m.LocationId).ToString());
			}
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.TN))
			{
				if (model.OfficeTypeList.Any(a => a.Value == "F"))
				{
					disableProps.Add("OfficeType");
				}
			}
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.DC))
			{
				disableProps.Add(WelvidexGenericHtmlHelper.cNameFor(_locationVMHelper, m => m.BankCode).ToString());
			}
			model.setDisableProp(disableProps);
		}

		/// <summary>
		/// Copies the view model into a CdLocationDto, turning null strings into empty ones. It
		/// expects Addressess[0] to be present.
		/// </summary>
		private CdLocationDto LocationModelToDto(LocationVM model)
		{
			CdLocationDto cdLocationDto = new CdLocationDto();
			cdLocationDto.LocId = model.LocationId ?? string.Empty;
			cdLocationDto.LocName = model.LocationName ?? string.Empty;
			cdLocationDto.CdEffDt = StringUtil.ConvertToDateTime(model.EffectiveDate);
			cdLocationDto.CdExpDt = StringUtil.ConvertToDateTime(model.ExpiryDate);
			cdLocationDto.Region = model.Region ?? string.Empty;
			cdLocationDto.OffType = model.OfficeType ?? string.Empty;
			cdLocationDto.BusDayF = model.WeekdayStart ?? string.Empty;
			cdLocationDto.WeekDay = model.WeekDays ?? string.Empty;
			if(model.BusinessdayCloseTime != null)
            {
				// A time string is parsed only if ValidateTime accepts it; otherwise
				// TimeSpan.MinValue is stored, which validateLocation treats as missing. For
				// example "23:00:00" becomes 23 hours, while "25:00" becomes MinValue.
				TimeSpan t = StringUtil.ValidateTime(StringUtil.isNotBlank(model.BusinessdayCloseTime) ? model.BusinessdayCloseTime : "") ? TimeSpan.Parse(model.BusinessdayCloseTime) : TimeSpan.MinValue;
				cdLocationDto.BusCloseTime = t;
            }
			if(model.BusinessdayStartTime != null)
            {
				TimeSpan t = StringUtil.ValidateTime(StringUtil.isNotBlank(model.BusinessdayStartTime) ? model.BusinessdayStartTime : "") ? TimeSpan.Parse(model.BusinessdayStartTime) : TimeSpan.MinValue;
				cdLocationDto.BusStartTime = t;
            }
			cdLocationDto.CashDrwrInitAmtUsd = StringUtil.ConvertToDecimal(model.CashdrawerInitAmt);
			cdLocationDto.DenLog = model.DenReq ?? string.Empty;
			cdLocationDto.ContactName = model.ContactName ?? string.Empty;
			// Dashes are removed before saving, so "123-456-7890" becomes "1234567890"; a blank
			// phone leaves PhoneNo at the DTO default.
			if(StringUtil.isNotBlank(model.PhoneNo))
				cdLocationDto.PhoneNo = model.PhoneNo.Replace("-","") ?? string.Empty;
			cdLocationDto.Email = model.Email ?? string.Empty;
			cdLocationDto.PrinterName = model.Printer ?? string.Empty;
			cdLocationDto.BuNbr = StringUtil.ConvertToInt(model.BUNumber);
			cdLocationDto.ObsF = model.CheckHoliday ?? string.Empty;
			cdLocationDto.Address = model.Addressess[0].AddrLine1 ?? string.Empty;
			cdLocationDto.City = model.Addressess[0].City ?? string.Empty;
			cdLocationDto.CntyName = model.Addressess[0].County ?? string.Empty;
			cdLocationDto.Jur = model.Addressess[0].Jur ?? string.Empty;
			cdLocationDto.PostCd = model.Addressess[0].Zip ?? string.Empty;
			// The county code is looked up by county name; when there is no name or no code,
			// CntyCd is 0.
			var cd = string.Empty; if (StringUtil.isNotBlank(model.Addressess[0].County))
				cd = _cdCountyQueryService.getCntyCdByCntyName(model.Addressess[0].County);
			if (StringUtil.isNotBlank(cd)) cdLocationDto.CntyCd = StringUtil.ConvertToInt(cd); else cdLocationDto.CntyCd = 0;
			cdLocationDto.BankCodeReqF = model.BankCode;
			return cdLocationDto;
		}

		/// <summary>
		/// Fills the view model from a stored location, the reverse of LocationModelToDto. The
		/// caller must have created Addressess[0] first, which bindDropDown does.
		/// </summary>
		private void LocationDtoToModel(LocationVM model, CdLocationDto cdLocationDto)
		{
			model.LocationId = cdLocationDto.LocId;
			model.LocationName = cdLocationDto.LocName;
			model.EffectiveDate = StringUtil.DateToString(cdLocationDto.CdEffDt);
			model.ExpiryDate = StringUtil.DateToString(cdLocationDto.CdExpDt);
			model.Region = cdLocationDto.Region;
			model.OfficeType = cdLocationDto.OffType;
			model.WeekdayStart = cdLocationDto.BusDayF;
			model.WeekDays = cdLocationDto.WeekDay.Trim();
			// MinValue means no time was stored, so the field is shown empty rather than as the
			// minimum TimeSpan.
			model.BusinessdayCloseTime = cdLocationDto.BusCloseTime != TimeSpan.MinValue ? Convert.ToString(cdLocationDto.BusCloseTime) : "";
			model.BusinessdayStartTime = cdLocationDto.BusStartTime != TimeSpan.MinValue ? Convert.ToString(cdLocationDto.BusStartTime) : "";
			model.CashdrawerInitAmt = cdLocationDto.CashDrwrInitAmtUsd.ToString("0.00");
			model.DenReq = cdLocationDto.DenLog;
			model.ContactName = cdLocationDto.ContactName;
			// A ten-digit number is shown as 3-3-4, so "1234567890" becomes "123-456-7890"; any
			// other length is shown as stored.
			model.PhoneNo = cdLocationDto.PhoneNo != null && cdLocationDto.PhoneNo.Trim().Length == 10 ? cdLocationDto.PhoneNo.Substring(0, 3) + "-" + cdLocationDto.PhoneNo.Substring(3, 3) + "-" + cdLocationDto.PhoneNo.Substring(6) : cdLocationDto.PhoneNo;
			model.Email = cdLocationDto.Email;
			model.Printer = cdLocationDto.PrinterName;
			// A business unit number of 0 is shown as blank.
			if(cdLocationDto.BuNbr == 0) model.BUNumber = ""; else model.BUNumber = cdLocationDto.BuNbr.ToString();
			model.CheckHoliday = cdLocationDto.ObsF;
			model.Addressess[0].AddrLine1 = cdLocationDto.Address;
			model.Addressess[0].City = cdLocationDto.City;
			model.Addressess[0].County = cdLocationDto.CntyName;
			model.Addressess[0].Jur = cdLocationDto.Jur;
			model.Addressess[0].Zip = cdLocationDto.PostCd;
			var cName = string.Empty;
			cName = _cdCountyQueryService.getCntyNameByCntyCd(cdLocationDto.CntyCd);
			// The county name found from the stored county code takes precedence over the stored
			// name, which is kept only when the lookup returns blank.
			if (StringUtil.isNotBlank(cName)) model.Addressess[0].County = cName; else model.Addressess[0].County = cdLocationDto.CntyName;
			model.BankCode = cdLocationDto.BankCodeReqF;
		}

		/// <summary>
		/// Runs every check and collects all failures rather than stopping at the first one. An
		/// empty result means the location can be saved; LocationDetails_Proceed copies any errors
		/// into ModelState.
		/// </summary>
		public AppErrors validateLocation(CdLocationDto cdLocationDto, WebSessionContext webContext, LocationVM model)
		{
			AppErrors appErrors = new AppErrors();
			
			if (StringUtil.isBlank(cdLocationDto.LocId)) // Check for empty location ID
			{
				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblLocId }));
			}

			// Duplicate ids are checked only when adding, because an update keeps its existing id.
			if (webContext.IrpFunction.Equals(WebAppFunctions.ADD_LOCATION) && StringUtil.isNotBlank(cdLocationDto.LocId)) // Check if this already exists
			{
				CdLocationDto existingCdLocationDto = _CdLocationQueryService.getCdLocationDto(cdLocationDto.LocId);
				if (existingCdLocationDto != null)
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT2", new string[] { "Location", cdLocationDto.LocId }));
				}
			}

			if (StringUtil.isBlank(cdLocationDto.LocName)) // Check for empty name
			{
				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblLocationName }));
			}
			
			//Additional checks for OfficeType=F

			if(StringUtil.equalsIgnoreCase(cdLocationDto.OffType,"F")) //Office Type ==F
			{
				if (cdLocationDto.BusStartTime == TimeSpan.MinValue) // Check for empty Business day start time
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT238", new string[] { AppResources.lblBusinessdayStartTime }));
				}
				if (cdLocationDto.BusCloseTime == TimeSpan.MinValue) // Check for empty Business day close time
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT238", new string[] { AppResources.lblBusinessdayCloseTime }));
				}
				if (cdLocationDto.WeekDay == "") // Check for empty Week days
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT238", new string[] { AppResources.lblWeekDays }));
				}
			}


			// For offices other than "P", an effective date in the past is rejected when adding;
			// MinValue stands for no date entered.
			if (!StringUtil.equalsIgnoreCase(cdLocationDto.OffType, "P"))
			{


				if (cdLocationDto.CdEffDt != DateTime.MinValue) // Check for valid date
				{
					if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, WebAppFunctions.ADD_LOCATION) && cdLocationDto.CdEffDt < DateTime.Today)
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT84", new string[] { AppResources.lblEffectiveDate }));
					}
				}
			}
			// An expiry date in the past is rejected when adding, for every office type.
			if (cdLocationDto.CdExpDt != DateTime.MinValue) // Check for valid date
			{
				if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, WebAppFunctions.ADD_LOCATION) && cdLocationDto.CdExpDt < DateTime.Today)
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT84", new string[] { AppResources.lblExpiryDate }));
				}
			}
			// When both dates are present the effective date may not be after the expiry date;
			// equal dates pass.
			if (cdLocationDto.CdEffDt != DateTime.MinValue && cdLocationDto.CdExpDt != DateTime.MinValue) // Check for valid dates
			{
				if(cdLocationDto.CdEffDt > cdLocationDto.CdExpDt)
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER35", new string[] { AppResources.lblEffectiveDate, AppResources.lblExpiryDate }));
				}
			}

			//Time Checks
			if(!StringUtil.equalsIgnoreCase(cdLocationDto.OffType, "P"))
            {
				if (!StringUtil.ValidateTime(cdLocationDto.BusStartTime.ToString()) || cdLocationDto.BusStartTime == TimeSpan.MinValue) // Check for valid Busday start time
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT82, new string[] { AppResources.lblBusinessdayStartTime + " [" + model.BusinessdayStartTime + "] " }));
				}
				if (!StringUtil.ValidateTime(cdLocationDto.BusCloseTime.ToString()) || cdLocationDto.BusCloseTime == TimeSpan.MinValue) // Check for valid Busday close time
				{
					appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT82, new string[] { AppResources.lblBusinessdayCloseTime + " [" + model.BusinessdayCloseTime + "] " }));
				}
			}

			// A non-blank weekday pattern must be exactly seven Y or N characters in either case,
			// for example "YYYYYNN".
			if (!StringUtil.isBlank(cdLocationDto.WeekDay) && !Regex.IsMatch(cdLocationDto.WeekDay, @"^[NnYy]{7}$"))  // Check for valid weekdays chars
			{
				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT228", new string[] { AppResources.lblWeekDays }));
			}

			if (StringUtil.isNotBlank(cdLocationDto.Email))
			{
				appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmailAddress, cdLocationDto.Email));
			}

			if (model.Addressess.Find(a => a.AddressType == "P") != null)
			{
				if (model.Addressess.Single(a => a.AddressType == "P").AddrLine1 == null && model.Addressess.Single(a => a.AddressType == "P").City == null && model.Addressess.Single(a => a.AddressType == "P").Zip == null && model.Addressess.Single(a => a.AddressType == "P").County == null && model.Addressess.Single(a => a.AddressType == "P").Country == null && model.Addressess.Single(a => a.AddressType == "P").Jur == "")
				{
				}
				else if (model.Addressess.Single(a => a.AddressType == "P").AddrLine1 != null || model.Addressess.Single(a => a.AddressType == "P").City != null || model.Addressess.Single(a => a.AddressType == "P").Zip != null || model.Addressess.Single(a => a.AddressType == "P").Jur != null || model.Addressess.Single(a => a.AddressType == "P").County != null || model.Addressess.Single(a => a.AddressType == "P").Country != null)
				{
					if (StringUtil.isBlank(model.Addressess.Single(a => a.AddressType == "P").City))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblCity }));
					}
					if (StringUtil.isBlank(model.Addressess.Single(a => a.AddressType == "P").Zip))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblZipCode }));
					}
					if (StringUtil.isBlank(model.Addressess.Single(a => a.AddressType == "P").AddrLine1))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblStreet1 }));
					}
					if (StringUtil.isBlank(model.Addressess.Single(a => a.AddressType == "P").Jur))
					{
						appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblJur }));
					}
				}
			}
			// A non-blank zip is also checked against the address jurisdiction.
			if (StringUtil.isNotBlank(cdLocationDto.PostCd)) appErrors.addAppErrors(Constants.AppUtil.validateZipCode(cdLocationDto.Jur, cdLocationDto.PostCd.Trim(), AppResources.lblAddress));
			return appErrors;
		}
		#endregion Location

		#region PermitIssueLocation

		/// <summary>
		/// Entry for the PERMIT_LOCATION search page. No dropdowns are bound here; a first GET
		/// redirects straight to the current user's own permit location page.
		/// </summary>
		[NonAction]
		public ActionResult HandlePermitLocation(IFormCollection incommingFormCollection)
		{
			LocationVM model = new LocationVM();
			ActionResult actionResult = null;
			TryUpdateModelAsync(model).Wait();
			
			if (IsPostBack)
			{
				switch (model.form_button_Name)
				{
					case Buttons.SELECT:
						actionResult = PermitIssueLocation_Grid_Select(model);
						break;
					case Buttons.REFRESH_SCREEN:
						actionResult = ChangePermitLocation();
						break;
					case Buttons.QUIT:
						actionResult = Quit();
						break;
					case Buttons.SEARCH_RECORDS:
						actionResult = PermitIssueLocation_Search(model);
						break;
					case Buttons.REFRESH:
						break;
				}
			}
			else
			{
				actionResult = PermitIssueLocation(model);
			}
			return actionResult;
		}

		/// <summary>
		/// Redirects to PERMIT_LOCATION_MAIN with the current user's id passed through
		/// getCelticEncrypted in the "userId" query value, which PermitIssueLocationMain_PageLoad
		/// reads back.
		/// </summary>
		[NonAction]
		public ActionResult PermitIssueLocation(LocationVM model)
		{
			ModelState.Clear();
			ActionResult actionResult = null;
			
			model.IsDisplayGrid = false;
			actionResult = RedirectToAction("ProcessRequest", new { displayPage = DisplayPage.PERMIT_LOCATION_MAIN, userId = _ServiceUtil.getCelticEncrypted(webContext.UserId) });
			return actionResult;
		}

		/// <summary>
		/// Shows the user grid, whose rows come from BindUpdateLocationGrid.
		/// </summary>
		[NonAction]
		public ActionResult PermitIssueLocation_Search(LocationVM model)
		{
			model.IsDisplayGrid = true;
			return View(DisplayPage.PERMIT_LOCATION.ToString(), model);
		}

		/// <summary>
		/// Server-side paged JSON for the user grid. The column name array maps the grid's sort
		/// column index to a database column, with USER_ID as the default sort.
		/// </summary>
		public ActionResult BindUpdateLocationGrid(JQueryDataTableParamModel param)
		{
			string userID = Request.Form["UserID"].ToString();
			string userName = Request.Form["UserName"].ToString();
			string role = Request.Form["Role"].ToString();
			int totalRecordCount = -1;
			string sortExpression = string.Empty;
			SortDirection sortDirection = SortDirection.ASCENDING;
			string[] columnNames = new string[] { "USER_ID", "USER_NAME", "USER_STATUS_IND", "ROLE_NAME", "USER_TYPE", "PERM_ISSUE_LOC_ID" };
			_CoreUtil.getSortExpressionsForDataTable(Request, param, columnNames, out sortExpression, out sortDirection);

			if (StringUtil.isBlank(sortExpression))
			{
				sortExpression = "USER_ID";
			}
			// Converts the grid offset to a one-based page number; for example a start of 20 and a
			// length of 10 gives page 3.
			int pageNumber = (param.iDisplayStart / param.iDisplayLength) + 1;

			//load data from database and bind in to grid
			DataSet userDataset = _CdLocationQueryService.getPermitLocationDataSet(userID, userName, pageNumber, sortExpression, sortDirection, Constants.UtilSettings.BlockSize, ref totalRecordCount);
			List<CdLocationDto> cdLocationDtoList = _CdLocationQueryService.getCdLocationDtoList("B");
			DataRow[] dr = null;
			List<string[]> rows = new List<string[]>();
			// When the posted Role is "false", only rows whose USER_ID equals the entered id are
			// shown; otherwise every row on the page is shown.
			if (StringUtil.equalsIgnoreCase(role, "false"))
			{
				// Single quotes are doubled so an id containing an apostrophe stays inside the
				// DataTable filter literal.
				dr = userDataset.Tables[0].Select("USER_ID='" + userID.Replace("'", "''") + "'");

				foreach (DataRow row in dr)
				{
					// The web and kiosk system users are left out, so a page can return fewer rows
					// than the total count suggests.
					if (!StringUtil.equalsIgnoreCaseOr(row["USER_ID"].ToString(), new string[] { Constants.UtilSettings.WebUserId, Constants.UtilSettings.KIOSKUserId }))
					{
						string strPermitLocation = string.Empty;
						// In the ID jurisdiction the permit location name comes from the PMTLOC
						// code table; elsewhere it comes from the matching "B" location.
						if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.ID))
						{
							Dictionary<string, string> pmtDic = _CodeTableQueryService.getAllCodeTable("PMTLOC", webContext.UserLanguagePref);
							if (pmtDic != null && pmtDic.Count > 0)
								strPermitLocation = pmtDic.ContainsKey(Convert.ToString(row["PERM_ISSUE_LOC_ID"])) ? pmtDic[Convert.ToString(row["PERM_ISSUE_LOC_ID"])] : string.Empty;
						}
						else
						{
							List<CdLocationDto> lstLocs = cdLocationDtoList.Where(a => a.LocId == row["PERM_ISSUE_LOC_ID"]?.ToString() + string.Empty).ToList();
							if (lstLocs.Count > 0)
							{
								strPermitLocation = lstLocs[0].LocName;
							}
						}
						// Status and user type codes are replaced with their display text when
						// Constants knows them; unknown codes are shown as stored.
						row["USER_STATUS_IND"] = Constants.Status.ContainsKey(row["USER_STATUS_IND"].ToString()) ? Constants.Status[row["USER_STATUS_IND"].ToString()] : row["USER_STATUS_IND"].ToString();
						row["USER_TYPE"] = Constants.UserType.ContainsKey(row["USER_TYPE"].ToString()) ? Constants.UserType[row["USER_TYPE"].ToString()] : row["USER_TYPE"].ToString();
						List<string> strProps = new List<string>();
						strProps.Add(Convert.ToString(row["USER_ID"]));
						strProps.Add(Convert.ToString(row["USER_NAME"]));
						strProps.Add(Convert.ToString(row["USER_STATUS_IND"]));
						strProps.Add(Convert.ToString(row["ROLE_NAME"]));
						strProps.Add(Convert.ToString(row["USER_TYPE"]));
						// The last column reads "id-name" when a name was found and just the id
						// otherwise.
						strProps.Add(StringUtil.isBlank(strPermitLocation) ? Convert.ToString(row["PERM_ISSUE_LOC_ID"]) : string.Format("{0}-{1}", Convert.ToString(row["PERM_ISSUE_LOC_ID"]), strPermitLocation));
						rows.Add(strProps.ToArray());
					}
				}
			}
			else
			{
				foreach (DataRow row in userDataset.Tables[0].Rows)
				{
					if (!StringUtil.equalsIgnoreCaseOr(row["USER_ID"].ToString(), new string[] { Constants.UtilSettings.WebUserId, Constants.UtilSettings.KIOSKUserId }))
					{
						string strPermitLocation = string.Empty;
						if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.ID))
						{
							Dictionary<string, string> pmtDic = _CodeTableQueryService.getAllCodeTable("PMTLOC", webContext.UserLanguagePref);
							if (pmtDic != null && pmtDic.Count > 0)
								strPermitLocation = pmtDic.ContainsKey(Convert.ToString(row["PERM_ISSUE_LOC_ID"])) ? pmtDic[Convert.ToString(row["PERM_ISSUE_LOC_ID"])] : string.Empty;
						}
						else
						{
							List<CdLocationDto> lstLocs = cdLocationDtoList.Where(a => a.LocId == row["PERM_ISSUE_LOC_ID"]?.ToString() + string.Empty).ToList();
							if (lstLocs.Count > 0)
							{
								strPermitLocation = lstLocs[0].LocName;
							}
						}
						row["USER_STATUS_IND"] = Constants.Status.ContainsKey(row["USER_STATUS_IND"].ToString()) ? Constants.Status[row["USER_STATUS_IND"].ToString()] : row["USER_STATUS_IND"].ToString();
						row["USER_TYPE"] = Constants.UserType.ContainsKey(row["USER_TYPE"].ToString()) ? Constants.UserType[row["USER_TYPE"].ToString()] : row["USER_TYPE"].ToString();
						List<string> strProps = new List<string>();
						strProps.Add(Convert.ToString(row["USER_ID"]));
						strProps.Add(Convert.ToString(row["USER_NAME"]));
						strProps.Add(Convert.ToString(row["USER_STATUS_IND"]));
						strProps.Add(Convert.ToString(row["ROLE_NAME"]));
						strProps.Add(Convert.ToString(row["USER_TYPE"]));
						strProps.Add(StringUtil.isBlank(strPermitLocation) ? Convert.ToString(row["PERM_ISSUE_LOC_ID"]) : string.Format("{0}-{1}", Convert.ToString(row["PERM_ISSUE_LOC_ID"]), strPermitLocation));
						rows.Add(strProps.ToArray());
					}
				}
			}
			// isError reports that the total exceeds CLIENT_SIDE_MAX_RECORDS; the rows are still
			// returned.
			return Json(new
			{
				sEcho = param.sEcho,
				iTotalRecords = totalRecordCount,
				iTotalDisplayRecords = totalRecordCount,
				aaData = rows,
				isError = (totalRecordCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
			});
		}

		/// <summary>
		/// REFRESH_SCREEN discards the posted model and goes back to the current user's own permit
		/// location page.
		/// </summary>
		[NonAction]
		public ActionResult ChangePermitLocation()
		{
			LocationVM model = new LocationVM();
			ModelState.Clear();
			return PermitIssueLocation(model);
		}

		/// <summary>
		/// Only internal users may edit another user's permit location; others get ENTCLT236 and
		/// quit. An invalid model falls through to the PERMIT_LOCATION_MAIN view with the posted
		/// model.
		/// </summary>
		[NonAction]
		public ActionResult PermitIssueLocation_Grid_Select(LocationVM model)
		{
			ActionResult actionResult = View(DisplayPage.PERMIT_LOCATION_MAIN.ToString(), model);
			if (!webContext.IsInternal)
			{
				webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT236"));
				return Quit();
			}
			else
			{
				if (ModelState.IsValid)
				{
					ModelState.Clear();
					string grid_argument = Request.Form["grid_argument"].ToString();
					// grid_argument holds the user id from the clicked row; it is encrypted into
					// the query string just like the user's own id.
					actionResult = RedirectToAction("ProcessRequest", new { displayPage = DisplayPage.PERMIT_LOCATION_MAIN, userId = _ServiceUtil.getCelticEncrypted(grid_argument) });
				}
				return actionResult;
			}
		}

		/// <summary>
		/// Entry for PERMIT_LOCATION_MAIN, where one user's permit-issue location is chosen.
		/// </summary>
		[NonAction]
		public ActionResult HandlePermitLocationMain(IFormCollection incommingFormCollection)
		{
			LocationVM model = new LocationVM();
			ActionResult actionResult = null;
			TryUpdateModelAsync(model).Wait();
			
			if (IsPostBack)
			{
				switch (model.form_button_Name)
				{
					case Buttons.NEXT:
						actionResult = PermitIssueLocationMain_Proceed(model);
						break;
					case Buttons.REFRESH_SCREEN:
						actionResult = PermitIssueLocationMain_PageLoad(model);
						break;
					case Buttons.QUIT:
						actionResult = Quit();
						break;
					case Buttons.REFRESH:
						break;
				}
			}
			else
			{
				actionResult = PermitIssueLocationMain_PageLoad(model);
			}
			return actionResult;
		}

		/// <summary>
		/// The user id comes from the "userId" query value, decoded with getCelticDecryptionForUrl,
		/// or from the posted UserId when that value is absent. It is upper-cased before the user
		/// and their first role are loaded.
		/// </summary>
		private ActionResult PermitIssueLocationMain_PageLoad(LocationVM model)
		{
			AppErrors appErrors = new AppErrors();
			ModelState.Clear();
			string qryStrUserId = Constants.AppUtil.getQueryStringValue("userId");
			if (StringUtil.isNotBlank(qryStrUserId))
			{
				qryStrUserId = _ServiceUtil.getCelticDecryptionForUrl(qryStrUserId);
			}
			else
			{
				qryStrUserId = model.UserId;
			}
			// A fresh model drops any posted field values, so the page always shows the stored
			// user data.
			model = new LocationVM();
			model.UserId = qryStrUserId.ToUpper();
			MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
			List<MvUserRoleDto> mvUserRoleDtoList = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(model.UserId);
			MvUserRoleDto mvUserRoleDto = mvUserRoleDtoList.FirstOrDefault();
			MvRoleDto mvRoleDto = null;
			if (mvUserRoleDto != null)
				mvRoleDto = _MvRoleQueryService.getMvRoleDto(mvUserRoleDto.RoleId);
			model.UserName = mvUserDto.UserName;
			if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "I"))
				model.UserType = AppResources.lblInternal.ToUpper();
			else
				model.UserType = AppResources.lblExternal.ToUpper();
			if (StringUtil.equalsIgnoreCase(mvUserDto.UserStatusInd, "A"))
				model.Status = AppResources.lblactive.ToUpper();
			else
				model.Status = AppResources.lblinactive.ToUpper();
			model.RoleId = mvRoleDto?.RoleName;
			model.LocationId = mvUserDto.PermitIssue;
			
			// Every user detail is read-only; only LocationId can be edited, and it is required.
			List<string> disableProps = new List<string>();
			disableProps.Add("UserName");
			disableProps.Add("UserType");
			disableProps.Add("Status");
			disableProps.Add("RoleId");
			disableProps.Add("UserId");
			model.setDisableProp(disableProps);
			List<string> requiredProps = new List<string>();
			requiredProps.Add("LocationId");
			model.setRequiredProps(requiredProps);
			bindDropDownForLocation(model);
			return View(DisplayPage.PERMIT_LOCATION_MAIN.ToString(), model);
		}

		/// <summary>
		/// Requires a permit location and then shows the confirm page; on an error it stays on
		/// PERMIT_LOCATION_MAIN. The dropdown is rebound on both paths because both views render
		/// it.
		/// </summary>
		public ActionResult PermitIssueLocationMain_Proceed(LocationVM model) {
			string strView = DisplayPage.PERMIT_LOCATION_CONFIRM.ToString();
			model.IsDisplayGrid = false;
			AppErrors appErrors = new AppErrors();
			if (StringUtil.isBlank(model.LocationId))
				appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblpermitissue }));
			bindDropDownForLocation(model);
			if (Constants.AppUtil.extractErrors(appErrors) != null)
			{
				_CoreUtil.setModelErrors(appErrors, ModelState);
				strView = DisplayPage.PERMIT_LOCATION_MAIN.ToString();
			}
			return View(strView, model);
		}

		/// <summary>
		/// Builds the user record to save. PermitIssue and the audit fields come from the request,
		/// and OfficeId and WorkstationId from the session, while the remaining fields are copied
		/// from the loaded user so the update does not blank them. UserId is set only when the
		/// posted id is not blank.
		/// </summary>
		private MvUserDto convertToMvUserDto(LocationVM model, WebSessionContext webContext, MvUserDto mvUserDto)
		{
			MvUserDto newMvUserDto = new MvUserDto();
			if (StringUtil.isNotBlank(model.UserId)) //UserID
				newMvUserDto.UserId = model.UserId;
			newMvUserDto.UserName = mvUserDto.UserName;
			newMvUserDto.PermitIssue = model.LocationId;
			//IsFirstLoginInd -->yes->1st login flow/no->normal login
			if (StringUtil.equalsIgnoreCase(newMvUserDto.UserType, "W") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AuthenticationForExternalUser, "T") && !Constants.UtilSettings.IdentityServerEnabled)
				newMvUserDto.IsFirstLoginInd = "Y";
			else
				newMvUserDto.IsFirstLoginInd = "N";
			newMvUserDto.LastUpdTs = DateTime.Now;
			newMvUserDto.LastUpdUserid = webContext.UserId;
			newMvUserDto.AccountNo = mvUserDto.AccountNo;
			newMvUserDto.AddrLine1 = mvUserDto.AddrLine1;
			newMvUserDto.AddrLine2 = mvUserDto.AddrLine2;
			newMvUserDto.City = mvUserDto.City;
			newMvUserDto.Cnty = mvUserDto.Cnty;
			newMvUserDto.CntyCd = mvUserDto.CntyCd;
			newMvUserDto.Country = mvUserDto.Country;
			newMvUserDto.CreateTs = mvUserDto.CreateTs;
			newMvUserDto.CreateUserid = mvUserDto.CreateUserid;
			newMvUserDto.DefaultPrinter = mvUserDto.DefaultPrinter;
			newMvUserDto.Jur = mvUserDto.Jur;
			newMvUserDto.LoginAttemptCount = mvUserDto.LoginAttemptCount;
			newMvUserDto.MainframeUserId = mvUserDto.MainframeUserId;
			newMvUserDto.OfficeId = webContext.OfficeId;
			newMvUserDto.PostCd = mvUserDto.PostCd;
			newMvUserDto.ReportingServiceId = mvUserDto.ReportingServiceId;
			newMvUserDto.RoleName = mvUserDto.RoleName;
			newMvUserDto.UserBeginDt = mvUserDto.UserBeginDt;
			newMvUserDto.UserEmail = mvUserDto.UserEmail;
			newMvUserDto.UserEndDt = mvUserDto.UserEndDt;
			newMvUserDto.UserExistsF = mvUserDto.UserExistsF;
			newMvUserDto.UserLanguagePreference = mvUserDto.UserLanguagePreference;
			newMvUserDto.UserPrefer = mvUserDto.UserPrefer;
			newMvUserDto.UserStatusInd = mvUserDto.UserStatusInd;
			newMvUserDto.UserStatusTs = mvUserDto.UserStatusTs;
			newMvUserDto.UserType = mvUserDto.UserType;
			newMvUserDto.WorkstationId = webContext.WorkstationId;
			return newMvUserDto;
		}
		#endregion PermitIssueLocation

		#region PermitIssueLocationConfirm

		/// <summary>
		/// Entry for PERMIT_LOCATION_CONFIRM. Only NEXT and BACK produce a result; anything else
		/// returns null.
		/// </summary>
		[NonAction]
		public ActionResult HandlePermitLocationConfirm(IFormCollection incommingFormCollection)
		{
			LocationVM model = new LocationVM();
			ActionResult actionResult = null;
			TryUpdateModelAsync(model).Wait();
			
			if (IsPostBack)
			{
				switch (model.form_button_Name)
				{
					case Buttons.NEXT:
						actionResult = PermitIssueLocationConfirm_Proceed(model);
						break;
					case Buttons.BACK:
						actionResult = PermitIssueLocationConfirm_Back(model);
						break;
				}
			}
			return actionResult;
		}

		/// <summary>
		/// Goes back to PERMIT_LOCATION_MAIN with the posted choice kept and the location list
		/// rebuilt.
		/// </summary>
		[NonAction]
		public ActionResult PermitIssueLocationConfirm_Back(LocationVM model)
		{
			model.IsDisplayGrid = false;
			bindDropDownForLocation(model);
			return View(DisplayPage.PERMIT_LOCATION_MAIN.ToString(), model);
		}

		/// <summary>
		/// Saves the chosen permit location on the user record, copies it into
		/// webContext.PermitIssueLocation, and reports the change through webContext.AppErrors
		/// before quitting.
		/// </summary>
		public ActionResult PermitIssueLocationConfirm_Proceed(LocationVM model)
		{
			model.IsDisplayGrid = false;
			string location = string.Empty;
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.ID))
			{
				Dictionary<string, string> pmtLocDic = _CodeTableQueryService.getAllCodeTable("PMTLOC", webContext.UserLanguagePref);
				// The message label is "id-name", taken from PMTLOC in the ID jurisdiction and
				// from the "P" location list elsewhere; it stays empty when no match is found.
				if (pmtLocDic != null && pmtLocDic.Count > 0) location = string.Format("{0}-{1}", model.LocationId, pmtLocDic[model.LocationId]);
			}
			else
			{
				List<CdLocationDto> lstLocs = _CdLocationQueryService.getCdLocationDtoList("P").Where(a => a.LocId == model.LocationId).ToList();
				if (lstLocs != null && lstLocs.Count > 0)
				{
					CdLocationDto cdLocationDto = lstLocs.FirstOrDefault();
					location = string.Format("{0}-{1}", model.LocationId, cdLocationDto.LocName);
				}
			}
			MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
			MvUserDto newMvUserDto = convertToMvUserDto(model, webContext, mvUserDto);
			_MvUserCommandService.updateMvUserDto(newMvUserDto);
			webContext.PermitIssueLocation = newMvUserDto.PermitIssue;
			webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT235", new string[] { AppResources.lblpermitissue, location, model.UserId }));
			return Quit();
		}

		/// <summary>
		/// Lists the permit offices (type "P") from the "B" list: internal users get all of them
		/// except WebUserLocation, and external users get only that location. Any other user type
		/// gets just the blank entry.
		/// </summary>
		private void bindDropDownForLocation(LocationVM model)
		{
			List<CdLocationDto> lstBaseList = _CdLocationQueryService.getCdLocationDtoList("B");
			List<CdLocationDto> lstPermitLocationDto = lstBaseList.Where(a => a.OffType == "P").ToList();
			List<CdLocationDto> lstFiltPermitLocationDto = new List<CdLocationDto>();
			if (StringUtil.equalsIgnoreCase(model.UserType, AppResources.lblInternal))
			{
				lstFiltPermitLocationDto = lstPermitLocationDto.Where(a => a.LocId != Constants.UtilSettings.WebUserLocation).ToList();
			}
			if (StringUtil.equalsIgnoreCase(model.UserType, AppResources.lblExternal))
			{
				lstFiltPermitLocationDto = lstPermitLocationDto.Where(a => a.LocId == Constants.UtilSettings.WebUserLocation).ToList();
			}
			List<SelectListItem> locations = new List<SelectListItem>();
			foreach (CdLocationDto value in lstFiltPermitLocationDto)
			{
				locations.Add(new SelectListItem() { Value = value.LocId, Text = value.LocId + "-" + value.LocName });
			}
			locations.Insert(0, new SelectListItem() { Text = "", Value = "" });
			model.LocationList = locations;
			// For super users, LocationJurisdictionList is filled with the inventory users and the
			// current user is preselected.
			if (model.IsSuperUser)
			{
				Dictionary<string, string> dicUser = new Dictionary<string, string>();
				List<MvUserDto> lstUserDto = _McsInventoryQueryService.getMcsUserForInventory();
				foreach (MvUserDto value in lstUserDto)
				{
					dicUser.Add(value.UserId, value.UserId);
				}
				model.LocationJurisdictionList = Constants.AppUtil.getSelectListItemsWithOutCode(dicUser, false, webContext.UserId.ToUpper()).ToSelectListItems();
			}
			// In the ID jurisdiction the office-based list is replaced entirely by the PMTLOC code
			// table.
			if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, Jurisdiction.BaseJuridiction.ID))
			{
				Dictionary<string, string> pmtLocDic = _CodeTableQueryService.getAllCodeTable("PMTLOC", webContext.UserLanguagePref);
				model.LocationList = Constants.AppUtil.getSelectListItemsWithCode(pmtLocDic, true, "").ToSelectListItems();
			}
		}
		#endregion PermitIssueLocationConfirm

		/// <summary>
		/// JSON endpoint that returns the location dropdown for the given office type. It uses the
		/// same filtering as bindDropDown, so in TN the type may be replaced by "F".
		/// </summary>
		public ActionResult FillDropDownByOfficeType(string OfficeType)
        {
			LocationVM model = new LocationVM();
			model.OfficeType = OfficeType;
			bindDropDown(model);
			return Json(new { model.LocationList });
        }
	}
}
