/*
 * Serves the weight group selection screen and the JSON rows of its grid, using the session values
 * in webContext (account, fleet, expiry, supplement, IrpFunction) as keys for every lookup.
 * ProcessRequest picks a handler by DisplayPage. On a first visit HandleWgtGrpSelection fills the
 * screen model through WeightGroupSelection; on a postback it runs the handler for the pressed
 * button. The rendered page then asks getWgtGrpList for its rows, which organised builds from the
 * weight group and mileage services. Picking a row posts back and WgtGrpSearch_GridSelect
 * redirects to the details page with that row's key.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;

using IRPMvc.Core.Util;

using Utility.Core.Models.WeightGroup;

using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;

using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Interface;

using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models;

using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("WeightGroupInquiry,WeightGroupSupplementBaseInquiry")]
    public partial class WeightGroupController : BaseController
    {
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private readonly TabAction _tabAction;
        /// <summary>
        /// Created fresh with each controller instance; WeightGroupSelection copies anything
        /// recorded here into ModelState before the view is rendered.
        /// </summary>
        private AppErrors errors = new AppErrors();
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IWeightGroupCommandService _iWeightGroupCommandService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IMileageQueryService _iMileageQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IWebProcessingQueryService _iWebProcessingQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly ServiceUtil _serviceUtil;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly ICdJurQueryService _iCdJurQueryService;
        private readonly ProgramPredictor _programPredictor;
        private readonly McsIrRwcNotificationDao _mcsIrRwcNotificationDao;
        private readonly McsIrRwcNotificationChildDao _mcsIrRwcNotificationChildDao;
        private readonly ICoreUtil _CoreUtil;

        /// <summary>
        /// Both HTML helpers come from dependency injection, typed to the two view models, and are
        /// only stored here.
        /// </summary>
        private readonly HtmlHelper<WeightGroupVM> _HtmlHelperWeightGroupVM;
        private readonly HtmlHelper<WeightVM> _HtmlHelperWeightVM;

        /// <summary>
        /// Used as the controller argument of every RedirectToAction below, so redirects come back
        /// to this controller's ProcessRequest with a new displayPage.
        /// </summary>
        public static string ControllerName { get { return "WeightGroup"; } }

        /// <summary>
        /// Services the base class needs (session activity, util settings, view engine and helper
        /// plumbing, hosting environment) go to the base constructor; the rest are stored in the
        /// readonly fields for the handlers.
        /// </summary>
        public WeightGroupController(
            IWeightGroupQueryService iWeightGroupQueryService,
            IWeightGroupCommandService iWeightGroupCommandService,
            IVehicleQueryService iVehicleQueryService,
            IMileageQueryService iMileageQueryService,
            WebUserUtilityIRP webUserUtilityIRP,
            TabAction tabAction,
            ISupplementQueryService iSupplementQueryService,
            IWebProcessingQueryService iWebProcessingQueryService,
            IIrpTransLogCommandService iIrpTransLogCommandService,
            IIrpTransLogQueryService iIrpTransLogQueryService,
            IFleetQueryService iFleetQueryService,
            IErrorCorrectionQueryService iErrorCorrectionQueryService,
            ServiceUtil serviceUtil,
            ICommentQueryService iCommentQueryService,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IMcsEventLogCommandService iMcsEventLogCommandService,
            ITransLogQueryService iTransLogQueryService,
            ICodeTableQueryService iCodeTableQueryService,
            ICdJurQueryService iCdJurQueryService,
            ProgramPredictor programPredictor,

            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IAppUtil appUtil,
            ICoreUtil coreUtil,

            HtmlHelper<WeightGroupVM> htmlHelperWeightGroupVM,
            HtmlHelper<WeightVM> htmlHelperWeightVM,

            IWebHostEnvironment webHostEnvironment,

            McsIrRwcNotificationDao mcsIrRwcNotificationDao,
            McsIrRwcNotificationChildDao mcsIrRwcNotificationChildDao
            ) : base(
                iMcsSessionActivityCommandService,
                serviceUtil,
                utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope,
                actionContextAccessor, options, webHostEnvironment)
        {
            _programPredictor = programPredictor;
            _CoreUtil = coreUtil;

            _HtmlHelperWeightGroupVM = htmlHelperWeightGroupVM;
            _HtmlHelperWeightVM = htmlHelperWeightVM;

            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iCodeTableQueryService = iCodeTableQueryService;

            _iTransLogQueryService = iTransLogQueryService;

            _serviceUtil = serviceUtil;

            _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iWebProcessingQueryService = iWebProcessingQueryService;
            _iIrpTransLogQueryService = iIrpTransLogQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _webUserUtilityIRP = webUserUtilityIRP;
            _tabAction = tabAction;

            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iWeightGroupCommandService = iWeightGroupCommandService;
            _iVehicleQueryService = iVehicleQueryService;
            _iMileageQueryService = iMileageQueryService;
            _iCommentQueryService = iCommentQueryService;
            _iCdJurQueryService = iCdJurQueryService;
            _mcsIrRwcNotificationDao = mcsIrRwcNotificationDao;
            _mcsIrRwcNotificationChildDao = mcsIrRwcNotificationChildDao;
        }

        /// <summary>
        /// Maps the requested page to its handler; a DisplayPage not listed in the switch leaves
        /// the result null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult result = null;

            switch (displayPage)
            {
                case DisplayPage.WgtGrpSelection:
                case DisplayPage.WeightGroup:   // the selection as the details' Delete and selection button name it
                    result = HandleWgtGrpSelection(incommingFormCollection);
                    break;
                case DisplayPage.WeightGroupDetails:
                    result = HandleWeightGroupDetails(incommingFormCollection);
                    break;
                case DisplayPage.WeightGroupDetailsConfirm:
                    result = HandleWeightGroupDetailsConfirm(incommingFormCollection);
                    break;
                // After a successful details save the user is sent back to the selection screen
                // through the same handler as a normal selection request.
                case DisplayPage.WeightGroupDetailsSuccess:
                    result = HandleWgtGrpSelection(incommingFormCollection);
                    break;
                case DisplayPage.WeightGroupInquiry:
                    result = HandleWeightGroupInquiry(incommingFormCollection);
                    break;
                case DisplayPage.WeightGroupSupplementBaseInquiry:
                    result = HandleWeightGroupSupplementBaseInquiry(incommingFormCollection);
                    break;
            }

            return result;
        }


        #region Handles Screens
        /// <summary>
        /// Displays the Weight Group Selection Screen
        /// </summary>
        /// <returns>the corresponding view</returns>
        [NonAction]
        public ActionResult HandleWgtGrpSelection(IFormCollection incommingFormCollection)
        {
            WgtGroupViewVM mdlWgtGroupView = new WgtGroupViewVM();
            // Binds the posted form into the model synchronously by blocking on the async call, so
            // form_button_Name is available to the postback switch.
            TryUpdateModelAsync(mdlWgtGroupView).GetAwaiter().GetResult();
            ActionResult actionResult = null;

            // The header fields are overwritten from the session after binding, so posted values
            // cannot replace them; for example a fleet number of 7 becomes "007" and an expiry
            // month of 3 becomes "03".
            mdlWgtGroupView.AccountNo = webContext.AccountNumber;
            mdlWgtGroupView.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
            mdlWgtGroupView.FltExpMonth = webContext.FleetExpMm.ToString().PadLeft(2, '0');
            mdlWgtGroupView.FltExpYear = webContext.FleetExpCcYy;
            // On a postback the pressed button decides the result; BTN_UPDATE, BTN_ADD, BTN_BACK
            // and any button not listed return null.
            if (IsPostBack)
            {
                switch (mdlWgtGroupView.form_button_Name)
                {
                    case Buttons.BTN_UPDATE:
                        break;
                    // Showing a message and cancelling share one handler.
                    case Buttons.BTN_SHOW_MESSAGE:
                    case Buttons.BTN_CANCEL:
                        actionResult = WeightGroupSelection_btnCancel(mdlWgtGroupView);
                        break;
                    case Buttons.BTN_ADD:
                        break;
                    case Buttons.BTN_BACK:
                        break;
                    case Buttons.BTN_CLOSE:
                        actionResult = WeightGroupSelection_btnQuit();
                        break;
                    case Buttons.BTN_DONE:
                        actionResult = WgtGroupSelection_btnDone(mdlWgtGroupView, incommingFormCollection);
                        break;
                    case Buttons.BTN_ADDWEIGHTGROUP:
                        actionResult = WgtGroupSelection_btnAddWgtGrp(mdlWgtGroupView);
                        break;
                    case Buttons.BTN_GRID_SELECT:
                        actionResult = WgtGrpSearch_GridSelect();
                        break;
                }
                return actionResult;
            }
            else
            {
                // A first visit, not a postback, builds the full selection screen.
                actionResult = WeightGroupSelection(mdlWgtGroupView, incommingFormCollection);
                return actionResult;
            }
        }
        #endregion Handles Screens


        #region Controller Methods

        /// <summary>
        /// Handles the BTN_GRID_SELECT postback; redirecting through ProcessRequest makes the
        /// WeightGroupDetails branch build the details page on the next request.
        /// </summary>
        [NonAction]
        public ActionResult WgtGrpSearch_GridSelect(int wgGrpNo = 0)
        {
            // grid_argument carries the encrypted key built in the last column of the
            // getWgtGrpList rows. It goes to the details page both in TempData["isUpdate"] and as
            // the WeightGroupNo its load reads.
            string gridarguement = (string)Request.Form["grid_argument"];
            TempData["isUpdate"] = gridarguement;
            // The anonymous route values become query string parameters of the redirect URL.
            return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.WeightGroupDetails, WeightGroupNo = gridarguement });
        }

        /// <summary>
        /// Populates the Weight Group Selection Screen
        /// </summary>
        [NonAction]
        public ActionResult WeightGroupSelection(WgtGroupViewVM mdlWgtGroupView, IFormCollection formCollection)
        {

            // Collects ids of controls that setDisableProp will disable on the screen.
            List<string> formElements = new List<string>();
            mdlWgtGroupView.isDisplayCustGrid = false;

            // Clearing ModelState stops the values bound earlier from overriding the model values
            // when the view renders, since HTML helpers read ModelState first.
            ModelState.Clear();
            mdlWgtGroupView.AccountNo = webContext.AccountNumber;
            mdlWgtGroupView.FleetNbr = webContext.FleetNumber.ToString().PadLeft(3, '0');
            mdlWgtGroupView.FltExpMonth = webContext.FleetExpMm.ToString().PadLeft(2, '0');
            mdlWgtGroupView.FltExpYear = webContext.FleetExpCcYy;
            mdlWgtGroupView.SupNbr = webContext.SupplementNbr.ToString().PadLeft(3, '0');
            // A null registrant name becomes an empty string before trimming.
            mdlWgtGroupView.LegalName = (webContext.RegistrantName??string.Empty).Trim();
            // The padded strings parse back to numbers here, for example "007" becomes 7 and "03"
            // becomes 3. The fleet result is used without a null check.
            var fleetDtoFirstJourney = _iFleetQueryService.getFleet(webContext.AccountNumber, Convert.ToInt16(mdlWgtGroupView.FleetNbr), Convert.ToInt16(mdlWgtGroupView.FltExpYear), Convert.ToInt16(mdlWgtGroupView.FltExpMonth));
            mdlWgtGroupView.DBA = fleetDtoFirstJourney.DBA ?? string.Empty;
            // A zero or negative USDOT number shows as blank; 12345 shows as "000012345".
            mdlWgtGroupView.UsdotNbr = fleetDtoFirstJourney.UsdotNbr > 0 ? fleetDtoFirstJourney.UsdotNbr.ToString().PadLeft(9, '0') : "";
            mdlWgtGroupView.Tin = fleetDtoFirstJourney.TinNbr;
            mdlWgtGroupView.Cvor = Convert.ToInt32(fleetDtoFirstJourney.FlCvor);
            // The supplement description is shown upper-cased and trimmed.
            mdlWgtGroupView.SuppDesc = webContext.SupplementDescHeader.ToUpper().Trim();


            // The effective date is filled only when a supplement record is found; otherwise it
            // keeps the model's default.
            SupplementDto SuppDtos = _iSupplementQueryService.getSupplement(webContext.AccountNumber, Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm), webContext.SupplementNbr.ConvertToShort());
            if (SuppDtos != null)
            {
                mdlWgtGroupView.suppEffectiveDate = SuppDtos.SuppEffDate;
            }


            // Reads the fleet again to get its type code; the screen shows the "FLTTYPE" code
            // table description in the user's language, and the raw code is saved in
            // webContext.FleetType for later requests.
            FleetDto flTypeFleetDtos = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            if (flTypeFleetDtos != null)
            {
                if(!flTypeFleetDtos.FltType.isEmptyTrim())
                {
                            mdlWgtGroupView.fleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", flTypeFleetDtos.FltType, webContext.UserLanguagePref);
                            webContext.FleetType = flTypeFleetDtos.FltType;
                }
            }

            // For a trailer fleet when IsAync is set, the Add Weight Group button is disabled.
            if (flTypeFleetDtos.FltType == Constants.FleetTypes.Trailer && webContext.IsAync)
            {
                formElements.Add("btnAddWeightGroup");
                mdlWgtGroupView.setDisableProp(formElements);
            }
            // Holds only the pending IrpMessage of the "CWT" branch, so it can go through the same
            // ModelState path as other errors.
            AppErrors crudErrors = new AppErrors();
            // For "AAC" and "AFL", an empty result sends the user straight to the details page.
            // organised returns an empty list when there are no mileage rows too, so a fleet with
            // weight groups but no mileage also goes there.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
            {
                WeightGroupDto[] weightGroupDtos = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                List<WgtGroupSelectionListVM> wgtGrpListVMs = organised(weightGroupDtos);
                if (wgtGrpListVMs == null || wgtGrpListVMs.Count == 0)
                {
                    return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.WeightGroupDetails });
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CWT"))
            {
                // The pending IrpMessage becomes a non-blocking AppError (second argument false)
                // in ModelState. It is cleared from the session so it shows only once.
                mdlWgtGroupView.VisibleAddWeightGroup = true;
                if (!StringUtil.isEmpty(webContext.IrpMessage))
                {
                    crudErrors.addAppError(new AppError(webContext.IrpMessage, false));
                    webContext.IrpMessage = null;
                    if (Constants.AppUtil.extractErrors(crudErrors) != null || Constants.AppUtil.extractMessages(crudErrors) != null)
                    {
                        _CoreUtil.setModelErrors(crudErrors, ModelState);
                    }
                }

                // Only weight groups whose WgtGrpTypeInd is exactly "P" are kept.
                WeightGroupDto[] weightGroupDtos = _iWeightGroupQueryService.fetchVehWeightGroupForCwt(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                weightGroupDtos = weightGroupDtos.Where(wgtDto => wgtDto.WgtGrpTypeInd == "P").ToArray();
                if (weightGroupDtos != null || weightGroupDtos.Length != 0)
                {
                    List<WgtGroupSelectionListVM> wgtGrpListVMs = organised(weightGroupDtos);
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC"))
            {
                // For "RWC" and "RNC" a pending message is dropped without being displayed.
                if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != "")
                {
                    webContext.IrpMessage = null;
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AJU"))
            {
                mdlWgtGroupView.VisibleAddWeightGroup = true;
            }

            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }

            // Session-level errors and messages are moved into ModelState and then cleared, so
            // they appear on this render only.
            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                webContext.AppErrors.Clear();
                webContext.AppErrors.Clear();
            }

            // When IsAync is not set and the fleet is a trailer fleet, the screen is skipped and
            // the Done handler runs at once. The test compares code table descriptions, so both
            // sides are looked up with the same language preference.
            if (!webContext.IsAync && StringUtil.equalsIgnoreCase(mdlWgtGroupView.fleetType, _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", Constants.FleetTypes.Trailer, webContext.UserLanguagePref)))
            {
                return WgtGroupSelection_btnDone(mdlWgtGroupView, formCollection);
            }

            // The view name is the enum member's name.
            return View(DisplayPage.WgtGrpSelection.ToString(), mdlWgtGroupView);
        }
        /// <summary>
        /// Returns the rows for the selection grid in the jQuery DataTables format. It has no
        /// NonAction attribute, so the page's grid can call it directly. IrpFunction chooses the
        /// query: "RWC" and "RNC" use getWeightGroupRen, "CWT" uses the filtered CWT fetch, and
        /// every other function uses getWeightGroup.
        /// </summary>
        public ActionResult getWgtGrpList(JQueryDataTableParamModel param)
        {
            int accNo = webContext.AccountNumber;
            short fltNo = webContext.FleetNumber;
            short expMo = webContext.ExtFleetExpMm;
            short expYr = webContext.FleetExpCcYy;

            WeightGroupDto[] weightGroupDtos = null;
            List<WgtGroupSelectionListVM> wgtGrpListVMs = new List<WgtGroupSelectionListVM>();
            int displayLength = 0;
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AAC", "AFL"))
            {
                weightGroupDtos = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                wgtGrpListVMs = organised(weightGroupDtos);
                if (wgtGrpListVMs == null || wgtGrpListVMs.Count == 0)
                {
                    // For "AAC" and "AFL" with no rows, the grid request gets a redirect to the
                    // details page instead of JSON.
                    return RedirectToAction("ProcessRequest", ControllerName, new { displayPage = DisplayPage.WeightGroupDetails });
                }
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CWT"))
            {
                weightGroupDtos = _iWeightGroupQueryService.fetchVehWeightGroupForCwt(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                // Applies the same "P" filter as the selection screen so the grid matches it.
                weightGroupDtos = weightGroupDtos.Where(wgtDto => wgtDto.WgtGrpTypeInd == "P").ToArray();
                if (weightGroupDtos != null || weightGroupDtos.Length != 0)
                {
                    wgtGrpListVMs = organised(weightGroupDtos);
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "RNC"))
            {
                weightGroupDtos = _iWeightGroupQueryService.getWeightGroupRen(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                wgtGrpListVMs = organised(weightGroupDtos);
            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AJU"))
            {
                weightGroupDtos = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                wgtGrpListVMs = organised(weightGroupDtos);
            }
            else
            {
                weightGroupDtos = _iWeightGroupQueryService.getWeightGroup(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                wgtGrpListVMs = organised(weightGroupDtos);

            }

            // recordsTotal is the number of fetched DTOs, while the rows come from organised,
            // which yields none when the fleet has no mileage rows.
            int totalRecords = -1;
            string sSortDir = string.Empty;
            int sortColumnIndex = param.iSortCol_0;
            string sortColumnName = "WGT_GROUP_NBR";

            totalRecords = (weightGroupDtos != null ? weightGroupDtos.Count() : 0);

            // The display length is at least BLOCK_SIZE. For example, with a block size of 10 a
            // request for 25 keeps 25, and a request for 5 becomes 10.
            if (param.iDisplayLength > Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE))
                displayLength = param.iDisplayLength;
            else displayLength = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);


            // Each row is an array of strings: a blank first column, group number, weight type
            // description, weight, old weight, the list of jurisdictions with a different weight,
            // and a key from getZenleVikForUrl. For group 2 with weights 80000 and 80000, the
            // string passed in is "2#<description>#80000#80000#Y".
            var rsltSetArray = wgtGrpListVMs.ToArray().Select(x => new[] {"", x.WgtGroupNbr.ToString(), x.Juris.ToString(), x.WgtQ.ToString(), x.OldWgtQ.ToString(), x.NonBaseJurWithDifferentWeight?.ToString(),
                                         _serviceUtil.getZenleVikForUrl(x.WgtGroupNbr.ToString()+"#"+x.Juris.ToString()+"#"+ x.WgtQ.ToString() +"#"+ x.OldWgtQ.ToString() +"#Y"),}
                            );

            // In kilograms mode each row has one more column: kilograms, old kilograms and old
            // pounds. The key string gets the two kilogram values appended after "#Y", so the
            // page's column setup must match the mode.
            if (Constants.checkWgtInKgs)
            {
                rsltSetArray = wgtGrpListVMs.ToArray().Select(x => new[] {"", x.WgtGroupNbr.ToString(), x.Juris.ToString(), x.WgtKgs.ToString(), x.OldWgtKgs.ToString(), x.OldWgtQ.ToString(), x.NonBaseJurWithDifferentWeight?.ToString(),
                                         _serviceUtil.getZenleVikForUrl(x.WgtGroupNbr.ToString()+"#"+x.Juris.ToString()+"#"+ x.WgtQ.ToString() +"#"+ x.OldWgtQ.ToString() +"#Y" +"#"+x.WgtKgs.ToString()+"#"+x.OldWgtKgs.ToString()),}
                    );
            }

            // sEcho is sent back so DataTables can match the response to its request;
            // recordsFiltered equals the total because no filtering is applied here.
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = totalRecords,
                recordsFiltered = totalRecords,
                aaData = rsltSetArray
            });
        }

        /// <summary>
        /// Turns weight group DTOs into grid rows. It needs the fleet's mileage rows first and
        /// returns an empty list, never null, when either the mileage or the DTO array is empty.
        /// </summary>
        private List<WgtGroupSelectionListVM> organised(WeightGroupDto[] weightGroupDtos)
        {
            var mileageDtosAll = _iWeightGroupQueryService.searchMileage(
                Convert.ToInt32(webContext.AccountNumber),
                webContext.FleetNumber,
                webContext.FleetExpCcYy,
                webContext.FleetExpMm);
            List<WgtGroupSelectionListVM> wgtGrpLstVMs = new List<WgtGroupSelectionListVM>();
            if (mileageDtosAll != null && mileageDtosAll.Length != 0)
            {
                if (weightGroupDtos != null && weightGroupDtos.Length != 0)
                {
                    foreach (var item in weightGroupDtos.ToList())
                    {
                        // This overload, given the base jurisdiction, returns that group's base
                        // row or null; its weight is the group's reference weight below.
                        var baseJuridDto = _iWeightGroupQueryService.fetchWeightGroupSelection(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, item.WgtGroupNbr, Constants.UtilSettings.BaseJuris, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                        var wgtGrpLstVM = new WgtGroupSelectionListVM();
                        wgtGrpLstVM.WgtGroupNbr = item.WgtGroupNbr;
                        // The Juris column holds the "WGTTYPE" code table description of the
                        // group's WgtGrpTypeInd, not a jurisdiction code.
                        wgtGrpLstVM.Juris = _iCodeTableQueryService.getCodeTableDescWithHyphen("WGTTYPE", item.WgtGrpTypeInd, webContext.UserLanguagePref);
                        if (Constants.IsShowJurWithDifferentWgtsInWgtGroupSelection)
                        {
                            // The mileage array is replaced by its sorted form (flag false), so
                            // the joined jurisdiction list follows that order.
                            mileageDtosAll = _iMileageQueryService.sortMileageDto(mileageDtosAll, false);
                            // Without a base row the group's MaxGrossWgtQ is the reference weight.
                            var baseWgt = baseJuridDto == null ? item.MaxGrossWgtQ : baseJuridDto.WgtQ;
                            // This overload returns the group's rows for all jurisdictions,
                            // searched per mileage jurisdiction below.
                            var weightDto = _iWeightGroupQueryService.fetchWeightGroupSelection(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, item.WgtGroupNbr, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                            var nonBaseJurWithDifferentWeight = new List<string>();
                            foreach (var mItem in mileageDtosAll)
                            {
                                // The base jurisdiction is the reference, so it is never listed.
                                if (mItem.getJur() == Constants.UtilSettings.BaseJuris) continue;
                                var jurWgt = weightDto.FirstOrDefault(x => x.Juris == mItem.getJur());
                                // A jurisdiction with no row of its own counts at MaxGrossWgtQ.
                                // For example, with base 80000 and max gross 70000, a jurisdiction
                                // at 80000 is skipped, while one with no row (70000) is listed.
                                var wgt = jurWgt == null ? item.MaxGrossWgtQ : jurWgt.WgtQ;
                                if (wgt != baseWgt)
                                {
                                    nonBaseJurWithDifferentWeight.Add(mItem.Jur);
                                }
                            }
                            // The listed jurisdictions are joined with ", "; if none differ the
                            // column is an empty string.
                            wgtGrpLstVM.NonBaseJurWithDifferentWeight = string.Join(", ", nonBaseJurWithDifferentWeight.ToArray());
                        }
                        // With a US base jurisdiction, only the pound weight is set from the base
                        // row, and both old weights come from the DTO, so WgtKgs keeps its
                        // default.
                        if (Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris) == "US")
                        {
                            wgtGrpLstVM.WgtQ = baseJuridDto == null ? item.MaxGrossWgtQ : baseJuridDto.WgtQ;
                            wgtGrpLstVM.OldWgtQ = item.MaxGrossWgtQ;
                            wgtGrpLstVM.OldWgtKgs = item.MaxGrossWgtKgs;
                        }
                        else if (Constants.AppUtil.getCountryCode(Constants.UtilSettings.BaseJuris) == "CA")
                        {
                            if (Constants.checkWgtInKgs)
                            {
                                wgtGrpLstVM.WgtKgs = baseJuridDto == null ? item.MaxGrossWgtKgs : baseJuridDto.WgtKgs;
                            }
                            else
                            {
                                wgtGrpLstVM.WgtQ = baseJuridDto == null ? item.MaxGrossWgtQ : baseJuridDto.WgtQ;
                            }
                            wgtGrpLstVM.OldWgtKgs = item.MaxGrossWgtKgs;
                            wgtGrpLstVM.OldWgtQ = item.MaxGrossWgtQ;
                        }
                        wgtGrpLstVMs.Add(wgtGrpLstVM);
                    }
                }
            }
            return wgtGrpLstVMs;
        }
        #endregion Controller Methods
    }

}
