/*
 * Signs users in through two external identity schemes and decides where each one goes next: the
 * registration-code page, the post-login page, or back to the login page with an error.
 * RedirectUserToPS starts an "Okta" challenge and stores the user id in the authentication
 * properties, which AuthUserByPS reads back after the round trip. AuthUserByAzureAd and
 * AuthUserByPS compare the external object identifier claim with the SsoOid stored for the user. A
 * blank SsoOid starts registration, a match runs AuthorizeUser (which first calls CheckUserExist),
 * and any other case ends in RedirectToIdentityEndSession. All methods share one
 * WebSessionContext, read from the HTTP session when the controller is constructed, and collect
 * errors in its AppErrors.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using Utility.Core;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Authentication;
using System.Transactions;

namespace EntMvc.Core.Controllers
{
    public class IdentityController : Controller
    {
        /// <summary>
        /// Controller name without the "Controller" suffix, for building routes to this controller
        /// from elsewhere.
        /// </summary>
        public static string ControllerName
        {
            get { return "Identity"; }
        }

        /// <summary>
        /// The user lookup used by RedirectUserToPS, AuthUserByPS and CheckUserExist;
        /// AuthUserByAzureAd uses _MvUserQueryService instead.
        /// </summary>
        private readonly IMvUserQueryService _IMvUserQueryService;
        private readonly IMvUserRoleQueryService _IMvUserRoleQueryService;
        private readonly IUserQueryService _IUserQueryService;
        private readonly GeneralController _GeneralController;
        private readonly ISession _ISession;
        /// <summary>
        /// Session state shared by every action of this instance; it is loaded once in the
        /// constructor, so later reads see this object and not a fresh copy of the session.
        /// </summary>
        private readonly WebSessionContext _WebSessionContext;
        private readonly IMvUserSecurityQueryService _IMvUserSecurityQueryService;
        private readonly Utility.Core.Interface.ICoreUtil _ICoreUtil;
        /// <summary>
        /// A second injected reference of the same service type as _IMvUserQueryService, used only
        /// in AuthUserByAzureAd.
        /// </summary>
        private readonly IMvUserQueryService _MvUserQueryService;

        /// <summary>
        /// The session comes from the current HttpContext at construction time, so this controller
        /// needs an active request with session middleware in place before it is built.
        /// </summary>
        public IdentityController(IMvUserQueryService iMvUserQueryService, IMvUserRoleQueryService iMvUserRoleQueryService, IUserQueryService iUserQueryService, GeneralController generalController, IHttpContextAccessor httpContextAccessor, IMvUserSecurityQueryService iMvUserSecurityQueryService, Utility.Core.Interface.ICoreUtil iCoreUtil, IMvUserQueryService mvUserQueryService)
        {
            _IMvUserQueryService = iMvUserQueryService;
            _IMvUserRoleQueryService = iMvUserRoleQueryService;
            _IUserQueryService = iUserQueryService;
            _GeneralController = generalController;
            _ISession = httpContextAccessor.HttpContext.Session;
            _WebSessionContext = _ISession.GetSessionContext();
            _IMvUserSecurityQueryService = iMvUserSecurityQueryService;
            _ICoreUtil = iCoreUtil;
            _MvUserQueryService = mvUserQueryService;
        }

        /// <summary>
        /// Starts external sign-in for a known user. An unknown id adds ENTUSER27 to the session
        /// errors and goes to the login page without any challenge.
        /// </summary>
        public ActionResult RedirectUserToPS(string userId)
        {
            MvUserDto _MvUserDto = _IMvUserQueryService.getMvUserDto(userId);
            AppErrors _AppErrors = new AppErrors();
            if (_MvUserDto == null)
            {
                _AppErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER27"));
                _WebSessionContext.AppErrors.AddAppErrors(_AppErrors);
                string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                // The message passed on is every session error joined with commas, not only
                // ENTUSER27, so errors added earlier in the session appear too.
                return RedirectToIdentityEndSession(errorMessage);
            }

            string userLang = _MvUserDto.UserLanguagePreference;
            // A stored preference of "F" in any case, such as "f", gives the lowercased French
            // culture; any other value, including null, gives lowercased English.
            userLang = StringUtil.equalsIgnoreCase(userLang, Convert.ToString("F")) ? StringUtil.lowerCase(CulturePreferences.FRENCH) : StringUtil.lowerCase(CulturePreferences.ENGLISH);

            // The relative RedirectUri sends the browser to AuthUserByPS once the scheme finishes;
            // the query-string id is overwritten there by the customState item.
            var authenticationProperties = new AuthenticationProperties
            {
                RedirectUri = "Identity/AuthUserByPS?userID=" + userId
            };
            authenticationProperties.Items["lang"] = userLang;
            // AuthUserByPS reads the user id from this item, so the key must stay "customState" in
            // both places.
            authenticationProperties.Items["customState"] = userId;

            return Challenge(authenticationProperties, "Okta");
        }

        /// <summary>
        /// Only a user already authenticated by the "AzureAd" scheme reaches the body; UserId comes
        /// from the request and decides which stored record the claims are checked against.
        /// </summary>
        [Authorize(AuthenticationSchemes = "AzureAd")]
        public async Task<IActionResult> AuthUserByAzureAd(string UserId)
        {
            logger.debug("Entering IdentityController.AuthUserByAzureAd()");
            AppErrors errors = new AppErrors();
            var claims = this.User.Claims;

            //Logging claims recieved from Entra for debugging
            if (StringUtil.IsNotNull(claims))
            {
                string claimsToLog = string.Empty;
                // Builds one debug string from all claims. For example, claims a=1 and b=2 give
                // "Key=a,Value=1,Key=b,Value=2,", with a trailing comma.
                claims.ToList().ForEach(x =>
                {
                    claimsToLog = claimsToLog + ("Key=" + x.Type + ",Value=" + x.Value + ",");
                });
                logger.debug("Claims received: " + claimsToLog);
            }

            //Logging whether an ID token was received from Entra for debugging
            string _IDToken = await HttpContext.GetTokenAsync("id_token");
            // Only whether an ID token is present gets logged, not the token itself.
            logger.debug("ID token received: " + !string.IsNullOrEmpty(_IDToken));

            //Retrieving claims
            string? oidClaim = claims.FirstOrDefault(c => c.Type.EndsWith("objectidentifier"))?.Value;
            // The email is the value of the exact name claim type and is compared below with the
            // stored UserEmail.
            Claim? _Email = claims?.FirstOrDefault(c => c.Type == "http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name");
            var email = _Email?.Value;

            // Clears the session before branching; the shared _WebSessionContext object read in
            // the constructor is still used and written below.
            HttpContext.Session.Clear();

            if (oidClaim != null)
            {
                //Get user info by provided userId param
                MvUserSecurityDto _MvUserSecurityDto = _IMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(UserId);
                MvUserDto _MvUserDto = _MvUserQueryService.getMvUserDto(UserId);
                if (_MvUserSecurityDto != null)
                {
                    // A blank stored SsoOid means the account is not yet linked to an external
                    // identity. The user may only go on to registration if the name claim equals
                    // the stored email, ignoring case.
                    if (StringUtil.isEmpty(_MvUserSecurityDto.SsoOid))
                    {
                        //User does not have OID set in system.
                        if (StringUtil.equalsIgnoreCase(email, _MvUserDto.UserEmail))
                        {
                            //User clicked on a link directly. Set them up so they can complete the registration process.
                            _WebSessionContext.IsInternal = true;
                            _WebSessionContext.UserId = UserId;
                            _WebSessionContext.SsoOid = oidClaim;

                            //Generated a GUID for SessionGuid
                            Guid sessionGuid = Guid.NewGuid();
                            // Gives the session a new random identifier before registration
                            // starts.
                            _WebSessionContext.SessionGUID = sessionGuid.ToString();

                            return RedirectToAction("ProcessRequest", "RegistrationCode", new
                            {
                                displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.REGISTRATIONCODEINPUT
                            });
                        }
                        else
                        {
                            logger.info("Email Id not matched. Email in system:" + _MvUserDto.UserEmail + ". Email from Entra:" + email);
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN22"));
                            _WebSessionContext.AppErrors.AddAppErrors(errors);
                            string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                            return RedirectToIdentityEndSession(errorMessage);
                        }
                    }
                    else if (StringUtil.isNotEmpty(_MvUserSecurityDto.SsoOid) && oidClaim.Equals(_MvUserSecurityDto.SsoOid))
                    {
                        //OID received from Entra ID matches
                        if (AuthorizeUser(UserId))
                        {
                            var model = new BaseViewModel();
                            // On success this calls the general controller's disclaimer-agree
                            // action directly, with an empty view model, and returns its result.
                            return _GeneralController.Disclaimer_Agree(model);
                        }
                        else
                        {
                            // AuthorizeUser has already put its reasons into the session errors.
                            // Their comma-joined text is passed to ApplicationMessages as the
                            // message key, and that same text is what the login redirect shows.
                            var errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(errorMessage));
                            _WebSessionContext.AppErrors.AddAppErrors(errors);
                            return RedirectToIdentityEndSession(errorMessage);
                        }
                    }
                    else
                    {
                        //OID received from Entra ID does not match
                        logger.info("SSO OID not matched. SSO OID in system:" + _MvUserSecurityDto.SsoOid + ". SSO OID from Entra:" + oidClaim);
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN22"));
                        _WebSessionContext.AppErrors.AddAppErrors(errors);
                        string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                        return RedirectToIdentityEndSession(errorMessage);
                    }
                }
                else
                {
                    // _MvUserSecurityDto is null
                    logger.info("mvUserSecurityDto is null for user:" + UserId);
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN22"));
                    _WebSessionContext.AppErrors.AddAppErrors(errors);
                    string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                    return RedirectToIdentityEndSession(errorMessage);
                }
            }
            else
            {
                //Claims received from Entra are missing
                string errorMessageToLog = "Missing claims. The following claims " + "'http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name'" + " are mandatory.";
                logger.info(errorMessageToLog);
                // Picks the sign-in label for ENTLGN15 from IsInternal as it stands after the
                // session was cleared.
                string ssoType = _WebSessionContext.IsInternal ? AppResources.lblAzureAuthentication : AppResources.lblPublicSecureAuthentication;
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN15", new string[] { ssoType }));
                _WebSessionContext.AppErrors.AddAppErrors(errors);
                string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                return RedirectToIdentityEndSession(errorMessage);
            }
        }

        /// <summary>
        /// Only a user authenticated by the "Okta" scheme reaches this body, normally after the
        /// challenge started in RedirectUserToPS.
        /// </summary>
        [Authorize(AuthenticationSchemes = "Okta")]
        public async Task<IActionResult> AuthUserByPS(string UserId)
        {
            logger.debug("Entering IdentityController.AuthUserByPS()");
            AppErrors errors = new AppErrors();

            //User the sign-in was started for, carried through the authentication properties
            AuthenticateResult authResult = await HttpContext.AuthenticateAsync("Okta");
            string? stateUserId = null;
            authResult?.Properties?.Items.TryGetValue("customState", out stateUserId);
            UserId = stateUserId ?? string.Empty;

            var claims = this.User.Claims;

            //Logging claims recieved from PS for debugging
            if (StringUtil.IsNotNull(claims))
            {
                string claimsToLog = string.Empty;
                claims.ToList().ForEach(x =>
                {
                    claimsToLog = claimsToLog + ("Key=" + x.Type + ",Value=" + x.Value + ",");
                });
                logger.debug("Claims received: " + claimsToLog);
            }

            //Logging whether an ID token was received from PS for debugging
            string _IDToken = await HttpContext.GetTokenAsync("id_token");
            logger.debug("ID token received: " + !string.IsNullOrEmpty(_IDToken));

            //Getting claims
            var oidClaim = claims.FirstOrDefault(c => c.Type.EndsWith("nameidentifier"))?.Value;
            var psEmailClaim = claims?.FirstOrDefault(c => c.Type.EndsWith("emailaddress"))?.Value;

            HttpContext.Session.Clear();

            // Keeps the ID token in the session even when it is null or empty.
            _WebSessionContext.WebTokenPsuid = _IDToken;
            MvUserDto _MvUserDto = _IMvUserQueryService.getMvUserDto(UserId);

            //Saving PS Email 
            if (StringUtil.isNotEmpty(psEmailClaim) && _MvUserDto != null && StringUtil.isEmpty(_MvUserDto.PsUserEmail)
                && oidClaim != null && oidClaim.Equals(_IMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(UserId)?.SsoOid))
            {
                logger.info("Email claim received: " + psEmailClaim);
                _IMvUserQueryService.updatePsUserEmail(UserId, psEmailClaim);
            }

            if (oidClaim != null)
            {
                //Get user info by provided userId param
                MvUserSecurityDto _MvUserSecurityDto = _IMvUserSecurityQueryService.getMvUserSecurityDtoByUserId(UserId);
                if (_MvUserSecurityDto != null)
                {
                    // A blank SsoOid sends the user to registration without checking email, unlike
                    // the AzureAd flow, and marks the session as not internal.
                    if (StringUtil.isEmpty(_MvUserSecurityDto.SsoOid))
                    {
                        //User does not have OID set in system. Set them up so they can complete the registration process.
                        _WebSessionContext.IsInternal = false;
                        _WebSessionContext.UserId = UserId;
                        _WebSessionContext.SsoOid = oidClaim;
                        Guid sessionGuid = Guid.NewGuid();
                        _WebSessionContext.SessionGUID = sessionGuid.ToString();

                        // The French preference is applied only when the stored value is "F" (case
                        // ignored); otherwise the session language is left as it was.
                        if (_MvUserDto != null && StringUtil.equalsIgnoreCase(_MvUserDto.UserLanguagePreference, "F"))
                        {
                            _WebSessionContext.UserLanguagePref = "F";
                            _WebSessionContext.UserCulture = CulturePreferences.FRENCH;
                        }

                        return RedirectToAction("ProcessRequest", "RegistrationCode", new
                        {
                            displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.REGISTRATIONCODEINPUT
                        });
                    }
                    else if (StringUtil.isNotEmpty(_MvUserSecurityDto.SsoOid) && oidClaim.Equals(_MvUserSecurityDto.SsoOid))
                    {
                        //OID received from PS matches
                        if (AuthorizeUser(UserId))
                        {
                            // A successful login here redirects to the general controller with the
                            // REDIRECT_ERROR display page, while the AzureAd flow calls
                            // Disclaimer_Agree directly.
                            return RedirectToAction("ProcessRequest", "General", new
                            {
                                displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.REDIRECT_ERROR
                            });
                        }
                        else
                        {
                            // Uses the same handling as AuthUserByAzureAd: the joined session
                            // errors become both the message key and the text sent to the login
                            // page.
                            var errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(errorMessage));
                            _WebSessionContext.AppErrors.AddAppErrors(errors);
                            return RedirectToIdentityEndSession(errorMessage);
                        }
                    }
                    else
                    {
                        //OID received from PS does not match
                        logger.info("SSO OID not matched. SSO OID in system:" + _MvUserSecurityDto.SsoOid + ". SSO OID from PS:" + oidClaim);
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN22"));
                        _WebSessionContext.AppErrors.AddAppErrors(errors);
                        string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                        return RedirectToIdentityEndSession(errorMessage);
                    }
                }
                else
                {
                    // A user record whose security record is missing ends with ENTLGN22, the same
                    // as a mismatched identifier.
                    logger.info("mvUserSecurityDto is null for user:" + UserId);
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN22"));
                    _WebSessionContext.AppErrors.AddAppErrors(errors);
                    string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                    return RedirectToIdentityEndSession(errorMessage);
                }
            }
            else
            {
                //Claims received from PS are missing
                string errorMessageToLog = "Missing claims. The following claims " + "'http://schemas.xmlsoap.org/ws/2005/05/identity/claims/nameidentifier'" + " are mandatory.";
                logger.info(errorMessageToLog);
                string ssoType = _WebSessionContext.IsInternal ? AppResources.lblAzureAuthentication : AppResources.lblPublicSecureAuthentication;
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTLGN15", new string[] { ssoType }));
                _WebSessionContext.AppErrors.AddAppErrors(errors);
                string errorMessage = Constants.AppUtil.extractStringWithComma(_WebSessionContext.AppErrors.Get());
                return RedirectToIdentityEndSession(errorMessage);
            }
        }

        /// <summary>
        /// Common exit for every failed sign-in. A message that passes the IsNotNull check is added
        /// to ModelState through the core utility, and then the browser is sent to the login page.
        /// </summary>
        public ActionResult RedirectToIdentityEndSession(string message)
        {
            logger.debug("Entering IdentityController.RedirectToIdentityEndSession()");
            AppErrors errors = new AppErrors();
            if (StringUtil.IsNotNull(message))
            {
                errors.addAppError(message);
                _ICoreUtil.setModelErrors(errors, ModelState);
            }
            logger.debug("Exiting IdentityController.RedirectToIdentityEndSession()");
            return RedirectToAction("ProcessRequest", "Login", new
            {
                displayPage = Utility.Standard.Util.ControllerConstants.DisplayPage.LOGIN
            });
        }

        /// <summary>
        /// Returns true only when the user exists and is active, AuthenticateUser reports no
        /// errors, and the menu loads whenever AuthenticateUser asks for it. Every failure is
        /// recorded in the session errors, not thrown.
        /// </summary>
        public bool AuthorizeUser(string UserId)
        {
            logger.info("AuthorizeUser start. userId=" + UserId + ", isInternal=" + _WebSessionContext.IsInternal + ", currentSessionCan=" + _WebSessionContext.Can + ", currentSessionSrvcProviderCan=" + _WebSessionContext.SrvcProviderCan);
            AppErrors errors = new AppErrors();
            bool retVal = true;
            bool isLoadMenu = false;
            bool isRedirect = false;
            string redirectionUrl = string.Empty;
            string redirectionMessage = string.Empty;
            // Authentication works on this detached SessionContext and is copied back into the web
            // session afterwards.
            SessionContext ctxVO = _WebSessionContext.ToSessionContext();

            // check if the user exists
            if (!CheckUserExist(UserId))
            {
                logger.info("AuthorizeUser stop: CheckUserExist failed. userId=" + UserId);
                // CheckUserExist has already added the reason to the session errors, so this just
                // returns.
                return false;
            }

            // Authenticate user
            _IUserQueryService.AuthenticateUser(ctxVO, errors, UserId, string.Empty,
                ref isLoadMenu, ref isRedirect, ref redirectionUrl, true, redirectionMessage);

            // Copies the authenticated state (role, account and similar) back before the menu
            // step, so the web session has it even when no menu is loaded.
            _WebSessionContext.FromSessionContextVO(ctxVO);
            logger.info("AuthorizeUser post AuthenticateUser. userId=" + UserId + ", isLoadMenu=" + isLoadMenu + ", isRedirect=" + isRedirect + ", redirectionUrl=" + redirectionUrl + ", role=" + ctxVO.Role + ", roleId=" + ctxVO.RoleId + ", can=" + ctxVO.Can + ", accountNumber=" + ctxVO.AccountNumber + ", srvcProviderCan=" + ctxVO.SrvcProviderCan);

            // Any error from AuthenticateUser makes the result false, but the method still goes on
            // to the menu step below.
            if (errors.AppError.Length != 0)
            {
                retVal = false;
            }

            if (isLoadMenu)
            {
                // Set on ctxVO after the copy-back, so this flag reaches the session only through
                // the second copy made after loadMenu.
                ctxVO.SetWindowNameAfterLogin = true; // To set the window name after login, make it true
                _WebSessionContext.SessionGUID = Guid.NewGuid().ToString();
                bool isMenuLoaded = _IUserQueryService.loadMenu(ctxVO);

                // Reads the session context again and copies ctxVO into it, so state changed by
                // loadMenu gets into the session.
                WebSessionContext ctxVoResponse = _ISession.GetSessionContext();
                ctxVoResponse.FromSessionContextVO(ctxVO);

                if (!isMenuLoaded)
                {
                    retVal = false;
                    // A failed menu load gives ENTCLT191 and returns false even when
                    // authentication itself succeeded.
                    _WebSessionContext.AppErrors.AddAppError(Constants.UtilSettings.ErrorMessages("ENTCLT191"));
                    logger.info("AuthorizeUser menu load failed. userId=" + UserId + ", role=" + ctxVO.Role + ", roleId=" + ctxVO.RoleId);
                }
            }

            // Merges the local authentication errors into the session last, after any menu error,
            // so callers see them all when they read AppErrors.
            _WebSessionContext.AppErrors.AddAppErrors(errors);
            logger.info("AuthorizeUser end. userId=" + UserId + ", authorized=" + retVal + ", role=" + _WebSessionContext.Role + ", can=" + _WebSessionContext.Can + ", accountNumber=" + _WebSessionContext.AccountNumber + ", srvcProviderCan=" + _WebSessionContext.SrvcProviderCan);
            return retVal;
        }

        /// <summary>
        /// Returns false, with a session error, when the user is missing (ENTUSER27) or inactive
        /// (ENTLGN23).
        /// </summary>
        public bool CheckUserExist(string _UserId)
        {
            logger.info("CheckUserExist start. userId=" + _UserId);
            bool retVal = true;

            // Check if user exists
            MvUserDto _MvUserDto = _IMvUserQueryService.getMvUserDto(_UserId);

            if (StringUtil.isNull(_MvUserDto))
            {
                _WebSessionContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTUSER27")));
                retVal = false;
                logger.info("CheckUserExist: user not found. userId=" + _UserId);
            }
            else if (_MvUserDto.UserStatusInd != "A")
            {
                _WebSessionContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTLGN23")));
                retVal = false;
                logger.info("CheckUserExist: inactive user. userId=" + _UserId + ", status=" + _MvUserDto.UserStatusInd);
            }
            else
            {
                logger.info("CheckUserExist: user active. userId=" + _UserId + ", userType=" + _MvUserDto.UserType + ", accountNo=" + _MvUserDto.AccountNo + ", firstLogin=" + _MvUserDto.IsFirstLoginInd);
            }

            return retVal;
        }

        /// <summary>
        /// One logger shared by all instances of the controller.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(IdentityController));
    }
}
