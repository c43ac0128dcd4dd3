/*
 * Drives the cart payment screens. An initial page lets the user search invoices and add them to
 * or remove them from a cart, and a final view's Proceed redirects to the payment collection
 * controller. ProcessRequest maps functional codes onto two handlers. Each handler binds a
 * CartPaymentModel from the form and branches on the posted button name, while separate JSON
 * actions fill the data grids from raw form fields. Much state travels on the inherited webContext
 * (CartId, AccountNumber, fleet fields, IrpMessage, IsDirectPayment), which several methods read
 * and overwrite, so their order matters. Checks collect in AppErrors: errors block a step and
 * messages are only shown.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;

using Utility.Core.Models;
using Utility.Standard.Util;
using EntMvc.Core.ActionFilters;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;

using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;

using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using Utility.Core;
using Utility.Core.Interface;
using EntUICOutbound.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.ICommand;
using System.Linq;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

using Utility.Standard.Interface;
using Buttons = Utility.Core.Util.Buttons;
using WebSessionContext = Utility.Core.Util.WebSessionContext;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;
namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// webContext, IsPostBack and Quit are not declared here and come from BaseController. Every
    /// action below reads or changes webContext, so values written by one method are seen by the
    /// methods called after it in the same request.
    /// </summary>
    public class CartPaymentController : BaseController
    {
        #region fields

        private readonly IEntClientQueryService _entClientQueryService;
        private readonly IWebPaymentCommandService _webPaymentCommandService;
        /// <summary>
        /// Gives the controller's route segment as a constant string. It equals the class name
        /// without the Controller suffix, which is how MVC names controllers in routes.
        /// </summary>
        public static string ControllerName { get { return "CartPayment"; } }
        private readonly IUtilityQueryService _utilityQueryService;
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IPaymentCommandService _paymentCommandService;
        /// <summary>
        /// Logger bound to this controller's type. The handlers write an entering line and an
        /// exiting line around their work, and most add the extracted error text on exit, so a
        /// failed step can be traced through the log.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(CartPaymentController));

        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvCartSrvcFeeCommandService _mvCartSrvcFeeCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly IMcsIfWebProcessingQueryService _mcsIfWebProcessingQueryService;
        /// <summary>
        /// Reads carts and their invoice-payment rows; ValidateCartStatus and the add/remove grid
        /// use it to check who added an invoice and what state its cart is in.
        /// </summary>
        private readonly ICartQueryService _CartQueryService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IPermitSuppQueryService _PermitSuppQueryService;

        private readonly IMcsIrWebProcessingQueryService _McsIrWebProcessingQueryService;
        private readonly EntServiceLayer.Standard.Util.MT_Status_Check _mt_Status_Check;
        private readonly IIRPPostPaymentQueryService _irpPostPaymentQueryService;
        private readonly IIRPCancelPaymentQueryService _irpCancelPaymentQueryService;
        private readonly IIRPQueryService _irpQueryService;
        private readonly IOOQueryService _ooQueryService;
        private readonly IOOCommandService _ooCommandService;
        private readonly IWebPaymentQueryService _webPaymentQueryService;
        private readonly IFTAXCommandService _iFTAXCommandService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly IFTAXQueryService _iFTAXQueryService;
        /// <summary>
        /// Copies AppErrors into ModelState for the views and runs DoWebProLogicForIrpOO after each
        /// initial-page result.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Provides getCelticDecrypted and getCelticEncrypted, used on the cartId query value and
        /// the WebPayment redirect flag.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        #endregion fields

        #region construct
        /// <summary>
        /// Every dependency arrives by constructor injection. The session activity command service
        /// is kept in a field here and is also handed to the base constructor, along with the
        /// view-rendering services the base class needs to build results.
        /// </summary>
        public CartPaymentController(
            IEntClientQueryService iEntClientQueryService, IWebPaymentCommandService webPaymentCommandService, IUtilityQueryService utilityQueryService, IPaymentQueryService paymentQueryService,
              IPaymentCommandService paymentCommandService, IMcsSessionActivityCommandService mcsSessionActivityCommandService, IMcsSessionActivityQueryService mcsSessionActivityQueryService,
              IMcsIfWebProcessingQueryService mcsIfWebProcessingQueryService, IMvCartSrvcFeeCommandService mvCartSrvcFeeCommandService,
              ICartQueryService cartQueryService, ICodeTableQueryService codeTableQueryService, IEntInvoiceQueryService entInvoiceQueryService, IPermitSuppQueryService permitSuppQueryService, IMcsIrWebProcessingQueryService mcsIrWebProcessingQueryService,
              EntServiceLayer.Standard.Util.MT_Status_Check mt_Status_Check, IIRPPostPaymentQueryService irpPostPaymentQueryService, IIRPCancelPaymentQueryService irpCancelPaymentQueryService, IIRPQueryService irpQueryService,
              IOOQueryService ooQueryService, IOOCommandService ooCommandService, IWebPaymentQueryService webPaymentQueryService, IFTAXCommandService iFTAXCommandService, IIFTAQueryServices iIFTAQueryServices, IFTAXQueryService iFTAXQueryService, ServiceUtil serviceUtil,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil,IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iFTAXQueryService = iFTAXQueryService;
            _CoreUtil = coreUtil; _ServiceUtil = serviceUtil;
            _iIFTAQueryServices = iIFTAQueryServices;
            _iFTAXCommandService = iFTAXCommandService;
            _McsIrWebProcessingQueryService = mcsIrWebProcessingQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _entClientQueryService = iEntClientQueryService;
            _CartQueryService = cartQueryService;
            _webPaymentCommandService = webPaymentCommandService;
            _utilityQueryService = utilityQueryService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _mcsIfWebProcessingQueryService = mcsIfWebProcessingQueryService;
            _mvCartSrvcFeeCommandService = mvCartSrvcFeeCommandService;
            _irpQueryService = irpQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _mt_Status_Check = mt_Status_Check;
            _irpPostPaymentQueryService = irpPostPaymentQueryService;
            _irpCancelPaymentQueryService = irpCancelPaymentQueryService;
            _ooQueryService = ooQueryService;
            _ooCommandService = ooCommandService;
            _webPaymentQueryService = webPaymentQueryService;
        }
        #endregion construct

        #region methods

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the DI container for each
        /// request, so the filter type must be registered there. btnpay later casts
        /// RouteData.Values["overrideAuthenticatorVM"] and reads IsAuthenticated on it. This
        /// controller never writes that entry, so it has to be present before the Pay branch runs.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        /// <summary>
        /// This is the main process request function which is called for every call to this controller from any context.
        /// 
        /// The subcommands are handled deciding on the displayPage functional code in this function.The functional code is mapped from the request uri.For example if the client requested uri is "CartPayment/Index" then the   functional code for it will be"CART_PAYMENT".
        /// 
        /// </summary>
        /// <param name="incommingFormCollection">Posted form collection</param>
        /// <param name="displayPage">This is the requested functional code</param>
        /// <returns></returns>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Seven functional codes share the initial-page handler and one code reaches the
            // final-view handler. Any other code yields null, and what is rendered then is up to
            // the base class that called this override.
            switch (displayPage)
            {
                // These enum members differ only in casing or underscores but are distinct values.
                // Every spelling a caller may send has to be listed here to reach the cart page.
                case DisplayPage.Cart_Payment:
                // the pages the cart's callers send (miscellaneous fee, IRP permit, payment collection, dashboard)
                case DisplayPage.CSHR_CART_PAYMENT:
                case DisplayPage.CART_PAYMENT:
                case DisplayPage.CartPayment:
                case DisplayPage.Cart_payment:  // 019's payment page hands the supplement's invoice on to the cart under this name
                case DisplayPage.IRPEscrowPrepaidARPayment: // the escrow deposit's invoice (PaymentController.EscrowView_Proceed)
                case DisplayPage.CartPaymentView:           // the bond deposit's invoice (PaymentController BondDepositView's Proceed)
                    {
                        return handleCartPaymentDetail(incommingFormCollection);
                    }
                // Cart_Payment_View is the final payment screen that ViewPageCommon renders. Its
                // name differs from CartPaymentView above only by underscores, yet the two go to
                // different handlers.
                case DisplayPage.Cart_Payment_View:
                    {
                        return handleCartPaymentDetailView(incommingFormCollection);
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// This function handles the main flow of the entire Cart Payment  function offering Initial view, Proceecding, and Final Payment, the function also handeles any Registered and Anonymous user specific functionality in this same controller.
        /// </summary>
        /// <param name="incommingFormCollection">This is the posted form collection</param>
        /// <returns>Returns the transfers flow to the appropriate cart payment initial view when first loaded and also to cart payment final payment view after the user proceeds with the transaction.At any time the transfer is to cart payment view all the models posted is sent back to the initial view, however the final payment view will always get a fresh empty model to add it's data into.</returns>
        [NonAction]
        public ActionResult handleCartPaymentDetail(IFormCollection incommingFormCollection)
        {
            logger.info("Entering handleCartPaymentDetail()");
            ActionResult _ActionRes = null;
            // PayerAccountList is created before binding, so the view has a list to render even
            // when the form posts no entries for it.
            CartPaymentModel cartPaymentModel = new CartPaymentModel();
            cartPaymentModel.PayerAccountList = new List<SelectListItem>();

            // Binds the posted form, route and query values onto the model, blocking on the task
            // to wait for it. The returned bool is ignored, so binding problems surface only
            // through ModelState, which btnpay and cartPaymen_Proceed test.
            TryUpdateModelAsync(cartPaymentModel).Wait();
            // A first load falls to the else branch, which builds a fresh model in
            // cartPaymentSearch and discards whatever was bound above.
            if (IsPostBack)
            {
                #region display page postback

                // form_button_Name carries the button value the view posts; an unknown value
                // re-renders the initial page with the bound model.
                switch (cartPaymentModel.form_button_Name)
                {
                    // Grid binding events leave _ActionRes null, so this handler returns nothing
                    // for them. The grids themselves are filled through the JSON actions
                    // bindGridResult, bindGVAddToCart and bindViewGVAddToCart.
                    case Buttons.EVENT_DATATABLE_BINDING:
                        {
                            break;
                        }
                    // The Search button runs the invoice search validation in cartPaymen_Proceed.
                    // That method re-renders the initial page with the grid enabled; it is not the
                    // final-view Proceed.
                    case Buttons.Search:
                        {
                            //Proceed                           
                            logger.info("handleCartPaymentDetail(), Button Clicked= Search");                           
                            _ActionRes = cartPaymen_Proceed(cartPaymentModel, incommingFormCollection);
                            break;
                        }
                    case Buttons.Quit:
                        {
                            //Quit                        
                            logger.info("handleCartPaymentDetail(), Button Clicked= Quit");
                            _ActionRes = cartPaymen_Quit(cartPaymentModel, incommingFormCollection);
                            break;
                        }
                    case Buttons.Refresh:
                        {
                            //Refresh                        
                            logger.info("handleCartPaymentDetail(), Button Clicked= Refresh");
                            _ActionRes = cartPaymen_Refresh(cartPaymentModel, incommingFormCollection);
                            break;
                        }
                    // Pay validates the cart and payer in btnpay. When nothing blocks, it moves to
                    // the final payment view through ViewPageCommon.
                    case Buttons.Pay:
                        {
                            //Pays   
                            logger.info("handleCartPaymentDetail(), Button Clicked= Pay");
                            _ActionRes = btnpay(cartPaymentModel);
                            break;
                        }
                    // SaveQuit stores the grid's invoices into the session cart and then leaves
                    // through the base Quit.
                    case Buttons.SaveQuit:
                        {
                            //SaveQuit
                            logger.info("handleCartPaymentDetail(), Button Clicked= SaveQuit");
                            _ActionRes = cartPayment_SaveQuit(cartPaymentModel);
                            break;
                        }
                    case Buttons.DATATABLE_BINDING:
                        {
                            //Call this for datatable binbings
                            break;
                        }
                    default:
                        {
                            logger.info("handleCartPaymentDetail(), Default Switch Cash Called");
                            _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
                            break;
                        }
                }
                // Runs after every postback branch, with the model name taken from whichever
                // result was chosen. The first-load path below repeats the same call, so a new
                // branch added here gets it too as long as it assigns _ActionRes.
                _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(_ActionRes), webContext);
                logger.info("Exiting handleCartPaymentDetail() 1");
                return _ActionRes;
                #endregion display page postback
            }
            else
            {
                logger.info("handleCartPaymentDetail(), IsPostBack= False");
                _ActionRes = cartPaymentSearch();
                _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(_ActionRes), webContext);
                logger.info("Exiting handleCartPaymentDetail()");
                return _ActionRes;
            }
        }

        /// <summary>
        /// This function handles the main flow of the entire Cart Payment Final Payment view after the token is recieved, 
        /// </summary>
        /// <param name="incommingFormCollection">This is the posted form collection</param>
        /// <returns>Returns the transfers flow out of the final payment view either back to the initial view, or a to a comformation view to mark the successfull completion of the entire cart function</returns>
        [NonAction]
        public ActionResult handleCartPaymentDetailView(IFormCollection incommingFormCollection)
        {
            // Unlike the initial-page handler, this one has no first-load branch: a non-postback
            // request returns null. Quit here goes straight to the base Quit and does not clear
            // webContext.AppErrors the way cartPaymen_Quit does.
            logger.info("Entering handleCartPaymentDetailView()");
            ActionResult _ActionRes = null;
            CartPaymentModel cartPaymentModel = new CartPaymentModel();
            cartPaymentModel.PayerAccountList = new List<SelectListItem>();

            TryUpdateModelAsync(cartPaymentModel).Wait();
            if (IsPostBack)
            {
                #region display page postback

                switch (cartPaymentModel.form_button_Name)
                {
                    case Buttons.Proceed:
                        {
                            // Proceed re-checks the cart and the payer before redirecting to
                            // payment collection.
                            logger.info("handleCartPaymentDetailView() Button Clicked = Proceed");
                            _ActionRes = CartPaymentView_Proceed(cartPaymentModel);
                            break;
                        }
                    case Buttons.Back:
                        {
                            //this goes back to initial view               
                            logger.info("handleCartPaymentDetailView() Button Clicked = Back");
                            _ActionRes = CartPaymentView_Back(cartPaymentModel, incommingFormCollection);
                            break;
                        }
                    case Buttons.Quit:
                        {
                            _ActionRes = Quit();
                            break;
                        }
                    default:
                        {
                            // An unrecognised button on the final view produces a null result.
                            _ActionRes = null;
                            break;
                        }
                }
                #endregion display page postback
            }
            logger.info("Exiting handleCartPaymentDetailView()");
            return _ActionRes;
        }

        /// <summary>
        /// This function handles the button proceed clicked on in the initial cart pay page, 
        /// </summary>
        /// <param name="cartPaymentModel">This is the posted CartPaymentModel as it came back for the Initial view, it will be sent back as the CartPaymentModel for the display of the final payment view</param>
        /// <returns>Returns the transfers flow to the cart payment view(final payment view)</returns>
        public ActionResult CartPaymentView_Proceed(CartPaymentModel cartPaymentModel)
        {
            // Final-view Proceed. It checks the first invoice's cart status and the payer's
            // supervisor flag. With no errors it hands the grid invoices to gotoPaymentCollection;
            // otherwise it shows the final view again with the errors.
            AppErrors cartPay_Errors = new AppErrors();
            ActionResult _ActionRes = null;
            logger.info("Entering CartPaymentView_Proceed()");
            List<EntInvoiceDto> removedCartInvoiceDtos = new List<EntInvoiceDto>();
            // addToCartInvoiceNbr is the serialized grid string carried between pages;
            // getEntInvDtosFromGrid turns it back into invoice DTOs.
            removedCartInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());
            string cartStatusCodes = string.Empty;
            // Only the first invoice's cart is status-checked here. The grid string must yield at
            // least one invoice, because indexing an empty list throws. Any error
            // ValidateCartStatus finds is added to cartPay_Errors.
            ValidateCartStatus(removedCartInvoiceDtos[0].CartId, removedCartInvoiceDtos[0].InvoiceNo, cartPay_Errors, ref cartStatusCodes);
            // A payer account flagged ContactSupervisorF "Y" blocks payment with GEN1179.
            // Convert.ToInt32 throws a FormatException if payerAccountNo is not numeric.
            if (cartPaymentModel.payerAccountNo != null)
            {
                Utility.Standard.Dto.IRP.AccountDto accountDto = _irpQueryService.getAccountDto(Convert.ToInt32(cartPaymentModel.payerAccountNo));
                if (accountDto != null && StringUtil.equalsIgnoreCase(accountDto.ContactSupervisorF, "Y"))
                {
                    cartPay_Errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1179));
                }
            }
            // When extractErrors returns anything, the user stays on the final view with the
            // errors copied into ModelState; otherwise the cart moves on to payment collection.
            if (Constants.AppUtil.extractErrors(cartPay_Errors) != null)
            {
                _CoreUtil.setModelErrors(cartPay_Errors, ModelState);
                _ActionRes = View(DisplayPage.Cart_Payment_View.ToString(), cartPaymentModel);
            }
            else
            {
                _ActionRes = gotoPaymentCollection(cartPaymentModel, removedCartInvoiceDtos);
            }
            logger.info("Exiting CartPaymentView_Proceed(), error: " + Constants.AppUtil.extractString(cartPay_Errors));
            return _ActionRes;
        }
        /// <summary>
        /// This function goes to the payment collections based on the account number and the list of invoices being paid
        /// </summary>
        /// <param name="cartPaymentModel">This is the posted CartPaymentModel as it came back for the Initial view, it will be sent back as the CartPaymentModel for the display of the final payment view</param>
        /// <param name="removedCartInvoiceDtos"></param>
        /// <returns>Returns the transfers flow to the payment collections function</returns>
        private ActionResult gotoPaymentCollection(CartPaymentModel cartPaymentModel, List<EntInvoiceDto> removedCartInvoiceDtos)
        {
            // Persists the payer, the grid string and the receipt date through saveorUpdateData.
            // When supplement locking is on, it also stamps a session activity lock for each IRP
            // invoice, then redirects to PaymentCollection. It is called from
            // CartPaymentView_Proceed and from the direct-payment path of cartPaymentSearch.
            logger.info("Entering gotoPaymentCollection()");
            ActionResult _ActionRes = null;
            // payerAccountNo must not be null, because ToString is called on it. A null
            // recieptDate is a nullable DateTime and turns into an empty string instead.
            _paymentCommandService.saveorUpdateData(cartPaymentModel.payerAccountNo.ToString(), cartPaymentModel.addToCartInvoiceNbr, cartPaymentModel.recieptDate.ToString(), webContext.ToSessionContext());
            // validateCart reads the lock written here. A session activity with Status "A" whose
            // LastUpdTs plus SupplementLockingDuration minutes has not passed holds off other
            // users, so setting LastUpdTs to now starts a fresh window. Example: with a duration
            // of 20, another user is blocked until 20 minutes after this update.
            if (Constants.isSupplementlockingAllowed && removedCartInvoiceDtos.Count > 0)
            {

                foreach (EntInvoiceDto objEntInvoiceDto in removedCartInvoiceDtos)
                {
                    EntInvoiceDto searchDto = _EntInvoiceQueryService.fetchInvDtls(objEntInvoiceDto.InvoiceNo);
                    if (searchDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(searchDto.ProgramArea, "IRP"))
                        {
                            // The IRP supplement takes precedence. The permit supplement is used
                            // only when no IRP supplement exists for the invoice, and only the
                            // first supplement's session number is consulted.
                            List<SupplementDto> suppList = _irpQueryService.getSupplementByInvoiceNbrs(new List<int> { searchDto.InvoiceNo });
                            PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitDto(searchDto.InvoiceNo);
                            if (suppList != null && suppList.Count > 0)
                            {
                                McsSessionActivityDto SessionActDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(suppList[0].SessionNbr);
                                if (SessionActDto != null)
                                {
                                    // An existing activity row is reopened as active and stamped
                                    // with the current user, time, workstation and office; it is
                                    // not replaced.
                                    SessionActDto.Status = "A";
                                    SessionActDto.LastUpdUserid = webContext.UserId;
                                    SessionActDto.LastUpdTs = DateTime.Now;
                                    SessionActDto.WorkstationId = webContext.IPAddress;
                                    SessionActDto.OfficeId = webContext.OfficeId;
                                    _mcsSessionActivityCommandService.updateMcsSessionActivityDto(SessionActDto);
                                }
                                else
                                {
                                    // When there is no activity row yet, one is created for the
                                    // supplement under the current session context.
                                    _mcsSessionActivityCommandService.addSessionActivityForSupplement(suppList[0], webContext.ToSessionContext(), 0);
                                }
                            }
                            else if (permitSuppDto != null)
                            {
                                McsSessionActivityDto mcsSessionActivityDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(permitSuppDto.SessionNbr);
                                if (mcsSessionActivityDto != null)
                                {
                                    mcsSessionActivityDto.Status = "A";
                                    mcsSessionActivityDto.LastUpdUserid = webContext.UserId;
                                    mcsSessionActivityDto.LastUpdTs = DateTime.Now;
                                    mcsSessionActivityDto.WorkstationId = webContext.IPAddress;
                                    mcsSessionActivityDto.OfficeId = webContext.OfficeId;
                                    _mcsSessionActivityCommandService.updateMcsSessionActivityDto(mcsSessionActivityDto);
                                }
                                else
                                {
                                    _mcsSessionActivityCommandService.addSessionActivityForSupplement(permitSuppDto, webContext.ToSessionContext());
                                }
                            }
                        }
                    }
                }
            }
            logger.info("Exiting gotoPaymentCollection()");
            // The redirect targets PaymentCollection's ProcessRequest with the Payment_Collection
            // code and is returned whatever the lock loop did; _ActionRes and _PayRes hold the
            // same object.
            RedirectToActionResult _PayRes = RedirectToAction("ProcessRequest", "PaymentCollection", new { displayPage = ControllerConstants.DisplayPage.Payment_Collection });
            _ActionRes = _PayRes;
            return _PayRes;
        }

        /// <summary>
        /// This function handles the button Back clicked on in the final payment page, 
        /// </summary>
        /// <param name="model">The CartPaymentModel as it came back initially without any updates</param>
        /// <param name="incommingFormCollection"></param>
        /// <returns>Returns the transfers flow to the initial view, again like the first intitial view</returns>
        public ActionResult CartPaymentView_Back(CartPaymentModel model, IFormCollection incommingFormCollection)
        {
            // model as it was passed on initially with no update
            ModelState.Clear();
          
            // Tag helpers and HTML helpers prefer ModelState values over the model. Without this
            // Clear, the posted final-view values and errors would override what the initial page
            // shows.
            return View(DisplayPage.Cart_Payment.ToString(), model);
        }

        /// <summary>
        /// This function handles the Refresh button in the initial cart pay page which is currently rendered hidden since this is no longer required functionality
        /// </summary>
        /// <param name="model">This is the posted CartPaymentModel as it came back for the Initial view, it will be sent back as the CartPaymentModel for the display of the initial view</param>
        /// <param name="incommingFormCollection"></param>
        /// <returns>Returns the transfers flow to the initial pay page</returns>
        public ActionResult cartPaymen_Refresh(CartPaymentModel model, IFormCollection incommingFormCollection)
        {
            // Both arguments are ignored. The page is rebuilt from scratch as on a first load,
            // including the direct-payment branch when IsDirectPayment is "Y".
            return cartPaymentSearch();
        }

        /// <summary>
        ///This function handles the Quit button in the initial cart pay page
        /// </summary>
        /// <param name="model">This is the posted CartPaymentModel as it came back for the Initial view, it will be sent back as the CartPaymentModel for the display of the initial view</param>
        /// <param name="formCollection"></param>
        ///  <returns>Returns the transfers flow to the Main menu.</returns>
        public ActionResult cartPaymen_Quit(CartPaymentModel model, IFormCollection formCollection)
        {
            // webContext.AppErrors is cleared before leaving. It is the same collection to which
            // gotoPaymentCollectionForSavedCart adds its ENTPAY192 notice.
            if (webContext.AppErrors != null)
                webContext.AppErrors.Clear();
            return Quit();
        }

        /// <summary>
        /// This function handles the SavedQuit button in the initial cart pay page
        /// </summary>
        /// <param name="cartPaymentModel">This is the posted CartPaymentModel as it came back for the Initial view, it will be sent back as the CartPaymentModel for the display of the initial view</param>
        /// <returns>Saves the current cart and goes to the main menu</returns>
        protected ActionResult cartPayment_SaveQuit(CartPaymentModel cartPaymentModel)
        {
            // Saves the invoices in the grid into the session cart and quits. The exception is an
            // external IRP user who still has a web processing row in "PEN" status for one of the
            // supplements; that user gets the initial page back with GEN1418.
            logger.info("Entering cartPayment_SaveQuit()");
            if (webContext.AppErrors != null)
                webContext.AppErrors.Clear();
            AppErrors saveQuitPayment_Errors = new AppErrors();
            ActionResult _ActionRes = null;
            // Only external users get the pending-processing check; internal users skip it.
            if (webContext.IsInternal == false)
            {
                List<EntInvoiceDto> afterRemovalOfInvoice = new List<EntInvoiceDto>();
                afterRemovalOfInvoice = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());
                if (StringUtil.equalsIgnoreCase(webContext.ApplicationType, "IRP"))
                {
                    List<SupplementDto> supplementDtoList = _irpQueryService.getSupplementByInvoiceNbrs(afterRemovalOfInvoice.Select(a => a.InvoiceNo).ToList());
                    foreach (SupplementDto item in supplementDtoList)
                    {
                        // The processing row is looked up by account, fleet expiry year, fleet
                        // number and supplement number for the current user. The first "PEN" row
                        // found ends the loop, so a single GEN1418 is reported.
                        McsIrWebProcessDto webProcessing = _McsIrWebProcessingQueryService.getMcsIrWebProcessDto(item.AccountNbr, item.FltExpCcYy, item.FltNbr, item.SuppNbr, webContext.UserId);
                        if (webProcessing != null)
                        {
                            if (StringUtil.equalsIgnoreCase(webProcessing.StatusInd, "PEN"))
                            {
                                saveQuitPayment_Errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1418));
                                break;
                            }
                        }
                    }
                }
            }
            if (Constants.AppUtil.extractErrors(saveQuitPayment_Errors) == null)
            {
                List<EntInvoiceDto> removedCartInvoiceDtos = new List<EntInvoiceDto>();
                removedCartInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());
                // Invoices are added to webContext.CartId. The grid string is parsed again here
                // because the earlier parse runs only for external users.
                _paymentCommandService.addInvoiceToCart(removedCartInvoiceDtos, webContext.CartId, webContext.ToSessionContext());
                // Count() is the LINQ extension and equals the list's Count. The cart count is
                // written on Constants.UtilSettings.SessionContext, not on webContext.
                Constants.UtilSettings.SessionContext.CartCount = removedCartInvoiceDtos.Count();
                _ActionRes = Quit();
            }
            else
            {
                _CoreUtil.setModelErrors(saveQuitPayment_Errors, ModelState);
                _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
            }

            logger.info("Exiting cartPayment_SaveQuit(), error: " + Constants.AppUtil.extractString(saveQuitPayment_Errors));
            return _ActionRes;
        }

        /// <summary>
        /// This function removes the entered invoice in invoice no textbox which has been validated in the javascript function
        /// </summary>
        /// <param name="removeCartInvoiceDtos"></param>
        /// <param name="remainingCartInvoiceDtos"></param>
        /// <param name="error"></param>
        /// <returns></returns>
        public List<EntInvoiceDto> cartPayment_Remove(List<EntInvoiceDto> removeCartInvoiceDtos, string remainingCartInvoiceDtos, ref AppErrors error)
        {
            // Removes the chosen invoices from the session cart after validation and updates their
            // session activity status. It always returns the invoices parsed from
            // remainingCartInvoiceDtos, so the grid shows the remaining selection whether or not
            // removal succeeded. On success the passed list is emptied.
            List<EntInvoiceDto> updatedCartInvoiceDtoList = new List<EntInvoiceDto>();
            AppErrors orchestratorError = new AppErrors();
            if (removeCartInvoiceDtos.Count == 0)
            {
                // An empty selection is an error, but the method still goes on into
                // validateForCartRemove; the cart status check below is skipped for it.
                error.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY111", new string[] { AppResources.lblTransaction }));
            }
            error.addAppErrors(_paymentQueryService.validateForCartRemove(removeCartInvoiceDtos));
            string cartStatusCodes = string.Empty;
            if (removeCartInvoiceDtos.Count > 0)
            {
                // Only the first invoice's cart and invoice number are passed to
                // ValidateCartStatus.
                ValidateCartStatus(removeCartInvoiceDtos[0].CartId, removeCartInvoiceDtos[0].InvoiceNo, error, ref cartStatusCodes);
            }
            if (Constants.AppUtil.extractErrors(error) != null)
            {
                _CoreUtil.setModelErrors(error, ModelState);
            }
            else
            {
                // The removal reports its own problems into orchestratorError. That collection is
                // kept apart from error so it can be screened before anything is copied over.
                _paymentCommandService.removeInvoiceToCart(removeCartInvoiceDtos, webContext.CartId, webContext.ToSessionContext(), orchestratorError);
                bool haveOrchestratorError = false;
                // getIrpError may return null, which the ?? turns into an empty array. Any message
                // that contains neither GEN1112 nor GEN4112 counts as a failure. Example: a single
                // GEN1112 message leaves haveOrchestratorError false, nothing is copied, and the
                // follow-up steps run.
                foreach (AppError item in orchestratorError.getIrpError() ?? new AppError[0])
                {
                    if (!(item.getMessage().Contains(Constants.ErrorMessages.GEN1112) || item.getMessage().Contains(Constants.ErrorMessages.GEN4112)))
                    {
                        haveOrchestratorError = true;
                    }
                }
                if (haveOrchestratorError)
                    error.addAppErrors(orchestratorError);
                // error was empty on entry to this branch, so after the copy above it can only be
                // non-empty through orchestrator failures. The follow-up steps are skipped just
                // when such a failure was copied and extractErrors reports it.
                if (!(haveOrchestratorError && Constants.AppUtil.extractErrors(error) != null))
                {
                    if (removeCartInvoiceDtos != null && removeCartInvoiceDtos.Count > 0)
                    {
                        foreach (EntInvoiceDto entInvoiceDto in removeCartInvoiceDtos)
                        {
                            var invoice = _EntInvoiceQueryService.fetchInvDtls(entInvoiceDto.InvoiceNo);
                            if (invoice != null)
                            {
                                // The session activity of each removed invoice goes through
                                // checkAndUpdateStatusOnQuit, with false as the last argument.
                                _mcsSessionActivityCommandService.checkAndUpdateStatusOnQuit(invoice.SessionNbr, webContext.UserId, false);
                            }
                        }
                    }
                    int removeCount = 0;
                    // Iterating a ToList copy is required, because removing from the list being
                    // enumerated would throw InvalidOperationException. Afterwards the caller's
                    // list is empty and removeCount equals its former size. Example: 3 removed
                    // invoices give removeCount 3 and one ENTPAY65 notice.
                    foreach (var removedInvoice in removeCartInvoiceDtos.ToList())
                    {
                        removeCartInvoiceDtos.Remove(removedInvoice);
                        removeCount++;
                    }
                    if (removeCount > 0)
                    {
                        // The ENTPAY65 text is taken from ErrorMessages and wrapped in an AppError
                        // built with false and null, unlike the ApplicationMessages calls used
                        // elsewhere.
                        error.addAppError(new Utility.Standard.Util.AppError(Constants.UtilSettings.ErrorMessages("ENTPAY65"), false, null));
                    }
                }
            }
            // Reached on both paths. In getEntInvoiceDtosFrAddRemovePageLoad, the returned list
            // becomes the grid rows.
            updatedCartInvoiceDtoList = _paymentQueryService.getEntInvDtosFromGrid(remainingCartInvoiceDtos, webContext.ToSessionContext());
            return updatedCartInvoiceDtoList;
        }

        /// <summary>
        /// This function validates the entered dates from the datepicker
        /// </summary>
        /// <param name="fromDateField"></param>
        /// <param name="toDateField"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        public AppErrors ValidateFromToDate(string fromDateField, string toDateField,
                                               string fromDate, string toDate)
        {
            // Checks the optional from and to date strings one at a time, then their order. Every
            // problem is added, so both fields can report at once. An input that
            // StringUtil.IsNotNull rejects is skipped.
            AppErrors appErrs = new AppErrors();
            if (StringUtil.IsNotNull(fromDate))
            {
                if (!(StringUtil.isValidDateTime(fromDate)))
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new string[] { fromDateField }));
                }
                else if (!(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(fromDate)) == fromDate))
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new string[] { fromDateField }));
                }
                else if (!(Constants.AppUtil.isDateInRange(fromDate)))
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1228, new string[] { fromDateField, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                }
            }
            if (StringUtil.IsNotNull(toDate))
            {
                if (!(StringUtil.isValidDateTime(toDate)))
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new string[] { toDateField }));
                }
                else if (!(StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(toDate)) == toDate))
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER06", new string[] { toDateField }));
                }
                else if (!(Constants.AppUtil.isDateInRange(toDate)))
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1228, new string[] { toDateField, Constants.UtilSettings.MinYear, Constants.UtilSettings.MaxYear }));
                }
            }
            if (StringUtil.IsNotNull(fromDate) && StringUtil.IsNotNull(toDate))
            {
                // DateTime.Compare is positive when from is later than to; a from date one day
                // after the to date adds ENTUSER11, and equal dates pass. The comparison runs even
                // when one of the strings failed the checks above.
                if (DateTime.Compare(StringUtil.ConvertToDateTime(fromDate), StringUtil.ConvertToDateTime(toDate)) > 0)
                {
                    appErrs.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.UtilSettings.ErrorMessages("ENTUSER11")));
                }
            }
            return appErrs;
        }

        /// <summary>
        /// This function handles the Proceed button in the initial cart pay page
        /// </summary>
        /// <param name="cartPaymentModel">This is the posted CartPaymentModel as it came back for the Initial view</param>
        /// <param name="incommingFormCollection"></param>
        /// <returns>Calls the searching and fills in grid if its there any data or it shows error if theres no data in grid</returns>
        [NonAction]
        public ActionResult cartPaymen_Proceed(CartPaymentModel cartPaymentModel, IFormCollection incommingFormCollection)
        {
            // Validates the search criteria posted from the initial page. When they pass, it sets
            // isDisplayCustGrid, which the view reads to show the result grid. The method always
            // returns the initial page view with the bound model.
            logger.info("Entering cartPaymen_Proceed()");
            AppErrors cartPaymenProceed_Errors = new AppErrors();
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // unparseable text. Reformatting to FullDateFormat lets the round-trip test in
            // ValidateFromToDate compare like with like.
            string invoiceDateFrom = StringUtil.IsNotNull(cartPaymentModel.invDateFrom) ? Convert.ToDateTime(cartPaymentModel.invDateFrom).ToString(Constants.FullDateFormat) : null;
            string invoiceDateTo = StringUtil.IsNotNull(cartPaymentModel.invDateTo) ? Convert.ToDateTime(cartPaymentModel.invDateTo).ToString(Constants.FullDateFormat) : null;
            cartPaymenProceed_Errors = ValidateFromToDate(AppResources.lblFromDate, AppResources.lblToDate, invoiceDateFrom, invoiceDateTo);
            if (Constants.AppUtil.extractErrors(cartPaymenProceed_Errors) != null)
            {
                _CoreUtil.setModelErrors(cartPaymenProceed_Errors, ModelState);
            }
            // IsValid also reflects binding problems from TryUpdateModelAsync, not only the date
            // errors copied in just above.
            if (ModelState.IsValid)
            {
                // ModelState is cleared before the remaining checks, so the re-rendered view shows
                // the model's values.
                ModelState.Clear();
                bool allTxn = cartPaymentModel.allTransaction;
                string cartId = cartPaymentModel.cartId.ToString();
                // A missing AccountNo becomes an empty string, which skips the supervisor check
                // below.
                string accountNo = !cartPaymentModel.AccountNo.HasValue ? "" : StringUtil.ConvertToInt(cartPaymentModel.AccountNo).ToString();
                string invoiceNbr = cartPaymentModel.invoiceNbr.ToString();
                string LegalName = cartPaymentModel.legalName;
                string InvoiceNbrs = string.Empty;
                // Convert.ToInt32 on a null int? receives a null object and returns 0, so a search
                // without an account still calls getWebProLogicForEnt, with account 0.
                cartPaymenProceed_Errors.addAppErrors(_utilityQueryService.getWebProLogicForEnt(Convert.ToInt32(cartPaymentModel.AccountNo), -1, -1, webContext.ToSessionContext(), false));
                if (accountNo != "")
                {
                    Utility.Standard.Dto.IRP.AccountDto accountDto = _irpQueryService.getAccountDto(Convert.ToInt32(accountNo));
                    if (accountDto != null && StringUtil.equalsIgnoreCase(accountDto.ContactSupervisorF, "Y"))
                    {
                        cartPaymenProceed_Errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1179));
                    }
                }
                if (Constants.AppUtil.extractErrors(cartPaymenProceed_Errors) == null)
                {
                    DateTime invDateFrom = StringUtil.ConvertToDateTime(cartPaymentModel.invDateFrom);
                    DateTime invDateTo = StringUtil.ConvertToDateTime(cartPaymentModel.invDateTo);
                    // When this runs, the assignment replaces the collection, so
                    // validateInvSearch's result alone decides whether the grid is shown. The
                    // search uses the dates parsed from the model, not the reformatted strings.
                    cartPaymenProceed_Errors = _paymentCommandService.validateInvSearch(cartId, accountNo, invoiceNbr, invDateFrom, invDateTo, LegalName, InvoiceNbrs, webContext.UserId, allTxn, string.Empty, string.Empty, webContext.ToSessionContext());
                }
                if (Constants.AppUtil.extractErrors(cartPaymenProceed_Errors) != null)
                {
                    _CoreUtil.setModelErrors(cartPaymenProceed_Errors, ModelState);
                }
                else
                {
                    cartPaymentModel.isDisplayCustGrid = true;
                }
            }

            logger.info("Exiting cartPaymen_Proceed(), error: " + Constants.AppUtil.extractString(cartPaymenProceed_Errors));
            return View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
        }

        /// <summary>
        /// This function handles the default initial search for the grid when cart pay page is loaded first
        /// </summary>
        /// <returns>call to Gouping evenhandlers are done from here for the anonymous, internal, and external users.Also for extranet, if congestion control has taken place, show a message to this effect.Read the appropriate cam specific Cart Payment documentation , with some exceptions, all logic pertaining to this function will be in this same model</returns>
        [NonAction]
        public ActionResult cartPaymentSearch()
        {
            // Builds the initial page from scratch: clears ModelState, runs the initial and
            // cash-drawer validation, consumes any pending IrpMessage and passes on the TempData
            // script. When IsDirectPayment is "Y" and no error was found, it loads the cart and
            // writes it into the grid string. It then validates as Pay would and redirects to
            // payment collection, skipping the final view.
            logger.info("Entering cartPaymentSearch()");
            CartPaymentModel cartPaymentModel = new CartPaymentModel();
            cartPaymentModel.isDisplayCustGrid = false;
            AppErrors cartPay_Errors = new AppErrors();
            cartPaymentModel.addToCartInvoiceNbr = string.Empty;
            ModelState.Clear();
            cartPaymentModel.addToCartInvoiceNbrFromView = string.Empty;
            ActionResult _ActionRes = null;
            // validateInitialize replaces the empty collection; the checks after it add to the
            // result.
            cartPay_Errors = _paymentQueryService.validateInitialize(webContext.ToSessionContext(), "", "");
            cartPay_Errors.addAppErrors(_paymentQueryService.ValidateCashDrawerforThresholdAmount(webContext.ToSessionContext()));
            cartPaymentModel.PayerAccountList = new List<SelectListItem>();

            // Marks payerAccountNo and recieptDate as required properties on the model.
            List<string> reqProps = new List<string>() { };
            reqProps.Add("payerAccountNo");
            reqProps.Add("recieptDate");
            cartPaymentModel.setRequiredProps(reqProps);


            // IrpMessage is a one-shot session message: it is shown once as an error, then set to
            // null so later loads do not repeat it.
            if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != string.Empty)
            {
                cartPay_Errors.addAppError(webContext.IrpMessage);
                webContext.IrpMessage = null;
            }


            // Reading a TempData entry marks it for deletion, so the script text handed to ViewBag
            // is gone by the next request. The copy is skipped while CurrentAction is
            // "CART_PAYMENT".
            if (webContext.CurrentAction != "CART_PAYMENT")
            {
                if (TempData.ContainsKey("JavaScript"))
                    if (TempData.Count > 0)
                    {
                        string str_data = TempData["JavaScript"] as string;
                        ViewBag.JavaScript = str_data;
                        str_data = null;
                    }
            }
            if (Constants.AppUtil.extractErrors(cartPay_Errors) != null)
            {
                // Clearing IsDirectPayment on error stops the next load from trying the
                // direct-payment path again.
                if (webContext.IsDirectPayment == "Y")
                {
                    webContext.IsDirectPayment = "";
                }
                _CoreUtil.setModelErrors(cartPay_Errors, ModelState);
                _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
            }
            else
            {
                #region Direct payment
                if (webContext.IsDirectPayment == "Y")
                {
                    int registrationNbr = webContext.AccountNumber;
                    // The payer is normally the session account. A user whose role appears in the
                    // comma-separated ServiceProviderRole setting pays as the service provider,
                    // provided IsServiceProviderAsPayerCan is set.
                    if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(webContext.Role) && Constants.IsServiceProviderAsPayerCan)
                    {
                        registrationNbr = webContext.SrvcProviderCan;
                    }
                    string cartId = string.Empty;
                    int webContextCartId = webContext.CartId;
                    // The session cart id is saved and then zeroed, so the test below depends only
                    // on whether the decrypted cartId query value is blank. Example: session cart
                    // 57, no query value and a lookup that returns 0 give cartId "57"; a lookup
                    // that returns 61 gives "61".
                    webContext.CartId = 0;
                    if ((webContext.CartId <= 0) && StringUtil.isBlank(_ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("cartId"))))
                    {
                        cartId = _paymentQueryService.getCartIdGivenCanUserId(registrationNbr, webContext.UserId).ToString();
                        if (webContextCartId > 0 && cartId == "0")
                        {
                            cartId = webContextCartId.ToString();
                        }
                    }
                    else
                    {
                        // A non-blank decrypted query value becomes the cart id.
                        string cartIdFromUrl = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("cartId"));
                        if (StringUtil.isBlank(cartIdFromUrl))
                        {
                            cartId = webContext.CartId.ToString();
                        }
                        else
                        {
                            cartId = cartIdFromUrl;
                        }
                    }
                    webContext.CartId = StringUtil.ConvertToInt(cartId);
                    // Invoices are read from the cart that webContext.CartId now names.
                    List<EntInvoiceDto> entInvoiceDtoList = _paymentQueryService.getMvInvoiceDtosGivenCartId(webContext.CartId, webContext.ToSessionContext());
                    int counter = 0;
                    if (entInvoiceDtoList.Count > 0)
                    {
                        foreach (EntInvoiceDto entInvoiceDto in entInvoiceDtoList)
                        {
                            // Each entry is AccountNo, "^", then "%"-separated fields: AccountNo,
                            // LegalName, InvoiceNo, date, program transaction, a running index
                            // from 0, CAD and USD amounts, CartId, an empty field and RegType.
                            // Entries are joined with "^". The string is parsed back by
                            // getEntInvDtosFromGrid just below, so the field order has to match
                            // what that parser reads.
                            string itemToadd = entInvoiceDto.AccountNo + "^" + entInvoiceDto.AccountNo + "%" + entInvoiceDto.LegalName + "%" + entInvoiceDto.InvoiceNo + "%" + entInvoiceDto.InvoiceDt.ToString(Constants.DateFormat) + "%" + entInvoiceDto.getProgramTxn() + "%" + (counter++) + "%" + entInvoiceDto.CART_PAY_AMT_CAD + "%" + entInvoiceDto.CART_PAY_AMT_USD + "%" + entInvoiceDto.CartId + "%" + "%" + entInvoiceDto.RegType;
                            cartPaymentModel.addToCartInvoiceNbr = (StringUtil.isNotBlank(cartPaymentModel.addToCartInvoiceNbr) ? cartPaymentModel.addToCartInvoiceNbr + "^" : string.Empty) + itemToadd;
                        }
                        // The payer and today's receipt date are set only when the cart has
                        // invoices. With an empty cart payerAccountNo stays null, and validateCart
                        // then reports ENTPAY25.
                        cartPaymentModel.payerAccountNo = registrationNbr.ToString();
                        cartPaymentModel.payerName = _entClientQueryService.getEntClientName(Convert.ToInt32(cartPaymentModel.payerAccountNo));
                        cartPaymentModel.recieptDate = StringUtil.ConvertToDateTime(DateTime.Today);
                    }

                    cartPaymentModel.IsDirectPayment = "Y";

                    string payServiceType = "D-PDF";
                    string regType = "D";

                    // Passes the same service-type and registration-type arguments that
                    // ViewPageCommon uses, so the direct path validates the payment the way Pay
                    // does.
                    cartPay_Errors.addAppErrors(_paymentQueryService.validatePay(webContext.UserId, cartPaymentModel.payerAccountNo, webContext.UserType, payServiceType, entInvoiceDtoList, regType, webContext.ToSessionContext(), StringUtil.ConvertToDateTime(cartPaymentModel.recieptDate)));
                    List<EntInvoiceDto> removedCartInvoiceDtos = new List<EntInvoiceDto>();
                    removedCartInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());

                    // validateCart runs the same payer, lock, processing and role checks that
                    // btnpay runs.
                    validateCart(cartPaymentModel, cartPay_Errors, removedCartInvoiceDtos);
                    // The IrpMessage test is repeated because the first one already cleared the
                    // field, so any value here was set during the validation above.
                    if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != string.Empty)
                    {
                        cartPay_Errors.addAppError(webContext.IrpMessage);
                        webContext.IrpMessage = null;
                    }
                    if (Constants.AppUtil.extractErrors(cartPay_Errors) != null)
                    {
                        if (webContext.IsDirectPayment == "Y")
                        {
                            webContext.IsDirectPayment = "";
                        }
                        _CoreUtil.setModelErrors(cartPay_Errors, ModelState);
                        _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
                    }
                    else
                    {
                        // Messages that do not block are still copied to ModelState before the
                        // redirect.
                        if (Constants.AppUtil.extractMessages(cartPay_Errors) != null)
                        {
                            _CoreUtil.setModelErrors(cartPay_Errors, ModelState);
                        }
                        // The direct path redirects straight to payment collection and skips
                        // Cart_Payment_View.
                        _ActionRes = gotoPaymentCollection(cartPaymentModel, removedCartInvoiceDtos);
                    }
                }
                #endregion
                else
                {
                    // A normal load shows the initial page with today's receipt date and no grid.
                    cartPaymentModel.recieptDate = StringUtil.ConvertToDateTime(DateTime.Today);
                    if (Constants.AppUtil.extractMessages(cartPay_Errors) != null)
                    {
                        _CoreUtil.setModelErrors(cartPay_Errors, ModelState);
                    }
                    _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
                }
            }
            logger.info("Exiting cartPaymentSearch(), error" + Constants.AppUtil.extractString(cartPay_Errors));
            return _ActionRes;
        }

        /// <summary>
        /// Returns the initial page's search grid as DataTables JSON, built from raw form fields
        /// rather than a bound model. Blank ids become 0; a non-numeric InvoiceNo or AccountNo
        /// makes Convert.ToInt32 throw FormatException.
        /// </summary>
        public ActionResult bindGridResult(JQueryDataTableParamModel param)
        {
            #region declaration
            AppErrors cartPaygrid_Errors = new AppErrors();
            string cartId = this.Request.Form["CartId"].ToString().Trim() == string.Empty ? "0" :
                this.Request.Form["CartId"].ToString().Trim();
            int invoiceNbr = this.Request.Form["InvoiceNo"].ToString().Trim() == string.Empty ? 0 :
                Convert.ToInt32(Request.Form["InvoiceNo"]);
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 :
                Convert.ToInt32(Request.Form["AccountNo"]);
            string legalName = this.Request.Form["CustomerName"].ToString().Trim();
            string fromDate = this.Request.Form["FromDate"].ToString().Trim();
            string toDate = this.Request.Form["ToDate"].ToString().Trim();
            string allTransaction = this.Request.Form["AllTransaction"].ToString().Trim();
            string InvoiceNbrs = string.Empty;
            string firstName = this.Request.Form["FirstName"].ToString().Trim();
            string lastName = this.Request.Form["LastName"].ToString().Trim();
            #endregion

            int totalRecordCount = -1;
            //For sorting
            string sortColumnval = string.Empty;
            // iSortCol_0, sSortDir_0 and sColumns are the legacy DataTables sort parameters. The
            // column name is taken from the comma-separated sColumns list by index, so an index
            // beyond that list throws.
            int sortColumnIndex = Convert.ToInt32(Request.Form["iSortCol_0"]);
            string sortDirection = Request.Form["sSortDir_0"].ToString();
            sortColumnval = param.sColumns.Split(',')[sortColumnIndex];
            // Only the exact lowercase "true" counts; "True" gives false.
            bool allTxns = (allTransaction == "true") ? true : false;

            DateTime dateFrom = StringUtil.ConvertToDateTime(fromDate.Trim());
            DateTime dateTo = StringUtil.ConvertToDateTime(toDate.Trim());

            List<EntInvoiceDto> invDtos = new List<EntInvoiceDto>();
            // Searches only invoices in INVOICED status, filtered by cart, account, invoice
            // number, date range, name and the all-transactions flag.
            invDtos = _paymentQueryService.getMvInvoiceDtos(StringUtil.ConvertToInt(StringUtil.isBlank(cartId) ? "0" : cartId), accountNo,
                invoiceNbr, dateFrom, dateTo, Constants.InvoiceStatus.INVOICED, webContext.UserId, allTxns, legalName, InvoiceNbrs, firstName, lastName, webContext.ToSessionContext());

            if (invDtos.Count == 0)
            {
                _CoreUtil.setModelErrors(cartPaygrid_Errors, ModelState);
            }

            List<EntInvoiceDto> filteredInvoiceDtos = new List<EntInvoiceDto>();

            // Description is split on ";" and its first segment is read as the program area, here
            // and in the loops below, so Description must not be null.
            if (!webContext.IsInternal)
            {
                if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(webContext.Role))
                {
                    foreach (EntInvoiceDto entInvoiceDto in invDtos)
                    {
                        if (!StringUtil.containsIgnoreCase(entInvoiceDto.Description, "PRE-PAID"))
                        {
                            string[] programArea = entInvoiceDto.Description.Split(';');
                            if (programArea[0] == "IRP")
                            {
                                filteredInvoiceDtos.Add(entInvoiceDto);
                            }
                            else
                            {
                                filteredInvoiceDtos.Add(entInvoiceDto);
                            }
                        }
                        else
                        {
                            filteredInvoiceDtos.Add(entInvoiceDto);
                        }
                    }
                }
                else
                {
                    filteredInvoiceDtos.AddRange(invDtos);
                }
            }
            else
            {
                filteredInvoiceDtos.AddRange(invDtos);
            }

            foreach (EntInvoiceDto invDto in filteredInvoiceDtos)
            {
                // Adds a space after each ";" for display, so "IRP;A" becomes "IRP; A". This
                // changes the DTO itself.
                invDto.Description = invDto.Description.Replace(";", "; ");
            }

            totalRecordCount = filteredInvoiceDtos.Count;
            // The query is deferred, so getProgramDescForDisplay runs while Json serializes the
            // rows. Each row has a blank first cell, then cart, invoice, account, date, legal
            // name, program area, description, and the CAD and USD amounts.
            var result = from t in filteredInvoiceDtos select new[] { "", t.CartId.ToString(), t.InvoiceNo.ToString(), t.AccountNo.ToString(), t.InvoiceDt.ToString(Constants.DateFormat), t.LegalName, t.ProgramArea, getProgramDescForDisplay(t), StringUtil.amtToString(t.CART_PAY_AMT_CAD, false), StringUtil.amtToString(t.CART_PAY_AMT_USD, false) };
            // recordsTotal and recordsFiltered both carry the full count because the rows are not
            // paged on the server. sEcho is echoed back as the DataTables protocol expects.
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = totalRecordCount,
                recordsFiltered = totalRecordCount,
                aaData = result,
                allowOption = false
            });
        }

        /// <summary>
        /// Serves the add/remove grid. getEntInvoiceDtosFrAddRemovePageLoad decides from
        /// PageLoadAddRemove what to load and may set a redirect URL, and validateTransaction
        /// checks IRP payments. The rows come back with a "##"-joined payer list, the error text
        /// and redirectUrl for the page to act on.
        /// </summary>
        public ActionResult bindGVAddToCart(JQueryDataTableParamModel param)
        {
            AppErrors cartPaygridAddToCart_Errors = new AppErrors();
            List<EntInvoiceDto> entInvoiceDtoList = new List<EntInvoiceDto>();
            string rUrl = string.Empty;
            int totalRecordCount = -1;
            try
            {
                entInvoiceDtoList = getEntInvoiceDtosFrAddRemovePageLoad(param, ref cartPaygridAddToCart_Errors, ref rUrl);
                cartPaygridAddToCart_Errors.addAppErrors(validateTransaction(entInvoiceDtoList));
            }
            catch (Exception ex)
            {
                cartPaygridAddToCart_Errors.addAppError(new AppError(ex.Message, true));
            }
            List<string> accNameList = new List<string>();
            List<EntInvoiceDto> filteredInvoiceDtos = new List<EntInvoiceDto>();
            if (entInvoiceDtoList.Count > 0)
            {
                // Rows are ordered by program area descending, then by invoice number ascending.
                entInvoiceDtoList = entInvoiceDtoList.OrderByDescending(a => a.ProgramArea).ThenBy(a => a.InvoiceNo).ToList();

                // When errors exist, no rows are copied into filteredInvoiceDtos, so the grid
                // comes back empty with the errors in the JSON.
                if (Constants.AppUtil.extractErrors(cartPaygridAddToCart_Errors) != null)
                {
                    _CoreUtil.setModelErrors(cartPaygridAddToCart_Errors, ModelState);
                }
                else
                {
                    if (!webContext.IsInternal)
                    {
                        if (Constants.UtilSettings.ServiceProviderRole.ToString().Split(',').Contains(webContext.Role))
                        {
                            foreach (EntInvoiceDto entInvoiceDto in entInvoiceDtoList)
                            {
                                if (!StringUtil.equalsIgnoreCase(entInvoiceDto.Description, "PRE-PAID"))
                                {
                                    string[] programArea = entInvoiceDto.Description.Split(';');
                                    if (programArea[0] == "IRP")
                                    {
                                        // External service-provider users see an IRP row only when
                                        // its description has at least five segments and the
                                        // session fleet number padded to three digits and the
                                        // fleet expiry year appear in segments 2 and 3; fleet 7 is
                                        // matched as "007". validateTransaction has just set those
                                        // session fields from the last IRP supplement it handled.
                                        if (programArea.Length >= 5 && programArea[2].Contains(webContext.FleetNumber.ToString("000")) && programArea[3].Contains(webContext.FleetExpCcYy.ToString()))
                                        {
                                            filteredInvoiceDtos.Add(entInvoiceDto);
                                        }
                                    }
                                    else
                                    {
                                        filteredInvoiceDtos.Add(entInvoiceDto);
                                    }
                                }
                                else
                                {
                                    filteredInvoiceDtos.Add(entInvoiceDto);
                                }
                            }
                        }
                        else
                        {
                            filteredInvoiceDtos.AddRange(entInvoiceDtoList);
                        }
                    }
                    else
                    {
                        filteredInvoiceDtos.AddRange(entInvoiceDtoList);
                    }

                    List<Utility.Standard.Dto.OO.McsPermitSrvcProviderDto> mcsPermitSrvcProviderList = new List<Utility.Standard.Dto.OO.McsPermitSrvcProviderDto>();
                    string payername = string.Empty;
                    // Internal users get a payer choice list of "name-CAN" strings. For O/O rows
                    // it holds the account's permit service providers and the account itself; for
                    // IRP rows, the fleet's service provider and the account; otherwise, the
                    // account alone.
                    foreach (EntInvoiceDto item in filteredInvoiceDtos)
                    {
                        item.Description = getProgramDescForDisplay(item);

                        if (webContext.IsInternal)
                        {
                            if (item.Description.Split(';')[0].Contains("O/O"))
                            {
                                mcsPermitSrvcProviderList = _ooQueryService.getMcsPermitSrvcProviderDtosByAccountNbr(item.AccountNo);
                                foreach (var record in mcsPermitSrvcProviderList)
                                {
                                    // Duplicates are detected by the "-" plus id suffix; the
                                    // hyphen keeps id 12 from matching an entry that ends in
                                    // "112".
                                    if (!accNameList.Any(a => a.EndsWith("-" + record.SrvcPrvdrId.ToString())))
                                    {
                                        payername = _entClientQueryService.getEntClientName(record.SrvcPrvdrId);
                                        accNameList.Add(payername.Trim() + "-" + record.SrvcPrvdrId.ToString());
                                    }
                                }

                                if (!accNameList.Any(a => a.EndsWith("-" + item.AccountNo.ToString())))
                                {
                                    payername = _entClientQueryService.getEntClientName(item.AccountNo);
                                    accNameList.Add(payername.Trim() + "-" + item.AccountNo.ToString());
                                }
                            }
                            else if (item.Description.Split(';')[0].Contains("IRP"))
                            {
                                string[] IRPArr = item.Description.Split(';');
                                // Segments 2 to 4 of an IRP description are "label:value" pairs.
                                // The text after ":" is read and narrowed to short, so a segment
                                // "X:3" yields 3. A segment without ":" throws
                                // IndexOutOfRangeException.
                                short fleetnbr = (short)StringUtil.ConvertToInt(IRPArr[2].Split(':')[1].ToString());
                                short fleetExpCcyy = (short)StringUtil.ConvertToInt(IRPArr[3].Split(':')[1].ToString());
                                short fleetExpmm = (short)StringUtil.ConvertToInt(IRPArr[4].Split(':')[1].ToString());
                                Utility.Standard.Dto.IRP.FleetDto fleetDto = _irpQueryService.getFleet(item.AccountNo, fleetnbr, fleetExpCcyy, (short)0);
                                if (fleetDto != null && fleetDto.SrvcProviderId > 0)
                                {
                                    if (!accNameList.Any(a => a.EndsWith("-" + fleetDto.SrvcProviderId.ToString())))
                                    {
                                        payername = _entClientQueryService.getEntClientName(fleetDto.SrvcProviderId);
                                        accNameList.Add(payername.Trim() + "-" + fleetDto.SrvcProviderId.ToString());
                                    }
                                }
                                if (!accNameList.Any(a => a.EndsWith("-" + item.AccountNo.ToString())))
                                {
                                    payername = _entClientQueryService.getEntClientName(item.AccountNo);
                                    accNameList.Add(payername.Trim() + "-" + item.AccountNo.ToString());
                                }
                            }
                            else
                            {
                                if (!accNameList.Any(a => a.EndsWith("-" + item.AccountNo.ToString())))
                                {
                                    payername = _entClientQueryService.getEntClientName(item.AccountNo);
                                    accNameList.Add(payername.Trim() + "-" + item.AccountNo.ToString());
                                }
                            }
                        }
                    }

                    // External users add their own entry, either the service-provider CAN or the
                    // session Can, without the duplicate check used above.
                    if (!webContext.IsInternal && filteredInvoiceDtos.Count > 0)
                    {
                        if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(webContext.Role))
                        {
                            payername = _entClientQueryService.getEntClientName(Convert.ToInt32(webContext.SrvcProviderCan));
                            accNameList.Add(payername.Trim() + "-" + webContext.SrvcProviderCan.ToString());
                        }
                        else
                        {
                            payername = _entClientQueryService.getEntClientName(webContext.Can);
                            accNameList.Add(payername.Trim() + "-" + webContext.Can.ToString());
                        }
                    }


                    // An empty first entry is prepended only when there is more than one choice
                    // and no redirect is pending.
                    if (accNameList.Count > 1 && string.IsNullOrEmpty(rUrl))
                    {
                        accNameList.Insert(0, string.Empty);
                    }

                }
            }
            #region datatable databinding
            int resultCounter = 1;
            string removedInvoiceNbrs = this.Request.Form["RemovedInvoiceNbrs"].ToString().Trim();
            string pageLoadAddRemove = this.Request.Form["PageLoadAddRemove"].ToString().Trim();
            string chkSelect = "true";
            // Every row carries the same select flag: "false" only for a remove request with no
            // removed numbers, "true" otherwise.
            if (StringUtil.equalsIgnoreCase(pageLoadAddRemove, "R") && StringUtil.isBlank(removedInvoiceNbrs))
            {
                chkSelect = "false";
            }
            totalRecordCount = filteredInvoiceDtos.Count;
            string accountName = "";
            bool isServiceProvider = false;
            if (Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(webContext.Role))
            {
                isServiceProvider = true;
                // For service-provider roles, the provider's name is fetched once. It becomes the
                // payer name on every row when IsServiceProviderAsPayerCan is set.
                accountName = _entClientQueryService.getEntClientName(webContext.SrvcProviderCan);
            }
            // Deferred like the other grid, so resultCounter starts at 1 and counts up as rows are
            // serialized. The columns are: flag, account, name, invoice, date, program
            // transaction, index, CAD, USD, rounded USD due, cart, blank, RegType, today, payer
            // CAN, payer name and the payer list string, which repeats on every row.
            var result = from t in filteredInvoiceDtos
                         select new[] { chkSelect, t.AccountNo.ToString(), t.LegalName, t.InvoiceNo.ToString(), t.InvoiceDt.ToString(Constants.DateFormat), t.getProgramTxn(), (resultCounter++).ToString(), StringUtil.amtToString(t.CART_PAY_AMT_CAD, false), StringUtil.amtToString(t.CART_PAY_AMT_USD, false), StringUtil.amtToString(t.InvoiceAmtDueRoundedUsd, false), t.CartId.ToString(), string.Empty, t.RegType, StringUtil.DateToString(DateTime.Now), ((isServiceProvider && Constants.IsServiceProviderAsPayerCan) ? webContext.SrvcProviderCan : t.AccountNo).ToString(), (isServiceProvider && Constants.IsServiceProviderAsPayerCan) ? accountName : t.LegalName, getSeparatedStringFromList(accNameList.ToList()) };
            // Each error's text is rewritten through getErrorMessageType before extractString
            // joins the errors for the JSON.
            foreach (var err in cartPaygridAddToCart_Errors.getIrpError())
            {
                string errorMsg = err.getMessage();
                Constants.AppUtil.getErrorMessageType(err, ref errorMsg);
                err.Message = errorMsg;
            }
            // allowOption becomes true when the row count exceeds CLIENT_SIDE_MAX_RECORDS; with a
            // limit of 500, 501 rows set it.
            int defaultDataLimit = Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS);
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = totalRecordCount,
                recordsFiltered = totalRecordCount,
                aaData = result,
                allowOption = (totalRecordCount > defaultDataLimit),
                errors = Constants.AppUtil.extractString(cartPaygridAddToCart_Errors),
                redirectUrl = rUrl
            });
        }
        #endregion

        /// <summary>
        /// Joins the entries with "##", the same result as string.Join("##", list). ["A-1","B-2"]
        /// gives "A-1##B-2", a single entry gives itself, an empty list gives "" and a null list
        /// throws.
        /// </summary>
        public static string getSeparatedStringFromList(List<string> list)
        {
            StringBuilder result = new StringBuilder();
            if (list.Count > 0)
            {
                result.Append(list[0]);
                for (int i = 1; i < list.Count; i++)
                {
                    result.Append("##");
                    result.Append(list[i]);
                }
            }
            return result.ToString();
        }


        /// <summary>
        /// For TITLE invoices, the code after ":" in the last ";" segment is looked up in the
        /// TTLFUNCTION code table in the user's language and swapped in. Replace changes every
        /// occurrence of that code text in the description, not only the last segment. The DTO's
        /// Description is overwritten as well as returned; other program areas come back unchanged.
        /// </summary>
        private string getProgramDescForDisplay(EntInvoiceDto tempEntInvoiceDto)
        {
            string newDesc = tempEntInvoiceDto.Description;
            string entProgram = tempEntInvoiceDto.Description.Split(';')[0];
            if (StringUtil.equalsIgnoreCase(entProgram, "TITLE"))
            {
                // The last segment must contain ":", otherwise indexing the split result throws.
                string transactionType = tempEntInvoiceDto.Description.Split(';')[tempEntInvoiceDto.Description.Split(';').Count() - 1].Split(':')[1];
                string transactionDesc = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", transactionType, webContext.UserLanguagePref);
                newDesc = StringUtil.isNotBlank(transactionDesc) ? newDesc.Replace(transactionType, transactionDesc) : newDesc;
            }
            tempEntInvoiceDto.Description = newDesc;
            return newDesc;
        }

        /// <summary>
        /// Serves the final view's grid from the SelectedRecords string. The rows are validated,
        /// sorted as in bindGVAddToCart and given display descriptions with spaced separators. They
        /// are returned as nine columns, without payer data, errors or a redirect.
        /// </summary>
        public ActionResult bindViewGVAddToCart(JQueryDataTableParamModel param)
        {
            AppErrors cartPaygridAddToCart_Errors = new AppErrors();
            List<EntInvoiceDto> removedCartInvoiceDtos = null;
            string selectedRecordIdentifier = this.Request.Form["SelectedRecords"].ToString().Trim();
            removedCartInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(selectedRecordIdentifier, webContext.ToSessionContext());
            int totalRecordCount = -1;
            cartPaygridAddToCart_Errors.addAppErrors(validateTransaction(removedCartInvoiceDtos));
            if (removedCartInvoiceDtos.Count > 0)
            {
                removedCartInvoiceDtos = removedCartInvoiceDtos.OrderByDescending(a => a.ProgramArea).ThenBy(a => a.InvoiceNo).ToList();
                if (Constants.AppUtil.extractErrors(cartPaygridAddToCart_Errors) != null)
                {
                    _CoreUtil.setModelErrors(cartPaygridAddToCart_Errors, ModelState);
                }
                else
                {
                    foreach (EntInvoiceDto item in removedCartInvoiceDtos)
                    {
                        string tempDesc = item.Description;
                        string entProgram = item.Description.Split(';')[0];
                        if (StringUtil.equalsIgnoreCase(entProgram, "TITLE"))
                        {
                            // Performs the same TITLE code swap as getProgramDescForDisplay,
                            // written inline here and followed by the spacing step.
                            string transactionType = item.Description.Split(';')[item.Description.Split(';').Count() - 1].Split(':')[1];
                            string transactionDesc = _CodeTableQueryService.getCodeTableDesc("TTLFUNCTION", transactionType, webContext.UserLanguagePref);
                            tempDesc = StringUtil.isNotBlank(transactionDesc) ? tempDesc.Replace(transactionType, transactionDesc) : tempDesc;
                        }
                        tempDesc = tempDesc.Replace(";", "; ");
                        item.Description = tempDesc;
                    }
                    if (removedCartInvoiceDtos.Count > 0)
                    {
                        populatePayerName(removedCartInvoiceDtos[0].AccountNo.ToString());
                    }
                    else
                    {
                        populatePayerName(string.Empty);
                    }
                }
            }
            #region datatable databinding
            int resultCounter = 1;
            totalRecordCount = removedCartInvoiceDtos.Count;
            var result = from t in removedCartInvoiceDtos select new[] { t.AccountNo.ToString(), t.LegalName, t.InvoiceNo.ToString(), t.InvoiceDt.ToString(Constants.DateFormat), t.getProgramTxn(), (resultCounter++).ToString(), StringUtil.amtToString(t.CART_PAY_AMT_CAD, false), StringUtil.amtToString(t.CART_PAY_AMT_USD, false), StringUtil.amtToString(t.InvoiceAmtDueRoundedUsd, false) };
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = totalRecordCount,
                recordsFiltered = totalRecordCount,
                aaData = result,
            });
        }
        #endregion
        /// <summary>
        /// Decides what the add/remove grid holds from PageLoadAddRemove. "P" loads the session or
        /// query cart and checks it for finished card payments, "A" adds the invoices in
        /// InvoiceNbrs, and "R" removes those in RemovedInvoiceNbrs. With no mode and no numbers it
        /// only re-parses PrvslySelectedRecords. A non-empty RemovedInvoiceNbrs makes "P" and "A"
        /// fall through to the "R" test, so those combinations return an empty list. RedirectUrl is
        /// set when the user must go to payment collection.
        /// </summary>
        private List<EntInvoiceDto> getEntInvoiceDtosFrAddRemovePageLoad(JQueryDataTableParamModel param, ref AppErrors errors, ref string RedirectUrl)
        {
            List<EntInvoiceDto> entInvoiceDtos = new List<EntInvoiceDto>();
            #region declaration
            string cartId = this.Request.Form["CartId"].ToString().Trim() == string.Empty ? "0" :
                this.Request.Form["CartId"].ToString().Trim();
            int invoiceNbr = this.Request.Form["InvoiceNo"].ToString().Trim() == string.Empty ? 0 :
                Convert.ToInt32(Request.Form["InvoiceNo"]);
            int accountNo = this.Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 :
                Convert.ToInt32(Request.Form["AccountNo"]);
            string legalName = this.Request.Form["CustomerName"].ToString().Trim();
            string fromDate = this.Request.Form["FromDate"].ToString().Trim();
            string toDate = this.Request.Form["ToDate"].ToString().Trim();
            string allTransaction = this.Request.Form["AllTransaction"].ToString().Trim();
            string invoiceNbrs = this.Request.Form["InvoiceNbrs"].ToString().Trim();
            string pageLoadAddRemove = this.Request.Form["PageLoadAddRemove"].ToString().Trim();
            string removedInvoiceNbrs = this.Request.Form["RemovedInvoiceNbrs"].ToString().Trim();
            string selectedRecords = this.Request.Form["PrvslySelectedRecords"].ToString().Trim();
            string firstName = this.Request.Form["FirstName"].ToString().Trim();
            string lastName = this.Request.Form["LastName"].ToString().Trim();
            #endregion
            // InvoiceNbrs is "#"-separated. invoiceNbrList stays null when that field is empty,
            // and mode "A" enumerates it, so that mode needs at least one number.
            String[] invoiceNbrList = null;
            if (invoiceNbrs != string.Empty)
                invoiceNbrList = invoiceNbrs.Split('#').ToArray();

            if ((invoiceNbrs != string.Empty) || (removedInvoiceNbrs != string.Empty) || pageLoadAddRemove == "P")
            {
                string InvoiceNbrs = string.Empty, cardUserId = string.Empty;
                bool allTxns = (allTransaction == "true");
                string invoiceCartId = "";
                List<EntInvoiceDto> invDtos = new List<EntInvoiceDto>();

                DateTime DateFrom = StringUtil.ConvertToDateTime(fromDate);
                DateTime DateTo = StringUtil.ConvertToDateTime(toDate);

                List<int> cardInvoiceCartIds = new List<int>();
                int retunCartId = 0;
                int cardPaymentInvoice = 0;
                int errCount = 0;
                bool cardFlag = false;
                bool gotoPayColl = true;


                if (StringUtil.equalsIgnoreCase(pageLoadAddRemove, "P") && removedInvoiceNbrs == string.Empty)
                {
                    // Initial validation here takes the posted first and last name. Its errors go
                    // to ModelState but do not stop the cart from loading.
                    errors.addAppErrors(_paymentQueryService.validateInitialize(webContext.ToSessionContext(), firstName, lastName));
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                    int registrationNbr = webContext.AccountNumber;
                    // The decrypted cartId query value wins when present; otherwise a positive
                    // session cart is used, and otherwise a lookup by account and user. This
                    // replaces the CartId form field read above.
                    if (webContext.CartId <= 0 && StringUtil.isBlank(_ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("cartId"))))
                    {
                        cartId = _paymentQueryService.getCartIdGivenCanUserId(registrationNbr, webContext.UserId).ToString();
                    }
                    else
                    {
                        string cartIdFromUrl = _ServiceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("cartId"));
                        if (StringUtil.isBlank(cartIdFromUrl))
                        {
                            cartId = webContext.CartId.ToString();
                        }
                        else
                        {
                            cartId = cartIdFromUrl;
                        }
                    }
                    if (StringUtil.ConvertToInt(cartId) > 0)
                    {
                        MvCartDto mycDto = _CartQueryService.getMvCartDto(StringUtil.ConvertToInt(cartId));
                        // A PAID cart is dropped by resetting cartId to "0", so the session no
                        // longer points at it; for a cart not marked DELETED, the payer name is
                        // looked up. getMvCartDto must return a cart for any positive id, since
                        // CartStatInd is read from it directly.
                        if (StringUtil.equalsIgnoreCase(mycDto.CartStatInd, Constants.CartStatus.PAID))
                        {
                            cartId = "0";
                        }
                        else
                        {
                            if (mycDto.CartStatInd != Constants.CartStatus.DELETED)
                            {
                                cardUserId = mycDto.PayerCan.ToString();
                                populatePayerName(cardUserId);
                            }
                        }
                    }
                    webContext.CartId = StringUtil.ConvertToInt(cartId);
                    entInvoiceDtos = _paymentQueryService.getMvInvoiceDtosGivenCartId(StringUtil.ConvertToInt(StringUtil.isBlank(cartId) ? "0" : cartId), webContext.ToSessionContext());
                    #region checkCardpaymentDone
                    // For each invoice in the cart, the invoice-payment row leads to its web
                    // payments. A "W" payment with a token is re-checked with the payment
                    // interface, and a "V" or "B" payment with an authorization is confirmed
                    // through getWebPaymentInfo. Either one, without errors, marks the cart as
                    // card-paid and remembers its cart and invoice.
                    foreach (EntInvoiceDto invoiceDto in entInvoiceDtos)
                    {
                        cardInvoiceCartIds.Add(invoiceDto.CartId);
                        MvInvPayDto mvInvPayDto = _CartQueryService.getMvInvPayDtoByCartIdInvId(invoiceDto.CartId, invoiceDto.InvoiceNo);
                        if (mvInvPayDto != null)
                        {
                            var webPayDtos = _paymentQueryService.getWebPaymentByPayRefNbr(mvInvPayDto.PayRefId);
                            if (webPayDtos.Count > 0)
                            {
                                foreach (MvWebPayDto webPayDto in webPayDtos)
                                {
                                    if (StringUtil.equalsIgnoreCase(webPayDto.PayStatInd, "W") && StringUtil.isNotBlank(webPayDto.Token))
                                    {
                                        AppErrors appErrorsCheckStatus = new AppErrors();
                                        AppErrors appErrorsCheckFinsih = new AppErrors();
                                        // cardFlag is passed by reference, so
                                        // checkStatusForWebPayment can set it as well as the
                                        // success test below.
                                        _webPaymentCommandService.checkStatusForWebPayment(webPayDto.Token, appErrorsCheckStatus, appErrorsCheckFinsih, webContext.ToSessionContext(), ref cardFlag);
                                        if (Constants.AppUtil.extractErrors(errors) == null && Constants.AppUtil.extractErrors(appErrorsCheckStatus) == null && Constants.AppUtil.extractErrors(appErrorsCheckFinsih) == null)
                                        {
                                            cardFlag = true;
                                            retunCartId = mvInvPayDto.CartId;
                                            cardPaymentInvoice = mvInvPayDto.InvId;
                                            gotoPayColl = false;
                                        }
                                    }
                                    else if (StringUtil.isNotBlank(webPayDto.Auth) && StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[] { "V", "B" }))
                                    {
                                        string webPaymentInfoAuthCode = getWebPaymentInfo(webContext, webPayDto, errors);
                                        if (Constants.AppUtil.extractErrors(errors) == null)
                                        {
                                            cardFlag = true;
                                            retunCartId = invoiceDto.CartId;
                                            cardPaymentInvoice = invoiceDto.InvoiceNo;
                                            gotoPayColl = false;
                                        }
                                    }
                                }//webPayDto
                            }//webPayDtos
                        }//mvInvPayDto
                    }//entInvoiceDto
                    // cardInvoiceCartIds holds the CartId of every loaded invoice, so the redirect
                    // URL is set only if all of them equal the paid cart; otherwise ENTPAY86 names
                    // the invoice.
                    if (cardFlag == true)
                    {
                        gotoPaymentCollectionForCardPayDone(webContext, errors, retunCartId, cardInvoiceCartIds, cardPaymentInvoice, ref RedirectUrl);
                    }
                    #endregion
                    if (Constants.AppUtil.extractErrors(errors) != null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                    // Same one-shot IrpMessage handling as in cartPaymentSearch.
                    if (webContext.IrpMessage != null && webContext.IrpMessage.Trim() != string.Empty)
                    {
                        errors.addAppError(webContext.IrpMessage);
                        _CoreUtil.setModelErrors(errors, ModelState);
                        webContext.IrpMessage = null;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(pageLoadAddRemove, "A") && removedInvoiceNbrs == string.Empty)
                {
                    // entInvoiceDtos starts as the rows already in the grid, so newly added
                    // invoices are appended to them.
                    entInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(selectedRecords, webContext.ToSessionContext());
                    if (webContext.CartId <= 0 && StringUtil.isBlank(cartId))
                    {
                        cartId = _paymentQueryService.getCartIdGivenCanUserId(accountNo, webContext.UserId).ToString();
                    }
                    // The search repeats the grid criteria so that the selected numbers can be
                    // matched to full invoice records.
                    invDtos = _paymentQueryService.getMvInvoiceDtos(StringUtil.ConvertToInt(StringUtil.isBlank(cartId) ? "0" : cartId), StringUtil.ConvertToInt(accountNo), invoiceNbr, DateFrom, DateTo, Constants.InvoiceStatus.INVOICED, webContext.UserId, allTxns, legalName, InvoiceNbrs, firstName, lastName, webContext.ToSessionContext());
                    var HasDifferentCart = 0;
                    List<int> cartIds = new List<int>();
                    bool isSelectedItemsHasSameCart = false;
                    EntInvoiceDto selectedEntInvDto = new EntInvoiceDto();
                    if (invDtos.Count > 0)
                    {
                        // Checking the selected InvoiceId has the same cart or not
                        List<EntInvoiceDto> selectedInvoices = invDtos.Where(a => invoiceNbrList.Any(b => StringUtil.ConvertToInt(b).Equals(a.getInvoiceNo()))).ToList();
                        if (selectedInvoices.Count > 0)
                        {
                            isSelectedItemsHasSameCart = selectedInvoices.All(a => a.CartId.Equals(selectedInvoices[0].CartId));
                        }

                        // The saved-cart shortcut applies only when every selected invoice sits in
                        // one SAVED cart of this user, that cart holds no more invoice rows than
                        // were selected, and the user is internal. Example: a saved cart with 3
                        // invoice rows, 2 of them selected, does not qualify.
                        if (isSelectedItemsHasSameCart)
                        {
                            // Check if there are more unpaid invoices added to the cart than the selected
                            MvCartDto myCartd = _CartQueryService.getMvCartDto(selectedInvoices[0].CartId);
                            if (StringUtil.equalsIgnoreCase(myCartd.CartStatInd, Constants.CartStatus.SAVED) && StringUtil.equalsIgnoreCase(myCartd.UserId, webContext.UserId))
                            {
                                List<MvCartInvPayDto> mvCartInvPayDtos = _CartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(myCartd.CartId, 0);
                                if (mvCartInvPayDtos.Count > selectedInvoices.Count)
                                {
                                    isSelectedItemsHasSameCart = false;
                                }
                            }
                            else
                            {
                                isSelectedItemsHasSameCart = false;
                            }
                            if (!webContext.IsInternal)
                            {
                                isSelectedItemsHasSameCart = false;
                            }
                        }

                        // For each selected invoice, its cart id goes to cartIds and its invoice
                        // number to cardInvoiceCartIds. In this mode that list therefore holds
                        // invoice numbers, and it is later passed as invoiceIds.
                        foreach (string selectedInvId in invoiceNbrList)
                        {
                            selectedEntInvDto = invDtos.Where(a => a.InvoiceNo == StringUtil.ConvertToInt(selectedInvId)).FirstOrDefault();
                            if (selectedEntInvDto != null)
                            {
                                gotoPayColl = true;
                                MvInvPayDto mvInvPayDto = new MvInvPayDto();
                                if (selectedEntInvDto != null)
                                {
                                    cartIds.Add(selectedEntInvDto.CartId);
                                    cardInvoiceCartIds.Add(selectedEntInvDto.getInvoiceNo());
                                    mvInvPayDto = _CartQueryService.getMvInvPayDtoByCartIdInvId(selectedEntInvDto.CartId, selectedEntInvDto.InvoiceNo);
                                }
                                if (mvInvPayDto != null)
                                {
                                    var webPayDtos = _paymentQueryService.getWebPaymentByPayRefNbr(mvInvPayDto.PayRefId);
                                    if (webPayDtos.Count > 0)
                                    {
                                        foreach (MvWebPayDto webPayDto in webPayDtos)
                                        {
                                            // "W" or "D" payments with a token are re-checked only
                                            // when CallInterfacePaymentInquiry is "Y".
                                            if (StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[] { "W", "D" }) && StringUtil.isNotBlank(webPayDto.Token) && StringUtil.equalsIgnoreCase(Constants.UtilSettings.CallInterfacePaymentInquiry, "Y"))
                                            {
                                                AppErrors appErrorsCheckStatus = new AppErrors();
                                                AppErrors appErrorsCheckFinsih = new AppErrors();
                                                _webPaymentCommandService.checkStatusForWebPayment(webPayDto.Token, appErrorsCheckFinsih, appErrorsCheckStatus, webContext.ToSessionContext(), ref cardFlag);
                                                // A payment that was sent but not yet received
                                                // blocks with GEN6018 while it is still inside
                                                // WaitTimeForSecondTimePaymnt minutes and is not in
                                                // "D" or "E". Example: a 10-minute wait and a send 4
                                                // minutes ago give the error; after 10 minutes the
                                                // status results decide instead.
                                                if (webPayDto.ReceiveTs == DateTime.MinValue && (webPayDto.SendTs.AddMinutes(Constants.UtilSettings.WaitTimeForSecondTimePaymnt) > DateTime.Now && !StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[] { "D", "E" })))
                                                {
                                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN6018));
                                                    gotoPayColl = false;
                                                }
                                                else if (Constants.AppUtil.extractErrors(errors) == null && Constants.AppUtil.extractErrors(appErrorsCheckFinsih) == null && Constants.AppUtil.extractErrors(appErrorsCheckStatus) == null)
                                                {
                                                    cardFlag = true;
                                                    retunCartId = mvInvPayDto.CartId;
                                                    cardPaymentInvoice = mvInvPayDto.InvId;
                                                    gotoPayColl = false;

                                                }
                                                // A card flag raised by the status check still
                                                // counts when that check reported errors, so the
                                                // invoice is routed as paid rather than added.
                                                if (cardFlag && Constants.AppUtil.extractErrors(appErrorsCheckStatus) != null)
                                                {
                                                    retunCartId = mvInvPayDto.CartId;
                                                    cardPaymentInvoice = mvInvPayDto.InvId;
                                                    gotoPayColl = false;
                                                }
                                            }
                                            else if (StringUtil.isNotBlank(webPayDto.Auth) && StringUtil.equalsIgnoreCaseOr(webPayDto.PayStatInd, new string[] { "V", "B" }))
                                            {
                                                if (Constants.AppUtil.extractErrors(errors) == null)
                                                {
                                                    cardFlag = true;
                                                    retunCartId = mvInvPayDto.CartId;
                                                    cardPaymentInvoice = mvInvPayDto.InvId;
                                                    gotoPayColl = false;
                                                }
                                            }
                                        }//webPayDto
                                    }//webPayDtos
                                }//mvInvPayDto

                                // An invoice already in the grid is not added a second time.
                                foreach (EntInvoiceDto existinEntInvDto in entInvoiceDtos)
                                {
                                    if (selectedEntInvDto != null && selectedEntInvDto.InvoiceNo == existinEntInvDto.InvoiceNo)
                                    {
                                        gotoPayColl = false;
                                    }
                                }

                                // Once cardFlag is true it stays true for the rest of the loop, so
                                // later selections are not added. The first addition made with no
                                // session cart creates a cart and stores its id in
                                // webContext.CartId, so later additions reuse that cart.
                                if (gotoPayColl && cardFlag == false && isSelectedItemsHasSameCart == false)
                                {
                                    //webContext.CartId <= 0 used to check pay called first time
                                    if (webContext.CartId <= 0 && selectedEntInvDto != null)
                                    {
                                        if (!webContext.IsInternal && Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(webContext.Role))
                                        {
                                            cardUserId = webContext.SrvcProviderCan.ToString();
                                        }
                                        else
                                        {
                                            cardUserId = selectedEntInvDto.AccountNo.ToString();
                                        }
                                        List<MvInvPayDto> mvInvPayDtoList = new List<MvInvPayDto>();
                                        mvInvPayDtoList.Add(mvInvPayDto);
                                        // createNewCart returns the new cart id, which becomes the
                                        // session cart.
                                        HasDifferentCart = _paymentCommandService.createNewCart(webContext.ToSessionContext(), selectedEntInvDto, mvInvPayDtoList, webContext.UserId, webContext.LocId, webContext.WorkstationId, selectedEntInvDto.AccountNo, webContext.UserType, webContext.OfficeId);
                                        webContext.CartId = HasDifferentCart;
                                    }
                                    entInvoiceDtos.Add(selectedEntInvDto);
                                }
                            }
                        }

                        if (cardFlag)
                        {
                            // Here cartIds holds the cart of each selected invoice that was found,
                            // so the redirect needs every one of them to be the paid cart.
                            gotoPaymentCollectionForCardPayDone(webContext, errors, retunCartId, cartIds, cardPaymentInvoice, ref RedirectUrl);
                        }

                    }

                    if (isSelectedItemsHasSameCart == true)
                    {
                        // cartIds has at least one entry here, because the shortcut requires
                        // matching selections and each of them added its cart id above. The
                        // session cart becomes that saved cart, and the ENTPAY192 notice lists the
                        // selected invoice numbers.
                        cardFlag = gotoPaymentCollectionForSavedCart(webContext, errors, cartIds[0], cartIds, cardInvoiceCartIds, ref RedirectUrl);
                    }

                }
                else if (StringUtil.equalsIgnoreCase(pageLoadAddRemove, "R"))
                {
                    List<EntInvoiceDto> removedCartInvoiceDtos = new List<EntInvoiceDto>();
                    removedCartInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(removedInvoiceNbrs, webContext.ToSessionContext());
                    // External users skip the removal and get the removal list back when errors
                    // already exist; internal users always go through cartPayment_Remove, which
                    // handles validation and notices.
                    if (!webContext.IsInternal)
                    {
                        if (Constants.AppUtil.extractErrors(errors) == null)
                            entInvoiceDtos = cartPayment_Remove(removedCartInvoiceDtos, selectedRecords, ref errors);
                        else
                            entInvoiceDtos = removedCartInvoiceDtos;
                    }
                    else
                    {
                        entInvoiceDtos = cartPayment_Remove(removedCartInvoiceDtos, selectedRecords, ref errors);
                    }
                }
            }
            else
            {
                // With no request to act on, the grid is redrawn from the previously selected
                // rows.
                entInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(selectedRecords, webContext.ToSessionContext());
            }
            return entInvoiceDtos;
        }

        /// <summary>
        /// Applies only when the permit application is present. A supplement from the O/O query
        /// service that is type APR or 32J, still INVOICED, and whose permit expired before today
        /// adds GEN4312 to the given collection, which is then returned.
        /// </summary>
        private AppErrors validateBeforePayment(int invoiceNo, AppErrors errors)
        {
            if (Constants.IsPermitAppPresent)
            {
                var supplementDto = _ooQueryService.getSupplementByInvoiceNo(invoiceNo);
                if (supplementDto != null)
                {
                    if (supplementDto.PermitExpDT < DateTime.Now.Date && StringUtil.equalsIgnoreCase(supplementDto.SuppStateInd, Constants.OO.SupplementStatusCode.INVOICED) && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "APR", "32J" }))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN4312", new string[] { AppResources.lblExpirationDate }));
                    }
                }
            }
            return errors;
        }

        /// <summary>
        /// Returns the authorization code reported for a web payment. It returns an empty string
        /// when the response is null, carries an error, or has no code. A reported error message is
        /// added to errors, which the caller then tests.
        /// </summary>
        private string getWebPaymentInfo(WebSessionContext webContext, MvWebPayDto webPayDto, AppErrors errors)
        {
            string authCode = string.Empty;
            Utility.Standard.Dto.UIC.WebPay.GetPaymentInfoResponseDto getPaymentInfoResponseDto = _webPaymentQueryService.WebPaymentGetPaymentInfo(webContext.ToSessionContext(), webPayDto, errors);
            if (getPaymentInfoResponseDto != null)
            {
                if (StringUtil.isNotBlank(getPaymentInfoResponseDto.ErrorMessage))
                {
                    errors.addAppError(new AppError(getPaymentInfoResponseDto.ErrorMessage));
                }
                else if (StringUtil.isNotBlank(getPaymentInfoResponseDto.AuthCode))
                {
                    authCode = getPaymentInfoResponseDto.AuthCode;
                }
            }
            return authCode;
        }

        /// <summary>
        /// For each IRP invoice that has a supplement, copies the supplement's account, fleet,
        /// expiry, supplement number and type into webContext. It then runs validateForPayment over
        /// all invoice numbers and stores the returned deposit reference in DepInvId. With several
        /// IRP invoices, the session keeps the last one's values.
        /// </summary>
        private AppErrors validateTransaction(List<EntInvoiceDto> entInvoiceDtoList)
        {
            AppErrors errors = new AppErrors();
            foreach (EntInvoiceDto invoiceDto in entInvoiceDtoList)
            {
                EntInvoiceDto dto = _EntInvoiceQueryService.fetchInvDtls(invoiceDto.InvoiceNo);
                if (dto != null)
                {
                    // Equals is case-sensitive here and throws if ProgramArea is null.
                    if (dto.ProgramArea.Equals("IRP"))
                    {
                        int depRefId = 0;
                        SupplementDto supplementDto = _irpCancelPaymentQueryService.getSupplemtDto(dto.InvoiceNo);
                        if (supplementDto != null)
                        {
                            webContext.AccountNumber = supplementDto.AccountNbr;
                            webContext.FleetNumber = supplementDto.FltNbr;
                            webContext.FleetExpCcYy = supplementDto.FltExpCcYy;
                            webContext.FleetExpMm = supplementDto.FltExpMm;
                            webContext.SupplementNbr = supplementDto.SuppNbr;
                            webContext.IrpFunction = supplementDto.SuppTypeInd;
                            int[] invoiceNoArrayFromEntinvoiceDtoList = entInvoiceDtoList.Select(a => a.InvoiceNo).ToArray();
                            errors.addAppErrors(_irpPostPaymentQueryService.validateForPayment(AppType.IRP, ref depRefId, invoiceNoArrayFromEntinvoiceDtoList));
                            invoiceDto.DepInvId = depRefId;
                        }
                    }
                }
            }
            // Places an invoice after the invoice its DepInvId points to: if invoice 200 has
            // DepInvId 100 and 100 is in the list, 100 comes first. List.Sort is unstable and this
            // comparer orders only such pairs, so other relative positions are not preserved.
            entInvoiceDtoList.Sort((a, b) =>
            {
                if (a.DepInvId == b.InvoiceNo)
                    return 1;
                else if (b.DepInvId == a.InvoiceNo)
                    return -1;
                else
                    return 0;
            });
            return errors;
        }

        /// <summary>
        /// Returns the client name for the given CAN, or an empty string when the CAN is blank.
        /// </summary>
        private string populatePayerName(string payerCan)
        {
            string payerName = string.Empty;
            if (StringUtil.isBlank(payerCan))
                payerName = string.Empty;
            else
                payerName = _entClientQueryService.getEntClientName(StringUtil.ConvertToInt(payerCan));
            return payerName;
        }

        /// <summary>
        /// Handles the Pay button. It validates the grid invoices, payer and receipt date, blocks
        /// payers with the NSF flag, and routes overridable errors through the override
        /// authenticator. It then moves to the final view, or to payment collection for an internal
        /// user resuming a pending web cart. An invalid ModelState returns null.
        /// </summary>
        [NonAction]
        public ActionResult btnpay(CartPaymentModel cartPaymentModel)
        {
            AppErrors cartPayPay_Errors = new AppErrors();
            logger.info("Entering btnpay(), cartPaymentModel: " + cartPaymentModel);
            ActionResult _ActionRes = null;
            if (ModelState.IsValid)
            {
                // The session account becomes the payer. ViewPageCommon later uses it to look up
                // the cart when none is set.
                webContext.AccountNumber = StringUtil.ConvertToInt(cartPaymentModel.payerAccountNo);

                List<EntInvoiceDto> invoiceDto = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());
                // Name1 takes the first invoice's description.
                if (invoiceDto.Count > 0)
                    webContext.Name1 = invoiceDto[0].Description;
                else
                    cartPayPay_Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY111", new string[] { AppResources.lblTransaction }));

                List<EntInvoiceDto> removedCartInvoiceDtos = new List<EntInvoiceDto>();
                removedCartInvoiceDtos = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());
                validateCart(cartPaymentModel, cartPayPay_Errors, removedCartInvoiceDtos);
                // Check if the Payer is blacklisted
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(webContext.AccountNumber);
                if (entClientDto != null && StringUtil.equalsIgnoreCase(entClientDto.NSFFlag, "Y"))
                {
                    // The message's "[W]" marker is replaced by "[E]", and the text is built into
                    // an AppError with true.
                    cartPayPay_Errors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT257", new string[] { entClientDto.can.ToString() }).Message.Replace("[W]", "[E]"), true));
                }
                bool allowToContinue = true;
                // Overridable errors show the override authenticator. The authenticated flag comes
                // from the RouteData entry, and only an unauthenticated override sets
                // allowToContinue to false here.
                if (Constants.AppUtil.extractOverridableErrors(cartPayPay_Errors) != null)
                {
                    cartPaymentModel.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                    cartPaymentModel.ShowOverrideAuthenticator = true;
                    OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)RouteData.Values["overrideAuthenticatorVM"];
                    if (overrideAuthenticatorVM.IsAuthenticated)
                    {
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(cartPayPay_Errors);
                        cartPaymentModel.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        allowToContinue = true;
                    }
                    else
                    {
                        overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(cartPayPay_Errors);
                        cartPaymentModel.overrideAuthenticatorVM = overrideAuthenticatorVM;
                        allowToContinue = false;
                    }
                }

                // The step proceeds only with no errors and no messages at all, and only if
                // allowToContinue is also true.
                if ((Constants.AppUtil.extractErrors(cartPayPay_Errors) == null && Constants.AppUtil.extractMessages(cartPayPay_Errors) == null) && allowToContinue == true)
                {
                    // An internal user resuming a cart from the pending web payments list skips
                    // the final view. The first invoice-payment row of that cart is looked up and
                    // passed on as a paid card cart with a one-element cart list that matches it,
                    // so the redirect branch is taken. The lookup must find a row, since CartId is
                    // read from it.
                    if (cartPaymentModel.cartIdFromWebPending != null && !StringUtil.isBlank(cartPaymentModel.cartIdFromWebPending) && StringUtil.ConvertToInt(cartPaymentModel.cartIdFromWebPending) > 0 && webContext.IsInternal)
                    {
                        int cartId = StringUtil.ConvertToInt(cartPaymentModel.cartIdFromWebPending);

                        MvCartInvPayDto mvCartInvPayDto = _CartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartId, -1).FirstOrDefault();
                        List<int> cartIds = new List<int>();
                        cartIds.Add(mvCartInvPayDto.CartId);

                        string tempRUrl = string.Empty;

                        _ActionRes = gotoPaymentCollectionForCardPayDone(webContext, new AppErrors(), mvCartInvPayDto.CartId, cartIds, mvCartInvPayDto.InvId, ref tempRUrl);
                        if (_ActionRes == null)
                            _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
                    }
                    else
                        _ActionRes = ViewPageCommon(cartPaymentModel);
                }
                else
                {
                    _CoreUtil.setModelErrors(cartPayPay_Errors, ModelState);
                    _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
                }
            }
            logger.info("Exiting btnpay(), errors: " + Constants.AppUtil.extractString(cartPayPay_Errors));
            return _ActionRes;

        }

        /// <summary>
        /// Client-side check before invoices are added. It runs ValidateCartStatus for each
        /// "#"-separated invoice that is already in a cart, discards the AppErrors, and returns one
        /// status entry from the accumulated code string as JSON.
        /// </summary>
        public JsonResult ValidateCartStatusForAdd(string InvoiceNbrs)
        {
            List<string> invoiceNo = new List<string>();
            string strError = string.Empty;
            if (InvoiceNbrs.Contains("#"))
            {
                invoiceNo = InvoiceNbrs.Split('#').ToList();
            }
            else
            {
                invoiceNo.Add(InvoiceNbrs);
            }
            foreach (string item in invoiceNo)
            {
                var mvCartDto = _CartQueryService.getMvCartDtoByInvoiceId(StringUtil.ConvertToInt(item));
                AppErrors errors = new AppErrors();
                if (mvCartDto != null && mvCartDto.CartId > 0)
                {
                    ValidateCartStatus(mvCartDto.CartId, StringUtil.ConvertToInt(item), errors, ref strError);
                }
            }
            // With several "*"-separated entries, the last one starting with "3" wins, otherwise
            // the first. So "1#a*3#b" returns "3#b" and "1#a*2#b" returns "1#a". Without "*" the
            // whole string is returned, and it may be empty.
            if (strError.Contains('*'))
            {
                int count = 0;
                string[] statusEntries = strError.Split('*');
                if (statusEntries.Length > 0)
                {
                    foreach (string statusEntry in statusEntries)
                    {
                        if (statusEntry.Substring(0, 1) == "3")
                        {
                            count++;
                            strError = statusEntry;
                        }
                    }
                    if (count == 0)
                    {
                        strError = statusEntries[0];
                    }
                }
            }
            return Json( strError );
        }

        /// <summary>
        /// Checks one invoice against one cart and adds to errors. It also appends status entries
        /// to str, separated by "*", each made of "#"-separated fields: code, cart, creating user,
        /// time and wait minutes. Code 4 flags a supplement from the O/O query service tied to
        /// another service provider. Code 3 marks an invoice another user added within
        /// WaitTimeForCartAdd minutes, 1 one added earlier, and 2 a waiting web payment. A cart id
        /// or invoice id of 0 or less skips every check.
        /// </summary>
        public AppErrors ValidateCartStatus(int cartId, int InvId, AppErrors errors, ref string str)
        {
            logger.info("Entering ValidateCartStatus()");
            MvCartInvPayDto mvCartInvPayDto = new MvCartInvPayDto();
            if (cartId > 0 && InvId > 0)
            {
                string instr = str;
                string combineDetails = string.Empty;
                MvCartDto mcdto = _CartQueryService.getMvCartDto(cartId);
                mvCartInvPayDto = _CartQueryService.getMvCartInvPayDto(cartId, InvId);
                // When the invoice is not in this cart, the row is looked up by invoice alone.
                // Finding none, or finding it in a different cart, adds ENTPAY172, and the checks
                // below then use whatever row was found.
                if (mvCartInvPayDto == null)
                {
                    mvCartInvPayDto = _CartQueryService.getMvCartInvPayDtobyInvId(InvId);
                    if (mvCartInvPayDto == null)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY172", new string[] { InvId.ToString() }));
                    }
                    else if(cartId != mvCartInvPayDto.CartId)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY172", new string[] { InvId.ToString() }));
                    }
                }
                AppErrors checkstatuserro = new AppErrors();
                MvWebPayDto webpayDto = _paymentQueryService.getWebPayDetailForCartInvoice(cartId);
                if (webpayDto != null)
                {
                    if (webpayDto.PayStatInd == "E")
                    {
                        bool cardflag = false;
                        _webPaymentCommandService.checkStatusForWebPayment(webpayDto.Token, errors, checkstatuserro, webContext.ToSessionContext(), ref cardflag);
                        // An "E" web payment whose status check leaves checkstatuserro without
                        // errors ends the method early and skips the owner checks. Anything the
                        // check added goes straight into errors, which is passed as its second
                        // argument.
                        if (checkstatuserro.IrpError == null)
                        {
                            return errors;
                        }
                    }
                }
                bool flag = true;
                if (Constants.IsPermitAppPresent && webContext.Role != null && Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(webContext.Role))
                {
                    var supplementDto = _ooQueryService.getSupplementByInvoiceNo(InvId);
                    if (supplementDto != null && supplementDto.SrvcProviderCan != 0 && supplementDto.SrvcProviderCan != webContext.SrvcProviderCan)
                    {
                        // Code 4 carries no details, only "4#", with a "*" in front when str
                        // already has content.
                        str = str + (str.Trim() == "" ? "4" : "*4") + "#";
                        flag = true;
                    }
                }
                // The remaining checks run only for a row that someone other than the current user
                // created. So a user's own invoices get no PAID, DELETED or waiting-payment errors
                // from this block.
                if (((mvCartInvPayDto != null && !StringUtil.equalsIgnoreCase(mvCartInvPayDto.CreateUserid, webContext.UserId)) && flag))
                {
                    bool isCheckstatus = false;
                    if (mvCartInvPayDto != null)
                    {
                        combineDetails = mvCartInvPayDto.CartId + "#" + mvCartInvPayDto.CreateUserid + "#" + mvCartInvPayDto.CreateTs.ToString("hh:mm:ss tt") + "#" + Constants.UtilSettings.WaitTimeForCartAdd;
                        // The times are compared strictly, so a row exactly WaitTimeForCartAdd
                        // minutes old gets neither code 3 nor code 1. Example: a wait of 15 and a
                        // row added 5 minutes ago give "3#cart#user#time#15".
                        if (mvCartInvPayDto != null && mvCartInvPayDto.CreateTs.AddMinutes(Constants.UtilSettings.WaitTimeForCartAdd) > System.DateTime.Now)
                        {
                            str = str + (str.Trim() == "" ? "3" : "*3") + "#" + combineDetails.ToString();
                            isCheckstatus = true;
                        }
                        if (mvCartInvPayDto != null && mvCartInvPayDto.CreateTs.AddMinutes(Constants.UtilSettings.WaitTimeForCartAdd) < System.DateTime.Now)
                        {
                            str = str + (str.Trim() == "" ? "1" : "*1") + "#" + combineDetails.ToString();
                        }
                    }
                    // mcdto must not be null here, since getMvCartDto's result is read directly.
                    if (mcdto.CartStatInd == Constants.CartStatus.PAID)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY171", new string[] { InvId.ToString() }));
                    }
                    else if (mcdto.CartStatInd == Constants.CartStatus.DELETED)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY172", new string[] { InvId.ToString() }));
                    }

                    MvWebPayDto mvWebdto = _paymentQueryService.getWebPayDetailForCartInvoice(cartId);
                    // A code 3 entry already covers the invoice. A waiting "W" payment therefore
                    // adds code 2 and ENTPAY173 only when this call wrote no code 3.
                    if (mvWebdto != null && mvWebdto.PayStatInd == "W" && mvWebdto.Token.Trim() != "" && !isCheckstatus)
                    {
                        str = str + (str.Trim() == "" ? "2" : "*2") + "#" + combineDetails.ToString();
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY173"));
                    }
                }

            }
            logger.info("Entering ValidateCartStatus(), errors: " + Constants.AppUtil.extractString(errors));
            return errors;
        }
        private void validateCart(CartPaymentModel model, AppErrors errors, List<EntInvoiceDto> removedCartInvoiceDtos)
        {
            // Runs every pre-payment check in turn and adds all findings to errors without
            // stopping between groups. The groups are: cart status per invoice, IRP mixed with
            // other programs, supplement locks, external web processing states, payer supervisor
            // flag, required payer and receipt date, payer existence, receipt date not in the
            // future, payer matching the invoices, audit payments by other roles, and past
            // quarterly IRP payments.
            logger.info("Entering validateCart()");
            string str = string.Empty;
            if (removedCartInvoiceDtos.Count > 0)
            {
                foreach (EntInvoiceDto removeDto in removedCartInvoiceDtos)
                {
                    ValidateCartStatus(removeDto.CartId, removeDto.InvoiceNo, errors, ref str);
                }
                // PRE-PAID descriptions are left out of both counts. One IRP invoice and one IFTA
                // invoice give ENTPAY57, while an IRP invoice with a PRE-PAID one does not.
                // ProgramArea is compared case-sensitively.
                int irpCount = removedCartInvoiceDtos.Count(dto => (dto.ProgramArea == "IRP" && !dto.Description.Contains("PRE-PAID")));
                int nonIrpCount = removedCartInvoiceDtos.Count(dto => (dto.ProgramArea != "IRP" && !dto.Description.Contains("PRE-PAID")));
                if (irpCount > 0 && nonIrpCount > 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY57"));
                }
            }
            if (Constants.isSupplementlockingAllowed)
            {
                foreach (EntInvoiceDto objEntInvoiceDto in removedCartInvoiceDtos)
                {
                    EntInvoiceDto searchDto = _EntInvoiceQueryService.fetchInvDtls(objEntInvoiceDto.InvoiceNo);
                    if (searchDto != null)
                    {
                        if (searchDto.ProgramArea == "IRP")
                        {
                            SupplementDto suppDto = _irpCancelPaymentQueryService.getSupplemtDto(searchDto.InvoiceNo);
                            PermitSuppDto permitSuppDto = _PermitSuppQueryService.getPermitDto(searchDto.InvoiceNo);
                            if (suppDto != null && suppDto.SessionNbr > 0)
                            {
                                var ActiveDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(suppDto.SessionNbr);
                                if (ActiveDto != null && StringUtil.equalsIgnoreCase(ActiveDto.Status, "A"))
                                {
                                    DateTime dt = System.DateTime.Now;
                                    // CompareTo <= 0 means the lock window has not yet passed, so
                                    // at exactly LastUpdTs plus the duration the lock still holds.
                                    if (dt.CompareTo(ActiveDto.LastUpdTs.AddMinutes(Constants.UtilSettings.SupplementLockingDuration)) <= 0)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(webContext.UserId, ActiveDto.LastUpdUserid))
                                        {
                                            if (webContext.IsInternal)
                                            {
                                                // Internal users get a GEN1243 error naming the lock
                                                // holder, built with the "CART LOCKING OVERRD"
                                                // string and webContext.IsInternal. External users
                                                // get GEN1244, and the break ends the loop over
                                                // invoices.
                                                errors.addAppError(new AppError("CART LOCKING OVERRD", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1243), ActiveDto.LastUpdUserid), true, true, webContext.IsInternal));
                                            }
                                            else
                                            {
                                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1244));
                                                break;
                                            }

                                        }
                                    }
                                }
                            }
                            else if (permitSuppDto != null && permitSuppDto.SessionNbr > 0)
                            {
                                var ActiveDto = _mcsSessionActivityQueryService.getMcsSessionActivityDto(permitSuppDto.SessionNbr);
                                if (ActiveDto != null && StringUtil.equalsIgnoreCase(ActiveDto.Status, "A"))
                                {
                                    DateTime dt = System.DateTime.Now;
                                    if (dt.CompareTo(ActiveDto.LastUpdTs.AddMinutes(Constants.UtilSettings.SupplementLockingDuration)) <= 0)
                                    {
                                        if (!StringUtil.equalsIgnoreCase(webContext.UserId, ActiveDto.LastUpdUserid))
                                        {
                                            if (webContext.IsInternal)
                                            {
                                                errors.addAppError(new AppError("CART LOCKING OVERRD", string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1243), ActiveDto.LastUpdUserid), true, true, webContext.IsInternal));
                                            }
                                            else
                                            {
                                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1244));
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (!webContext.IsInternal)
            {
                // External users may not pay invoices whose web processing is still open. The IRP
                // branch tests the fetched invoice's program area, while the O/O, IFTA and FTAX
                // branches test the grid row's own value.
                foreach (EntInvoiceDto objEntInvoiceDto in removedCartInvoiceDtos)
                {
                    EntInvoiceDto searchDto = _EntInvoiceQueryService.fetchInvDtls(objEntInvoiceDto.InvoiceNo);
                    if (searchDto != null)
                    {
                        if (searchDto.ProgramArea == "IRP")
                        {
                            SupplementDto suppDto = _irpCancelPaymentQueryService.getSupplemtDto(searchDto.InvoiceNo);
                            if (suppDto != null)
                            {
                                McsIrWebProcessDto webProcessDto = _McsIrWebProcessingQueryService.getMcsIrWebProcessDto(suppDto.AccountNbr, suppDto.FltExpCcYy, suppDto.FltNbr, suppDto.SuppNbr, webContext.UserId);
                                if (webProcessDto != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(webProcessDto.StatusInd, "PEN"))
                                    {
                                        // The invoice number is appended after the GEN1418 text so
                                        // several pending invoices can be told apart.
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1418).Message + " [" + AppResources.lblInvoiceNo + ":" + objEntInvoiceDto.InvoiceNo.ToString() + "]");
                                    }
                                }
                            }
                        }
                        else if (objEntInvoiceDto.ProgramArea == "O/O")
                        {
                            Utility.Standard.Dto.OO.ODSupplementDto oDSupplementDto = _ooQueryService.getSupplementByInvoiceNo(objEntInvoiceDto.InvoiceNo);
                            if (oDSupplementDto != null)
                            {
                                var PermitWebProcessDto = _ooQueryService.getMcsPermitWebProcessDto(oDSupplementDto.AccountNbr, oDSupplementDto.PermitCode, oDSupplementDto.PermitYear, oDSupplementDto.SupplimentSeqNbr, oDSupplementDto.SuppNbr, oDSupplementDto.PermitMm);
                                if (PermitWebProcessDto != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(PermitWebProcessDto.StatusInd, "PEN"))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1418).Message + " [" + AppResources.lblInvoiceNo + ":]" + objEntInvoiceDto.InvoiceNo.ToString());
                                    }
                                }
                            }
                        }
                        else if (objEntInvoiceDto.ProgramArea == "IFTA")
                        {

                            var SupplementDtos = _iIFTAQueryServices.GetSupplementDtosForInvoiceNbr(new int[] { objEntInvoiceDto.InvoiceNo });
                            var taxReturnDtos = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { objEntInvoiceDto.InvoiceNo });
                            foreach (Utility.Standard.Dto.IFTA.IfFleetSupplementDto sup in SupplementDtos)
                            {
                                // Each IFTA supplement and tax return needs a processing row. None
                                // gives GENWEBP19, and "PEN" or "CLS" gives ENTPAY24; either
                                // outcome stops checking that list.
                                var checkDto = _mcsIfWebProcessingQueryService.fetchRecordForUpdate(sup.Can, Convert.ToInt16(sup.FlNbr), Convert.ToInt16(sup.FlExpCcyy),0, Convert.ToInt16(sup.SupNbr),"F","");
                                if (checkDto == null)
                                {
                                    AppError apperr = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GENWEBP19));
                                    errors.addAppError(apperr);
                                    break;
                                }
                                if (checkDto != null && StringUtil.equalsIgnoreCaseOr(checkDto.StatusInd, new string[] { "PEN", "CLS" }))
                                {
                                    AppError apperr = new AppError(Constants.UtilSettings.ErrorMessages("ENTPAY24"));
                                    errors.addAppError(apperr);
                                    break;
                                }
                                if (checkDto != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(checkDto.StatusInd, "PEN"))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1418).Message + " [" + AppResources.lblInvoiceNo + ":]" + objEntInvoiceDto.InvoiceNo.ToString());
                                        break;
                                    }
                                }
                            }
                            foreach (Utility.Standard.Dto.IFTA.IfTaxReturnDto tax in taxReturnDtos)
                            {
                                var checkDto = _mcsIfWebProcessingQueryService.fetchRecordForUpdate(tax.Can, Convert.ToInt16(tax.FleetNo), Convert.ToInt16(tax.ReturnYear), (short)tax.ReturnQtr, Convert.ToInt16(tax.AmendNbr),"F",tax.FuelType);
                                if (checkDto == null)
                                {
                                    AppError apperr = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GENWEBP19));
                                    errors.addAppError(apperr);
                                    break;
                                }
                                if (checkDto != null && StringUtil.equalsIgnoreCaseOr(checkDto.StatusInd, new string[] { "PEN", "CLS" }))
                                {
                                    AppError apperr = new AppError(Constants.UtilSettings.ErrorMessages("ENTPAY24"));
                                    errors.addAppError(apperr);
                                    break;
                                }
                                if (checkDto != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(checkDto.StatusInd, "PEN"))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1418).Message + " [" + AppResources.lblInvoiceNo + ":]" + objEntInvoiceDto.InvoiceNo.ToString());
                                        break;
                                    }
                                }
                            }
                        }
                        else if (objEntInvoiceDto.ProgramArea == "FTAX")
                        {
                            var taxReturnDtos = _iFTAXQueryService.GetTaxReturnDtoForInvoiceNbr(objEntInvoiceDto.InvoiceNo);
                            if (taxReturnDtos != null)
                            {
                                var checkDto = _mcsIfWebProcessingQueryService.fetchRecordForUpdate(taxReturnDtos.Can, Convert.ToInt16(taxReturnDtos.LocNo), Convert.ToInt16(taxReturnDtos.ReturnYear), (short)taxReturnDtos.ReturnQtr, Convert.ToInt16(taxReturnDtos.AmendNbr),"T",taxReturnDtos.FuelType);
                                if (checkDto == null)
                                {
                                    AppError apperr = new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GENWEBP19));
                                    errors.addAppError(apperr);
                                    // The FTAX branch has no inner loop, so this break leaves the
                                    // loop over invoices and later invoices go unchecked.
                                    break;
                                }
                                if (checkDto != null && StringUtil.equalsIgnoreCaseOr(checkDto.StatusInd, new string[] { "PEN", "CLS" }))
                                {
                                    AppError apperr = new AppError(Constants.UtilSettings.ErrorMessages("ENTPAY24"));
                                    errors.addAppError(apperr);
                                    break;
                                }
                                if (checkDto != null)
                                {
                                    if (StringUtil.equalsIgnoreCase(checkDto.StatusInd, "PEN"))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1418).Message + " [" + AppResources.lblInvoiceNo + ":]" + objEntInvoiceDto.InvoiceNo.ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The literal "undefined" counts as no payer in all of these payer checks.
            if (model.payerAccountNo != null && model.payerAccountNo!="undefined")
            {
                Utility.Standard.Dto.IRP.AccountDto accountDto = _irpQueryService.getAccountDto(Convert.ToInt32(model.payerAccountNo));
                if (accountDto != null && StringUtil.equalsIgnoreCase(accountDto.ContactSupervisorF, "Y"))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1179));
                }
            }
            if (StringUtil.isBlank(model.payerAccountNo) || model.payerAccountNo == "undefined")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY25", new string[] { AppResources.lblPayerNameAccountNo }));
            }
            if (!model.recieptDate.HasValue)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY25", new string[] { AppResources.lblReceiptDate }));
            }
            if (StringUtil.isNotBlank(model.payerAccountNo) && model.payerAccountNo != "undefined")
            {
                EntClientDto dto = _entClientQueryService.getEntClientDto(StringUtil.ConvertToInt(model.payerAccountNo));
                // The payer must exist as a client and must not be 0; otherwise ENTPAY27 is added.
                if ((dto == null || StringUtil.ConvertToInt(model.payerAccountNo) == 0))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY27", new string[] { model.payerAccountNo }));
                }
            }
            if (StringUtil.IsNotNull(model.recieptDate))
            {
                AppErrors apprErrs = new AppErrors();
                apprErrs.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblReceiptDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(model.recieptDate))));
                // The future-date check runs only when ValidateDate returned no messages, so an
                // unparseable date gets one error, not two.
                if (Constants.AppUtil.extractMessages(apprErrs) == null)
                {
                    if (DateTime.Compare(StringUtil.ConvertToDateTime(model.recieptDate), DateTime.Today) > 0)
                    {
                        apprErrs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY32"));
                    }
                }
                errors.addAppErrors(apprErrs);
            }
            if (!StringUtil.isBlank(model.payerAccountNo) && model.payerAccountNo != "undefined")
            {
                List<EntInvoiceDto> entInvoiceDto = _paymentQueryService.getEntInvDtosFromGrid(model.addToCartInvoiceNbr, webContext.ToSessionContext());
                if (entInvoiceDto.Count > 0)
                {
                    // CheckForSameClient returns false on an empty list, which is why it runs only
                    // when the grid yields invoices.
                    bool status = CheckForSameClient(entInvoiceDto, model);
                    if (!status)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY54"));
                    }
                }
            }
            string[] admRoles = Constants.UtilSettings.AdminRoles.Split(',');
            string[] clmRoles = Constants.UtilSettings.CollectionRoles.Split(',');

            // string.Split returns at least one element, so both length tests pass and the block
            // applies to any role outside both the admin and the collection lists. Only the first
            // invoice is checked: an IRP AUD supplement or an IFTA AUDT return adds GEN5006.
            if (admRoles.Length > 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, admRoles))
            {
                if (clmRoles.Length > 0 && !StringUtil.equalsIgnoreCaseOr(webContext.Role, clmRoles))
                {
                    AppErrors clmErrors = new AppErrors();

                    EntInvoiceDto entInvoiceDto = _paymentQueryService.getEntInvDtosFromGrid(model.addToCartInvoiceNbr, webContext.ToSessionContext()).FirstOrDefault();

                    SupplementDto irpSuppDto = null;
                    Utility.Standard.Dto.IFTA.IfTaxReturnDto iftaTaxReturnDto = null;
                    if (entInvoiceDto != null)
                    {
                        if (entInvoiceDto.ProgramArea == "IRP")
                        {
                            irpSuppDto = _irpQueryService.getSupplementByInvoiceNbrs(new List<int> { entInvoiceDto.InvoiceNo }).FirstOrDefault();
                        }
                        else if (entInvoiceDto.ProgramArea == "IFTA")
                        {
                            iftaTaxReturnDto = _iIFTAQueryServices.GetTaxReturnDtosForInvoiceNbr(new int[] { entInvoiceDto.InvoiceNo }).ToList().FirstOrDefault();
                        }

                        if (irpSuppDto != null && StringUtil.equalsIgnoreCase(irpSuppDto.SuppTypeInd, "AUD"))
                        {
                            clmErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5006));
                        }
                        if (iftaTaxReturnDto != null && StringUtil.equalsIgnoreCase(iftaTaxReturnDto.ReturnType, "AUDT"))
                        {
                            clmErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5006));
                        }
                    }
                    errors.addAppErrors(clmErrors);
                }
            }

            if (removedCartInvoiceDtos.Count > 0)
            {
                foreach (EntInvoiceDto entInvoiceDto in removedCartInvoiceDtos)
                {
                    EntInvoiceDto searchDto = _EntInvoiceQueryService.fetchInvDtls(entInvoiceDto.InvoiceNo);
                    if (searchDto != null)
                    {
                        if (StringUtil.equalsIgnoreCase(searchDto.ProgramArea, "IRP"))
                        {
                            SupplementDto supDto = _irpCancelPaymentQueryService.getSupplemtDto(searchDto.InvoiceNo);
                            // An IRP supplement with quarterly payment, other than AUD, cannot be
                            // paid once the calendar month of its effective date has passed. An
                            // effective date in an earlier month of this year, or in any earlier
                            // year, gives IRPBILL23; the same month passes.
                            if (supDto != null && StringUtil.equalsIgnoreCase(supDto.QuatPaymF, "Y"))
                            {
                                DateTime suppEffDate = supDto.SuppEffDate.Date;
                                DateTime currentDate = DateTime.Now.Date;
                                if (suppEffDate != DateTime.MinValue && !StringUtil.equalsIgnoreCase(supDto.SuppTypeInd, "AUD"))
                                {
                                    if ((currentDate.Year == suppEffDate.Year && currentDate.Month > suppEffDate.Month) || currentDate.Year > suppEffDate.Year)
                                    {
                                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL23));
                                    }
                                }
                            }
                        }
                    }
                }
            }
            logger.info("Exiting validateCart(), error: " + Constants.AppUtil.extractString(errors));
        }

        private List<int> getServiceProviderList(List<EntInvoiceDto> entInvoiceDtoList)
        {
            // Collects the service-provider CANs that may pay for the invoices. For IRP
            // descriptions with more than four segments it takes the provider of the supplement's
            // fleet; for O/O it takes all permit providers of the account. The list can contain
            // duplicates.
            List<int> list = new List<int>();
            string[] programArea;
            foreach (EntInvoiceDto obj in entInvoiceDtoList)
            {
                programArea = obj.Description.Split(';');
                if (programArea[0].Equals("IRP"))
                {
                    if (!obj.Description.Equals("PRE-PAID") && obj.Description.Split(';').Length > 4)
                    {
                        // getSupplementDto must return a supplement here, because its fleet fields
                        // are read directly.
                        SupplementDto supDto = _paymentQueryService.getSupplementDto(obj.InvoiceNo);

                        var fleetDto = _irpQueryService.getFleet(obj.AccountNo, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm);

                        if (fleetDto != null && fleetDto.getSrvcProviderId() > 0)
                        {
                            list.Add(fleetDto.getSrvcProviderId());
                        }
                    }
                }
                else if (programArea[0].Equals("O/O"))
                {
                        var PermitSrvcProviderDto = _ooQueryService.getMcsPermitSrvcProviderDtosByAccountNbr(obj.AccountNo);
                        if (PermitSrvcProviderDto.Count>0)
                        {
                            list.AddRange(PermitSrvcProviderDto.Select(a => a.SrvcPrvdrId).ToList());
                        }
                    
                }
            }
            return list;
        }

        private bool CheckForSameClient(List<EntInvoiceDto> entInvoiceDtoList, CartPaymentModel model)
        {
            // Decides whether the payer may pay every invoice in the list. The payer must be the
            // invoice account, be one of the invoices' service providers, or be the external
            // service-provider user's own SrvcProviderCan. An empty list returns false.
            bool status = false;
            int tar = 0;
            List<int> srvcPrvdrId = new List<int>();
            var context = webContext;   // the user's session (UtilSettings.SessionContext is a new, empty one at each read: no role, never internal)

            srvcPrvdrId = getServiceProviderList(entInvoiceDtoList);          
            for (int i = 0; i < entInvoiceDtoList.Count; i++)
            {
                if (entInvoiceDtoList.Count == 1)
                {
                    tar = entInvoiceDtoList[i].AccountNo;
                    srvcPrvdrId = getServiceProviderList(entInvoiceDtoList);
                    // && binds tighter than ||, so the test reads: (same account and payer is that
                    // account) or payer is in the provider list.
                    if (tar.Equals(entInvoiceDtoList[i].AccountNo) && StringUtil.ConvertToInt(model.payerAccountNo).Equals(entInvoiceDtoList[i].AccountNo)
                         || srvcPrvdrId.Any(a => a.Equals(StringUtil.ConvertToInt(model.payerAccountNo))))
                    {
                        status = true;
                        break;
                    }
                    else if ((!context.IsInternal && Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role)) && StringUtil.ConvertToInt(model.payerAccountNo).Equals(StringUtil.ConvertToInt(context.SrvcProviderCan.ToString())))
                    {
                        status = true;
                        break;
                    }
                   
                    else
                    {
                        status = false;
                        break;
                    }
                }
                else if (i == 0)
                {
                    // With several invoices, the first one only sets the reference account tar and
                    // is not tested itself. Each later one must match both tar and the payer, or
                    // satisfy a provider rule. Example: accounts 10 and 10 with payer 10 give
                    // true; accounts 10 and 20 with payer 10 give false unless 10 is a listed
                    // provider.
                    tar = entInvoiceDtoList[i].AccountNo;
                }
                else
                {
                    if (tar.Equals(entInvoiceDtoList[i].AccountNo) && StringUtil.ConvertToInt(model.payerAccountNo).Equals(entInvoiceDtoList[i].AccountNo) || srvcPrvdrId.Any(a => a.Equals(StringUtil.ConvertToInt(model.payerAccountNo))))
                    {
                        status = true;
                    }
                    else if (!context.IsInternal && Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(context.Role) && StringUtil.ConvertToInt(model.payerAccountNo).Equals(context.SrvcProviderCan))
                    {
                        status = true;
                    }
                    else
                    {
                        status = false;
                        break;
                    }
                }
            }
            return status;
        }

        private bool CheckForSameSupplementDetails(List<EntInvoiceDto> entInvoiceDtoList, CartPaymentModel model)
        {
            // Returns false when two supplements for one account are both DEV. Only the first
            // supplement per account is stored and later ones are compared with it, so DEV then
            // DEV gives false, while ADD, DEV, DEV gives true because each DEV is compared with
            // ADD.
            bool status = true;
            Dictionary<int, string> supplements = new Dictionary<int, string>();
            var supplementDtos = _irpQueryService.getSupplementByInvoiceNbrs(entInvoiceDtoList.Select(x => x.getInvoiceNo()).ToList());
            for (int i = 0; i < supplementDtos.Count; i++)
            {
                if (!supplements.ContainsKey(supplementDtos[i].AccountNbr))
                {
                    supplements.Add(supplementDtos[i].AccountNbr, supplementDtos[i].SuppTypeInd);
                }
                else
                {
                    if (supplements.Where(x => x.Key == supplementDtos[i].AccountNbr && StringUtil.equalsIgnoreCase(supplementDtos[i].SuppTypeInd, "DEV") && StringUtil.equalsIgnoreCase(x.Value, supplementDtos[i].SuppTypeInd)).Count() > 0)
                    {
                        status = false;
                    }
                }
            }
            return status;
        }

        protected ActionResult ViewPageCommon(CartPaymentModel cartPaymentModel)
        {
            // Last step of Pay. It repeats the initial validation, adds the cash-drawer check for
            // direct payments, and resolves the cart from the session or by the payer account set
            // in btnpay. It then runs validatePay on the grid invoices: with no errors it shows
            // Cart_Payment_View, otherwise the initial page.
            logger.info("Entering ViewPageCommon()");
            ActionResult _ActionRes =  null;
            AppErrors _errors = new AppErrors();
            _errors = _paymentQueryService.validateInitialize(webContext.ToSessionContext(), string.Empty, string.Empty);
            if (webContext.IsDirectPayment == "Y")
            {
                _errors.addAppErrors(_paymentQueryService.ValidateCashDrawerforThresholdAmount(webContext.ToSessionContext()));
            }
            if (Constants.AppUtil.extractErrors(_errors) != null)
            {
                _CoreUtil.setModelErrors(_errors, ModelState);
                _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
            }
            else
            {
                string cartId = "";
                string payAccountNo = cartPaymentModel.payerAccountNo;
                string payServiceType = "D-PDF";
                string regType = "D";
                List<EntInvoiceDto> afterRemovalOfInvoice = new List<EntInvoiceDto>();
                afterRemovalOfInvoice = _paymentQueryService.getEntInvDtosFromGrid(cartPaymentModel.addToCartInvoiceNbr, webContext.ToSessionContext());
                DateTime recieptDate = StringUtil.ConvertToDateTime(cartPaymentModel.recieptDate);
                int registrationNbr = webContext.AccountNumber;
                if (webContext.CartId > 0)
                {
                    cartId = webContext.CartId.ToString();
                }
                else
                {
                    // registrationNbr is webContext.AccountNumber, which btnpay has just set to
                    // the payer.
                    cartId = _paymentQueryService.getCartIdGivenCanUserId(StringUtil.ConvertToInt(StringUtil.isBlank(registrationNbr.ToString()) ? "0" : registrationNbr.ToString()), webContext.UserId).ToString();
                }
                if (StringUtil.ConvertToInt(cartId) > 0)
                {
                    cartPaymentModel.payerName = populatePayerName(payAccountNo);
                }
                int accountNo = payAccountNo == "" ? 0 : Convert.ToInt32(payAccountNo);
                _errors.addAppErrors(_paymentQueryService.validatePay(webContext.UserId, payAccountNo, webContext.UserType, payServiceType, afterRemovalOfInvoice, regType, webContext.ToSessionContext(), recieptDate));
                if (Constants.AppUtil.extractErrors(_errors) != null)
                {
                    _CoreUtil.setModelErrors(_errors, ModelState);
                    _ActionRes = View(DisplayPage.Cart_Payment.ToString(), cartPaymentModel);
                }
                else
                {
                    if (Constants.AppUtil.extractMessages(_errors) != null)
                    {
                        _CoreUtil.setModelErrors(_errors, ModelState);
                    }
                    // Non-blocking messages are shown on the final view while the user continues.
                    _ActionRes = View(DisplayPage.Cart_Payment_View.ToString(), cartPaymentModel);
                }

            }
            logger.info("Exiting ViewPageCommon(), error: " + Constants.AppUtil.extractString(_errors));
            return _ActionRes;
        }

        private ActionResult gotoPaymentCollectionForCardPayDone(WebSessionContext webContext, AppErrors errors, int webPayCartId, List<int> cartIds, int CardPaymentInvoice, ref string RedirectUrl)
        {
            // Prepares the move to payment collection after a finished card payment, but only when
            // every cart id in the list equals the paid cart. The comparison goes through strings
            // and gives the same result as comparing the ints. An empty list also passes, since
            // All is true when there are no elements. Example: [42, 42] with 42 redirects, while
            // [42, 43] adds ENTPAY86 and returns null.
            logger.info("Entering gotoPaymentCollectionForCardPayDone()");
            ActionResult _ActionRes = null;
            bool allTheSameValue = cartIds.All(a => a.ToString().Equals(webPayCartId.ToString()));

            if (allTheSameValue)
            {
                // The webContext parameter hides the inherited property, but every caller passes
                // that same object, so the session cart changes.
                webContext.CartId = webPayCartId;
                // RedirectUrl is relative to the current page and carries, URL-encoded, the value
                // getCelticEncrypted returns for "Y". The add/remove grid hands this URL to the
                // page in its JSON, while btnpay uses the returned RedirectToActionResult.
                RedirectUrl = "../../PaymentCollection/ProcessRequest/" + DisplayPage.Payment_Collection.ToString() + "?WebPayment=" + HttpUtility.UrlEncode(_ServiceUtil.getCelticEncrypted("Y"));
                _ActionRes = RedirectToAction("ProcessRequest", "PaymentCollection", new { displayPage = ControllerConstants.DisplayPage.Payment_Collection });
            }
            else
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY86", new string[] { CardPaymentInvoice.ToString() }));
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            logger.info("Exiting gotoPaymentCollectionForCardPayDone()");
            return _ActionRes;
        }

        private bool gotoPaymentCollectionForSavedCart(WebSessionContext webContext, AppErrors errors, int savedCartId, List<int> cartIds, List<int> invoiceIds, ref string RedirectUrl)
        {
            // Sends a saved cart straight to payment collection when all selected invoices belong
            // to it. The session cart is switched, the ENTPAY192 notice listing the invoice
            // numbers goes onto webContext.AppErrors, and RedirectUrl is set. The return value
            // tells whether that happened.
            bool allTheSameValue = cartIds.All(a => a.ToString().Equals(savedCartId.ToString()));

            if (allTheSameValue)
            {
                webContext.CartId = savedCartId;
                // getCommaSeparatedStringFromList joins the invoice numbers into one comma list.
                // The notice is kept on webContext rather than ModelState, in the same collection
                // cartPaymen_Quit clears.
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY192, StringUtil.getCommaSeparatedStringFromList(invoiceIds)));
                RedirectUrl = "../../PaymentCollection/ProcessRequest/" + DisplayPage.Payment_Collection.ToString();
                RedirectToAction("ProcessRequest", "PaymentCollection", new { displayPage = ControllerConstants.DisplayPage.Payment_Collection });
            }

            return allTheSameValue;
        }

        #endregion methods
    }
}
