/*
 * Dispatches payment page requests to handlers chosen by the display page and by the IRP function
 * held in webContext, and builds the initial payment page for the error-correction and audit
 * paths. ProcessRequest first sets IsErrorCorr and IsAudit from webContext.IrpFunction, because
 * the InitPayment case reads them to choose a handler. Each handler shown here binds the posted
 * form into a fresh InitPaymentVM. On a postback it acts on form_button_Name; on a first visit it
 * builds the page. The release-appeal path writes before and after images of the correction row to
 * the transaction log around its update, copying the session and transaction numbers from
 * sessionContext back into webContext after each write.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using System.Security.Claims;
using Microsoft.AspNetCore.Http;
using IRPMvc.Core.Models;
using Utility.Core.MVC;
using IRPMvc.Core.ActionFilters;
using IRPMvc.Core;
using Microsoft.AspNetCore.Http.Features;
using System.Diagnostics.CodeAnalysis;
using Utility.Core.Interface;
using Microsoft.AspNetCore.Mvc.Routing;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using System.Transactions;
using Microsoft.Extensions.DependencyInjection;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Serilog;
using Microsoft.Extensions.Logging;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using IRPUICOutbound.Standard.Service.ICommand;
using Utility.Standard.Resources;
using System.Reflection.Metadata;
using Unity.Injection;

namespace IRPMvc.Core.Controllers
{
    public partial class PaymentController : BaseController
    {
        /// <summary>
        /// Unlike the other injected fields this one is not readonly, though the only assignment
        /// shown is the one in the constructor.
        /// </summary>
        private Unity.IUnityContainer _iUnityContainer;
        /// <summary>
        /// SetReleaseAppeal uses this to write the before ("B") and after ("A") images of the
        /// MCS_IR_CORRECTION row it updates.
        /// </summary>
        private readonly IrpTransLog _irpTransLog;
        private readonly TabAction _tabAction;
        private readonly GenServiceLayer.Standard.Util.ActivityLog _activityLog;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IPaymentCommandService _iPaymentCommandService;
        private readonly IPaymentQueryService _iPaymentQueryService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IVehiclePermitCreditQueryService _iVehiclePermitCreditQueryService;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IDocumentTrackingQueryService _iDocumentTrackingQueryService;
        private readonly IVehicleErrorCorrectionQueryService _iVehicleErrorCorrectionQueryService;
        private readonly IAuditBillingQueryService _iAuditBillingQueryService;
        private readonly IWorkInProgressQueryService _iWorkInProgressQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
        private readonly IErrorCorrectionQueryService _iErrorCorrectionQueryService;
        private readonly IErrorCorrectionCommandService _iErrorCorrectionCommandService;
        private readonly IErrorCorrectionPaymentQueryService _iErrorCorrectionPaymentQueryService;
        private readonly IErrorCorrectionVehiclePermitCreditQueryService _iErrorCorrectionVehiclePermitCreditQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IEntPaymentQueryService _iEntPaymentQueryService;
        private readonly IEntPaymentCommandService _iEntPaymentCommandService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _serviceUtil;
        private readonly PageControllerForIRP _pageControllerForIRP;
        private readonly ICommentQueryService _iCommentQueryService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly ICartQueryService _iCartQueryService;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly IEntInvoiceCommandService _iEntInvoiceCommandService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICdLocationQueryService _iCdLocationQueryService;
        private readonly IMcsIrVehCreditQueryService _iMcsIrVehCreditQueryService;
        private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
        private readonly ICdSrvcFeeTypeQueryService _iCdSrvcFeeTypeQueryService;
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        private readonly IMcsPaymentPlanCommandService _iMcsPaymentPlanCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IDocumentQueryService _iDocumentQueryService;
        private readonly IWebProcessingQueryService _iWebProcessingQueryService;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Typed on InitPaymentVM so that cIdForController can turn a property expression such as m
        /// =&gt; m.ReceiptDate into the element id recorded in the model's required-field list.
        /// </summary>
        private readonly HtmlHelper<Utility.Core.Models.Payment.InitPaymentVM> _HtmlHelperInitPaymentVM;
        private readonly ICancelPaymentFeeCodeDistribution _iCancelPaymentFeeCodeDistribution;

        /// <summary>
        /// Recomputed at the start of every ProcessRequest call. It is true when
        /// webContext.IrpFunction matches EOD or EOU, ignoring case.
        /// </summary>
        public bool IsErrorCorr { get; set; }

        /// <summary>
        /// Recomputed at the start of every ProcessRequest call. It is true when
        /// webContext.IrpFunction matches AUD, ignoring case.
        /// </summary>
        public bool IsAudit { get; set; }

        /// <summary>
        /// Static, so callers can name this controller without holding an instance.
        /// </summary>
        public static String ControllerName { get { return "Payment"; } }

        /// <summary>
        /// NAME			:  PaymentController																<br />
        /// DESCRIPTION		:  The instantiating method for the Payment Controller class.						<br />
        /// PRECONDITIONS	:  None.																			<br />
        /// POSTCONDITIONS	: This controller is used to do payment operations.									<br />
        /// </summary>
        /// <param name="iUnityContainer">Unity DI Container </param>
        /// <param name="irpTransLog">IrpTransLog Type Object</param>
        /// <param name="tabAction">TabAction Type Object</param>
        /// <param name="iAccountQueryService">IAccountQueryService Service</param>
        /// <param name="iPaymentCommandService">IPaymentCommandService Service</param>
        /// <param name="iPaymentQueryService">IPaymentQueryService Service</param>
        /// <param name="iVehicleQueryService">IVehicleQueryService Service</param>
        /// <param name="iVehiclePermitCreditQueryService">IVehiclePermitCreditQueryService Service</param>
        /// <param name="iBillingCommandService">IBillingCommandService Service</param>
        /// <param name="iBillingQueryService">IBillingQueryService Service</param>
        /// <param name="iSupplementCommandService">ISupplementCommandService Service</param>
        /// <param name="iSupplementQueryService">ISupplementQueryService Service</param>
        /// <param name="iDocumentTrackingQueryService">IDocumentTrackingQueryService Service</param>
        /// <param name="iVehicleErrorCorrectionQueryService">IVehicleErrorCorrectionQueryService Service</param>
        /// <param name="iAuditBillingQueryService">IAuditBillingQueryService Service</param>
        /// <param name="iWorkInProgressQueryService">IWorkInProgressQueryService Service</param>
        /// <param name="iIrpTransLogCommandService">IIrpTransLogCommandService Service</param>
        /// <param name="iFleetQueryService">IFleetQueryService Service</param>
        /// <param name="iAuditFeeAdjustmentQueryService">IAuditFeeAdjustmentQueryService Service</param>
        /// <param name="iErrorCorrectionQueryService">IErrorCorrectionQueryService Service</param>
        /// <param name="iErrorCorrectionCommandService">IErrorCorrectionCommandService Service</param>
        /// <param name="iErrorCorrectionPaymentQueryService">IErrorCorrectionPaymentQueryService Service</param>
        /// <param name="iErrorCorrectionVehiclePermitCreditQueryService">IErrorCorrectionVehiclePermitCreditQueryService</param>
        /// <param name="iCustomerQueryService">ICustomerQueryService Service</param>
        /// <param name="iEntPaymentQueryService">IEntPaymentQueryService Service</param>
        /// <param name="iEntPaymentCommandService">IEntPaymentCommandService Service</param>
        /// <param name="iEntCustomerQueryService">IEntCustomerQueryService Service</param>
        /// <param name="activityLog">ActivityLog Type Object</param>
        /// <param name="pageControllerForIRP">PageControllerForIRP Type Object</param>
        /// <param name="serviceUtil">ServiceUtil Type Object</param>
        /// <param name="iCommentQueryService">Comment Query Service</param>
        /// <param name="iCommentCommandService">Comment Command Service</param>
        /// <param name="iCartQueryService">Cart Query Service</param>
        /// <param name="iTransLogQueryService">TransLog Query Service</param>
        /// <param name="iEntInvoiceQueryService">EntInvoice Query Service</param>
        /// <param name="iEntInvoiceCommandService">EntInvoice Command Service</param>
        /// <param name="iMcsEventLogCommandService">McsEventLog Command Service</param>
        /// <param name="iCodeTableQueryService">CodeTable Query Service</param>
        /// <param name="iMcsIrVehCreditQueryService">McsIrVehCredit Query Service</param>
        /// <param name="iCdLocationQueryService">CdLocation Query Service</param>
        /// <param name="iMcsSessionActivityCommandService">McsSessionActivity Command Service</param>
        /// <param name="iCdSrvcFeeTypeQueryService">CdSrvcFeeType Query service</param>
        /// <param name="iMcsPaymentPlanQueryService">McsPaymentPlanQueryService</param>
        /// <param name="iMcsPaymentPlanCommandService">McsPaymentPlanCommandService</param>
        /// <param name="iUICConnectorQueryService">IUICConnectorQueryService</param>
        /// <param name="iDocumentQueryService">IDocumentQueryService</param>
        /// <param name="utilSettings">IUtilSettings</param>
        /// <param name="httpContextAccessor">IHttpContextAccessor</param>
        /// <param name="htmlGenerator">IHtmlGenerator</param>
        /// <param name="compositeViewEngine">ICompositeViewEngine</param>
        /// <param name="modelMetadataProvider">IModelMetadataProvider</param>
        /// <param name="viewBufferScope">IViewBufferScope</param>
        /// <param name="actionContextAccessor">IActionContextAccessor</param>
        /// <param name="options">IOptions of MvcViewOptions</param>
        /// <param name="coreUtil">ICoreUtil</param>
        /// <param name="htmlHelperInitPaymentVM">HtmlHelper for InitPaymentVM</param>
        /// <param name="webHostEnvironment">IWebHostEnvironment</param>
        /// <param name="settings">settings</param>
        /// <param name="iCancelPaymentFeeCodeDistribution">ICancelPaymentFeeCodeDistribution</param>
        /// <param name="iWebProcessingQueryService">IWebProcessingQueryService</param>
        public PaymentController(IrpTransLog irpTransLog
                                 , TabAction tabAction
                                 , IAccountQueryService iAccountQueryService
                                 , IPaymentCommandService iPaymentCommandService
                                 , IPaymentQueryService iPaymentQueryService
                                 , IVehicleQueryService iVehicleQueryService
                                 , IVehiclePermitCreditQueryService iVehiclePermitCreditQueryService
                                 , IBillingCommandService iBillingCommandService
                                 , IBillingQueryService iBillingQueryService
                                 , ISupplementCommandService iSupplementCommandService
                                 , ISupplementQueryService iSupplementQueryService
                                 , IDocumentTrackingQueryService iDocumentTrackingQueryService
                                 , IVehicleErrorCorrectionQueryService iVehicleErrorCorrectionQueryService
                                 , IAuditBillingQueryService iAuditBillingQueryService
                                 , IWorkInProgressQueryService iWorkInProgressQueryService
                                 , IIrpTransLogCommandService iIrpTransLogCommandService
                                 , IFleetQueryService iFleetQueryService
                                 , IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService
                                 , IErrorCorrectionQueryService iErrorCorrectionQueryService
                                 , IErrorCorrectionCommandService iErrorCorrectionCommandService
                                 , IErrorCorrectionPaymentQueryService iErrorCorrectionPaymentQueryService
                                 , IErrorCorrectionVehiclePermitCreditQueryService iErrorCorrectionVehiclePermitCreditQueryService
                                 , Unity.IUnityContainer iUnityContainer
                                 , ICustomerQueryService iCustomerQueryService
                                 , IEntPaymentQueryService iEntPaymentQueryService
                                 , IEntPaymentCommandService iEntPaymentCommandService
                                 , IEntCustomerQueryService iEntCustomerQueryService
                                 , GenServiceLayer.Standard.Util.ActivityLog activityLog
                                 , PageControllerForIRP pageControllerForIRP
                                 , GenServiceLayer.Standard.Util.ServiceUtil serviceUtil
                                 , ICommentQueryService iCommentQueryService
                                 , ICommentCommandService iCommentCommandService
                                 , ICartQueryService iCartQueryService
                                 , ITransLogQueryService iTransLogQueryService
                                 , IEntInvoiceQueryService iEntInvoiceQueryService
                                 , IEntInvoiceCommandService iEntInvoiceCommandService
                                 , IMcsEventLogCommandService iMcsEventLogCommandService
                                 , ICodeTableQueryService iCodeTableQueryService
                                 , IMcsIrVehCreditQueryService iMcsIrVehCreditQueryService
                                 , ICdLocationQueryService iCdLocationQueryService
                                 , IMcsSessionActivityCommandService iMcsSessionActivityCommandService
                                 , ICdSrvcFeeTypeQueryService iCdSrvcFeeTypeQueryService
                                 , IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService
                                 , IMcsPaymentPlanCommandService iMcsPaymentPlanCommandService
                                 , IUICConnectorQueryService iUICConnectorQueryService
                                 , IDocumentQueryService iDocumentQueryService
                                 , IUtilSettings utilSettings
                                 , IHttpContextAccessor httpContextAccessor
                                 , IHtmlGenerator htmlGenerator
                                 , ICompositeViewEngine compositeViewEngine
                                 , IModelMetadataProvider modelMetadataProvider
                                 , IViewBufferScope viewBufferScope
                                 , IActionContextAccessor actionContextAccessor
                                 , IOptions<MvcViewOptions> options
                                 , ICoreUtil coreUtil
                                 , HtmlHelper<Utility.Core.Models.Payment.InitPaymentVM> htmlHelperInitPaymentVM
                                 , IWebHostEnvironment webHostEnvironment
                                 , com.welvidex.feecalc.util.Settings settings
                                 , ICancelPaymentFeeCodeDistribution iCancelPaymentFeeCodeDistribution
                                 , IWebProcessingQueryService iWebProcessingQueryService)
                                 : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            // Keeps each injected service in a field. iMcsSessionActivityCommandService,
            // utilSettings and the MVC view infrastructure (accessors, view engine, metadata
            // provider, buffer scope, options, host environment) are passed to the base
            // constructor and are not kept in fields of this class.
            this._iMcsEventLogCommandService = iMcsEventLogCommandService;
            this._iCdLocationQueryService = iCdLocationQueryService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iEntInvoiceCommandService = iEntInvoiceCommandService;
            this._iTransLogQueryService = iTransLogQueryService;
            this._iEntInvoiceQueryService = iEntInvoiceQueryService;
            this._iMcsIrVehCreditQueryService = iMcsIrVehCreditQueryService;
            this._iCartQueryService = iCartQueryService;
            this._iDocumentQueryService = iDocumentQueryService;
            this._serviceUtil = serviceUtil;
            this._activityLog = activityLog;
            this._pageControllerForIRP = pageControllerForIRP;
            this._iEntPaymentCommandService = iEntPaymentCommandService;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._iUnityContainer = iUnityContainer;
            this._iEntPaymentQueryService = iEntPaymentQueryService;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iErrorCorrectionVehiclePermitCreditQueryService = iErrorCorrectionVehiclePermitCreditQueryService;
            this._iErrorCorrectionPaymentQueryService = iErrorCorrectionPaymentQueryService;
            this._iErrorCorrectionCommandService = iErrorCorrectionCommandService;
            this._iErrorCorrectionQueryService = iErrorCorrectionQueryService;
            this._iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._iIrpTransLogCommandService = iIrpTransLogCommandService;
            this._iWorkInProgressQueryService = iWorkInProgressQueryService;
            this._iVehicleErrorCorrectionQueryService = iVehicleErrorCorrectionQueryService;
            this._iDocumentTrackingQueryService = iDocumentTrackingQueryService;
            this._iAccountQueryService = iAccountQueryService;
            this._iPaymentCommandService = iPaymentCommandService;
            this._iAuditBillingQueryService = iAuditBillingQueryService;
            this._iPaymentQueryService = iPaymentQueryService;
            this._iVehicleQueryService = iVehicleQueryService;
            this._iVehiclePermitCreditQueryService = iVehiclePermitCreditQueryService;
            this._iBillingCommandService = iBillingCommandService;
            this._iBillingQueryService = iBillingQueryService;
            this._iSupplementCommandService = iSupplementCommandService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            this._iMcsPaymentPlanCommandService = iMcsPaymentPlanCommandService;
            this._iUICConnectorQueryService = iUICConnectorQueryService;
            this._irpTransLog = irpTransLog;
            this._tabAction = tabAction;
            this._iCommentQueryService = iCommentQueryService;
            this._iCommentCommandService = iCommentCommandService;
            this._iCdSrvcFeeTypeQueryService = iCdSrvcFeeTypeQueryService;
            this._CoreUtil = coreUtil;
            this._HtmlHelperInitPaymentVM = htmlHelperInitPaymentVM;
            this._iCancelPaymentFeeCodeDistribution = iCancelPaymentFeeCodeDistribution;
            this._iWebProcessingQueryService = iWebProcessingQueryService;
        }

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the dependency injection
        /// container for each request, so that filter type must be registered there as a service or
        /// the action fails.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Both flags are set before the switch because the InitPayment case reads them. For
            // example, an IrpFunction of "eou" matches EOU case-insensitively, so IsErrorCorr
            // becomes true and the request goes to the error-correction handler.
            IsErrorCorr = Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.EOD, Utility.Standard.Util.Constants.IrpFunctionAction.EOU);
            IsAudit = Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.AUD);
            // Stays null for any display page not listed in the switch, so ProcessRequest returns
            // null for such pages.
            ActionResult result = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.InitPayment:
                case ControllerConstants.DisplayPage.Supplement_CancelPaymentSearchSelect:   // the supplement's cancel-payment pick (SupplementController) hands on here: its payment page, whose cancel backs the payment out
                    // The ordinary payment page is reused for error correction and audit: when
                    // either flag is set, the request goes to the error-correction handler instead
                    // of the regular one.
                    if (IsErrorCorr || IsAudit)
                        result = HandleErrorCorrInitPayment(incommingFormCollection);
                    else
                        result = HandleInitPayment(incommingFormCollection);
                    break;
                // The confirm step goes to the regular handler whatever the flags say.
                case ControllerConstants.DisplayPage.InitPaymentConfirm:
                    result = HandleInitPaymentConfirm(incommingFormCollection);
                    break;
                // These pages always reach the error-correction handler, even when neither flag is
                // set for this request.
                case ControllerConstants.DisplayPage.ErrorCorrInitPayment:
                case ControllerConstants.DisplayPage.PAYMENT_ERRORCORRECTION:   // WIP's resume of an invoiced correction (getCorrespondingPageNameForErrorCorrection)
                    result = HandleErrorCorrInitPayment(incommingFormCollection);
                    break;
                // The error-correction confirm page has its own handler, but its buttons lead to
                // the same confirm actions (add to cart, back, proceed) that its switch calls.
                case ControllerConstants.DisplayPage.ErrorCorrInitPaymentConfirm:
                    result = HandleErrorCorrInitPaymentConfirm(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.InstallmentPayment:
                case ControllerConstants.DisplayPage.Payment_Entry_5000:   // the installment pick (InstallmentController GridSelect) hands on here: the installment's payment page
                    result = HandleInstallmentPayment(incommingFormCollection);
                    break;
                // The installment confirm page goes to its own handler, independent of the flags.
                case ControllerConstants.DisplayPage.InstallmentPaymentConfirm:
                    result = HandleInstallmentPaymentConfirm(incommingFormCollection);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Binds the posted form into a new InitPaymentVM and acts only on a postback. Cart, Back
        /// and Confirm each hand the bound model to one confirm action. Any other button, or a
        /// request that is not a postback, returns null.
        /// </summary>
        private ActionResult HandleErrorCorrInitPaymentConfirm(IFormCollection incommingFormCollection)
        {
            Utility.Core.Models.Payment.InitPaymentVM model = new Utility.Core.Models.Payment.InitPaymentVM();
            ActionResult result = null;

            // TryUpdateModelAsync fills the model from the request's value providers, and Wait
            // blocks until binding finishes. Binding problems are recorded in ModelState rather
            // than stopping the method.
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Utility.Core.Util.Buttons.Cart:
                        result = InitPaymentConfirmAddToCart(model);
                        break;
                    case Utility.Core.Util.Buttons.Back:
                        result = InitPaymentConfirmBack(model);
                        break;
                    case Utility.Core.Util.Buttons.Confirm:
                        result = InitpaymentConfirmProceed(model);
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// Entry point for the error-correction and audit payment page. A postback is routed by the
        /// pressed button; a first visit builds the page through ErrorCorrInitPayment.
        /// </summary>
        private ActionResult HandleErrorCorrInitPayment(IFormCollection incommingFormCollection)
        {
            Utility.Core.Models.Payment.InitPaymentVM model = new Utility.Core.Models.Payment.InitPaymentVM();
            ActionResult result = null;

            // Binding must finish before the switch, since the switch reads form_button_Name from
            // the bound model.
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // Cancel and CommentInitPayment lead to the same InitPaymentCancel action.
                    case Utility.Core.Util.Buttons.Cancel:
                        result = InitPaymentCancel();
                        break;
                    case Utility.Core.Util.Buttons.Proceed:
                        // Proceed gets the bound model, so the values the user posted reach
                        // ErrorCorrInitPaymentProceed.
                        result = ErrorCorrInitPaymentProceed(model);
                        break;
                    case Utility.Core.Util.Buttons.Quit:
                        result = Quit();
                        break;
                    case Utility.Core.Util.Buttons.Modify:
                        // Modify rebuilds the page from scratch. ErrorCorrInitPayment clears
                        // ModelState and starts from a new model, so values the user posted on
                        // this request are not carried into that page.
                        result = ErrorCorrInitPayment();
                        break;
                    case Utility.Core.Util.Buttons.Custom:
                        result = InitPayment_Custom(model);
                        break;
                    case Utility.Core.Util.Buttons.CommentInitPayment:
                        result = InitPaymentCancel();
                        break;
                    // Both escrow buttons run SetReleaseAppeal for its updates. The page returned
                    // is the one from Quit, because result is reassigned on the next line.
                    case Utility.Core.Util.Buttons.ProceedEscrow:
                    case Utility.Core.Util.Buttons.ReleaseAppealEscrow:
                        result = SetReleaseAppeal(model);
                        result = Quit();
                        break;
                    // An unrecognised button name yields null, the same as a listed page with no
                    // handled button in the confirm handler.
                    default:
                        result = null;
                        break;
                }
            }
            else
            {

                // A first visit (not a postback) builds the page with no posted input.
                result = ErrorCorrInitPayment();

            }
            return result;
        }

        /// <summary>
        /// Records the release or appeal settings through the payment command service, stamps the
        /// admin approval date on the correction record of the current supplement, and re-renders
        /// the InitPayment view. The user's pickup, mailing and receipt entries are kept across the
        /// panel refill.
        /// </summary>
        private ActionResult SetReleaseAppeal(Utility.Core.Models.Payment.InitPaymentVM model)
        {
            // Cleared so that binding errors from the posted model do not reach the re-rendered
            // page; only the errors gathered in this method are added back below.
            this.ModelState.Clear();
            AppErrors appErrors = new Utility.Standard.Util.AppErrors();
            var sessionContext = webContext.ToSessionContext();
            var irpTransLog = _irpTransLog;
            // A blank AppealDate is passed on as DateTime.MinValue; any other value is converted.
            // For example, an empty string gives MinValue, not a parse of "".
            DateTime releaseAppealDate = Utility.Standard.Util.StringUtil.isBlank(model.AppealDate) ? DateTime.MinValue : model.AppealDate.ConvertToDateTime();
            bool dateFlag = model.AppealFlag;
            bool escrowFlag = model.IsNegativeEscrow;
            // setReleaseAppealDt receives the appeal flag, the session context, the date worked
            // out above, the payment plan and the negative-escrow flag. Any errors it returns join
            // appErrors, which are shown on the page at the end.
            appErrors.addAppErrors(_iPaymentCommandService.setReleaseAppealDt(dateFlag, sessionContext, releaseAppealDate, model.PaymentPlan, escrowFlag));
            // The supplement is found through the account, fleet, fleet expiry year and month, and
            // supplement number held in webContext. If none is found, the correction update below
            // is skipped and only the panel refresh runs.
            Utility.Standard.Dto.IRP.SupplementDto supplementDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

            if (supplementDto != null)
            {
                // The correction record is looked up by the supplement's UId. A null result skips
                // the logging and the update.
                var correctionDto = _iErrorCorrectionQueryService.getCorDetails(supplementDto.UId);
                if (correctionDto != null)
                {
                    // The before image is taken and logged before any field changes, so the log
                    // keeps the old values. After updateCorrection, a second insert logs the new
                    // values with "A". Reordering these steps would make both entries show the new
                    // values.
                    var beforeValue = correctionDto.getString();
                    irpTransLog.insertTransLog(sessionContext, sessionContext.TransectionId, Utility.Standard.Util.DBTablesNames.MCS_IR_CORRECTION, "U", "B", "", beforeValue);
                    // Copied back after each log write, so webContext holds whatever session and
                    // transaction numbers sessionContext has once insertTransLog returns.
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                    // AdminApprovalDate is the field ErrorCorrInitPayment marks as required when
                    // the IRP function is AUD.
                    correctionDto.AuditAdminApprovalDt = model.AdminApprovalDate.ConvertToDateTime();
                    _iErrorCorrectionCommandService.updateCorrection(correctionDto);
                    irpTransLog.insertTransLog(sessionContext, sessionContext.TransectionId, Utility.Standard.Util.DBTablesNames.MCS_IR_CORRECTION, "U", "A", "", correctionDto.getString());
                    webContext.SessionNbr = sessionContext.SessionNbr;
                    webContext.TransectionId = sessionContext.TransectionId;
                }
            }

            // These three posted values are saved before FillMainPanel, whose return value
            // replaces model. They are written back afterwards so the re-rendered page keeps what
            // the user entered.
            var pickupLocation = model.PickupLocation;
            var mailingMethod = model.MailingMethod;
            var receiptDate = model.ReceiptDate;

            // Collects errors from FillMainPanel and DisplayInvoiceTaReport separately, then
            // merges them into appErrors, so one ModelState update shows both.
            AppErrors fillErrors = new Utility.Standard.Util.AppErrors();
            model = FillMainPanel(model, ref fillErrors, false);

            fillErrors.addAppErrors(DisplayInvoiceTaReport(model));
            appErrors.addAppErrors(fillErrors);

            model.PickupLocation = pickupLocation;
            model.MailingMethod = mailingMethod;
            model.ReceiptDate = receiptDate;

            // This message goes to webContext.AppErrors rather than appErrors, so it is not added
            // to ModelState here. ErrorCorrInitPayment moves webContext.AppErrors into ModelState
            // and then clears them.
            webContext.AppErrors.AddAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("IRPAUDIT15"));
            _CoreUtil.setModelErrors(appErrors, this.ModelState);
            // The InitPayment view name is used for the regular, error-correction and audit paths
            // alike.
            return View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
        }

        /// <summary>
        /// Builds the error-correction or audit payment page from a new model: it sets the required
        /// fields, picks an upper-cased title from the IRP function, fills the main panel and
        /// invoice report, and moves pending messages into ModelState.
        /// </summary>
        private ActionResult ErrorCorrInitPayment()
        {
            // Cleared first so that only the errors and messages added later in this method appear
            // on the page.
            this.ModelState.Clear();
            Utility.Core.Models.Payment.InitPaymentVM model = new Utility.Core.Models.Payment.InitPaymentVM();

            List<string> requiredProps = new List<string>();
            // The receipt date is always marked as required. For audit (AUD), the admin approval
            // date is added as well, so an audit page has two required fields and an EOD or EOU
            // page has one.
            requiredProps.Add(Utility.Core.Util.CelticGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, m => m.ReceiptDate).ToString());

            //Audit
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.AUD))
            {
                requiredProps.Add(Utility.Core.Util.CelticGenericHtmlHelper.cIdForController(_HtmlHelperInitPaymentVM, m => m.AdminApprovalDate).ToString());
            }

            model.setRequiredProps(requiredProps);

            AppErrors fillErrors = new Utility.Standard.Util.AppErrors();

            // Title choice: EOD with an operation level matching Vehicle gives lblerrCorrDoVeh,
            // any other EOD gives lblerrCorrDodist, and EOU gives lblerrCorrUnDoVeh. The chosen
            // text is upper-cased.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.EOD, Utility.Standard.Util.Constants.IrpFunctionAction.EOU))
            {
                string supplementTitle = "";
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.EOD))
                {
                    // OperationLevel must not be null here, since ToUpper and Trim are called on
                    // it before the comparison.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel.ToUpper().Trim(), Utility.Standard.Util.Constants.ErrorCorrectionModule.Vehicle))

                        supplementTitle = AppResources.lblerrCorrDoVeh;
                    else
                        supplementTitle = AppResources.lblerrCorrDodist;
                }

                else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.EOU))

                    supplementTitle = AppResources.lblerrCorrUnDoVeh;

                model.SupplementDesc = supplementTitle.ToUpper();
            }
            else if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, Utility.Standard.Util.Constants.IrpFunctionAction.AUD))
            {
                // The audit function gets a fixed upper-cased title from the resources.
                model.SupplementDesc = AppResources.lblProcessAuditFleetDistance.ToUpper();
            }
            else
            {
                // Outside error correction and audit, the header text wins unless it trims to
                // empty. For example, a header of "  " gives "", so SupplementDesc is upper-cased
                // and used instead; in that case SupplementDesc must not be null.
                model.SupplementDesc = Utility.Standard.Util.StringUtil.trimToEmpty(webContext.SupplementDescHeader) == "" ? webContext.SupplementDesc.ToUpper() : webContext.SupplementDescHeader.ToUpper();
            }

            // FillMainPanel's return value replaces model, so anything set on model before this
            // call stays only if FillMainPanel carries it over.
            model = FillMainPanel(model, ref fillErrors, false);
            fillErrors.addAppErrors(DisplayInvoiceTaReport(model));

            // Messages left pending in webContext by an earlier step, such as the IRPAUDIT15
            // message from SetReleaseAppeal, are copied into ModelState and then cleared, so each
            // one shows on a single render.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null || Utility.Standard.Util.Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
            }
            // The local fill errors are added to ModelState only when they hold errors or
            // messages. They need no clearing, since the collection ends with this method.
            if (Utility.Standard.Util.Constants.AppUtil.extractErrors(fillErrors) != null || Utility.Standard.Util.Constants.AppUtil.extractMessages(fillErrors) != null)
            {
                _CoreUtil.setModelErrors(fillErrors, this.ModelState);
            }

            // The view is named InitPayment even for error correction and audit, so all these
            // paths share that page.
            return View(ControllerConstants.DisplayPage.InitPayment.ToString(), model);
        }
    }
}
