/*
 * Handles the posted form requests for the cash drawer pages: initialization, hold and maintain,
 * the transaction report and inquiry, and vehicle detail. ProcessRequest maps the page identifier
 * to one handler. Each handler builds its page's view model, fills it synchronously from the
 * request, and then takes one of two paths. On a postback it dispatches on form_button_Name to a
 * worker method; on a first load it renders the starting page, in some cases driven by query
 * string values. Injected services and the logger are held in readonly fields, and any page or
 * button with no matching case yields a null result.
 */
using EntServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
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
using System.Linq;
using System.Security.Claims;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Core.Models.CashDrawer;
using Utility.Core.MVC;
using Utility.Core.Util;

using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
using Constants = Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("CashDrawerViewVehicleDetail,CashDrawerTransReport")]
    public partial class CashDrawerController : BaseController
    {
        /// <summary>
        /// Every service below is set once in the constructor and is readonly, so a controller
        /// instance keeps the same service objects for its whole life.
        /// </summary>
        private readonly EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService _entClientQueryService;
        private readonly EntServiceLayer.Standard.Service.IQuery.ICashDrawerQueryService _cashDrawerQueryService;
        private readonly EntServiceLayer.Standard.Service.ICommand.ICashDrawerCommandService _cashDrawerCommandService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _paymentQueryService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IBusinessDayQueryService _businessDayQueryService;
        private readonly ActivityLog _ActivityLog;
        private readonly EntServiceLayer.Standard.Util.EntGenerateReport _EntGenerateReport;
        private readonly GenServiceLayer.Standard.Util.ServiceUtil _ServiceUtil;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvCartSrvcFeeQueryService _mvCartSrvcFeeQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _CommentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICommentQueryService _CommentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _CartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdAppQueryService _cdAppQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService _PermitSuppQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService _ooPostPaymentQueryService;
        private readonly GenOutbound.Standard.Service.ICommand.IFTAXCommandService _iFTAXCommandService;
        private readonly GenOutbound.Standard.Service.IQuery.IIFTAQueryServices _iIFTAQueryServices;
        private readonly GenOutbound.Standard.Service.IQuery.IFTAXQueryService _iFTAXQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService _iMvUserSecurityQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        /// <summary>
        /// An HtmlHelper typed to PushCloseCashDrawerVM, injected through the constructor and held
        /// for the life of the controller.
        /// </summary>
        private readonly HtmlHelper<PushCloseCashDrawerVM> _PushCloseCashDrawerVM;
        private readonly EntServiceLayer.Standard.Service.ICommand.IBusinessDayCommandService _businessDayCommandService;

        /// <summary>
        /// Each controller instance creates its own logger, tagged with CashDrawerController, and
        /// every handler writes its entry, exit and button-click messages through it.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(CashDrawerController));

        /// <summary>
        /// The base class receives the MVC rendering services, the settings, the HTTP and action
        /// context accessors and the session-activity command service. The remaining services are
        /// stored in fields for the handlers.
        /// </summary>
        public CashDrawerController(EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService iEntClientQueryService,
            EntServiceLayer.Standard.Service.IQuery.ICashDrawerQueryService cashDrawerQueryService,
            EntServiceLayer.Standard.Service.ICommand.ICashDrawerCommandService cashDrawerCommandService,
            EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService,
            EntServiceLayer.Standard.Service.IQuery.IBusinessDayQueryService businessDayQueryService,
            GenServiceLayer.Standard.Util.ActivityLog activityLog,
            EntServiceLayer.Standard.Util.EntGenerateReport entGenerateReport, ServiceUtil serviceUtil, GenServiceLayer.Standard.Service.ICommand.ICommentCommandService commentCommandService, GenServiceLayer.Standard.Service.IQuery.ICommentQueryService commentQueryService, GenServiceLayer.Standard.Service.IQuery.ICartQueryService cartQueryService, GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService mcsSessionActivityCommandService, GenServiceLayer.Standard.Service.IQuery.IMvCartSrvcFeeQueryService mvCartSrvcFeeQueryService, GenServiceLayer.Standard.Service.IQuery.ICdAppQueryService cdAppQueryService, GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService, GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService entInvoiceQueryService, GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService cdLocationQueryService, GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService permitSuppQueryService, GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService correspondenceQueryService, GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService correspondenceCommandService, EntUICOutbound.Standard.Service.IQuery.IIRPPostPaymentQueryService irpPostPaymentQueryService, EntUICOutbound.Standard.Service.IQuery.IIRPCancelPaymentQueryService irpCancelPaymentQueryService, EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService, EntUICOutbound.Standard.Service.IQuery.IOOPostPaymentQueryService ooPostPaymentQueryService, GenOutbound.Standard.Service.ICommand.IFTAXCommandService iFTAXCommandService, GenOutbound.Standard.Service.IQuery.IIFTAQueryServices iIFTAQueryServices, GenOutbound.Standard.Service.IQuery.IFTAXQueryService iFTAXQueryService, GenServiceLayer.Standard.Service.IQuery.IMvUserSecurityQueryService iMvUserSecurityQueryService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, Utility.Core.Interface.ICoreUtil coreUtil, HtmlHelper<PushCloseCashDrawerVM> pushCloseCashDrawerVM, IWebHostEnvironment webHostEnvironment, EntServiceLayer.Standard.Service.ICommand.IBusinessDayCommandService businessDayCommandService) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            // The assignments have no ordering dependency; each one copies a single constructor
            // argument into its matching field.
            _iFTAXQueryService = iFTAXQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iFTAXCommandService = iFTAXCommandService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _entClientQueryService = iEntClientQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _cashDrawerCommandService = cashDrawerCommandService;
            _paymentQueryService = paymentQueryService;
            _businessDayQueryService = businessDayQueryService;
            _ActivityLog = activityLog;
            _EntGenerateReport = entGenerateReport;
            _ServiceUtil = serviceUtil;
            _mvCartSrvcFeeQueryService = mvCartSrvcFeeQueryService;
            _CommentCommandService = commentCommandService;
            _CommentQueryService = commentQueryService;
            _CartQueryService = cartQueryService;
            _cdAppQueryService = cdAppQueryService;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _irpQueryService = irpQueryService;
            _ooPostPaymentQueryService = ooPostPaymentQueryService;
            _iMvUserSecurityQueryService = iMvUserSecurityQueryService;
            _businessDayCommandService = businessDayCommandService;
            _CoreUtil = coreUtil;
            _PushCloseCashDrawerVM = pushCloseCashDrawerVM;
        }
        #region CodeReEngendering 
        /// <summary>
        /// Returns the controller's route name, which is the class name without the "Controller"
        /// suffix.
        /// </summary>
        public static string ControllerName
        {
            get { return "CashDrawer"; }
        }
        /// <summary>
        /// The single entry point for these pages. The filter is resolved from dependency injection
        /// through ServiceFilter before this method runs. The displayPage value selects a private
        /// handler, and each handler reads the request itself; incommingFormCollection is only
        /// passed along.
        /// </summary>
        [ServiceFilter(typeof(ActionFilters.OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            // Stays null when displayPage matches none of the cases below, so such a page gets a
            // null ActionResult back.
            ActionResult result = null;

            switch (displayPage)
            {
                case DisplayPage.CashDrawerInitialization:
                    result = HandleInitializeCashDrawer(incommingFormCollection);
                    break;
                case DisplayPage.CashDrawerInitializationView:
                    result = HandleInitializeCashDrawerView(incommingFormCollection);
                    break;
                case DisplayPage.Hold_MaintainCashDrawer:
                    result = HandleCashDrawerHold_Maintain(incommingFormCollection); break;
                case DisplayPage.Hold_MaintainCashDrawerView:
                    result = HandleCashDrawerHold_MaintainView(incommingFormCollection); break;
                // The popup variants of hold/maintain share the handlers of the full-page
                // variants, so both behave the same for every button.
                case DisplayPage.Hold_MaintainCashDrawerPopUp:
                    result = HandleCashDrawerHold_Maintain(incommingFormCollection); break;
                case DisplayPage.Hold_MaintainCashDrawerViewPopUp:
                    result = HandleCashDrawerHold_MaintainView(incommingFormCollection); break;
                case DisplayPage.CashDrawerTransReport:
                    result = HandleCashDrawerTransReport(incommingFormCollection); break;
                // Both inquiry page identifiers fall through to one handler and share its button
                // switch.
                case DisplayPage.CashDrawerTransInquiry:
                case DisplayPage.TransactionInquiry: // the page the compiled TransactionInquiry view posts (its search)
                    result = HandleCashDrawerTransInquiry(incommingFormCollection); break;
                case DisplayPage.CashDrawerViewVehicleDetail:
                    result = HandleCashDrawerViewVehicleDetail(incommingFormCollection); break;

                case DisplayPage.ReconcileCashDrawerSearch:
                    result = HandleReconcileCashDrawerSearch(incommingFormCollection); break;
                case DisplayPage.ReconcileCashDrawer:
                    result = HandleReconcileCashDrawer(incommingFormCollection); break;
                case DisplayPage.ReconcileCashDrawerView:
                    result = HandleReconcileCashDrawerView(incommingFormCollection); break;

                case DisplayPage.CashDrawerInquiry:
                    result = HandleCashDrawerInquiry(incommingFormCollection); break;
                case DisplayPage.CashDrawerInquiryView:
                    result = HandleCashDrawerInquiryView(incommingFormCollection); break;
                case DisplayPage.ReconcileInquiryView:
                    result = HandleReconcileInquiryView(incommingFormCollection); break;

                case DisplayPage.CashDrawerDeposit:
                    result = HandleDepositCashDrawer(incommingFormCollection); break;
                // Both deposit-view page identifiers fall through to the same handler.
                case DisplayPage.CashDrawerDepositView:
                case DisplayPage.DepositCashDrawerView: // the page the compiled DepositCashDrawerView posts
                    result = HandleDepositCashDrawerView(incommingFormCollection); break;
                case DisplayPage.AdjustDepositCashDrawer:
                    result = HandleAdjustDepositCashDrawer(incommingFormCollection); break;
                case DisplayPage.DepositSearch:
                    result = HandleDepositSearch(incommingFormCollection); break;
                case DisplayPage.PushCashDrawerToParent:
                    result = HandlePushCashDrawerToParent(incommingFormCollection); break;
            }//switch

            // Returns whichever handler result was chosen, or null for an unlisted page.
            return result;
        }
        #endregion

        #region Initialize CashDrawer
        /// <summary>
        /// Marked NonAction so routing never exposes it as an endpoint; it is reached only through
        /// ProcessRequest.
        /// </summary>
        [NonAction]
        private ActionResult HandleInitializeCashDrawer(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleInitializeCashDrawer()");
            CashDrawerVM cashDrawerVM = new CashDrawerVM();
            // Wait() blocks until model binding finishes, so the view model is fully populated
            // before anything reads form_button_Name.
            TryUpdateModelAsync(cashDrawerVM).Wait();
            // fillDropdown runs before the postback check, so it applies on first load and on
            // every button, including buttons that produce no result.
            fillDropdown(cashDrawerVM);
            ActionResult result = null;
            if (IsPostBack)
            {
                // Only Proceed, Refresh and Quit assign a result here. Any other button value, or
                // a null one, leaves result null.
                switch (cashDrawerVM.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        logger.info("HandleInitializeCashDrawer(), Button Clicked= Proceed");

                        // Proceed receives both the raw form collection and the bound view model,
                        // so it can read posted fields that the model does not bind.
                        result = CashDrawerProceed(incommingFormCollection, cashDrawerVM);

                        break;
                    case Buttons.Btn_Refresh:
                        logger.info("HandleInitializeCashDrawer(), Button Clicked= Refresh");

                        // Refresh calls the same method as a first load (see the else branch),
                        // which rebuilds the page from scratch instead of reusing the posted
                        // values.
                        result = InitializeCashDrawer();
                        break;
                    case Buttons.Btn_Quit:
                        result = Quit();

                        break;
                    case Buttons.Hyperlink_CashDrawerMaintain:
                        {
                            break;
                        }
                    case Buttons.btnSubmit:
                        {
                            break;
                        }
                    case Buttons.searchUser:
                        {
                            break;
                        }
                    case Buttons.btnClose:
                        {
                            break;
                        }
                    case Buttons.cancel:
                        {
                            break;
                        }
                    case Buttons.resetPassword:
                        {
                            break;
                        }

                }
            }
            else
            {
                logger.info("HandleInitializeCashDrawer(), IsPostBack = false");
                // A GET or other non-postback request shows the initialization page.
                result = InitializeCashDrawer();
            }
            logger.info("Exiting HandleInitializeCashDrawer()");
            return result;
        }



        #endregion

        #region InitializeCashDrawerView
        [NonAction]
        private ActionResult HandleInitializeCashDrawerView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleInitializeCashDrawerView()");
            CashDrawerVM cashDrawerVM = new CashDrawerVM();
            TryUpdateModelAsync(cashDrawerVM).Wait();
            fillDropdown(cashDrawerVM);
            // When DenFlag is set, each denomination row computes its own total before any button
            // is handled. The totals are then present whether the user proceeds or goes back.
            if (cashDrawerVM.DenFlag)
            {
                cashDrawerVM.denomination.ForEach(t => t.createDenTotal());
                // The CAD denomination list is totalled only in a Canadian jurisdiction; elsewhere
                // it is left untouched.
                if (Constants.IsCanadianJurisdiction)
                    cashDrawerVM.denominationCAD.ForEach(t => t.createDenTotal());
            }
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (cashDrawerVM.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        logger.info("HandleInitializeCashDrawerView(), Button Clicked= Proceed");
                        // Proceed and Back both receive the form collection and the model with the
                        // denomination totals already computed above.
                        result = CashDrawerViewProceed(incommingFormCollection, cashDrawerVM);

                        break;
                    case Buttons.btnBack:
                        logger.info("HandleInitializeCashDrawerView(), Button Clicked= Back");

                        result = CashDrawerViewBack(incommingFormCollection, cashDrawerVM);
                        break;

                }
            }
            else
            {
                logger.info("HandleInitializeCashDrawerView(), IsPostBack = false");
                // A non-postback request to the view page returns the initialization page, the
                // same result as the initialization handler's first load.
                result = InitializeCashDrawer();
            }
            logger.info("Exiting HandleInitializeCashDrawerView()");
            return result;
        }
        #endregion

        #region CashDrawerHold_Maintain
        [NonAction]
        private ActionResult HandleCashDrawerHold_Maintain(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleCashDrawerHold_Maintain()");
            // Same flow as the initialization handler, but it uses CashDrawerHoldVM. Several of
            // its buttons open sub-steps (check details, select user) instead of finishing.
            CashDrawerHoldVM cashDrawerHoldVM = new CashDrawerHoldVM();
            TryUpdateModelAsync(cashDrawerHoldVM).Wait();
            fillDropdown(cashDrawerHoldVM);
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (cashDrawerHoldVM.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        logger.info("HandleCashDrawerHold_Maintain(), Button Clicked= Proceed");
                        // Unlike the initialization Proceed, this worker gets only the bound
                        // model, not the raw form collection.
                        result = CashDrawerHold_MaintainProceed(cashDrawerHoldVM);

                        break;
                    case Buttons.Btn_Refresh:
                        logger.info("HandleCashDrawerHold_Maintain(), Button Clicked= Refresh");

                        result = Hold_MaintainCashDrawer();
                        break;
                    case Buttons.Btn_Quit:
                        logger.info("HandleCashDrawerHold_Maintain(), Button Clicked= Quit");
                        result = Quit();

                        break;
                    case Buttons.Hyperlink_CashDrawerMaintain:
                        {
                            break;
                        }
                    case Buttons.btnSubmit:
                        {
                            break;
                        }
                    case Buttons.btnCheckDetails:
                        logger.info("HandleCashDrawerHold_Maintain(), Button Clicked= CheckDetails");

                        // Check Details is the only branch here that also passes the raw form
                        // collection.
                        result = CashDrawerHoldMaintain_CheckDetails(incommingFormCollection, cashDrawerHoldVM);
                        break;
                    case Buttons.searchUser:
                        {
                            break;
                        }
                    case Buttons.btnClose:
                        {
                            break;
                        }
                    case Buttons.btnSelect:
                        logger.info("HandleCashDrawerHold_Maintain(), Button Clicked= Select");

                        // Select passes the bound model, which carries the posted selection, to
                        // the user-selection worker.
                        result = CashDrawerPopupbtnSelectUser(cashDrawerHoldVM);
                        break;
                }
            }
            else
            {
                logger.info("HandleCashDrawerHold_Maintain(), IsPostBack = false");

                // A non-postback request shows the hold/maintain page; Refresh above calls the
                // same method.
                result = Hold_MaintainCashDrawer();
            }
            logger.info("Exiting HandleCashDrawerHold_Maintain()");
            return result;
        }
        #endregion

        #region CashDrawerHold_MaintainView
        [NonAction]
        private ActionResult HandleCashDrawerHold_MaintainView(IFormCollection incommingFormCollection)
        {
            logger.info("Entering HandleCashDrawerHold_MaintainView()");
            CashDrawerHoldVM cashDrawerHoldVM = new CashDrawerHoldVM();
            // ModelState is cleared before binding, so entries recorded earlier in this request do
            // not carry into the model state built by the binding below.
            ModelState.Clear();
            TryUpdateModelAsync(cashDrawerHoldVM).Wait();
            fillDropdown(cashDrawerHoldVM);
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (cashDrawerHoldVM.form_button_Name)
                {
                    case Buttons.Btn_Proceed:
                        logger.info("HandleCashDrawerHold_MaintainView(), Button Clicked= Proceed");
                        result = CashDrawerHold_MaintainViewProceed(cashDrawerHoldVM);

                        break;
                    case Buttons.btnBack:
                        logger.info("HandleCashDrawerHold_MaintainView(), Button Clicked= Back");

                        result = CashDrawerHold_MaintainViewBack(cashDrawerHoldVM);
                        break;

                }
            }
            else
            {
                logger.info("HandleCashDrawerHold_MaintainView(), IsPostBack = false");

                // A non-postback request to the view page shows the hold/maintain page rather than
                // a separate view page.
                result = Hold_MaintainCashDrawer();
            }
            logger.info("Exiting HandleCashDrawerHold_MaintainView()");
            return result;
        }
        #endregion

        #region HandleCashDrawerTransReport
        [NonAction]
        private ActionResult HandleCashDrawerTransReport(IFormCollection incommingFormCollection)
        {
            CashDrawerTransReportVM cashDrawerTransReportVM = new CashDrawerTransReportVM();
            ActionResult result = null;
            // The model is bound only inside each branch. A postback binds it just to read the
            // button, and only Quit returns a result.
            if (IsPostBack)
            {
                TryUpdateModelAsync(cashDrawerTransReportVM).Wait(); // the button pressed (unbound, Quit answered nothing)
                switch (cashDrawerTransReportVM.form_button_Name)
                {
                    case Buttons.Btn_Quit:
                        result = Quit();
                        break;

                }
            }
            else
            {
                // The query string is checked in a fixed order: cartId, then Arguments, then
                // TransArguments. If more than one is present, only the first match is used.
                if (Constants.AppUtil.getQueryStringValue("cartId") != null)
                {
                    // The model is bound and ModelState is cleared before the popup is built. HTML
                    // helpers render values taken from ModelState in preference to model
                    // properties, so clearing makes the popup show the values fillCartDetailPopup
                    // sets.
                    TryUpdateModelAsync(cashDrawerTransReportVM).Wait();
                    ModelState.Clear();
                    result = fillCartDetailPopup(cashDrawerTransReportVM);
                }
                else if (Constants.AppUtil.getQueryStringValue("Arguments") != null)
                {
                    //Added for request to show Report from Cash drawer
                    //CartPostId decrypted.
                    string decryptArgu = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("Arguments"));
                    // The Arguments value is passed through getCelticDecrypted, and the result is
                    // handed to the report method.
                    result = CashDrawerTransReport(decryptArgu);
                }
                else if (Constants.AppUtil.getQueryStringValue("TransArguments") != null)
                {
                    // The TransArguments value is passed to the report method as read from the
                    // query string, without the decryption step used for Arguments.
                    string decryptArgu = Constants.AppUtil.getQueryStringValue("TransArguments");
                    result = CashDrawerTransReport(decryptArgu);
                }
            }
            // A first load with none of the three query keys returns null.
            return result;
        }
        #endregion

        #region HandleCashDrawerTransInquiry
        [NonAction]
        private ActionResult HandleCashDrawerTransInquiry(IFormCollection incommingFormCollection)
        {
            TransactionInquiryVM transactionInquiryVM = new TransactionInquiryVM();
            TryUpdateModelAsync(transactionInquiryVM).Wait();
            // The inquiry dropdowns are filled before dispatch, so a first load and every postback
            // branch see them.
            fillDropdown_transactionInq(transactionInquiryVM);
            ActionResult result = null;
            if (IsPostBack)
            {
                switch (transactionInquiryVM.form_button_Name)
                {
                    case Buttons.Btn_Search:
                    // Each action accepts two button names, so either name triggers the same
                    // worker.
                    case Buttons.Search: // the compiled TransactionInquiry page's buttons: Search, ViewVehicleByGL, Reset, ViewReport, Back
                        result = TransactionInquirySearch(incommingFormCollection, transactionInquiryVM);

                        break;
                    case Buttons.btnPayByGL:
                    case Buttons.ViewVehicleByGL:
                        result = TransactionInquiryVehicleByGL(incommingFormCollection, transactionInquiryVM);
                        break;
                    case Buttons.Btn_Refresh:
                    case Buttons.Reset:
                        // Refresh and Reset call the same method as a first load, so they rebuild
                        // the inquiry page.
                        result = transactionInquiry(incommingFormCollection, transactionInquiryVM);
                        break;
                    case Buttons.btn_ViewReport:
                    case Buttons.ViewReport:
                        result = TransactionInquiryViewReport(incommingFormCollection, transactionInquiryVM);
                        break;
                    case Buttons.Btn_Quit:
                    case Buttons.Back:
                        result = Quit();

                        break;
                    case Buttons.ViewPolicy:
                        // Keeps the text before the first '-' in grid_argument. For example,
                        // "1234-A-9" becomes "1234", and a value with no '-' is passed whole.
                        // grid_argument must not be null here, or Split throws.
                        string decryptArgu = transactionInquiryVM.grid_argument.Split('-')[0];
                        result = CashDrawerTransReport(decryptArgu);

                        break;
                }
            }
            else
            {
                result = transactionInquiry(incommingFormCollection, transactionInquiryVM);
            }
            return result;
        }
        #endregion

        #region HandleCashDrawerViewVehicleDetail
        [NonAction]
        private ActionResult HandleCashDrawerViewVehicleDetail(IFormCollection incommingFormCollection)
        {

            logger.info("Entering HandleCashDrawerViewVehicleDetail");

            // Only BaseViewModel is bound here, so this page reads just the shared fields such as
            // form_button_Name and grid_argument.
            BaseViewModel _objBaseViewModel = new BaseViewModel();
            TryUpdateModelAsync(_objBaseViewModel).Wait();
            ActionResult retval = null;

            if (IsPostBack)
            {
                switch (_objBaseViewModel.form_button_Name)
                {
                    case Buttons.btnExcel:
                        // ExportToExcel receives the model bound from this postback, not the one
                        // rendered on first load.
                        retval = ExportToExcel(_objBaseViewModel);
                        break;
                    case Buttons.Btn_Quit:
                        retval = Quit();

                        break;
                }
            }
            else
            {
                logger.info("HandleCashDrawerViewVehicleDetail, IsPostBack = false");
                var queryString = this.Request.QueryString;
                // On first load the Arguments query value is copied into grid_argument as it
                // stands, with no decryption, and the CashDrawerViewVehicleDetail view is rendered
                // with it.
                string argu = Constants.AppUtil.getQueryStringValue("Arguments");
                _objBaseViewModel.grid_argument = argu;
                retval = View("CashDrawerViewVehicleDetail", _objBaseViewModel);
            }

            logger.info("Exiting HandleCashDrawerViewVehicleDetail");

            // On a postback with a button other than Excel or Quit, retval stays null.
            return retval;
        }
        #endregion
    }////end class
}
