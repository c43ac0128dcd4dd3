/*
 * Routes the fleet pages of the web application. ProcessRequest overrides the base controller's
 * entry point: it takes the posted form and a display page and hands the form to the handler for
 * that page. The search and details handlers bind a FleetModel from the form. On a postback they
 * switch on the name of the pressed button; on a first visit they render the page from the bound
 * model. The details path goes through fleetDataLoad, which copies the intrastate flag from the
 * shared webContext into the model before building the detail view. Services and helpers arrive
 * through the constructor and are kept in fields for the handlers, and a handler that leaves its
 * result null returns null to the caller.
 */
using System.Collections.Generic;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;

using IRPMvc.Core.ActionFilters;
using Utility.Core.MVC;

using Utility.Core.Interface;

using Utility.Standard.Interface;
using Utility.Core.Models.Fleet;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Unity;
using GenOutbound.Standard.UICService.Service.IQuery;
using Microsoft.Extensions.Options;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidate("FleetInquiry")]
    public partial class FleetController : BaseController
    {

        #region Variables
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private IUnityContainer _iUnityContainer;
        private readonly ServiceUtil _serviceUtil;
        private readonly ActivityLog _activityLog;
        private readonly StatusCheck _statusCheck;
        private readonly ProgramPredictor _programPredictor;
        private readonly ICoreUtil _CoreUtil;
        private readonly IHtmlHelper<FleetModel> _FleetModelHelper;


        private readonly MT_Status_Check _MT_Status_Check;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
        private readonly IFleetCommandService _iFleetCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.ICommand.ICustomerCommandService _iCustomerCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IAddressQueryService _iAddressQueryService;
        private readonly ICViewQueryService _iCViewQueryService;
        private readonly ICdJurQueryService _iCdJurQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;

        private readonly IAccountCommandService _iAccountCommandService;

        /// <summary>
        /// Both collections are created with the instance, so each new controller starts with an
        /// empty error collection and an empty list of highlighted property names.
        /// </summary>
        private Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();
        private List<string> highlightedProperties = new List<string>();

        #endregion Variables
        /// <summary>
        /// Only some parameters reach the base constructor: the session-activity service, service
        /// utility, settings, the HTTP and view-rendering services, the view options and the host
        /// environment. Most of the rest are stored in the fields above for the handlers to use.
        /// </summary>
        public FleetController(WebUserUtilityIRP webUserUtilityIRP,
                               MT_Status_Check MT_Status_Check,
                               IAccountQueryService iAccountQueryService,
                               IAccountCommandService iAccountCommandService,
                               IVehicleQueryService iVehicleQueryService,
                               ISupplementQueryService iSupplementQueryService,
                               IIrpTransLogCommandService iIrpTransLogCommandService,
                               IIrpTransLogQueryService iIrpTransLogQueryService,
                               IFleetCommandService iFleetCommandService,
                               IUnityContainer iUnityContainer,
                               IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService,
                               IRPServiceLayer.Standard.Enterprise.Service.ICommand.ICustomerCommandService iCustomerCommandService,
                               IUICConnectorQueryService iUICConnectorQueryService,
                               ActivityLog activityLog,
                               StatusCheck statusCheck,
                               ServiceUtil serviceUtil,
                               ICommentQueryService iCommentQueryService,
                               GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
                               ICdLocationQueryService iCdLocationQueryService,
                               IFleetQueryService iFleetQueryService,
                               IMcsEventLogCommandService iMcsEventLogCommandService,
                               ITransLogQueryService iTransLogQueryService,
                               ICodeTableQueryService iCodeTableQueryService,
                               IDocumentQueryService iDocumentQueryService,
                               IAddressQueryService iAddressQueryService,
                               ICViewQueryService iCViewQueryService,
                               ICdJurQueryService iCdJurQueryService,
                               IFleetSupplementQueryService iFleetSupplementQueryService,
                               ProgramPredictor programPredictor,
                                IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options,
                                IAppUtil appUtil,
                                ICoreUtil coreUtil, IHtmlHelper<FleetModel> fleetModelHelper,
                                IWebHostEnvironment webHostEnvironment)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _programPredictor = programPredictor;
            _CoreUtil = coreUtil;
            _FleetModelHelper = fleetModelHelper;

            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iCdLocationQueryService = iCdLocationQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _statusCheck = statusCheck;
            _iTransLogQueryService = iTransLogQueryService;

            _iUICConnectorQueryService = iUICConnectorQueryService;

            // serviceUtil is passed to the base constructor as well as kept here, so the base
            // class and this controller hold the same reference.
            _serviceUtil = serviceUtil;
            _activityLog = activityLog;
            _iFleetQueryService = iFleetQueryService;
            _iUnityContainer = iUnityContainer;

            _iCustomerCommandService = iCustomerCommandService;
            _iCustomerQueryService = iCustomerQueryService;
            _iFleetCommandService = iFleetCommandService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _iIrpTransLogQueryService = iIrpTransLogQueryService;
            _MT_Status_Check = MT_Status_Check;

            _webUserUtilityIRP = webUserUtilityIRP;
            _iAccountQueryService = iAccountQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iCommentQueryService = iCommentQueryService;
            _iAddressQueryService = iAddressQueryService;
            this._iCViewQueryService = iCViewQueryService;
            this._iCdJurQueryService = iCdJurQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._iAccountCommandService = iAccountCommandService;

        }
        /// <summary>
        /// Matches the name MVC derives from FleetController by dropping the Controller suffix, and
        /// gives one place to read the controller's route name from.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "Fleet";
            }
        }

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the dependency container and runs
        /// it around this entry point.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Starts null and stays null for FleetApply and for any display page not listed below,
            // so the caller receives null for those pages.
            ActionResult ar = null;

            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.FleetSearch:
                    {
                        ar = HandleFleetrSearch(incommingFormCollection);
                    }
                    break;
                case ControllerConstants.DisplayPage.UpdateFleetSearch:
                    {
                        ar = HandleUpdateFleetSearch(incommingFormCollection);
                    }
                    break;
                case ControllerConstants.DisplayPage.FleetView:
                    {
                        ar = HandleFleetView(incommingFormCollection);
                    }
                    break;

                // All three pages render through the same details handler, which branches on
                // postback state and the posted button rather than on which page was requested.
                case ControllerConstants.DisplayPage.FleetEdit:
                case ControllerConstants.DisplayPage.IRP112_FLEET: // the fleet step of a transaction (IrpMainTransTab's Fleet tab, ProgramPredictor after the account)
                case ControllerConstants.DisplayPage.ProcessWebRequest: // NEW FLEET's search, the account checked: on to the new fleet's page (btnProceedFleetSearch)
                    {
                        ar = HandleFleetDetails(incommingFormCollection);
                    }
                    break;

                case ControllerConstants.DisplayPage.FleetInquiry:
                    {
                        ar = HandleFleetInquiry(incommingFormCollection);
                    }
                    break;

                case ControllerConstants.DisplayPage.AddressSuggesstion:
                    {
                        ar = AddressSuggestion(incommingFormCollection);
                    }
                    break;

                case ControllerConstants.DisplayPage.FleetApply:
                    break;

                default:
                    break;
            }

            return ar;
        }

        #region Fleet

        [NonAction]
        public ActionResult HandleFleetrSearch(IFormCollection incommingFormCollection)
        {
            FleetModel fleetListVM = new FleetModel();
            ActionResult ar = null;
            // Binds the request values onto the new model and blocks until binding finishes, so
            // form_button_Name is set before the switch below reads it.
            TryUpdateModelAsync(fleetListVM).Wait();


            // On a postback the pressed button decides the result; Add, Back, Support and any
            // unlisted button leave ar null.
            if (IsPostBack)
            {
                switch (fleetListVM.form_button_Name)
                {
                    case Buttons.Add:
                        break;
                    case Buttons.Back:
                        break;
                    case Buttons.Support:
                        break;
                    case Buttons.Proceed:
                        ar = btnProceedFleetSearch(incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        // Quit returns at once, so unlike every other branch it skips the
                        // DoWebProLogicForIrpOO call below.
                        return Quit();
                    case Buttons.Redisplay:
                        // Clearing ModelState makes the view render from the fresh empty model
                        // instead of re-showing the posted values, which the HTML helpers would
                        // otherwise prefer.
                        ModelState.Clear();
                        ar = FleetSearch(new FleetModel());
                        break;
                }


            }
            else
            {
                // First visit: the search page is shown with whatever values binding found in the
                // request.
                ar = FleetSearch(fleetListVM);
            }

            // Reached on every path except Quit, even when ar is null. It passes the model name
            // taken from the chosen result together with the shared webContext.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(ar), webContext);

            return ar;
        }

        [NonAction]
        public ActionResult HandleFleetDetails(IFormCollection incommingFormCollection)
        {
            FleetModel fleetVM = new FleetModel();
            ActionResult ar = null;
            // Binding runs before the postback check, so both the first-visit load and the button
            // branches see the posted values, including form_button_Name.
            TryUpdateModelAsync(fleetVM).Wait();

            if (IsPostBack)
            {
                switch (fleetVM.form_button_Name)
                {
                    // Refresh, Add, AddrOverride, FeeCalculator, Support, FleetView and any
                    // unlisted button leave ar null, so the caller gets null for them.
                    case Buttons.Refresh:
                        break;
                    case Buttons.Add:
                        break;
                    case Buttons.AddrOverride:
                        break;
                    case Buttons.FeeCalculator:
                        break;
                    case Buttons.Support:
                        break;
                    // Back and CLOSEPOPUP share the cancel path, so closing the popup is handled
                    // the same way as going back.
                    case Buttons.Back:
                    case Buttons.CLOSEPOPUP:
                        ar = FleetDetails_Cancel(fleetVM);
                        break;
                    case Buttons.AddrOverRideDisplay:
                        ar = FleetDetails_AddrOverride(fleetVM);
                        break;
                    case Buttons.Proceed:
                        ar = FleetDetails_Proceed(fleetVM, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        // Errors already recorded on the shared webContext are cleared first, so
                        // they are no longer present when FleetDetails_Quit runs.
                        webContext.AppErrors.Clear();
                        ar = FleetDetails_Quit();
                        break;
                    case Buttons.Redisplay:
                        // Redisplay starts from a new model that keeps only the button name and
                        // drops every other posted value. It then reloads through fleetDataLoad
                        // the same way a first visit does.
                        ar = fleetDataLoad(new FleetModel() { form_button_Name = fleetVM.form_button_Name }, incommingFormCollection);
                        break;
                    case Buttons.FleetView:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // First visit: the bound model goes straight to the data load.
                ar = fleetDataLoad(fleetVM, incommingFormCollection);
            }
            return ar;
        }

        [NonAction]
        public ActionResult fleetDataLoad(FleetModel model, IFormCollection incommingFormCollection)
        {
            ActionResult ar = null;
            // ModelState is cleared so the detail view shows the values held on model rather than
            // the raw posted ones. This matters on the Redisplay path, where the model was
            // deliberately reset.
            ModelState.Clear();

            // The comparison sets the model flag to true only when webContext holds exactly true;
            // any other value gives false. Whatever the form bound for IsIntrastateFleet is always
            // overwritten from webContext here.
            if (webContext.IsIntrastateFleet == true)
            {
                model.IsIntrastateFleet = true;
            }
            else
            {
                model.IsIntrastateFleet = false;
            }
            // FleetDetail receives both the prepared model and the raw form collection, so it can
            // still read posted fields that the model does not carry.
            ar = FleetDetail(model, incommingFormCollection);

            return ar;
        }

        /// <summary>
        /// Both parameters are ignored. The page is rebuilt from a new, empty UpdateFleetSearchVM
        /// after ModelState is cleared, so no posted search criteria survive the refresh.
        /// </summary>
        private ActionResult UpdateFleetSearch_Refresh(UpdateFleetSearchVM model, IFormCollection incommingFormCollection)
        {

            UpdateFleetSearchVM UFvm = new UpdateFleetSearchVM();
            ModelState.Clear();

            // The default info message is set before the view is built, so it is in place when the
            // "UpdateFleetSearch" view renders the empty model.
            SetDefaultInfoMessage();
            return View("UpdateFleetSearch", UFvm);
        }

        #endregion Fleet

    }
}
