/*
 * An MVC controller that routes supplement, cancellation, payment-search and comment screens
 * through one entry point, ProcessRequest, which picks a handler from the requested DisplayPage.
 * The supplement inquiry view handler builds a SupplementInquiryViewVM and then takes one of three
 * paths: a postback (button handling), a query string carrying cartId (cart detail report), or a
 * query string carrying an encrypted id (inquiry view). On that last path,
 * loadSupplementInquiryView decrypts the id, splits it into positional parts and copies them onto
 * the model before rendering. Model binding, ModelState and the request query string are the
 * shared state between these steps, so the order of binding, clearing and loading matters.
 */
#region Using Directives

using GenServiceLayer.Standard;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.Extensions.Logging;
using System.Linq;
using GenOutbound.Standard.UICService.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Newtonsoft.Json.Linq;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using Utility.Core.MVC;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Fees;
using GenServiceLayer.Standard.Service;
using GenOutbound.Standard.UICService;

#endregion

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidate("SupplementInquiry")]
    public partial class SupplementController : BaseController
    {
        #region Private Declarations

        /// <summary>
        /// Every readonly dependency below is assigned once in the constructor and never
        /// reassigned, so each instance keeps the same service set for its request; the one mutable
        /// field, errors, starts as a new empty AppErrors for each controller instance.
        /// </summary>
        private readonly IRPServiceLayer.Standard.Util.MT_Status_Check _MT_Status_Check;
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        private readonly TabAction _tabAction;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        private AppErrors errors = new AppErrors();
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly IAuditBillingQueryService _iAuditBillingQueryService;
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly IErrorCorrectionSupplementQueryService _iErrorCorrectionSupplementQueryService;
        private readonly IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly ServiceUtil _serviceUtil;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly ActivityLog _activityLog;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ICartQueryService _iCartQueryService;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        private readonly IVehicleSupplementCommandSevice _iVehicleSupplementCommandSevice;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IFleetSupplementCommandService _iFleetSupplementCommandService;
        private readonly ICoreUtil _CoreUtil;
        private readonly IHtmlHelper<VehicleDetailsVM> _VehicleDetailsVMHelper;
        private readonly IHtmlHelper<VehicleSelectionVM> _VehicleSelectionVMHelper;
        private readonly IHtmlHelper<FleetToFleetVehicleSelectionVM> _FleetToFleetVehicleSelectionVMHelper;
        private readonly IHtmlHelper<ErrorCorrectionVehicleSearchVM> _ErrorCorrectionVehicleSearchVMHelper;
        private readonly IHtmlHelper<VehicleRenewalEntryVM> _VehicleRenewalEntryVMHelper1;
        private readonly IHtmlHelper<CancelReinstatementVM> _CancelFleetReinstatementVMHelper1;
        private readonly HtmlHelper<SupplementSearchViewModel> _SupplementSearchViewModelHelper;
        private readonly IUICConnector _IUICConnector;
        private readonly IMcsCommonPayQueryService _IMcsCommonPayQueryService;
        private readonly PaymentQueryService _PaymentQueryService;
        #endregion

        #region Constructors

        /// <summary>
        /// Takes the controller's service dependencies through constructor injection and copies
        /// them into the private fields; the session activity command service and the MVC view
        /// infrastructure (HTML generator, view engine, metadata provider, buffer scope, action
        /// context accessor, view options, host environment), together with serviceUtil,
        /// utilSettings and the HTTP context accessor, are passed to BaseController instead, and
        /// serviceUtil is also kept locally.
        /// </summary>
        public SupplementController(WebUserUtilityIRP webUserUtilityIRP, MT_Status_Check MT_Status_Check,
                                    TabAction tabAction,
                                    IAccountQueryService iAccountQueryService,
                                    IPaymentQueryService iPaymentQueryService,
                                    IVehicleQueryService iVehicleQueryService,
                                    IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService,
                                    IBillingCommandService iBillingCommandService,
                                    IBillingQueryService iBillingQueryService,
                                    ISupplementCommandService iSupplementCommandService,
                                    ISupplementQueryService iSupplementQueryService,
                                    IDocumentTrackingQueryService iDocumentTrackingQueryService,
                                    IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService,
                                    IWorkInProgressQueryService iWorkInProgressQueryService,
                                    IIrpTransLogCommandService iIrpTransLogCommandService,
                                    IFleetQueryService iFleetQueryService,
                                    IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService,
                                    IErrorCorrectionQueryService iErrorCorrectionQueryService,
                                    IAuditBillingQueryService iAuditBillingQueryService,
                                    IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService,
                                    IErrorCorrectionSupplementQueryService iErrorCorrectionSupplementQueryService,
                                    IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService,
                                    ICustomerQueryService iCustomerQueryService,
                                    IIRPUICPaymentQueryService iRPUICPaymentQueryService,
                                    ActivityLog activityLog,
                                    ServiceUtil serviceUtil,
                                    IUICConnectorQueryService iuICConnectorQueryService,
                                    ICommentQueryService iCommentQueryService,
                                    ICartQueryService iCartQueryService,
                                    ITransLogQueryService iTransLogQueryService,
                                    IEntInvoiceQueryService iEntInvoiceQueryService,
                                    ICdLocationQueryService iCdLocationQueryService,
                                    ICodeTableQueryService iCodeTableQueryService,
                                    IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService,
                                    IMcsEventLogCommandService iMcsEventLogCommandService,
                                    IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
                                    IDocumentQueryService iDocumentQueryService,
                                    IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService,
                                    IFleetSupplementQueryService iFleetSupplementQueryService,
                                    IVehicleSupplementCommandSevice iVehicleSupplementCommandSevice,
                                    IWeightGroupQueryService iWeightGroupQueryService,
                                    IFleetSupplementCommandService iFleetSupplementCommandService,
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
                                    IHtmlHelper<VehicleDetailsVM> vehicleDetailsVMHelper,
                                    IHtmlHelper<VehicleSelectionVM> vehicleSelectionVMHelper,
                                    IHtmlHelper<FleetToFleetVehicleSelectionVM> fleetToFleetVehicleSelectionVMHelper,
                                    IHtmlHelper<ErrorCorrectionVehicleSearchVM> errorCorrectionVehicleSearchVMHelper,
                                    IHtmlHelper<VehicleRenewalEntryVM> vehicleRenewalEntryVMHelper,
                                    IHtmlHelper<CancelReinstatementVM> cancelFleetReinstatementVMHelper,
                                    HtmlHelper<SupplementSearchViewModel> SupplementSearchViewModelHelper,
                                    IWebHostEnvironment webHostEnvironment,
                                    IUICConnector uICConnector, IMcsCommonPayQueryService mcsCommonPayQueryService,PaymentQueryService paymentQueryService)
           : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator,
                   compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            // The assignments only store references; none of them calls into a service, so
            // construction performs no I/O.
            _iFleetSupplementCommandService = iFleetSupplementCommandService;
            _CoreUtil = coreUtil;
            _VehicleDetailsVMHelper = vehicleDetailsVMHelper;
            _VehicleSelectionVMHelper = vehicleSelectionVMHelper;
            _FleetToFleetVehicleSelectionVMHelper = fleetToFleetVehicleSelectionVMHelper;
            _ErrorCorrectionVehicleSearchVMHelper = errorCorrectionVehicleSearchVMHelper;
            _VehicleRenewalEntryVMHelper1 = vehicleRenewalEntryVMHelper;
            _CancelFleetReinstatementVMHelper1 = cancelFleetReinstatementVMHelper;
            _SupplementSearchViewModelHelper = SupplementSearchViewModelHelper;
            _iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            _iMcsEventLogCommandService = iMcsEventLogCommandService;
            _iCdLocationQueryService = iCdLocationQueryService;
            _iDocumentQueryService = iDocumentQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _iTransLogQueryService = iTransLogQueryService;
            _iCartQueryService = iCartQueryService;
            _iUICConnectorQueryService = iuICConnectorQueryService;
            _serviceUtil = serviceUtil;
            _activityLog = activityLog;
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            _iErrorCorrectionSupplementQueryService = iErrorCorrectionSupplementQueryService;
            _iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            _iAuditBillingQueryService = iAuditBillingQueryService;
            _iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            _iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
            _iWorkInProgressQueryService = iWorkInProgressQueryService;
            _iFleetQueryService = iFleetQueryService;
            _iIrpTransLogCommandService = iIrpTransLogCommandService;
            _iAccountQueryService = iAccountQueryService;
            _iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            _iBillingCommandService = iBillingCommandService;
            _iBillingQueryService = iBillingQueryService;
            _iSupplementCommandService = iSupplementCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            _iVehicleSupplementCommandSevice = iVehicleSupplementCommandSevice;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            // The parameter is named exactly like its type, MT_Status_Check, which is why it is
            // written without a prefix here while the field carries the leading underscore.
            _MT_Status_Check = MT_Status_Check;
            _webUserUtilityIRP = webUserUtilityIRP;
            _tabAction = tabAction;
            _iCommentQueryService = iCommentQueryService;
            _iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            _iFleetSupplementQueryService = iFleetSupplementQueryService;
            _IUICConnector = uICConnector;
            _IMcsCommonPayQueryService = mcsCommonPayQueryService;
            _PaymentQueryService = paymentQueryService;

        }
        #endregion

        #region Properties

        /// <summary>
        /// Name of this controller as the routing convention sees it, i.e. the class name without
        /// the Controller suffix.
        /// </summary>
        public static string ControllerName
        {
            // A fixed literal, so renaming the class does not update this value; keep the two in
            // step.
            get { return "Supplement"; }
        }

        #endregion

        #region UI Event Handlers

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the dependency injection
        /// container at request time, so that filter must be registered as a service or the request
        /// fails when the action is invoked.
        /// </summary>
        [ServiceFilter(typeof(IRPMvc.Core.ActionFilters.OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection,
                                                    ControllerConstants.DisplayPage displayPage)
        {
            // Stays null unless a case below assigns it, and null is what is returned to the
            // caller for unassigned cases.
            ActionResult rtActionResponse = null;

            // Dispatch is purely on displayPage; the form collection is handed through unchanged
            // to whichever handler is chosen.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.IrpSupplement: // 004 Dashboard's IRP quick links (add, replace vehicle, replace plate, renewal: IrpFunction set)
                // Both IrpSupplement and SupplementSearch share one handler, so any difference in
                // behaviour between them has to be decided inside HandleSupplementSearch from the
                // form data.
                case ControllerConstants.DisplayPage.SupplementSearch:
                    rtActionResponse = HandleSupplementSearch(incommingFormCollection);
                    break;
                // BillingRenewal has an empty case: the method returns null for it, just as it
                // does for SupplementInquiry and for any DisplayPage value not listed in the
                // switch.
                case ControllerConstants.DisplayPage.BillingRenewal:
                    break;
                case ControllerConstants.DisplayPage.SupplementInquirySearch:
                    rtActionResponse = HandleSupplementInquirySearch(incommingFormCollection);
                    break;
                // This is the path that reaches HandleSupplementInquiryView below and, from there,
                // either the cart detail report or loadSupplementInquiryView.
                case ControllerConstants.DisplayPage.SupplementInquiryView:
                    rtActionResponse = HandleSupplementInquiryView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CancelPaymentSearch:
                    rtActionResponse = HandleCancelPaymentSearch(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CancelFleetReinstatement:
                    rtActionResponse = HandleCancelFleetReinstatement(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CancelReinstatementDetails:
                    rtActionResponse = HandleCancelReinstatementDetails(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CommentInquirySearch:
                    rtActionResponse = HandleCommentInquirySearch(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CommentInquiryView:
                    rtActionResponse = HandleCommentInquiryView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.SupplementInquiry:
                    break;
            }

            // The result is returned as is; callers receive null for the pages that have no
            // handler here.
            return rtActionResponse;
        }

        /// <summary>
        /// Builds the supplement inquiry view model and chooses between three paths: a postback, a
        /// cart detail lookup when cartId is in the query string, or the normal inquiry view load.
        /// After the branch it reports the chosen view's model name to DoWebProLogicForIrpOO,
        /// except on Quit, which returns before that call.
        /// </summary>
        private ActionResult HandleSupplementInquiryView(IFormCollection incommingFormCollection)
        {
            var model = new SupplementInquiryViewVM();
            ActionResult rtActionResponse = null;

            // Validation runs on the freshly created, still unbound model, so any errors it
            // records reflect empty defaults; the cart path clears ModelState later and drops
            // them.
            TryValidateModel(model);
            // Loads the code table rows for the user's preferred language, turns them into select
            // items, and keeps only the items whose Value is "P" or "C"; every other status code
            // is left out of the dropdown. This happens before the branch, so all three paths see
            // the same list.
            model.SupplementStatusList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref), false, "").Where(a => a.Value == "P" || a.Value == "C").ToList().ToSelectListItems();

            if (IsPostBack)
            {
                // Wait() blocks until async model binding finishes, so form_button_Name is
                // populated before the switch reads it.
                TryUpdateModelAsync(model).Wait();
                // Only Quit is handled here; any other button name leaves rtActionResponse null,
                // and that null is what gets passed on to getModelNameFromActionResult and
                // returned.
                switch (model.form_button_Name)
                {
                    case (Buttons.Quit):
                        // Returns straight away, so the DoWebProLogicForIrpOO call at the end of
                        // the method is skipped for Quit.
                        return Quit();
                }
            }
            else if (Constants.AppUtil.getQueryStringValue("cartId") != null)
            {
                // Convert.ToInt32 throws FormatException if the cartId text is not a whole number,
                // and OverflowException if it is outside the Int32 range; neither exception is
                // caught here.
                var cartId = Convert.ToInt32(Constants.AppUtil.getQueryStringValue("cartId"));
                // PaymentCurrencyType is set from the query string before binding runs; the
                // following TryUpdateModelAsync can still overwrite it if the request carries a
                // value under the same name.
                model.PaymentCurrencyType = Constants.AppUtil.getQueryStringValue("paymentType");
                TryUpdateModelAsync(model).Wait();
                // Clearing ModelState after binding removes any binding or validation errors, so
                // the cart report renders from the model values without showing those errors.
                ModelState.Clear();
                // The model is filled for the given cart before the view is created, so the report
                // view receives the completed model.
                getCartDetail(model, cartId);
                // Uses the named CashDrawerTransReportCartDetail view instead of the action's
                // default view, even though this handler serves the supplement inquiry page.
                rtActionResponse = View("CashDrawerTransReportCartDetail", model);
            }
            else
            {
                // Anything that is neither a postback nor a cart request goes through the
                // encrypted-id loader, which always returns the SupplementInquiryView view.
                rtActionResponse = loadSupplementInquiryView(model, incommingFormCollection);
            }

            // Both flags are passed as false; the model name is derived from whichever result was
            // chosen above, which is null when a postback button other than Quit was pressed.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(rtActionResponse), webContext);
            return rtActionResponse;

        }

        /// <summary>
        /// Reads the encrypted id and search query values, binds the request onto the model, and,
        /// if the decrypted id names this page, copies its positional parts onto the model and
        /// calls the single-argument overload. The SupplementInquiryView view is rendered in every
        /// case, filled or not.
        /// </summary>
        private ActionResult loadSupplementInquiryView(SupplementInquiryViewVM model, IFormCollection incommingFormCollection)
        {
            var idURLEncr = Constants.AppUtil.getQueryStringValue("id");
            // searchUrl is read here but not referenced again in this method.
            var searchUrl = Constants.AppUtil.getQueryStringValue("search");
            // Binding runs before the id is parsed, so the values taken from the decrypted id
            // overwrite any same-named values that came from the form or query string.
            TryUpdateModelAsync(model).Wait();

            // With a blank or missing id, nothing is decrypted and the view is rendered with
            // whatever binding supplied.
            if (StringUtil.isNotBlank(idURLEncr))
            {
                // The id travels encrypted in the URL; it is decrypted first and then treated as a
                // delimited string.
                string idString = _serviceUtil.getCelticDecryptionForUrl(idURLEncr);
                // Split on CmndStrSep always returns an array with at least one element, so the
                // null and length checks below do not guard the later index reads.
                var arrid = idString.Split(Utility.Standard.Util.Constants.CmndStrSep);
                if (arrid != null && arrid.Length > 0)
                {
                    // Part 0 must equal the enum name SupplementInquiryView exactly, after
                    // trimming, or the model is left as binding produced it.
                    if (arrid[0].Trim().Equals(ControllerConstants.DisplayPage.SupplementInquiryView.ToString()))
                    {
                        // The function name is set from the enum rather than from part 0, so it is
                        // identical whatever spacing part 0 carried.
                        model.IrpFunction = ControllerConstants.DisplayPage.SupplementInquiryView.ToString();
                        // Parts are positional: 1 account, 2 fleet, 3 expiry year, 4 supplement
                        // number, 6 expiry month; part 5 is not read. At least seven parts are
                        // needed, since fewer makes the arrid[6] read throw
                        // IndexOutOfRangeException.
                        model.AccountNO = arrid[1];
                        model.FleetNo = arrid[2];
                        model.FleetExpiryYear = arrid[3];
                        model.SupplementNo = arrid[4];
                        model.FleetExpiryMonth = arrid[6];
                        // The display value is built as month, slash, year; for example, a part 6
                        // of "AB" and a part 3 of "CD" produce "AB/CD".
                        model.FleetExpiryMonthYear = model.FleetExpiryMonth + "/" + model.FleetExpiryYear;
                        // The fields set above are what the single-argument overload receives, so
                        // they must be assigned before this call.
                        loadSupplementInquiryView(model);
                    }

                }
            }

            // The view name is given explicitly, so the same view is used whichever action routed
            // the request here.
            return View(ControllerConstants.DisplayPage.SupplementInquiryView.ToString(), model);
        }
        #endregion
    }
}
