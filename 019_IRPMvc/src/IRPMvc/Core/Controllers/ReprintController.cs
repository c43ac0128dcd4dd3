/*
 * Sends reprint page requests to handler methods and builds the renewal selection page.
 * ProcessRequest resets one shared web context value and then picks a handler by DisplayPage. The
 * renewal selection handler binds the posted form to a model and, on a postback, chooses an action
 * by the button name. It then passes the model name of the result to a core utility before
 * returning. Picking a grid row decodes its argument into account, fleet and expiry values and
 * goes on through the proceed path. Services are injected through the constructor and kept in
 * fields for the handlers to use.
 */
#pragma warning disable IDE1006 // Naming Styles
#region Usings

using IRPDataLayer.Standard.Dao;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Unity;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http.Features;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Reprint = Utility.Core.Models.ReprintIrp;
using Utility.Core.Models.Reprint;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileSystemGlobbing.Internal.PatternContexts;
using Microsoft.Extensions.Primitives;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.VisualBasic;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.StaticFiles;
using System.Security.Claims;
using Utility.Core.Interface;
using Utility.Standard.Interface;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Core.Util;
#endregion
namespace IRPMvc.Core.Controllers;

public partial class ReprintController : BaseController
{
    private IUnityContainer _iUnityContainer;
    private readonly WebUserUtilityIRP _webUserUtilityIRP;
    private readonly IAccountQueryService _iAccountQueryService;
    private readonly IVehicleQueryService _iVehicleQueryService;
    private readonly ISupplementQueryService _iSupplementQueryService;
    private readonly ISuspensionCommandService _iSuspensionCommandService;
    private readonly IReprintQueryService _iReprintQueryService;
    private readonly IFleetQueryService _iFleetQueryService;
    private readonly IEntCustomerQueryService _iEntCustomerQueryService;
    private Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
    private readonly ServiceUtil _serviceUtil;
    private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
    private readonly ICodeTableQueryService _iCodeTableQueryService;
    private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
    private readonly IAddressQueryService _iAddressQueryService;
    private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
    private readonly VehicleSupplementDao _vehicleSupplementDao;
    private readonly RegistrantDao _registrantDao;
    private readonly McsIrSalesTaxDao _mcsIrSalesTaxDao;
    private readonly IMcsIrCredAssignQueryService _iMcsIrCredAssignQueryService;
    private readonly IMcsIrCredAssignCommandService _iMcsIrCredAssignCommandService;
    /// <summary>
    /// One typed HtmlHelper is injected for each reprint view model, so each helper's model type is
    /// fixed by its generic argument.
    /// </summary>
    private readonly HtmlHelper<Reprint.ReprintTAVM> _ReprintTAVMHelper;
    private readonly HtmlHelper<Reprint.ReprintShippingVM> _ReprintShippingVMHelper;
    private readonly HtmlHelper<Reprint.ReprintcabcardVM> _ReprintcabcardVMHelper;
    private readonly HtmlHelper<Reprint.ReprintMv1Mv2VM> _ReprintMv1Mv2VMHelper;
    private readonly HtmlHelper<Reprint.ReprintVehiclePermitVM> _ReprintVehiclePermitVMHelper;
    private readonly VehSupFeeDao _vehSupFeeDao;
    private readonly IAppUtil _AppUtil;
    private readonly ICoreUtil _CoreUtil;
    private readonly IUICConnectorQueryService _iUICConnectorQueryService;
    private readonly ICdJurQueryService _iCdJurQueryService;
    private readonly IWebHostEnvironment _webHostEnvironment;
    private readonly ActivityLog _activityLog;

    private string buttonPrefix = "btn";
    private bool disableCCGenerate = false;
    /// <summary>
    /// Dependencies come in through constructor injection. Eleven of them go on to BaseController,
    /// and serviceUtil and webHostEnvironment are also kept here. iMcsSessionActivityCommandService
    /// is passed only to the base class.
    /// </summary>
    public ReprintController(
        WebUserUtilityIRP webUserUtilityIRP,
        IAccountQueryService iAccountQueryService,
        IVehicleQueryService iVehicleQueryService,
        ISupplementQueryService iSupplementQueryService,
        ISuspensionCommandService iSuspensionCommandService,
        IReprintQueryService iReprintQueryService,
        IFleetQueryService iFleetQueryService,
        IEntCustomerQueryService iEntCustomerQueryService,
        IUnityContainer iUnityContainer,
        GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
        IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
        IMcsEventLogCommandService iMcsEventLogCommandService,
        ICorrespondenceCommandService iCorrespondenceCommandService,
        ICodeTableQueryService iCodeTableQueryService,
        IAddressQueryService iAddressQueryService,
        IFleetSupplementQueryService iFleetSupplementQueryService,
        VehicleSupplementDao vehicleSupplementDao,
       HtmlHelper<Reprint.ReprintTAVM> ReprintTAVMHelper,
       HtmlHelper<Reprint.ReprintShippingVM> ReprintShippingVMHelper,
       HtmlHelper<Reprint.ReprintcabcardVM> ReprintcabcardVMHelper,
       HtmlHelper<Reprint.ReprintMv1Mv2VM> ReprintMv1Mv2VMHelper,
       HtmlHelper<Reprint.ReprintcabcardVM> ReprintVehiclePermitVMHelper,
       RegistrantDao registrantDao,
       McsIrSalesTaxDao mcsIrSalesTaxDao,
       IMcsIrCredAssignQueryService iMcsIrCredAssignQueryService,
       IMcsIrCredAssignCommandService iMcsIrCredAssignCommandService,
       VehSupFeeDao vehSupFeeDao,
       Utility.Standard.Interface.IUtilSettings utilSettings,
       Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor,
       Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator,
       ICompositeViewEngine compositeViewEngine,
       IModelMetadataProvider modelMetadataProvider,
       IViewBufferScope viewBufferScope,
       Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor,
       Microsoft.Extensions.Options.IOptions<MvcViewOptions> options,
       IAppUtil appUtil,
       ICoreUtil coreUtil,
       IWebHostEnvironment webHostEnvironment,
       IUICConnectorQueryService iUICConnectorQueryService,
       ICdJurQueryService iCdJurQueryService,
       ActivityLog activityLog
       )
       : base(
           iMcsSessionActivityCommandService, serviceUtil, utilSettings,
            httpContextAccessor, htmlGenerator, compositeViewEngine,
            modelMetadataProvider, viewBufferScope, actionContextAccessor,
            options, webHostEnvironment)
    {
        _iMcsEventLogCommandService = iMcsEventLogCommandService;
        _iCorrespondenceCommandService = iCorrespondenceCommandService;
        _iCodeTableQueryService = iCodeTableQueryService;
        _serviceUtil = serviceUtil;
        _iUnityContainer = iUnityContainer;
        _iEntCustomerQueryService = iEntCustomerQueryService;
        _iFleetQueryService = iFleetQueryService;
        _iReprintQueryService = iReprintQueryService;
        _iAccountQueryService = iAccountQueryService;
        _iVehicleQueryService = iVehicleQueryService;
        _iSuspensionCommandService = iSuspensionCommandService;
        _iSupplementQueryService = iSupplementQueryService;
        _webUserUtilityIRP = webUserUtilityIRP;

        _iAddressQueryService = iAddressQueryService;
        _iFleetSupplementQueryService = iFleetSupplementQueryService;
        _vehicleSupplementDao = vehicleSupplementDao;

        _ReprintTAVMHelper = ReprintTAVMHelper;
        _ReprintShippingVMHelper = ReprintShippingVMHelper;
        _ReprintcabcardVMHelper = ReprintcabcardVMHelper;
        _ReprintMv1Mv2VMHelper = ReprintMv1Mv2VMHelper;
        _ReprintVehiclePermitVMHelper = _ReprintVehiclePermitVMHelper;
        _registrantDao = registrantDao;
        _mcsIrSalesTaxDao = mcsIrSalesTaxDao;
        _iMcsIrCredAssignQueryService = iMcsIrCredAssignQueryService;
        _iMcsIrCredAssignCommandService = iMcsIrCredAssignCommandService;
        _vehSupFeeDao = vehSupFeeDao;
        _AppUtil = appUtil;
        _CoreUtil = coreUtil;
        _iUICConnectorQueryService = iUICConnectorQueryService;
        _iCdJurQueryService = iCdJurQueryService;
        _webHostEnvironment = webHostEnvironment;
        _activityLog = activityLog;
    }

    #region ProcessRequest

    /// <summary>
    /// By the MVC convention, this is the class name without its "Controller" suffix.
    /// </summary>
    public static string ControllerName => "Reprint";

    /// <summary>
    /// Chooses one handler per DisplayPage value. IrpReprint and REPRINT_CABCARD share the cab card
    /// handler. A page with no case here falls through the switch, so null is returned.
    /// </summary>
    public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
    {
        ActionResult returnResults = (ActionResult)null;
        // This runs before any handler. A handler that wants the credential script must set it
        // again during this request.
        webContext.ScriptToOpenActiveXForCredential = null;
        switch (displayPage)
        {
            case ControllerConstants.DisplayPage.RENEWSELECTION: returnResults = HandleRenewalSelection(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_INVOICE: returnResults = HandleReprintInvoice(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.IrpReprint: // 004 Dashboard's Reprint Cab Card quick link
            case ControllerConstants.DisplayPage.REPRINT_CABCARD: returnResults = HandleReprintCabCard(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_SHIPPING: returnResults = HandleReprintShipping(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_TA: returnResults = HandleReprintTA(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_SUSPENSION: returnResults = HandleReprintSuspension(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_DELETE_VEH: returnResults = HandleReprintDeleteVehicle(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_MV1MV2: returnResults = HandleReprintMV1MV2(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_VEHICLE_PERMIT: returnResults = HandleReprintVehiclePermit(incommingFormCollection); break;
            case ControllerConstants.DisplayPage.REPRINT_VEHICLE_PERMIT_VIEW: returnResults = HandleReprintVehiclePermitView(incommingFormCollection); break;

        }
        return returnResults;
    }

    #endregion
    /// <summary>
    /// NonAction keeps MVC routing from exposing this public method as an endpoint, so it is
    /// reached through ProcessRequest.
    /// </summary>
    [NonAction]
    public ActionResult HandleRenewalSelection(IFormCollection incommingFormCollection)
    {
        RenewalSelectionVM model = new RenewalSelectionVM();
        // Fills the model from the request values, and Wait blocks until binding ends so the
        // button name and grid argument are set before the switch reads them.
        this.TryUpdateModelAsync(model).Wait();
        ActionResult actionResult = (ActionResult)null;
        // A first load always shows the page. A postback uses the bound form_button_Name to choose
        // the action.
        if (this.IsPostBack)
        {
            switch (model.form_button_Name)
            {
                // ExpandCollapse sets no result, so actionResult stays null when it reaches the
                // core utility call and is returned.
                case Buttons.ExpandCollapse:
                    break;
                case Buttons.Proceed:
                    actionResult = this.RenewalSelection_Proceed(model);
                    break;
                // Quit returns at once, so the DoWebProLogicForIrpOO call below does not run for
                // it.
                case Buttons.Quit:
                    return this.Quit();
                case Buttons.Submit:
                    actionResult = this.RenewalSelection(model);
                    break;
                case Buttons.Select:
                    actionResult = this.RenewalSelection_Select(model);
                    break;
            }
        }
        else
        {
            actionResult = this.RenewalSelection(model);
        }
        // Runs for every path except Quit. The model name taken from the chosen result is passed
        // with the web context and two false flags.
        this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(actionResult), this.webContext);
        return actionResult;
    }
    private ActionResult RenewalSelection_Select(RenewalSelectionVM model)
    {
        // The grid argument arrives encoded and is decoded with the service utility before it is
        // split.
        model.grid_argument = _serviceUtil.getCelticDecryptionForUrl(model.grid_argument);
        // The decoded string needs at least four parts joined by CmndStrSep. With fewer parts, the
        // index reads below throw IndexOutOfRangeException.
        string[] gridArgumentArray = model.grid_argument.Split(Utility.Standard.Util.Constants.CmndStrSep);
        // Fields are read by position. For example, the four parts A, B, C and D become AccountNo
        // from A, FleetNbr from B, FltExpMonth from C and FltExpYear from D, each converted by
        // StringUtil.
        model.AccountNo = StringUtil.ConvertToInt(gridArgumentArray[0]);
        model.FleetNbr = StringUtil.ConvertToShort(gridArgumentArray[1]);
        model.FltExpMonth = StringUtil.ConvertToShort(gridArgumentArray[2]);
        model.FltExpYear = StringUtil.ConvertToShort(gridArgumentArray[3]);

        // Once the model is filled from the row, a grid selection follows the same route as
        // pressing Proceed.
        return RenewalSelection_Proceed(model);
    }
    /// <summary>
    /// This handles both the first load and the Submit button.
    /// </summary>
    [NonAction]

    public ActionResult RenewalSelection(RenewalSelectionVM model)
    {
        // Clearing ModelState stops earlier binding values and errors from filling the new model
        // in the rendered view.
        ModelState.Clear();
        // The page is always built from a new RenewalSelectionVM, not from the model that was
        // passed in.
        model = new RenewalSelectionVM();
        setPageLoadForRenewalSelection(model);

        // The "RenewalSelection" view is named directly and gets the newly set up model.
        return View("RenewalSelection", model);
    }
    [NonAction]

    private void setRequiredFieldsForRenewalSelection(RenewalSelectionVM model)
    {
        // These strings are passed to setRequiredProps as property names, so they must match
        // RenewalSelectionVM's AccountNo and FltExpYear properties.
        List<string> requiredProps = new List<string>();
        requiredProps.Add("AccountNo");
        requiredProps.Add("FltExpYear");
        model.setRequiredProps(requiredProps);
    }
    [NonAction]
    private void setPageLoadForRenewalSelection(RenewalSelectionVM model)
    {
        // The electronic delivery dropdown is bound for the Renewal_Selection page, with default
        // values and null for the other arguments. Required fields are set after that.
        bindElecronicDelieveryDdl(ControllerConstants.DisplayPage.Renewal_Selection, model, default, default, default, default, null, default, default);
        setRequiredFieldsForRenewalSelection(model);
    }
}
