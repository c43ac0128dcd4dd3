/*
 * Runs the cancellation of a POS-paid credit card payment across two pages: a search page and a
 * confirm view. ProcessRequest picks a page handler from the display page, and each handler binds
 * a fresh model from the posted form and branches on the pressed button. A search checks the
 * entered transaction number, reference and amount against the stored web payment and its invoice
 * payments. Depending on the match and the status values it adds messages, opens the confirm view,
 * or stores a JSON request on webContext for the browser to run. The browser later posts back a
 * cancel response, or the confirm view cancels through the payment command service and redirects;
 * webContext and ModelState carry messages between these steps.
 */
using EntDataLayer.Standard.Dao;
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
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
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Keeps the payment, invoice and escrow services and the data access object it needs;
    /// everything else passes to BaseController, which supplies webContext, IsPostBack and Quit.
    /// </summary>
    public class CancelCreditCardPaymentController : BaseController
    {
        #region instance variables
        private ServiceUtil _ServiceUtil;
        private ICoreUtil _CoreUtil;
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(PaymentCollectionController));
        private IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private HtmlHelper<CancelCreditCardPaymentModel> _CancelCreditCardPaymentModelHelper;
        /// <summary>
        /// Static route name for this controller, used in the same way as
        /// GeneralController.ControllerName is used in the redirect below.
        /// </summary>
        public static string ControllerName { get { return "CancelCreditCardPayment"; } }
        private IEntInvoiceQueryService _EntInvoiceQueryService;
        /// <summary>
        /// Used only by setProgramCode, as a fallback source for the program area when no invoice
        /// is found.
        /// </summary>
        private MvCustCrEscrowDao _MvCustCrEscrowDao;
        /// <summary>
        /// Supplies the cancel call and the stored gateway response lookup used before deciding
        /// between the popup and the confirm view.
        /// </summary>
        private IPaymentCommandService _paymentCommandService;
        /// <summary>
        /// Reads the web payment record and its invoice payments by id or reference.
        /// </summary>
        private IPaymentQueryService _paymentQueryService;
        #endregion
        #region Constructor
        /// <summary>
        /// The first eleven dependencies go to BaseController; the remaining ones are kept in
        /// fields for this controller's own lookups and commands.
        /// </summary>
        public CancelCreditCardPaymentController(ServiceUtil serviceUtil, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
           IHtmlGenerator htmlGenerator,
           ICompositeViewEngine compositeViewEngine,
           IModelMetadataProvider modelMetadataProvider,
           IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, ICoreUtil coreUtil,IWebHostEnvironment webHostEnvironment, IMcsSessionActivityCommandService mcsSessionActivityCommandService, HtmlHelper<CancelCreditCardPaymentModel> cancelCreditCardPaymentModelHelper, IPaymentQueryService paymentQueryService, IPaymentCommandService paymentCommandService, IEntInvoiceQueryService entInvoiceQueryService, MvCustCrEscrowDao mvCustCrEscrowDao)
          : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options,  webHostEnvironment, mcsSessionActivityCommandService)
        {
            this._ServiceUtil = serviceUtil;
            _CoreUtil = coreUtil;
            this._mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            this._CancelCreditCardPaymentModelHelper = cancelCreditCardPaymentModelHelper;
            this._paymentQueryService = paymentQueryService;
            this._paymentCommandService = paymentCommandService;
            this._EntInvoiceQueryService = entInvoiceQueryService;
            this._MvCustCrEscrowDao = mvCustCrEscrowDao;
            

        }
        #endregion

        #region Action Methods

        /// <summary>
        /// The filter is resolved from dependency injection and runs before this action; any
        /// display page other than the two cancel pages falls back to an empty search view.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            CancelCreditCardPaymentModel cancelCreditCardPayment = new CancelCreditCardPaymentModel();
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.CancelPosPaidPayment:
                    actionResult = handleCancelPosPaidPayment(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.CancelPosPaidPaymentView:
                    actionResult = handleCancelPosPaidPaymentView(incommingFormCollection);
                    break;
                default:
                    actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCardPayment);
                    break;
            }
            return actionResult;

        }

        /// <summary>
        /// Drives the search page, where the pressed button decides between searching, resetting,
        /// leaving, and reading the result the browser posted back.
        /// </summary>
        [NonAction]
        public ActionResult handleCancelPosPaidPayment(IFormCollection incommingFormCollection)
        {

            ActionResult actionResult = null;
            CancelCreditCardPaymentModel cancelCreditCardPayment = new CancelCreditCardPaymentModel();
            // Binds the posted form into the model, including form_button_Name, and adds binding
            // errors to ModelState; Wait blocks until binding finishes.
            TryUpdateModelAsync(cancelCreditCardPayment).Wait();

            // A first request that is not a post back always gets the reset page from pageLoad.
            if (IsPostBack)
            {
                switch (cancelCreditCardPayment.form_button_Name)
                {
                    case Buttons.Search:
                        actionResult = cancelPosPaidPayment_search(cancelCreditCardPayment);
                        break;
                    case Buttons.Cancel:
                        actionResult = pageLoad();
                        break;
                    case Buttons.Quit:
                        // Clears messages stored on webContext so they are not shown again on the
                        // next page after leaving.
                        if (webContext.AppErrors != null) webContext.AppErrors.Set(null);
                        actionResult = Quit();
                        break;
                    case Buttons.Void:
                        break;
                    // Reached when the browser posts back after the popup finishes, with the
                    // outcome in hfCancelResponse.
                    case Buttons.ProcessCancelResponse:
                        actionResult = setMessageOnCancelResponse(cancelCreditCardPayment);
                        break;
                    default:
                        actionResult = pageLoad();
                        break;
                }
            }
            else
            {
                actionResult = pageLoad();
            }
            return actionResult;

        }

        /// <summary>
        /// Drives the confirm view reached from a search; Back returns to the search page keeping
        /// the bound values.
        /// </summary>
        [NonAction]
        public ActionResult handleCancelPosPaidPaymentView(IFormCollection incommingFormCollection)
        {

            ActionResult actionResult = null;
            CancelCreditCardPaymentModel cancelCreditCardPayment = new CancelCreditCardPaymentModel();
            TryUpdateModelAsync(cancelCreditCardPayment).Wait();

            if (IsPostBack)
            {
                switch (cancelCreditCardPayment.form_button_Name)
                {
                    case Buttons.ConfirmCancel:
                        actionResult = CancelMPGPayment(cancelCreditCardPayment);
                        break;
                    case Buttons.Back:
                        actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCardPayment);
                        break;
                    default:
                        actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPaymentView.ToString(), cancelCreditCardPayment);
                        break;
                }
            }
            else actionResult =View(ControllerConstants.DisplayPage.CancelPosPaidPaymentView.ToString(), cancelCreditCardPayment);
            return actionResult;

        }

        #endregion

        #region Local Methods
        /// <summary>
        /// Builds an empty search model; for internal users it also marks the three search fields
        /// as required and adds the ENTPAY205 message.
        /// </summary>
        [NonAction]
        public ActionResult pageLoad()
        {
            ActionResult actionResult = null;
            AppErrors errors = new AppErrors();
            CancelCreditCardPaymentModel cancelCreditCardPayment = new CancelCreditCardPaymentModel();
            if (webContext.IsInternal)
            {
                List<string> requiredProperties = new List<string>();
                requiredProperties.Add(WelvidexGenericHtmlHelper.cIdForController(this._CancelCreditCardPaymentModelHelper, m => m.webPayId).ToString());
                requiredProperties.Add(WelvidexGenericHtmlHelper.cIdForController(this._CancelCreditCardPaymentModelHelper, m => m.PayRefNo).ToString());
                requiredProperties.Add(WelvidexGenericHtmlHelper.cIdForController(this._CancelCreditCardPaymentModelHelper, m => m.Amount).ToString());
                // Clearing the hidden response keeps an earlier cancel result from being posted
                // and processed again when the page reloads.
                cancelCreditCardPayment.hfCancelResponse = null;//5473 - CMCSReload issue fix
          
                cancelCreditCardPayment.setRequiredProps(requiredProperties);
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY205));
            }
            // Clearing ModelState drops posted values and earlier errors, so the fresh empty model
            // is what the view shows.
            this.ModelState.Clear();
            if (Constants.AppUtil.extractMessages(errors) != null)
            {
                this._CoreUtil.setModelErrors(errors, this.ModelState);
            }
            actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCardPayment);
            return actionResult;
        }
        /// <summary>
        /// Validates the search, loads the payment and decides the next step: an error message, the
        /// confirm view, or a request script placed on webContext for the page.
        /// </summary>
        private ActionResult cancelPosPaidPayment_search(CancelCreditCardPaymentModel cancelCreditCardPayment)
        {
            ActionResult actionResult = null;
            SessionContext sessionContext = webContext.ToSessionContext();
            // Resets the script first, so a request from an earlier search is never sent again for
            // a failed search.
            webContext.ScriptToOpenActiveXForCredential = null;
            AppErrors errors = new AppErrors();
            //Treating validation message as Errors
            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                this._CoreUtil.setModelErrors(errors, this.ModelState);
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    return View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCardPayment);
                }
            }
            // Field errors land in ModelState; the view returned here is what this method returns
            // whenever no branch below returns another view.
            actionResult = ValidateCancelPaymentData(cancelCreditCardPayment);

            if (this.ModelState.IsValid)
            {
                MvWebPayDto mvWebPayDto = _paymentQueryService.getMvWebPayDto(cancelCreditCardPayment.webPayId);
                if (mvWebPayDto != null)
                {
                    // The invoice payments share the web payment's reference id.
                    List<MvInvPayDto> mvInvPayDtos = _paymentQueryService.getInvoicePayUsingPayRefId(mvWebPayDto.PayRefId);
                    // allPay stays true only when every invoice payment has status "U", and also
                    // when the list is empty. Each other invoice id is appended with a comma; for
                    // invoices 101 and 102 that gives "101,102,".
                    bool allPay = true;
                    string paidInvIds = string.Empty;
                    foreach (MvInvPayDto idto in mvInvPayDtos)
                    {
                        if (idto.InvPayStat != "U")
                        {
                            allPay = false;
                            paidInvIds = paidInvIds + idto.InvId.ToString() + ",";

                        }
                    }
                    string encrPayAmt = _ServiceUtil.getCelticEncrypted(cancelCreditCardPayment.Amount);
                    string encrWebPayId = _ServiceUtil.getCelticEncrypted(cancelCreditCardPayment.webPayId.ToString());
                    string payamt = cancelCreditCardPayment.Amount;
                    string WebPayId = cancelCreditCardPayment.webPayId.ToString();
                    string langPref = Constants.UtilSettings.SessionContext.UserLanguagePref;
                    string cardNumber = mvWebPayDto.CcMaskNbr;
                    string traceNumber = mvWebPayDto.TraceNumber;
                    // Sent to the browser as ServiceUrl so the popup knows which application
                    // address to call.
                    string url = Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath;
                    logger.info("Set dynamic URL for Cancel PosPaid Popup: " + url);
                    JObject _jOb = new JObject();
                    _jOb["Amount"] = payamt;
                    // The program code depends on the first invoice's program area and on the
                    // payment type, as worked out in setProgramCode.
                    _jOb["ProductID"] = setProgramCode(mvInvPayDtos, mvWebPayDto);
                    _jOb["LangPref"] = langPref;
                    _jOb["WebPayId"] = WebPayId;
                    _jOb["CardNumber"] = cardNumber;
                    _jOb["TraceNumber"] = traceNumber;
                    _jOb["ServiceUrl"] = url;
                    _jOb["MainFrameUserId"] = sessionContext.MainFrameUserId;
                    _jOb["VOIDPayment"] = Constants.UtilSettings.VOIDPayment;
                    JObject _jObOut = new JObject();
                    // The outer object carries RequestArgs as a JSON string, not as a nested
                    // object, so the receiver must parse it a second time.
                    _jObOut["ApplicationType"] = Utility.Standard.Util.Constants.WebSocket.WebSocketRequestType.POSPAID;
                    _jObOut["Operation"] = Utility.Standard.Util.Constants.WebSocket.WebSocketRequestType.Cancel;
                    _jObOut["RequestArgs"] = _jOb.ToString();

                    // INFO: For web socket implementation, the application type and operation type is additionally required.
                    string script = _jObOut.ToString();
                    logger.info("Prepare dynamic Script for Cancel PosPaid Popup: " + _jOb.ToString());
                    // Each branch needs Auth to equal PayRefNo ignoring case and PayAmt to equal
                    // Amount as a decimal. Convert.ToDecimal throws on a non-numeric Amount, since
                    // validation checks only that it is not blank.
                    if (!allPay)
                    {
                        // With status "B" the request script is stored, and no message is added.
                        if (StringUtil.equalsIgnoreCase(mvWebPayDto.Auth, cancelCreditCardPayment.PayRefNo.ToString()) && mvWebPayDto.PayAmt.Equals(Convert.ToDecimal(cancelCreditCardPayment.Amount)) && StringUtil.equalsIgnoreCase(mvWebPayDto.PayStatInd, "B"))
                        {
                            webContext.ScriptToOpenActiveXForCredential = script;
                            logger.info("Set dynamic Script for Cancel PosPaid Popup: " + _jOb.ToString());
                        }
                        else if (StringUtil.equalsIgnoreCase(mvWebPayDto.Auth, cancelCreditCardPayment.PayRefNo.ToString()) && mvWebPayDto.PayAmt.Equals(Convert.ToDecimal(cancelCreditCardPayment.Amount)) && StringUtil.equalsIgnoreCase(mvWebPayDto.PayStatInd, "P"))
                        {
                            // paidInvIds is not empty here because allPay is false; Substring
                            // drops the trailing comma, turning "101,102," into "101,102".
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY94, new string[] { paidInvIds.Substring(0, paidInvIds.Length - 1) }));
                        }
                        else if (StringUtil.equalsIgnoreCase(mvWebPayDto.Auth, cancelCreditCardPayment.PayRefNo.ToString()) && mvWebPayDto.PayAmt.Equals(Convert.ToDecimal(cancelCreditCardPayment.Amount)) && StringUtil.equalsIgnoreCase(mvWebPayDto.PayStatInd, "U"))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY96));
                        }

                        else
                        {
                            // Reached when the reference or amount does not match, whatever the
                            // status.
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT19"));
                        }
                    }
                    else
                    {
                        // When every invoice payment has status "U", only a matching payment with
                        // status "P" can go further; any other status gives ENTPAY95.
                        if (StringUtil.equalsIgnoreCase(mvWebPayDto.Auth, cancelCreditCardPayment.PayRefNo.ToString()) && mvWebPayDto.PayAmt.Equals(Convert.ToDecimal(cancelCreditCardPayment.Amount)))
                        {
                            if (StringUtil.equalsIgnoreCase(mvWebPayDto.PayStatInd, "P"))
                            {
                                // Looks up the stored gateway response for the payment's
                                // transaction id, so an already-recorded response can be cancelled
                                // without reopening the popup.
                                McsOnMpgResponseDto mcsOnMpgResponseDto = _paymentCommandService.getMcsOnMpgResponseDto(mvWebPayDto.TransactionId);
                                    if (sessionContext.IsInternal)
                                {
                                    // A stored response whose transaction id equals the non-blank
                                    // payment transaction id sends the user to the confirm view;
                                    // otherwise the popup script is stored.
                                    if (mcsOnMpgResponseDto!= null && StringUtil.isNotBlank(mvWebPayDto.TransactionId) && StringUtil.equalsIgnoreCase(mcsOnMpgResponseDto.TransactionId, mvWebPayDto.TransactionId))
                                    {
                                        return View(ControllerConstants.DisplayPage.CancelPosPaidPaymentView.ToString(), cancelCreditCardPayment);
                                    }
                                    else
                                    {
                                        logger.info("Set dynamic Script for Cancel PosPaid Popup for Internal: " + _jOb.ToString());

                                        webContext.ScriptToOpenActiveXForCredential = script;
                                    }
                                }
                                else
                                {
                                }
                            }
                            else
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY95));
                            }
                        }
                        else
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT19"));
                        }
                    }
                }
                else
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT19"));
                }
                // Adds messages already held on webContext to this search's messages, so both
                // appear together.
                errors.addAppErrors(webContext.AppErrors.Get());
                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    this._CoreUtil.setModelErrors(errors, this.ModelState);
                }
                // Any error returns the search page; without errors the validation view is
                // returned and a stored script stays on webContext for that response.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    this._CoreUtil.setModelErrors(errors, this.ModelState);
                    return View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCardPayment);

                }
            }
            return actionResult;
        }
        /// <summary>
        /// Derives the program code from the program area of the first invoice payment's invoice,
        /// or from the escrow application type when no invoice is found. An "IRP" area gives "0303"
        /// for a "CI" payment type and "0309" for "UI". When both appear, "UI" wins because it is
        /// checked second. An "O/O" area gives "0308", and any other area gives an empty string.
        /// </summary>
        private string setProgramCode(List<MvInvPayDto> mvInvoicePayDtos, MvWebPayDto mvWebPayDto)
        {
            String programCode = String.Empty;
            string programArea = string.Empty;
            MvCustCrEscrowDao _mvCustCrEscrowDao = this._MvCustCrEscrowDao;
            // FirstOrDefault with ?. avoids an exception on an empty list and passes a null id to
            // ConvertToInt.
            EntInvoiceDto entInvoiceDto = _EntInvoiceQueryService.fetchInvDtls(StringUtil.ConvertToInt(mvInvoicePayDtos.FirstOrDefault()?.InvId));
            if (entInvoiceDto == null)
            {
                // Missing escrow details give an empty area through ?. and ??, so the Contains
                // checks below do not throw.
                programArea = _mvCustCrEscrowDao.getEscrowDetailsForCancelCC(0, mvWebPayDto.FinTransId)?.AppType.ToString() ?? string.Empty;
            }
            else
            {
                programArea = entInvoiceDto.ProgramArea;
            }
            //programset to 0303,0309,0308 respectively
            if (programArea.Contains("IRP"))
            {
                if (mvWebPayDto.PayType.Contains("CI"))
                {
                    programCode = "0303";
                }
                if (mvWebPayDto.PayType.Contains("UI"))
                {
                    programCode = "0309";
                }
            }
            else if (programArea.Contains("O/O"))
            {
                programCode = "0308";
            }
            return programCode;
        }
        /// <summary>
        /// Validates the mandatory search fields and sets any errors on the model state
        /// </summary>
        /// <returns>Returns the search view</returns>
        private ActionResult ValidateCancelPaymentData(CancelCreditCardPaymentModel cancelCreditCard)
        {
            AppErrors errors = new AppErrors();

            if (!(cancelCreditCard.webPayId > 0))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblCMCSTransNo }));
            }
            if (StringUtil.isBlank(cancelCreditCard.PayRefNo))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblPaymentgatwayREfNo }));
            }
            if (StringUtil.isBlank(cancelCreditCard.Amount))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new string[] { AppResources.lblAmount }));
            }

            if (Constants.AppUtil.extractErrors(errors) != null || Constants.AppUtil.extractMessages(errors) != null)
            {
                this._CoreUtil.setModelErrors(errors, this.ModelState);
                if (Constants.AppUtil.extractErrors(errors) != null) return View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCard);
            }
            return View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCard);
        }
        /// <summary>
        /// Reads the outcome the browser wrote into hfCancelResponse after the popup. Only
        /// "Success", in any case, clears the search fields and adds the ENTPAY97 message; any
        /// other value shows the search page again with the posted values.
        /// </summary>
        public ActionResult setMessageOnCancelResponse(CancelCreditCardPaymentModel cancelCreditCard)
        {
            ActionResult actionResult = null;
            AppErrors errors = new AppErrors();
            string _cancelResponse = cancelCreditCard.hfCancelResponse;
            if (StringUtil.equalsIgnoreCase(_cancelResponse, "Success"))
            {
                cancelCreditCard.hfCancelResponse = string.Empty;
                cancelCreditCard.webPayId = 0;
                cancelCreditCard.PayRefNo = string.Empty;
                cancelCreditCard.Amount = string.Empty;
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY97));
                if (Constants.AppUtil.extractMessages(errors) != null)
                {
                    this._CoreUtil.setModelErrors(errors, this.ModelState);
                    actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCard);
                }

            }
            else actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPayment.ToString(), cancelCreditCard);
            return actionResult;
        }

       

        /// <summary>
        /// Cancels through the payment command service after the user confirms on the view page,
        /// reloading the payment by webPayId first.
        /// </summary>
        private ActionResult CancelMPGPayment(CancelCreditCardPaymentModel cancelCreditCardPayment)
        {
            ActionResult actionResult = null;
            SessionContext sessionContext = webContext.ToSessionContext();

            AppErrors errors = new AppErrors();

            // Runs the cancel only when binding left ModelState valid.
            if (this.ModelState.IsValid)
            {
                MvWebPayDto mvWebPayDto = _paymentQueryService.getMvWebPayDto(cancelCreditCardPayment.webPayId);
                if (mvWebPayDto != null)
                {

                    // The service returns its own AppErrors, which replaces the empty local
                    // collection.
                    errors = _paymentCommandService.cancelMPGPaymentforWebUser(mvWebPayDto, sessionContext);
                }
                else
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPERMIT19"));
                }

                // Errors keep the user on the confirm view so the messages show beside the
                // payment.
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    this._CoreUtil.setModelErrors(errors, this.ModelState);

                    actionResult = View(ControllerConstants.DisplayPage.CancelPosPaidPaymentView.ToString(), cancelCreditCardPayment);
                }
                else
                {
                    // On success ENTPAY202 is also added to webContext.AppErrors, so the message
                    // survives the redirect to the General controller's Default page.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY202));
                    webContext.AppErrors.AddAppErrors(errors);

                    this._CoreUtil.setModelErrors(errors, this.ModelState);
                    actionResult = this.RedirectToAction("ProcessRequest", GeneralController.ControllerName, new { displayPage = "Default" });

                }
            }
            return actionResult;

        }




        #endregion
    }
}
