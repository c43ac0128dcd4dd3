/*
 * Serves the payment collection pages. ProcessRequest picks a handler from the requested display
 * page, and each handler binds a PaymentCollectionModel from the posted form and then acts on the
 * button named in form_button_Name. Most paths rebuild the delivery-mode and printer dropdowns and
 * run the USD pay-type pass through the payment query service; for a Canadian jurisdiction with
 * CAD rows posted, they also run a CAD pass. They then copy the value object back onto the model
 * and proceed, refresh, quit or redirect. The webContext inherited from BaseController carries the
 * cart id, user and location across requests, and the handlers read and update it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;

namespace EntMvc.Core.Controllers
{
    // Inheriting BaseController
    public partial class PaymentCollectionController : BaseController
    {
        /// <summary>
        /// Dependencies supplied by dependency injection; each is assigned once in the constructor
        /// and is read-only afterwards.
        /// </summary>
        private readonly EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService _entClientQueryService;
        private readonly EntServiceLayer.Standard.Service.ICommand.IWebPaymentCommandService _webPaymentCommandService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;
        private readonly EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService _paymentCommandService;
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdTabQueryService _CdTabQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _CartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsPaymentPlanQueryService _mcsPaymentPlanQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly GenOutbound.Standard.Service.ICommand.IFTAXCommandService _iFTAXCommandService;
        private readonly GenOutbound.Standard.Service.IQuery.IIFTAQueryServices _iIFTAQueryServices;
        private readonly GenOutbound.Standard.Service.IQuery.IFTAXQueryService _iFTAXQueryService;
        private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IWebUserCardPaymentQueryService _iWebUserCardPaymentQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly Utility.Core.MVC.PageControllerForEnterprise _PageControllerForEnterprise;
        private readonly Utility.Core.Util.BasePageController _BasePageController;
        private readonly EntServiceLayer.Standard.Util.EntGenerateReport _entGenerateReport;
        private readonly GenDataLayer.Standard.Dao.MvInvPayDao _MvInvPayDao;
        private readonly GenDataLayer.Standard.Dao.MvWebPayDao _MvWebPayDao;
        private readonly Microsoft.AspNetCore.Http.IHttpContextAccessor _httpContextAccessor;

        /// <summary>
        /// Name of this controller without the Controller suffix that MVC drops when routing.
        /// </summary>
        public static string ControllerName { get { return "PaymentCollection"; } }

        /// <summary>
        /// Logger tagged with this controller's type; getToken and the swipe-card branch write to
        /// it.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(PaymentCollectionController));

        /// <summary>
        /// Receives every dependency from the container. The view infrastructure, settings, host
        /// environment, service util and session-activity command service go to BaseController, and
        /// the rest are only stored in fields. serviceUtil and mcsSessionActivityCommandService are
        /// both passed to the base and kept locally.
        /// </summary>
        public PaymentCollectionController(EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService iEntClientQueryService
            , EntServiceLayer.Standard.Service.ICommand.IWebPaymentCommandService webPaymentCommandService
            , EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService
            , EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService paymentCommandService
            , GenServiceLayer.Standard.Util.ServiceUtil serviceUtil
            , GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService mcsSessionActivityCommandService
            , GenServiceLayer.Standard.Service.IQuery.IMcsSessionActivityQueryService mcsSessionActivityQueryService
            , GenServiceLayer.Standard.Service.IQuery.ICdTabQueryService cdTabQueryService
            , GenServiceLayer.Standard.Service.IQuery.ICartQueryService cartQueryService
            , GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService
            , GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService entInvoiceQueryService
            , GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService cdLocationQueryService
            , GenServiceLayer.Standard.Service.IQuery.IMcsPaymentPlanQueryService mcsPaymentPlanQueryService
            , Utility.Core.MVC.PageControllerForEnterprise pageControllerForEnterprise
            , Utility.Core.Util.BasePageController basePageController
            , EntServiceLayer.Standard.Util.EntGenerateReport entGenerateReport
            , EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService
            , EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService ooPostPaymentQueryService
            , GenOutbound.Standard.Service.ICommand.IFTAXCommandService iFTAXCommandService
            , GenOutbound.Standard.Service.IQuery.IIFTAQueryServices iIFTAQueryServices
            , GenOutbound.Standard.Service.IQuery.IFTAXQueryService iFTAXQueryService
            , GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService
            , Utility.Standard.Interface.IUtilSettings utilSettings
            , Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor
            , Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator
            , Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine
            , Microsoft.AspNetCore.Mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider
            , Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope
            , Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor
            , Microsoft.Extensions.Options.IOptions<Microsoft.AspNetCore.Mvc.MvcViewOptions> options
            , Utility.Core.Interface.ICoreUtil coreUtil
            , Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment
            , EntUICOutbound.Standard.Service.IQuery.IWebUserCardPaymentQueryService webUserCardPaymentQueryService
            , EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService irpPostPaymentQueryService
            ) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)

        {
            //DI fields.
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _CoreUtil = coreUtil;
            _iFTAXQueryService = iFTAXQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iFTAXCommandService = iFTAXCommandService;
            _entClientQueryService = iEntClientQueryService;
            _webPaymentCommandService = webPaymentCommandService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _CdTabQueryService = cdTabQueryService;
            _CartQueryService = cartQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _mcsPaymentPlanQueryService = mcsPaymentPlanQueryService;
            _PageControllerForEnterprise = pageControllerForEnterprise;
            _BasePageController = basePageController;
            _entGenerateReport = entGenerateReport;
            _irpQueryService = irpQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _httpContextAccessor = httpContextAccessor;
            _iWebUserCardPaymentQueryService = webUserCardPaymentQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;


        }

        /// <summary>
        /// The ServiceFilter resolves OverrideAuthenticateFilter from the container, so that filter
        /// runs around this override of the base entry point. The method dispatches on displayPage:
        /// the detail, view and web-user-payment handlers bind the form themselves, while the other
        /// pages render directly with an empty model.
        /// </summary>
        [Microsoft.AspNetCore.Mvc.ServiceFilter(typeof(ActionFilters.OverrideAuthenticateFilter))]
        public override Microsoft.AspNetCore.Mvc.ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            // Stays null for UNSPECIFIED, so that page gets no result from this method.
            Microsoft.AspNetCore.Mvc.ActionResult retActionResult = null;
            // Empty, unbound model, used only by the branches that render a view straight away.
            Utility.Core.Models.PaymentCollectionModel paymentCollectionModel = new Utility.Core.Models.PaymentCollectionModel();
            switch (displayPage)
            {
                // Both detail page values reach the same handler, which decides by postback and
                // button.
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.Payment_Collection: // the page the cart payment sends
                    retActionResult = handlePaymentCollectionDetail(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_VIEW:
                    retActionResult = handlePaymentCollectionView(incommingFormCollection);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.UNSPECIFIED:
                    break;
                // Renders the view named after this enum value with the empty model; nothing from
                // the form is bound.
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_WELLS_FARGO:
                    retActionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_WELLS_FARGO.ToString(), paymentCollectionModel);
                    break;
                case Utility.Standard.Util.ControllerConstants.DisplayPage.WebUserPayment: // the return and cancel page 006 gives the card gateway
                // Both web user payment pages share the intermediate handler.
                case Utility.Standard.Util.ControllerConstants.DisplayPage.WEB_USER_PAYMENT_INTERMEDIATE:
                    retActionResult = handleWebUserPaymentIntermediateView(incommingFormCollection);
                    break;
                default:
                    // Any other page value falls back to the detail view with an empty model.
                    retActionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), paymentCollectionModel);
                    break;
            }

            return retActionResult;
        }


        /// <summary>
        /// NonAction keeps MVC from routing requests straight to this public method, so it is
        /// reached through ProcessRequest. It binds the posted form into a new model, builds the
        /// dropdowns, takes a PaymentCollectionVo from the model and then branches on the button. A
        /// non-postback request resets the page through pageRefresh(0, false).
        /// </summary>
        [Microsoft.AspNetCore.Mvc.NonAction]
        public Microsoft.AspNetCore.Mvc.ActionResult handlePaymentCollectionDetail(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            Microsoft.AspNetCore.Mvc.ActionResult retActionResult = null;
            Utility.Core.Models.PaymentCollectionModel paymentCollectionModel = new Utility.Core.Models.PaymentCollectionModel();
            // Wait blocks until binding finishes, so no model value is read before it is bound;
            // binding problems land in ModelState rather than being thrown.
            TryUpdateModelAsync(paymentCollectionModel).Wait();
            string WebPayRedirectdata = "";
            // Reading a TempData entry through the indexer marks it for removal when the request
            // ends, so a later request will not see it.
            if (TempData["WebPayRedirectdata"] != null)
            {
                WebPayRedirectdata = TempData["WebPayRedirectdata"].ToString();
            }

            // Records the action and the card/e-check flag on the session context before any
            // branch runs.
            webContext.Action = "PaymentCollection";
            webContext.Name1 = paymentCollectionModel.IsCCOrECheckClicked;
            bindDropdown(paymentCollectionModel);
            forPrinters(paymentCollectionModel);
            // The vo is taken once here, after the dropdowns are bound; the pay-type passes in the
            // branches below receive this same object.
            Utility.Standard.Vo.Enterprise.PaymentCollectionVo paymentCollectionVo = paymentCollectionModel.ToPaymentCollectionVo();
            // Kept apart from the session value so that REFRESH reloads the cart the form posted.
            int cartIdFromModel = paymentCollectionModel.CartId;
            // The session cart id is filled only when it is empty, so a non-zero session cart
            // wins. Example: session 0 and form 57 gives session 57; session 12 and form 57 leaves
            // 12.
            if (webContext.CartId == 0 && paymentCollectionModel.CartId != 0)
            {
                webContext.CartId = paymentCollectionModel.CartId;
            }

            if (IsPostBack)
            {
                switch (paymentCollectionModel.form_button_Name)
                {
                    // SUBMIT and both card-result buttons do nothing here, so they return a null
                    // result.
                    case Utility.Core.Util.Buttons.SUBMIT:
                        break;
                    case Utility.Core.Util.Buttons.CREDITCARD_SUCCESS:
                        break;
                    case Utility.Core.Util.Buttons.CREDITCARD_FAILED:
                        break;
                    // Rebuilds the dropdowns and reruns the pay-type passes before proceeding. The
                    // USD pass takes the first posted row's PayType as the selected type, so a
                    // non-null list needs at least one row.
                    case Utility.Core.Util.Buttons.TAKEPAYMENT:
                        bindDropdown(paymentCollectionModel);
                        forPrinters(paymentCollectionModel);
                        if (paymentCollectionModel.paymentVos != null)
                        {
                            List<Utility.Standard.Vo.Enterprise.PaymentVo> paymentVos = paymentCollectionModel.paymentVos.Select(a => a.ToPaymentVo()).ToList();
                            _paymentQueryService.setAllPayTypesUs(paymentVos, paymentCollectionVo, webContext.ToSessionContext(), "USD", false, paymentCollectionModel.paymentVos[0].PayType);
                        }
                        // The CAD pass runs only for a Canadian jurisdiction with CAD rows posted.
                        // It reads its rows from the vo but takes the selected pay type from the
                        // model's first CAD row.
                        if (paymentCollectionModel.paymentVosCAD != null && Constants.IsCanadianJurisdiction)
                            _paymentQueryService.setAllPayTypesUs(paymentCollectionVo.paymentVosCAD, paymentCollectionVo, webContext.ToSessionContext(), "CAD", false, paymentCollectionModel.paymentVosCAD[0].PayType);
                        // Runs after both passes, so the model reflects the vo as it stands once
                        // they finish.
                        paymentCollectionModel.setModelFromVo(paymentCollectionModel, paymentCollectionVo);
                        retActionResult = paymentCollecton_Proceed(paymentCollectionModel);
                        break;
                    case Utility.Core.Util.Buttons.QUIT:
                        // Errors are cleared first, and session activity is updated before Quit
                        // builds the result.
                        if (webContext.AppErrors != null)
                            webContext.AppErrors.Clear();
                        udpateSessionActivityOnQuit();
                        retActionResult = Quit();
                        break;
                    case Utility.Core.Util.Buttons.REFRESH:
                        // Reloads the cart id from the posted model rather than the session cart
                        // id.
                        retActionResult = pageRefresh(cartIdFromModel, false);
                        break;
                    case Utility.Core.Util.Buttons.TRANSACTION_SELECTION:
                        retActionResult = PaymentCollection_TransactionSelection(incommingFormCollection);
                        break;
                    // The card button and all pay-type selection buttons share one path. It clears
                    // the errors, runs the same pay-type passes as TAKEPAYMENT, and lets the card
                    // payment step build the result.
                    case Utility.Core.Util.Buttons.CREDITCARD:
                    case Utility.Core.Util.Buttons.PAYTYPE_DROPDOWN_SELECTION:
                    case Utility.Core.Util.Buttons.PAYTYPE_IMAGE_ITEM_SELECTION:
                    case Utility.Core.Util.Buttons.PAYTYPE_IMAGE_NODEFAULT_SELECTION:
                        webContext.AppErrors.Clear();
                        bindDropdown(paymentCollectionModel);
                        forPrinters(paymentCollectionModel);
                        if (paymentCollectionModel.paymentVos != null)
                        {
                            List<Utility.Standard.Vo.Enterprise.PaymentVo> paymentVos = paymentCollectionModel.paymentVos.Select(a => a.ToPaymentVo()).ToList();
                            _paymentQueryService.setAllPayTypesUs(paymentVos, paymentCollectionVo, webContext.ToSessionContext(), "USD", false, paymentCollectionModel.paymentVos[0].PayType);
                        }
                        if (paymentCollectionModel.paymentVosCAD != null && Constants.IsCanadianJurisdiction)
                            _paymentQueryService.setAllPayTypesUs(paymentCollectionVo.paymentVosCAD, paymentCollectionVo, webContext.ToSessionContext(), "CAD", false, paymentCollectionModel.paymentVosCAD[0].PayType);
                        paymentCollectionModel.setModelFromVo(paymentCollectionModel, paymentCollectionVo);
                        retActionResult = paymentCollecton_CreditCardPayment(paymentCollectionModel);
                        break;
                    // Runs after a card swipe finishes. ModelState is cleared because HTML helpers
                    // prefer ModelState entries; without this, the posted values would be rendered
                    // instead of the recalculated model.
                    case Utility.Core.Util.Buttons.PAYTYPE_IMAGE_ITEMSELECTION_SWIPCARD_DONE:
                        logger.info("PaymentCollectionController.handlePaymentCollectionDetail => case SwipeCardDone called");
                        ModelState.Clear();
                        bindDropdown(paymentCollectionModel);
                        forPrinters(paymentCollectionModel);
                        if (paymentCollectionModel.paymentVos != null)
                        {
                            List<Utility.Standard.Vo.Enterprise.PaymentVo> paymentVos = paymentCollectionModel.paymentVos.Select(a => a.ToPaymentVo()).ToList();
                            _paymentQueryService.setAllPayTypesUs(paymentVos, paymentCollectionVo, webContext.ToSessionContext(), "USD", false, paymentCollectionModel.paymentVos[0].PayType);
                        }
                        if (paymentCollectionModel.paymentVosCAD != null && Constants.IsCanadianJurisdiction)
                            _paymentQueryService.setAllPayTypesUs(paymentCollectionVo.paymentVosCAD, paymentCollectionVo, webContext.ToSessionContext(), "CAD", false, paymentCollectionModel.paymentVosCAD[0].PayType);
                        paymentCollectionModel.setModelFromVo(paymentCollectionModel, paymentCollectionVo);
                        Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();
                        // Loads the web pay record for the session's web pay ids and the invoices
                        // of the session cart.
                        Utility.Standard.Dto.Enterprise.MvWebPayDto mvWebPayDto = _paymentQueryService.getMvWebPayDto(webContext.WebPayIds);
                        List<Utility.Standard.Dto.Enterprise.EntInvoiceDto> entInvoiceDtos = _paymentQueryService.getMvInvoiceDtosGivenCartId(webContext.CartId, webContext.ToSessionContext());
                        // Resets the card/e-check flag so the reloaded page does not treat the
                        // click as still pending.
                        paymentCollectionModel.IsCCOrECheckClicked = "N";
                        // If extraction finds errors, they are copied into ModelState and the
                        // detail view is shown again. Otherwise the page reloads through
                        // paymentCollectionOnPageLoad with the web-user-payment flag false.
                        if (Constants.AppUtil.extractErrors(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, ModelState);
                            retActionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), paymentCollectionModel);
                        }
                        else
                        {
                            retActionResult = paymentCollectionOnPageLoad(paymentCollectionModel, false);
                        }
                        break;
                    // Reloads the session cart id, not the posted one, and passes true for
                    // isFromUpdateWebUserPayment.
                    case Utility.Core.Util.Buttons.UPDATE_PAY_PLAN:
                        retActionResult = pageRefresh(webContext.CartId, true);
                        break;
                    default:
                        // An unknown button redisplays the detail view with the bound model.
                        retActionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), paymentCollectionModel);
                        break;
                }
                return retActionResult;
            }
            else
            {
                // A first, non-postback visit resets the page through pageRefresh with cart id 0,
                // so no form values are used.
                retActionResult = pageRefresh(0, false);
                return retActionResult;
            }
        }

        /// <summary>
        /// Handles the view page. On postback it binds the form, rebuilds the dropdowns and runs
        /// the pay-type passes with no preselected pay type, then confirms, returns to the detail
        /// page or redisplays the view. A non-postback request returns null.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult handlePaymentCollectionView(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            Microsoft.AspNetCore.Mvc.ActionResult retActionResult = null;
            Utility.Core.Models.PaymentCollectionModel paymentCollectionModel = new Utility.Core.Models.PaymentCollectionModel();
            TryUpdateModelAsync(paymentCollectionModel).Wait();

            if (IsPostBack)
            {
                bindDropdown(paymentCollectionModel);
                forPrinters(paymentCollectionModel);
                // Rows are converted to PaymentVo before the USD pass. The pass receives an empty
                // pay type, so it has no selected type.
                List<Utility.Standard.Vo.Enterprise.PaymentVo> paymentVos = paymentCollectionModel.paymentVos.Select(a => a.ToPaymentVo()).ToList();
                Utility.Standard.Vo.Enterprise.PaymentCollectionVo paymentCollectionVo = paymentCollectionModel.ToPaymentCollectionVo();
                _paymentQueryService.setAllPayTypesUs(paymentVos, paymentCollectionVo, webContext.ToSessionContext(), "USD", false, "");

                if (Constants.IsCanadianJurisdiction && paymentCollectionModel.paymentVosCAD != null)
                {
                    // The CAD pass is built from the CAD rows (paymentVosCAD), and no pay type is
                    // preselected.
                    _paymentQueryService.setAllPayTypesUs(paymentCollectionModel.paymentVosCAD.Select(a => a.ToPaymentVo()).ToList(), paymentCollectionVo, webContext.ToSessionContext(), "CAD", false, "");
                }

                // The button is examined only after both currency passes have run.
                switch (paymentCollectionModel.form_button_Name)
                {
                    // Confirmation copies the vo back onto the model and continues through
                    // paymentCollectonView_Proceed.
                    case Utility.Core.Util.Buttons.PAYMENT_CONFIRM:
                        paymentCollectionModel.setModelFromVo(paymentCollectionModel, paymentCollectionVo);
                        retActionResult = paymentCollectonView_Proceed(paymentCollectionModel);
                        break;
                    case Utility.Core.Util.Buttons.SUBMIT:
                        paymentCollectionModel.setModelFromVo(paymentCollectionModel, paymentCollectionVo);
                        // Populates the email and fax details for the detail page.
                        setFleetEmailAndFaxNo(paymentCollectionModel, null);
                        // SUBMIT renders the detail view name with this model, returning the user
                        // from the view page to the detail page.
                        retActionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_DETAIL.ToString(), paymentCollectionModel);
                        break;
                    default:
                        // Any other button redisplays the view page with the bound model.
                        retActionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.PAYMENT_COLLECTION_VIEW.ToString(), paymentCollectionModel);
                        break;
                }
            }
            return retActionResult;
        }

        /// <summary>
        /// On quit, walks each invoice linked to the session's cart. For each one, it asks the
        /// session-activity command service to check and update the status of that invoice's
        /// session for the current user. The walk stops at the first missing piece: no positive
        /// cart id, no cart record, no invoice links or no invoice details. So quitting without a
        /// cart changes nothing.
        /// </summary>
        public void udpateSessionActivityOnQuit()
        {
            if (webContext.CartId > 0)
            {
                Utility.Standard.Dto.Enterprise.MvCartDto mvCartDto = _CartQueryService.getMvCartDto(webContext.CartId);
                if (mvCartDto != null)
                {
                    // Looks up the links by the cart's id, passing 0 as the invoice id.
                    List<Utility.Standard.Dto.Enterprise.MvCartInvPayDto> mvCartInvPayDtos = _CartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(mvCartDto.CartId, 0);
                    if (mvCartInvPayDtos != null && mvCartInvPayDtos.Count > 0)
                    {
                        foreach (var mvCartInvPayDto in mvCartInvPayDtos)
                        {
                            Utility.Standard.Dto.Enterprise.EntInvoiceDto invoiceDetails = _EntInvoiceQueryService.fetchInvDtls(mvCartInvPayDto.InvId);
                            if (invoiceDetails != null)
                            {
                                // Makes one call per linked invoice, so two invoices with the same
                                // session number lead to two calls for that session.
                                _mcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(invoiceDetails.SessionNbr,
                                 webContext.UserId, false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Requests a payment token from the WEBPAY interface through the UIC connector and stores
        /// it on the web pay record. On success it saves the token with the record's current status
        /// and returns the token. On failure it returns an empty string; if the record has no Auth
        /// value, it also copies the connector errors into errors and saves the record with status
        /// D. Any exception is logged as fatal and rethrown.
        /// </summary>
        private string getToken(Utility.Core.Util.WebSessionContext webContext, List<Utility.Standard.Dto.Enterprise.EntInvoiceDto> entInvoiceDtos, Utility.Standard.Dto.Enterprise.MvWebPayDto mvWebPayDto, Utility.Standard.Util.AppErrors errors)
        {
            logger.info("Entering into MIWebPaymentServiceImpl.getToken()");
            string token = string.Empty;
            Utility.Standard.Dto.UIC.UICOutput output = null;

            try
            {
                Utility.Standard.Dto.UIC.WebPay.GetTokenRequestDto inputDto = new Utility.Standard.Dto.UIC.WebPay.GetTokenRequestDto();
                inputDto.EntInvoiceDtos = entInvoiceDtos;
                inputDto.WebPayDto = mvWebPayDto;
                inputDto.Context = webContext.ToSessionContext();

                // The account number comes from the first invoice, so entInvoiceDtos must not be
                // empty; an empty list throws inside the try, which logs the exception and
                // rethrows it.
                int accountNumber = entInvoiceDtos[0].AccountNo;

                // The client details and addresses are both looked up by that account number and
                // sent with the request.
                Utility.Standard.Dto.Enterprise.EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(accountNumber);
                List<Utility.Standard.Dto.Enterprise.EntClientAddressDto> entClientAddrDtolist = _entClientQueryService.getAddrByCAN(accountNumber);

                inputDto.ClientDto = entClientDto;
                inputDto.ClientAddressDtos = entClientAddrDtolist;

                Utility.Standard.Dto.UIC.UICInput input = new Utility.Standard.Dto.UIC.UICInput();
                input.ParameterDto = inputDto;
                // The interface and operation names choose which connector call runs; changing
                // either changes the remote operation.
                input.InterfaceName = "WEBPAY";
                input.OperationName = "GetWebPayToken";
                input.UNAME = webContext.UserId;
                input.Enitity = Utility.Standard.Util.Constants.Entity.PAYMENT;

                output = _iUICConnectorQueryService.execute(input, webContext.ToSessionContext());

                // Success needs all three: an output, no extracted errors and a response. The
                // response is cast to GetTokenResponseDto, so any other response type throws
                // InvalidCastException here.
                if ((output != null) && (Constants.AppUtil.extractErrors(output.AppErrors) == null) && (output.ResponseDto != null))
                {
                    Utility.Standard.Dto.UIC.WebPay.GetTokenResponseDto responseDto = (Utility.Standard.Dto.UIC.WebPay.GetTokenResponseDto)output.ResponseDto;
                    token = responseDto.Token;
                    mvWebPayDto.Token = token;
                    // Saves the record with its status unchanged; only the token differs.
                    _webPaymentCommandService.UpdateWebPaymentDto(mvWebPayDto, mvWebPayDto.PayStatInd, webContext.ToSessionContext(), false);
                }
                else
                {
                    // If Auth already holds a value, a failed request leaves both the record and
                    // errors as they were.
                    if (Utility.Standard.Util.StringUtil.isEmptyTrim(mvWebPayDto.Auth))
                    {
                        // If output itself is null, there are no errors to copy.
                        if (output != null)
                            errors.addAppErrors(output.AppErrors);
                        mvWebPayDto.PayStatInd = "D";
                        _webPaymentCommandService.UpdateWebPaymentDto(mvWebPayDto, mvWebPayDto.PayStatInd, webContext.ToSessionContext(), false);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in MIWebPaymentServiceImpl.getToken():" + ex.Message, ex);
                // A bare throw keeps the original stack trace for the caller.
                throw;
            }
            logger.info("Exiting from MIWebPaymentServiceImpl.getToken()");
            return token;
        }

        /// <summary>
        /// Builds a fresh model with every USD and CAD total, change, balance, overpayment and net
        /// amount set to zero. It attaches the given cart id, loads message ENTPAY142 and the
        /// dropdowns, and hands the model to paymentCollectionOnPageLoad with the web-user-payment
        /// flag. The defaults are cart 0 and false.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult pageRefresh(int CartId = 0, bool isFromUpdateWebUserPayment = false)
        {

            Utility.Core.Models.PaymentCollectionModel paymentCollectionModel = new Utility.Core.Models.PaymentCollectionModel();
            // Cleared so that the zeroed values, not those posted with the request, are rendered.
            ModelState.Clear();
            paymentCollectionModel.addToCartInvoiceNbr = string.Empty;
            paymentCollectionModel.addToCartInvoiceNbrFromView = string.Empty;
            paymentCollectionModel.totalAmount = (decimal?)0.00m;//US
            paymentCollectionModel.changeAmount = "0.00";
            paymentCollectionModel.remainingBalance = (decimal?)0.00m;
            paymentCollectionModel.overPaymentAmount = "0.00";
            paymentCollectionModel.netAmountPaid = (decimal?)0.00m;
            paymentCollectionModel.totalAmountCAD = (decimal?)0.00m;//US
            paymentCollectionModel.changeAmountCAD = "0.00";
            paymentCollectionModel.remainingBalanceCAD = (decimal?)0.00m;
            paymentCollectionModel.overPaymentCAD = "0.00";
            paymentCollectionModel.netAmountPaidCAD = (decimal?)0.00m;
            // The cart id is applied only when the fresh model has none and a non-zero id was
            // passed. pageRefresh(0) leaves the cart id as the model was created.
            if (paymentCollectionModel.CartId == 0 && CartId != 0)
            {
                paymentCollectionModel.CartId = CartId;
            }

            // The page message text comes from the application messages under ENTPAY142.
            paymentCollectionModel.JQMessage = Constants.UtilSettings.ApplicationMessages("ENTPAY142").Message;
            bindDropdown(paymentCollectionModel);
            forPrinters(paymentCollectionModel);
            return paymentCollectionOnPageLoad(paymentCollectionModel, isFromUpdateWebUserPayment);
        }

        /// <summary>
        /// Leaves the payment page for cart payment. It clears the direct-payment marker on the
        /// session, then redirects to ProcessRequest of the CartPayment controller with the
        /// CART_PAYMENT display page.
        /// </summary>
        private Microsoft.AspNetCore.Mvc.ActionResult PaymentCollection_TransactionSelection(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection)
        {
            Microsoft.AspNetCore.Mvc.ActionResult actionResult = null;
            webContext.IsDirectPayment = string.Empty;
            actionResult = this.RedirectToAction("ProcessRequest",
            "CartPayment",
            new
            {
                displayPage = ControllerConstants.DisplayPage.CART_PAYMENT
            });
            return actionResult;
        }

        /// <summary>
        /// Builds the delivery-mode dropdown from code table DELTYPE in the user's language and
        /// picks a default. Code P is removed for everyone, external users keep only D and E, and
        /// then M (email with PDF) is added. Example: a table with D, E, P, X gives D, E, X, M for
        /// an internal user and D, E, M for an external one.
        /// </summary>
        private void bindDropdown(Utility.Core.Models.PaymentCollectionModel payCollModel)
        {
            var deliveryTypedict = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            deliveryTypedict = deliveryTypedict.Where(a => !Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "P" })).ToDictionary(a => a.Key, a => a.Value);

            if (!webContext.IsInternal)
            {
                deliveryTypedict = deliveryTypedict.Where(a => Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(a.Key, new string[] { "D", "E" })).ToDictionary(a => a.Key, a => a.Value);
            }

            // Dictionary.Add throws on a duplicate key, so for internal users the code table must
            // not contain M; the filter already removes it for external users.
            deliveryTypedict.Add("M", Utility.Standard.Resources.AppResources.EmailWithPdf);

            payCollModel.OutputModeddl = Utility.Core.Extensions.SelectListItemExtensions.ToSelectListItems(Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(deliveryTypedict, false, ""));

            // The MO rule uses isBlank, so a blank selection becomes E there. The fallback below
            // replaces only null: D for internal users, M for external ones. A posted selection is
            // kept.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO") && Utility.Standard.Util.StringUtil.isBlank(payCollModel.outPutModelSelect))
            {
                payCollModel.outPutModelSelect = "E";
            }


            if (payCollModel.outPutModelSelect == null)
            {
                if (webContext.IsInternal)
                {
                    payCollModel.outPutModelSelect = "D";
                }
                else
                {
                    payCollModel.outPutModelSelect = "M";
                }
            }
        }

        /// <summary>
        /// Builds the printer dropdown from the comma-separated default printers for the session
        /// location, with each name as both key and value. The indexer assignment collapses
        /// repeats, so "P1,P2,P1" yields P1 and P2. Names are not trimmed, so "P1, P2" yields P1
        /// and " P2".
        /// </summary>
        private void forPrinters(Utility.Core.Models.PaymentCollectionModel payCollModel)
        {
            List<String> printers = new List<string>();
            Dictionary<string, string> printerForPayment = new Dictionary<string, string>();

            printers.AddRange(_ServiceUtil.DefaultPrinters(webContext.LocId).Split(',').ToList());
            foreach (var item in printers)
            {
                printerForPayment[item] = item;
            }

            payCollModel.printddl = Utility.Core.Extensions.SelectListItemExtensions.ToSelectListItems(Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithOutCode(printerForPayment, false, ""));

        }
    }
}
