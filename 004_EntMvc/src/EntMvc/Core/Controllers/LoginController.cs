/*
 * Serves the login page and every sign-in path that reaches it: a posted user name and password, a
 * hand-off to an identity provider when IdentityServerEnabled is set, an MCE token sign-on, a form
 * post from a CMVS caller, and query-string hand-offs that carry an encoded user, location and
 * time window. ProcessRequest picks the path from IsPostBack, the pressed button and displayPage.
 * Most paths end in AuthenticateUserAndLoadMenu, which fills webContext by sending a
 * SessionContext through the user service and loads the menu. PostLoginProcessing can then enforce
 * one stored session per user. Errors move as AppErrors, into ModelState for a rendered view or
 * into webContext.AppErrors when they must outlive a redirect.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net;
using System.Web;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Account;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.MCE;
using static Utility.Core.Util.Buttons;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.CacheKey;
using static Utility.Standard.Util.ControllerConstants;
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.ExternalServices.MCE.Service.Impl.ProxyService;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// Public (pre-login) controller. It uses the base members webContext, session, IsPostBack,
    /// IsDemo, SignOut and IsValid. IsValid is shared state: AuthenticateUserAndLoadMenu sets it,
    /// and Login and authenticateUserFromExternalApplication read it afterwards to choose between a
    /// redirect and the login view.
    /// </summary>
    public class LoginController : BasePublicController
    {


        /// <summary>
        /// Used as the route's controller value when the ENGLISH and FRENCH pages redirect back to
        /// this controller's ProcessRequest.
        /// </summary>
        public static string ControllerName
        {
            get { return "Login"; }
        }

        /// <summary>
        /// Static, so one logger serves every request and every instance of this controller.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(LoginController));

        #region local object
        /// <summary>
        /// Injected services that the sign-in paths call. They are assigned once in the constructor
        /// and never reassigned.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly IMvUserSessionCommandService _mvUserSessionCommandService;
        private readonly IMvUserSessionQueryService _mvUserSessionQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IUserQueryService _userQueryService;
        private readonly IAlertQueryService _alertQueryService;
        private readonly ICoreUtil _CoreUtil;
        private readonly MCEAuthClientService _mCEAuthInterface;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IAppUtil _appUtil;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        /// <summary>
        /// Login calls this controller's Disclaimer_Agree directly, so that action runs inside the
        /// current request without a redirect.
        /// </summary>
        private readonly GeneralController _GeneralController;
        private readonly ICacheManager _CacheManager;
        private readonly IUtilSettings _UtilSettings;
        private readonly IConfiguration _configuration;
        #endregion
        #region local method
        /// <summary>
        /// Stores the injected services. The rendering and context services go only to
        /// BasePublicController. utilSettings and mcsSessionActivityCommandService are both passed
        /// to the base and kept here as well.
        /// </summary>
        public LoginController(IEntClientQueryService iEntClientQueryService,
            ServiceUtil serviceUtil,
             IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            IMvUserSessionCommandService mvUserSessionCommandService,
            IMvUserSessionQueryService mvUserSessionQueryService,
            IMvUserQueryService mvUserQueryService,
            IUserQueryService userQueryService,
            IAlertQueryService alertQueryService,
            IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor,
            ICdLocationQueryService cdLocationQueryService,
            IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil,
            IWebHostEnvironment webHostEnvironment,
            MCEAuthClientService mCEAuthInterface,
            IAppUtil appUtil,
            IUICConnectorQueryService iUICConnectorQueryService,
            GeneralController generalController,
            ICacheManager cacheManager,
            IConfiguration configuration) : base(utilSettings,
                        httpContextAccessor,
                        htmlGenerator,
                        compositeViewEngine,
                        modelMetadataProvider,
                        viewBufferScope,
                        actionContextAccessor,
                        options,
                        webHostEnvironment,
                        mcsSessionActivityCommandService)
        {
            _MvUserQueryService = mvUserQueryService;
            _entClientQueryService = iEntClientQueryService;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _mvUserSessionCommandService = mvUserSessionCommandService;
            _mvUserSessionQueryService = mvUserSessionQueryService;
            _userQueryService = userQueryService;
            _alertQueryService = alertQueryService;
            _CoreUtil = coreUtil;
            _mCEAuthInterface = mCEAuthInterface;
            _CdLocationQueryService = cdLocationQueryService;
            _appUtil = appUtil;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _GeneralController = generalController;
            _CacheManager = cacheManager;
            _UtilSettings = utilSettings;
            _configuration = configuration;
        }

        /// <summary>
        /// Keeps the login page language in step with the current culture. It sets
        /// webContext.UserCulture and puts "FR" or "EN" into TempData["UserCultureOnLoginpage"].
        /// "FR" is used only when StringUtil.equalsIgnoreCase matches the culture name to FR, so a
        /// name such as "fr-CA" gives "EN". Nothing is done when there is no culture or when
        /// TempData already holds SignOffEvent.
        /// </summary>
        private void setTempdataforLanguage()
        {
            if (AppResources.Culture != null && TempData["SignOffEvent"] == null)
            {

                webContext.UserCulture = AppResources.Culture.Name != null ? AppResources.Culture.Name.ToString() : "EN";
                if (StringUtil.equalsIgnoreCase(AppResources.Culture.Name, "FR"))
                { TempData["UserCultureOnLoginpage"] = "FR"; }
                else
                {
                    TempData["UserCultureOnLoginpage"] = "EN";
                }

            }
        }

        /// <summary>
        /// Entry action for the login page. A postback with the Login button either authenticates
        /// the user or redirects to an identity provider. Register goes to the public registration
        /// form. A non-postback, or a CMVS post, is routed by displayPage: login page variants run
        /// the token, CMVS, guest or query-string sign-on, or else show the form. The other values
        /// handle forgot password and the language switch. Early returns skip the external theme
        /// step at the end.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection,
             DisplayPage displayPage)
        {
            //set the selected language given in the login page
            setTempdataforLanguage();


            #region local variable
            ActionResult vActionResult = null;
            BaseViewModel viewModel = new BaseViewModel();






            LoginModel loginModel = new LoginModel();

            Base64Decoder base64Decoder = new Base64Decoder();

            AppErrors Errors = new AppErrors();
            #endregion local variable


            // Binds only the shared form fields, mainly form_button_Name, which tells which button
            // was pressed. Wait blocks because this action is synchronous.
            TryUpdateModelAsync(viewModel).Wait();

            DataSet ds;
            // If InternalURL is set and StartUrl does not contain it (compared upper-cased), this
            // is the external site and online-user announcements are shown. Otherwise login
            // announcements are shown. For example, with InternalURL "intranet" and a StartUrl
            // containing "INTRANET", getAnnouncementsForLogin is used.
            if (Constants.UtilSettings.InternalURL != "" && !Constants.UtilSettings.StartUrl.ToUpper().Contains(Constants.UtilSettings.InternalURL.ToUpper()))
            {
                    ds = _alertQueryService.getAnnouncementsOnlineUser();
            }
            else
            {
                ds = _alertQueryService.getAnnouncementsForLogin();
            }
              // Maps each row of the first table. A null or 0 ALERT_ID gives an empty Id, and a
              // null CONTENT gives empty text before ConvertUrlsToLinks turns URLs in it into
              // links.
              loginModel.Announcements = ds.Tables[0].AsEnumerable().Select(t => new LoginModel.AnnouncementVM
              {
                  Id = (t.Field<object>("ALERT_ID") ?? 0).ToString() == "0" ? String.Empty : t.Field<object>("ALERT_ID").ToString(),
                  Text = Constants.ConvertUrlsToLinks((t.Field<object>("CONTENT") ?? string.Empty).ToString())
              })
            .ToList();

              //FeeEstimatorScript
                        loginModel.FeeEstimatorScript =
                "openInPopup('http://www.irponline.org/?page=FeeEstimator'); return false";

            //Variable to indicate if calling application is CMVS
            bool isCMVS = false;

            //Determine if calling application is CMVS
            if (IsPostBack)
            {
                // CMVS callers post a base64-encoded callingAppType. It is decoded and trimmed
                // before the comparison, so a decoded value of " cmvs " is accepted.
                string callingAppType = Constants.AppUtil.getFormPostValue("callingAppType") ?? String.Empty;
                if (StringUtil.isNotBlank(callingAppType))
                {
                    callingAppType = base64Decoder.GetDecoded(callingAppType);
                    isCMVS = StringUtil.equalsIgnoreCase(
                        StringUtil.trimToEmpty
                            (callingAppType), "CMVS");
                }
            }

            // A CMVS post does not go through button handling. It falls to the else branch, which
            // checks isCMVS again.
            if (IsPostBack && !isCMVS)
            {
                if (viewModel.form_button_Name == Buttons.Login)
                {
                    // Binds the user name and password. If binding fails on the non-identity path,
                    // an EmptyResult is returned and no login is attempted.
                    Boolean modelBindingResult = TryUpdateModelAsync(loginModel).Result;
                    logger.info(
                        $"Login submit received. userName={loginModel?.UserName}, identityServerEnabled={Constants.UtilSettings.IdentityServerEnabled}, modelBindingResult={modelBindingResult}");

                    // With an identity server, no password is checked here. The user is looked up
                    // by name only and sent to the provider that matches their type.
                    if (Constants.UtilSettings.IdentityServerEnabled)
                    {
                        if (StringUtil.isNotBlank(loginModel.UserName))
                        {
                            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(loginModel.UserName);
                            if (mvUserDto != null)
                            {
                                logger.info(
                                    $"Identity-enabled login: user found. userId={mvUserDto.UserId}, userType={mvUserDto.UserType}, status={mvUserDto.UserStatusInd}, accountNo={mvUserDto.AccountNo}, firstLogin={mvUserDto.IsFirstLoginInd}");

                                // ValidateUserId writes its own errors into ModelState, so this
                                // line only has to show the login view again.
                                if (!this.ValidateUserId(mvUserDto.UserType,mvUserDto.AccountNo))
                                {
                                    logger.info(
                                        $"ValidateUserId failed. userId={mvUserDto.UserId}, userType={mvUserDto.UserType}, accountNo={mvUserDto.AccountNo}");
                                    return View(nameof(Login), loginModel);
                                }

                                // Type "I" users go to Azure AD, and type "W" users go to Public
                                // Secure. An inactive status ("I") blocks either type with
                                // ENTLGN23, whatever the type is.
                                if (mvUserDto.UserType == "I" && mvUserDto.UserStatusInd != "I")
                                {
                                    logger.info(
                                        "Redirecting to Azure AD auth for userId=" + mvUserDto.UserId);
                                    vActionResult = RedirectToAction("AuthUserByAzureAd", "Identity",
                                        new { userId = mvUserDto.UserId });
                                }
                                else if (mvUserDto.UserType == "W" && mvUserDto.UserStatusInd != "I")
                                {
                                    logger.info(
                                        "Redirecting to Public Secure auth for userId=" + mvUserDto.UserId);
                                    vActionResult = RedirectToAction("RedirectUserToPS", "Identity", new { userId = mvUserDto.UserId });
                                }
                                else if (mvUserDto.UserStatusInd == "I")
                                {
                                    logger.info(
                                        "Blocking login due to inactive status. userId=" + mvUserDto.UserId + ", status=" +
                                        mvUserDto.UserStatusInd);
                                    Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN23"));
                                    _CoreUtil.setModelErrors(Errors, ModelState);
                                    return View(nameof(Login), loginModel);
                                }
                            }
                            else
                            {
                                // An unknown user name returns the login view with GEN1159 instead
                                // of redirecting.
                                logger.info(
                                    "Identity-enabled login: user not found. userName=" + loginModel.UserName);
                                Errors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN1159"));
                                _CoreUtil.setModelErrors(Errors, ModelState);
                                return View(nameof(Login), loginModel);
                            }
                        }
                        else
                        {
                            // A blank user name fails before any lookup, with ENTUSER16, the same
                            // message AuthenticateUserAndLoadMenu uses for this case.
                            logger.info("Login blocked: userName is blank.");
                            Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER16"));
                            _CoreUtil.setModelErrors(Errors, ModelState);
                            return View(nameof(Login), loginModel);
                        }
                    }
                    else
                    {
                        // Without an identity server, Login checks the password against the user's
                        // credentials.
                        logger.info(
                            $"IdentityServer disabled: using table/AD login flow. userName={loginModel?.UserName}, modelBindingResult={modelBindingResult}");
                        if (modelBindingResult)
                        {
                            vActionResult = Login(loginModel, incommingFormCollection);
                        }
                        else
                        {
                            vActionResult = new EmptyResult();
                        }
                    }


                }
                else if (viewModel.form_button_Name == Buttons.Register)
                {

                    // The public registration screen (no SelfRegistration controller exists in any part).
                    vActionResult = this.RedirectToAction(nameof(ProcessRequest), "GeneralPublic", new
                    {
                        displayPage = DisplayPage.RegistrationForm.ToString()
                    });
                }
                else
                {
                    // Any other button gives a null result, returned as is at the end of the
                    // action.
                    vActionResult = null;
                }
            }
            else // IsPostBack is false or calling application is CMVS
            {
                // Not a post back
                // "/" (the default route's page), the sign-in failure redirects (/Login/ProcessRequest/Login)
                // and IdentityController's sign-off (LOGIN) all open the login page.
                if (displayPage == DisplayPage.LOGIN_PAGE || displayPage == DisplayPage.Login || displayPage == DisplayPage.LOGIN)
                {
                    // LocationId stays null on the MCE path. The CMVS and query-string paths fill
                    // it from the request.
                    string LocationId = null;
                    bool redirect = false;
                    bool loadMenu = false;

                    string redirectionUrl = string.Empty;
                    // MCE sign-on runs only when AuthenticationForInternalUser is "M" and
                    // BaseJuris is "MO". The token from the query string is checked by
                    // AuthService.DoPostAuthAccess through the UIC connector.
                    if (Constants.UtilSettings.AuthenticationForInternalUser == "M")
                    {
                        if (Constants.UtilSettings.BaseJuris == "MO")
                        {
                            var AuthorizationToken = Constants.AppUtil.getQueryStringValue("token") ?? string.Empty;
                            var vo = new AuthAccessRequestVo()
                            {
                                AuthorizationToken = AuthorizationToken
                            };
                            var SessionContext = webContext.ToSessionContext();

                            UICOutput output = null;

                            UICInput input = new UICInput
                            {
                                ParameterDto = (object)vo,
                                InterfaceName = "AuthService",
                                OperationName = "DoPostAuthAccess",
                                UNAME = "",
                                Enitity = Constants.Entity.Sign_ON
                            };
                            // The call is made with an empty workstation and office on this
                            // context.
                            SessionContext.WorkstationId = "";
                            SessionContext.OfficeId = "";
                            output = _iUICConnectorQueryService.execute(input, SessionContext);
                            AuthAccessResponseVo response = (AuthAccessResponseVo)output.ResponseDto;

                            // A null response or a blank token sends the user back to MCE with
                            // ENTMCE01, and no local lookup takes place.
                            if (response == null || string.IsNullOrWhiteSpace(vo.AuthorizationToken))
                            {
                                return RedirectToMCEWithError(Constants.UtilSettings.ErrorMessages("ENTMCE01"));
                            }
                            else
                            {
                                // Roles is a comma-separated list, and one entry must equal
                                // CMCS_ALLOW exactly. Entries are compared as split, without
                                // trimming. For example, Roles "X,Y" passes when CMCS_ALLOW is
                                // "Y".
                                if (!response.Roles.Split(',').Contains(Constants.CMCS_ALLOW))
                                {
                                    return RedirectToMCEWithError(Constants.UtilSettings.ErrorMessages("ENTMCE04"));
                                }
                                var mvUserDto = _MvUserQueryService.getMvUserDto(response.UserId);
                                // The user returned by MCE must exist locally and have status "A".
                                // Any other status gets ENTMCE03.
                                if (mvUserDto == null || !StringUtil.equalsIgnoreCaseOr(mvUserDto.UserStatusInd.ToString(), new[] { "A" }))
                                {
                                    return RedirectToMCEWithError(Constants.UtilSettings.ErrorMessages("ENTMCE03"));
                                }
                                else
                                {
                                    ActionResult postLoginProcessing = PostLoginProcessing(response.UserId, loadMenu);
                                    if (postLoginProcessing != null) return postLoginProcessing;
                                    // MCE has already vouched for the user, so authentication runs
                                    // with an empty password and skipPasswordChecking set to true.
                                    Errors = AuthenticateUserAndLoadMenu(StringUtil.trimToEmpty(response.UserId), string.Empty, ref redirectionUrl, ref redirect, ref loadMenu, true, LocationId);
                                    // Any error is sent back to MCE as its joined message text,
                                    // not shown on the local login page.
                                    if (Constants.AppUtil.extractErrors(Errors) != null)
                                    {
                                        return RedirectToMCEWithError(Constants.AppUtil.extractString(Errors));
                                    }
                                    else
                                    {
                                        if (mvUserDto.UserType == "I")
                                        {
                                            // An internal user with more than one location is sent
                                            // to location selection. OfficeId is cleared and
                                            // IrpFunction is set to CHANGE_LOCATION for that page.
                                            // With zero or one location, the user goes straight to
                                            // the internal dashboard.
                                            List<CdLocationDto> cdLocaList = _CdLocationQueryService.
                                                getCdLocationGivenUserId(response.UserId);
                                            if (cdLocaList.Count > 1)
                                            {
                                                webContext.OfficeId = null;
                                                webContext.IrpFunction = "CHANGE_LOCATION";
                                                vActionResult = Redirect(Constants.UtilSettings.StartUrl +
                                                            Constants.UtilSettings._EntPath + "/UserManagement/ProcessRequest/" + DisplayPage.USER_LOC_ID.ToString());
                                            }
                                            else
                                            {
                                                vActionResult = this.RedirectToAction(nameof(DashboardController.ProcessRequest), "Dashboard", new
                                                {
                                                    displayPage = DisplayPage.DASHBOARD_INT_USER_MVC.ToString()
                                                });
                                            }
                                        }

                                        else if (mvUserDto.UserType == "W")
                                        {
                                            // External ("W") users go to the external dashboard.
                                            // Other types leave the result unset.
                                            vActionResult = this.RedirectToAction(nameof(DashboardController.ProcessRequest), "Dashboard", new
                                            {
                                                displayPage = DisplayPage.DASHBOARD_EXT_USER_MVC.ToString()
                                            });
                                        }
                                    }
                                }
                            }
                        }


                    }

                    else if (isCMVS)
                    {
                        // CMVS sign-on: the caller posts base64-encoded userId, locationId and
                        // token, plus parentSession and communicationString as plain values.
                        string userId, token, callingAppType, parentSession, communicationString;
                        //get parameters From Form Post Request
                        getRequiredParamtersFromFormPostRequest(base64Decoder, out LocationId, out userId,
                            out token, out callingAppType, out parentSession, out communicationString);

                        // A decoded user and location are both required, and
                        // getTokenIdAuthenticated must accept the decoded token. Otherwise the
                        // user is signed out and shown the form.
                        if (StringUtil.isNotBlank(userId) && StringUtil.isNotBlank(LocationId) && _ServiceUtil.getTokenIdAuthenticated(token))
                        {
                            vActionResult = authenticateUserFromExternalApplication(loginModel, Errors, ref redirectionUrl
                                , redirect, ref loadMenu, LocationId, userId);
                            // Only after a successful menu load are the caller's parentSession and
                            // communicationString put into the session context. The context is
                            // written back through FromSessionContextVO, as elsewhere in this
                            // controller.
                            if (loadMenu)
                            {
                                SessionContext context = webContext.ToSessionContext();
                                context.ParentSession = parentSession;
                                context.CommunicationString = communicationString;
                                webContext.FromSessionContextVO(context);
                            }
                        }
                        else
                        {
                            // Signing out clears any partial session. The language TempData is
                            // then set again, and errors kept from an earlier redirect move into
                            // ModelState so the form shows them.
                            SignOut();
                            setTempdataforLanguage();
                            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null ||
                                Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                            {
                                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                                webContext.AppErrors.Clear();
                            }

                            var requiredList = new List<string> { "UserName", "Password" };
                            loginModel.setRequiredProps(requiredList);
                            vActionResult = View(nameof(DisplayPage.LOGIN_PAGE), loginModel);
                        }

                    }
                    else
                    {
                        // Query-string hand-off: token, userId, guest and loginFlag are each read
                        // as empty when absent, so the checks below need no null tests.
                        var urlToken = Constants.AppUtil.getQueryStringValue("token") ?? string.Empty;
                        var urlUserId = Constants.AppUtil.getQueryStringValue("userId") ?? string.Empty;
                        var urlGuest = Constants.AppUtil.getQueryStringValue("guest") ?? string.Empty;
                        var loginFlag = Constants.AppUtil.getQueryStringValue("loginFlag") ?? string.Empty;

                        //if urlGuest is guest, then it is from extenet provider for public search. using just username and password for authentication
                        if (StringUtil.equalsIgnoreCase(urlGuest, "guest"))
                        {
                            loginModel.UserName = "guest";
                            loginModel.Password = "<guest-password>";
                            vActionResult = Login(loginModel, incommingFormCollection);
                            return vActionResult;
                        }

                        // loginFlag arrives base64-encoded. A decoded value of "Auto" means
                        // urlUserId is only base64-encoded. Otherwise urlUserId is base64-encoded
                        // and also encrypted.
                        if (!StringUtil.isEmptyTrim(loginFlag))
                        {
                            loginFlag = base64Decoder.GetDecoded(loginFlag);
                        }

                        // The token is base64-decoded and then passed through getCelticDecrypted,
                        // so it can be compared with the application's own token below.
                        if (!StringUtil.isEmptyTrim(urlToken))
                        {
                            urlToken = _ServiceUtil.getCelticDecrypted(base64Decoder.GetDecoded(urlToken));
                        }

                        if (!StringUtil.isEmptyTrim(urlUserId))
                        {
                            if (StringUtil.equalsIgnoreCase(loginFlag, "Auto"))
                            {
                                urlUserId = base64Decoder.GetDecoded(urlUserId);
                            }
                            else
                            {
                                urlUserId = _ServiceUtil.getCelticDecrypted(
                                    base64Decoder.GetDecoded(urlUserId));
                            }
                        }

                        // Both bounds default to DateTime.MinValue. Without startTime and endTime,
                        // maxTime >= nowTime fails, so only the demo branch of the check below can
                        // pass.
                        DateTime minTime = DateTime.MinValue;
                        DateTime maxTime = DateTime.MinValue;

                        DateTime nowTime = Constants.AppUtil.getTimeAccordingToTimeZone();

                        // The current time is moved forward by half of RequestTimeOut seconds.
                        // With RequestTimeOut 600, nowTime is 300 seconds ahead. A window whose
                        // endTime is less than five minutes away is then rejected, and a startTime
                        // up to five minutes ahead is accepted.
                        nowTime = nowTime.AddSeconds(Constants.UtilSettings.RequestTimeOut / 2);
                        // All three parameters must be present. Each is base64-decoded and
                        // decrypted, and the start and end times are then parsed by
                        // ConvertToDateTimeForDMSUrl.
                        if (Constants.AppUtil.getQueryStringValue("startTime") != null
                                &&
                            Constants.AppUtil.getQueryStringValue("endTime") != null
                             &&
                            Constants.AppUtil.getQueryStringValue("locationId") != null)
                        {
                            minTime = StringUtil.ConvertToDateTimeForDMSUrl(_ServiceUtil.getCelticDecrypted(base64Decoder.GetDecoded(Constants.AppUtil.getQueryStringValue("startTime"))));
                            maxTime = StringUtil.ConvertToDateTimeForDMSUrl(_ServiceUtil.getCelticDecrypted(base64Decoder.GetDecoded(Constants.AppUtil.getQueryStringValue("endTime"))));
                            LocationId = _ServiceUtil.getCelticDecrypted(base64Decoder.GetDecoded(Constants.AppUtil.getQueryStringValue("locationId")));
                        }

                        string tokenInApp = string.Empty;
                        //Token Validation when directed by Enterprise
                        tokenInApp = _ServiceUtil.getCelticDecrypted(_ServiceUtil.getTokenId());
                        // A normal hand-off needs a user, a location, a matching token and a
                        // current time inside the window. In demo mode, a user id with loginFlag
                        // "Auto" is enough.
                        if ((StringUtil.isNotBlank(urlUserId)
                             && StringUtil.isNotBlank(LocationId)
                             && urlToken == tokenInApp
                             && minTime <= nowTime
                             && maxTime >= nowTime
                             ) || (IsDemo
                                  && StringUtil.isNotBlank(urlUserId) && StringUtil.equalsIgnoreCase(loginFlag, "Auto")
                                  ))
                        {
                            vActionResult = authenticateUserFromExternalApplication(loginModel, Errors, ref redirectionUrl
                              , redirect, ref loadMenu, LocationId, urlUserId);
                        }
                        else
                        {
                            string redirctMessage = this.HttpContext.Request.Query["message"].ToString() ?? string.Empty;
                            // Collects errors kept in webContext from an earlier request, for
                            // example the ENTUSER63 message stored before the redirect below.
                            string errorString = Constants.AppUtil.extractStringWithComma(webContext.AppErrors.Get());

                            // Encoded angle brackets in the full request URL are turned back into
                            // "<" and ">", so the pattern below sees them in either form.
                            string currentUrl = Microsoft.AspNetCore.Http.Extensions.UriHelper.GetDisplayUrl(this.HttpContext.Request);
                            currentUrl = currentUrl.Replace("\\u003C", "<").Replace("\\u003E", ">")
                                .Replace("&#x3C;", "<").Replace("&#x3E;", ">")
                                .Replace("&#60;", "<").Replace("&#62;", ">");

                            // The URL is unescaped and then matched for script-like text, such as
                            // script tags, javascript: or data: URIs, event-handler attributes,
                            // document.cookie, or any name followed by parentheses, as in
                            // myFunc('x'). IgnorePatternWhitespace drops the pattern's spaces and
                            // line breaks and treats text after # as comments. Singleline lets .*
                            // cross line breaks.
                            bool isXSSAttemptByMalicousUser = Regex.IsMatch(Uri.UnescapeDataString(currentUrl ?? string.Empty), @"(<\s*script|javascript\s*:|vbscript\s*:|data\s*:[^,]*base64|
                                      on\w+\s*=|                          # onerror=, onclick=, etc.
                                      \b(alert|confirm|prompt)\s*\(|      # alert(), confirm(), prompt()
                                      console\.log\s*\(|                  # console.log()
                                      document\.cookie|                   # document.cookie
                                      eval\s*\(|                          # eval()
                                      window\.location|                   # window.location
                                      setTimeout\s*\(|setInterval\s*\(|   # setTimeout(), setInterval()
                                      Function\s*\(|                      # new Function()
                                      src\s*=\s*['""]?\s*javascript|      # src='javascript: '
                                      href\s *=\s * ['""]?\s*javascript|     # href=javascript:''
                                      expression\s*\(|                    # CSS expression()
                                      base64,|                            # base64 payloads
                                      data:text/html                      # data URI with HTML
                                      \b\w+\s*\(\s*['""]?.*['""]?\s*\))  # any function call pattern like myFunc('x')
                                    ", RegexOptions.IgnoreCase | RegexOptions.Singleline | RegexOptions.IgnorePatternWhitespace);

                            AppErrors appErrors = new AppErrors();

                            if (isXSSAttemptByMalicousUser)
                            {

                                // The URL is HTML-encoded before it goes into the ENTUSER63
                                // message. The error is kept in webContext so it survives the
                                // redirect to the relative LOGIN_PAGE URL, which the browser
                                // resolves against the current path.
                                string encodedUrl = WebUtility.HtmlEncode(currentUrl);

                                appErrors.addAppError(new AppError(string.Format(_UtilSettings.ErrorMessages("ENTUSER63"), encodedUrl), true));
                                webContext.AppErrors.Set(appErrors);
                                return this.Redirect(nameof(DisplayPage.LOGIN_PAGE));
                            }

                            // Merges the kept errors and the message query value into one
                            // AppErrors, puts them into ModelState for the form, and clears the
                            // kept copy so they are not shown twice.
                            if (errorString != null || StringUtil.isNotBlank(redirctMessage))
                            {
                                appErrors.addAppErrors(webContext.AppErrors.Get());
                                appErrors.addAppError(redirctMessage);
                                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                                webContext.AppErrors.Clear();
                            }


                            SignOut();
                            setTempdataforLanguage();

                            if (Constants.AppUtil.extractErrors(webContext.AppErrors.Get()) != null ||
                               Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                            {
                                _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                                webContext.AppErrors.Clear();
                            }

                            SignOut();
                            setTempdataforLanguage();

                            // Marks UserName and Password as required on the model for the login
                            // form view.
                            var requiredList = new List<string> { "UserName", "Password" };
                            loginModel.setRequiredProps(requiredList);
                            vActionResult = View(nameof(DisplayPage.LOGIN_PAGE), loginModel);



                        }
                    }
                }
                else if (displayPage == DisplayPage.FORGET_PASSWORD)
                {
                    // IrpFunction FORGET_PASSWORD tells the UserManagement page which flow to run
                    // when it receives the forgot-password page request.
                    webContext.IrpFunction = "FORGET_PASSWORD";
                    vActionResult = this.RedirectToAction(nameof(UserManagementController.ProcessRequest), "UserManagement", new
                    {
                        displayPage = DisplayPage.MODIFY_PASS_CINIC_FORGET_PWD_PAGE.ToString()
                    });
                }

                else if (displayPage == DisplayPage.ENGLISH)
                {
                    // The language switch redirects back to the login page and stores the chosen
                    // language in TempData, which is kept for the next request.
                    vActionResult = this.RedirectToAction(nameof(ProcessRequest), ControllerName, new
                    {
                        displayPage = DisplayPage.LOGIN_PAGE
                    });

                    TempData["UserCultureOnLoginpage"] = "EN";
                }
                else if (displayPage == DisplayPage.FRENCH)
                {
                    vActionResult = this.RedirectToAction(nameof(ProcessRequest), ControllerName, new
                    {
                        displayPage = DisplayPage.LOGIN_PAGE
                    });
                    TempData["UserCultureOnLoginpage"] = "FR";
                }
            }
            // An external=true query value (any case) switches the theme to BlueTheme. This
            // applies to every path that reaches this point, not to the ones that returned early.
            string external = Constants.AppUtil.getQueryStringValue("external");
            if (external != null)
            {
                if (StringUtil.equalsIgnoreCase(external, "true"))
                {
                    webContext.UserThemePref = "BlueTheme";
                }
            }

            return vActionResult;
        }

        /// <summary>
        /// Reads the CMVS form fields. A missing field becomes an empty string, and each non-blank
        /// userId, locationId, token and callingAppType is base64-decoded. parentSession and
        /// communicationString are returned exactly as posted.
        /// </summary>
        private void getRequiredParamtersFromFormPostRequest(Base64Decoder base64Decoder
           , out string LocationId
            , out string userId, out string token, out string callingAppType, out string parentSession,
            out string communicationString)
        {





            userId = Constants.AppUtil.getFormPostValue("userId") ?? string.Empty;
            LocationId = Constants.AppUtil.getFormPostValue("locationId") ?? string.Empty;
            token = Constants.AppUtil.getFormPostValue("token") ?? string.Empty;
            callingAppType = Constants.AppUtil.getFormPostValue("callingAppType") ?? string.Empty;
            parentSession = Constants.AppUtil.getFormPostValue("parentSession") ?? string.Empty;
            communicationString = Constants.AppUtil.getFormPostValue("communicationString") ?? string.Empty;

            if (StringUtil.isNotBlank(userId))
            {
                userId = base64Decoder.GetDecoded(userId);
            }
            if (StringUtil.isNotBlank(LocationId))
            {
                LocationId = base64Decoder.GetDecoded(LocationId);
            }
            if (StringUtil.isNotBlank(token))
            {
                token = base64Decoder.GetDecoded(token);
            }
            if (StringUtil.isNotBlank(callingAppType))
            {

                callingAppType = base64Decoder.GetDecoded(callingAppType);
            }

        }

        /// <summary>
        /// Signs in a user already vouched for by another application, without a password check. If
        /// errors come back, they go into ModelState and IsValid is set to false. A valid login
        /// that asks for a redirect follows it. Otherwise the cached side-bar menu for the user's
        /// role and language is loaded, and the user goes to PVMenu at the first menu's first item,
        /// or at the menu itself when it has no items. If the menu list is empty, the result stays
        /// null.
        /// </summary>
        private ActionResult authenticateUserFromExternalApplication(LoginModel loginModel, AppErrors Errors
         , ref string redirectionUrl
         , bool redirect
         , ref bool loadMenu
         , string LocationId
         , string userId)
        {
            ActionResult vActionResult = null;
            // redirect is passed by value into this method but by ref here, so only the local copy
            // receives the flag that AuthenticateUserAndLoadMenu sets.
            Errors.addAppErrors(AuthenticateUserAndLoadMenu(StringUtil.trimToEmpty(userId), string.Empty, ref redirectionUrl, ref redirect, ref loadMenu, true, LocationId));
            if (Constants.AppUtil.extractErrors(Errors) != null)
            {
                _CoreUtil.setModelErrors(Errors, ModelState);
                IsValid = false;
                if (redirect)
                {
                    vActionResult = Redirect(redirectionUrl);
                }
            }

            if (IsValid)
            {
                if (redirect)
                {
                    vActionResult = Redirect(redirectionUrl);
                }
                else
                {
                    // The cache key joins MenuPattern and SideBarSuffix, then the role, then the
                    // language preference, with Constants.Underscore between the parts. Users with
                    // the same role and language share one cached menu list.
                    string fullMenuListVoCacheKey = (CachePattern.MenuPattern + SideBarSuffix + Constants.Underscore + webContext.Role + Constants.Underscore + webContext.UserLanguagePref);

                    GenMenus genMenus = Constants.AppUtil.getGenMenuFromMenuListVo(_CacheManager.GetData<List<MenuListVo>>(fullMenuListVoCacheKey), true, webContext.DefaultTabId, webContext.UserCulture);

                    foreach (var menu in genMenus.Menus)
                    {
                        if (menu.MenuItems != null && menu.MenuItems.Count > 0)
                        {
                            GenMenus.MenuItem menuitem = menu.MenuItems[0];
                            // selectedMenuString joins text, target and tab with "##". For
                            // example, Home, M01 and T1 give "Home##M01##T1".
                            vActionResult = RedirectToAction(nameof(PVMenuController.ProcessRequest), "PVMenu"
                                , new
                                {
                                    displayPage = DisplayPage.LEFT_MENU.ToString(),
                                    menuId = menuitem.Target,
                                    tabId = menuitem.TabId,
                                    sessionGuid = webContext.SessionGUID,
                                    selectedMenuString = menuitem.Text + "##"
                              + menuitem.Target + "##"
                              + menuitem.TabId
                                }
                            );
                        }
                        else
                        {
                            vActionResult = this.RedirectToAction(nameof(PVMenuController.ProcessRequest), "PVMenu"
                            , new
                            {
                                displayPage = DisplayPage.LEFT_MENU.ToString(),
                                menuId = menu.Target,
                                tabId = menu.TabId,
                                sessionGuid = webContext.SessionGUID,
                                selectedMenuString = menu.Text + "##"
                          + menu.Target + "##"
                          + menu.TabId
                            });
                        }

                        // Returns on the first pass of the loop, so only the first menu decides
                        // the landing page.
                        webContext.SetWindowNameAfterLogin = true;
                        return vActionResult;
                    }
                }
            }
            else
            {
                vActionResult = View(nameof(DisplayPage.LOGIN_PAGE), loginModel);
            }

            return vActionResult;
        }

        /// <summary>
        /// Password login from the form. It checks for a blank user name and password, and rejects
        /// types listed in UserTypesNotAllowedFromLoginPage. It then authenticates, applies the
        /// single-session rule, and sends a valid user to the disclaimer. The disclaimer is
        /// accepted at once for internal users or when the skip setting is on, and shown otherwise.
        /// </summary>
        [NonAction]
        private ActionResult Login(LoginModel incommingModel, IFormCollection incommingFormCollection)
        {

            #region local variable

            AppErrors errors = new AppErrors();





            string redirectionUrl = string.Empty;
            bool redirect = false;
            bool loadMenu = false;
            #endregion local variable

            #region action block
            // Both blank fields are reported together, ENTUSER16 for the user name and ENTUSER38
            // for the password, so the user sees every missing input at once.
            if (StringUtil.isBlank(incommingModel.UserName) || StringUtil.isBlank(incommingModel.Password))
            {
                if (StringUtil.isBlank(incommingModel.UserName))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER16"));
                }

                if (StringUtil.isBlank(incommingModel.Password))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER38"));
                }
            }
            else
            {
                MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(incommingModel.UserName);
                if (mvUserDto != null && Constants.UtilSettings.UserTypesNotAllowedFromLoginPage.Contains(mvUserDto.UserType))
                {
                    // The message is filled with the label that Constants.UserType gives for the
                    // type code, followed by AppResources.lblUser.
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER48", new[] { $"{Constants.UserType[ mvUserDto.UserType]} {AppResources.lblUser}" }));
                }
            }

            // Authentication runs only if the checks above found no error, so a blocked type never
            // reaches the password check.
            if (Constants.AppUtil.extractErrors(errors) == null)
            {
                errors.addAppErrors(AuthenticateUserAndLoadMenu(StringUtil.trimToEmpty(incommingModel.UserName), incommingModel.Password
                       , ref redirectionUrl
                       , ref redirect, ref loadMenu, false, string.Empty));
            }

            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                IsValid = false;
                if (redirect)
                    return Redirect(redirectionUrl);
            }
            // Runs whenever no error redirect was taken. It acts only when loadMenu is true, and a
            // non-null result means another live session blocked this one.
            ActionResult postLoginProcessing = PostLoginProcessing(incommingModel.UserName, loadMenu);
            if (postLoginProcessing != null) return postLoginProcessing;
            if (IsValid)
            {
                if (redirect)
                {
                    return Redirect(redirectionUrl);
                }
                else
                {


                    BaseViewModel viewModel = new BaseViewModel();

                    if (Constants.IsSkipDisclaimerPage)
                    {
                        // When the disclaimer step is skipped, GeneralController accepts it inside
                        // this request. Internal users take the same path.
                        return _GeneralController.Disclaimer_Agree(viewModel);
                    }
                    else if (webContext.IsInternal)
                    {
                        return _GeneralController.Disclaimer_Agree(viewModel);
                    }
                    else
                    {
                        return this.RedirectToAction(nameof(GeneralController.ProcessRequest), "General", new
                        {
                            displayPage = DisplayPage.Disclaimer
                        });
                    }
                }
            }
            else
            {
                return View(nameof(Login), incommingModel);
            }

            #endregion action block
        }

        /// <summary>
        /// Keeps one stored session per user when AllowSingleSessionForUser is "Y" and the menu has
        /// loaded. With no stored row, one is inserted. A row that has been idle past the timeout,
        /// or belongs to a first login, is deleted and replaced. A live row redirects to the
        /// session-exists page. For example, with LastAccessTs 10:00, a login at 10:59 is blocked
        /// and a login at 11:01 replaces the row. A null result lets the caller continue.
        /// </summary>
        ActionResult PostLoginProcessing(string userName, bool loadMenu)
        {
            // The single & evaluates both operands, with no short-circuit. Only the combined
            // result decides whether the block runs.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowSingleSessionForUser, "Y") & loadMenu)
            {
                var mvUserSessionDto = _mvUserSessionQueryService.getMvUserSessionDto(userName);

                // The client's IP address is stored as the session's WorkstationId.
                string ipAddress = HttpContext.Connection.RemoteIpAddress.ToString();
                string httpSessionID = session.Id;
                // Taken from this server's local clock and used for both the create and
                // last-access times of a new row.
                DateTime dbServerSystemDate = DateTime.Now;

                if (mvUserSessionDto == null)
                {
                    MvUserSessionDto mvUserSessionDtoToInsert = new MvUserSessionDto();
                    mvUserSessionDtoToInsert.UserId = userName;
                    mvUserSessionDtoToInsert.SessionId = httpSessionID;
                    mvUserSessionDtoToInsert.WorkstationId = ipAddress;
                    mvUserSessionDtoToInsert.CreateTs = dbServerSystemDate;
                    mvUserSessionDtoToInsert.LastAccessTs = dbServerSystemDate;
                    mvUserSessionDtoToInsert.SessnGuid = webContext.SessionGUID;
                    _mvUserSessionCommandService.insertMvUserSessionDto(mvUserSessionDtoToInsert);

                    // Records that the session GUID is now stored for this session.
                    webContext.SessionGUIDStored = true;
                }
                else
                {
                    double sessionTimeoutMin = 60; // the session idle timeout 035 sets (AddSession)
                    MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(userName);
                    if (mvUserSessionDto.LastAccessTs.AddMinutes(sessionTimeoutMin) < DateTime.Now || StringUtil.equalsIgnoreCase(mvUserDto.IsFirstLoginInd, "Y"))
                    {
                        //session inserting & deleting block
                        _mvUserSessionCommandService.deleteMvUserSessionDto(userName);
                        MvUserSessionDto mvUserSessionDtoToInsert = new MvUserSessionDto();
                        mvUserSessionDtoToInsert.UserId = userName;
                        mvUserSessionDtoToInsert.SessionId = httpSessionID;
                        mvUserSessionDtoToInsert.WorkstationId = ipAddress;
                        mvUserSessionDtoToInsert.CreateTs = dbServerSystemDate;
                        mvUserSessionDtoToInsert.LastAccessTs = dbServerSystemDate;
                        mvUserSessionDtoToInsert.SessnGuid = webContext.SessionGUID;
                        _mvUserSessionCommandService.insertMvUserSessionDto(mvUserSessionDtoToInsert);

                        webContext.SessionGUIDStored = true;
                    }
                    else
                    {
                        return this.RedirectToAction(nameof(GeneralPublicController.ProcessRequest), "GeneralPublic"
                            , new
                            {
                                displayPage = DisplayPage.APPLICATION_SESSION_EXISTS_PAGE
                            }); ;
                    }
                }
                //session inserting & deleting block ends
            }

            return null;
        }

        /// <summary>
        /// Sends the user back to the MCE home URL with the message URL-encoded in the error query
        /// value. For example, "Access denied" becomes error=Access+denied.
        /// </summary>
        private ActionResult RedirectToMCEWithError(string error)
        {
            return Redirect($"{Constants.AppSettings.EndPointAEndpointAddress_MCERedirectHomeUrl}/" + "?error=" + HttpUtility.UrlEncode(error));
        }

        /// <summary>
        /// Core sign-in step. It resets the three out-style flags, then authenticates through the
        /// user service with a SessionContext taken from webContext and written back afterwards.
        /// IsValid is set from loadMenu. A valid login must then pass the internal/external site
        /// rule and, for a service-provider account, an active client check. When loadMenu is true,
        /// a new session GUID is set and the menu is loaded into the session context. This happens
        /// even if the checks above fail, because callers reject the login through the returned
        /// errors.
        /// </summary>
        [NonAction]
        private AppErrors AuthenticateUserAndLoadMenu(string UserName, string Password,
            ref string redirectionUrl,
            ref bool redirect,
            ref bool loadMenu, bool skipPasswordChecking, string LocationId)
        {
            AppErrors errors = new AppErrors();
            // Resetting here means a caller's earlier values can never leak into this result.
            redirectionUrl = string.Empty;
            redirect = false;
            loadMenu = false;

            if (StringUtil.isBlank(UserName))
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER16"));
            }
            else
            {
                SessionContext context = webContext.ToSessionContext();
                _userQueryService.AuthenticateUser(context, errors, UserName, Password
                , ref loadMenu, ref redirect, ref redirectionUrl
               , skipPasswordChecking, LocationId);
                webContext.FromSessionContextVO(context);
                IsValid = loadMenu;
            }



            if (IsValid)
            {
                // Internal users must sign in on a StartUrl that contains InternalURL, and other
                // users on one that does not. An empty InternalURL turns the rule off. For
                // example, an external user on a StartUrl containing the InternalURL text gets
                // LOGINMSG09.
                if (Constants.UtilSettings.InternalURL != "" && ((webContext.ToSessionContext().IsInternal && !Constants.UtilSettings.StartUrl.ToUpper().Contains(Constants.UtilSettings.InternalURL.ToUpper()))
                    || (!webContext.ToSessionContext().IsInternal && Constants.UtilSettings.StartUrl.ToUpper().Contains(Constants.UtilSettings.InternalURL.ToUpper())))
                    )
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.LOGINMSG09));
                    IsValid = false;
                }


                // A positive SrvcProviderCan means the user acts for a service provider. An
                // inactive ("I") provider client blocks the login with ENTCLT185.
                if (webContext.SrvcProviderCan > 0)
                {
                    EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(webContext.SrvcProviderCan);

                    if (entClientDto.clientStatus == "I")
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT185"));
                        IsValid = false;
                    }
                }

                webContext.SetWindowNameAfterLogin = true;
            }

            if (loadMenu)
            {
                // A fresh GUID is made for each successful load, so each sign-in gets its own
                // session GUID for the menu and session records.
                Guid sessionGUID = Guid.NewGuid();
                webContext.SessionGUID = sessionGUID.ToString();
                SessionContext context = webContext.ToSessionContext();
                bool exec = _userQueryService.loadMenu(context);
                session.GetSessionContext().FromSessionContextVO(context);
                // A failed menu load adds ENTCLT191. Callers then treat the login as failed.
                if (!exec)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT191"));
                }
            }
            return errors;
        }

        /// <summary>
        /// Runs before an identity-provider redirect. It applies the same site rule as
        /// AuthenticateUserAndLoadMenu, using only the type code ("I" is internal). It also rejects
        /// an account whose client is an inactive service provider. Each failure writes its errors
        /// into ModelState itself, and both checks run, so both messages can appear together.
        /// </summary>
        private bool ValidateUserId(string UserType, int UserAcc)
        {
            AppErrors Errors = new AppErrors();
            bool result = true;
            bool isInternal = false;
            if (UserType == "I")
            {
                isInternal = true;
            }

            if (Constants.UtilSettings.InternalURL != "" && ((isInternal && !Constants.UtilSettings.StartUrl.ToUpper().Contains(Constants.UtilSettings.InternalURL.ToUpper()))
                || (!isInternal && Constants.UtilSettings.StartUrl.ToUpper().Contains(Constants.UtilSettings.InternalURL.ToUpper()))))
            {
                Errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.LOGINMSG09));
                _CoreUtil.setModelErrors(Errors, this.ModelState);
                result = false;
            }
            // Only a positive account number is looked up. Zero or negative skips the client
            // check.
            if (UserAcc > 0)
            {
                EntClientDto entClientDto = _entClientQueryService.getEntDetalsByCAN(UserAcc);

                if (entClientDto.clientStatus == "I" && entClientDto.clientType == ClientType.ServiceProvider)
                {
                    Errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT185"));
                    _CoreUtil.setModelErrors(Errors, this.ModelState);
                    result = false;
                }
            }


            return result;
        }
        #endregion local method
    }
}
