/*
 * Drives the billing screens. `ProcessRequest` reads the current IRP function from `webContext`
 * into the `IsErrorCorr` and `IsAudit` flags, then picks a handler from the requested display
 * page: the error-correction billing handler when either flag is set or the page is a correction
 * page, otherwise `HandleBilling`. `HandleBilling` binds a fresh `BillingVM` from the request,
 * clears `ModelState`, fills drop-downs, strips dashes from the fax fields and locks fields for
 * non-internal users. On a postback it routes on the posted button name, and otherwise it renders
 * the first view. `btnRefreshBilling` and `btnAdd` rebuild or edit the supporting-documents grid
 * and clear `ModelState` so the view shows the changed model.
 */
#region namespace

using IRPMvc.Core.ActionFilters;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Web;
using Unity;
using Utility.Core.Interface;
using Utility.Core.Models.Billing;
using Utility.Core.Util;
using Utility.Standard.Extensions;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using Constants = Utility.Standard.Util.Constants;
using ServiceUtil = GenServiceLayer.Standard.Util.ServiceUtil;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;

#endregion namespace
namespace IRPMvc.Core.Controllers
{
    public partial class BillingController : BaseController
    {
        #region Private Variables

        /// <summary>
        /// Set only in the constructor, like the readonly fields below it, but not itself marked
        /// readonly.
        /// </summary>
        private Unity.IUnityContainer _iUnityContainer;
        /// <summary>
        /// Utility helpers injected as concrete classes rather than interfaces; they are stored
        /// here and used by handler methods of the controller.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ActivityLog _activityLog;
        private readonly IRPServiceLayer.Standard.Util.MT_Status_Check _MT_Status_Check;
        private readonly ProgramPredictor _programPredictor;
        private readonly WebProcessingController _webProcessingController;
        private readonly IRPServiceLayer.Standard.Util.IrpTransLog _irpTransLog;
        private readonly TabAction _tabAction;
        private readonly ErrorProgramPredictor _errorProgramPredictor;

        /// <summary>
        /// Injected service interfaces, one field each. They are grouped by namespace into query
        /// (`IQuery`) and command (`ICommand`) services across the IRP, enterprise,
        /// error-correction, UIC outbound and general service layers.
        /// </summary>
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _serviceUtil;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService _iAccountQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService _iVehicleQueryService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService _iVehicleCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService _iBillingCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService _iBillingQueryService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.ISupplementCommandService _iSupplementCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService _iSupplementQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IWebProcessingQueryService _iWebProcessingQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditBillingQueryService _iAuditBillingQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IWorkInProgressQueryService _iWorkInProgressQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.IBatchQueryService _iBatchQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchCommandService _iBatchCommandService;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IIRPCViewQueryService _iIRPCViewQueryService;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService _iFleetQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionCommandService _iErrorCorrectionCommandService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditBillingCommandService _iAuditBillingCommandService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService _iAddressQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
        private readonly IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICommentQueryService _iCommentQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _iCommentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ITransLogQueryService _iTransLogQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsIrWebProcessingCommandService _iMcsIrWebProcessingCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService _iMvUserQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService _iDocumentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICViewQueryService _iCViewQueryService;
        /// <summary>
        /// HTML helper typed to `BillingVM`, supplied by the container alongside the view-engine
        /// services that go to the base class.
        /// </summary>
        private readonly IHtmlHelper<BillingVM> _BillingVMHelper;
        private readonly IRPServiceLayer.Standard.Service.ICommand.IIRPCViewCommandService _iIRPCViewCommandService;
        private readonly IAppUtil _AppUtil;
        private readonly ICoreUtil _CoreUtil;
        private readonly IRPServiceLayer.Standard.Service.IQuery.IWeightGroupQueryService _iWeightGroupQueryService;

        /// <summary>
        /// Recomputed at the start of every `ProcessRequest`. It is true when
        /// `webContext.IrpFunction` equals "EOD" or "EOU" ignoring case; for example, "eou" gives
        /// true.
        /// </summary>
        public bool IsErrorCorr { get; set; }
        /// <summary>
        /// Recomputed at the start of every `ProcessRequest`; true only when `IrpFunction` equals
        /// "AUD" ignoring case. Together with `IsErrorCorr`, it sends the plain billing page names
        /// to the error-correction handler.
        /// </summary>
        public bool IsAudit { get; set; }

        /// <summary>
        /// Per-controller-instance error collection, created empty with the controller.
        /// </summary>
        private AppErrors errors = new AppErrors();
        #endregion

        #region Constructor

        /// <summary>
        /// Receives every dependency through constructor injection. The session-activity command
        /// service, util settings, HTTP context accessor, view-engine services and host environment
        /// go to the `BaseController` constructor. The remaining services are copied into the
        /// fields above, and a few parameters are kept in neither place.
        /// </summary>
        public BillingController(
            WebProcessingController webProcessingController,
            IRPServiceLayer.Standard.Util.MT_Status_Check MT_Status_Check,
            IRPServiceLayer.Standard.Util.IrpTransLog irpTransLog,
            TabAction tabAction,
            ErrorProgramPredictor errorProgramPredictor,
            IRPServiceLayer.Standard.Service.IQuery.IAccountQueryService iAccountQueryService,
            IRPServiceLayer.Standard.Service.IQuery.IVehicleQueryService iVehicleQueryService,
            IRPServiceLayer.Standard.Service.ICommand.IVehicleCommandService iVehicleCommandService,
            IRPServiceLayer.Standard.Service.IQuery.IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
            IRPServiceLayer.Standard.Service.ICommand.IBillingCommandService iBillingCommandService,
            IRPServiceLayer.Standard.Service.IQuery.IBillingQueryService iBillingQueryService,
            IRPServiceLayer.Standard.Service.ICommand.ISupplementCommandService iSupplementCommandService,
            IRPServiceLayer.Standard.Service.IQuery.ISupplementQueryService iSupplementQueryService,
            IRPServiceLayer.Standard.Service.IQuery.IDocumentTrackingQueryService iDocumentTrackingQueryService,
            IRPServiceLayer.Standard.Service.IQuery.IWebProcessingQueryService iWebProcessingQueryService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditBillingQueryService iAuditBillingQueryService,
            IRPServiceLayer.Standard.Service.IQuery.IWorkInProgressQueryService iWorkInProgressQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.IQuery.IBatchQueryService iBatchQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.ICommand.IBatchCommandService iBatchCommandService,
            IRPServiceLayer.Standard.Service.ICommand.IIrpTransLogCommandService iIrpTransLogCommandService,
            IRPServiceLayer.Standard.Service.IQuery.IIRPCViewQueryService iIRPCViewQueryService,
            IRPServiceLayer.Standard.Service.IQuery.IFleetQueryService iFleetQueryService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionQueryService iErrorCorrectionQueryService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IErrorCorrectionCommandService iErrorCorrectionCommandService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditBillingCommandService iAuditBillingCommandService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService,
            IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService,
            Unity.IUnityContainer iUnityContainer,
            IRPServiceLayer.Standard.Enterprise.Service.IQuery.IAddressQueryService iAddressQueryService,
            IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService,
            IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService iEntCustomerQueryService,
            GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService,
            GenServiceLayer.Standard.Util.ActivityLog activityLog,
            GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            GenServiceLayer.Standard.Service.IQuery.ICommentQueryService iCommentQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICommentCommandService iCommentCommandService,
            GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IRPServiceLayer.Standard.Service.ICommand.IIRPCViewCommandService iIRPCViewCommandService,
            GenServiceLayer.Standard.Service.IQuery.ITransLogQueryService iTransLogQueryService,
            GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService iMvUserQueryService,
            GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService iEntInvoiceQueryService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            GenServiceLayer.Standard.Service.ICommand.IMcsIrWebProcessingCommandService iMcsIrWebProcessingCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService iCorrespondenceCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
            GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService iDocumentQueryService,
            ProgramPredictor programPredictor,
            GenServiceLayer.Standard.Service.IQuery.ICViewQueryService iCViewQueryService,
            IHtmlHelper<BillingVM> _BillingVMHelper,
            IRPServiceLayer.Standard.Service.IQuery.IWeightGroupQueryService iWeightGroupQueryService,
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
            IWebHostEnvironment webHostEnvironment,
            com.welvidex.feecalc.util.Settings settings)
            : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            // Plain field assignments. Their order has no effect, since the constructor only
            // stores references and calls nothing on them.
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iMcsIrWebProcessingCommandService = iMcsIrWebProcessingCommandService;
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
            _iMvUserQueryService = iMvUserQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _iTransLogQueryService = iTransLogQueryService;
            _programPredictor = programPredictor;
            _iUnityContainer = iUnityContainer;
            _iUICConnectorQueryService = iUICConnectorQueryService;

            _iIRPCViewCommandService = iIRPCViewCommandService;

            _serviceUtil = serviceUtil;
            _activityLog = activityLog;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iAddressQueryService = iAddressQueryService;
            _iCustomerQueryService = iCustomerQueryService;

            // EO Query & Command
            _iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            _iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            _iAuditBillingCommandService = iAuditBillingCommandService;
            _iErrorCorrectionCommandService = iErrorCorrectionCommandService;
            _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            _iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;

            _iFleetQueryService = iFleetQueryService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _iIRPCViewQueryService = iIRPCViewQueryService;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            _iBatchQueryService = iBatchQueryService;
            _iBatchCommandService = iBatchCommandService;
            _iWorkInProgressQueryService = iWorkInProgressQueryService;
            _iAuditBillingQueryService = iAuditBillingQueryService;
            _iWebProcessingQueryService = iWebProcessingQueryService;
            _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;

            _iBillingCommandService = iBillingCommandService;
            _iAccountQueryService = iAccountQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehicleCommandService = iVehicleCommandService;
            _iBillingQueryService = iBillingQueryService;
            _iSupplementCommandService = iSupplementCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;

            _webProcessingController = webProcessingController;
            _MT_Status_Check = MT_Status_Check;
            _irpTransLog = irpTransLog;
            _tabAction = tabAction;
            _errorProgramPredictor = errorProgramPredictor;
            _iCommentQueryService = iCommentQueryService;
            _iCommentCommandService = iCommentCommandService;
            _iCViewQueryService = iCViewQueryService;
            // The parameter has the same name as the field, so `this.` is required. Without it,
            // the parameter would be assigned to itself and the field would stay null.
            this._BillingVMHelper = _BillingVMHelper;
            _AppUtil = appUtil;
            _CoreUtil = coreUtil;
        }

        #endregion

        /// <summary>
        /// Static, so other controllers and routing code can read the controller name "Billing"
        /// without an instance.
        /// </summary>
        public static string ControllerName
        {
            get { return "Billing"; }
        }

        #region Process Request

        /// <summary>
        /// `ServiceFilter` resolves `OverrideAuthenticateFilter` from the dependency-injection
        /// container for each request. The filter therefore runs, with its own injected services,
        /// before this method.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Both flags must be set before the switch, because the Billing branch and the
            // error-correction handler read them. With `IrpFunction` "AUD", `IsErrorCorr` is false
            // and `IsAudit` is true, and a Billing page still goes to `HandleErrorCorrBilling`.
            IsErrorCorr = webContext.IrpFunction.equalsIgnoreCaseOr(new string[] { "EOD", "EOU" });
            IsAudit = webContext.IrpFunction.equalsIgnoreCase("AUD");

            ActionResult _GeneratedView = null;
            webContext.ModuleName = String.Empty;
            BillingVM model = new BillingVM();
            TransTab btnBilling = new TransTab("BILLING", webContext);
            // Dispatches on the requested page name. Three names share the normal billing path,
            // three always use error correction, and any other page yields null.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.Billing: // a redirect to BILLING arrives as Billing (declared first; the route binds names without case)
                case ControllerConstants.DisplayPage.BILLING:
                case ControllerConstants.DisplayPage.intrastateAuditBilling:   // the intrastate audit's confirmation hands on by this name (IntrastateAuditProcessingController)
                    // The mode wins over the page name: under EOD, EOU or AUD, even a plain
                    // Billing request is handled as error-correction billing. Only in other modes
                    // does `HandleBilling` run.
                    if (IsErrorCorr || IsAudit)
                        _GeneratedView = HandleErrorCorrBilling(incommingFormCollection);
                    else
                        _GeneratedView = HandleBilling(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ERRORCORRECTION:
                case ControllerConstants.DisplayPage.ErrorCorrBilling:   // the error-correction billing page's own posts (Billing.cshtml)
                case ControllerConstants.DisplayPage.BILLING_ERRORCORRECTION:   // WIP resumes an audit or correction at its billing by this name (WIPController)
                    _GeneratedView = HandleErrorCorrBilling(incommingFormCollection);
                    break;
                // An unrecognised display page returns a null `ActionResult` to the caller, which
                // must be ready to handle null.
                default:
                    _GeneratedView = null;
                    break;
            }
            return _GeneratedView;
        }
        #endregion

        #region Billing Related functions

        /// <summary>
        /// `NonAction` keeps this public method out of MVC action routing, so it runs only when
        /// called directly, as `ProcessRequest` does.
        /// </summary>
        [NonAction]
        public ActionResult HandleBilling(IFormCollection incommingFormCollection)
        {
            // A new view model is built for each request and filled from the posted values, so
            // nothing carries over from earlier requests except what `webContext` holds.
            BillingVM model = new BillingVM();
            ActionResult _Billing = null;
            // Binds `BillingVM` from the request's value providers (form, route and query string),
            // blocking on the task with `Wait`. The Boolean result is not checked, so the flow
            // continues whether or not binding succeeded.
            TryUpdateModelAsync<BillingVM>(model).Wait();
            // Clearing `ModelState` drops any binding or validation errors and attempted values.
            // The views then render from the model, and only errors added later in this request
            // appear.
            this.ModelState.Clear();
            // Drop-down lists are filled before the button switch, so every branch that renders
            // this model has its select lists populated.
            fillDropdown(model);
            // Removes every dash from the fax numbers; for example, "12-34-56" becomes "123456". A
            // null fax is left null and skipped.
            if (model.Fax != null)
                model.Fax = model.Fax.Replace("-", "");
            if (model.TAfax != null)
                model.TAfax = model.TAfax.Replace("-", "");
            // Only external (web) users get the model adjusted by `disableForWebUser`. Internal
            // users see it as bound.
            if (!webContext.IsInternal)
            {
                disableForWebUser(model);
            }
            // A postback dispatches on the button that submitted the form. A first visit skips the
            // switch and goes straight to `Billing(model)`.
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CancelBill:
                        _Billing = Billing_CancelBtn(model);
                        break;
                    case Buttons.PreviousPage:
                    case Buttons.CANCEL:
                        _Billing = btnCancelBilling(model, incommingFormCollection);
                        break;
                    // Reset Panel leaves `_Billing` null, so `HandleBilling` returns null for this
                    // button.
                    case Buttons.ResetPanel:
                        break;
                    case Buttons.NextPage:
                        _Billing = btnProceedBilling(model, incommingFormCollection);
                        break;
                    case Buttons.RECALCULATE:
                        _Billing = btnRecalculateBilling(model, incommingFormCollection);
                        break;
                    // Refresh Page returns `Quit()` directly instead of going through `_Billing`.
                    case Buttons.REFRESH_PAGE:
                        return Quit();
                    case Buttons.OK:
                        _Billing = btnRefreshBilling(model, incommingFormCollection);
                        break;
                    // Add and VIEW both go to `btnAdd`, which treats Add as appending a document.
                    // Any other button, VIEW included, removes the grid row at `grid_index`.
                    case Buttons.Add:
                    case Buttons.VIEW:
                        _Billing = btnAdd(model, incommingFormCollection, model.form_button_Name);
                        break;
                    // Any button name not listed is treated like Next Page and proceeds with
                    // billing.
                    default:
                        _Billing = btnProceedBilling(model, incommingFormCollection);
                        break;
                }
                return _Billing;
            }
            else
            {
                _Billing = Billing(model);
                return _Billing;
            }

        }
        /// <summary>
        /// Builds a fresh model that keeps only the document grid, document status and EDC from the
        /// posted model. Every other posted field is dropped before `Billing` renders it, and
        /// `ButtonName` is set to "Refresh" for `Billing` to read.
        /// </summary>
        private ActionResult btnRefreshBilling(BillingVM model, IFormCollection incommingFormCollection)
        {
            ActionResult _Billing = null;
            BillingVM billingModel = new BillingVM();
            billingModel.DocumentList = model.DocumentList;
            billingModel.DocumentStatus = model.DocumentStatus;
            billingModel.EDC = model.EDC;
            billingModel.ButtonName = "Refresh";
            // MVC tag helpers prefer `ModelState` values over model values. Clearing `ModelState`
            // makes the view show the fresh model rather than the values the user posted.
            this.ModelState.Clear();
            _Billing = Billing(billingModel);
            return _Billing;
        }
        /// <summary>
        /// Edits the supporting-documents grid in place. Add appends the selected document code;
        /// any other button removes the row at `grid_index`. Either way it rebuilds `DocumentList`
        /// and re-renders the Billing view with the same model.
        /// </summary>
        private ActionResult btnAdd(BillingVM model, IFormCollection incommingFormCollection, Buttons button)
        {
            // Cleared first so the grid re-renders from the changed documents list. After a
            // removal, the old posted values would otherwise shift onto the wrong rows.
            this.ModelState.Clear();
            if (button.Equals(Buttons.Add))
            {
                // Add needs a document code chosen in the selector. A null or empty `selecteddoc`
                // adds the IRPVEH266 message instead of a row.
                if (model.selecteddoc != null && model.selecteddoc != "")
                {
                    // The list is null when the form posted no document rows. It is created on
                    // first add so the new row has somewhere to go.
                    if (model.documents == null)
                        model.documents = new List<DocumentsVo>();
                    String outstandingMatchDesc = string.Empty;
                    String outstandingCodeDesc = string.Empty;
                    // A new row starts as Outstanding and becomes Satisfied only when
                    // `webContext.DocumentNameArray` already holds the selected code. For example,
                    // if code "A" is a key there with value "R1", the row gets status Satisfied
                    // and reference "R1"; if "A" is absent, the status is Outstanding and the
                    // reference is empty.
                    String doc_status = Constants.DocumentStatus.OUTSTANDING;
                    outstandingCodeDesc = model.selecteddoc + " - " + _iCodeTableQueryService.getCodeTableDesc("BLDOCTYP", model.selecteddoc, webContext.UserLanguagePref);
                    // The `Count` check is redundant with `ContainsKey`, but it short-circuits on
                    // an empty collection.
                    if (webContext.DocumentNameArray.Count > 0 && webContext.DocumentNameArray.ContainsKey(model.selecteddoc))
                    {
                        doc_status = Constants.DocumentStatus.SATISFIED;
                        // `ContainsKey` has just passed, so the `Where` filter matches at least
                        // one entry. `LastOrDefault` therefore returns an entry whose value is
                        // converted to the reference number.
                        outstandingMatchDesc = webContext.DocumentNameArray.Where(x => x.Key == model.selecteddoc).Select(x => x.Value).LastOrDefault().ToString();
                    }
                    // The description comes from the "BLDOCTYP" code table in the user's preferred
                    // language. The same document code can be added more than once, since nothing
                    // checks for an existing row.
                    model.documents.Add(new DocumentsVo() { DocumentDesc = _iCodeTableQueryService.getCodeTableDesc("BLDOCTYP", model.selecteddoc, webContext.UserLanguagePref), DocumentCode = model.selecteddoc, DocumentRefNo = outstandingMatchDesc, Status = doc_status });
                    // `DocumentList` is rebuilt from the updated model after every add or remove,
                    // so it always reflects the current rows.
                    model.DocumentList = fillSupportingDoc(model);
                    // On a successful add, a blank scan choice defaults to "N"; a choice the user
                    // already made is kept.
                    if (Utility.Standard.Util.StringUtil.isBlank(model.scanDocumentNowOrLater))
                    {
                        model.scanDocumentNowOrLater = "N";
                    }
                }
                else
                {
                    AppErrors appErrors = new AppErrors();

                    // The message text is looked up from the application messages by its constant
                    // key and placed in a new error collection local to this call.
                    appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH266));
                    // Copies the errors into `ModelState` after it was cleared above. The
                    // re-rendered view then shows only this message alongside the unchanged grid.
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }
            else
            {
                // `grid_index` is read as a zero-based position in `documents`. A value outside 0
                // to Count-1 throws `ArgumentOutOfRangeException`, and a null list throws
                // `NullReferenceException`.
                DocumentsVo obj = model.documents[model.grid_index];
                // Removing shifts every later row down by one; for example, removing index 1 from
                // three rows leaves the old row 2 at index 1.
                model.documents.RemoveAt(model.grid_index);
                model.DocumentList = fillSupportingDoc(model);
            }
            // Both branches, including the error case, return the Billing view with the edited
            // model; no path in this method returns null.
            return View("Billing", model);
        }
        #endregion
    }
}
