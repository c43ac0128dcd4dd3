/*
 * Handles the return and post-back requests that external web payment gateways send after a
 * payment attempt, and picks a view for each. ProcessRequest maps each display page to a success
 * or failure handler. Success handlers ask the web payment command service to check the payment's
 * status. Failure handlers load the payment record by token, send a failure email, set its status
 * to "E" and render a fail or decline view. The FIS success path also copies the gateway's posted
 * form fields into a RemotePostResponseDto, logs and stores them as XML in a UIC master row, then
 * checks status. The handlers share the request's webContext, which they may fill with a web user
 * identity before any service call; errors gathered in AppErrors are copied into ModelState, and
 * exceptions are logged and rethrown.
 */
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Web;
using Utility.Core.Interface;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.WebPay;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.Controllers
{
    public class ElectronicPaymentController : BasePublicController
    {
        /// <summary>
        /// One logger per controller type; each handler logs its entry, its exit and any fatal
        /// exception through it.
        /// </summary>
        private Utility.Standard.Util.AppLogger logger = new Utility.Standard.Util.AppLogger(typeof(ElectronicPaymentController));

        private readonly IWebPaymentCommandService _webPaymentCommandService;
        /// <summary>
        /// Static, so callers can get the controller name without an instance.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "ElectronicPayment";
            }
        }
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly IUICMasterCommandService _UICMasterCommandService;
        private readonly IWebPaymentQueryService _webPaymentQueryService;
        private readonly IPaymentCommandService _paymentCommandService;
        /// <summary>
        /// Used here only to copy AppErrors into ModelState so the rendered view can show them.
        /// </summary>
        public ICoreUtil _CoreUtil { get; }

        /// <summary>
        /// Most dependencies go straight to the base controller; the session activity command
        /// service goes to the base and is also kept in a field here.
        /// </summary>
        public ElectronicPaymentController(
            IWebPaymentCommandService webPaymentCommandService,
            IPaymentQueryService paymentQueryService,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            IUICMasterCommandService uICMasterCommandService,
            IWebPaymentQueryService webPaymentQueryService,
            IPaymentCommandService paymentCommandService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil,
            IWebHostEnvironment webHostEnvironment
        ) : base(utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _webPaymentCommandService = webPaymentCommandService;
            _paymentQueryService = paymentQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _UICMasterCommandService = uICMasterCommandService;
            _webPaymentQueryService = webPaymentQueryService;
            _paymentCommandService = paymentCommandService;
            _CoreUtil = coreUtil;
        }
        /// <summary>
        /// Picks the handler from displayPage alone; a page not listed in the switch leaves
        /// ReturnValue null and returns null. The letters "D", "F" and "C" given to the failure
        /// handler are only written to its log line.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult ReturnValue = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.WebPaymentSuccess:
                case ControllerConstants.DisplayPage.PAYSuccess: // the return pages the MI gateway is given (HREFSUCCESS, HREFCANCEL, HREFFAILURE)
                    // A null token makes the handler read it from the query string, and true for
                    // isFromPaymentCollectionPageLoad keeps status errors out of ModelState.
                    ReturnValue = handleWebPaymentSuccess(incommingFormCollection, null, new AppErrors(), new AppErrors(), true);
                    break;
                case ControllerConstants.DisplayPage.WebPaymentCancel:
                case ControllerConstants.DisplayPage.PAYCanceled:
                    ReturnValue = handleWebPaymentFailure(incommingFormCollection, "D");
                    break;
                case ControllerConstants.DisplayPage.WebPaymentFail:
                case ControllerConstants.DisplayPage.PAYFailure:
                    ReturnValue = handleWebPaymentFailure(incommingFormCollection, "F");
                    break;
                case ControllerConstants.DisplayPage.WebPaymentDecline:
                    ReturnValue = handleWebPaymentFailure(incommingFormCollection, "C");
                    break;
                case ControllerConstants.DisplayPage.FISWebPaymentSuccess:
                    // The two FIS success pages differ only in isPostBack: false here means the
                    // browser return, recorded as FISRETURNURL.
                    ReturnValue = handleFISWebPaymentSuccess(incommingFormCollection, null, new AppErrors(), new AppErrors(), true, false);
                    break;
                case ControllerConstants.DisplayPage.FISWebPaymentFail:
                    ReturnValue = handleFISWebPaymentFailure(incommingFormCollection, "C");
                    break;
                case ControllerConstants.DisplayPage.FISWebPaymentSuccessPost:
                    // true for isPostBack records the call as FISPOSTBACK and lets the identity
                    // come from the payment record when the session has none.
                    ReturnValue = handleFISWebPaymentSuccess(incommingFormCollection, null, new AppErrors(), new AppErrors(), true, true);
                    break;
            }
            return ReturnValue;
        }
        /// <summary>
        /// Checks the status of a non-FIS web payment by token and always renders the
        /// WebPaymentSuccess view; the result of the check reaches the page only through the errors
        /// objects and ModelState.
        /// </summary>
        [NonAction]
        public ActionResult handleWebPaymentSuccess(
            IFormCollection incommingFormCollection, string token, AppErrors errors, AppErrors WebPayErrors, bool isFromPaymentCollectionPageLoad
        )
        {
            logger.info("Entering into ElectronicPaymentController.handleWebPaymentSuccess()");
            ActionResult ReturnValue = null;
            RemotePostResponseDto response = new RemotePostResponseDto();
            string responseXMLData = string.Empty;
            // With no signed-in user, or when the user already is the configured web user, the
            // session runs as the web user at the web user location, so service calls carry a
            // known user, office and location.
            if (StringUtil.isBlank(webContext.UserId) || webContext.UserId == null || StringUtil.equalsIgnoreCase(webContext.UserId, UtilSettings.WebUserId))
            {
                webContext.UserId = UtilSettings.webUserID;
                webContext.OfficeId = UtilSettings.WebUserLocation;
                webContext.LocId = UtilSettings.WebUserLocation;
            }
            if (StringUtil.isBlank(token))
            {
                // A missing token query value becomes an empty string, so the token is never null
                // when passed to the status check.
                token = AppUtil.getQueryStringValue("token") ?? string.Empty;
            }
            string convenienceFeeAmount = string.Empty;
            logger.info("Exiting from ElectronicPaymentController.handleWebPaymentSuccess(): [Token:" + token + ", ProcessMode:S]");
            try
            {
                bool isInquiry = false;
                _webPaymentCommandService.checkStatusForWebPayment(token, errors, WebPayErrors, webContext.ToSessionContext(), ref isInquiry);
                // Errors are shown only when the request did not come from the payment collection
                // page load and the extracted error text is not blank; WebPayErrors is filled by
                // the call but never copied to ModelState here.
                if (!isFromPaymentCollectionPageLoad && StringUtil.isNotBlank(AppUtil.extractString(errors)))
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ElectronicPaymentController.handleWebPaymentSuccess():" + exception.Message, exception);
                // A bare throw rethrows the same exception with its stack trace after the fatal
                // log.
                throw;
            }
            logger.info("Exiting from ElectronicPaymentController handleWebPaymentSuccess()");
            // The view name comes from the enum member's name, so renaming WebPaymentSuccess
            // changes which view file is looked up.
            return ReturnValue = View(ControllerConstants.DisplayPage.WebPaymentSuccess.ToString());
        }

        /// <summary>
        /// Handles cancel, fail and decline returns for non-FIS payments alike; ProcessMode only
        /// goes into the log line.
        /// </summary>
        [NonAction]
        public ActionResult handleWebPaymentFailure(IFormCollection incommingFormCollection, string ProcessMode)
        {
            logger.info("Entering into ElectronicPaymentController.handleWebPaymentFailure()");
            ActionResult ReturnValue = null;
            AppErrors appErrors = new AppErrors();
            AppErrors WebPayErrors = new AppErrors();
            MvWebPayDto mvWebPayDto = new MvWebPayDto();
            // The token comes only from the query string, unlike the success handler, which can
            // take it as an argument.
            string token = AppUtil.getQueryStringValue("token") ?? string.Empty;
            string responseXMLData = string.Empty;
            logger.info("Exiting from ElectronicPaymentController.handleWebPaymentFailure(): [Token:" + token + ", ProcessMode:" + ProcessMode + "]");
            try
            {
                // The same record, loaded once by token, is passed to the email, the status update
                // to "E" and the payment info query, in that order; the query may add messages to
                // WebPayErrors.
                if (StringUtil.isNotBlank(token))
                {
                    mvWebPayDto = _paymentQueryService.getMvWebPayChildDtoUsingToken(token);
                    _paymentCommandService.sendEmailNotificationInCaseFail(webContext.ToSessionContext(), mvWebPayDto);
                    _webPaymentCommandService.UpdateWebPaymentDto(mvWebPayDto, "E", webContext.ToSessionContext(), true);
                    _webPaymentQueryService.WebPaymentGetPaymentInfo(webContext.ToSessionContext(), mvWebPayDto, WebPayErrors);
                }
                else
                {
                    // Without a token there is no record to load, so only the ENTPAY155
                    // application message is added and shown.
                    WebPayErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY155"));
                }
                // Errors are set on webContext.AppErrors when extractErrors finds any, and
                // separately copied to ModelState when their text is not blank.
                if (AppUtil.extractErrors(WebPayErrors) != null)
                {
                    webContext.AppErrors.Set(WebPayErrors);
                }
                if (StringUtil.isNotBlank(AppUtil.extractString(WebPayErrors)))
                {
                    _CoreUtil.setModelErrors(WebPayErrors, this.ModelState);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ElectronicPaymentController.handleWebPaymentFailure():" + exception.Message, exception);
                throw;
            }
            logger.info("Exiting from ElectronicPaymentController handleWebPaymentFailure()");
            // Every outcome of this handler, including a blank token, renders the WebPaymentFail
            // view.
            return ReturnValue = View(ControllerConstants.DisplayPage.WebPaymentFail.ToString());
        }

        /// <summary>
        /// Handles FIS returns and post-backs: parses the posted payment fields, records the raw
        /// data in a UIC master row, then checks payment status with the parsed response.
        /// </summary>
        [NonAction]
        public ActionResult handleFISWebPaymentSuccess(IFormCollection incommingFormCollection, string token, AppErrors errors, AppErrors WebPayErrors, bool isFromPaymentCollectionPageLoad, bool isPostBack)
        {
            logger.info("Entering into ElectronicPaymentController.handleFISWebPaymentSuccess(): [Token:" + token + ", ProcessMode:S]");
            string convenienceFeeAmount = string.Empty;
            ActionResult ReturnValue = null;
            try
            {
                RemotePostResponseDto response = new RemotePostResponseDto();

                if (StringUtil.isBlank(token))
                {
                    token = AppUtil.getQueryStringValue("token") ?? string.Empty;
                    logger.info("Entering into ElectronicPaymentController.handleFISWebPaymentSuccess(): [Token:" + token + ", ProcessMode:S]");
                }
                // The record is loaded before the identity check because its office id decides
                // whether the mobile identity applies.
                MvWebPayDto mvWebPayDto = _paymentQueryService.getMvWebPayChildDtoUsingToken(token);
                string responseXMLData = string.Empty;
                // Only a record from the mobile office switches a blank or web-user session to the
                // web user in the mobile office; other offices keep the current identity.
                if ((StringUtil.isBlank(webContext.UserId) || webContext.UserId == null || StringUtil.equalsIgnoreCase(webContext.UserId, UtilSettings.WebUserId)) && mvWebPayDto != null && StringUtil.equalsIgnoreCase(mvWebPayDto.OfficeId, UtilSettings.Mobile_Office_ID))
                {
                    webContext.UserId = UtilSettings.webUserID;
                    webContext.OfficeId = UtilSettings.Mobile_Office_ID;
                    webContext.LocId = UtilSettings.WebUserLocation;
                }
                // Form fields are parsed only for FIS records; otherwise response stays empty and
                // responseXMLData stays an empty string.
                if (mvWebPayDto != null && StringUtil.equalsIgnoreCaseOr(mvWebPayDto.InterfaceType, "FIS"))
                {
                    // On a post-back with no user, office or location in the session, the identity
                    // is taken from the record's last updating user, and its office id fills both
                    // OfficeId and LocId.
                    if (StringUtil.isBlank(webContext.UserId) && StringUtil.isBlank(webContext.OfficeId) && StringUtil.isBlank(webContext.LocId) && isPostBack)
                    {
                        webContext.UserId = mvWebPayDto.LastUpdUserid;
                        webContext.OfficeId = mvWebPayDto.OfficeId;
                        webContext.LocId = mvWebPayDto.OfficeId;
                    }
                    // Some fields may arrive under one of two names; the first name wins and the
                    // second is the fallback. For example, with only ConvenienceFee posted as "
                    // 2.50 ", the amount becomes "2.50"; with neither posted it is empty.
                    if (Request.Form["ConvenienceFeeAmount"].Count == 0 && Request.Form["ConvenienceFee"].Count == 0)
                        response.ConvenienceFeeAmount = string.Empty;
                    else
                        response.ConvenienceFeeAmount = Request.Form["ConvenienceFeeAmount"].Count == 0 ? StringUtil.trim((string)Request.Form["ConvenienceFee"]) : StringUtil.trim((string)Request.Form["ConvenienceFeeAmount"]);
                    response.MerchantAmount = Request.Form["MerchantAmount"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["MerchantAmount"]);
                    // TotalAmount is preferred over TransactionAmount in the same way.
                    if (Request.Form["TotalAmount"].Count == 0 && Request.Form["TransactionAmount"].Count == 0)
                        response.TotalAmount = string.Empty;
                    else
                        response.TotalAmount = Request.Form["TotalAmount"].Count == 0 ? StringUtil.trim((string)Request.Form["TransactionAmount"]) : StringUtil.trim((string)Request.Form["TotalAmount"]);
                    response.AuthorizationNumber = Request.Form["AuthorizationNumber"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["AuthorizationNumber"]);
                    response.TransactionId = Request.Form["TransactionId"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["TransactionId"]);
                    response.TransactionDateStamp = Request.Form["TransactionDateStamp"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["TransactionDateStamp"]);
                    //Billing Fields
                    if (Request.Form["BillingName"].Count == 0 && Request.Form["BillingFullName"].Count == 0)
                        response.BillingName = string.Empty;
                    else
                        response.BillingName = Request.Form["BillingName"].Count == 0 ? StringUtil.trim((string)Request.Form["BillingFullName"]) : StringUtil.trim((string)Request.Form["BillingName"]);
                    response.BillingAddress = Request.Form["BillingAddress"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["BillingAddress"]);
                    response.BillingCity = Request.Form["BillingCity"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["BillingCity"]);
                    response.BillingState = Request.Form["BillingState"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["BillingState"]);
                    // BillingZip is preferred over BillingZipcode; before this, BillingName was
                    // preferred over BillingFullName.
                    if (Request.Form["BillingZip"].Count == 0 && Request.Form["BillingZipcode"].Count == 0)
                        response.BillingZip = string.Empty;
                    else
                        response.BillingZip = Request.Form["BillingZip"].Count == 0 ? StringUtil.trim((string)Request.Form["BillingZipcode"]) : StringUtil.trim((string)Request.Form["BillingZip"]);
                    response.BillingCountry = Request.Form["BillingCountry"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["BillingCountry"]);
                    response.BillingEmail = Request.Form["BillingEmail"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["BillingEmail"]);
                    response.BillingPhone = Request.Form["BillingPhone"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["BillingPhone"]);
                    response.MaskedPaymentAccountNumber = Request.Form["MaskedPaymentAccountNumber"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["MaskedPaymentAccountNumber"]);
                    response.PaymentMethodCode = Request.Form["PaymentMethodCode"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["PaymentMethodCode"]);
                    response.PaymentMethodDescription = Request.Form["PaymentMethodDescription"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["PaymentMethodDescription"]);
                    response.UserPart1 = Request.Form["UserPart1"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["UserPart1"]);
                    response.UserPart2 = Request.Form["UserPart2"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["UserPart2"]);
                    response.UserPart3 = Request.Form["UserPart3"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["UserPart3"]);
                    response.UserPart4 = Request.Form["UserPart4"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["UserPart4"]);
                    response.UserPart5 = Request.Form["UserPart5"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["UserPart5"]);
                    response.UserPart6 = Request.Form["UserPart6"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["UserPart6"]);
                    response.LineItems = Request.Form["LineItems"].ToString() == null ? string.Empty : StringUtil.trim((string)Request.Form["LineItems"]);

                    // The serialized XML is both logged and written to the UIC master row below,
                    // so every posted field, including billing details, ends up in both.
                    responseXMLData = StringUtil.getSerializedXml(typeof(RemotePostResponseDto), response);
                    logger.info("Remote Post data by FIS:" + responseXMLData);
                }
                // A UIC master row is inserted on every call, even for a null or non-FIS record;
                // then RequestXml is empty, and the null-conditional reads leave user, office and
                // workstation null.
                UICMasterDto dto = new UICMasterDto();
                dto.InterfaceType = "WEBPAY_FIS";
                dto.Operation = isPostBack ? "FISPOSTBACK" : "FISRETURNURL";
                dto.RequestXml = responseXMLData;
                // Local server time, not UTC.
                dto.LastUpdTs = System.DateTime.Now;
                dto.LastUpdUser = mvWebPayDto?.LastUpdUserid;
                dto.OfficeId = mvWebPayDto?.OfficeId;
                dto.WorkStation = mvWebPayDto?.WorkstationId;
                _UICMasterCommandService.InsertUICMaster(dto);
                // The status check gets the parsed response, which is an empty DTO when the record
                // was not FIS.
                _webPaymentCommandService.checkStatusForFISWebPayment(token, errors, WebPayErrors, webContext.ToSessionContext(), response);
                // As in the non-FIS success path, errors reach ModelState only outside the payment
                // collection page load, and WebPayErrors is not shown here.
                if (!isFromPaymentCollectionPageLoad && (StringUtil.isNotBlank(AppUtil.extractString(errors))))
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ElectronicPaymentController.handleFISWebPaymentSuccess():" + exception.Message, exception);
                throw;
            }
            logger.info("Exiting from ElectronicPaymentController handleFISWebPaymentSuccess()");
            // Both FIS success pages share the same success view as the non-FIS handler.
            return ReturnValue = View(ControllerConstants.DisplayPage.WebPaymentSuccess.ToString());
        }


        /// <summary>
        /// Handles the FIS failure return: same token lookup, email and "E" status update as the
        /// non-FIS failure handler, but renders the WebPaymentDecline view.
        /// </summary>
        [NonAction]
        public ActionResult handleFISWebPaymentFailure(IFormCollection incommingFormCollection, string ProcessMode)
        {
            logger.info("Entering into ElectronicPaymentController.handleFISWebPaymentFailure()");
            ActionResult ReturnValue = null;
            AppErrors appErrors = new AppErrors();
            AppErrors WebPayErrors = new AppErrors();
            MvWebPayDto mvWebPayDto = new MvWebPayDto();
            string token = AppUtil.getQueryStringValue("token") ?? string.Empty;
            string responseXMLData = string.Empty;
            logger.info("Exiting from ElectronicPaymentController.handleWebPaymentFailure(): [Token:" + token + ", ProcessMode:" + ProcessMode + "]");
            try
            {
                if (StringUtil.isNotBlank(token))
                {
                    mvWebPayDto = _paymentQueryService.getMvWebPayChildDtoUsingToken(token);
                    _paymentCommandService.sendEmailNotificationInCaseFail(webContext.ToSessionContext(), mvWebPayDto);
                    _webPaymentCommandService.UpdateWebPaymentDto(mvWebPayDto, "E", webContext.ToSessionContext(), true);
                    // The payment info query runs only when the record's interface type is not
                    // exactly "FIS", so FIS failures get no messages from that query.
                    if (mvWebPayDto.InterfaceType != "FIS")
                    {
                        _webPaymentQueryService.WebPaymentGetPaymentInfo(webContext.ToSessionContext(), mvWebPayDto, WebPayErrors);
                    }
                }
                else
                {
                    // A blank token adds only the ENTPAY155 message, as in the non-FIS failure
                    // handler.
                    WebPayErrors.addAppError(UtilSettings.ApplicationMessages("ENTPAY155"));
                }
                if (AppUtil.extractErrors(WebPayErrors) != null)
                {
                    webContext.AppErrors.Set(WebPayErrors);
                }
                if (StringUtil.isNotBlank(AppUtil.extractString(WebPayErrors)))
                {
                    _CoreUtil.setModelErrors(WebPayErrors, this.ModelState);
                }
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in ElectronicPaymentController.handleFISWebPaymentFailure():" + exception.Message, exception);
                throw;
            }
            logger.info("Exiting from ElectronicPaymentController handleFISWebPaymentFailure()");
            // This view differs from the WebPaymentFail view used by the non-FIS failure handler.
            return ReturnValue = View(ControllerConstants.DisplayPage.WebPaymentDecline.ToString());
        }
    }
}
