/*
 * Handles web-processing form requests by routing each display page to a submit, pending or
 * dashboard handler, and the submit handler then dispatches on the button that was pressed.
 * HandleSubmit binds a SubmitVM from the request, picks an action by button name on postback or
 * calls Submit on a first visit, and then always calls the core utility's DoWebProLogicForIrpOO
 * with the resulting model name and the shared webContext. Redirects into the Document controller
 * carry their search criteria as one encrypted string of positional fields.
 * getVehicleVinOustanding returns as JSON the VINs in a supplement whose credential documents are
 * not yet complete.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.ActionFilters;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Primitives;

namespace IRPMvc.Core.Controllers
{
    public partial class WebProcessingController : BaseController
    {
        /// <summary>
        /// Every readonly dependency from here to _irpTransLog is assigned exactly once in the
        /// constructor below; handlers reach the services only through these fields.
        /// </summary>
        private readonly IRPServiceLayer.Standard.Util.WebUserUtilityIRP _webUserUtilityIRP;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService _iVehicleQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.IMcsIrWebProcessDocQueryService _iMcsIrWebProcessDocQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.ICommand.IMcsIrWebProcessDocCommandService _iMcsIrWebProcessDocCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
        private readonly IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IRPUICOutbound.Standard.Service.ICommand.IIRPUICPaymentCommandService _iIRPUICPaymentCommandService;
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _serviceUtil;
        private readonly GenServiceLayer.Standard.Util.ActivityLog _activityLog;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICommentQueryService _iCommentQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _iCommentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _iCartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService _iMvUserQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService _iDocumentQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IDocumentCommandService _iDocumentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsIrWebProcessingCommandService _iMcsIrWebProcessingCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _iCdLocationQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<Utility.Core.Models.WebProcessing.SubmitVM> _SubmitVMHelper;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService _iAccountQueryService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IWebProcessingCommandService _iWebProcessingCommandService;
        private readonly McsIrRwcNotificationDao _mcsIrRwcNotificationDao;
        private readonly Utility.Core.MVC.PageControllerForIRP _pageControllerForIRP;
        private readonly McsDocumentDao _mcsDocumentDao;
        private readonly McsDocumentRelIrpDao _mcsDocumentRelIrpDao;
        private readonly IRPServiceLayer.Standard.Util.IrpTransLog _irpTransLog;

        /// <summary>
        /// Instance-level error collector; getVehicleVinOustanding declares a local of the same
        /// name, so that method never touches this field.
        /// </summary>
        private Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
        /// <summary>
        /// Several parameters (session activity service, settings, HTTP and action context
        /// accessors, view engine and buffer infrastructure, MVC options, hosting environment) go
        /// only to BaseController, while serviceUtil goes to both the base and _serviceUtil.
        /// </summary>
        public WebProcessingController(IRPServiceLayer.Standard.Util.WebUserUtilityIRP webUserUtilityIRP,
            IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService iVehicleQueryService,
            IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService,
            IRPServiceLayer.Standard.Service.IQuery.IDocumentTrackingQueryService iDocumentTrackingQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.IQuery.IMcsIrWebProcessDocQueryService iMcsIrWebProcessDocQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.ICommand.IMcsIrWebProcessDocCommandService iMcsIrWebProcessDocCommandService,
            IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService iFleetQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService,
            IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService iEntCustomerQueryService,
            IRPUICOutbound.Standard.Service.ICommand.IIRPUICPaymentCommandService iRPUICPaymentCommandService,
            GenServiceLayer.Standard.Util.ActivityLog activityLog,
            GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            GenServiceLayer.Standard.Service.IQuery.ICommentQueryService iCommentQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICommentCommandService iCommentCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICartQueryService iCartQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
            GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService iMvUserQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService iCorrespondenceCommandService,
            GenServiceLayer.Standard.Service.ICommand.IMcsIrWebProcessingCommandService iMcsIrWebProcessingCommandService,
            GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService iDocumentQueryService,
            GenServiceLayer.Standard.Service.ICommand.IDocumentCommandService iDocumentCommandService,
            IRPServiceLayer.Standard.Service.ICommand.IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
            IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService iAccountQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService iCdLocationQueryService,
            Utility.Standard.Interface.IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            Utility.Core.MVC.PageControllerForIRP pageControllerForIRP,
            Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator,
            Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine,
            Microsoft.AspNetCore.Mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider,
            Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope,
            Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor,
            Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Mvc.MvcViewOptions> options,
            Utility.Standard.Interface.IAppUtil appUtil,
            Utility.Core.Interface.ICoreUtil coreUtil,
            Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<Utility.Core.Models.WebProcessing.SubmitVM> SubmitVMHelper,
            Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment,
            IRPServiceLayer.Standard.Service.ICommand.IWebProcessingCommandService iWebProcessingCommandService,
            McsIrRwcNotificationDao mcsIrRwcNotificationDao,
            McsDocumentDao mcsDocumentDao,
            McsDocumentRelIrpDao mcsDocumentRelIrpDao,
            IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog)
            : base(iMcsSessionActivityCommandService,
                 serviceUtil, 
                 utilSettings,
                 httpContextAccessor,
                 htmlGenerator,
                 compositeViewEngine,
                 modelMetadataProvider,
                 viewBufferScope,
                 actionContextAccessor,
                 options,
                 webHostEnvironment)
        {
            this._iCdLocationQueryService = iCdLocationQueryService;
            this._CoreUtil = coreUtil;
            this._SubmitVMHelper = SubmitVMHelper;
            this._iMcsIrWebProcessingCommandService = iMcsIrWebProcessingCommandService;
            this._iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            this._iCorrespondenceCommandService = iCorrespondenceCommandService;
            this._iMvUserQueryService = iMvUserQueryService;
            this._iDocumentCommandService = iDocumentCommandService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iCartQueryService = iCartQueryService;
            this._pageControllerForIRP = pageControllerForIRP;
            this._serviceUtil = serviceUtil;
            this._activityLog = activityLog;
            this._iIRPUICPaymentCommandService = iRPUICPaymentCommandService;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._iMcsIrWebProcessDocCommandService = iMcsIrWebProcessDocCommandService;
            this._iMcsIrWebProcessDocQueryService = iMcsIrWebProcessDocQueryService;
            this._iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._webUserUtilityIRP = webUserUtilityIRP;
            this._iVehicleQueryService = iVehicleQueryService;
            this._iCommentQueryService = iCommentQueryService;
            this._iCommentCommandService = iCommentCommandService;
            this._iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            this._iAccountQueryService = iAccountQueryService;
            this._iWebProcessingCommandService = iWebProcessingCommandService;
            this._mcsIrRwcNotificationDao = mcsIrRwcNotificationDao;
            _mcsDocumentDao = mcsDocumentDao;
            _mcsDocumentRelIrpDao = mcsDocumentRelIrpDao;
            _irpTransLog = irpTransLog;
        }

        /// <summary>
        /// Route name used when redirecting to this controller; BackBtnfromWebSubmit writes the
        /// same value as a literal, so both must change together.
        /// </summary>
        public static String ControllerName
        {
            get
            {
                return "WebProcessing";
            }
        }

        /// <summary>
        /// The filter type is resolved from dependency injection for each request and runs before
        /// this override chooses a handler.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override Microsoft.AspNetCore.Mvc.ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            // Any display page not listed in the switch leaves this null, so the method returns no
            // result for it.
            ActionResult action = null;
            switch (displayPage)
            {
                case Utility.Standard.Util.ControllerConstants.DisplayPage.ME_Submit:
                case Utility.Standard.Util.ControllerConstants.DisplayPage._160WebPendingAssignmentList: // the pending queue's pick (GridSelect)
                    action = HandleSubmit(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.SR_Submitted_WP:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingConfirmAgreePen: // Submit_Proceed's hand-on after a submission's update: the queue, its message carried (IrpFunction SUBMIT)
                    action = HandlePending(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.WebProcessingDashboard: // 035 BasePageController's WEB SUBMIT/IFPENDING hand-on (the route binds WEBPROCESSINGDASHBOARD so)
                case Utility.Standard.Util.ControllerConstants.DisplayPage.ME_Ind_Rpt_Dashbrd_WP:
                    action = HandleDashboard(incommingFormCollection);
                    break;
                default:
                    action = null;
                    break;
            }
            return action;
        }

        [NonAction]
        public ActionResult HandleSubmit(IFormCollection incommingFormCollection)
        {
            // A fresh view model for each request; its button name, keys and flags all come from
            // the bound form values.
            var model = new Utility.Core.Models.WebProcessing.SubmitVM();
            ActionResult action = null;

            // Binding must finish before the button switch reads form_button_Name, so the async
            // call is blocked on; its success flag is ignored, so dispatch goes ahead even when
            // some fields fail to bind.
            TryUpdateModelAsync(model).Wait();

            // IsPostBack comes from BaseController; on a non-postback request the initial Submit
            // page is built instead of acting on a button.
            if (IsPostBack)
            {
                // A button name matching no case leaves action null, and that null is still handed
                // to DoWebProLogicForIrpOO below.
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.app_btn_Submit:
                    case Utility.Core.Util.Buttons.app_btn_SubmitCredit:
                        action = Submit_Proceed(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_Quit:
                        action = Submit_Quit();
                        break;
                    case Utility.Core.Util.Buttons.app_btn_Refresh:
                        action = Submit_Refresh(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_Submit_ViewList:
                        action = Submit_ViewList(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_Oustanding_Select:
                        action = Vehicle_Upload_Select(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_FltOutstanding_Select:
                        action = Fleet_Upload_Select(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_Submit_Custom:
                        action = CustomSubmit(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_GridSelect:
                        action = SubmitGridSelect();
                        break;
                    case Utility.Core.Util.Buttons.app_btn_GotoDocModule:
                        // The two flags are tested independently: with only the fleet flag the
                        // user lands on supplement documents, and with only the vehicle flag on
                        // document tracking. If both are true the vehicle branch runs second and
                        // its headers and redirect replace the fleet ones. If neither is true,
                        // action stays null.
                        if(model.isFltGotoDocUpdate == true)
                        {
                            // The header text is stored in webContext and not in the route values;
                            // only the encrypted search string travels in the URL.
                            webContext.SupplementDesc = Utility.Standard.Resources.AppResources.hdrSupplementDocuments;
                            webContext.SupplementDescHeader = Utility.Standard.Resources.AppResources.hdrSupplementDocuments;
                            // The encrypted criteria go out under the route key QueryString here,
                            // while the document-tracking redirect below uses id, so each target
                            // page binds a different parameter name.
                            action = RedirectToAction("ProcessRequest", Controllers.DocumentController.ControllerName, new { displayPage = (Utility.Standard.Util.ControllerConstants.DisplayPage.SupplementDocumentsDetails).ToString(), QueryString = DocumentSupplmentSearchSetSearchQueryString(model) });
                        }
                        if (model.isVehGotoDocUpdate == true)
                        {
                            webContext.SupplementDesc = Utility.Standard.Resources.AppResources.hdrVehicletDocuments;
                            webContext.SupplementDescHeader = Utility.Standard.Resources.AppResources.hdrVehicletDocuments;
                            action = RedirectToAction("ProcessRequest", Controllers.DocumentController.ControllerName, new { displayPage = (Utility.Standard.Util.ControllerConstants.DisplayPage.DocumentTracking).ToString(), id = DocumentTrackingSearchSetSearchQueryString(model) });
                        }
                        break;
                    case Utility.Core.Util.Buttons.app_btn_AddVehicle:
                        break;
                    case Utility.Core.Util.Buttons.app_btn_Back:
                        // The back button returns to this controller's SR_Submitted_WP page, which
                        // ProcessRequest sends to HandlePending.
                        action = BackBtnfromWebSubmit();
                        break;
                    case Utility.Core.Util.Buttons.app_btn_RetGridSelect:
                        action = GridWIPSubmit(model);
                        break;
                    case Utility.Core.Util.Buttons.app_btn_SearchUsr:
                        action = Webprocessing_AssignUser(model);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                action = Submit(model);
            }

            // Runs after every branch, including when action is null, so the web-processing state
            // in webContext is updated for each submit request.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(action), webContext);
            return action;
        }

        private ActionResult BackBtnfromWebSubmit()
        {
            // Only the literal marker is encrypted and passed as fromSubmit; no submission data
            // goes along with it.
            var retVal = _serviceUtil.getCelticEncrypted("fromSubmit");

            return RedirectToAction("ProcessRequest", "WebProcessing", new { displayPage = (Utility.Standard.Util.ControllerConstants.DisplayPage.SR_Submitted_WP).ToString(), fromSubmit = retVal });
        }


        /// <summary>
        /// Builds twelve '#'-separated positional fields: account, fleet, expiry year, supplement,
        /// blank DTC, VIN, blank plate, completion flag "N", two zero counts, expiry month, and the
        /// "submitSrc" tag. For example, account 1234, fleet 2, year 99, no supplement, VIN " AB1 "
        /// and no month give "1234#2#99#-1##AB1##N#0#0#-1#submitSrc" before encryption. Because
        /// readers split by position, empty slots must stay in place.
        /// </summary>
        [NonAction]
        private string DocumentTrackingSearchSetSearchQueryString(Utility.Core.Models.WebProcessing.SubmitVM model)
        {
            var searchQueryString = new System.Text.StringBuilder();
            searchQueryString.Append(model.AccountNo.ToString() + "#");
            searchQueryString.Append(model.FleetNbr.ToString() + "#");
            searchQueryString.Append(model.FltExpYear.ToString() + "#");
            // A missing supplement number is sent as -1, and a missing expiry month at the later
            // slot is sent as "-1", so each position always holds some value.
            searchQueryString.Append((model.SupplementNo == null ? (-1).ToString() : model.SupplementNo.ToString()) + "#");
            searchQueryString.Append(Utility.Standard.Util.StringUtil.trimToEmpty("") + "#"); //DTC 
            // trimToEmpty only strips the VIN; its case is left as entered.
            searchQueryString.Append(Utility.Standard.Util.StringUtil.trimToEmpty(model.vin) + "#");
            searchQueryString.Append(Utility.Standard.Util.StringUtil.trimToEmpty("") + "#"); //VehPlateNo
            searchQueryString.Append("N#");         //CompleteStatus
            searchQueryString.Append(0.ToString() + "#");           //Credentials
            searchQueryString.Append(0.ToString() + "#");           //OustPayments
            searchQueryString.Append((model.FltExpMm == null ? "-1" : model.FltExpMm) + "#");
            searchQueryString.Append("submitSrc");
            // The whole joined string is encrypted so it can travel as one route value.
            return _serviceUtil.getCelticEncrypted(searchQueryString.ToString());
        }

        [NonAction]
        private string DocumentSupplmentSearchSetSearchQueryString(Utility.Core.Models.WebProcessing.SubmitVM model)
        {
            var searchQueryString = new System.Text.StringBuilder();
            searchQueryString.Append((Utility.Standard.Util.ControllerConstants.DisplayPage.PE_Supp_Doc_S).ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQueryString.Append(model.AccountNo.ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQueryString.Append(model.FleetNbr.ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQueryString.Append((model.FltExpMm == null ? "-1" : model.FltExpMm) + Utility.Standard.Util.Constants.CmndStrSep);
            searchQueryString.Append(model.FltExpYear.ToString() + Utility.Standard.Util.Constants.CmndStrSep);
            searchQueryString.Append((model.SupplementNo == null ? (-1).ToString() : model.SupplementNo.ToString()) + Utility.Standard.Util.Constants.CmndStrSep);
            // Adds a second separator directly after the one ending the supplement field, which
            // leaves an empty field just before "submitSrc": page, account, fleet, month, year,
            // supplement, empty, tag.
            searchQueryString.Append((Utility.Standard.Util.Constants.CmndStrSep) + "");
            searchQueryString.Append("submitSrc");
            return _serviceUtil.getCelticEncrypted(searchQueryString.ToString());
        }


        /// <summary>
        /// Returns, for one supplement, the VINs whose credential documents are still outstanding,
        /// filtered by a typed VIN prefix. args must hold at least five '#'-separated parts in the
        /// order account, fleet, expiry year, expiry month, supplement, for example
        /// "1234#2#99#6#3".
        /// </summary>
        public ActionResult getVehicleVinOustanding(string prefixText, int count, string args)
        {
            // A null prefix becomes empty so the ToUpper and Trim calls below cannot fail on it.
            if (prefixText == null)
            {
                prefixText = "";
            }
            if (count == 0)
            {
                count = 10;
            }

            // The prefix is upper-cased and trimmed before the vehicle query, so " ab1" searches
            // as "AB1".
            prefixText = prefixText.ToUpper().Trim();
            // Only block 1 of the configured block size is fetched (curBlk is fixed at 1), so at
            // most one block of vehicles is checked for each call.
            var _blockSize = Utility.Standard.Util.Constants.UtilSettings.BlockSize;
            var sortColumnIndex = Convert.ToInt32(Request.Query["iSortCol_0"]);
            var sortDirection = Request.Query["sSortDir_0"];
            String orderColumn = null;
            // The query is always ordered by account number, whatever column the grid asked for.
            orderColumn = "ACCOUNT_NBR";
            Utility.Standard.Vo.Enterprise.SortDirection sortDir;
            // The comparison is case-sensitive: an empty value or exactly "asc" gives ASC, and
            // anything else, including "ASC" or "desc", gives DESC.
            if (string.IsNullOrEmpty(sortDirection.ToString()) || sortDirection.ToString() == "asc")
            {
                sortDir = Utility.Standard.Vo.Enterprise.SortDirection.ASC;
            }
            else
            {
                sortDir = Utility.Standard.Vo.Enterprise.SortDirection.DESC;
            }
            int curBlk = 1;
            int account = 0;
            short fleetNo = 0;
            short vehExpYear = 0;
            short vehExpMth = 0;
            short supplNbr = 0;
            // A null args throws here, and fewer than five parts throws IndexOutOfRangeException
            // in the splits below.
            string Values = args.ToString();
            account = Utility.Standard.Util.StringUtil.ConvertToInt(Values.Split('#')[0]);
            fleetNo = Utility.Standard.Util.StringUtil.ConvertToShort(Values.Split('#')[1]);
            vehExpYear = Utility.Standard.Util.StringUtil.ConvertToShort(Values.Split('#')[2]);
            vehExpMth = Utility.Standard.Util.StringUtil.ConvertToShort(Values.Split('#')[3]);
            supplNbr = Utility.Standard.Util.StringUtil.ConvertToShort(Values.Split('#')[4]);

            Utility.Standard.Util.SessionContext sessionContext = webContext.ToSessionContext();
            Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            // getSupplement takes year before month, matching the order of the parts in args.
            Utility.Standard.Dto.IRP.SupplementDto supplementDto = _iSupplementQueryService.getSupplement(account, fleetNo, vehExpYear, vehExpMth, supplNbr);
            List<Utility.Standard.Dto.IRP.VehicleSelectionDto> vehicleSelectDtosList = _iVehicleQueryService.fetchWebProcessingSubmitVehicleSelectionDtos(orderColumn, sortDir, account, fleetNo, vehExpYear, vehExpMth, supplNbr, curBlk, _blockSize, prefixText, false);
            List<string> strList = new List<string>();
            // With no matching supplement the vehicles fetched above are not checked and an empty
            // list is returned.
            if (supplementDto != null)
            {
                bool f = false;
                foreach (var vehicleDto in vehicleSelectDtosList)
                {
                    // A vehicle is checked either when the plate-return setting is on, or when its
                    // service type is anything but "DEV" (case-insensitive); with the setting off,
                    // DEV vehicles are always skipped.
                    if (Utility.Standard.Util.Constants.IsPlateReturnDate == true || !Utility.Standard.Util.StringUtil.equalsIgnoreCase(vehicleDto.ServiceTypeInd, "DEV"))
                    {
                        // Note the argument order here: supplement number comes before year and
                        // month. The check is made once per vehicle for VEH-level CREDENTIALS
                        // using the supplement's own type indicator and this vehicle's id; the
                        // local appErrors is passed by reference.
                        f = _iDocumentTrackingQueryService.checkForDocuments(account, fleetNo, supplNbr, vehExpYear, vehExpMth, "VEH", supplementDto.SuppTypeInd, Utility.Standard.Util.RequiredDocumentStatus.CREDENTIALS, sessionContext, ref appErrors, false, vehicleDto.VehicleId, true, 0);
                        if (f == false)
                        {
                            // A false result means this vehicle's required credential documents
                            // are not complete, so its VIN is reported.
                            strList.Add(vehicleDto.Vin);
                        }
                    }
                }

            }
            // Serialises to a plain JSON array of VIN strings, for example ["AB1","AB2"], or []
            // when nothing is outstanding.
            return Json(strList);
        }


    }
}
