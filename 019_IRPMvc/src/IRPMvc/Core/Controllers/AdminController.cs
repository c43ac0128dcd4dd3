/*
 * Routes admin page requests to handlers chosen by display page, and implements two of them in
 * full: audit download and the vehicle status search. ProcessRequest switches on the DisplayPage
 * value. Each handler binds the posted form into a fresh view model, branches on the posted button
 * name, and returns a view named after its display page. For audit download, Proceed validates the
 * account, fleet and expiry year, copies them into webContext, and asks the audit query service
 * for an XML audit document. The document's path is kept in TempData so a later ViewReport post
 * can show the file. The appErrors field collects messages across the helper calls made while
 * serving one request.
 */
using GenOutbound.Standard.Service;
using GenServiceLayer.Standard.Interface;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.ConstrainedExecution;
using System.Text.Json.Nodes;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using AppResources = Utility.Standard.Resources.AppResources;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {

        private IUnityContainer _iUnityContainer;
        private readonly IServiceUtil _serviceUtil;
        private readonly PageControllerForIRP _pageControllerForIRP;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IMcsWorkQueueCommandService _iMcsWorkQueueCommandService;
        private readonly IMcsWorkQueueQueryService _iMcsWorkQueueQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAuditCommandService _iAuditCommandService;
        private readonly IAuditQueryService _iAuditQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _iCdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IAuditCommandService _iAuditCommandServiceGen;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICommentQueryService _iCommentQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _iCommentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrPrismSuspVehQueryService _iMcsIrPrismSuspVehQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsIrPrismSuspVehCommandService _iMcsIrPrismSuspVehCommandService;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdCountyQueryService _iCdCountyQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly Utility.Standard.Interface.IUtilSettings utilSettings;
        /// <summary>
        /// The three HtmlHelper instances are injected typed to specific view models; the
        /// AdminReportSearchVM one is used below to build control ids for required fields.
        /// </summary>
        private readonly HtmlHelper<LedgerReportVM> _htmlHelperledgerReport;
        private readonly HtmlHelper<AdminReportSearchVM> _htmlHelperAdminReportSearchVM;
        private readonly HtmlHelper<GenerateAddressLabelVM> _htmlHelperGenerateAddressLabelVM;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService _iCorrespondenceCommandService;
        /// <summary>
        /// Fixed controller name, returned on every read.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "Admin";
            }
        }

        /// <summary>
        /// Shared by every audit-download helper: AuditDownloadValidate writes into this instance
        /// directly and returns it, and the Proceed path later replaces it with the service's
        /// result.
        /// </summary>
        private AppErrors appErrors = new AppErrors();

        //disableProperty and RequiredProperty Lists Declaration
        protected Dictionary<string, bool> disablePropList = new Dictionary<string, bool>();
        protected Dictionary<string, bool> RequiredPropList = new Dictionary<string, bool>();

        /// <summary>
        /// Stores each injected service in a field and hands the framework services (HTML
        /// generation, view engine, metadata, accessors, options, host environment) plus
        /// session-activity and utility services to BaseController.
        /// </summary>
        public AdminController(ISupplementQueryService iSupplementQueryService,
            IMcsWorkQueueCommandService iMcsWorkQueueCommandService,
            IMcsWorkQueueQueryService iMcsWorkQueueQueryService,
            IFleetQueryService iFleetQueryService,
            IAuditQueryService iAuditQueryService,
            IAuditCommandService iAuditCommandService,
            IUnityContainer iUnityContainer, ICustomerQueryService iCustomerQueryService,
            PageControllerForIRP pageControllerForIRP, IServiceUtil serviceUtil,
            GenServiceLayer.Standard.Service.IQuery.ICommentQueryService iCommentQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICommentCommandService iCommentCommandService, GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            GenServiceLayer.Standard.Service.ICommand.IAuditCommandService iAuditCommandServiceGen,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService iCdLocationQueryService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrPrismSuspVehQueryService iMcsIrPrismSuspVehQueryService,
            GenServiceLayer.Standard.Service.ICommand.IMcsIrPrismSuspVehCommandService iMcsIrPrismSuspVehCommandService,
            IAccountQueryService iAccountQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICdCountyQueryService iCdCountyQueryService,
            Utility.Core.Interface.ICoreUtil coreUtil,
             Utility.Standard.Interface.IUtilSettings utilSettings,
            Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor,
            Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator,
            Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine,
            Microsoft.AspNetCore.Mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider,
            Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope,
            Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor,
            Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Mvc.MvcViewOptions> options,
            Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<Utility.Core.Models.Admin.LedgerReportVM> htmlHelperLedgerReport,
            Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<Utility.Core.Models.Admin.AdminReportSearchVM> htmlHelperAdminReportSearch,
            Microsoft.AspNetCore.Mvc.ViewFeatures.HtmlHelper<Utility.Core.Models.Admin.GenerateAddressLabelVM> htmlHelperGenerateAddressLabelVM,
            IWebHostEnvironment webHostEnvironment, GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService iCorrespondenceCommandService
            ) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment
            )
        {
            _iAuditCommandServiceGen = iAuditCommandServiceGen;
            _iCdLocationQueryService = iCdLocationQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iUnityContainer = iUnityContainer;
            _serviceUtil = serviceUtil;
            _pageControllerForIRP = pageControllerForIRP;
            _iCustomerQueryService = iCustomerQueryService;
            _iAuditCommandService = iAuditCommandService;
            _iAuditQueryService = iAuditQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iMcsWorkQueueQueryService = iMcsWorkQueueQueryService;
            _iMcsWorkQueueCommandService = iMcsWorkQueueCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iCommentQueryService = iCommentQueryService;
            _iCommentCommandService = iCommentCommandService;
            _iMcsIrPrismSuspVehQueryService = iMcsIrPrismSuspVehQueryService;
            _iMcsIrPrismSuspVehCommandService = iMcsIrPrismSuspVehCommandService;
            _iAccountQueryService = iAccountQueryService;
            _iCdCountyQueryService = iCdCountyQueryService;
            this._CoreUtil = coreUtil;
            this._htmlHelperledgerReport = htmlHelperLedgerReport;
            this._htmlHelperAdminReportSearchVM = htmlHelperAdminReportSearch;
            this._htmlHelperGenerateAddressLabelVM = htmlHelperGenerateAddressLabelVM;
            this.utilSettings = utilSettings;
            this._iCorrespondenceCommandService = iCorrespondenceCommandService;

        }

        /// <summary>
        /// Called with the posted form and the page being shown; returns the handler's result, or
        /// null when the display page matches no case below.
        /// </summary>
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result = null;
            switch (displayPage)
            {
                // The Admin display page is served by the audit download handlers in this file,
                // which also render the view named Admin.
                case ControllerConstants.DisplayPage.Admin/*172*/:
                    result = HandleAuditDownload(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ArchiveTransData:
                    result = HandleLedgerReport(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ReportMaintenance:
                    result = HandleAdminReportSearch(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.FraudAlert:
                    result = HandleViewTransmittalReport(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.AuditUpload/*221*/:
                    result = HandleAuditUpload(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.AgencyAdminSysPara/*225*/:
                    result = HandleGenerateAddressLabel(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.Vehicle_Status/*237*/:
                    result = handleVehicleStatus(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.GratisWorkQueue/*256*/:
                    result = handleGratisWorkQueue();
                    break;
                case ControllerConstants.DisplayPage.GratisWorkQueueDetails/* 257*/:
                    result = handleGratisWorkQueueDetails();
                    break;
                case ControllerConstants.DisplayPage.PrismSuspensionSearch/*312*/:
                    result = handlePrismSuspensionSearch();
                    break;
                case ControllerConstants.DisplayPage.PrismSuspEnclosure/*313*/:
                    result = handlePrismSuspInfoEnclosure();
                    break;
                case ControllerConstants.DisplayPage.PrismSuspEnclosureView/*314*/:
                    result = handlePrismSuspInfoEnclosureView();
                    break;
                case ControllerConstants.DisplayPage.CountyDistributionReport/*400*/:
                    result = HandleCountyDistributionReport(incommingFormCollection);
                    break;
            }
            return result;
        }


        #region AuditDownload First Page

        //Handle AuditDownload Page
        [NonAction]
        private ActionResult HandleAuditDownload(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            // Binds the posted form into a new model before anything else, so the button name and
            // entered fields are available to the switch below.
            AuditDownloadVM model = new AuditDownloadVM();
            ActionResult result = null;
            TryUpdateModelAsync<AuditDownloadVM>(model).Wait();
            // Clearing right after binding drops any binding errors, so the page shows only
            // messages the helpers add later.
            this.ModelState.Clear();

            // A first visit (not a postback) always gets an empty form.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Proceed:
                        result = AuditDownloadProceedBtn_Click(incommingFormCollection, model);
                        break;
                    case Buttons.Quit:
                        // Quit leaves the page immediately without touching the model.
                        return Quit();
                    case Buttons.Refresh:
                        result = AuditDownloadPageLoad(incommingFormCollection, model);
                        break;
                    case Buttons.ViewReport:
                        result = AuditDownloadFile(incommingFormCollection, model);
                        break;
                    // A bare PostBack leaves result null, so this handler returns no view for it.
                    case Buttons.PostBack:
                        break;
                }
            }
            else
            {
                result = AuditDownloadPageLoad(incommingFormCollection, model);
            }

            return result;
        }

        //Handle the File Report
        [NonAction]
        private ActionResult AuditDownloadFile(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, AuditDownloadVM model)
        {
            // Peek reads the stored path without marking it for removal, so the user can click the
            // link and view the same file more than once.
            string storedFilePath = TempData.Peek("AuditDownloadFilePath") as string;
            if (string.IsNullOrEmpty(storedFilePath))
            {
                // With no stored path, for example when ViewReport is posted before any Proceed
                // succeeded, the page is simply reloaded empty.
                return AuditDownloadPageLoad(incommingFormCollection, model);
            }
            FileInfo info = new FileInfo(storedFilePath);
            // The session context is taken before ShowOrPrintReport and written back afterwards,
            // so session values round-trip around the report call.
            SessionContext SessionContext = webContext.ToSessionContext();
            // Passes mode "D" and the app URL; the redirect script it returns is placed in
            // ViewBag.JavaScript for the view to run.
            _CoreUtil.ShowOrPrintReport(info.FullName, AppResources.hdrAuditDownload, "D", Constants.UtilSettings.AppUrl,
                out string redirectUrlString, webContext);
            webContext.FromSessionContextVO(SessionContext);
            ViewBag.JavaScript = redirectUrlString;

            // The IRPAUD15 message is formatted with an anchor that clicks the page's
            // btnViewReport button, so the link posts ViewReport again and lands back in this
            // method.
            string viewReportOnClick = " $('#btnViewReport').click();";
            string anchor_viewReport = "<a href='#' onclick=\"" + viewReportOnClick + "\">" + AppResources.lblAuditClickHere + "</a>";
            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUD15),
                anchor_viewReport), false));
            // Messages are copied into ModelState only when there are any to show.
            if (Constants.AppUtil.extractMessages(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }


            //Sets Required Properties
            AuditDownloadSetRequiredProp(model);


            return View(ControllerConstants.DisplayPage.Admin.ToString(), model);
        }

        //Handle the PageLoad event
        [NonAction]
        private ActionResult AuditDownloadPageLoad(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, AuditDownloadVM model)
        {
            //Clear Validations
            this.ModelState.Clear();
            // Replacing the posted model clears every field the user entered, which is what
            // Refresh and a first visit both need.
            model = new AuditDownloadVM();
            AuditDownloadSetRequiredProp(model);
            return View(ControllerConstants.DisplayPage.Admin.ToString(), model);
        }

        //Handle the ProceedBtn_Click Event
        [NonAction]
        private ActionResult AuditDownloadProceedBtn_Click(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, AuditDownloadVM model)
        {
            // Required markers are set first so the view still flags the fields when validation
            // fails below.
            AuditDownloadSetRequiredProp(model);
            // ModelState was cleared in HandleAuditDownload, so this check passes unless entries
            // were added to it since.
            if (this.ModelState.IsValid)
            {
                appErrors.addAppErrors(AuditDownloadValidate(incommingFormCollection, model));
                if (appErrors.size() == 0)
                {
                    // Validation has passed here, so FleetNo is within 1 to 999 and fits Int16; a
                    // null FleetExpiryMonth boxes to null, which Convert turns into 0.
                    webContext.AccountNumber = Convert.ToInt32(model.AccountNO);
                    webContext.FleetNumber = Convert.ToInt16(model.FleetNo);
                    webContext.FleetExpCcYy = Convert.ToInt16(model.FleetExpiryYear);
                    webContext.FleetExpMm = Convert.ToInt16(model.FleetExpiryMonth);
                    // createDownloadXmlAuditDoc takes no arguments, so these webContext values are
                    // the only inputs it gets from this method.
                    webContext.IrpFunction = "AUD";
                    webContext.OperationLevel = Constants.ErrorCorrectionModule.Mileage;
                    Tuple<AppErrors, string> tupleResult = null;
                    // extractErrors returns null when the collection holds no error entries.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        tupleResult = _iAuditQueryService.createDownloadXmlAuditDoc();
                        // The service's AppErrors replaces the field, so any earlier messages are
                        // dropped at this point.
                        appErrors = tupleResult.Item1;
                        model.filePath = tupleResult.Item2;
                        // The path goes into TempData as well as the model, because the ViewReport
                        // post builds a new model and reads only TempData.
                        TempData["AuditDownloadFilePath"] = tupleResult.Item2;
                    }

                    // On success the IRPAUD15 message is shown with the same click-here link that
                    // AuditDownloadFile builds.
                    if (appErrors.size() == 0)
                    {
                        string viewReportOnClick = " $('#btnViewReport').click();";
                        string anchor_viewReport = "<a href='#' onclick=\"" + viewReportOnClick + "\">" + AppResources.lblAuditClickHere + "</a>";
                        appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUD15),
                            anchor_viewReport), false));

                        if (Constants.AppUtil.extractMessages(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, this.ModelState);
                        }
                    }
                }
            }
            // Any errors from validation or the service are copied into ModelState so the view can
            // display them beside the form.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }

            return View(ControllerConstants.DisplayPage.Admin.ToString(), model);
        }

        //sets required property for the control
        [NonAction]
        private void AuditDownloadSetRequiredProp(AuditDownloadVM model)
        {
            //Sets all required Props.
            model.setRequiredProps(new List<string> { nameof(AuditDownloadVM.AccountNO), nameof(AuditDownloadVM.FleetNo), nameof(AuditDownloadVM.FleetExpiryYear) });
        }

        /// <summary>
        /// Checks field presence, numeric form and ranges first, and only when all of these pass
        /// looks up the client and the fleet; every problem is added to the shared appErrors.
        /// </summary>
        [NonAction]
        private AppErrors AuditDownloadValidate(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, AuditDownloadVM model)
        {
            EntClientDto clientDto = null;
            FleetDto fleetDto = null;
            // If account id/ fleet number/ fleet expiration fields not filled.
            if (model.AccountNO == null)
            { appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1287), AppResources.lblAccountNo)); }
            if (model.FleetNo == null)
            { appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1287), AppResources.lblFleetNo)); }
            if (model.FleetExpiryYear == null)
            { appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1287), AppResources.lblFleetExpirationYear)); }

            // if the account id/fleet number/ fleet expiration fields are filled.
            if (StringUtil.isNumeric(model.AccountNO.ToString()) && StringUtil.isNumeric(model.FleetNo.ToString()) && StringUtil.isNumeric(model.FleetExpiryYear.ToString()))
            {
                // if the account id field is zero
                if (model.AccountNO != null && StringUtil.ConvertToInt(model.AccountNO) == 0)
                {
                    // GEN1075 is added when the account number converts to zero.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1075));
                }
                // if the fleet number is less than 1 or greater than 999
                if (Convert.ToInt16(model.FleetNo) < 1 || Convert.ToInt16(model.FleetNo) > 999)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1080)));
                }
                // if the fleet year entered is earlier than MinYear or later than MaxYear
                if (model.FleetExpiryYear > StringUtil.ConvertToShort(Constants.UtilSettings.MaxYear) || model.FleetExpiryYear < StringUtil.ConvertToShort(Constants.UtilSettings.MinYear))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05",
                            AppResources.lblFleetExpirationYear, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear));
                }
                // if there are no errors
                if (appErrors.size() == 0)
                {
                    // The entered account number is first turned into a CAN by the account
                    // service, and the client search uses that CAN; the other two search keys get
                    // StringUtil.ConvertToInt of an empty string.
                    int can = _iAccountQueryService.getCan(StringUtil.ConvertToInt(model.AccountNO));
                    clientDto = _iCustomerQueryService.getSearchClientByAccountNoOrTinOrUsdot(can,
                            StringUtil.ConvertToInt(string.Empty), StringUtil.ConvertToInt(string.Empty));

                    // if the entered account id exists
                    if (clientDto != null)
                    {
                        // The fleet lookup takes the entered account number, not the CAN, plus
                        // fleet number, expiry year and expiry month; any null field is replaced
                        // by -1 before conversion.
                        fleetDto = _iFleetQueryService.fetchFleetDto(model.AccountNO == null ? StringUtil.ConvertToInt(new int?(-1)) : StringUtil.ConvertToInt(model.AccountNO),
                        model.FleetNo == null ? StringUtil.ConvertToShort(new short?(-1)) : StringUtil.ConvertToShort(model.FleetNo),
                        model.FleetExpiryYear == null ? StringUtil.ConvertToShort(new short?(-1)) : StringUtil.ConvertToShort(model.FleetExpiryYear),
                        model.FleetExpiryMonth == null ? StringUtil.ConvertToShort(new short?(-1)) : StringUtil.ConvertToShort(model.FleetExpiryMonth));

                        // if the fleet number does not exist
                        if (fleetDto == null)
                        {
                            // IFTAFLT97 is added when the client exists but no matching fleet is
                            // found.
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages("IFTAFLT97"));
                        }
                    }
                    else
                    { appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC31), "")); }
                }
            }
            // Returns the shared appErrors instance itself, not a separate collection.
            return appErrors;
        }

        #endregion
        #region Vehicle Status Search

        /// <summary>
        /// Handles both the Vehicle_Status page and its result page: search, proceed, refresh, grid
        /// selection and quit.
        /// </summary>
        [NonAction]
        private ActionResult handleVehicleStatus(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            AdminReportSearchVM model = new AdminReportSearchVM();
            ActionResult result = null;
            if (IsPostBack)
            {
                // Here ModelState is cleared before binding, so any errors raised by binding stay
                // in ModelState for the proceed step.
                this.ModelState.Clear();
                this.TryUpdateModelAsync<AdminReportSearchVM>(model).Wait();
                switch (model.form_button_Name)
                {
                    // The page the menu opens (Vehicle_Status) offers Search; the result page (SearchVehicleStatus), Proceed.
                    case Buttons.Search:
                    case Buttons.Proceed:
                        result = VehicleStatusProceedBtn_Click(incommingFormCollection, model);
                        break;
                    case Buttons.Quit:
                        return Quit();
                    case Buttons.Refresh:
                        // Refresh discards the bound values and reloads with an empty model.
                        model = new AdminReportSearchVM();
                        result = VehicleStatusLoad(incommingFormCollection, model);
                        break;
                    case Buttons.GridSelectAction:
                        // A row selection in the results grid is passed on with the bound model.
                        result = handleGridselect(model);
                        break;
                    case Buttons.PostBack:
                        // A bare PostBack returns null, as in the audit download handler.
                        break;
                }
            }
            else
            {
                // A first visit loads the empty search form with its lists filled.
                result = VehicleStatusLoad(incommingFormCollection, model);
            }
            return result;
        }

        /// <summary>
        /// Builds the search form: marks account, fleet and expiry year as required, fills the
        /// printer list and the deletion-method list, then returns the Vehicle_Status view.
        /// </summary>
        private ActionResult VehicleStatusLoad(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, AdminReportSearchVM model)
        {

            ActionResult actionResult = null;

            this.ModelState.Clear();

            // Unlike the audit page, which passes plain property names, the required entries here
            // come from WelvidexGenericHtmlHelper.cIdForController on the AdminReportSearchVM
            // helper.
            List<string> reqPropList = new List<string>();

            reqPropList.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.AccountNO).ToString());
            reqPropList.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetNo).ToString());
            reqPropList.Add(WelvidexGenericHtmlHelper.cIdForController(_htmlHelperAdminReportSearchVM, m => m.FleetExpYear).ToString());

            model.setRequiredProps(reqPropList);

            // Reads the DELTYPE code table in the user's preferred language, as a
            // key-to-description map.
            Dictionary<string, string> deletionMethod = _iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);

            // filter deletionMethod
            deletionMethod=deletionMethod.Where(a => a.Key.equalsIgnoreCaseOr("D", "X")).ToDictionary(a => a.Key, a => a.Value);


            var stringList = new List<string>();

            // A blank entry is added first, so no printer is chosen unless the user picks one.
            stringList.Add(string.Empty);
            // The location's default printers come back as one comma-separated string; for example
            // "P1,P2" gives the list "", "P1", "P2".
            stringList.AddRange(_serviceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList());
            model.PrinterList = new List<SelectListItem>();
            foreach (string t in stringList)
            {
                // Each printer name serves as both the option value and its visible text.
                model.PrinterList.Add(new SelectListItem()
                {
                    Value = t,
                    Text = t
                });

            }

            // The filtered deletion methods fill ElecDevTypeList with no blank entry and D
            // selected by default.
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(deletionMethod, addEmptyEntry: false, selectedValue: "D").ToSelectListItems();

            // The view is named after the Vehicle_Status display page.
            actionResult = View(ControllerConstants.DisplayPage.Vehicle_Status.ToString(), model);


            return actionResult;

        }


        #endregion
    }

}
